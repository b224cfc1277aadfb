/*
 * Shows a full-screen native ad dialog filled from Komunikacija's static fields and textures, and
 * handles taps on it through physics raycasts from HudCamera. Ukljuci turns off any active
 * NativeAd object, marks the dialog active and fills it. PodesiDijalog1 sets the texts and
 * sprites, sizes the big image, and registers the views with Komunikacija.Sistem. It then starts a
 * coroutine that places box colliders over the title, description, icon and call-to-action once
 * the layout has updated. Update compares press and release targets to open the ad or close the
 * dialog. Both paths destroy the colliders tracked in listaZaDestroy and hide dijalozi[0].
 */
using UnityEngine;
using System.Collections;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;


public class NativeInterstitialController : MonoBehaviour {

	public Camera HudCamera;
	/// <summary>
	/// Name of the object hit on press. A release counts as a click only when it hits an object
	/// with the same name.
	/// </summary>
	string rez2dKamera;

	[Header ("NativeObjectsDijalog1")]
	public Image slikaNative;
	public Image slikaBigNative;
	public Text callToActionTXT;
	public Text titleTXT;
	public Text descriptionTXT;
	public Image ctaButton;
	public GameObject adchoicesDugme;


	public GameObject[] dijalozi;
	/// <summary>
	/// Colliders created by AktivirajKolajdere. ObrisiListu destroys them when the dialog closes or
	/// the ad opens.
	/// </summary>
	List<GameObject> listaZaDestroy = new List<GameObject>();

	/// <summary>
	/// Set true by Ukljuci, and false by Iskljuci, UgasiDijaloge and the opening coroutine.
	/// </summary>
	public static bool aktivan = false;

	/// <summary>
	/// Remembers the pressed name so that the release branch of AnimacijaDugmeta resets the same
	/// Animator.
	/// </summary>
	string pom = string.Empty;

	public static void TestirajImplementaciju(){
	}
	void OnEnable(){
	}

	public void Ukljuci(){
		// If a regular native ad is active, the object named NativeAd is told to switch off.
		// DontRequireReceiver avoids an error when that object has no Iskljuci method.
		if(NativeAdKontroler.aktivan){
			if(GameObject.Find("NativeAd") != null){
				Debug.Log("<color=red>NativeAd:</color> Iskljucuje Ukljuceni Native iz Native Interstitiala");
				GameObject.Find("NativeAd").SendMessage("Iskljuci",string.Empty,SendMessageOptions.DontRequireReceiver);
			}

		}

		aktivan = true;

		dijalozi[0].SetActive(true);

		PodesiDijalog1();
	}

	/// <summary>
	/// The string argument is ignored. Unlike UgasiDijaloge, this does not ask Komunikacija to
	/// refresh or recheck.
	/// </summary>
	public void Iskljuci(string s){
		aktivan=false;
		dijalozi[0].SetActive(false);
		ObrisiListu();


	}

	void PodesiDijalog1(){

		titleTXT.text = Komunikacija.adtitleFaceInterstitial;
		callToActionTXT.text = Komunikacija.adCalltoActionFaceInterstitial;
		descriptionTXT.text = Komunikacija.adDescriptionInterstitial;



		// A Texture2D converts to bool through UnityEngine.Object, so a missing or destroyed
		// texture leaves the sprite unchanged.
		if(Komunikacija.Sistem.logoNativeInterstitialFullscreen){
			Texture2D tex= Komunikacija.Sistem.logoNativeInterstitialFullscreen;
			
			slikaNative.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
		}
		
		if(Komunikacija.Sistem.textureNativeInterstitialFullscreen){
			
			Texture2D tex= Komunikacija.Sistem.textureNativeInterstitialFullscreen;

			float manjiOdnos = 1.8f;

			float imageOdnos = (float)tex.width / tex.height;
			Debug.Log("textureOdnos : " + imageOdnos.ToString());

			slikaBigNative.sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));

