/*
 * Holds the game state and reacts to named events. OnOutOfLevel and OnWinning move the game from
 * Playing into a final state; each switches off input and timer, changes the music and reveals the
 * matching view. OnReloadLevel reloads the current scene. The container in GameContext fills the
 * fields before Initialize puts the game into Playing. Event names without a case are ignored.
 */
using UnityEngine;
using Finjector;

using RALLEVIO.MakerGame.Core;
using RALLEVIO.MakerGame.Audio;
using RALLEVIO.MakerGame.Constants;
using RALLEVIO.MakerGame.GameInput;
using RALLEVIO.MakerGame.Properties;

namespace RALLEVIO.MakerGame
{
	public class GameController : IEventDispatcher
    {        
        /// <summary>
        /// Static flag that GameContext sets from its editorMode.
        /// </summary>
        public static bool EDITOR = true;


        private const float RELOAD_LEVEL_DELAY = 4.0f;
        public GameState currentState { private set; get; }
        [Inject("ViewWinning")]
        public GameObject viewWinning;
        [Inject("ViewOutOfLevel")]
        public GameObject viewOutOfLevel;
        [Inject]
        public IAudioManager audioManager;
        [Inject]
        public IInputController inputController;
        [Inject]
        public ITimeIndicator timer;

        

		public void Dispatch(string eventName)
		{
			switch (eventName) {
			case "OnOutOfLevel":
				this.OnOutOfLevel ();
				break;
			case "OnWinning":
				this.OnWinning();
				break;
			case "OnReloadLevel":
				this.OnReloadLevel();
				break;
			}
		}
		


		protected void OnOutOfLevel () {
			// This guard lets the transition happen only once, so a second fall, or a win after
			// falling, is ignored.
			if(this.currentState != GameState.Playing) {
				return;
			}

			this.currentState = GameState.OutOfLevel;
			this.inputController.isActive = false;
			this.timer.isActive = false;
			this.audioManager.ChangeMusic(this.currentState);

			this.viewOutOfLevel.SetActive(true);
		}
	

		protected void OnWinning() {
			if(this.currentState != GameState.Playing) {
				return;
			}

			this.currentState = GameState.Winning;
			this.inputController.isActive = false;
			this.timer.isActive = false;
			this.audioManager.ChangeMusic(this.currentState);

			this.viewWinning.SetActive(true);
		}

		
		protected void OnReloadLevel() {
            // Reloading rebuilds the scene, so a GameContext in it runs Awake again and creates a
            // fresh container and controller.
            Application.LoadLevel(Application.loadedLevel);
		}


		public void Initialize() {
			// The views start hidden so that only the outcome view turns on later.
			this.viewWinning.SetActive(false);
			this.viewOutOfLevel.SetActive(false);

			this.currentState = GameState.Playing;
			this.inputController.isActive = true;
			this.timer.isActive = true;
			this.audioManager.ChangeMusic(this.currentState);
		}
    }
}
