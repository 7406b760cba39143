/*
 * Shows the injected time indicator's remaining seconds in a UI Text on each frame, with no
 * decimals.
 */
using UnityEngine;
using UnityEngine.UI;
using RALLEVIO.MakerGame.Core;
using RALLEVIO.MakerGame.Properties;

namespace RALLEVIO.MakerGame.Behaviours.Views {

    [AddComponentMenu("MakerGame/Views/HUD")]
    public class HudView : BaseBehaviour {
        public Text countdownTimer;
        private System.TimeSpan timerFormatted;

        [Inject]
        public ITimeIndicator timeIndicator;

        protected override void Start()
        {
            base.Start();
        }

        protected void Update() {
            // The "0" format rounds rather than truncates, so 12.6 displays as 13.
            countdownTimer.text = timeIndicator.CountdownTimer.ToString("0");
        }
    }
}
