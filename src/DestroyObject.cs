/*
 * Destroys the GameObject held in the destroy field whenever DestroyMe is invoked.
 */
using UnityEngine;

public class DestroyObject : MonoBehaviour {

	public GameObject destroy;
	void DestroyMe(){
		Destroy(destroy);
	}
}
