/*
 * Button handler that asks the injected dispatcher to reload the level; GameController reloads the
 * currently loaded scene.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.MakerGame.Behaviours.Views {

    [AddComponentMenu("Car Game/Views/Restart game")]
    public class RestartGameView : BaseBehaviour {

        [Inject]
        public IEventDispatcher dispatcher;

        public void RestartGame() {
            dispatcher.Dispatch("OnReloadLevel");
        }
    }
}
