/*
 * Drifts a cloud sideways across its parent and respawns it at a random height and speed once it
 * passes the horizontal limit.
 */
using UnityEngine;

public class MovimentCloud : MonoBehaviour
{
    /// <summary>
    /// Movement direction 1 to right, -1 to left.
    /// </summary>
    private int direction;
    Vector2 startPos;
    float speed;
    float limitHorizontal = 18f;

    // Use this for initialization
    void Start()
	{
        NewPosition();
    }

	// Update is called once per frame
	void Update()
	{
        transform.Translate(new Vector2(1, 0) * Time.deltaTime * direction * speed);

        if (direction == 1)
        {
            if (transform.localPosition.x > limitHorizontal)
            {
                NewPosition();
            }
        }

        if (direction == -1)
        {
            if (transform.localPosition.x < -limitHorizontal)
            {
                NewPosition();
            }
        }
	}

    private void NewPosition()
    {
        // Direction is set to -1 here, so each cloud starts at local x 18 at a height of 5 to 8.
        // It drifts left at 1 to 1.5 units per second and resets once x drops below -18.
        direction = -1;
        speed = Random.Range (1f, 1.5f);
        startPos = new Vector2(direction == 1 ? -limitHorizontal : limitHorizontal, Random.Range(5f, 8f));
        transform.localPosition = startPos;
    }
}
