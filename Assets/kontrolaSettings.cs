/*
 * Drives the settings screen. On each activation it shows the Android layout, sets the app state
 * to Settings, and hides the object group of the screen the user came from, either camera or
 * device gallery. IskljuciSettings reverses this: it restores the matching app state, re-shows
 * that group and sends PovratakIzGalerije to the matching camera controller. Buttons are 3D
 * colliders hit by a ray from Camera.main. Update remembers the collider under the pointer on
 * press and acts only if the release hits that same collider, so sliding off a button cancels the
 * tap. Sound and watermark state are persisted in PlayerPrefs, and the public string-taking
 * methods hand network and video outcomes on to Sistem.
 */
using UnityEngine;
using Zvuci;
using UnityEngine.SceneManagement;
using static Komunikacija;

public class kontrolaSettings : MonoBehaviour
{



    /// <summary>
    /// Runs every time the settings object is activated, not just the first time, so the state and
    /// hidden groups are reset on each entry. The layout is set to the Android variant with no
    /// platform check.
    /// </summary>
    void OnEnable()
    {


        SettingsAndroid.SetActive(true);
        SettingsiOS.SetActive(false);

        Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.Settings;
        // Relies on Podesavanja.myUlazUSettings having been set before settings opened, because
        // that value picks which group gets hidden.
        UkljucujeSettings();
    }


    /// <summary>
    /// Two alternative layouts; within this class only SettingsAndroid is ever turned on.
    /// </summary>
    public GameObject SettingsAndroid;
    public GameObject SettingsiOS;

    /// <summary>
    /// Collider captured on press. A release counts as a tap only when it hits this same transform.
    /// It is cleared on every press, so a press on anything that is not a listed button leaves
    /// nothing armed.
    /// </summary>
    private Transform temp_transform;
    bool pustena_animacija_dugmeta = false;
    Transform transform_koji_se_animira;

    /// <summary>
    /// Objects of the camera screen and of the device-gallery screen. The set matching
    /// myUlazUSettings is hidden on entry and shown again on exit.
    /// </summary>
    public GameObject[] objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere;
    public GameObject[] objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja;
    /// <summary>
    /// Receivers of the PovratakIzGalerije message on exit, chosen by the same entry mode as the
    /// object groups.
    /// </summary>
    public GameObject kontrolerKamere;
    public GameObject kontrolerKamereZaSlikuIzGalerije;
    public GameObject Go_Pro_Dijalog;
    public GameObject DijalogNemaNet;


    public GameObject icon_sound_on;
    public GameObject icon_sound_off;
    public GameObject icon_sound_on_Android;
    public GameObject icon_sound_off_Android;


    public Transform dugme_back;
    public Transform dugme_go_pro;
    public Transform dugme_counter_timer;
    public Transform dugme_send_feedback;
    public Transform dugme_send_feedback_Android;
    public Transform dugme_rate_this_app;
    public Transform dugme_rate_this_app_Android;
    public Transform dugme_more_apps;
    public Transform dugme_more_apps_Android;
    public Transform dugme_sound;
    public Transform dugme_sound_Android;
    public Transform dugme_restore_purchase;
    public Transform dugme_calldorado_settings;
    public Transform dugme_like_us_on_fb;
    public Transform dugme_watchVideoToRemoveWatermark;
    public GameObject WatchVideoToRemoveWatermarkDialog;
    /// <summary>
    /// While this dialog is active in the hierarchy, Escape does not close settings.
    /// </summary>
    public GameObject Dijalog_Timer;





