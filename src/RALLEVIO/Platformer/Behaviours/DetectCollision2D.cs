/*
 * Classifies 2D collisions by the other collider's tag, using the first four entries of
 * targetsTag. Tags 0 and 3 go to CheckCollisionUp. There, an upward contact normal on a tag-0
 * object destroys it and plays player sound 1. Any other tag-0 hit, or an upward hit on tag 3,
 * dispatches OnOutOfLevel unless this object's PlayerControllerPower immunity is on. Tags 1 and 2
 * go to CheckCollisionDown, which opens the Animator on a downward contact and spawns an item from
 * GiftBox objects.
 */
using UnityEngine;
using System.Collections.Generic;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.Platformer.Behaviours
{
    [RequireComponent (typeof (Collider2D))]
    public class DetectCollision2D : BaseBehaviour {
		[Tooltip("The target tag to check collision.")]
		public List<string> targetsTag;

		protected Animator animator;

       [Inject]
        public  IEventDispatcher dispatcher;

		protected void OnCollisionEnter2D(Collision2D collision){
			if (targetsTag.Contains(collision.collider.tag )){
				if(collision.collider.CompareTag(targetsTag [0])) {
					CheckCollisionUp(collision);

				}else if(collision.collider.CompareTag(targetsTag [1])) {
					CheckCollisionDown(collision);

				}else if(collision.collider.CompareTag(targetsTag [2])) {
					CheckCollisionDown(collision);
				}else if(collision.collider.CompareTag(targetsTag [3])) {
					CheckCollisionUp(collision);
				}

			}
		}

		protected void CheckCollisionUp(Collision2D collision){
			//Verifica se o player bateu na parte de baixo de algum bloquinho
			if (collision.collider.CompareTag(targetsTag [0])){
			    if(CheckCollision(collision, true)){
			    	Destroy(collision.collider.gameObject);
					// The sound plays on the PlayerControllerPower of the Player-tagged object,
					// which is looked up by tag on each hit.
					GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerControllerPower> ().PlaySoundSFX (1);
				}else if(!GetComponent<PlayerControllerPower>().immunityEnable){// verifica se o player ganhou o poder de passar por obstaculos
					dispatcher.Dispatch("OnOutOfLevel");
				}
			 }

			//Verifica se o player bateu na parte de baixo dos canos
			if (collision.collider.CompareTag(targetsTag [3] )){
				if(CheckCollision(collision, true) && !GetComponent<PlayerControllerPower>().immunityEnable){
					dispatcher.Dispatch("OnOutOfLevel");
				}
			}
		}

		protected void CheckCollisionDown(Collision2D collision){
			if( CheckCollision(collision, false)){
				// The collided object needs an Animator with a bool parameter named open.
				animator = collision.transform.GetComponent<Animator>();
				animator.SetBool("open", true);
				if(collision.transform.CompareTag("GiftBox")){
					collision.transform.GetComponent<GiftItems>().InstantiateNewItem();
				}
			}
		}

		protected bool CheckCollision(Collision2D collision, bool pVectorUp){
			bool lcollided = false;
			if(pVectorUp){
				for (int contact = 0; contact < collision.contacts.Length; contact++){
					// Vector2 == compares with a tiny tolerance, so only normals almost exactly
					// straight up count; a sloped contact does not.
					if (collision.contacts[contact].normal == Vector2.up){
						lcollided = true;
						break;
					}
				}

			}else{
				for (int contact = 0; contact < collision.contacts.Length; contact++){
					if (collision.contacts[contact].normal == Vector2.down){
						lcollided = true;
						break;
					}
				}
			}
			return lcollided;
		}

    }
}
