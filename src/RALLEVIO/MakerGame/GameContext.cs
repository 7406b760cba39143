/*
 * Builds the scene's dependency container in Awake. It clears containers left from earlier scenes,
 * then binds the audio manager, the tagged Timer, two view objects by name, a keyboard input
 * controller and the game controller. Finally it injects into the game controller and initializes
 * it. Behaviours receive these dependencies later, through their own Start injection.
 */
using UnityEngine;
using Finjector;

using RALLEVIO.MakerGame.Behaviours;
using RALLEVIO.MakerGame.Audio;
using RALLEVIO.MakerGame.Core;
using RALLEVIO.MakerGame.GameInput;
using RALLEVIO.MakerGame.Properties;

namespace RALLEVIO.MakerGame
{
	public class GameContext : MonoBehaviour {
        public bool editorMode = false;
		protected void Awake() {
			// Clean the previous game instances for the current game.
            Finjector.Container.injectors.Clear();

			var container = new Container();

			// Setup the audio manager
			AudioSource channelMusic = GameObject.FindGameObjectWithTag("ChannelMusic").GetComponent<AudioSource>();
			var audioManager = new AudioManager(channelMusic);
			audioManager.musicGame = Resources.Load("Audio/Music/MusicMenuLittleidea") as AudioClip;
			audioManager.musicOutOfLevel = Resources.Load("Audio/Music/MusicOutOfLevel") as AudioClip;
			audioManager.musicWinning = Resources.Load("Audio/Music/MusicWinning") as AudioClip;

			container.Bind<IAudioManager, AudioManager>(audioManager);
			container.Bind<ITimeIndicator, Timer>(GameObject.FindGameObjectWithTag("Timer").GetComponent<Timer>());

			container.Bind<GameObject>("ViewWinning", GameObject.Find("Views/Winning"));
			container.Bind<GameObject>("ViewOutOfLevel", GameObject.Find("Views/OutOfLevel"));

			// A single KeyboardInputController is created here and shared by every script injected
			// with IInputController.
			container.Bind<IInputController, KeyboardInputController>();

			// Setup the game controller.
			var gameController = new GameController();
			container.Bind<IEventDispatcher, GameController>(gameController);

			// Injection must come before Initialize, which uses the views, input, timer and audio
			// manager.
			container.Inject(gameController);
			gameController.Initialize();

            GameController.EDITOR = this.editorMode;
		}
	}
}
