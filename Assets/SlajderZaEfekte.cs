/*
 * Drives the horizontal strip of effect buttons, where selecting a button by its 1-based index
 * either applies that effect or, if it is locked, starts an unlock flow through
 * Komunikacija.Sistem. The applied index is kept in PlayerPrefs under indeks_kliknutog_dugmeta and
 * re-applied on enable and on resume. A locked choice is parked under indeks_za_otkljucavanje
 * until a callback such as OgledanVideoPrebaciEfekat or NemaNet resolves it. After each selection
 * the marker is placed under the button first, then a strip target is derived from the marker's
 * new position and Update slides the strip there.
 */
using UnityEngine;

public class SlajderZaEfekte : MonoBehaviour {

    //Transforms
    public Transform kontrola_efekata;
    public Transform Selektovan_efekat;
    public Transform Parent_za_dugmice;
    public Transform Fade_Ime_Efekta;
    //Za move
    bool pustaVideo;
    /// <summary>
    /// True while Update is sliding the strip toward krajnja_lokalna_pozicija; only
    /// SetujPromenljiveZaSlajder sets it, and only when the distance to travel is nonzero.
    /// </summary>
    private bool mrdaj = false;
    private float startTime;
    private float journeyLength;
    private bool pocetak = true;
    private bool prviPut = true;
    Vector3 krajnja_lokalna_pozicija = new Vector3(0f, 0f, 0f);
    private float speed = 5f;
    public Transform skripta_za_slajder;
    /// <summary>
    /// Horizontal step per button used by the two scrolling cases in Postavi_parent_za_dugmice_.
    /// </summary>
    private float faktor = 1.2f;
    /// <summary>
    /// parametar_1 and parametar_2 are the strip's local x when the first or the last effect is
    /// chosen; parametar_3 and parametar_4 are the bases for the right and left scrolling cases.
    /// Start overwrites all of them for the current screen.
    /// </summary>
    private float parametar_1 = -2.2f;
    /// <summary>
    /// Depends on the effect count so the last button can be brought into view; with 10 effects
    /// this gives -1.2*10 + 4.15 = -7.85.
    /// </summary>
    private float parametar_2 = -1.2f * (Podesavanja.ukupan_broj_efekata) + 4.15f;
    private float parametar_3 = -3f;
    private float parametar_4 = -2.2f;
    /// <summary>
    /// World-space x limits for the selection marker; once the marker lies past either one, the
    /// strip is given a new target position.
    /// </summary>
    private float granica_1 = 1.30f, granica_2 = -0.9f;
    //Za tekstove
    public TextMesh[] tekstovi_ispod_efekata;
    //Odlucaj
    public GameObject[] katancici;
    public Sprite katancic_za_video, katancic_za_pare;

    //Dijalozi
    public GameObject DijalogBuyOrWatchVideo, DijalogNemaNet;
    //za share dijalog i normalni
    public GameObject ShareDijalog;

    //Offset parametar
    private float ofset_za_param_2 = 3f;

