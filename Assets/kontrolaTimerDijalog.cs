/*
 * Handles the timer dialog's buttons with the same press-and-release check used by the other
 * dialogs. Back and OK each play a sound and hide the dialog. The three info buttons play a sound
 * and open a web page through Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class kontrolaTimerDijalog : MonoBehaviour
{

	public Transform dugme_back;
	public Transform dugme_ok;
	public Transform dugme_za_licencu;
	public Transform dugme_za_autora;
	public Transform dugme_za_slicicu;


	private Transform temp_transform;
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;

	// Update is called once per frame
	void Update ()
	{

		// A click needs the press and release rays to hit the same listed button. temp_transform
		// is cleared on each press, so a stale target cannot match.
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

				if (hit.transform == dugme_za_licencu) {
					temp_transform = dugme_za_licencu;
				}

				if (hit.transform == dugme_za_autora) {
					temp_transform = dugme_za_autora;
				}

				if(hit.transform == dugme_za_slicicu) {
					temp_transform = dugme_za_slicicu;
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
						gameObject.SetActive(false);
					}

					// Opening a page does not deactivate the dialog, so it is still shown when the
					// user returns.
					if (hit.transform == dugme_za_licencu) {
						Zvuci.mZvuci.Pusti_Zvuk_0();
						Application.OpenURL ("https://creativecommons.org/licenses/by/2.0/");
					}

					if (hit.transform == dugme_za_autora) {
						Zvuci.mZvuci.Pusti_Zvuk_0();
						Application.OpenURL ("https://www.flickr.com/photos/example-author/");
					}

					if(hit.transform == dugme_za_slicicu) {
						Zvuci.mZvuci.Pusti_Zvuk_0();
						Application.OpenURL ("https://www.flickr.com/photos/example-author/3338448534");
					}

				}

			}
		}


	}


}
