/*
 * Gets the sibling WheelCollider on Start, after the base Start has injected the input controller.
 * brakeTorque is a tunable value kept on the component.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;
using RALLEVIO.MakerGame.GameInput;

namespace RALLEVIO.MakerGame.Behaviours {
    [RequireComponent(typeof(WheelCollider))]
    [AddComponentMenu("Car Game/Breaking system")]
    public class Breaking : BaseBehaviour {
        [Inject]
        public IInputController inputController;
        protected WheelCollider wheel;

        public float brakeTorque = 30.0f;

        protected override void Start()
        {
            base.Start();
            // RequireComponent makes Unity add the WheelCollider, so this lookup finds one.
            this.wheel = GetComponent<WheelCollider>();
        }

        protected void Update()
        {
        }
    }
}
