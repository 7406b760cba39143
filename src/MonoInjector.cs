/*
 * Extension method that lets any MonoBehaviour be injected by every registered container, in
 * registration order.
 */
using UnityEngine;

public static class MonoInjector {

	public static void Inject(this MonoBehaviour script)
	{
		for (int i = 0; i < Finjector.Container.injectors.Count; i++)
		{
			Finjector.Container.injectors [i].Inject(script);
		}
	}
}
