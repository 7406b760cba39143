/*
 * A ghost enemy that turns to face the player. Outside the editor it also drifts toward the player
 * while within distancePlayerLimit units. In editor mode its animator is off and it only turns.
 * ChangeDirection mirrors the sprite and shifts the ghost one unit toward its new side.
 */
namespace RALLEVIO.MakerGame.Behaviours
{
	using Core;
	using UnityEngine;

	public class GhostController2D : BaseBehaviour
	{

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

		private GameObject go_player;
		private float speed = 0.01f;
		private float distancePlayer;
		private float distancePlayerLimit = 20f;

		private Animator anim;
		public MovementDirection direction;

		protected override void Awake()
		{
			base.Awake();

			anim = GetComponent<Animator>();
		}

		void Start()
		{
			// The player is looked up only once, so a Player-tagged object must exist at Start for
			// Update to work.
			go_player = GameObject.FindGameObjectWithTag("Player");

			if (!GameController.EDITOR)
			{

			}
			else
			{
				anim.enabled = false;
			}
		}

		// Update is called once per frame
		private void Update()
		{
			//virar
			if (transform.position.x - go_player.transform.position.x > 0 && direction != MovementDirection.Left)
			{
				ChangeDirection(MovementDirection.Left);
			}
			else if (transform.position.x - go_player.transform.position.x < 0 && direction != MovementDirection.Right)
			{
				ChangeDirection(MovementDirection.Right);
			}

			if (!GameController.EDITOR)
			{
				//distancia do player
				distancePlayer = Vector2.Distance(transform.position, go_player.transform.position); //quanto o player deve estar longe do fantasma

                //movendo
				if (distancePlayer <= distancePlayerLimit)
				{
					// Lerp closes 1% of the remaining gap each frame. At 10 units away the ghost
					// moves 0.1, so it slows down as it gets closer.
					transform.position = Vector3.Lerp(transform.position, go_player.transform.position, speed);
				}
			}
		}

		protected void ChangeDirection(MovementDirection newDirection)
		{
			Vector3 scale = transform.localScale;
			// Left uses scale x 1 and Right uses -1.
			scale.x = (newDirection == MovementDirection.Left ? 1 : -1);
			transform.localScale = scale;

			this.direction = newDirection;

			Vector2 pos = transform.position;
			// Each turn also steps the ghost one unit toward the side it now faces.
			pos.x += (newDirection == MovementDirection.Left ? -1 : 1);
			transform.position = pos;
		}
	}
}