    /// <summary>
    /// Refreshes the lock icons before reselecting, then reselects the stored effect, or the child
    /// controller's first index when none is stored, which also repositions the marker and the
    /// strip.
    /// </summary>
    private void OnEnable()
    {
        //Setuj otkljucane zakljucane
        Setuj_Otkljucane_Zakljucane();

        if (pocetak)
        {
            Kliknuto_dugme(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta", transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrviIndeks()));
            pocetak = false;
        }
        else
        {
            Kliknuto_dugme(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta", transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrviIndeks()));
        }
    }

    void OnApplicationPause(bool paused)
    {
        // Only on resume: re-applies the stored selection so the effect, the marker and the strip
        // match the last choice.
        if (!paused)
        {
            Kliknuto_dugme(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta", transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrviIndeks()));
        }
    }

    //Za swipe
    public void KliknutoSledeceDugme(int plusminus)
    {
        int next = 0;

        // The stored value is 1-based, so 1 is subtracted before it goes to the controller;
        // whatever the controller returns is passed on to Kliknuto_dugme as a 1-based index.
        if (plusminus > 0)
        {
            next = transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiSledeciIndeks(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta", transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrviIndeks()) - 1);
        }
        else
        {
            next = transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrethodniIndeks(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta", transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrviIndeks()) - 1);
        }

        Kliknuto_dugme(next);
    }


    public void Kliknuto_dugme(int indeks_dugmeta_plus_1)
    {
        // An index of 0 is mapped to 1, so it picks the first button instead of reading
        // ZakljucaniEfekti at -1.
        if(indeks_dugmeta_plus_1 == 0)
        {
            indeks_dugmeta_plus_1 = 1;
        }

        //Proverava da li je zakljucan
        if (Podesavanja.ZakljucaniEfekti[indeks_dugmeta_plus_1 - 1])
        {
            //Zakljucan! 
            //1. pokazi video
            //Upamti da opet krenes od ovog efekta nakon sto se odgleda video
            PlayerPrefs.SetInt("indeks_za_otkljucavanje", indeks_dugmeta_plus_1);
            // The applied selection is left untouched on this path, so if the unlock fails,
            // NeodgledanVideoVratiEfekatNaPrethodni can fall back to it.
            PustiVideoReklamu();
        }
        else
        {
            // Persisted first, so later calls from OnEnable, resume or a swipe start from this
            // choice.
            PlayerPrefs.SetInt("indeks_kliknutog_dugmeta", indeks_dugmeta_plus_1);
            Zvuci.mZvuci.Pusti_Zvuk_2();
            kontrola_efekata.transform.GetComponent<kontrolaEfekata>().OdaberiEfekatPoIndeksu(indeks_dugmeta_plus_1);
            // The marker has to be placed before the strip: Postavi_parent_za_dugmice_ reads the
            // marker's world x to decide whether the strip must scroll.
            Postavi_selektovan_efekat_(indeks_dugmeta_plus_1);
            Postavi_parent_za_dugmice_(indeks_dugmeta_plus_1);
            if (Fade_Ime_Efekta.gameObject.activeInHierarchy)
            {
                Fade_Ime_Efekta.transform.GetComponent<FadeImeEfekta>().Pocni_Prikaz_Imena_Efekta();
            }
        }

    }

    void Postavi_selektovan_efekat_(int indeks_dugmeta_plus_1)
    {
        // Converts to the 0-based child index; the marker takes that button's x, sits 0.416 below
        // its y and keeps its own z.
        indeks_dugmeta_plus_1--;
        Selektovan_efekat.transform.localPosition = new Vector3(Parent_za_dugmice.GetChild(indeks_dugmeta_plus_1).transform.localPosition.x, Parent_za_dugmice.GetChild(indeks_dugmeta_plus_1).transform.localPosition.y - 0.416f, Selektovan_efekat.transform.localPosition.z);
    }

    /// <summary>
    /// Repositions the marker and the strip only, without the lock check, persisting, sound or
    /// effect change that Kliknuto_dugme performs.
    /// </summary>
    public void Plus_Minus_Postavljanje_Efekta(int indeks_dugmeta_plus_1)
    {
        Postavi_selektovan_efekat_(indeks_dugmeta_plus_1);
        Postavi_parent_za_dugmice_(indeks_dugmeta_plus_1);

        if (Fade_Ime_Efekta.gameObject.activeInHierarchy)
        {
            Fade_Ime_Efekta.transform.GetComponent<FadeImeEfekta>().Pocni_Prikaz_Imena_Efekta();
        }
    }

    void Postavi_parent_za_dugmice_(int indeks_dugmeta_plus_1)
    {
        // The button index is mapped through the child controller, and the returned value is what
        // gets compared with 1 and with the total effect count below.
        indeks_dugmeta_plus_1 = transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiIndeksEfekta(indeks_dugmeta_plus_1 - 1);

        // First effect: the strip goes to its left-most limit.
        if (indeks_dugmeta_plus_1 == 1)
        {
            krajnja_lokalna_pozicija = new Vector3(parametar_1, Parent_za_dugmice.transform.localPosition.y, Parent_za_dugmice.transform.localPosition.z);
            SetujPromenljiveZaSlajder(1);
            return;
        }

        // Last effect: the strip goes to the limit that depends on the effect count.
        if (indeks_dugmeta_plus_1 == (Podesavanja.ukupan_broj_efekata))
        {
            krajnja_lokalna_pozicija = new Vector3(parametar_2, Parent_za_dugmice.transform.localPosition.y, Parent_za_dugmice.transform.localPosition.z);
            SetujPromenljiveZaSlajder(2);
            return;
        }

        // Marker past the right limit: with parametar_3 = -3 and faktor = 1.2, index 6 gives a
        // target x of -3 - (6-4)*1.2 = -5.4.
        if (Selektovan_efekat.transform.position.x > granica_1)
        {
            krajnja_lokalna_pozicija = new Vector3(parametar_3 - (indeks_dugmeta_plus_1 - 4) * faktor, Parent_za_dugmice.transform.localPosition.y, Parent_za_dugmice.transform.localPosition.z);
            SetujPromenljiveZaSlajder(3);
            return;
        }

        // Marker past the left limit: with parametar_4 = -2.2, index 5 gives -2.2 - (5-2)*1.2 =
        // -5.8. If the marker lies between both limits, no case matches and the strip stays where
        // it is.
        if (Selektovan_efekat.transform.position.x < granica_2)
        {
            krajnja_lokalna_pozicija = new Vector3(parametar_4 - (indeks_dugmeta_plus_1 - 2) * faktor, Parent_za_dugmice.transform.localPosition.y, Parent_za_dugmice.transform.localPosition.z);
            SetujPromenljiveZaSlajder(4);
            return;
        }

    }

    private void SetujPromenljiveZaSlajder(int varijanta)
    {
        // Timing restarts now; a zero distance does not start a move.
        startTime = Time.time;
        journeyLength = Vector3.Distance(Parent_za_dugmice.transform.localPosition, krajnja_lokalna_pozicija);
        if (journeyLength != 0)
        {
            mrdaj = true;
        }
    }

    void Update()
    {

        if (mrdaj == true)
        {

            // Lerp starts from the current position rather than the start, so each frame closes a
            // growing share of the remaining gap and the motion eases out. For example, a 2.4-unit
            // move gives a fraction of 0.5/2.4 ≈ 0.21 after 0.1 s, and from 1 onwards Lerp lands
            // on the target.
            float distCovered = (Time.time - startTime) * speed;
            float fracJourney = distCovered / journeyLength;
            Parent_za_dugmice.transform.localPosition = Vector3.Lerp(Parent_za_dugmice.transform.localPosition, krajnja_lokalna_pozicija, fracJourney);

            // Only x is checked; within 0.05 the strip snaps exactly onto the target and the move
            // ends.
            if (Mathf.Abs(Parent_za_dugmice.transform.localPosition.x - krajnja_lokalna_pozicija.x) < 0.05f)
            {
                Parent_za_dugmice.transform.localPosition = krajnja_lokalna_pozicija;
                mrdaj = false;
            }
        }
    }

    private void Start()
    {
        // Height over width, so a 1080x2340 portrait screen gives about 2.17 and takes the tallest
        // branch.
        float omer_sirine_i_visine = (float)Screen.height / Screen.width;

        // Tall screens use fixed values and return early, skipping the aspect-ratio switch below.
        if (omer_sirine_i_visine > 1.8f)
        {
            if (omer_sirine_i_visine > 2f)
            {
                transform.localPosition = new Vector3(0.22f, -2.0f, -7.5f);
                transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                faktor = 1.2f;
                parametar_1 = -1.78f;
                parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 2.6f;
                parametar_3 = -3.35f;
                parametar_4 = -1.78f;
                granica_1 = 1.30f;
                granica_2 = -0.9f;
            }
            else
            {
                transform.localPosition = new Vector3(0.10f, -2.0f, -7.5f);
                transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                faktor = 1.2f;
                parametar_1 = -1.78f;
                parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 2.8f;
                parametar_3 = -3.2f;
                parametar_4 = -1.78f;
                granica_1 = 1.30f;
                granica_2 = -0.9f;
            }
            
            // The first and last strip positions become Slajder_I_Kliker's limits, so both must be
            // set before this call.
            skripta_za_slajder.GetComponent<Slajder_I_Kliker>().Setuj_Granice(parametar_1, parametar_2);
            Setuj_Tekstove();
            return;
        }

        #region MyRegion

        // A myAspectRatio value that matches no case keeps the field initialisers and the current
        // transform.
        switch (Podesavanja.myAspectRatio)
        {
            case Podesavanja.AspecRatio._9_16:
                    transform.localPosition = new Vector3(0.22f, -2.0f, -7.5f);
                    transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                    faktor = 1.2f;
                    parametar_1 = -2.216f;
                    parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 3.0f;
                    parametar_3 = -3.0f;
                    parametar_4 = -2.216f;
                    granica_1 = 1.30f;
                    granica_2 = -0.9f;
                break;
                case Podesavanja.AspecRatio._9_15:
                   transform.localPosition = new Vector3(0.02f, -2.36f, -7.5f);
                    transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                    faktor = 1.2f;
                    parametar_1 = -2.22f;
                    parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 3.35f;
                    parametar_3 = -2.65f;
                    parametar_4 = -2.22f;
                    granica_1 = 1.30f;
                    granica_2 = -0.9f;
                break;
                case Podesavanja.AspecRatio._10_16:
                    transform.localPosition = new Vector3(-0.05f, -2.6f, -7.5f);
                    transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                    faktor = 1.2f;
                    parametar_1 = -2.28f;
                    parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 3.55f;
                    parametar_3 = -2.45f;
                    parametar_4 = -2.28f;
                    granica_1 = 1.30f;
                    granica_2 = -0.9f;
                break;
                case Podesavanja.AspecRatio._10_15:
                    transform.localPosition = new Vector3(-0.05f, -2.6f, -7.5f);
                    transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                    faktor = 1.2f;
                    parametar_1 = -2.45f;
                    parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 3.75f;
                    parametar_3 = -2.25f;
                    parametar_4 = -2.45f;
                    granica_1 = 1.30f;
                    granica_2 = -0.9f;
                break;
                case Podesavanja.AspecRatio._3_4:
                    transform.localPosition = new Vector3(-0.05f, -2.6f, -7.5f);
                    transform.localScale = new Vector3(1.08f, 1.08f, 1f);
                    faktor = 1.2f;
                    parametar_1 = -2.85f;
                    parametar_2 = -1.2f * Podesavanja.ukupan_broj_efekata + 4.15f;
                    parametar_3 = -1.85f;
                    parametar_4 = -2.85f;
                    granica_1 = 1.30f;
                    granica_2 = -0.9f;
                break;
        }
        
        #endregion

        skripta_za_slajder.GetComponent<Slajder_I_Kliker>().Setuj_Granice(parametar_1, parametar_2);
        Setuj_Tekstove();
    }


    //Efekti
    public void Setuj_Tekstove()
    {
        // Fills labels up to the shorter of the two arrays; with 8 names and 10 labels only labels
        // 0 to 7 get text and the rest keep what they had.
        if (Podesavanja.imena_efekata.Length < tekstovi_ispod_efekata.Length)
        {
            for (int i = 0; i < Podesavanja.imena_efekata.Length; i++)
            {
                tekstovi_ispod_efekata[i].text = Podesavanja.imena_efekata[i];
            }
            return;
        }

        for (int i = 0; i < tekstovi_ispod_efekata.Length; i++)
        {
            tekstovi_ispod_efekata[i].text = Podesavanja.imena_efekata[i];
        }
    }


    //Da nadje sve one onemogucene 
    public void Setuj_Otkljucane_Zakljucane()
    {
        // katancici and ZakljucaniEfektiVideoReklamom are indexed with the same i, so each needs
        // at least as many entries as ZakljucaniEfekti; every lock icon is shown exactly when its
        // effect is locked.
        for (int i = 0; i < Podesavanja.ZakljucaniEfekti.Length; i++)
        {
            katancici[i].SetActive(Podesavanja.ZakljucaniEfekti[i]);

            // Effects unlockable by video get the video lock sprite and the others the purchase
            // sprite, each with its own offset on the button.
            if (Podesavanja.ZakljucaniEfektiVideoReklamom[i])
            {
                //Ovo je zadnja
                katancici[i].GetComponent<SpriteRenderer>().sprite = katancic_za_video;
                katancici[i].transform.localPosition = new Vector3(0.15771f, 0.40953f, 0f);
            }
            else
            {
                //Ovo je sa cekicom
                katancici[i].GetComponent<SpriteRenderer>().sprite = katancic_za_pare;
                katancici[i].transform.localPosition = new Vector3(0.4278f, 0.4696f, 0f);
            }
        }
    }

    private void PodigniDijalogBuyOrWatchVideo()
    {
        DijalogBuyOrWatchVideo.SetActive(true);
    }

    private void ProveriNetPaDiziDijalog()
    {
        ProveriNet();
    }

    public void PrebaciEfekatPosleKupovine()
    {
        // Reselects the parked index; if it is now unlocked it is applied, and if it is still
        // locked the unlock flow starts again.
        Kliknuto_dugme(PlayerPrefs.GetInt("indeks_za_otkljucavanje"));
    }


    private void PustiVideoReklamu()
    {      
        // OgledanVideoPrebaciEfekat checks this flag before unlocking anything.
        PlayerPrefs.SetInt("videoZaEfekte", 1);
        ProveriNet();
    }

    public void ProveriNet()
    {
        Komunikacija.Sistem.ProveriInternet();
    }
    public void NemaNet(string s)
    {
        // Falls back to the last applied selection, which the locked path never overwrote, then
        // shows the no-connection dialog; the string argument is not read.
        NeodgledanVideoVratiEfekatNaPrethodni("ccc");
        DijalogNemaNet.SetActive(true);
    }

    public void ImaNet(string s)
    {
        ProveriDostupnostVidea();
    }


    public void ProveriDostupnostVideaPreDijaloga()
    {
    }

    public void DostupanVideoPreDijaloga(string s)
    {
    }

    public void NedostupanVideoPreDijaloga(string s)
    {
    }

    public void ProveriDostupnostVidea()
    {
        Komunikacija.Sistem.ProveriDostupnostVidea();
    }

    public void NedostupanVideo(string s)
    {
        // The share dialog is offered while any share is still outstanding: Twitter or VK where
        // available, or the default share. Once all are done, the effect is recorded as
        // temporarily unlocked and passed on directly.
        if ((!PlayerPrefs.HasKey("shareovaoTwitter") && Podesavanja.ima_twitter) || (!PlayerPrefs.HasKey("shareovaoVK") && Podesavanja.ima_vk) || !PlayerPrefs.HasKey("shareovaoDefault"))
        {
            ShareDijalog.SetActive(true);
        }
        else
        {
            ZapamtiIndexZaPrivremenoOtkljucanEfekat();
            OgledanVideoPrebaciEfekat("sss");
        }
    }

    public void ZapamtiIndexZaPrivremenoOtkljucanEfekat()
    {
        // Loads the flag array sized to the effect count, marks the slot for the parked 1-based
        // index (index minus 1), and saves the array back.
        bool[] pomNiz = PlayerPrefsX.GetBoolArray("privremenoOtkljucani", false, Podesavanja.ZakljucaniEfekti.Length);
        pomNiz[PlayerPrefs.GetInt("indeks_za_otkljucavanje") - 1] = true;
        PlayerPrefsX.SetBoolArray("privremenoOtkljucani", pomNiz);
    }

    public void OtkljucanIzShareDijaloga()
    {
        // Goes through the same videoZaEfekte guard, so nothing is unlocked unless that flag is 1.
        OgledanVideoPrebaciEfekat("sss");
    }

    public void DostupanVideo(string s)
    {
        Komunikacija.Sistem.VideoReklama();
    }

    public void NemaVideoPrebaciEfekatAliNeOtkljucavaj(string s)
    {
        // Records the temporary unlock first, then follows the same path as a watched video.
        ZapamtiIndexZaPrivremenoOtkljucanEfekat();
        OgledanVideoPrebaciEfekat("sss");
    }

    public void OgledanVideoPrebaciEfekat(string s)
    {
        // Acts only when PustiVideoReklamu started the flow; it then unlocks the 0-based index,
        // refreshes the lock icons and selects the effect through the normal path.
        if(PlayerPrefs.GetInt("videoZaEfekte", 0) == 1)
        {
            Podesavanja.OtkljucajEfekat(PlayerPrefs.GetInt("indeks_za_otkljucavanje") - 1);
            Setuj_Otkljucane_Zakljucane();
            Kliknuto_dugme(PlayerPrefs.GetInt("indeks_za_otkljucavanje"));
        }
    }

    public void NeodgledanVideoVratiEfekatNaPrethodni(string s)
    {
        // Reverts to the stored selection, or to the controller's first index when none is stored.
        Kliknuto_dugme(PlayerPrefs.GetInt("indeks_kliknutog_dugmeta", transform.GetChild(0).GetComponent<kontrolerPoredjajEfekte>().VratiPrviIndeks()));
    }

}
