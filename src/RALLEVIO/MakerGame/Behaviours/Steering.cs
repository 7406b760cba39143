/*
 * Turns a wheel from input: on each frame the WheelCollider's steer angle becomes steerAngle times
 * the horizontal input, which lies in -1..1.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;

using RALLEVIO.MakerGame.GameInput;

namespace RALLEVIO.MakerGame.Behaviours {
    [RequireComponent(typeof(WheelCollider))]
    [AddComponentMenu("Car Game/Steering system")]
    public class Steering : BaseBehaviour {
        [Inject]
        public IInputController inputController;
        protected WheelCollider wheel;
        public float steerAngle = 30f;

        protected override void Start()
        {
            base.Start();
            wheel = GetComponent<WheelCollider>();
        }

        protected void Update() {
            // Example: steerAngle 30 with full left input -1 gives -30 degrees. When input is
            // inactive it returns 0, which centres the wheel.
            wheel.steerAngle = steerAngle * this.inputController.GetDirectionX();
        }
    }
}
