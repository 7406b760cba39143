/*
 * Counts a countdown down by frame time while isActive and exposes it through ITimeIndicator for
 * the HUD. Once the countdown reaches zero or below, it dispatches OnLosing on every frame that it
 * stays active.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;
using RALLEVIO.MakerGame.Properties;

namespace RALLEVIO.MakerGame.Behaviours {
    [AddComponentMenu("Car Game/TimeController")]
    public class Timer : BaseBehaviour, ITimeIndicator {
        [Inject]
        public IEventDispatcher dispatcher;

        /// <summary>
        /// Seconds remaining. The value can end slightly below zero because the last subtraction is
        /// not clamped.
        /// </summary>
        public float countdownTimer = 60.0f; //segundos
       
        /// <summary>
        /// GameController sets this to true in Initialize and to false on winning or on leaving the
        /// level.
        /// </summary>
        public bool isActive { set; get; }

        public float CountdownTimer {
            get{
                 return this.countdownTimer;
            }
            set{
                this.countdownTimer = value;
            }
        }

        protected override void Start(){
            base.Start();
        }

        protected void Update() {
            if(this.isActive ){

                if(this.countdownTimer >0 ){
                    this.countdownTimer -= Time.deltaTime;
                }else{
                    this.dispatcher.Dispatch("OnLosing");
                }
            }
        }
    }
}