    /// <summary>
    /// The entry mode decides the restored app state, the group re-shown and the controller
    /// notified. Any value of myUlazUSettings other than ulazIzSlikanjaKamere takes the gallery
    /// branch. With DontRequireReceiver, no error is raised if the controller has no
    /// PovratakIzGalerije method.
    /// </summary>
    void IskljuciSettings()
    {
        if (Podesavanja.myUlazUSettings == Podesavanja.UlazUGaleriju.ulazIzSlikanjaKamere)
        {


            Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.Kamera;
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere.Length; i++)
            {
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere[i].SetActive(true);
            }
            kontrolerKamere.SendMessage("PovratakIzGalerije", SendMessageOptions.DontRequireReceiver);
        }
        else
        {


            Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.SlikaIzGalerije;
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja.Length; i++)
            {
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja[i].SetActive(true);
            }
            kontrolerKamereZaSlikuIzGalerije.SendMessage("PovratakIzGalerije", SendMessageOptions.DontRequireReceiver);
        }

        // Deactivates the parent rather than just this object, so the whole settings screen is
        // hidden. This object then becomes inactive in the hierarchy and its Update stops running.
        transform.parent.gameObject.SetActive(false);


    }

    /// <summary>
    /// Mirror of IskljuciSettings on entry. It hides the group that IskljuciSettings later
    /// re-enables, then refreshes the watermark button and sound icons from saved state.
    /// </summary>
    void UkljucujeSettings()
    {
        if (Podesavanja.myUlazUSettings == Podesavanja.UlazUGaleriju.ulazIzSlikanjaKamere)
        {
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere.Length; i++)
            {
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja.Length; i++)
            {
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja[i].SetActive(false);
            }
        }

        CheckWatermarkAvailability();
        CheckSound();
    }



    /// <summary>
    /// Only whether the key exists matters, not its value. If it exists, the button is hidden and
    /// its parent moves to y 0.745; if not, the button shows and the parent sits at y 0.015.
    /// </summary>
    void CheckWatermarkAvailability()
    {
        if (PlayerPrefs.HasKey("WatchedVideoToRemoveWatermark"))
        {
            dugme_watchVideoToRemoveWatermark.gameObject.SetActive(false);
            dugme_watchVideoToRemoveWatermark.parent.transform.localPosition = new Vector3(0, 0.745f, 0);
        }
        else
        {
            dugme_watchVideoToRemoveWatermark.gameObject.SetActive(true);
            dugme_watchVideoToRemoveWatermark.parent.transform.localPosition = new Vector3(0, 0.015f, 0);
        }
    }
    /// <summary>
    /// The default of 1 means that a missing videoZaEfekte key records nothing. The string argument
    /// is not read.
    /// </summary>
    public void VideoWatched(string s) // da li je pogledao video da
    {
        // ako je "videoZaEfekte" == 0, to znaci da je video bio za uklanjanje watermark-a

        if (PlayerPrefs.GetInt("videoZaEfekte", 1) == 0)  
        {
            // The key persists, so the button stays hidden now and on every later entry into
            // settings.
            PlayerPrefs.SetInt("WatchedVideoToRemoveWatermark", 1);
            CheckWatermarkAvailability();
        }

    }




    void Go_Pro()
    {
        Go_Pro_Dijalog.SetActive(true);
    }

    /// <summary>
    /// Shows the no-network dialog; the argument is ignored.
    /// </summary>
    public void NemaNet(string s)
    {
        DijalogNemaNet.SetActive(true);
    }
    /// <summary>
    /// Only forwards to Sistem.ProveriDostupnostVidea; the argument is ignored.
    /// </summary>
    public void ImaNet(string s)
    {


 
            Sistem.ProveriDostupnostVidea();



    }

    public void DostupanVideo(string s)
    {
        Sistem.VideoReklama();
    }
    /// <summary>
    /// Shows nothing itself; it passes a fixed name to Sistem.Android_Simple_Funkcija.
    /// </summary>
    public void NedostupanVideo(string s)
    {
        Sistem.Android_Simple_Funkcija("NedostupanVideoZaWatermark");
    }

    void Counter_Timer()
    {

        Dijalog_Timer.SetActive(true);
    }

    void Send_FeedBack()
    {
        Sistem.MailTo();
    }

    void Rate()
    {
        // Rateovao is stored as soon as the button is tapped, before and whatever Sistem.Rate
        // does.
        PlayerPrefs.SetInt("Rateovao", 1);
        Sistem.Rate();
    }
    void More_Apps()
    {
        Sistem.MoreApps();
    }



    /// <summary>
    /// Sets both the generic and the Android icon pairs, so whichever layout is visible matches
    /// Podesavanja.sound_on. In each pair exactly one icon ends up active.
    /// </summary>
    void CheckSound()
    {
        if (Podesavanja.sound_on == true)
        {


            icon_sound_on.SetActive(true);
            icon_sound_off.SetActive(false);
            icon_sound_on_Android.SetActive(true);
            icon_sound_off_Android.SetActive(false);
        }
        else
        {


            icon_sound_on.SetActive(false);
            icon_sound_off.SetActive(true);
            icon_sound_on_Android.SetActive(false);
            icon_sound_off_Android.SetActive(true);
        }
    }

    /// <summary>
    /// Flips Podesavanja.sound_on and persists it as 0 or 1 under the sound_on key, then sets the
    /// listener volume and redraws the icons. For example, if sound_on is true, SoundOff saves 0,
    /// the flag becomes false and the volume becomes 0.
    /// </summary>
    void ToggleSound()
    {




        if (Podesavanja.sound_on == true)
        {
            SoundOff();
        }
        else
        {
            SoundOn();
        }

        // Reads the flag after the flip, so the volume follows the new state.
        if (Podesavanja.sound_on == true)
        {

            AudioListener.volume = 1;
        }
        else
        {

            AudioListener.volume = 0;
        }
        CheckSound();
    }

    void SoundOn()
    {
        PlayerPrefs.SetInt("sound_on", 1);
        Podesavanja.sound_on = true;
    }

    void SoundOff()
    {
        PlayerPrefs.SetInt("sound_on", 0);
        Podesavanja.sound_on = false;
    }

    void CalldoradoSettings()
    {
        Sistem.CalldoradoSettings();
    }
    void LikeUsOnFacebook()
    {
        Sistem.LikeUsOnFacebook();
    }

    void Update()
    {
        // Escape acts like the back button unless the timer dialog is open.
        if (Input.GetKeyUp(KeyCode.Escape)) //back u settings menija
        {
            if (!Dijalog_Timer.activeInHierarchy)
            {
                IskljuciSettings();
            }
        }


        //MOUSE DOWN
        if (Input.GetMouseButtonDown(0))
        {
            // Cleared first, so a target from an earlier press can never fire on this release.
            temp_transform = null;
            Ray ray_0 = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            // If the ray hits nothing, or hits a collider not listed below, temp_transform stays
            // null and the release does nothing.
            if (Physics.Raycast(ray_0, out raycastHit))
            {
                if (raycastHit.transform == dugme_back)
                {
                    temp_transform = dugme_back;
                }
                if (raycastHit.transform == dugme_go_pro)
                {
                    temp_transform = dugme_go_pro;
                }
                if (raycastHit.transform == dugme_counter_timer)
                {
                    temp_transform = dugme_counter_timer;
                }
                if (raycastHit.transform == dugme_send_feedback)
                {
                    temp_transform = dugme_send_feedback;
                }
                if (raycastHit.transform == dugme_send_feedback_Android)
                {
                    temp_transform = dugme_send_feedback_Android;
                }
                if (raycastHit.transform == dugme_rate_this_app)
                {
                    temp_transform = dugme_rate_this_app;
                }
                if (raycastHit.transform == dugme_rate_this_app_Android)
                {
                    temp_transform = dugme_rate_this_app_Android;
                }
                if (raycastHit.transform == dugme_more_apps)
                {
                    temp_transform = dugme_more_apps;
                }
                if (raycastHit.transform == dugme_more_apps_Android)
                {
                    temp_transform = dugme_more_apps_Android;
                }
                if (raycastHit.transform == dugme_restore_purchase)
                {
                    temp_transform = dugme_restore_purchase;
                }
                if (raycastHit.transform == dugme_sound)
                {
                    temp_transform = dugme_sound;
                }
                if (raycastHit.transform == dugme_sound_Android)
                {
                    temp_transform = dugme_sound_Android;
                }
                if (raycastHit.transform == dugme_watchVideoToRemoveWatermark)
                {
                    temp_transform = dugme_watchVideoToRemoveWatermark;
                }
                if (raycastHit.transform == dugme_calldorado_settings)
                {
                    temp_transform = dugme_calldorado_settings;
                }
                if (raycastHit.transform == dugme_like_us_on_fb)
                {
                    temp_transform = dugme_like_us_on_fb;
                }

            }


        }
        //Mouse down


        //MOUSE UP
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray_0 = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            // Both conditions are required: pressing on one button and releasing on another, or
            // releasing over empty space, triggers no action.
            if (Physics.Raycast(ray_0, out raycastHit) && raycastHit.transform == temp_transform)
            {
                if (raycastHit.transform == dugme_back)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_back");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    IskljuciSettings();
                }
                if (raycastHit.transform == dugme_go_pro)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_go_pro");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Go_Pro();
                }
                if (raycastHit.transform == dugme_counter_timer)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_counter_timer");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Counter_Timer();
                }
                if (raycastHit.transform == dugme_send_feedback)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_send_feedback");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Send_FeedBack();
                }
                if (raycastHit.transform == dugme_send_feedback_Android)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_send_feedback");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Send_FeedBack();
                }
                if (raycastHit.transform == dugme_rate_this_app)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_rate_this_app");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Rate();
                }
                if (raycastHit.transform == dugme_rate_this_app_Android)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_rate_this_app");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    Rate();
                }
                if (raycastHit.transform == dugme_more_apps)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_more_apps");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    More_Apps();
                }
                if (raycastHit.transform == dugme_more_apps_Android)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_more_apps");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    More_Apps();
                }
                if (raycastHit.transform == dugme_restore_purchase)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_restore_purchase");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                }
                if (raycastHit.transform == dugme_sound)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_sound");
                    // ToggleSound runs before the click sound here, so turning sound off gives a
                    // silent click (volume 0) and turning it on gives an audible one.
                    ToggleSound();
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                }
                if (raycastHit.transform == dugme_sound_Android)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_sound");
                    ToggleSound();
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                }
                if (raycastHit.transform == dugme_watchVideoToRemoveWatermark)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_watchVideoToRemoveWatermark");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    // Only opens the dialog. The stored watermark flag is written in VideoWatched,
                    // not here.
                    WatchVideoToRemoveWatermarkDialog.SetActive(true);
                }
                if (raycastHit.transform == dugme_calldorado_settings)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_calldorado_settings");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    CalldoradoSettings();
                }
                if (raycastHit.transform == dugme_like_us_on_fb)
                {
                    Debug.Log("<color=yellow>Settings:</color> dugme_like_us_on_fb");
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    LikeUsOnFacebook();
                }

            }


        }
        //Mouse up

    }
}
