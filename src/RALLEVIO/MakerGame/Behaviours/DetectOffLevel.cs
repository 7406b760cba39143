/*
 * Reports a fall below a height: on each frame the object's y is below minimumHeight, it
 * dispatches OnOutOfLevel through the injected dispatcher.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.MakerGame.Behaviours {
    [RequireComponent (typeof (Collider2D))]
    [AddComponentMenu("Maker Game/Detect off level")]
    public class DetectOffLevel : BaseBehaviour {
        [Tooltip("The minimum level height the game object can move to.")]
        public float minimumHeight;

        [Inject]
        public IEventDispatcher dispatcher;

        private void Update() {
            if(this.transform.position.y < this.minimumHeight) {
                // This fires on every frame while the object is below the height; GameController
                // ignores the repeats once it has left the Playing state.
                this.dispatcher.Dispatch("OnOutOfLevel");
            }
        }
    }
}
