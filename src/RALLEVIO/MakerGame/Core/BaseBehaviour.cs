/*
 * Base for game scripts: it caches the Transform in Awake and runs dependency injection in Start.
 */
using UnityEngine;

namespace RALLEVIO.MakerGame.Core
{
	public abstract class BaseBehaviour : MonoBehaviour
	{
		protected Transform transform;

		protected virtual void Awake()
		{
			this.transform = GetComponent<Transform>();
		}

		protected virtual void Start()
		{
			this.Inject();
		}
	}
}
