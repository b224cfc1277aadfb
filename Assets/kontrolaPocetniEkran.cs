/*
 * Runs the start screen, which counts app launches to decide when to offer a rate dialog and
 * switches between the start screen and the camera, gallery and crop object groups. Each switch
 * turns object arrays on or off and records the new state in Podesavanja. Taps on 3D buttons are
 * found by raycast, and an action runs only when press and release land on the same button. Camera
 * and gallery go through a pre-permission step and then a permission step, both stored as
 * PlayerPrefs flags, with requests sent through Komunikacija.Sistem and continued by the public
 * methods that take an ignored string.
 */
using UnityEngine;
using System;
using System.Collections;

public class kontrolaPocetniEkran : MonoBehaviour {

	public Transform dugme_camera;
	public Transform dugme_gallery;
	public Transform dugme_more_apps;
	private Transform temp_transform;
	public GameObject RateDijalog_1;
	public GameObject PocetniEkran;
	public GameObject[] objekti_koji_se_ukljucuju_za_kameru;
	public GameObject[] objekti_koji_se_ukljucuju_za_galeriju;
	public GameObject[] objekti_koji_se_ukljucuju_za_crop;

	/// <summary>
	/// Never writes the key, so it returns false until another class stores a first-start time.
	/// With the key set, the stored time is parsed and compared to now: stored 08:00 and now 20:00
	/// gives 12 hours, which is enough.
	/// </summary>
	public bool CheckTimeAfterFirstStart()
	{
		bool retVal = false;

		if (PlayerPrefs.HasKey ("firstTimeEnterInApp")) 
		{
			DateTime firstTimeEnterInApp = DateTime.Parse(PlayerPrefs.GetString("firstTimeEnterInApp"));

			DateTime now = DateTime.Now;

			TimeSpan diff = now.Subtract(firstTimeEnterInApp);

			retVal = diff.TotalHours >= 12;
		}

		return retVal;
	}

	void Start()
	{
		// Counts launches, not enables, because Start runs once per object lifetime. The first
		// launch stores 1, so the count passes the "> 2" test from the third launch on.
		int		broj_ulaza_u_app = PlayerPrefs.GetInt("broj_ulaza_u_app", 0);

		broj_ulaza_u_app++;

		PlayerPrefs.SetInt("broj_ulaza_u_app", broj_ulaza_u_app);

		// "Rateovao" is set before the dialog is shown, so it is offered at most once unless
		// kontrolaRateDijalog1 deletes the key.
		if(PlayerPrefs.HasKey("Rateovao") == false && broj_ulaza_u_app > 2 && NativeAdKontroler.aktivan == false && CheckTimeAfterFirstStart())
		{
			PlayerPrefs.SetInt("Rateovao", 1);

			RateDijalog_1.SetActive(true);
		}
	}

	/// <summary>
	/// Runs each time the start screen becomes active again, so returning from camera, gallery or
	/// crop always restores the start layout.
	/// </summary>
	void	OnEnable()
	{
		Paljenje_Pocetnog_Ekrana ();

		if (AnimacijeNaslova.Anim != null) 
		{
			AnimacijeNaslova.Anim.Zavrsavaj_Animacije ();
		}
	}

	public void IzKamereUGaleriju()
	{
		// The flag is set before the gallery is requested, so the picker request already sees it.
		Komunikacija.Sistem.treba_da_bira_sliku = true;

		Paljenje_Pocetnog_Ekrana ();

		Pokreni_Galeriju ();
	}

	public void IzGalerijeUKameru()
	{
		Paljenje_Pocetnog_Ekrana ();

		Pokreni_Kameru ();
	}

	/// <summary>
	/// Resets to the start screen: the screen is shown, the state becomes UlazUAplikaciju, and all
	/// three groups are hidden. If PocetniEkran is unassigned, the parent object is used and cached
	/// for later calls.
	/// </summary>
	public void	Paljenje_Pocetnog_Ekrana()
	{
		if (PocetniEkran != null) 
		{
			PocetniEkran.SetActive (true);
		} 
		else 
		{
			PocetniEkran = this.transform.parent.gameObject;

			PocetniEkran.SetActive (true);
		}

		Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.UlazUAplikaciju;

		for (int i = 0; i < objekti_koji_se_ukljucuju_za_kameru.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_kameru[i].SetActive(false);
		}

		for (int i = 0; i < objekti_koji_se_ukljucuju_za_galeriju.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_galeriju[i].SetActive(false);
		}

		for (int i = 0; i < objekti_koji_se_ukljucuju_za_crop.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_crop[i].SetActive (false);
		}
	}

