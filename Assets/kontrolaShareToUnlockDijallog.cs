/*
 * Runs the share-to-unlock dialog. Each time it is enabled, it counts which share routes are still
 * open and shows the group of one, two or three buttons that matches. A press and release on the
 * same button then counts as a click. Share clicks hand off to Sistem, and the Shareovao…ToUnlock
 * callbacks later store a PlayerPrefs key for that route, tell the SlajderZaEfekte component to
 * unlock, play a sound and close the dialog. OnEnable tests those same keys, so a route used once
 * drops out the next time the dialog opens.
 */
using UnityEngine;
using UnityEngine.UI;
using static Komunikacija;

public class kontrolaShareToUnlockDijallog : MonoBehaviour
{

	public Transform dugme_back;
	public Transform dugme_ShareTw_1;
	public Transform dugme_ShareVk_1;
	public Transform dugme_ShareDef_1;
	public Transform dugme_ShareTw_2;
	public Transform dugme_ShareVk_2;
	public Transform dugme_ShareDef_2;
	public Transform dugme_ShareTw_3;
	public Transform dugme_ShareVk_3;
	public Transform dugme_ShareDef_3;
	/// <summary>
	/// Parent groups for the layouts with three, two or one remaining share buttons; OnEnable
	/// activates exactly one of them when its count is 1 to 3.
	/// </summary>
	public Transform dugmeta_3;
	public Transform dugmeta_2;
	public Transform dugmeta_1;
	public Transform dugme_no;

	/// <summary>
	/// Holds the listed button hit when the mouse went down. Update compares it with the button
	/// under the pointer on release, so a click fires only when both land on the same button.
	/// </summary>
	private Transform temp_transform;
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;

	Vector3 poz1 = new Vector3(-0.93f, -1.36f, -0.5f);
	Vector3 poz2 = new Vector3(0.93f, -1.36f, -0.5f);

	public Transform SlajderZaEfekte;

	void OnEnable(){

		// Counts routes not yet used. The default share counts whenever its key is missing;
		// Twitter and VK count only when Podesavanja also reports them available. Example:
		// ima_twitter true, ima_vk false and only shareovaoDefault stored gives 1, so dugmeta_1 is
		// shown with just the Twitter button.
		int brojac_shareova = 0;
		if (PlayerPrefs.HasKey ("shareovaoDefault") == false) {
			brojac_shareova++;
		}
		if (Podesavanja.ima_twitter == true && PlayerPrefs.HasKey ("shareovaoTwitter") == false) {
			brojac_shareova++;
		}
		if (Podesavanja.ima_vk == true && PlayerPrefs.HasKey ("shareovaoVK") == false) {
			brojac_shareova++;
		}


		// A count of 0 matches no branch, so no group is switched.
		if (brojac_shareova == 3) {
			dugmeta_3.gameObject.SetActive (true);
			dugmeta_2.gameObject.SetActive (false);
			dugmeta_1.gameObject.SetActive (false);
		} else if (brojac_shareova == 2) {
			dugmeta_3.gameObject.SetActive (false);
			dugmeta_2.gameObject.SetActive (true);
			dugmeta_1.gameObject.SetActive (false);

			// Exactly two routes are open here. Each branch tests one pair, hides the third button
			// and places the pair at x -0.93 and 0.93, keeping each button's own y and z.
			if (Podesavanja.ima_twitter == true && PlayerPrefs.HasKey ("shareovaoTwitter") == false && PlayerPrefs.HasKey ("shareovaoDefault") == false) {
				dugme_ShareTw_2.gameObject.SetActive (true);
				dugme_ShareVk_2.gameObject.SetActive (false);
				dugme_ShareDef_2.gameObject.SetActive (true);

				dugme_ShareTw_2.transform.localPosition = new Vector3(-0.93f, dugme_ShareTw_2.transform.localPosition.y, dugme_ShareTw_2.transform.localPosition.z); 
				dugme_ShareDef_2.transform.localPosition = new Vector3(0.93f, dugme_ShareDef_2.transform.localPosition.y, dugme_ShareDef_2.transform.localPosition.z); 
			} else if (Podesavanja.ima_vk == true && PlayerPrefs.HasKey ("shareovaoVK") == false && PlayerPrefs.HasKey ("shareovaoDefault") == false) {
				dugme_ShareTw_2.gameObject.SetActive (false);
				dugme_ShareVk_2.gameObject.SetActive (true);
				dugme_ShareDef_2.gameObject.SetActive (true);

				dugme_ShareVk_2.transform.localPosition = new Vector3(-0.93f, dugme_ShareVk_2.transform.localPosition.y, dugme_ShareVk_2.transform.localPosition.z); 
				dugme_ShareDef_2.transform.localPosition = new Vector3(0.93f, dugme_ShareDef_2.transform.localPosition.y, dugme_ShareDef_2.transform.localPosition.z); 
			} else if (Podesavanja.ima_vk == true && PlayerPrefs.HasKey ("shareovaoVK") == false && Podesavanja.ima_twitter == true && PlayerPrefs.HasKey ("shareovaoTwitter") == false) {
				dugme_ShareTw_2.gameObject.SetActive (true);
				dugme_ShareVk_2.gameObject.SetActive (true);
				dugme_ShareDef_2.gameObject.SetActive (false);

				dugme_ShareTw_2.transform.localPosition = new Vector3(-0.93f, dugme_ShareTw_2.transform.localPosition.y, dugme_ShareTw_2.transform.localPosition.z); 
				dugme_ShareVk_2.transform.localPosition = new Vector3(0.93f, dugme_ShareVk_2.transform.localPosition.y, dugme_ShareVk_2.transform.localPosition.z); 
			}


		} else if (brojac_shareova == 1) {
			dugmeta_3.gameObject.SetActive (false);
			dugmeta_2.gameObject.SetActive (false);
			dugmeta_1.gameObject.SetActive (true);

			// Because the count is 1, only one of these three tests can succeed.
			if (PlayerPrefs.HasKey ("shareovaoDefault") == false) {
				dugme_ShareTw_1.gameObject.SetActive (false);
				dugme_ShareVk_1.gameObject.SetActive (false);
				dugme_ShareDef_1.gameObject.SetActive (true);
			} else if (Podesavanja.ima_twitter == true && PlayerPrefs.HasKey ("shareovaoTwitter") == false) {
				dugme_ShareTw_1.gameObject.SetActive (true);
				dugme_ShareVk_1.gameObject.SetActive (false);
				dugme_ShareDef_1.gameObject.SetActive (false);
			} else if (Podesavanja.ima_vk == true && PlayerPrefs.HasKey ("shareovaoVK") == false) {
				dugme_ShareTw_1.gameObject.SetActive (false);
				dugme_ShareVk_1.gameObject.SetActive (true);
				dugme_ShareDef_1.gameObject.SetActive (false);
			}
		}
	}

