/*
 * Reads Unity's Vertical and Horizontal axes, the Space key and the Vertical button, and gates
 * every reading on isActive. When inactive, it reports no acceleration, no direction, no jump, and
 * braking as held. It also remembers the sign of the last non-zero horizontal input as
 * ScaleDirection.
 */
using UnityEngine;


namespace RALLEVIO.MakerGame.GameInput {
    public class KeyboardInputController : IInputController {
        /// <summary>
        /// Keeps the last sign: after left is pressed it stays -1 until right is pressed, even
        /// while there is no input.
        /// </summary>
        private float scaleDirection = 1f;
        public float ScaleDirection {
            get {
                return this.scaleDirection;
            }
        }
        #region Propriedades de InputController

        public bool isActive { set; get; }
        #endregion
        #region IInputController implementation

        public  float GetAcceleration() {
            // Negative vertical input clamps to 0, so pressing down never gives reverse
            // acceleration.
            return (this.isActive ) ? Mathf.Clamp (Input.GetAxis ("Vertical"), 0f, 1f) : 0f;
        }
        #endregion

        #region IInputController implementation
        public bool IsBreaking() {
            // Inactive input reports braking as true, so a stopped game holds the brakes.
            return  (this.isActive) ? Input.GetKey(KeyCode.Space) : true;
        }
        #endregion

        #region IInputController implementation

		public float GetDirectionX()
		{
            if (this.isActive) {
                // The clamp keeps the result in -1..1 whatever the axis settings are.
                float axis = Mathf.Clamp (Input.GetAxis ("Horizontal"), -1 , 1 );
                if (axis < 0 ) {
                    this.scaleDirection = -1f;
                }else if(axis > 0) {
                    this.scaleDirection = 1f;
                }
                return axis;
            }
            return 0f;

        }

        #endregion

        #region IInputController implementation
        public float GetDirectionY()
        {
            if(this.isActive) {
                float axis = Mathf.Clamp (Input.GetAxis ("Vertical"), -1 , 1 );
                return axis;
            }
            return 0f;
        }
        #endregion
        #region IInputController implementation
        public bool IsJumping() {
            return (this.isActive) ? Input.GetButton("Vertical") : false;
        }
        #endregion
    }
}
