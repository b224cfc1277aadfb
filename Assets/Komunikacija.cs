/*
 * Connects the Unity scene to the hosting Android activity and loads two native ads. Most outgoing
 * actions go through the Android_* helpers, which call a Java method by name on
 * UnityPlayer.currentActivity. The activity calls back into the public single-string methods, such
 * as ZapamtiPutanju, the Proso* permission methods and the Instalirane_Aplikacije_* parsers. The
 * Google Mobile Ads callbacks only set flags. Update consumes those flags, copies each ad's text
 * and textures into static fields and NativeAdKontroler, and shows or hides the "NativeAd" and
 * "NativeInterstitial" objects through SendMessage. Pause and resume store the exit time,
 * reschedule or cancel notifications and may open the rate dialog.
 */
using System.Text;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;
using GoogleMobileAds.Api;

public class Komunikacija : MonoBehaviour {

	/// <summary>
	/// Singleton reference set by the first instance in Awake; later instances destroy their
	/// GameObject instead of replacing it.
	/// </summary>
	public static Komunikacija Sistem;

	/// <summary>
	/// Its kontrolaGalerije component is sent back to its home screen before an image arriving from
	/// another app is processed.
	/// </summary>
	public Transform kontrola_share_menija;

	/// <summary>
	/// Resume counter for the rate prompt. Resume adds one on every return from the background.
	/// Reklame and OdaberiSliku each subtract one beforehand, so a return caused by an ad or the
	/// image picker cancels out. Being static, it is shared by every instance and lives for the
	/// whole process.
	/// </summary>
	public static int broj_rate_a = 0;

	/// <summary>
	/// Dialog that Resume activates at most once per install, guarded by the "Rateovao" key.
	/// </summary>
	public GameObject RateDijalog_1;

	/// <summary>
	/// ProveraBackA reads both flags after a resume and clears them. izabrana_slika becomes true
	/// only in ZapamtiPutanju, when a picked image path has arrived.
	/// </summary>
	public bool treba_da_bira_sliku = false;
	public bool izabrana_slika = false;

	/// <summary>
	/// Activated by ProveraBackA to return to the start screen when the picker is left without a
	/// choice.
	/// </summary>
	public GameObject PocetniEkran;
	/// <summary>
	/// Whether this camera holder is active in the hierarchy decides which screen gets the gallery
	/// permission result and the back-from-picker handling.
	/// </summary>
	public GameObject HolderKamera;
	/// <summary>
	/// GameObject that carries the kontrolaPocetniEkran component; most permission and image
	/// callbacks are routed to that component.
	/// </summary>
	public GameObject kontrolaPocetniEkran;
    /// <summary>
    /// Compared with 1 in Instalirane_Aplikacije_Za_Prvi_Red to pick one of its two branch sets.
    /// </summary>
    public int varijanta_share_menija = 1;

    // NATIVE START
    UnifiedNativeAd nativeInterstitialFullscreenAd;
    /// <summary>
    /// Set by the SDK callbacks and cleared by Update, which does the real work on the next frame.
    /// </summary>
    bool nativeInterstitialFullscreenAdLoaded = false;
    bool nativeInterstitialFullscreenAdFailed = false;

    /// <summary>
    /// Filled by Update from the loaded interstitial ad. The logo is the icon, or the first image
    /// when there is no icon; the texture is the large image.
    /// </summary>
    public Texture2D textureNativeInterstitialFullscreen;
    public Texture2D logoNativeInterstitialFullscreen;

    /// <summary>
    /// Held in a field so the loader and its attached handlers stay referenced after the request
    /// method returns.
    /// </summary>
    AdLoader adLoaderNativeInterstitialFullscreen;

    bool nativeBubbleLoaded = false;
    /// <summary>
    /// Latest loaded bubble ad; it is destroyed before each new request. The Register*NativeBubble
    /// helpers dereference it, so they need a completed load first.
    /// </summary>
    UnifiedNativeAd nativeBubbleAd;
    bool nativeBubbleAdLoaded = false;
    bool nativeBubbleAdFailed = false;

    /// <summary>
    /// Icon of the bubble ad, or its first image when no icon is available; set to null when
    /// neither exists.
    /// </summary>
    public Texture2D textureNativeBubble;

    AdLoader adLoaderBubble;

    /// <summary>
    /// Ad unit identifiers used by the two AdLoader builders: the fullscreen one for the
    /// interstitial-style ad, the other for the bubble ad.
    /// </summary>
    private string nativeInterstitialId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    private string nativeAdvancedId =     "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
    // NATIVE END

    public void Prikazan_Chartboost(String s)
    {
    }

    public void Sklonjen_Chartboost(String s)
    {
    }

    /// <summary>
    /// Called from the native side with the path of an image shared into the app. The gallery menu
    /// is reset to home before ZapamtiPutanju switches to the crop transition.
    /// </summary>
    public void IzIntentaNekeDrugeAplikacije(string putanja_slike)
    {
        kontrola_share_menija.GetComponent<kontrolaGalerije>().IdiNaHomeEkran();

        ZapamtiPutanju(putanja_slike);
    }

    /// <summary>
    /// Keeps one instance, makes sure the app's storage folder exists and starts both native ad
    /// requests.
    /// </summary>
    void Awake()
    {
        // Destroy only takes effect at the end of the frame and nothing returns here, so a
        // duplicate instance still runs the folder check and the ad initialisation below.
        if(Sistem == null)
        {
            Sistem = this;
        }
        else if(Sistem != this)
        {
            Destroy(gameObject);
        }

        // The folder name is appended directly to persistentDataPath with no separator added, so
        // any separator must be part of Podesavanja.ime_foldera. CreateDirectory also creates
        // missing parent folders.
        if (!Directory.Exists(Application.persistentDataPath + Podesavanja.ime_foldera)) 
        {
            Directory.CreateDirectory(Application.persistentDataPath + Podesavanja.ime_foldera);
        }

        InicijalizujNativeSve();
    }

