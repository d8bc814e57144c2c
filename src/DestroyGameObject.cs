/*
 * Asks Unity to destroy its GameObject after TimeDestroy seconds, repeating the request every
 * frame.
 */
using UnityEngine;

public class DestroyGameObject : MonoBehaviour {

	public bool 
		ThisisBoxCollider;

	public float 
		TimeDestroy = 10f;
	
	private void Start () {
	
	}

	private void Update () {

		Destroy (this.gameObject, TimeDestroy);

	}

}
