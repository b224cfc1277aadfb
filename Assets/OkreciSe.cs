/*
 * Spins the object about its z axis by brzina_rotacije degrees every frame, so the speed follows
 * the frame rate.
 */
using UnityEngine;

public class OkreciSe : MonoBehaviour {
	public float brzina_rotacije = 0.1f;

	void Start () {
	}

	void Update () {
		transform.Rotate(0f, 0f, brzina_rotacije);
	}
}
