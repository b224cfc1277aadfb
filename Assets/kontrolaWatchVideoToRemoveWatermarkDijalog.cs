/*
 * Runs the watch-a-video dialog with the same press-and-release button check used elsewhere. Back
 * and x only play a sound and close. OK also sets the videoZaEfekte preference to 0 and calls
 * Sistem.ProveriInternet before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using static Komunikacija;

public class kontrolaWatchVideoToRemoveWatermarkDijalog : MonoBehaviour
{

	public Transform dugme_back;
	public Transform dugme_ok;
	public Transform dugme_x;

	private Transform temp_transform;
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;



	// Update is called once per frame
	void Update ()
	{

		if (Input.GetMouseButtonDown (0)) {
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {

				if (hit.transform == dugme_back) {
					temp_transform = dugme_back;
				}

				if (hit.transform == dugme_ok) {
					temp_transform = dugme_ok;
				}

				if (hit.transform == dugme_x) {
					temp_transform = dugme_x;
				}

			}
		}


		if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform == temp_transform) {

					if (hit.transform == dugme_back) {
						Zvuci.mZvuci.Pusti_Zvuk_0();
						gameObject.SetActive(false);
					}


					if (hit.transform == dugme_ok) {
						Zvuci.mZvuci.Pusti_Zvuk_0();

						// The key is written before Sistem.ProveriInternet is called, so a read of
						// it during that call returns 0.
						PlayerPrefs.SetInt("videoZaEfekte", 0);

						Sistem.ProveriInternet ();

						gameObject.SetActive(false);
					}

					if (hit.transform == dugme_x) {
						Zvuci.mZvuci.Pusti_Zvuk_0();
						gameObject.SetActive(false);
					}


				}

			}
		}


	}






}
