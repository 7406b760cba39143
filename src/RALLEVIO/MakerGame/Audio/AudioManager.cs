using UnityEngine;
using RALLEVIO.MakerGame.Constants;

namespace RALLEVIO.MakerGame.Audio {
    /// <summary>
    /// Plays music on one AudioSource and the engine sound on another.
    /// </summary>
    public class AudioManager : IAudioManager {

		/// <summary>
		/// Keeps the last engine sfx played.
		/// </summary>
		protected AudioClip internalSfxEngine;


		/// <summary>
		/// Leaves channelEngine null, so sfxEngine and ChangeEnginePitch cannot be used with this
		/// constructor.
		/// </summary>
		public AudioManager(AudioSource channelMusic) {
			this.channelMusic = channelMusic;
		}

		public AudioManager(AudioSource channelMusic, AudioSource channelEngine) {
			this.channelMusic = channelMusic;
			this.channelEngine = channelEngine;
		}

		/// <summary>
		/// Gets or sets the game audio music.
		/// </summary>
		/// <value>The music game.</value>
        public AudioClip musicGame { get; set; }

		/// <summary>
		/// Gets or sets the music for when the player get out of the level.
		/// </summary>
		/// <value>The music out of level.</value>
        public AudioClip musicOutOfLevel { get; set; }

		/// <summary>
		/// Gets or sets the music when the player finishes the level.
		/// </summary>
		/// <value>The music winning.</value>
		public AudioClip musicWinning { get; set; }

		/// <summary>
		/// Gets or sets the sfx. When the property is set no new playing will occurs when the new value is not distinct from it's previous. 
		/// </summary>
		/// <value>The sfx.</value>
		public AudioClip sfxEngine { 
			get {
					return this.internalSfxEngine;
			}
			
			set {
				this.internalSfxEngine = value;
				
				// Compare the current clip with the new one
				if (this.channelEngine.clip != this.internalSfxEngine) {
					if (this.channelEngine.clip != null) {
						this.channelEngine.Stop();
					}

					this.channelEngine.clip = this.internalSfxEngine;
					this.channelEngine.Play();
				}
			}
		}

		/// <summary>
		/// Gets the music channel.
		/// </summary>
		/// <value>The channel music.</value>
		public AudioSource channelMusic { get; private set; }

		/// <summary>
		/// Gets the channel engine.
		/// </summary>
		/// <value>The channel engine.</value>
		public AudioSource channelEngine { get; private set; }

		/// <summary>
		/// Sets how the engine sounds must be changed based on the current rpm and the maximum rpm.
		/// </summary>
		/// <value>The pitch engine min.</value>
		public float enginePitchMin = 0.5f;

		/// <summary>
		/// Sets how the engine sounds must be changed based on the current rpm and the maximum rpm.
		/// </summary>
		/// <value>The pitch engine max.</value>
		public float enginePitchMax = 2.0f;

		#region IAudioManager

        public void ChangeEnginePitch(float currentRpm, float maximumRpm) {
			// Abs makes reverse rpm count like forward. With min 0.5 and max 2, half of maximumRpm
			// gives 2 * 0.5 + 0.5 = 1.5, and from 75% upward the result clamps to 2. maximumRpm
			// must be non-zero.
			var speedPercent = Mathf.Abs(currentRpm) / maximumRpm;
			this.channelEngine.pitch = Mathf.Clamp(enginePitchMax * speedPercent + enginePitchMin, enginePitchMin, enginePitchMax);
        }


        public void ChangeMusic(GameState currentState) {
			// Stop if there's a music playing
			if (this.channelMusic.clip != null) {
				this.channelMusic.Stop();
			}

			// Playing loops and the end states play once. A state with no case keeps the previous
			// clip, and Play restarts it from the beginning.
			switch (currentState) {
				case GameState.Playing:
					this.channelMusic.clip = this.musicGame;
					this.channelMusic.loop = true;
				break;

				case GameState.OutOfLevel:
					this.channelMusic.clip = this.musicOutOfLevel;
					this.channelMusic.loop = false;
				break;

				case GameState.Winning:
					this.channelMusic.clip = this.musicWinning;
					this.channelMusic.loop = false;
				break;
			}

			this.channelMusic.Play();
			}

		#endregion
	}
}
