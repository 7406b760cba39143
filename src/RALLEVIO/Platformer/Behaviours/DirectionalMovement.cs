/*
 * Moves the object on each frame along direction at speed units per second, in local space because
 * Translate defaults to Space.Self.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Constants;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.Platformer.Behaviours
{
    public class DirectionalMovement : BaseBehaviour {
        [Tooltip("Movement direction")]
        public Vector2 direction = new Vector2 (1.0f, 0.0f);
        [Tooltip("Movement speed (u/s)")]
        public float speed = 6.0f;

		protected void Update() {
            // Example: speed 6 over a 0.02 s frame moves 0.12 units along (1,0).
            this.transform.Translate( this.direction * this.speed * Time.deltaTime);
		}
	}
}
