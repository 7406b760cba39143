/*
 * A patrol that moves an object left or right at a fixed speed and reverses every duration
 * seconds. Outside the editor, Update sets the Rigidbody2D x velocity each frame and the coroutine
 * handles the turns. In editor mode the body is frozen on y, the animator is off and nothing
 * moves. Awake and Update expect a Rigidbody2D on the object.
 */
namespace RALLEVIO.MakerGame.Behaviours
{
	using System.Collections;
	using UnityEngine;
	using Core;

[RequireComponent(typeof(Collider2D))]
public class HorizontalMovement2D : BaseBehaviour
{
	/// <summary>
	/// Direcao do movimento.
	/// </summary>
	public enum MovementDirection
	{
		/// <summary>
		/// Esquerda.
		/// </summary>
		Left = 0,

		/// <summary>
		/// Direita.
		/// </summary>
		Right = 1
	}
	/// <summary>
	/// Direcao inicial do movimento.
	/// </summary>
	[Tooltip("Initial movement direction.")]
	public MovementDirection direction;
	
	protected Rigidbody2D rigibody;
	protected Animator animator;
	
	/// <summary>
	/// Velocidade de movimento.
	/// </summary>
	[Tooltip("Movement velocity.")]
	public float movementVelocity = 1;
	
	/// <summary>
	/// Duracao do moviemnto em uma determinada direcao.
	/// </summary>
	[Tooltip("Duration of the movement in a given direction.")]
	public float duration = 5;

	protected override void Awake()
	{
		base.Awake();
		this.rigibody = GetComponent<Rigidbody2D>();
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
			// Freezing Y keeps placed objects from falling while the level is edited.
			this.rigibody.constraints = RigidbodyConstraints2D.FreezePositionY;
			this.animator.enabled = false;
		}
	}
	
	protected void Update()
	{
		if (!GameController.EDITOR)
		{
			var v = this.rigibody.velocity;
			// Only x is overwritten, so gravity and other forces still act on y.
			v.x = (this.direction == MovementDirection.Left? -this.movementVelocity : this.movementVelocity);
			this.rigibody.velocity = v;
		}
	}

	protected IEnumerator ChangeDirection()
	{
		while (true)
		{
			Vector3 scale = transform.localScale;
			// Facing is set at the start of each leg: Left uses scale x 1 and Right uses -1.
			scale.x = (this.direction == MovementDirection.Left? 1 : -1);
			transform.localScale = scale;

			yield return new WaitForSeconds(duration);

			this.direction = (this.direction == MovementDirection.Left? MovementDirection.Right : MovementDirection.Left);
			
			Vector3 position = transform.localPosition;
			// scale still holds the old facing, so this nudges the object one unit toward the new
			// direction. For example, leaving Left (scale 1) shifts x by +1 as the body starts
			// moving right.
			position.x += scale.x;
			transform.localPosition = position;
		}
	}
}
}
