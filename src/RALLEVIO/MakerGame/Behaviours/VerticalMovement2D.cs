/*
 * Moves an object up and down by translation, reversing every duration seconds and starting
 * downward by default. In editor mode the animator is off and the object stays still.
 */
namespace RALLEVIO.MakerGame.Behaviours
{
	using System.Collections;
	using UnityEngine;
	using Core;

[RequireComponent(typeof(Collider2D))]
public class VerticalMovement2D : BaseBehaviour
{
	/// <summary>
	/// Direcao do movimento.
	/// </summary>
	public enum MovementDirection
	{
		/// <summary>
		/// Acima.
		/// </summary>
		Up = 0,

		/// <summary>
		/// Debaixo.
		/// </summary>
		Down = 1
	}

	protected Animator animator;
	
	/// <summary>
	/// Velocidade de movimento.
	/// </summary>
	[Tooltip("Vertical velocity.")]
	public float movementVelocity = 1;
	
	[Tooltip("Initial movement direction.")]
	public MovementDirection direction = MovementDirection.Down;
	
	/// <summary>
	/// Duracao do moviemnto em uma determinada direcao.
	/// </summary>
	[Tooltip("Duration of the movement in a given direction.")]
	public float duration = 5;
	
	protected override void Awake()
	{
		base.Awake();
		this.animator = GetComponent<Animator>();
	}
	
	protected void Start()
	{
		if (!GameController.EDITOR)
		{
			StartCoroutine(ChangeDirection());
		}
		else
		{
			this.animator.enabled = false;
		}
	}

	protected void Update()
	{
		if (!GameController.EDITOR)
		{
			var t = Vector2.zero;
			// With velocity 1 and duration 5 the object travels about 5 units each way. Unlike
			// HorizontalMovement2D, it neither flips its scale nor uses a Rigidbody2D.
			t.y = (this.direction == MovementDirection.Down? -this.movementVelocity : this.movementVelocity) * Time.deltaTime;
            transform.Translate(t);
		}
	}

	protected IEnumerator ChangeDirection()
	{
		while (true)
		{
			// The first leg keeps the initial direction for a full duration before the first flip.
			yield return new WaitForSeconds(duration);
			
			this.direction = (this.direction == MovementDirection.Down? MovementDirection.Up : MovementDirection.Down);
		}
	}
}
}
