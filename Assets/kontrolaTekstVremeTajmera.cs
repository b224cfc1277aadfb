/*
 * Writes the timer length into the TextMesh of the first child. After a 0.02 s wait it shows 6s or
 * 9s when Podesavanja.timer has one of those values, and 3s for any other value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class kontrolaTekstVremeTajmera : MonoBehaviour {

	void OnEnable () {

		
	}


	public void PodesiTekstZaVremeTajmera(){
		// Stopping first means that repeated calls within the wait leave only one pending update.
		StopCoroutine ("Cek");
		StartCoroutine ("Cek");
	}


	IEnumerator Cek () {
		yield return new WaitForSeconds (0.02f);
		if (Podesavanja.timer == 3) {
			
			Debug.Log ("-----------3333333333333 sekundeeeeeeee");
			transform.GetChild (0).GetComponent<TextMesh> ().text = "3s";

		} else if (Podesavanja.timer == 6 || Podesavanja.timer == 9) {
			Debug.Log ("6 il 9 sekundeeeeeeee");
			transform.GetChild (0).GetComponent<TextMesh> ().text = Podesavanja.timer.ToString() + "s";
		}  else {
			Debug.Log ("333333333333333333333333 sekundeeeeeeee");
			transform.GetChild (0).GetComponent<TextMesh> ().text = "3s";
		}
	}



}
