/*
 * Second rate dialog: ok logs a click event and calls Komunikacija.Sistem.Rate, while back and no
 * just close it. It closes at once without logging if a native ad is active.
 */
using UnityEngine;

public class kontrolaRateDijalog2 : MonoBehaviour {

	public Transform dugme_back;
	public Transform dugme_ok;
	public Transform dugme_no;
	private Transform temp_transform;
	private bool pustena_animacija_dugmeta;
	private Transform transform_koji_se_animira;

	void OnEnable()
	{
		if (NativeAdKontroler.aktivan) {
			// Unlike kontrolaRateDijalog1, this one keeps the "Rateovao" key.
			this.gameObject.SetActive (false);
			return;
		}

		Komunikacija.Sistem.Flurry_Event ("prikazan rate dijalog");
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(0))
		{
			// Cleared on each press so a release fires only the button pressed in the same
			// gesture.
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
					if(hit.transform == dugme_back)
				{
					temp_transform = dugme_back;
				}
					
					if(hit.transform == dugme_ok)
				{
					temp_transform = dugme_ok;
				}

					if(hit.transform == dugme_no)
				{
					temp_transform = dugme_no;
				}
				}
			}
		
		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
					// Each branch closes the dialog, and at most one matches because the hit is a
					// single transform.
					if(hit.transform == temp_transform)
				{
						if(hit.transform == dugme_back)
					{
							Zvuci.mZvuci.Pusti_Zvuk_0 ();
						this.gameObject.SetActive(false);
					}
					
						if(hit.transform == dugme_ok)
					{
							Zvuci.mZvuci.Pusti_Zvuk_0 ();
                        
						// The click event is logged before Rate is called.
						Komunikacija.Sistem.Flurry_Event ("klik na rate dijalog");

						Komunikacija.Sistem.Rate();
						
						this.gameObject.SetActive(false);
					}

						if(hit.transform == dugme_no)
					{
							Zvuci.mZvuci.Pusti_Zvuk_0 ();

						this.gameObject.SetActive(false);
					}
				}
			}
		}
	}
}