    /// <summary>
    /// Unity calls this with paused = true when the app goes to the background and false when it
    /// comes back.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            // The picker check runs first. It only starts a coroutine that waits 0.3 s, so Resume
            // and the notification cancel run before that check completes.
            Proveri_Dal_Je_Iz_Kamere_Kliknuta_Galerija_Pa_Onda_Back();
            Resume();
            // Notifications are cancelled while the app is in front and scheduled again whenever
            // it pauses or this object is destroyed.
            Notifikacije.notif.Otkazi_sve_notifikacije();
        }
        else
        {
			// Saving the exit time before scheduling notifications keeps the stored time current
			// even if scheduling fails.
			Pause();
            Notifikacije.notif.Zakazi_notifikacije();
        }
    }

    /// <summary>
    /// Covers shutdown paths where no pause event arrives first.
    /// </summary>
    void OnDestroy()
    {
        Notifikacije.notif.Zakazi_notifikacije();
    }

    /// <summary>
    /// Stores the exit time as DateTime.ToBinary text, which keeps the DateTimeKind. It can be read
    /// back with DateTime.FromBinary(long.Parse(value)). Save flushes PlayerPrefs to disk
    /// immediately.
    /// </summary>
    public void Pause()
    {
        PlayerPrefs.SetString("StaroVremeIzlaz", System.DateTime.Now.ToBinary().ToString());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Native callbacks that set which rate flow Podesavanja uses; the string argument is ignored.
    /// </summary>
    public void NoviRate(string s)
    {
        Podesavanja.novi_rate = true;
    }

    public void StariRate(string s)
    {
        Podesavanja.novi_rate = false;
    }

    /// <summary>
    /// Returns true once at least 12 whole hours have passed since the first launch time written by
    /// OnEnable. TotalHours is cast to int, which truncates. First launch at 08:00 and now 19:59
    /// gives 11.98, so 11 and false. At 20:00 it gives 12, so true. A clock set back gives a
    /// negative value and false. A missing key also returns false.
    /// </summary>
    public bool CheckTimeAfterFirstStart()
    {
        if (PlayerPrefs.HasKey("firstTimeEnterInApp"))
        {
            // Parse reads the text with the current culture, as ToString wrote it. If the device
            // culture changes between runs, the text may not parse.
            System.DateTime tempOld = System.DateTime.Parse(PlayerPrefs.GetString("firstTimeEnterInApp"));
            System.DateTime tempNew = System.DateTime.Now;

            int hours = (int)tempNew.Subtract(tempOld).TotalHours;

            if (hours >= 12)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Shows the rate dialog only when the counter equals exactly 2. Example: two plain returns
    /// from the background give 1 and then 2. If an ad ran in between, Reklame's decrement makes
    /// the count 1, 0, 1, 2 instead. If the 12-hour or key check fails at 2, later counts of 3 or
    /// more never match, so no prompt appears again in this process.
    /// </summary>
    public void Resume()
    {
        broj_rate_a++;

        if (broj_rate_a == 2 && CheckTimeAfterFirstStart() && !PlayerPrefs.HasKey("Rateovao"))
        {
            // The key is written before the dialog opens, so even a dismissed dialog is not
            // offered again on this install.
            PlayerPrefs.SetInt("Rateovao", 1);

            RateDijalog_1.SetActive(true);
        }
    }

    /// <summary>
    /// The three share-to-unlock variants pass the first notification text as the message to
    /// activity methods of the same names.
    /// </summary>
    public void ShareujToUnlockTW()
    {
		Android_Funkcija_String("ShareujToUnlockTW", Spisak_Tekstova.niz_tekstova_za_notifikacije[0]);
    }

    public void ShareujToUnlockVK()
    {
		Android_Funkcija_String("ShareujToUnlockVK", Spisak_Tekstova.niz_tekstova_za_notifikacije[0]);
	}

	public void ShareujToUnlockDef()
	{
		Android_Funkcija_String("ShareujToUnlockDef", Spisak_Tekstova.niz_tekstova_za_notifikacije[0]);
	}

    /// <summary>
    /// Asks the activity to check connectivity. Any answer comes back through a separate callback,
    /// not a return value.
    /// </summary>
    public void ProveriInternet()
    {
        Debug.Log("------> PROVERI INTERNET <------");
        Android_Simple_Funkcija("ProveriInternet");
    }

	/// <summary>
	/// Only logs; nothing is sent to the activity.
	/// </summary>
	public void ProveriDostupnostVideaPreDijaloga()
	{
		Debug.Log("------> PROVERI INTERNET <------");
	}

	public void ProveriDostupnostVidea()
    {
        Debug.Log("------> PROVERI DOSTUPNOST VIDEA <------");
        Android_Simple_Funkcija("ProveriDostupnostVidea");
    }

    public void VideoReklama()
    {
        Debug.Log("------> VIDEO REKLAMA <------");
		Android_Simple_Funkcija("VideoReklama");
	}

    /// <summary>
    /// Purchase callback from the native side. It stores the pro flag that Reklame and
    /// ProveriNative check, relocks or unlocks effects and removes gifts. It then notifies the
    /// screens that are currently open and hides the native ad.
    /// </summary>
    public void Kupljeno(String s)
    {
        PlayerPrefs.SetInt("kupljeno_pro", 1);

        Podesavanja.ProveriZakljucanostEfekata();

        kontrolaPokloncica.KP.IskljuciPoklone();

        // GameObject.Find only returns active objects, so screens that are not open are skipped
        // here. Each name is looked up again for the SendMessage call.
        if (GameObject.Find("dugme_go_pro_sa_skriptom") != null)
        {
            GameObject.Find("dugme_go_pro_sa_skriptom").SendMessage("UkljuciMoreAppsDugme", SendMessageOptions.DontRequireReceiver);
        }

        if (GameObject.Find("KontrolaSettings") != null)
        {
            GameObject.Find("KontrolaSettings").SendMessage("Proveri_kupovinu", SendMessageOptions.DontRequireReceiver);
        }

        if (GameObject.Find("Slajder_za_efekte") != null)
        {
            GameObject.Find("Slajder_za_efekte").SendMessage("Setuj_Otkljucane_Zakljucane", SendMessageOptions.DontRequireReceiver);
            GameObject.Find("Slajder_za_efekte").SendMessage("PrebaciEfekatPosleKupovine", SendMessageOptions.DontRequireReceiver);
        }

        // Hiding also clears NativeAdKontroler.ad_loaded, so ProveriNative has nothing to show
        // afterwards.
        UcitanNativeAd("nema");
    }

    public void KupiPro()
    {
        Debug.Log("Komunikacija.cs -> Kupi()");
    }

    public void RestorePurchase()
    {
        Debug.Log("Komunikacija.cs -> RestorePurchase()");
    }

    /// <summary>
    /// The activity's banner methods take one string argument; the fixed text sent here is not used
    /// by this class.
    /// </summary>
    public void PrikaziBaner()
    {
        Android_Funkcija_String("PrikaziBaner", " aaa ");
    }

    public void SkloniBaner()
    {
        Android_Funkcija_String("SkloniBaner", " aaa ");
    }

    /// <summary>
    /// Starts a native check whose answer arrives in ImaInterstitialPocetak.
    /// </summary>
    public void ProveriInterstitialPocetak()
    {
        Android_Simple_Funkcija("CheckInterstitialPocetak");
    }

    /// <summary>
    /// Forwards the native answer to the continue screen if it is active. SendMessage is called
    /// without DontRequireReceiver, so a missing receiver method is reported as an error.
    /// </summary>
    public void ImaInterstitialPocetak(string s)
    {
        if(GameObject.Find("ContinueEkran") != null)
        {
            GameObject.Find("ContinueEkran").SendMessage("ImaInterstitialPocetak", s);
        }
    }

    /// <summary>
    /// Does nothing for pro users. Otherwise it subtracts one from the rate counter before the ad
    /// runs, so the resume that follows the ad is not counted, and passes the ad type to the
    /// activity.
    /// </summary>
    public void Reklame(int tip)
    {
        if (PlayerPrefs.GetInt("kupljeno_pro",0) == 1)
        {
            return;
        }

        Debug.Log("REKLAME");
        broj_rate_a--;
        Android_Funkcija_Int("Reklame", tip);
    }

    /// <summary>
    /// Turns on the native interstitial only when an ad is loaded and it has a large image. The
    /// string argument is ignored.
    /// </summary>
    public void PustiNativeInterstitial(string s)
    {
        if(ProveriDaLiMozeNativeInterstitial())
        {
            if (GameObject.Find("NativeInterstitial") != null)
            {
                Debug.Log("UKLJUCI NATIVE INTERSTITIAL");
                GameObject.Find("NativeInterstitial").SendMessage("Ukljuci", string.Empty, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Sends an analytics event name to the activity method of the same name.
    /// </summary>
    public void Flurry_Event(string ime_eventa)
    {
        Android_Funkcija_String("Flurry_Event", ime_eventa);
    }

    /*
     *
     *
     *  -----------------    JAVA -- UNITY ------------------------
     *
     *
     * start
      */

    public void TraziPredpermisijuZaKameru()
    {
        // The pre-permission step is skipped: the "passed" callback is called directly with an
        // empty argument.
        ProsoPredPermisijuZaKameru("");
    }

    public void TraziPredpermisijuZaGaleriju()
    {
        ProsoPredPermisijuZaGaleriju("");
    }

    /// <summary>
    /// Native and local callbacks both end in the start-screen component, which continues the
    /// permission flow.
    /// </summary>
    public void ProsoPredPermisijuZaKameru(String s)
    {
        kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().ProsoPredPermisijuZaKameru("");
    }

    public void ProsoPredPermisijuZaGaleriju(String s)
    {
        kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().ProsoPredPermisijuZaGaleriju("");
    }

    /*
         *
         *
         *  -----------------    STANDARD METODA ------------------------
         *
         *
         * start
         */

    public void TraziPermisijuZaKameru()
    {
        // Asks the activity for the actual runtime permission. The result comes back through
        // ProsoPermisijuZaKameru or ProsoPermisijuZaGaleriju.
        Android_Simple_Funkcija("TraziPermisijuZaKameru");
    }

    public void TraziPermisijuZaGaleriju()
    {
        Android_Simple_Funkcija("TraziPermisijuZaGaleriju");
    }

    /// <summary>
    /// Grant callback. It records the grant in PlayerPrefs and turns the start screen on if its
    /// object is inactive, because the next call assumes that screen is running.
    /// </summary>
    public void ProsoPermisijuZaKameru(String s)
    {
        PlayerPrefs.SetInt("permisija_za_kameru_",1);

        if (!kontrolaPocetniEkran.activeInHierarchy)
        {
            kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().Paljenje_Pocetnog_Ekrana();
        }

        kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().DobioPermisijuZaKameru("");
    }

    /// <summary>
    /// Grant callback for storage. When the camera-to-gallery transition is enabled and the camera
    /// holder is active, the camera screen continues. Otherwise the start screen is switched on if
    /// needed and continues.
    /// </summary>
    public void ProsoPermisijuZaGaleriju(String s)
    {
        PlayerPrefs.SetInt("permisija_za_galeriju_", 1);

        if (Podesavanja.iz_kamere_u_galeriju_novo)
        {
            if(HolderKamera.activeInHierarchy)
            {
                HolderKamera.transform.GetComponent<kontrolaKamere>().DobioPermisijuZaGaleriju("komunikacija");
            }
            else
            {
                if (!kontrolaPocetniEkran.activeInHierarchy)
                {
                    kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().Paljenje_Pocetnog_Ekrana();
                }

                kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().DobioPermisijuZaGaleriju("");
            }
        }
        else
        {
            if (!kontrolaPocetniEkran.activeInHierarchy)
            {
                kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().Paljenje_Pocetnog_Ekrana();
            }

            kontrolaPocetniEkran.GetComponent<kontrolaPocetniEkran>().DobioPermisijuZaGaleriju("");
        }
    }

    /// <summary>
    /// Maps the permission name from the native side to a request. Only "camera" and
    /// "writeExternal" are handled; any other value does nothing.
    /// </summary>
    public void PrikaziPrviDijalog(string s)
    {
        if(s == "camera")
        {
            Debug.Log("***************** KOMUNIKACIJA PrikaziPrviDijalog CAMERA ***************");
            TraziPermisijuZaKameru();
        }
        else if(s == "writeExternal")
        {
            Debug.Log("***************** KOMUNIKACIJA PrikaziPrviDijalog WRITE EXTERNAL ***************");
            TraziPermisijuZaGaleriju();
        }
    }

    /// <summary>
    /// Called after the first request was refused. It opens the system settings page for the named
    /// permission so it can be granted by hand.
    /// </summary>
    public void PrikaziDrugiDijalog(string s)
    {
        if(s == "camera")
        {
            Debug.Log("***************** KOMUNIKACIJA PrikaziDrugiDijalog CAMERA ***************");
            Android_Simple_Funkcija("GoToSettingsKamera");
        }
        else if (s == "writeExternal")
        {
            Debug.Log("***************** KOMUNIKACIJA PrikaziDrugiDijalog WRITE EXTERNAL ***************");
            Android_Simple_Funkcija("GoToSettingsExternal");
        }
    }

    /// <summary>
    /// Stopping by name before starting means several resumes within 0.3 s end with one check.
    /// StopCoroutine(string) only works because the coroutine is also started by name.
    /// </summary>
    void Proveri_Dal_Je_Iz_Kamere_Kliknuta_Galerija_Pa_Onda_Back()
    {
        StopCoroutine("ProveraBackA");
        StartCoroutine("ProveraBackA");
    }

    /// <summary>
    /// Runs 0.3 s after a resume, which gives a picker result delivered on return time to set
    /// izabrana_slika. If a pick was expected but none came, control goes back to the camera or the
    /// start screen.
    /// </summary>
    IEnumerator ProveraBackA()
    {
        yield return new WaitForSeconds(0.3f);

        if (treba_da_bira_sliku)
        {
            if (!izabrana_slika)
            {
                // With the camera-to-gallery transition on, an active camera is restarted in
                // place. An inactive camera means the picker was opened from the start screen, so
                // that screen is shown.
                if (Podesavanja.iz_kamere_u_galeriju_novo)
                {
                    if (!HolderKamera.activeInHierarchy)
                    {
                        // The transition type is set before activation so the start screen can
                        // read it when it is enabled.
                        Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_intenta_u_pocetni;
                        PocetniEkran.SetActive(true);
                    }
                    else
                    {
                        HolderKamera.transform.GetComponent<kontrolaKamere>().PokreniKameruPonovo("Komunikacija");
                    }
                }
                else
                {
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_intenta_u_pocetni;
                    PocetniEkran.SetActive(true);
                }
            }
            else
            {
                Debug.Log("else if(!izabrana_slika)");
            }
        }
        else
        {
            Debug.Log("else (treba_da_bira_sliku)");
        }

        // Both flags are cleared on every path, so a later resume does not react to a stale picker
        // state.
        treba_da_bira_sliku = false;
        izabrana_slika = false;
    }

    /// <summary>
    /// Native callback with the chosen image path. It marks the pick as done for ProveraBackA, sets
    /// the crop transition and stores the path before the start-screen component reads it in
    /// Izabrana_Slika.
    /// </summary>
    public void ZapamtiPutanju(String putanja)
    {
        izabrana_slika = true;

        Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_intenta_u_crop;


        PlayerPrefs.SetString("putanja_do_slike_iz_galerije_uredjaja", putanja);
        kontrolaPocetniEkran.transform.GetComponent<kontrolaPocetniEkran>().Izabrana_Slika("");

        // Releases assets that are no longer referenced before the new image is loaded. The unload
        // runs asynchronously.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Stores the most recent image path reported by the activity, for example after
    /// ProveriZadnjuSliku.
    /// </summary>
    public void PutanjaZadnjeSlike(string putanja)
    {
        PlayerPrefs.SetString("putanja_do_zadnje_slike", putanja);
    }

    /// <summary>
    /// Only the exact string "ima" turns the camera-to-gallery transition on; any other value turns
    /// it off.
    /// </summary>
    public void UkljuciNoviPrelaz(string s)
    {
        if(s == "ima")
        {
            Podesavanja.iz_kamere_u_galeriju_novo = true;
        }
        else
        {
            Podesavanja.iz_kamere_u_galeriju_novo = false;
        }
    }

    /// <summary>
    /// The activity finds the latest file and answers through a message; PutanjaZadnjeSlike is the
    /// receiver that stores such a path.
    /// </summary>
    public void ProveriZadnjuSliku()
    {
        Android_Simple_Funkcija("GetZadnjiFajlSrediIPosaljiPoruku");
    }

    public void MoreApps()
    {
        Debug.Log("More Apps");

        Android_Simple_Funkcija("MoreApps");
    }

    public void Rate()
    {
        Debug.Log("Rate");

        Android_Simple_Funkcija("Rate");
    }

    public void MailTo()
    {
        Debug.Log("MailTo");

        Android_Simple_Funkcija("MailTo");
    }

    /// <summary>
    /// Turns the flash on or off through the activity.
    /// </summary>
    public void UpaliBlic()
    {
        Android_Simple_Funkcija("UpaliBlic");
    }

    public void UgasiBlic()
    {
        Android_Simple_Funkcija("UgasiBlic");
    }


    /// <summary>
    /// Shows the native loader only after 0.5 s. A UgasiLoader call within that time stops the
    /// coroutine, so short operations never flash a loader. Both coroutines are stopped first so
    /// only one timer is pending.
    /// </summary>
    public void UpaliLoader()
    {
        StopCoroutine("Loader2");
        StopCoroutine("Loader");
        StartCoroutine("Loader");
    }

    /// <summary>
    /// Same as UpaliLoader with a 0.1 s delay.
    /// </summary>
    public void UpaliLoader2()
    {
        StopCoroutine("Loader");
        StopCoroutine("Loader2");
        StartCoroutine("Loader2");
    }

    IEnumerator Loader2()
    {
        yield return new WaitForSeconds(0.1f);

        Android_Simple_Funkcija("UpaliLoader");
    }

    IEnumerator Loader()
    {
        yield return new WaitForSeconds(0.5f);

        Android_Simple_Funkcija("UpaliLoader");
    }

    /// <summary>
    /// Cancels any pending show before hiding. Without the stop, a timer still running could show
    /// the loader after this call.
    /// </summary>
    public void UgasiLoader()
    {
        StopCoroutine("Loader2");
        StopCoroutine("Loader");

        Android_Simple_Funkcija("UgasiLoader");
    }

    /// <summary>
    /// Frees unused assets and subtracts one from the rate counter before opening the picker, so
    /// returning from it does not count toward the rate prompt.
    /// </summary>
    public void OdaberiSliku()
    {
        Resources.UnloadUnusedAssets();
        Debug.Log("kk oces bre vise");
        broj_rate_a--;
        Android_Simple_Funkcija("OdaberiSliku");
    }

    /// <summary>
    /// Gets the current activity from UnityPlayer and calls a public instance method by name with
    /// no arguments. The using blocks release both Java references after every call. The method
    /// name must exactly match a public method on the activity.
    /// </summary>
    public void Android_Simple_Funkcija(string funkcija)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(funkcija);
            }
        }
    }

    /// <summary>
    /// One-string variant; the argument is passed as a Java String.
    /// </summary>
    public void Android_Funkcija_String(string ime_funkcije, string parametar)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(ime_funkcije, parametar);
            }
        }
    }

    /// <summary>
    /// One-int variant; the C# int reaches Java as an int.
    /// </summary>
    public void Android_Funkcija_Int(string ime_funkcije, int parametar)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(ime_funkcije, parametar);
            }
        }
    }

    /// <summary>
    /// Two-string variant, used by Share_uj_sliku.
    /// </summary>
    public void Android_Funkcija_Dva_String_Parametra(string ime_funkcije, string prvi_parametar, string drugi_parametar)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(ime_funkcije, prvi_parametar, drugi_parametar);
            }
        }
    }

    /// <summary>
    /// The result of CheckTimeAfterFirstStart is discarded here. The first-launch time is written
    /// only when the key is missing, so it keeps the time of the very first launch.
    /// </summary>
    void OnEnable()
    {
        CheckTimeAfterFirstStart();

        if(!PlayerPrefs.HasKey("firstTimeEnterInApp"))
        {
            Debug.Log("<color=red>NEMA KLJUC firstTimeEnterInApp</color>");
            // Written with the current culture's format, which DateTime.Parse in
            // CheckTimeAfterFirstStart expects.
            PlayerPrefs.SetString("firstTimeEnterInApp", System.DateTime.Now.ToString());
        }

    }

    /// <summary>
    /// Passes the file path and the target package to the activity's share method.
    /// </summary>
    public void Share_uj_sliku(string putanja_fajla, string paket_kojim_se_share_uje)
    {
        Android_Funkcija_Dva_String_Parametra("Share_uj_sliku", putanja_fajla, paket_kojim_se_share_uje);
    }

    /// <summary>
    /// Asks the activity to refresh the system gallery for the saved file.
    /// </summary>
    public void OsveziGaleriju(string putanja_slike)
    {
        Android_Funkcija_String("OsveziGaleriju", putanja_slike);
    }

    /// <summary>
    /// Parses a '#'-separated message. The first token is a number and the rest are package names.
    /// Recognised packages fill first-row slots in order, and DefaultShare goes into the slot after
    /// the last one filled. Example: "3#A#B", where A is recognised and B is not, gives
    /// share_varijanta_prvi_red 4, brojac 1 and DefaultShare in slot 2. A non-numeric or empty
    /// first token throws FormatException.
    /// </summary>
    public void Instalirane_Aplikacije_Za_Prvi_Red(String s)
    {
        String[] instalirani_paketi = s.Split('#');

        int Koliko_paketa = instalirani_paketi.Length;

        // Limits the loop to indexes 1 to 3, so at most three packages are checked and later ones
        // are ignored.
        if(instalirani_paketi.Length  > 4)
        {
            Koliko_paketa = 4;
        }

        // The number is shifted by one and capped at 4. Example: "5" gives 6, which becomes 4; "0"
        // gives 1.
        Podesavanja.share_varijanta_prvi_red = System.Convert.ToInt32(instalirani_paketi[0]) + 1;

        if(Podesavanja.share_varijanta_prvi_red > 4)
        {
            Podesavanja.share_varijanta_prvi_red = 4;
        }

        // Number of recognised packages so far; it picks the slot for the next one and the slot
        // for the default button.
        int brojac = 0;

        for (int i = 1; i < Koliko_paketa; i++)
        {
            // This package always takes slot 1, overwriting anything placed there earlier, and
            // still advances brojac.
            if(instalirani_paketi[i] == "com.instagram.android")
            {
                if(varijanta_share_menija == 1)
                {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Instagram;
                }
                else
                {
                    Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Instagram;
                }

                brojac++;
            }
            else if(instalirani_paketi[i] == "com.facebook.katana")
            {
                if (varijanta_share_menija == 1)
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Facebook;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Facebook;
                    }
                }
                else
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Facebook;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Facebook;
                    }
                }

                brojac++;
            }
            else if(instalirani_paketi[i] == "com.twitter.android")
            {
                Podesavanja.ima_twitter = true;

                if (varijanta_share_menija == 1)
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_4 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }
                }
                else
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Twitter;
                    }
                }

                brojac++;
            }
            else if(instalirani_paketi[i] == "com.sina.weibo")
            {
                if (varijanta_share_menija == 1)
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_4 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }
                }
                else
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Weibo;
                    }
                }

                brojac++;
            }
            else if(instalirani_paketi[i] == "com.tencent.mm")
            {
                if (varijanta_share_menija == 1)
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_4 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }
                }
                else
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.Wechat;
                    }
                }

                brojac++;
            }
            else if(instalirani_paketi[i] == "com.vkontakte.android")
            {

                // The availability flag is set before and regardless of slot placement, as for the
                // earlier flagged package.
                Podesavanja.ima_vk = true;

                if (varijanta_share_menija == 1)
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_4 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }
                }
                else
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.VK;
                    }
                }

                brojac++;
            }
            else if(instalirani_paketi[i] == "ru.ok.android")
            {
                if (varijanta_share_menija == 1)
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_4 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }
                }
                else
                {
                    if (brojac == 0)
                    {
                        Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }

                    if (brojac == 1)
                    {
                        Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }

                    if (brojac == 2)
                    {
                        Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.OK;
                    }
                }

                brojac++;
            }
        }

        Debug.Log("brojac : " + brojac);

        // DefaultShare takes the first slot after the recognised buttons. Three recognised
        // packages, or more, put it in slot 4.
        if (brojac == 0)
        {
            Podesavanja.Dugme_Prvi_Red_1 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.DefaultShare;
        }
        else if(brojac == 1)
        {
            Podesavanja.Dugme_Prvi_Red_2 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.DefaultShare;
        }
        else if (brojac == 2)
        {
            Podesavanja.Dugme_Prvi_Red_3 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.DefaultShare;
        }
        else
        {
            Podesavanja.Dugme_Prvi_Red_4 = Podesavanja.Vrsta_Dugmeta_Prvi_Red.DefaultShare;
        }
    }

    /// <summary>
    /// Like the other wrappers, this only works if the activity has a public method with exactly
    /// this name.
    /// </summary>
    public void CalldoradoSettings()
	{
		Debug.Log("Upali Calldorado Settings");

		Android_Simple_Funkcija("CalldoradoSettings");
	}

    public void LikeUsOnFacebook()
    {
        Debug.Log("Upali Like Us On Facebook");
        Android_Simple_Funkcija("LikeUsOnFacebook");
    }

    /*
            ova 2 stringa za interstitial
    */
    public static string putanjaDoLogoaInterstitial = string.Empty;
    /// <summary>
    /// The text fields are filled from the loaded interstitial ad by the Podesi*Interstitial
    /// setters. The call-to-action keeps its fixed English default until a loaded ad supplies its
    /// own text.
    /// </summary>
    public static string putanjaDoBigImageInterstitial = string.Empty;

    public static string adtitleFaceInterstitial = string.Empty;
    public static string adDescriptionInterstitial = string.Empty;
    public static string adCalltoActionFaceInterstitial = "Install now";
    public static string adAdChoiceUrlInterstitial = string.Empty;

    /// <summary>
    /// Initialises the SDK with the app id before either request, because both loaders depend on
    /// it.
    /// </summary>
    private void InicijalizujNativeSve()
    {        
        Debug.Log("&&&&&&&&&&&&& InitAdMobNativeAd: &&&&&&&&&&&&&&");

        string appId = "ca-app-pub-XXXXXXXXXXXXXXXX~XXXXXXXXXX";

        // Initialize the Google Mobile Ads SDK.
        MobileAds.Initialize(appId);

        RequestNativeInterstitialFullscreenAd();
        RequestNativeBubbleAd();
    }

    /// <summary>
    /// Load and failure callbacks only set flags; Update handles them here on the main thread,
    /// where textures, Invoke and SendMessage can be used. Each flag is cleared before it is
    /// handled, so one callback is processed once.
    /// </summary>
    private void Update()
    {
        // A failed bubble load is retried after 3 s. UcitajNoviBubbleAd hides the current native
        // ad first, then sends a new request.
        if (nativeBubbleAdFailed)
        {
            nativeBubbleAdFailed = false;
            Invoke("UcitajNoviBubbleAd", 3.0f);
        }

        // A failed interstitial load is retried after 3 s. The request hides the native
        // interstitial before loading.
        if (nativeInterstitialFullscreenAdFailed)
        {
            nativeInterstitialFullscreenAdFailed = false;
            Invoke("RequestNativeInterstitialFullscreenAd", 3.0f);
        }

        // The icon is preferred as the bubble image, then the first large image. With neither, the
        // ad is reported as missing. The texts are copied into NativeAdKontroler before the show
        // or hide call, so the shown view reads the new values.
        if (nativeBubbleAdLoaded)
        {
            nativeBubbleAdLoaded = false;
            textureNativeBubble = null;

            List<Texture2D> img_temp_list = nativeBubbleAd.GetImageTextures();

            // GetIconTexture is wrapped in try, so an exception leaves the texture null and falls
            // through to the image list.
            try
            {
                textureNativeBubble = nativeBubbleAd.GetIconTexture();
            }
            catch (Exception)
            {
                textureNativeBubble = null;
            }


            PodesiAdTitle(nativeBubbleAd.GetHeadlineText());
            PodesiCallToAction(nativeBubbleAd.GetCallToActionText());
            PodesiAdBody(nativeBubbleAd.GetBodyText());

            // The implicit Unity bool is false for null or destroyed textures, so
            // !textureNativeBubble means no usable icon.
            if (!textureNativeBubble && img_temp_list.Count > 0)
			{                
				textureNativeBubble = img_temp_list[0];

				UcitanNativeAd("ima");
			}
			else if(textureNativeBubble)
            {
                UcitanNativeAd("ima");
            }
            else
            {
                UcitanNativeAd("nema");
            }
        }

        // The image is chosen in this order. With no icon and two or more images, image 0 is the
        // logo, image 1 is the large image and the big-image flag is set. With no icon and one
        // image, that image fills both without setting the flag. With an icon and at least one
        // image, image 0 is the large image and the flag is set. With no images, the ad is
        // reported as missing.
        if (nativeInterstitialFullscreenAdLoaded)
        {
            nativeInterstitialFullscreenAdLoaded = false;
            logoNativeInterstitialFullscreen = null;

            List<Texture2D> img_temp_list = nativeInterstitialFullscreenAd.GetImageTextures();

            try
            {
                logoNativeInterstitialFullscreen = nativeInterstitialFullscreenAd.GetIconTexture();
            }
            catch (Exception)
            {
                logoNativeInterstitialFullscreen = null;
            }

            PodesiAdTitleInterstitial(nativeInterstitialFullscreenAd.GetHeadlineText());
            PodesiCallToActionInterstitial(nativeInterstitialFullscreenAd.GetCallToActionText());
            PodesiDescriptionInterstitial(nativeInterstitialFullscreenAd.GetBodyText());

            if (!logoNativeInterstitialFullscreen && img_temp_list.Count > 1)
			{
				logoNativeInterstitialFullscreen = img_temp_list[0];
				textureNativeInterstitialFullscreen = img_temp_list[1];
                OglasJeSaVelikuSliku("da");
				UcitanNativeAdZaInterstitial("ima");
			}
			else if (!logoNativeInterstitialFullscreen && img_temp_list.Count > 0)
			{
				logoNativeInterstitialFullscreen = img_temp_list[0];
				textureNativeInterstitialFullscreen = img_temp_list[0];
				UcitanNativeAdZaInterstitial("ima");
			}
            else if(img_temp_list.Count > 0)
            {
                textureNativeInterstitialFullscreen = img_temp_list[0];
                OglasJeSaVelikuSliku("da");
                UcitanNativeAdZaInterstitial("ima");
            }
            else
            {
                Debug.Log("NEMA SLIKE DIALOG");
                UcitanNativeAdZaInterstitial("nema");
            }
        }
    }

    // NATIVE
    private void RequestNativeInterstitialFullscreenAd()
    {
        // Dispose of a pre-existing UnifiedNativeAd if present.
        if (nativeInterstitialFullscreenAd != null)
        {
            // The previous ad is destroyed before the field is replaced by the next load callback.
            nativeInterstitialFullscreenAd.Destroy();
        }

        // Until the new ad arrives, the interstitial counts as unavailable and its view is hidden.
        UcitanNativeAdZaInterstitial("nema");

        // A new loader is built on every request and stored in the field. The same test-device
        // list is attached to each request.
        adLoaderNativeInterstitialFullscreen = new AdLoader.Builder(nativeInterstitialId)
        .ForUnifiedNativeAd()
        .Build();

        adLoaderNativeInterstitialFullscreen.OnUnifiedNativeAdLoaded += HandleUnifiedNativeInterstitialFullscreenAdLoaded;
        adLoaderNativeInterstitialFullscreen.OnAdFailedToLoad += HandleUnifiedNativeInterstitialFullscreenAdFailed;
        adLoaderNativeInterstitialFullscreen.LoadAd(new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1")
                                                                            .AddTestDevice("TEST_DEVICE_ID_2")
                                                                            .AddTestDevice("TEST_DEVICE_ID_3")
                                                                            .Build());
    }

    /// <summary>
    /// Runs as an SDK callback; only the ad reference and the flag are set, and Update does the
    /// rest.
    /// </summary>
    private void HandleUnifiedNativeInterstitialFullscreenAdLoaded(object sender, UnifiedNativeAdEventArgs args)
    {
        MonoBehaviour.print("Unified Native ad loaded.");
        nativeInterstitialFullscreenAd = args.nativeAd;
        nativeInterstitialFullscreenAdLoaded = true;
    }

    /// <summary>
    /// Only sets the flag; Update schedules the retry.
    /// </summary>
    private void HandleUnifiedNativeInterstitialFullscreenAdFailed(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("Native ad failed to load: " + args.Message);
        nativeInterstitialFullscreenAdFailed = true;
    }

    /// <summary>
    /// The register helpers bind scene objects to the ad's assets so the SDK can handle them. They
    /// dereference the current ad, so they must only be called after a load.
    /// </summary>
    private bool RegisterCTANativeInterstitialFullscreenAd(GameObject cta)
    {
        return nativeInterstitialFullscreenAd.RegisterCallToActionGameObject(cta);
    }

    private bool RegisterIconNativeInterstitialFullscreenAd(GameObject ico)
    {
        return nativeInterstitialFullscreenAd.RegisterIconImageGameObject(ico);
    }

    private bool RegisterHeadlineNativeInterstitialFullscreenAd(GameObject text)
    {
        return nativeInterstitialFullscreenAd.RegisterHeadlineTextGameObject(text);
    }

    private bool RegisterBodyTextNativeInterstitialFullscreenAd(GameObject text)
    {
        return nativeInterstitialFullscreenAd.RegisterBodyTextGameObject(text);
    }

    /// <summary>
    /// Wraps the single image object in the list that RegisterImageGameObjects takes; the call
    /// returns nothing to check.
    /// </summary>
    private void RegisterImageNativeInterstitialFullscreenAd(GameObject img)
    {
        List<GameObject> slike = new List<GameObject>();
        slike.Add(img);
        nativeInterstitialFullscreenAd.RegisterImageGameObjects(slike);
    }

    private bool RegisterAdChoiceButtonNativeInterstitialFullscreenAd(GameObject obj)
    {
        return nativeInterstitialFullscreenAd.RegisterAdChoicesLogoGameObject(obj);
    }

    /// <summary>
    /// The &amp;&amp; chain stops at the first registration that returns false, so the remaining
    /// assets stay unregistered. The image is registered only after the other five succeed, and its
    /// result is not part of the returned value.
    /// </summary>
    public bool RegisterAssetsNativeInterstitialFullscreen(GameObject ctaButton, GameObject icon, GameObject headline, GameObject body, GameObject image, GameObject adchoiceBtn)
    {
        if (RegisterCTANativeInterstitialFullscreenAd(ctaButton)
            && RegisterIconNativeInterstitialFullscreenAd(icon)
            && RegisterHeadlineNativeInterstitialFullscreenAd(headline)
            && RegisterBodyTextNativeInterstitialFullscreenAd(body)
            && RegisterAdChoiceButtonNativeInterstitialFullscreenAd(adchoiceBtn)
            )
        {
            RegisterImageNativeInterstitialFullscreenAd(image);

            Debug.Log("****************** PROSO REGISTRACIJU NATIVE INTERSTITIAL FULLSCREEN *******************");

            return true;
        }
        Debug.Log("****************** FAIL REGISTRACIJE NATIVE INTERSTITIAL FULLSCREEN *******************");
        return false;
    }

    /// <summary>
    /// Hides the current native ad and clears its loaded flag, then requests a new bubble ad.
    /// </summary>
    public void UcitajNoviBubbleAd()
    {
        UcitanNativeAd("nema");
        RequestNativeBubbleAd();
    }

    /// <summary>
    /// Same request pattern as the interstitial, with the second ad unit. It does not hide anything
    /// itself; UcitajNoviBubbleAd does that.
    /// </summary>
    private void RequestNativeBubbleAd()
    {
        // Dispose of a pre-existing UnifiedNativeAd if present.
        if (nativeBubbleAd != null)
        {
            nativeBubbleAd.Destroy();
        }

        adLoaderBubble = new AdLoader.Builder(nativeAdvancedId)
        .ForUnifiedNativeAd()            
        .Build();
        
        adLoaderBubble.OnUnifiedNativeAdLoaded += HandleUnifiedNativeBubbleAdLoaded;
        adLoaderBubble.OnAdFailedToLoad += HandleUnifiedNativeBubbleAdFailed;
        adLoaderBubble.LoadAd(new AdRequest.Builder().AddTestDevice("TEST_DEVICE_ID_1").AddTestDevice("TEST_DEVICE_ID_2").AddTestDevice("TEST_DEVICE_ID_3").Build());
    }

    /// <summary>
    /// Stores the ad and sets the flag; the texture and text handling waits for the next Update.
    /// </summary>
    private void HandleUnifiedNativeBubbleAdLoaded(object sender, UnifiedNativeAdEventArgs args)
    {
        MonoBehaviour.print("Unified Native ad loaded.");
        nativeBubbleAd = args.nativeAd;
        nativeBubbleAdLoaded = true;
    }

    private void HandleUnifiedNativeBubbleAdFailed(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("Native ad failed to load: " + args.Message);
        nativeBubbleAdFailed = true;
    }

    /// <summary>
    /// These wrappers dereference nativeBubbleAd and pass on the SDK's registration result.
    /// </summary>
    private bool RegisterCTANativeBubble(GameObject cta)
    {
        return nativeBubbleAd.RegisterCallToActionGameObject(cta);
    }

    private bool RegisterIconNativeBubble(GameObject ico)
    {
        return nativeBubbleAd.RegisterIconImageGameObject(ico);
    }

    private bool RegisterHeadlineNativeBubble(GameObject text)
    {
        return nativeBubbleAd.RegisterHeadlineTextGameObject(text);
    }


    private bool RegisterBodyTextNativeBubble(GameObject text)
    {
        return nativeBubbleAd.RegisterBodyTextGameObject(text);
    }

    private bool RegisterAdChoiceButtonNativeBubble(GameObject obj)
    {
        return nativeBubbleAd.RegisterAdChoicesLogoGameObject(obj);
    }

    /// <summary>
    /// The body text is optional. A null or destroyed body object means only the AdChoices,
    /// call-to-action, icon and headline objects are registered; otherwise the body is registered
    /// as well. In both cases the chain stops at the first failure and returns false.
    /// </summary>
    public bool RegisterAssetsNativeBubble(GameObject ctaButton, GameObject icon, GameObject headline, GameObject body, GameObject adchoiceBtn)
    {
        if (!body)
        {
            if (RegisterAdChoiceButtonNativeBubble(adchoiceBtn)
                && RegisterCTANativeBubble(ctaButton)
                && RegisterIconNativeBubble(icon)
                && RegisterHeadlineNativeBubble(headline)
                )
            {
                Debug.Log("****************** PROSO REGISTRACIJU BUBBLE NATIVE 1 *******************");
                return true;
            }
            Debug.Log("****************** FAIL REGISTRACIJE BUBBLE NATIVE 1 *******************");
            return false;
        }
        else
        {
            if (RegisterAdChoiceButtonNativeBubble(adchoiceBtn)
                && RegisterCTANativeBubble(ctaButton)
                && RegisterIconNativeBubble(icon)
                && RegisterHeadlineNativeBubble(headline)
                && RegisterBodyTextNativeBubble(body)
                )
            {
                Debug.Log("****************** PROSO REGISTRACIJU BUBBLE NATIVE 2 *******************");
                return true;
            }
            Debug.Log("****************** FAIL REGISTRACIJE BUBBLE NATIVE 2 *******************");
            return false;
        }
    }


    /// <summary>
    /// Skipped for pro users. Otherwise the delayed check is restarted, so quick repeated calls end
    /// in a single check.
    /// </summary>
    public void ProveriNative(string s)
    {
        if (PlayerPrefs.GetInt("kupljeno_pro", 0) == 1)
        {
            return;
        }

        StopCoroutine("ProveriNativeSaZadrskom");
        StartCoroutine("ProveriNativeSaZadrskom");
    }

    /// <summary>
    /// After 0.1 s, the native ad is shown again if one is marked as loaded. The collider on child
    /// 3 of the start screen is enabled on both paths, so it depends on that child order.
    /// </summary>
    IEnumerator ProveriNativeSaZadrskom()
    {
        yield return new WaitForSeconds(0.1f);

        if (NativeAdKontroler.ad_loaded)
        {
            Debug.Log("<color=red>NativeAd:</color> Komunikacija : ProveriNativeSaZadrskom UcitanNativeAd :");
            UcitanNativeAd("ima");
        }
        else
        {
            Debug.Log("<color=red>NativeAd:</color> Komunikacija : ProveriNativeSaZadrskom NIJE UcitanNativeAd :");
        }

        PocetniEkran.transform.GetChild(3).transform.GetComponent<BoxCollider>().enabled = true;
    }

    /// <summary>
    /// "ima" marks an ad as loaded, then shows it unless a native interstitial or the continue
    /// screen is active. When blocked, ad_loaded stays true so ProveriNative can show it later. Any
    /// other argument clears the flag and hides the ad.
    /// </summary>
    public void UcitanNativeAd(String arg)
    {
        if (arg == "ima")
        {
            NativeAdKontroler.ad_loaded = true;

            Debug.Log("<color=red>NativeAd:</color> Komunikacija : Native Ad Ukljuci :");

            if (NativeInterstitialController.aktivan)
            {
                Debug.Log("<color=red>NativeAd:</color> Komunikacija : Native Ad ne ukljucuje NativeInterstitialController.aktivan :");
                return;
            }

            if (GameObject.Find("ContinueEkran") != null && GameObject.Find("ContinueEkran").activeInHierarchy)
            {
                Debug.Log("<color=red>NativeAd:</color> Komunikacija : Native Ad ne ukljucuje aktivan Continue :");
                return;
            }

            if (GameObject.Find("NativeAd") != null)
            {
                Debug.Log("<color=red>NativeAd:</color> Komunikacija : Ukljucuje Native Ad :");
                GameObject.Find("NativeAd").SendMessage("Ukljuci", string.Empty, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            Debug.Log("<color=red>NativeAd:</color> Komunikacija : Native Ad nema -> Iskljuci :");

            NativeAdKontroler.ad_loaded = false;
            
            if (GameObject.Find("NativeAd") != null)
            {
                GameObject.Find("NativeAd").SendMessage("Iskljuci", string.Empty, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    /// <summary>
    /// Setters that copy the bubble ad texts into NativeAdKontroler's static fields for the ad view
    /// to read.
    /// </summary>
    public void PodesiAdTitle(String arg)
    {
        NativeAdKontroler.title_text_str = arg;
    }

    public void PodesiCallToAction(String arg)
    {
        NativeAdKontroler.calltoaction_text_str = arg;
    }

    public void PodesiAdBody(String arg)
    {
        NativeAdKontroler.ad_text_str = arg;
    }

    public void PodesiAdChoiceUrl(String arg)
    {
        NativeAdKontroler.ad_choises_url = arg;
    }

    /// <summary>
    /// Hides the current ad and starts loading a new bubble ad; it becomes visible again once
    /// Update handles the load.
    /// </summary>
    public void OsveziNativeAd()
    {
        Debug.Log("<color=red>NativeAd:</color> Komunikacija : OsveziNativeAd :");

        UcitanNativeAd("nema");
        UcitajNoviBubbleAd();
    }

    /// <summary>
    /// "ima" only sets the availability flag; showing the ad is left to PustiNativeInterstitial.
    /// Any other argument clears the flag and hides the interstitial object if it is active.
    /// </summary>
    public void UcitanNativeAdZaInterstitial(String arg)
    {
        if (arg == "ima")
        {
            imaNativeAdInterstitial = true;
        }
        else
        {
            imaNativeAdInterstitial = false;

            if (GameObject.Find("NativeInterstitial") != null)
            {
                GameObject.Find("NativeInterstitial").SendMessage("Iskljuci", string.Empty, SendMessageOptions.DontRequireReceiver);
            }           
        }
    }

    /// <summary>
    /// Setters for the static interstitial texts, called from Update after each load.
    /// </summary>
    public void PodesiDescriptionInterstitial(String arg)
    {
        Komunikacija.adDescriptionInterstitial = arg;
    }

    public void PodesiAdTitleInterstitial(String arg)
    {
        Komunikacija.adtitleFaceInterstitial = arg;
    }

    public void PodesiCallToActionInterstitial(String arg)
    {
        Komunikacija.adCalltoActionFaceInterstitial = arg;
    }

    public void PodesiAdChoiceUrlInterstitial(String arg)
    {
        Komunikacija.adAdChoiceUrlInterstitial = arg;
    }

    /// <summary>
    /// The interstitial can be shown only while both flags are true; see
    /// ProveriDaLiMozeNativeInterstitial.
    /// </summary>
    public static bool imaNativeAdInterstitial = false;
    public static bool imaVelikuSlikuNativeInterstitial = false;
    /// <summary>
    /// The argument is ignored; this only ever sets the flag to true.
    /// </summary>
    public void OglasJeSaVelikuSliku(String arg)
    {
        Komunikacija.imaVelikuSlikuNativeInterstitial = true;
    }

    /// <summary>
    /// True only when an interstitial is loaded and has a large image. For example, an ad with no
    /// icon and a single image does not set the big-image flag in Update.
    /// </summary>
    public bool ProveriDaLiMozeNativeInterstitial()
    {
        if(imaNativeAdInterstitial && imaVelikuSlikuNativeInterstitial)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Both flags are cleared before the new request. The request method itself clears only the
    /// availability flag.
    /// </summary>
    public void RefreshNativeInterstitial()
    {
        Komunikacija.imaVelikuSlikuNativeInterstitial = false;
        Komunikacija.imaNativeAdInterstitial = false;

        RequestNativeInterstitialFullscreenAd();
    }

    // NATIVE END

    // DUGMICI

    public void Instalirane_Aplikacije_Za_Drugi_Red(String s)
    {
        // Second-row version of the parser. Unlike the first row, every package token is checked
        // and the leading number is shifted by one without a cap. Example: "0#A#B#C", where all
        // three are recognised, gives share_varijanta_drugi_red 1 and default_dugme in slot 4. A
        // non-numeric first token throws FormatException.
        String[] instalirani_paketi = s.Split('#');

        Podesavanja.share_varijanta_drugi_red = System.Convert.ToInt32(instalirani_paketi[0]) + 1;

        int brojac = 0;
        for (int i = 1; i < instalirani_paketi.Length; i++)
        {
            // This package always takes slot 1 and advances brojac, the same as the first package
            // handled in the first-row parser.
            if (instalirani_paketi[i] == "com.facebook.orca")
            {
                Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_facebook_mess;

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.viber.voip")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_viber;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_viber;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.dropbox.android")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_dropbox;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_dropbox;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_dropbox;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.skype.raider")
            {

                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_skype;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_skype;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_skype;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_skype;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.google.android.talk")
            {

                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gtalk;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gtalk;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gtalk;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gtalk;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.whatsapp")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_whatsapp;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_whatsapp;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_whatsapp;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_whatsapp;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.google.android.apps.plus")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsplus;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsplus;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsplus;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsplus;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.tumblr")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tumblr;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tumblr;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tumblr;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tumblr;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "jp.naver.line.android")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_line;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_line;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_line;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_line;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.tencent.mm")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.google.android.apps.messaging")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsmessenger;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsmessenger;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsmessenger;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_gappsmessenger;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.kakao.talk")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kakaotalk;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kakaotalk;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kakaotalk;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kakaotalk;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "kik.android")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kik;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kik;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kik;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_kik;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.snapchat.android")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_snapchat;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_snapchat;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_snapchat;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_snapchat;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.linecorp.conference")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_lineconference;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_lineconference;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_lineconference;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_lineconference;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.bbm")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_bbm;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_bbm;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_bbm;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_bbm;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.sgiggle.production")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_sgiggle;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_sgiggle;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_sgiggle;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_sgiggle;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.chopchat.mobile")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_chopchat;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_chopchat;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_chopchat;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_chopchat;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.renren.xiaonei.android")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_renren;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_renren;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_renren;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_renren;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.tencent.WBlog")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencentWB;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencentWB;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencentWB;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencentWB;
                }

                brojac++;
            }
            else if (instalirani_paketi[i] == "com.tencent.mobileqq")
            {
                if (brojac == 0)
                {
                    Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent_mobileqq;
                }
                if (brojac == 1)
                {
                    Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent_mobileqq;
                }
                if (brojac == 2)
                {
                    Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent_mobileqq;
                }
                if (brojac == 3)
                {
                    Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.ima_tencent_mobileqq;
                }

                brojac++;
            }
        }
        // The default button goes into the slot after the last recognised package, up to slot 5.
        // With five or more recognised packages, no default button is placed.
        if (brojac == 0)
        {
            Podesavanja.Dugme_Drugi_red_1 = Podesavanja.Vrsta_Dugmeta_Drugi_red.default_dugme;
        }
        if (brojac == 1)
        {
            Podesavanja.Dugme_Drugi_red_2 = Podesavanja.Vrsta_Dugmeta_Drugi_red.default_dugme;
        }
        if (brojac == 2)
        {
            Podesavanja.Dugme_Drugi_red_3 = Podesavanja.Vrsta_Dugmeta_Drugi_red.default_dugme;
        }
        if (brojac == 3)
        {
            Podesavanja.Dugme_Drugi_red_4 = Podesavanja.Vrsta_Dugmeta_Drugi_red.default_dugme;
        }
        if (brojac == 4)
        {
            Podesavanja.Dugme_Drugi_red_5 = Podesavanja.Vrsta_Dugmeta_Drugi_red.default_dugme;
        }
    }

    // DUGMIC END

}
