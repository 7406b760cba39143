/*
 * Spawns a projectile prefab on the frame an arrow key is pressed, aiming it through its
 * DirectionalMovement component and placing it offset from this object. FireProjectile2 instead
 * aims along this object's horizontal scale.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.Platformer.Behaviours
{
    public class ProjectileWeapon : BaseBehaviour
    {
        [Tooltip("Projectile prefab to fire.")]
        public Transform projectilePrefab = null;

        [Tooltip("The amount of space to translate the projectile after instantiation.")]
        public Vector3 offset = new Vector3(x: 0.3f, y: 0, z: 0);

        protected virtual void Update()
        {
            // At most one shot per frame: the else-if chain favours up, then down, left, right.
            if (Input.GetKeyDown(KeyCode.UpArrow))
            {
                FireProjectile(Vector2.up);
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow))
            {
                FireProjectile(Vector2.down);
            }
            else if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                FireProjectile(Vector2.left);
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                FireProjectile(Vector2.right);
            }
        }

        protected void FireProjectile(Vector3 pDirection)
        {
            var newProjectile = Instantiate(projectilePrefab);
            var tr = newProjectile.GetComponent<Transform>();

            newProjectile.GetComponent<DirectionalMovement>().direction = pDirection;
            // The offset is scaled per axis by the direction and z is dropped, so offset (0.3,0,0)
            // with left (-1,0) spawns 0.3 units left.
            tr.position = transform.position + new Vector3(offset.x * pDirection.x, offset.y * pDirection.y);
        }

        protected void FireProjectile2()
        {
            var newProjectile = Instantiate(projectilePrefab);
            var tr = newProjectile.GetComponent<Transform>();

            var dirX = transform.localScale.x;

            newProjectile.GetComponent<DirectionalMovement>().direction = new Vector2(dirX, 0);
            // Here the whole offset is multiplied by the scale, so a scale of -1 mirrors x to
            // -0.3.
            tr.position = transform.position + (offset * dirX);
        }
    }
}
