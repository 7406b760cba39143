/*
 * Turns on placed items' physics outside the editor and lets them fall. When they land, it snaps
 * them to a whole row and freezes them there.
 */
namespace RALLEVIO.MakerGame.Behaviours
{
	using UnityEngine;

	public class Items : MonoBehaviour
	{
		Rigidbody2D rb;
		// Use this for initialization
		void Start()
		{
			rb = GetComponent<Rigidbody2D>();

			if (!GameController.EDITOR)
			{
				rb.simulated = true;
				// Items named 9, 109 and 209 keep their prefab constraints instead of being freed.
				if (!name.Equals("9") && !name.Equals("109") && !name.Equals("209"))
				{
					rb.constraints = RigidbodyConstraints2D.None;
				}
			}
		}

		private void OnTriggerEnter2D(Collider2D collision)
		{
			if (collision.CompareTag("Ground"))
			{
				// Rounding y to the nearest whole unit (2.97 becomes 3) keeps landed items on grid
				// rows.
				rb.position = new Vector2(rb.position.x, Mathf.Round(rb.position.y));
				rb.constraints = RigidbodyConstraints2D.FreezePositionY;
			}
		}
	}
}