	// Update is called once per frame
	void Update ()
	{

		// On press, records which listed button, if any, is under the pointer. The field is reset
		// to null first, so a press on empty space or another object cannot complete a click
		// started earlier.
		if (Input.GetMouseButtonDown (0)) {
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {

				if (hit.transform == dugme_back) {
					temp_transform = dugme_back;
				}

				if (hit.transform == dugme_ShareTw_1) {
					temp_transform = dugme_ShareTw_1;
				}
				if (hit.transform == dugme_ShareTw_2) {
					temp_transform = dugme_ShareTw_2;
				}
				if (hit.transform == dugme_ShareTw_3) {
					temp_transform = dugme_ShareTw_3;
				}

				if (hit.transform == dugme_ShareVk_1) {
					temp_transform = dugme_ShareVk_1;
				}
				if (hit.transform == dugme_ShareVk_2) {
					temp_transform = dugme_ShareVk_2;
				}
				if (hit.transform == dugme_ShareVk_3) {
					temp_transform = dugme_ShareVk_3;
				}

				if (hit.transform == dugme_ShareDef_1) {
					temp_transform = dugme_ShareDef_1;
				}
				if (hit.transform == dugme_ShareDef_2) {
					temp_transform = dugme_ShareDef_2;
				}
				if (hit.transform == dugme_ShareDef_3) {
					temp_transform = dugme_ShareDef_3;
				}

				if (hit.transform == dugme_no) {
					temp_transform = dugme_no;
				}

			}
		}


		// On release, acts only if the ray hits the same transform recorded on press.
		if (Input.GetMouseButtonUp (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform == temp_transform) {

					if (hit.transform == dugme_back) {
						Zvuci.mZvuci.Pusti_Zvuk_0();

						gameObject.SetActive(false);
					}

					// Share buttons from any of the three groups start the same share, and the
					// dialog stays open until the matching callback below closes it.
					if (hit.transform == dugme_ShareTw_1 || hit.transform == dugme_ShareTw_2 || hit.transform == dugme_ShareTw_3) {
						
						ShareujToUnlockTW ();
					}
					if (hit.transform == dugme_ShareVk_1 || hit.transform == dugme_ShareVk_2 || hit.transform == dugme_ShareVk_3) {
						
						ShareujToUnlockVK ();
					}
					if (hit.transform == dugme_ShareDef_1 || hit.transform == dugme_ShareDef_2 || hit.transform == dugme_ShareDef_3) {
						
						ShareujToUnlockDef ();
					}

					if (hit.transform == dugme_no) {
						Zvuci.mZvuci.Pusti_Zvuk_0();

						gameObject.SetActive(false);
					}


				}

			}
		}

	}


	public void ShareujToUnlockTW ()
	{
		Sistem.ShareujToUnlockTW();
	}


	public void ShareujToUnlockVK ()
	{
		Sistem.ShareujToUnlockVK();
	}


	public void ShareujToUnlockDef ()
	{
		Sistem.ShareujToUnlockDef();
	}


	/// <summary>
	/// Completion callback for the default share; the string argument is not read. Storing the key
	/// removes this route from the count in OnEnable.
	/// </summary>
	public void ShareovaoDefaulToUnlock(string s){
		PlayerPrefs.SetInt ("shareovaoDefault", 1);
		SlajderZaEfekte.GetComponent<SlajderZaEfekte>().OtkljucanIzShareDijaloga();
		Zvuci.mZvuci.Pusti_Zvuk_0();
		gameObject.SetActive(false);
	}


	public void ShareovaoTWToUnlock(string s){
		PlayerPrefs.SetInt ("shareovaoTwitter", 1);
		SlajderZaEfekte.GetComponent<SlajderZaEfekte>().OtkljucanIzShareDijaloga();
		Zvuci.mZvuci.Pusti_Zvuk_0();
		gameObject.SetActive(false);
	}


	public void ShareovaoVKToUnlock(string s){
		PlayerPrefs.SetInt ("shareovaoVK", 1);
		SlajderZaEfekte.GetComponent<SlajderZaEfekte>().OtkljucanIzShareDijaloga();
		Zvuci.mZvuci.Pusti_Zvuk_0();
		gameObject.SetActive(false);
	}




}
