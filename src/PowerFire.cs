/*
 * A fire projectile that flies sideways while weaving up and down around its spawn height. It
 * lives at most 5 seconds and ignores the player. It is destroyed when it touches Ground or an
 * Enemy; an Enemy is destroyed too, and the player's enemy-death sound plays.
 */
using UnityEngine;

public class PowerFire : MonoBehaviour
{
    /// <summary>
    /// Movement direction
    /// </summary>
    [Tooltip("Movement direction")]
    public Vector2 direction = new Vector2(1, 0);

    private float startPositionY;
    private float movY = 0.2f;
    private Vector2 newPos;
    private char movDir = 'd';

    private float speedY = 0.25f;
    private float speedX = 10f;

    // Use this for initialization
    void Start()
    {
        Destroy(gameObject, 5f);

        startPositionY = transform.position.y;

        Vector3 s = transform.localScale;
        // Mirrors the sprite to face direction.x, so a leftward shot is flipped.
        s.x = direction.x;

        transform.localScale = s;
    }

    // Update is called once per frame
    void Update()
    {
        //mov up e down
        newPos = new Vector2(direction.x, movDir == 'd' ? -speedY : speedY);

        // newPos was already built from the old movDir, so the new vertical direction takes effect
        // from the next frame.
        if (transform.position.y >= startPositionY + movY)
        {
            movDir = 'd';
        }
        else if (transform.position.y <= startPositionY - movY)
        {
            movDir = 'u';
        }

        // Both axes are multiplied by speedX. For direction.x 1 that gives 10 units per second
        // sideways and 0.25 * 10 = 2.5 vertically, swinging about 0.2 above and below the start.
        transform.Translate(newPos * Time.deltaTime * speedX);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        var tag = collision.tag;

        if (!tag.Equals("Player"))
        {
            if (tag.Equals("Enemy") || tag.Equals("Ground"))
            {
                if (tag.Equals("Enemy"))
                {
                    Destroy(collision.gameObject);
                    // Needs a Player-tagged object that carries PlayerControllerPower.
                    GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControllerPower>().PlaySoundSFX(1);
                }

                Destroy(transform.gameObject);
            }
        }
    }
}
