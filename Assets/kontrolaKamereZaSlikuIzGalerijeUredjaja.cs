/*
 * Shows an image inside an effects camera's viewport, captures that region as a PNG and then opens
 * the gallery. On enable it sizes the camera viewport from the image quad's scale and the
 * aspect-ratio setting, makes sure the photo folder exists, resets button visuals and plays a
 * title transition chosen by the previous screen change. Update raycasts taps: a press only swaps
 * button child objects, and a release starts navigation, settings, the shuffle effect or the
 * capture coroutine. The capture coroutine writes a full-screen "Photo1" file, crops it to the
 * viewport into a "Photo0" file and deletes the first. The pustareklame flag marks a capture in
 * progress so that resuming the app mid-capture shows the loader again.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using static Komunikacija;
using Zvuci;

public class kontrolaKamereZaSlikuIzGalerijeUredjaja : MonoBehaviour
{
    /// <summary>
    /// Receives the loaded image as mainTexture in UcitajSlikuIzGalerijeUredjaja.
    /// </summary>
    public Material finalalnaSlikaMat;
    private int red_brojKamere;
    private int broj_kamera;
    public string deviceName;
    /// <summary>
    /// Image quad: UcitajSlikuIzGalerijeUredjaja sets its localScale, and Podesi_Kameru reads that
    /// scale to choose the viewport.
    /// </summary>
    public Transform SlikaPrava;
    /// <summary>
    /// Podesi_Kameru sets its rect, and ScreenApplicationShot turns that rect's corners into the
    /// pixel crop rectangle.
    /// </summary>
    public Camera KameraSaEfektima;
    public GameObject Za_Animaciju_Naslova;
    public GameObject Galerija;
    public GameObject HolderSettings;
    public TextMesh redni_broj_i_ime;
    int brojac;
    public Transform konkretno_dugme_pokloncic;
    public Transform switch_kamera_dugme;
    public Transform screenshot_dugme;
    public Transform back_dugme;
    public GameObject pocetniEkran;
    public Transform dugme_galerija_kamera;
    public Transform skripta_pocetni_ekran;
    public Transform dugme_settings;
    public Transform dugme_go_pro;
    public Transform dugme_flashlight;
    /// <summary>
    /// Set true once a capture is requested; cleared when the capture finishes, times out, or the
    /// app resumes.
    /// </summary>
    bool pustareklame; // Vraca fokus sa photo shoot-a nakon screenshot-a iz galerije uredjaja
    /// <summary>
    /// Active only while ScreenApplicationShot runs; StartCamera turns it off.
    /// </summary>
    public GameObject Kolajder;  // Vraca fokus sa photo shoot-a nakon screenshot-a iz galerije uredjaja
    public Transform Interfejs_Za_Slikanje;
    public GameObject kontrola_efekata;
    public GameObject Loader;
    public GameObject Go_Pro_Dijalog;

    /// <summary>
    /// Full paths from the photo folder that contain "Photo0", rebuilt by Osvezi_Listu_Slika.
    /// </summary>
    List<string> fajlovi_ = new List<string>();

    /// <summary>
    /// Loads the file whose path is stored in PlayerPrefs and fits it to the camera: the shorter
    /// side gets the camera's visible height (2 * orthographicSize) and the longer side keeps the
    /// aspect ratio. If no file exists at the path, nothing changes.
    /// </summary>
    void UcitajSlikuIzGalerijeUredjaja() {
        SlikaPrava.localRotation = Quaternion.Euler(0f, 0f, 0f);
        Texture2D tex = null;
        byte[] fileData;
        string location = PlayerPrefs.GetString("putanja_do_slike_iz_galerije_uredjaja");
        if (File.Exists(location))
        {
            // The old texture is detached before the new bytes are read.
            finalalnaSlikaMat.mainTexture = null;
            fileData = File.ReadAllBytes(location);
            // The 2x2 size is only a starting value; LoadImage replaces it with the image's real
            // size.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData); //Metoda koja ucitava PNG (ili JPG slike) automatski odredjuje velicinu
            int textureSizeX = tex.width;
            int textureSizeY = tex.height;
            float faktor;

            // Landscape or square case. Example with orthographicSize 5 and a 1200x800 image:
            // faktor = 800/10 = 80, x = 1200/80 = 15, so the scale is (15, 10, 1).
            if (textureSizeX >= textureSizeY)
            {
                 faktor = tex.height / (2f * KameraSaEfektima.orthographicSize);
                float novi_x_za_sliku = tex.width / faktor;
                SlikaPrava.transform.localScale = new Vector3(novi_x_za_sliku, 2f * KameraSaEfektima.orthographicSize, 1f);
            }
            else {

             // Portrait case. For 800x1200, faktor = 800/10 = 80, y = 1200/80 = 15, so the scale
             // is (10, 15, 1).
             faktor = tex.width / (2f * KameraSaEfektima.orthographicSize);
             float novi_y_za_sliku = tex.height / faktor;
             SlikaPrava.transform.localScale = new Vector3(2f * KameraSaEfektima.orthographicSize, novi_y_za_sliku, 1f);
            }
            

            finalalnaSlikaMat.mainTexture = tex;
        }

    }

    /// <summary>
    /// Podesi_Kameru uses whatever scale SlikaPrava has at this moment. When the folder has to be
    /// created, fajlovi_ is not refreshed and keeps its earlier contents.
    /// </summary>
    void OnEnable() {
        Debug.Log("OnEnableKontrolaPhotos");
        Resources.UnloadUnusedAssets();
        Podesi_Kameru();
        StartCoroutine(StartCamera());
        if (!Directory.Exists(Application.persistentDataPath + Podesavanja.ime_foldera))
        {
            Directory.CreateDirectory(Application.persistentDataPath + Podesavanja.ime_foldera);
        }
        else
        {
            Osvezi_Listu_Slika();
        }
        PrstGoreScreenShot();
        PodesiDugmice();
        Animacija_Naslova();
    }

    /// <summary>
    /// Only the share-to-photo and crop-to-photo transitions animate: the static title is hidden,
    /// the outgoing and incoming titles slide, and CekajKrajAnimacije brings the static title back.
    /// Any other transition shows it at once.
    /// </summary>
    void Animacija_Naslova()
    {
        if (Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_share_a_u_kameru_za_sliku)
        {
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovPhoto, AnimacijeNaslova.Animacija.S_Leva);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovGallery, AnimacijeNaslova.Animacija.Na_Desno);
            StartCoroutine(CekajKrajAnimacije());
        }
        else if (Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_cropa_u_kameru_za_sliku)
        {
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovCrop, AnimacijeNaslova.Animacija.Na_Levo);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovPhoto, AnimacijeNaslova.Animacija.S_Desna);
            StartCoroutine(CekajKrajAnimacije());
        }
        else
        {
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            Za_Animaciju_Naslova.SetActive(true);
        }
    }

    /// <summary>
    /// After 0.83 s it shows the static title again and ends the running title animations.
    /// </summary>
    IEnumerator CekajKrajAnimacije() {
        yield return new WaitForSeconds(0.83f);
        Za_Animaciju_Naslova.SetActive(true);
                    AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
    }

    /// <summary>
    /// Sets the effects camera's viewport (rect values are fractions of the screen). There are
    /// three cases: a landscape quad with height under 10, a portrait quad with width under 10, and
    /// everything else. Any aspect ratio that is not listed leaves the rect unchanged in every
    /// case.
    /// </summary>
    void Podesi_Kameru() {
        float specijalan_x = 0.0f;
        float specijalan_y = 0.0f;
        float rect_x = 0f;
        float rect_sirina = 1f;

        if (SlikaPrava.transform.localScale.y < SlikaPrava.transform.localScale.x) {
            if (SlikaPrava.transform.localScale.y < 10f) {
                if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
                {
                    // Half the quad's height as orthographicSize makes the image fill the camera
                    // vertically.
                    KameraSaEfektima.orthographicSize = SlikaPrava.localScale.y * (0.5f);
                    // Example at 1080x1920: (1920-1080)/1920 = 0.4375, so visina = 0.5625, which
                    // is a square of screen width. The centre becomes 1 - 0.28125 - 0.07 =
                    // 0.64875. With a scale.y of 5, the height shrinks to 0.28125 and the bottom
                    // edge lands at 0.508125.
                    specijalan_y = ((float)(Screen.height - Screen.width) / Screen.height);
                    float visina = 1f - specijalan_y;
                    specijalan_y = 1f - visina * (1f / 2f) - 0.07f;
                    visina = visina * SlikaPrava.localScale.y * (1f / 10f);
                    specijalan_y = specijalan_y - (visina * (1f / 2f));
                    KameraSaEfektima.rect = new Rect(rect_x, specijalan_y + specijalan_x, rect_sirina, visina);
                }
                else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
                {
                    KameraSaEfektima.orthographicSize = SlikaPrava.localScale.y * (0.5f);
                    specijalan_y = (3f / 8f);
                    // The band is centred at 3/8 + 5/16 - 0.07 = 0.6175, and its height is scaled
                    // by scale.y/10 like the tall-screen case.
                    float visina = (5f / 8f); // ovde imam 0.625 što predstavlja 5/8 celog ekrana
                    float polovina_visine = visina * (0.5f);
                    float bezbednosna_margina = 0.07f;  // bezbednosna margina za kameru po visini a da se slika celo ekrana
                    float sredina_y = (specijalan_y + polovina_visine - bezbednosna_margina);
                    visina = visina * SlikaPrava.localScale.y * (1f / 10f);
                    polovina_visine = visina * (1f / 2f);
                    specijalan_y = sredina_y - polovina_visine;

                    // The width in viewport units is chosen so that its pixel width equals 5/8 of
                    // the screen height; it is then centred. At 1000x1500: 0.625 * 1.5 = 0.9375,
                    // so rect_x = 0.03125.
                    rect_sirina = 5f / 8f * Screen.height / Screen.width;
                    rect_x = (1f - rect_sirina) / 2f;

                    KameraSaEfektima.rect = new Rect(rect_x, specijalan_y, rect_sirina, visina); // bez ovog * sa visinom slike isecak bio bi 1/10 ekrana, sa ovim mnozenjem kamera zna koliko ekrana da pojede
                }
                else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4) {
                    // Same computation as the _10_15 branch.
                    KameraSaEfektima.orthographicSize = SlikaPrava.localScale.y * (0.5f);
                    specijalan_y = (3f / 8f);
                    float visina = (5f / 8f); // ovde imam 0.625 što predstavlja 5/8 celog ekrana
                    float polovina_visine = visina * (0.5f);
                    float bezbednosna_margina = 0.07f;  // bezbednosna margina za kameru po visini a da se slika celo ekrana
                    float sredina_y = (specijalan_y + polovina_visine - bezbednosna_margina);
                    visina = visina * SlikaPrava.localScale.y * (1f / 10f);
                    polovina_visine = visina * (1f / 2f);
                    specijalan_y = sredina_y - polovina_visine;

                    rect_sirina = 5f / 8f * Screen.height / Screen.width;
                    rect_x = (1f - rect_sirina) / 2f;

                    KameraSaEfektima.rect = new Rect(rect_x, specijalan_y, rect_sirina, visina);
                }

                // Returning here keeps the default block at the end from overwriting the rect.
                return;
            }
        }
        if (SlikaPrava.transform.localScale.y > SlikaPrava.transform.localScale.x) {
            if (SlikaPrava.transform.localScale.x < 10f) {
                // The height is fixed at 10 world units, so the viewport width follows scale.x/10.
                // For example, scale.x 6.67 gives a width of 0.667 and rect_x 0.1667.
                KameraSaEfektima.orthographicSize = 5f;
                if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
                {
                    specijalan_y = ((float)(Screen.height - Screen.width) / Screen.height);

                    rect_sirina = (SlikaPrava.localScale.x / (2f * KameraSaEfektima.orthographicSize));
                    rect_x = (1 - rect_sirina) / 2f;
                    KameraSaEfektima.rect = new Rect(rect_x, specijalan_y - 0.07f + specijalan_x, rect_sirina, 1 - specijalan_y);
                                       
                }
                else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
                {
                    specijalan_y = (3f / 8f);

                    // The width is first limited to 5/8 of the screen height in pixels, then
                    // scaled by scale.x/10.
                    rect_sirina = (5f / 8f) * Screen.height / Screen.width * (SlikaPrava.localScale.x / (2f * KameraSaEfektima.orthographicSize));
                    rect_x = (1 - rect_sirina) / 2f;
                    KameraSaEfektima.rect = new Rect(rect_x, specijalan_y - 0.07f, rect_sirina, 1 - specijalan_y);

                }
                else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
                {
                    specijalan_y = (3f / 8f);

                    rect_sirina = (5f / 8f) * Screen.height / Screen.width * (SlikaPrava.localScale.x / (2f * KameraSaEfektima.orthographicSize));
                    rect_x = (1 - rect_sirina) / 2f;
                    KameraSaEfektima.rect = new Rect(rect_x, specijalan_y - 0.07f, rect_sirina, 1 - specijalan_y);

                }
                // Returning here keeps the default block from overwriting the rect.
                return;
            }
        }

        // Default case: the image is treated as a full 10-unit square. Tall ratios get the full
        // screen width; the other ratios get a centred width of 5/8 of the screen height.
        KameraSaEfektima.orthographicSize = 5f;
        if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
        {
            specijalan_y = ((float)(Screen.height - Screen.width) / Screen.height);
            KameraSaEfektima.rect = new Rect(0f, specijalan_y - 0.07f + specijalan_x, 1f, 1 - specijalan_y);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
        {
            specijalan_y = (3f / 8f);

            rect_sirina = (5f / 8f) * Screen.height / Screen.width;
            rect_x = (1 - rect_sirina) / 2f;
            KameraSaEfektima.rect = new Rect(rect_x, specijalan_y - 0.07f, rect_sirina, 1 - specijalan_y);

        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4) {
            specijalan_y = (3f / 8f);

            rect_sirina = (5f / 8f) * Screen.height / Screen.width;
            rect_x = (1 - rect_sirina) / 2f;
            KameraSaEfektima.rect = new Rect(rect_x, specijalan_y - 0.07f, rect_sirina, 1 - specijalan_y);

        }


    }

    /// <summary>
    /// Called at the end of a successful capture.
    /// </summary>
    void UkljuciGaleriju() {
        Galerija.SetActive(true);
    }

    void Ukljuci_Settings()
    {
        // The entry point is recorded before settings is shown.
        Podesavanja.myUlazUSettings = Podesavanja.UlazUGaleriju.ulazIzGalerijeUredjaja;
        HolderSettings.SetActive(true);
    }

    void PovratakIzGalerije() {

    }

    /// <summary>
    /// The match is on the full path returned by GetFiles, so "Photo0" is found anywhere in it.
    /// Temporary "Photo1" captures are left out.
    /// </summary>
    private void Osvezi_Listu_Slika()
    {
        string[] temp_array = Directory.GetFiles(Application.persistentDataPath + Podesavanja.ime_foldera);
        fajlovi_.Clear();
        for (int i = 0; i < temp_array.Length;i++)
        {
            if (temp_array[i].Contains("Photo0")) {
                fajlovi_.Add(temp_array[i]);
            }
        } 

        
    }

    // Update is called once per frame
    void Update() {
        // Escape follows the same route as the back button, but without its sound.
        if (Input.GetKeyUp(KeyCode.Escape)) {
            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_crop;
            PovratakNaPocetniEkran();
        }
        // A press only changes button visuals; actions happen on release.
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) {
                if (hit.transform == screenshot_dugme) {
                    PrstDoleScreenShot();
                }
                if (hit.transform == dugme_flashlight)
                {
                    PrstDoleNaShuffleEffect();
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {

            // These resets run on every release, hit or not, so the buttons always return to their
            // idle look. An action fires on release over a button even if the press began
            // elsewhere.
            PrstGoreScreenShot();
            Proveri_i_Postavi_Flashlight_Dugme();
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {

                if (hit.transform == screenshot_dugme)
                {
                   // The transition is recorded before the capture starts.
                   Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_share;
                    StartCoroutine(ScreenApplicationShot());

                }
                if (hit.transform == back_dugme)
                {
                    mZvuci.Pusti_Zvuk_0();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_crop;
                    PovratakNaPocetniEkran();
                }
                if (hit.transform == dugme_galerija_kamera)
                {
                    mZvuci.Pusti_Zvuk_0();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_kameru;
                    // The switch to the camera screen is handled by kontrolaPocetniEkran.
                    skripta_pocetni_ekran.GetComponent<kontrolaPocetniEkran>().IzGalerijeUKameru();

                }
                if (hit.transform == dugme_settings) {
                    mZvuci.Pusti_Zvuk_0();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_settings;
                    Ukljuci_Settings();
                }
                if (hit.transform == dugme_go_pro)
                {
                    mZvuci.Pusti_Zvuk_0();
                    Sistem.MoreApps();
                }

                //******************** Shuffle efekat

                if (hit.transform == dugme_flashlight)
                {
                    mZvuci.Pusti_Zvuk_3();
                    Shuffle_Effect();
                }
            }
        }
    }

   /// <summary>
   /// Hides every child, then shows child 3 as the pressed look. This needs at least four children;
   /// PrstGoreScreenShot shows child 2 instead.
   /// </summary>
   void PrstDoleScreenShot() {
        for (int i = 0; i < screenshot_dugme.childCount; i++) {
            screenshot_dugme.GetChild(i).gameObject.SetActive(false);
        }
        screenshot_dugme.GetChild(3).gameObject.SetActive(true);
    }
    void PrstGoreScreenShot() {
        for (int i = 0; i < screenshot_dugme.childCount; i++)
        {
            screenshot_dugme.GetChild(i).gameObject.SetActive(false);
        }
        screenshot_dugme.GetChild(2).gameObject.SetActive(true);
    }

    void PovratakNaPocetniEkran() {
        // Navigation back is handled by kontrolaPocetniEkran.
        skripta_pocetni_ekran.GetComponent<kontrolaPocetniEkran>().Back_Iz_Galerije_Na_Crop();
     }

    /// <summary>
    /// Turns the collider off after enable and after a capture timeout, then yields one frame.
    /// </summary>
    IEnumerator StartCamera() {
        Kolajder.SetActive(false);
        yield return null;
    }

    void OnApplicationPause(bool paused)
    {
        // Only a resume during a capture shows the loader again. The flag is cleared, so this
        // happens once per capture.
        if (!paused && pustareklame) {
            pustareklame = false;
            UkljuciLoader();
        }

    }


    /// <summary>
    /// The steps run in order: lock the UI, capture the screen, wait up to 5 s for the file, crop
    /// it to the camera viewport, save it as "Photo0", delete the temporary file and open the
    /// gallery.
    /// </summary>
    IEnumerator ScreenApplicationShot() {
        Kolajder.SetActive(true);

        Interfejs_Za_Slikanje.GetComponent<kontrolaInterfejsSlikanje>().Iskljuci_Dugmice_Pri_Slikanju_Slike_Iz_Galerije();

        // The viewport corners are converted to screen pixels. At 1080x1920 with rect (0, 0.36, 1,
        // 0.5625): x = 0, y = floor(691.2) = 691, width = 1080, height = 1080.
        Vector3 dole_levo = KameraSaEfektima.ViewportToScreenPoint(new Vector3(0, 0, KameraSaEfektima.nearClipPlane));
        Vector3 dole_desno = KameraSaEfektima.ViewportToScreenPoint(new Vector3(1, 0, KameraSaEfektima.nearClipPlane));
        Vector3 gore_levo = KameraSaEfektima.ViewportToScreenPoint(new Vector3(0, 1, KameraSaEfektima.nearClipPlane));
        Vector3 gore_desno = KameraSaEfektima.ViewportToScreenPoint(new Vector3(1, 1, KameraSaEfektima.nearClipPlane));

        int x = Mathf.FloorToInt(dole_levo.x);
        int y = Mathf.FloorToInt(dole_levo.y);
        int width = Mathf.FloorToInt(gore_desno.x - gore_levo.x);
        int height = Mathf.FloorToInt(gore_desno.y - dole_desno.y);

        // The UTC timestamp is precise to the second, so two captures in the same second get the
        // same names.
        string vremenska_oznaka = System.DateTime.UtcNow.ToString("yyMMddHHmmss");
        string putanja = Application.persistentDataPath + Podesavanja.ime_foldera + "/Photo1" + vremenska_oznaka + ".png";
        string putanja2 = Application.persistentDataPath + Podesavanja.ime_foldera + "/Photo0" + vremenska_oznaka + ".png";
        // CaptureScreenshot gets this relative path, while the loop below polls the absolute
        // putanja, so the capture is expected to appear there.
        string deoPutanjeZaUredjaj = Podesavanja.ime_foldera + "/Photo1" + vremenska_oznaka + ".png";

        mZvuci.Pusti_Zvuk_1();

        // Screens narrower than 800 px are captured at double size; the crop rectangle is doubled
        // to match further down.
        if (Screen.width < 800)
        {
            // This is a double resolution screenshot.
            ScreenCapture.CaptureScreenshot(deoPutanjeZaUredjaj, 2);
        }
        else { 
            // This is a single resolution screenshot.
            ScreenCapture.CaptureScreenshot(deoPutanjeZaUredjaj, 1);
        }

        // The capture is written at the end of the frame, so the rest waits at least that long.
        yield return new WaitForEndOfFrame();

        pustareklame = true;
      
        // For non-pro users without native interstitial support, ads are requested now; the native
        // case is requested only after cropping.
        if (PlayerPrefs.GetInt("kupljeno_pro", 0) == 0 && !Sistem.ProveriDaLiMozeNativeInterstitial()) {
            Debug.Log("Standardne Reklame");
            Sistem.Reklame(2);
        }
        UkljuciLoader();

        float vreme = Time.time;
        // Checks every two frames. After 5 s with no file it restores the UI, clears the flag,
        // hides the loader and ends without opening the gallery.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
            if (vreme + 5 < Time.time) {
                StartCoroutine(StartCamera());
                Interfejs_Za_Slikanje.GetComponent<kontrolaInterfejsSlikanje>().Ukljuci_Dugmice_Posle_Slikanja_Slike_Iz_Galerije();
                pustareklame = false;
                Sistem.UgasiLoader();
                yield break;
            }
        }

        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.2f);
        UkljuciLoader();
        WWW www = new WWW("file://" + putanja);
        Texture2D tex = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        // This loop runs without yielding until the load finishes.
        do
        {

        } while (!www.isDone);
        // LoadImageIntoTexture replaces the texture's contents and size with those of the file.
        www.LoadImageIntoTexture(tex);
        Debug.Log("zavrseno prvo cekanje");

        if (Screen.width < 800)
        {
            // Matches the double-size capture. For example, y 691 becomes 1382 and width 1080
            // becomes 2160.
            x *= 2;
            y *= 2;
            width *= 2;
            height *= 2;
        }

        Color[] pix = tex.GetPixels(x, y, width, height);
        Texture2D destTex = new Texture2D(width, height);
        destTex.SetPixels(pix);
        destTex.Apply();
        byte[] bytes = destTex.EncodeToPNG();
        // Only the cropped "Photo0" file is kept; the full "Photo1" capture is deleted.
        File.WriteAllBytes(putanja2, bytes);
        File.Delete(putanja);

        while (!File.Exists(putanja2))
        {

            yield return null;
            yield return null;
        }

        Kolajder.SetActive(false);
        // The gallery is told it was entered from this screen before it opens.
        Podesavanja.myUlazUGaleriju = Podesavanja.UlazUGaleriju.ulazIzGalerijeUredjaja;
        Interfejs_Za_Slikanje.GetComponent<kontrolaInterfejsSlikanje>().Ukljuci_Dugmice_Posle_Slikanja_Slike_Iz_Galerije();
        pustareklame = false;
        kontrola_efekata.transform.GetComponent<kontrolaEfekata>().DeaktivirajVinjete();
        if (PlayerPrefs.GetInt("kupljeno_pro", 0) == 0 && Sistem.ProveriDaLiMozeNativeInterstitial())
        {
            Debug.Log("Native Interstitial Reklame");
            Sistem.Reklame(2);
        }
        UkljuciGaleriju();
    }

    void PodesiDugmice() {
        Podesi_Gallery_Camera_Switch_Dugme();
        Proveri_i_Postavi_Flashlight_Dugme();
    }

    void Podesi_Gallery_Camera_Switch_Dugme() {
        // Child 1 shown and child 0 hidden is this button's state on this screen.
        dugme_galerija_kamera.transform.GetChild(1).gameObject.SetActive(true);
        dugme_galerija_kamera.transform.GetChild(0).gameObject.SetActive(false);
    }

  //***************************************** Shuffle Efekat

    void Shuffle_Effect()
    {
        // Calls the method by name on kontrola_efekata, so some component there must define
        // ShuffleEffect.
        kontrola_efekata.SendMessage("ShuffleEffect");
    }

  void PrstDoleNaShuffleEffect() {
        // Pressed look; Proveri_i_Postavi_Flashlight_Dugme reverses it on every release.
        dugme_flashlight.transform.GetChild(0).gameObject.SetActive(true);
        dugme_flashlight.transform.GetChild(1).gameObject.SetActive(false);
    }

  void Proveri_i_Postavi_Flashlight_Dugme() {

        dugme_flashlight.GetChild(1).gameObject.SetActive(true);
        dugme_flashlight.GetChild(0).gameObject.SetActive(false);
    }

    public void UkljuciLoader() {
        Sistem.UpaliLoader2();
    }

    public bool Proveri_Otkljucanost_Trenutnog_Efekta()
    {
        // Returns true when the effect at the stored index (default 0) is not locked. That index
        // must lie within ZakljucaniEfekti.
        if (!Podesavanja.ZakljucaniEfekti[PlayerPrefs.GetInt("indeks_efekta",0)])
        {
            return true;
        }
        else {
            return false;
        }
    }

    public void Podigni_Go_Pro_Dijalog() {
        Debug.Log("VAZNO VAZNO VAZNO MAYDAY MAYDAY MAYDAY SOS SOS SOS");
        Debug.Log("Ovde si stao i tu i nastavi blago meni");
        Debug.Log("P.S. Ista stvar fali u KontrolaKamere==.cs ");
        Go_Pro_Dijalog.SetActive(true);
    }

}
