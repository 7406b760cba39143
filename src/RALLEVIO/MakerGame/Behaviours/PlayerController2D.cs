namespace RALLEVIO.MakerGame.Behaviours
{
	using UnityEngine;
	using Core;
	using GameInput;

	/// <summary>
	/// Runs and jumps the player from the injected input and turns it to the side it moves. It keeps
	/// still in the editor.
	/// </summary>
	[RequireComponent(typeof(Rigidbody2D))]
	public class PlayerController2D : BaseBehaviour
	{
		[Inject]
		public IInputController inputController;

		[Tooltip("Run velocity.")]
		public float movementVelocity = 5;

		[Tooltip("Vertical velocity of a jump.")]
		public float jumpVelocity = 8;

		protected Rigidbody2D rigibody;

		protected override void Awake()
		{
			base.Awake();
			this.rigibody = GetComponent<Rigidbody2D>();
		}

		protected void Update()
		{
			if (GameController.EDITOR)
			{
				return;
			}

			var v = this.rigibody.velocity;
			// Reading the direction first updates ScaleDirection.
			v.x = this.inputController.GetDirectionX() * this.movementVelocity;
			// Jumps only from rest, so holding the key doesn't climb.
			if (this.inputController.IsJumping() && Mathf.Abs(v.y) < 0.01f)
			{
				v.y = this.jumpVelocity;
			}
			this.rigibody.velocity = v;

			Vector3 scale = transform.localScale;
			scale.x = this.inputController.ScaleDirection;
			transform.localScale = scale;
		}
	}
}