	/// <summary>
	/// The camera group is shown first. Turning off the parent then hides the start screen and also
	/// disables this component's Update until the parent is active again.
	/// </summary>
	public void	Pokreni_Kameru()
	{
		Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.Kamera;

		for (int i = 0; i < objekti_koji_se_ukljucuju_za_kameru.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_kameru [i].SetActive (true);
		}

		this.transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// Changes no objects; the screen stays as it is until a picked image leads to Izabrana_Slika.
	/// </summary>
	public void	Pokreni_Galeriju()
	{
		Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.SlikaIzGalerije;

		Komunikacija.Sistem.OdaberiSliku ();
	}

	/// <summary>
	/// The argument is ignored. Camera and gallery groups are hidden, crop is shown, and the start
	/// screen is turned off.
	/// </summary>
	public void	Izabrana_Slika(string p)
	{
		for (int i = 0; i < objekti_koji_se_ukljucuju_za_kameru.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_kameru[i].SetActive(false);
		}

		for (int i = 0; i < objekti_koji_se_ukljucuju_za_galeriju.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_galeriju[i].SetActive(false);
		}

		for (int i = 0; i < objekti_koji_se_ukljucuju_za_crop.Length; i++) 
		{
			objekti_koji_se_ukljucuju_za_crop[i].SetActive (true);
		}

		this.transform.parent.gameObject.SetActive (false);
	}

	/// <summary>
	/// Calling Paljenje_Pocetnog_Ekrana first clears every group, so Izabrana_Slika then leaves
	/// only the crop group visible.
	/// </summary>
	public void Back_Iz_Galerije_Na_Crop()
	{
		Paljenje_Pocetnog_Ekrana ();

		Izabrana_Slika (string.Empty);
	}

	/// <summary>
	/// Shows the gallery group without hiding the crop group, and then hides the start screen.
	/// </summary>
	public void CropovanaSlika()
	{
		for (int i = 0; i < objekti_koji_se_ukljucuju_za_galeriju.Length; i++) {
			objekti_koji_se_ukljucuju_za_galeriju[i].SetActive(true);
		}

		this.transform.parent.gameObject.SetActive (false);
	}

	private void More_Apps()
	{
		Komunikacija.Sistem.MoreApps();
	}

	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp(KeyCode.Escape))
		{
			Application.Quit();
		}

		// The press only records which button is under the pointer. Resetting to null first means
		// a press on empty space cannot fire a button left over from an earlier press.
		if (Input.GetMouseButtonDown(0))
		{
			temp_transform = null;
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
				if(hit.transform == dugme_camera)
				{
					temp_transform = dugme_camera;
				}

				if(hit.transform == dugme_gallery)
				{
					temp_transform = dugme_gallery;
				}

				if(hit.transform == dugme_more_apps)
				{
					temp_transform = dugme_more_apps;
				}
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{
				// A ray hit is never null, so when the press missed every button nothing fires
				// here.
				if(hit.transform == temp_transform)
				{
					if(temp_transform == dugme_camera)
					{
						Zvuci.mZvuci.Pusti_Zvuk_0();
					
						ProveriPermisijuZaKameru();
					}

					if(temp_transform == dugme_gallery)
					{
						Zvuci.mZvuci.Pusti_Zvuk_0();

						ProveriPermisijuZaGaleriju();
					}

					if(temp_transform == dugme_more_apps)
					{
						Zvuci.mZvuci.Pusti_Zvuk_0();					
						
						More_Apps();
					}
				}
			}
		}
	}

	#region ProveriPermisijuZaKameru

	public void UkljuciKameru(string s)
	{
		Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_pocetnog_u_kameru;

		Pokreni_Kameru();
	}

	private void ProveriPermisijuZaKameru()
	{
		// Either flag skips the pre-permission request. Once either is set, each later tap goes
		// straight to the system permission request.
		if(PlayerPrefs.GetInt("predpermisija_za_kameru", 0) == 1 || 
		   PlayerPrefs.GetInt("permisija_za_kameru_", 0) == 1)
		{
			ProsoPredPermisijuZaKameru(string.Empty);
		}
		else
		{
			Komunikacija.Sistem.TraziPredpermisijuZaKameru();
		}
	}

	public void ProsoPredPermisijuZaKameru(string s)
	{
		// Stored so later taps skip the pre-permission step.
		PlayerPrefs.SetInt("predpermisija_za_kameru", 1);

		TraziPermisijuZaKameru();
	}

	public void TraziPermisijuZaKameru()
	{
		Komunikacija.Sistem.TraziPermisijuZaKameru();
	}
	
	public void DobioPermisijuZaKameru(string s)
	{
		Debug.Log("kontrolaPocetniEkran -> DobioPermisijuZaKameru ");

		// Stored so ProveriPermisijuZaKameru skips the pre-permission request next time.
		PlayerPrefs.SetInt("permisija_za_kameru_", 1);
		
		UkljuciKameru(string.Empty);
	}
	
	public void NijeDobioPermisijuZaKameru(string s)
	{
		
	}

	#endregion ProveriPermisijuZaKameru
	
	#region ProveriPermisijuZaGaleriju

	public void UkljuciGaleriju(string s)
	{
		// Stopping first keeps repeated calls from running the coroutine twice. The string must
		// match the method name Galerija.
		StopCoroutine ("Galerija");
		StartCoroutine ("Galerija");
	}

	private void ProveriPermisijuZaGaleriju()
	{
		if(PlayerPrefs.GetInt("predpermisija_za_galeriju", 0) == 1 || 
		   PlayerPrefs.GetInt("permisija_za_galeriju_", 0) == 1)
		{
			ProsoPredPermisijuZaGaleriju(string.Empty);
		}
		else
		{
			Komunikacija.Sistem.TraziPredpermisijuZaGaleriju();
		}
	}

	public void ProsoPredPermisijuZaGaleriju(string s)
	{
		PlayerPrefs.SetInt("predpermisija_za_galeriju", 1);
		
		TraziPermisijuZaGaleriju();
	}
	
	public void TraziPermisijuZaGaleriju()
	{
		Komunikacija.Sistem.TraziPermisijuZaGaleriju();
	}
	
	public void DobioPermisijuZaGaleriju(string s)
	{
		Debug.Log("kontrolaPocetniEkran -> DobioPermisijuZaGaleriju ");

		PlayerPrefs.SetInt("permisija_za_galeriju_", 1);

		Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_pocetnog_u_intent;

		Pokreni_Galeriju();
	}
	
	public void NijeDobioPermisijuZaGaleriju(string s)
	{
		
	}

	#endregion ProveriPermisijuZaGaleriju

	private IEnumerator Galerija()
	{
		// Waits 0.2 s before asking for the gallery.
		yield return new WaitForSeconds (0.2f);

		Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_pocetnog_u_intent;

		Pokreni_Galeriju ();
	}
}
