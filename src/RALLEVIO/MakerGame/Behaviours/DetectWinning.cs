/*
 * Dispatches OnWinning when a collider tagged Player enters this object's 2D trigger; other tags
 * are ignored.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.MakerGame.Behaviours {
    [RequireComponent (typeof (Collider2D))]
    [AddComponentMenu("Maker Game/Detect winning")]
    public class DetectWinning : BaseBehaviour {

        [Inject]
        public IEventDispatcher dispatcher;

       /// <summary>
       /// Unity calls this only when one of the two colliders is marked as a trigger.
       /// </summary>
       protected void OnTriggerEnter2D(Collider2D other) {
           if(other.CompareTag("Player")) {
               this.dispatcher.Dispatch("OnWinning");
           }
       }
    }
}
