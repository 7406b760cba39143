/*
 * Scrolls this sprite's texture sideways as a parallax background, following the player's
 * horizontal input. Start needs a Player-tagged object with PlayerController2D.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Behaviours;

public class MoveOffset : MonoBehaviour
{
    private Material currentMaterial;
    public float speed;
    private float offsetX;
    PlayerController2D playerController;

    // Use this for initialization
    private void Start()
    {
        playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController2D>();
        currentMaterial = GetComponent<SpriteRenderer>().material;
    }

    // Update is called once per frame
    private void Update()
    {
        if (playerController.inputController.GetDirectionX() > 0)
        {
            // Steps happen per frame and are not scaled by time. For example, 60 frames of
            // rightward input give offsetX 0.06, which with speed 2 becomes a texture offset of
            // 0.12.
            offsetX += 0.001f;
        }
        else if (playerController.inputController.GetDirectionX() < 0)
        {
            offsetX -= 0.001f;
        }

        currentMaterial.SetTextureOffset("_MainTex", new Vector2(offsetX * this.speed, 0));
    }
}
