/*
 * Runs a live camera preview screen with capture, timer, gallery and settings buttons. On enable
 * it picks a device, sizes the effects camera's viewport for the current aspect ratio, and starts
 * a WebCamTexture that feeds finalalnaSlikaMat. It then sets up button sprites and title
 * animations. Update raycasts mouse presses against button transforms: press shows a pressed
 * sprite, and release dispatches the action. A capture goes through TimerForScreenshot (an
 * optional countdown advanced by Promeni_Tekst_Za_Tajmer) into ScreenApplicationShot, which grabs
 * the screen, crops it to the effects camera's viewport, saves a Photo0 file and opens Galerija.
 * Shared state sits in static Podesavanja fields and in TeksturaKamera, which is stopped before
 * leaving the screen and replayed on resume.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.IO;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;




public class kontrolaKamere : MonoBehaviour {

    public Material finalalnaSlikaMat;
    /// <summary>
    /// Live feed texture, replaced by a new instance on each StartCamera run; it stays null until
    /// the first run, hence the null checks before Stop.
    /// </summary>
    private WebCamTexture TeksturaKamera;

    /// <summary>
    /// Index into WebCamTexture.devices; it survives disable/enable, so returning to this screen
    /// reopens the last used camera.
    /// </summary>
    private int red_brojKamere = 0;
    /// <summary>
    /// Set only inside StartCamera; while it is still 0, SwitchKameraKor does nothing.
    /// </summary>
    private int broj_kamera;

    public string deviceName;

    public Transform SlikaPrava;
    public Camera KameraSaEfektima; 

    public GameObject Za_Animaciju_Naslova;

    public GameObject Galerija;
    public GameObject HolderSettings;

    public Transform konkretno_dugme_pokloncic;
    public TextMesh redni_broj_i_ime;


    private int brojac;
    public Transform switch_kamera_dugme;
    public Transform screenshot_dugme;
    public Transform back_dugme;
    public GameObject  pocetniEkran;

    public Transform dugme_galerija_kamera;
    public Transform skripta_pocetni_ekran;
    public Transform dugme_flashlight;
    public Transform dugme_timer;
    public Transform dugme_settings;
    public Transform dugme_go_pro;



    public GameObject Text_Za_Timer;
    /// <summary>
    /// Countdown value, seeded from Podesavanja.timer and decremented by Promeni_Tekst_Za_Tajmer.
    /// </summary>
    private int brojac_tajmer;

    public GameObject Kolajder;
    public Transform Interfejs_Za_Slikanje;
    public GameObject kontrola_efekata;
    public GameObject Go_Pro_Dijalog;

    bool pocetak = true;
    /// <summary>
    /// Full paths of saved final photos, rebuilt by Osvezi_Listu_Slika.
    /// </summary>
    private List<string> fajlovi_ = new List<string>();

  

    void Start () {

}
    private void OnEnable () {


        Debug.Log("OnEnableKontrolaKamere");

        Resources.UnloadUnusedAssets();

        // Only on the first entry after Podesavanja.pocetak_kamere is set, the default becomes a
        // front-facing camera; the loop keeps the last such index, and with none the index stays
        // as it was.
        if (Podesavanja.pocetak_kamere)
        {
            Podesavanja.pocetak_kamere = false;

            WebCamDevice[] devices = WebCamTexture.devices;
            for (int i = 0; i < devices.Length; i++)
            {
                if (devices[i].isFrontFacing)
                {
                    red_brojKamere = i;
                }
            }
            
        }
        // Must run before StartCamera, which reads orthographicSize (set to 5 here) to scale the
        // preview quad.
        Podesi_Kameru();



        StartCoroutine(StartCamera());

        // A fresh folder has no photos to list, so the list is refreshed only when the folder
        // already exists.
        if (!Directory.Exists(Application.persistentDataPath + Podesavanja.ime_foldera))
        {
            Directory.CreateDirectory(Application.persistentDataPath + Podesavanja.ime_foldera);
        }
        else
        {
            Osvezi_Listu_Slika();
        }
       
        // Resets the shutter button to its released sprite in case the screen was left mid-press.
        PrstGoreScreenShot();

        PodesiDugmice();
        Animacija_Naslova();
    }

    /// <summary>
    /// For the two transitions that enter from another screen, hides the static title and slides
    /// the old title out and the camera title in, restoring the static title once the animation
    /// ends; any other entry shows it immediately.
    /// </summary>
    private void Animacija_Naslova()
    {
        if (Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_kameru)
        {
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovPhoto, AnimacijeNaslova.Animacija.Na_Desno);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovCamera, AnimacijeNaslova.Animacija.S_Leva);
            StartCoroutine(CekajKrajAnimacije());
        }
        else if(Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_share_a_u_kameru)
        {
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovGallery, AnimacijeNaslova.Animacija.Na_Desno);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovCamera, AnimacijeNaslova.Animacija.S_Leva);
            StartCoroutine(CekajKrajAnimacije());

        }

        else
        {
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            Za_Animaciju_Naslova.SetActive(true);
        }

    }

    IEnumerator CekajKrajAnimacije()
    {
        // 0.83 s is the wait before the static title is shown again and running animations are
        // finished off.
        yield return new WaitForSeconds(0.83f);
        Za_Animaciju_Naslova.SetActive(true);
        AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
    }

  

    /// <summary>
    /// Fits the effects camera's viewport to a square-ish area for the stored aspect ratio; ratios
    /// not listed leave the rect as it was.
    /// </summary>
    void Podesi_Kameru()
    {
        float y_pomeraj = -0.07f; //ovo sam dodao jer da ostane normalno bi trebalo da bude 0, ali mi kamera i dalje unutra uleze male iper, a ovime ce postati skroz ok
		float visina_pljosni = 0;
        float x_pomeraj = 0;
        float velicina_x = 1;

		KameraSaEfektima.orthographicSize = 5;

		if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
		{
			// Example 1080x1920: (1920-1080)/1920 = 0.4375, giving rect y 0.3675 and height
			// 0.5625, i.e. 1080 px tall and 1080 px wide, with its top 7% of the screen left
			// uncovered by the y shift.
			visina_pljosni = (float)(Screen.height - Screen.width) / Screen.height;
			KameraSaEfektima.rect = new Rect(0, visina_pljosni + y_pomeraj, 1, 1 - visina_pljosni);
		}
		else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
		{
			visina_pljosni = (0.375f);
			// Example 3:4 at 1536x2048: width 0.625*2048/1536 = 0.833, x offset 0.083; height
			// 0.625*2048 = 1280 px and width 0.833*1536 = 1280 px, so the area is square and
			// centered.
			velicina_x = (10f / 16f) * Screen.height / Screen.width;
			x_pomeraj = (1 - velicina_x) / 2f;
			KameraSaEfektima.rect = new Rect(x_pomeraj, visina_pljosni + y_pomeraj, velicina_x, 1 - visina_pljosni);
		}
		else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
		{
			visina_pljosni = (0.375f);
			velicina_x = (10f / 16f) * Screen.height / Screen.width;
			x_pomeraj = (1 - velicina_x) / 2f;
			KameraSaEfektima.rect = new Rect(x_pomeraj, visina_pljosni + y_pomeraj, velicina_x, 1 - visina_pljosni);
		}


		// Resets the shared image scale coefficient to 1 on every setup.
		Podesavanja.skala_slike_koef.x = 1;
		Podesavanja.skala_slike_koef.y = 1;
		Podesavanja.skala_slike_koef.z = 1;
	}

    /// <summary>
    /// Clears the preview rotation set by StartCamera before showing the gallery object.
    /// </summary>
    void UkljuciGaleriju()
    {
        SlikaPrava.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        Galerija.SetActive(true);
    }

    void PovratakIzGalerije()
    {

    }




    /// <summary>
    /// Keeps only paths containing "Photo0", the prefix of final saved photos; the temporary Photo1
    /// captures are excluded.
    /// </summary>
    void Osvezi_Listu_Slika()
    {
        string[] fajlovi = Directory.GetFiles(Application.persistentDataPath + Podesavanja.ime_foldera);
        fajlovi_.Clear();
        for (int i = 0; i < fajlovi.Length; i++)
        {
            if (fajlovi[i].Contains("Photo0"))
                fajlovi_.Add(fajlovi[i]);
        }

    }

    void Update()
    {
        // The hardware back key takes the same route as the back button, minus the sound.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_u_pocetni;
            PovratakNaPocetniEkran();
        }

        // Press only swaps sprites; the actions fire on release below.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == screenshot_dugme)
                {
                    PrstDoleScreenShot();
                }
                if(hit.transform == dugme_flashlight)
                {
                    PrstDoleNaShuffleEffect();
                }

            }
        }

        if (Input.GetMouseButtonUp(0))
        {

            // Both buttons return to their released look on any release, even if the pointer slid
            // off them.
            PrstGoreScreenShot();
            Proveri_i_Postavi_Flashlight_Dugme();



            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == switch_kamera_dugme)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    SwitchKamera();
                }
                if (hit.transform == screenshot_dugme)
                {
                    // The transition is recorded before capture so later screens know the entry
                    // came from shooting.
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_u_share;

                    StartCoroutine(TimerForScreenshot());
                }
                if (hit.transform == back_dugme)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_u_pocetni;
                    PovratakNaPocetniEkran();
                }
                if (hit.transform == dugme_galerija_kamera)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_u_intent;
                    // The feed is stopped before leaving; restarting the named coroutine keeps
                    // repeated taps to a single pending gallery open.
                    if (TeksturaKamera != null) TeksturaKamera.Stop();
                    StopCoroutine("GalerijaKorutina");
                    StartCoroutine("GalerijaKorutina");
                }
                if (hit.transform == dugme_timer)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    ToggleTimer();
                }
                if (hit.transform == dugme_settings)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_u_settings;
                    Ukljuci_Settings();
                }
                if (hit.transform == dugme_flashlight)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_3();
                    Shuffle_Effect();
                }
                if (hit.transform == dugme_go_pro)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Komunikacija.Sistem.MoreApps() ;
                }
            }
        }
    }
    /// <summary>
    /// Opens the gallery flow 0.2 s after the tap.
    /// </summary>
    IEnumerator GalerijaKorutina()
    {
        yield return new WaitForSeconds(.2f);
        UpaliGaleriju();
    }





    /// <summary>
    /// Restarting by name cancels an unfinished switch so rapid taps do not overlap.
    /// </summary>
    void SwitchKamera()
    {
        StopCoroutine("SwitchKameraKor");
        StartCoroutine("SwitchKameraKor");
    }
    /// <summary>
    /// With two or more devices, stops the feed, waits two frame ends and 0.1 s, then steps to the
    /// next device and restarts; example with 3 devices: index 2 wraps to 0.
    /// </summary>
    IEnumerator SwitchKameraKor()
    {
        if (broj_kamera > 1)
        {
            TeksturaKamera.Stop();

            yield return new WaitForEndOfFrame();



            yield return new WaitForSeconds(0.1f);



            yield return new WaitForEndOfFrame();

            if (red_brojKamere < broj_kamera - 1)
            {
                red_brojKamere++;
            }
            else
            {
                red_brojKamere = 0;
            }

            StartCoroutine(StartCamera());
        }
        yield return null;

    }

    /// <summary>
    /// With the timer on, this only shows and animates the countdown text and seeds brojac_tajmer;
    /// the shot is taken when Promeni_Tekst_Za_Tajmer reaches 0. Without the timer it shoots at
    /// once.
    /// </summary>
    IEnumerator TimerForScreenshot()
    {
        if (Podesavanja.timerONOFF)
        {
            Kolajder.SetActive(true);
            Text_Za_Timer.SetActive(true);
            Text_Za_Timer.transform.GetComponent<TextMesh>().text = Podesavanja.timer.ToString();
            Text_Za_Timer.GetComponent<Animator>().enabled = true;
            brojac_tajmer = Podesavanja.timer;
            yield return null;
        }
        else
        {
            StartCoroutine(ScreenApplicationShot());
        }

        yield return null;
    }

    /// <summary>
    /// Each call decrements and shows the count; with timer 3 the calls show 2, 1, and the third
    /// call reaches 0, hides the text and starts the capture.
    /// </summary>
    public void Promeni_Tekst_Za_Tajmer()
    {
        brojac_tajmer--;
        Text_Za_Timer.transform.GetComponent<TextMesh>().text = brojac_tajmer.ToString();


        if (brojac_tajmer < 1)
        {
            Text_Za_Timer.transform.GetComponent<TextMesh>().text = string.Empty;
            Text_Za_Timer.GetComponent<Animator>().enabled = false;
            Text_Za_Timer.SetActive(false);
            StartCoroutine(ScreenApplicationShot());
        }

    }

    /// <summary>
    /// Child 1 is the pressed sprite and child 0 the released one, so the button needs at least two
    /// children.
    /// </summary>
    void PrstDoleScreenShot()
    {
        for (int i = 0; i < screenshot_dugme.childCount; i++)
        {
            screenshot_dugme.GetChild(i).gameObject.SetActive(false);
        }

        screenshot_dugme.GetChild(1).gameObject.SetActive(true);

    }
    void PrstGoreScreenShot()
    {

        for (int i = 0; i < screenshot_dugme.childCount; i++)
        {
            screenshot_dugme.GetChild(i).gameObject.SetActive(false);
        }

        screenshot_dugme.GetChild(0).gameObject.SetActive(true);
    }

    /// <summary>
    /// Stops the feed and activates the start screen object; this object is not deactivated here.
    /// </summary>
    void PovratakNaPocetniEkran()
    {
        if (TeksturaKamera != null) TeksturaKamera.Stop();

        pocetniEkran.SetActive(true);
    }

    /// <summary>
    /// Creates and plays a new WebCamTexture for red_brojKamere, then sizes, rotates and, for front
    /// cameras, mirrors the preview quad SlikaPrava.
    /// </summary>
    IEnumerator StartCamera()
    {
        SlikaPrava.transform.localPosition = new Vector3(0, 0, 1);
        Kolajder.SetActive(false);

        WebCamDevice[] devices = WebCamTexture.devices;
        // Any exception in setup, such as an index past the device list, is logged and ends the
        // coroutine before the sizing below.
        try
        {
            Resources.UnloadUnusedAssets();
            if (WebCamTexture.devices != null)
            {
                deviceName = devices[red_brojKamere].name;

                broj_kamera = devices.Length;

            }
            Debug.Log("<color=white>Camera:</color> TeksturaKamera.Play()");
            // Screen size is only a requested resolution; the device may deliver another, so
            // sizing waits for real dimensions.
            TeksturaKamera = new WebCamTexture(devices[red_brojKamere].name, Screen.width, Screen.height);

            TeksturaKamera.Play();
            finalalnaSlikaMat.mainTexture = TeksturaKamera;

        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
            yield break;
        }
        // Until the first frame arrives, WebCamTexture reports a small placeholder size; the loop
        // polls every two frames until height reaches 50.
        while (TeksturaKamera.height < 50)
        {
            Debug.Log("<color=white>Camera:</color> while(TeksturaKamera.height<50)");
            yield return null;
            yield return null;
        }


        Debug.Log("<color=white>Camera:</color> while(TeksturaKamera.height<50)");


        // Example with orthographicSize 5 and a 1280x720 feed: 720/10 = 72 px per unit, x scale
        // 1280/72 = 17.78, so the quad is 17.78 x 10 units, filling the view height and keeping
        // the feed's aspect.
        float odnos_visine_teksture_i_y_velicine_kamere = TeksturaKamera.height / (2f * KameraSaEfektima.orthographicSize);
        float x_skala_teksture = TeksturaKamera.width / odnos_visine_teksture_i_y_velicine_kamere;  

        SlikaPrava.transform.localScale = new Vector3(x_skala_teksture, 2f * KameraSaEfektima.orthographicSize, 1);


        // Rear cameras rotate by the negative video angle; front cameras rotate by the positive
        // angle and flip x so the preview appears mirrored.
        if (devices[red_brojKamere].isFrontFacing == false)
        {
            SlikaPrava.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, -TeksturaKamera.videoRotationAngle));
        }
        else
        {
            SlikaPrava.transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, TeksturaKamera.videoRotationAngle));
            SlikaPrava.transform.localScale = new Vector3(SlikaPrava.transform.localScale.x * -1, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);

        }

    }

    /// <summary>
    /// Captures the whole screen to a temporary Photo1 file, crops it to the effects camera's
    /// viewport, writes the result as Photo0, deletes the temporary file and opens the gallery; it
    /// gives up after 5 s without the capture file.
    /// </summary>
    IEnumerator ScreenApplicationShot()
    {


        TeksturaKamera.Stop();

        Kolajder.SetActive(true);
        Interfejs_Za_Slikanje.GetComponent<kontrolaInterfejsSlikanje>().Iskljuci_Dugmice_Pri_Slikanju();

        // Viewport corners converted to screen pixels give the crop rect; at 1080x1920 with the
        // tall-ratio rect this is x 0, y 705, 1080 by 1080.
        Vector3 DoleLevo = KameraSaEfektima.ViewportToScreenPoint(new Vector3(0f, 0f, KameraSaEfektima.nearClipPlane));
        Vector3 DoleDesno = KameraSaEfektima.ViewportToScreenPoint(new Vector3(1f, 0f, KameraSaEfektima.nearClipPlane));
        Vector3 GoreLevo = KameraSaEfektima.ViewportToScreenPoint(new Vector3(0f, 1f, KameraSaEfektima.nearClipPlane));
        Vector3 GoreDesno = KameraSaEfektima.ViewportToScreenPoint(new Vector3(1f, 1f, KameraSaEfektima.nearClipPlane));

        int x = Mathf.FloorToInt(DoleLevo.x), y = Mathf.FloorToInt(DoleLevo.y);
        int width = Mathf.FloorToInt(GoreDesno.x - GoreLevo.x), height = Mathf.FloorToInt(GoreDesno.y - DoleDesno.y);
        // One UTC timestamp names both files, so each temporary capture and its cropped result
        // share a suffix.
        string vremenska_oznaka = System.DateTime.UtcNow.ToString("yyMMddHHmmss");


        string putanja = Application.persistentDataPath + Podesavanja.ime_foldera + "/Photo1" + vremenska_oznaka + ".png";
        string putanja2 = Application.persistentDataPath + Podesavanja.ime_foldera + "/Photo0" + vremenska_oznaka + ".png";


        // CaptureScreenshot takes a relative path, which on mobile platforms resolves under
        // persistentDataPath, so it lands at putanja.
        string deoPutanjeZaUredjaj = Podesavanja.ime_foldera + "/Photo1" + vremenska_oznaka + ".png";
       

        // Narrow screens are captured at double size, which is why the crop rect is doubled
        // further down.
        if (Screen.width < 600)
        {
            ScreenCapture.CaptureScreenshot(deoPutanjeZaUredjaj, 2);
        }
        else
        {
            ScreenCapture.CaptureScreenshot(deoPutanjeZaUredjaj, 1);

        }

        // The capture happens at the end of the frame, so the loader and sound come after it and
        // do not appear in the image.
        yield return new WaitForEndOfFrame();
        UkljuciLoader();

        Zvuci.mZvuci.Pusti_Zvuk_1();

        if (Podesavanja.flashlightONOFF)
        {
            Komunikacija.Sistem.UgasiBlic();

        }



        float vreme_izvrsavanja_a = Time.time;

        // Polls every two frames for the written file; after 5 s it restarts the camera, restores
        // the buttons, hides the loader and stops.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
            if (vreme_izvrsavanja_a + 5f < Time.time)
            {
                StartCoroutine(StartCamera());
                Interfejs_Za_Slikanje.GetComponent<kontrolaInterfejsSlikanje>().Ukljuci_Dugmice_Posle_Slikanja();
                Komunikacija.Sistem.UgasiLoader();
                yield break;
            }
        }


        yield return new WaitForEndOfFrame();

        yield return new WaitForSeconds(0.2f);


        // Loads the PNG from disk; LoadImageIntoTexture replaces tex's size with the image's, so
        // the initial size does not limit the crop.
        WWW www = new WWW("file://" + putanja);
        Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);


        do
        {

        }
        while (!www.isDone);

        www.LoadImageIntoTexture(tex);
        Debug.Log("zavrseno prvo cekanje");

        // Matches the crop rect to a supersized capture: at a width of 500, x, y, width and height
        // are all doubled.
        if (Screen.width < 600)
        {
            x *= 2;
            width *= 2;
            y *= 2;
            height *= 2;
        }

        Color[] pix = tex.GetPixels(x, y, width, height);
        Texture2D destTex = new Texture2D(width, height);
        destTex.SetPixels(pix);
        destTex.Apply();

        // Only the cropped Photo0 file stays on disk, which is what Osvezi_Listu_Slika lists.
        byte[] bytes = destTex.EncodeToPNG();
        File.WriteAllBytes(putanja2, bytes);
        File.Delete(putanja);

        while (!File.Exists(putanja2))
        {
            yield return null;
            yield return null;
        }


        // Restores input and buttons, marks the gallery entry as coming from a camera shot, and
        // turns off vignettes before showing the result.
        Kolajder.SetActive(false);
        Podesavanja.myUlazUGaleriju = Podesavanja.UlazUGaleriju.ulazIzSlikanjaKamere;
        Interfejs_Za_Slikanje.GetComponent<kontrolaInterfejsSlikanje>().Ukljuci_Dugmice_Posle_Slikanja();

        kontrola_efekata.transform.GetComponent<kontrolaEfekata>().DeaktivirajVinjete();


        UkljuciGaleriju();
    }


    /// <summary>
    /// Cycles off -&gt; 3 -&gt; 6 -&gt; 9 -&gt; off; switching off leaves the value at 9, and
    /// turning on again resets it to 3. A value other than 3, 6 or 9 while on is left unchanged.
    /// </summary>
    void ToggleTimer()
    {
        if (Podesavanja.timerONOFF)
        {
            if (Podesavanja.timer == 3)
            {
                Podesavanja.timer = 6;
            }
            else if (Podesavanja.timer == 6)
            {
                Podesavanja.timer = 9;
            }
            else if (Podesavanja.timer == 9)
            {
                Podesavanja.timerONOFF = false;
            }
        }
        else
        {
            Podesavanja.timerONOFF = true;
            Podesavanja.timer = 3;
        }

        Proveri_i_Postavi_Timer_Dugme();



    }

    void PodesiDugmice()
    {
        Proveri_i_Postavi_Timer_Dugme();
        Proveri_i_Postavi_Flashlight_Dugme();
        Podesi_Gallery_Camera_Switch_Dugme();
    }


    /// <summary>
    /// Child 0 is the timer-on look with its seconds text refreshed; child 1 is the timer-off look.
    /// </summary>
    void Proveri_i_Postavi_Timer_Dugme()
    {
        if (Podesavanja.timerONOFF)
        {
            dugme_timer.GetChild(0).gameObject.SetActive(true);
            dugme_timer.GetChild(0).GetChild(0).GetComponent<kontrolaTekstVremeTajmera>().PodesiTekstZaVremeTajmera();
            dugme_timer.GetChild(1).gameObject.SetActive(false);
        }
        else
        {
            dugme_timer.GetChild(0).gameObject.SetActive(false);
            dugme_timer.GetChild(1).gameObject.SetActive(true);
        }

    }

    /// <summary>
    /// Records that settings were entered from the camera, stops the feed and clears the preview
    /// rotation before showing the settings holder.
    /// </summary>
    void Ukljuci_Settings()
    {
        Podesavanja.myUlazUSettings = Podesavanja.UlazUGaleriju.ulazIzSlikanjaKamere;
        if (TeksturaKamera != null) TeksturaKamera.Stop();

        SlikaPrava.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        HolderSettings.SetActive(true);
    }

    void Podesi_Gallery_Camera_Switch_Dugme() //ova funkcija se poziva u onEnable. 
    {
        dugme_galerija_kamera.transform.GetChild(0).gameObject.SetActive(true);
        dugme_galerija_kamera.transform.GetChild(1).gameObject.SetActive(false);
    }

    void ToggleFlashlight()
    {
        Podesavanja.flashlightONOFF = !Podesavanja.flashlightONOFF;

        Proveri_i_Postavi_Flashlight_Dugme();
    }

    /// <summary>
    /// Sets the released look of dugme_flashlight (child 1 on, child 0 off) without reading the
    /// flashlight flag; PrstDoleNaShuffleEffect sets the pressed look.
    /// </summary>
    void Proveri_i_Postavi_Flashlight_Dugme()
    {
        dugme_flashlight.transform.GetChild(1).gameObject.SetActive(true);
        dugme_flashlight.transform.GetChild(0).gameObject.SetActive(false);
    }



    void PrstDoleNaShuffleEffect()
    {
        dugme_flashlight.transform.GetChild(0).gameObject.SetActive(true);
        dugme_flashlight.transform.GetChild(1).gameObject.SetActive(false);

    }

    void Shuffle_Effect()
    {
        // SendMessage calls a method named ShuffleEffect on the components of kontrola_efekata.
        kontrola_efekata.SendMessage("ShuffleEffect");
    }

    public void UkljuciLoader()
    {
        Komunikacija.Sistem.UpaliLoader();

    }

    /// <summary>
    /// Returns true when the effect at the stored index, default 0 if the key is missing, is not
    /// marked locked.
    /// </summary>
    public bool Proveri_Otkljucanost_Trenutnog_Efekta ()
    {
        if(Podesavanja.ZakljucaniEfekti[PlayerPrefs.GetInt("indeks_efekta",0)] == false)
        {
            return true;
        }
        else
        {
            return false;
        }


    }

    public void Podigni_Go_Pro_Dijalog()
    {
        Debug.Log ("VAZNO VAZNO VAZNO MAYDAY MAYDAY MAYDAY SOS SOS SOS");
        Debug.Log("Ovde si stao i tu i nastavi blago meni ");
        Debug.Log("P.S. Ista stvar fali u KontrolaKamereZaSlikuIzGalerijeUredjaja.cs ");
    }


    /// <summary>
    /// When Podesavanja.iz_kamere_u_galeriju_novo is set, this class runs the permission and picker
    /// flow itself; otherwise the start-screen script handles it.
    /// </summary>
    public void UpaliGaleriju()
    {
        if (Podesavanja.iz_kamere_u_galeriju_novo)
        {
            IzKamereUGaleriju();

        }
        else
        {
            skripta_pocetni_ekran.GetComponent<kontrolaPocetniEkran>().IzKamereUGaleriju();
        }



    }
    /// <summary>
    /// Sets the picking flag and asks for permission; DobioPermisijuZaGaleriju is the method that
    /// records a grant and opens the picker.
    /// </summary>
    public void IzKamereUGaleriju()
    {
        Komunikacija.Sistem.treba_da_bira_sliku = true;

        TraziPermisijuZaGaleriju();
    }

    public void TraziPermisijuZaGaleriju()
    {
        Komunikacija.Sistem.TraziPermisijuZaGaleriju();

    }
    /// <summary>
    /// Persists the grant in PlayerPrefs, then opens the picker.
    /// </summary>
    public void DobioPermisijuZaGaleriju(string s)
    {
        Debug.Log("kontrolaPocetniEkran -> DobioPermisijuZaGaleriju ");
        PlayerPrefs.SetInt("permisija_za_galeriju_", 1);
        Pokreni_Galeriju();

    }

    public void Pokreni_Galeriju()
    {
        // The app state is set before the picker opens so the returned image is treated as coming
        // from the gallery.
        Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.SlikaIzGalerije;
        Komunikacija.Sistem.OdaberiSliku();
    }


    public void NijeDobioPermisijuZaGaleriju(string s)
    {

    }


    /// <summary>
    /// On resume, schedules one delayed replay of the feed (restart by name avoids duplicates); on
    /// pause, cancels any pending replay.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            StopCoroutine("pokreniKameruPonovoKor");
            StartCoroutine("pokreniKameruPonovoKor");
        }

        if (paused)
        {
            StopCoroutine("pokreniKameruPonovoKor");
        }
    }

    IEnumerator pokreniKameruPonovoKor()
    {
        // Waits 0.4 s after resume before touching the camera.
        yield return new WaitForSeconds(0.4f);
        PokreniKameruPonovo(string.Empty);
    }

    /// <summary>
    /// Replays the existing texture only if it stopped; TeksturaKamera must already exist, since it
    /// is not null-checked here.
    /// </summary>
    public void PokreniKameruPonovo(string s)
    {
        if (!TeksturaKamera.isPlaying)
        {
            TeksturaKamera.Play();
        }
    }

}