			// Images narrower than 1.8:1 get a fixed height of 513 and a width from the ratio; for
			// example, 1.5 gives 769x513. Wider images get a fixed width of 923.4; for example,
			// 2.0 gives a height of 461.
			if(imageOdnos<manjiOdnos){
				int rectHeight = 513;
				int rectWidth = (int) (rectHeight * imageOdnos);
				slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(rectWidth,rectHeight);
			}
			else{
				int novaVisina = (int) (923.4f / imageOdnos);
				slikaBigNative.GetComponent<RectTransform>().sizeDelta = new Vector2(923.4f, novaVisina);
			}
		}

		// Registration runs before the colliders are built; DodajKolajdere depends on the texts
		// having been set above.
		Komunikacija.Sistem.RegisterAssetsNativeInterstitialFullscreen(ctaButton.gameObject, slikaNative.gameObject, titleTXT.gameObject, descriptionTXT.gameObject, slikaBigNative.gameObject, adchoicesDugme);

		DodajKolajdere();
	}






	void DodajKolajdere(){
		// Restarting by name drops any pending run, so only one coroutine builds colliders at a
		// time.
		StopCoroutine("AktivirajKolajdere");
		StartCoroutine("AktivirajKolajdere");
	}


	IEnumerator AktivirajKolajdere(){
		// Two end-of-frame waits let the UI layout and text generator update. Only then do the
		// rect corners and fontSizeUsedForBestFit match the newly set text.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();

		float LengthOfMessage = 0;
		float sirinaTexta = 0f;
		float odnos =1f;
		
		float sirinaRectUnityMetri=0;
		
		float sirinaDugmeta=0;
		float visinaDugmeta=0;
		
		Vector3 pozicijaDugmeta;
		
		LengthOfMessage = CalculateLengthOfMessage(titleTXT);
		
		
		Vector3[] nativeAdWorldCorners = new Vector3[4];
		// GetWorldCorners fills bottom-left, top-left, top-right and bottom-right. Index 2 minus
		// index 0 in x is therefore the width, and index 1 minus index 0 in y is the height.
		titleTXT.transform.GetComponent<RectTransform> ().GetWorldCorners (nativeAdWorldCorners);		
		sirinaTexta = titleTXT.transform.GetComponent<RectTransform> ().rect.width * titleTXT.canvas.scaleFactor ;
		
		// Ratio of the rendered glyph width to the rect width in pixels, so the collider covers
		// only the text. For example, 300 px of glyphs in a 600 px rect gives half the rect's
		// world width.
		odnos =  LengthOfMessage / sirinaTexta;
		
		sirinaRectUnityMetri = nativeAdWorldCorners[2].x- nativeAdWorldCorners[0].x;
		
		sirinaDugmeta = sirinaRectUnityMetri * odnos;
		visinaDugmeta = nativeAdWorldCorners[1].y - nativeAdWorldCorners[0].y;
		
		// Centred at the left edge plus half the width, so the title collider is left-aligned. Its
		// z is 0.1 less than the rect's.
		pozicijaDugmeta = new Vector3 (nativeAdWorldCorners[0].x+sirinaDugmeta/2, nativeAdWorldCorners[0].y +(nativeAdWorldCorners[1].y - nativeAdWorldCorners[0].y)/2, nativeAdWorldCorners[0].z - 0.1f);
		
		
		var dugmeNaslov = new GameObject();
		dugmeNaslov.transform.position = pozicijaDugmeta;
		dugmeNaslov.transform.parent = this.transform;
		dugmeNaslov.AddComponent<BoxCollider> ();
		dugmeNaslov.GetComponent<BoxCollider> ().size = new Vector3 (sirinaDugmeta,visinaDugmeta,0.2f);
		dugmeNaslov.name = "NativeInterstitialDugme";
		listaZaDestroy.Add(dugmeNaslov);
		
		yield return new WaitForEndOfFrame();
		
		LengthOfMessage = CalculateLengthOfMessage(descriptionTXT);
		
		Vector3[] ugloviOpisa = new Vector3[4];
		descriptionTXT.transform.GetComponent<RectTransform> ().GetWorldCorners (ugloviOpisa);		
		sirinaTexta = descriptionTXT.transform.GetComponent<RectTransform> ().rect.width * descriptionTXT.canvas.scaleFactor ;
		
		odnos =  LengthOfMessage / sirinaTexta;
		
		sirinaRectUnityMetri = ugloviOpisa[2].x- ugloviOpisa[0].x;
		
		sirinaDugmeta = sirinaRectUnityMetri * odnos;
		visinaDugmeta = ugloviOpisa[1].y - ugloviOpisa[0].y;
		
		// The description collider is scaled the same way, but it is centred on the middle of the
		// rect rather than on the left edge.
		pozicijaDugmeta = new Vector3 (ugloviOpisa[0].x+(ugloviOpisa[2].x- ugloviOpisa[0].x)/2, ugloviOpisa[0].y +(ugloviOpisa[1].y - ugloviOpisa[0].y)/2, ugloviOpisa[0].z - 0.1f);
		
		
		var dugmeOpis = new GameObject();
		dugmeOpis.transform.position = pozicijaDugmeta;
		dugmeOpis.transform.parent = this.transform;
		dugmeOpis.AddComponent<BoxCollider> ();
		dugmeOpis.GetComponent<BoxCollider> ().size = new Vector3 (sirinaDugmeta,visinaDugmeta,0.2f);
		dugmeOpis.name = "NativeInterstitialDugme";
		listaZaDestroy.Add(dugmeOpis);

		// DODAVANJE MANJE SLIKE
		
		nativeAdWorldCorners = new Vector3[4];
		slikaNative.transform.GetComponent<RectTransform> ().GetWorldCorners (nativeAdWorldCorners);		
		
		// The icon and call-to-action colliders cover their whole rects, with no text scaling.
		sirinaRectUnityMetri = nativeAdWorldCorners[2].x- nativeAdWorldCorners[0].x;
		
		sirinaDugmeta = sirinaRectUnityMetri ;
		visinaDugmeta = nativeAdWorldCorners[1].y - nativeAdWorldCorners[0].y;
		
		pozicijaDugmeta = new Vector3 (nativeAdWorldCorners[0].x+sirinaDugmeta/2, nativeAdWorldCorners[0].y +(nativeAdWorldCorners[1].y - nativeAdWorldCorners[0].y)/2, nativeAdWorldCorners[0].z - 0.1f);
		
		
		var dugmeIkonica = new GameObject();
		dugmeIkonica.transform.position = pozicijaDugmeta;
		dugmeIkonica.transform.parent = this.transform;
		dugmeIkonica.AddComponent<BoxCollider> ();
		dugmeIkonica.GetComponent<BoxCollider> ().size = new Vector3 (sirinaDugmeta,visinaDugmeta,0.2f);
		dugmeIkonica.name = "NativeInterstitialDugme";
		listaZaDestroy.Add(dugmeIkonica);

		// DODAVANJE DUGMETA ZA POZIV NA AKCIJU

		nativeAdWorldCorners = new Vector3[4];
		ctaButton.transform.GetComponent<RectTransform> ().GetWorldCorners (nativeAdWorldCorners);		
		
		sirinaRectUnityMetri = nativeAdWorldCorners[2].x- nativeAdWorldCorners[0].x;
		
		sirinaDugmeta = sirinaRectUnityMetri ;
		visinaDugmeta = nativeAdWorldCorners[1].y - nativeAdWorldCorners[0].y;
		
		pozicijaDugmeta = new Vector3 (nativeAdWorldCorners[0].x+sirinaDugmeta/2, nativeAdWorldCorners[0].y +(nativeAdWorldCorners[1].y - nativeAdWorldCorners[0].y)/2, nativeAdWorldCorners[0].z - 0.1f);
		
		
		var dugmeCta = new GameObject();
		dugmeCta.transform.position = pozicijaDugmeta;
		dugmeCta.transform.parent = this.transform;
		dugmeCta.AddComponent<BoxCollider> ();
		dugmeCta.GetComponent<BoxCollider> ().size = new Vector3 (sirinaDugmeta,visinaDugmeta,0.2f);
		dugmeCta.name = "NativeInterstitialDugme";
		listaZaDestroy.Add(dugmeCta);
	}

	
	void ObrisiListu(){
		// Destroy takes effect at the end of the frame; the list is cleared right after so that
		// stale entries are not destroyed again.
		for (int i=listaZaDestroy.Count-1; i>-1; i--) {
			Destroy(listaZaDestroy[i]);
		}
		listaZaDestroy.Clear();
	}
	
	public void UgasiDijaloge(){
		aktivan=false;
		dijalozi[0].SetActive(false);
		// Order: clear the big-image flag, ask Komunikacija to refresh, destroy the colliders,
		// then ask it to recheck the regular native ad. Each Komunikacija call happens only if an
		// object named Komunikacija exists.
		Komunikacija.imaVelikuSlikuNativeInterstitial = false;

		if(GameObject.Find("Komunikacija") !=null ){
			Debug.Log("<color=red>NativeAd:</color> NativeInterstitial se gasi i ide Refresh");
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().RefreshNativeInterstitial ();
		}
		ObrisiListu();
		if(GameObject.Find("Komunikacija") !=null ){
			Debug.Log("<color=red>NativeAd:</color> NativeInterstitial se gasi i ako ima obican native ukljuci");
			GameObject.Find ("Komunikacija").GetComponent<Komunikacija> ().ProveriNative ("asasasasa");
		}

	}

	/// <summary>
	/// Disabling the component runs the full close path, including the refresh requests.
	/// </summary>
	void OnDisable(){
		UgasiDijaloge();
	}

	
	void Update(){

		if ( Input.GetMouseButtonDown(0) ){
			rez2dKamera =  RaycastFunct2DCamera(Input.mousePosition);
			// A press records the hit name and sets dugmePritisnuto on that object's Animator, if
			// it has one.
			AnimacijaDugmeta(rez2dKamera , 0);

		} else if ( Input.GetMouseButtonUp(0)){
			string rez2dKamera1 =  RaycastFunct2DCamera(Input.mousePosition);
			if(rez2dKamera == rez2dKamera1){
				KlikNa2DObjekat(rez2dKamera1 );
			}
			// Release always resets the pressed Animator, even when the release lands elsewhere
			// and no click fires.
			AnimacijaDugmeta(rez2dKamera ,1);
		}
	}
	
	private void KlikNa2DObjekat(string imeObjekta){
		Debug.Log("KlikNa2DObjekat native interstitial imeObjekta : "+imeObjekta);
		// Only these exact object names act; any other name, including an empty miss, does
		// nothing.
		if(imeObjekta =="NativeAd_Close"){
			Debug.Log ("zatvara native ad");
			UgasiDijaloge();
			
		}
		else if(imeObjekta=="InstallDugme" || imeObjekta=="nativeAd_icon" || imeObjekta=="nativeAd_headline" || imeObjekta=="nativeAd_description" || imeObjekta=="nativeAd_LargeImage")
		{
			OtvoriNativeAd();
			
		}
		else if(imeObjekta=="adchoicesDugme"){
		}

	}

	public void ZatvoriSve(){
		Debug.Log ("zatvara native ad");
		UgasiDijaloge();
	}



	public void KlikNaAdchoice(){
	}

	public void OtvaraNativeAd(string s){
		OtvoriNativeAd();
	}

	public void OtvoriNativeAd(){
		StopCoroutine("OtvaranjeNativeInterstitial");
		StartCoroutine("OtvaranjeNativeInterstitial");
	}


	IEnumerator OtvaranjeNativeInterstitial(){
		// The realtime wait is not affected by Time.timeScale. After it, broj_rate_a is
		// decremented and ProveriNative is called, but only when the Komunikacija object is found.
		// The dialog is hidden in either case.
		yield return new WaitForSecondsRealtime(.5f);
		Debug.Log ("OtvoriNativeAd");
		if(GameObject.Find("Komunikacija") != null){
			Komunikacija.broj_rate_a--;
			Komunikacija.Sistem.ProveriNative("Otvara Native");
		}

		Debug.Log("klik na native ad");
		
		ObrisiListu();
		dijalozi[0].SetActive(false);
		
		aktivan = false;
	}
	
	private void AnimacijaDugmeta(string arg, int on){
		if(on==0){
			pom = arg;
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",true);
				}
			}
		} else {
			
			if(GameObject.Find(pom)!=null){
				if(GameObject.Find(pom).GetComponent<Animator>()!=null){
					GameObject.Find(pom).GetComponent<Animator>().SetBool("dugmePritisnuto",false);
				}
			}
		}
	}

	
	private string RaycastFunct2DCamera(Vector3 tach){
		RaycastHit pogodjeno;
		// Casts from HudCamera through the screen point, up to 30 units. Returns the name of the
		// first collider hit, or an empty string on a miss.
		Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out pogodjeno, 30f)) { 
			return pogodjeno.transform.name;
		}
		return string.Empty;
	}
	

	
	/// <summary>
	/// Sums the glyph advances of each character at the best-fit font size; for example, three
	/// characters with an advance of 20 give 60.
	/// </summary>
	private float CalculateLengthOfMessage(Text textComponent){
		float lengthV = 0;
		CharacterInfo info = new CharacterInfo();
		char ch;
		string message = textComponent.text;
		for(int i = 0; i < message.Length; i++){
			ch = message[i];
			// fontSizeUsedForBestFit comes from the last generated layout, which is why
			// AktivirajKolajdere waits before calling this.
			textComponent.font.GetCharacterInfo(ch, out info, textComponent.cachedTextGenerator.fontSizeUsedForBestFit);
			lengthV += info.advance;
		}
		
		return lengthV;
	}
}
