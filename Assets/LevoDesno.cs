/*
 * On Awake, moves the object to the world x of the given camera's right screen edge when desno is
 * set, or of its left edge otherwise, keeping y and z.
 */
using UnityEngine;

public class LevoDesno : MonoBehaviour {
	public Camera KameraUOdnosuNaKojuSePoravnava;
	public bool desno;
	void Awake() {
		if(desno){
		transform.position = new Vector3(KameraUOdnosuNaKojuSePoravnava.ScreenToWorldPoint(new Vector3(Screen.width,0)).x, transform.position.y, transform.position.z);
	    }
		else{
			transform.position = new Vector3(KameraUOdnosuNaKojuSePoravnava.ScreenToWorldPoint(new Vector3(0,0)).x, transform.position.y, transform.position.z);
		}
	}
}
