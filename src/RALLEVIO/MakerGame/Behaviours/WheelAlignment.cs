/*
 * Spins and steers a wheel mesh so it matches the given WheelCollider's rotation speed and steer
 * angle.
 */
using UnityEngine;
using RALLEVIO.MakerGame.Core;

namespace RALLEVIO.MakerGame.Behaviours {
    [RequireComponent(typeof(Transform))]
    [AddComponentMenu("Car Game/Wheel alignment")]
    public class WheelAlignment : BaseBehaviour {
        public WheelCollider wheel;
        private float currentRotationX;

        protected void Update() {
            // Multiplying rpm by 6 converts revolutions per minute to degrees per second (360/60).
            // For example, 100 rpm over 0.02 s adds 12 degrees.
            currentRotationX += wheel.rpm * 6.0f * Time.deltaTime;
            transform.rotation = wheel.transform.rotation * Quaternion.Euler(currentRotationX, wheel.steerAngle, 0 );
        }
    }
}
