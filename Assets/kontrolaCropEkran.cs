/*
 * Lets the user move and scale an image loaded from a file path stored in PlayerPrefs before
 * cropping it. On enable it sizes the effects camera, loads and fits the image, and resets the
 * grid, title and crop button. Update then turns keys and touches into drags, pinches and button
 * taps. The fitted scale is kept as minimalna_skala, and the two _za_krajnju limits bound how far
 * the image may move; Proveri_Polozaj_i_Skalu enforces both after each drag, pinch or zoom. Crop
 * writes a scale coefficient to Podesavanja and hands off to kontrolaPocetniEkran, and Back
 * returns through the same object.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class kontrolaCropEkran : MonoBehaviour
{

    public Transform skripta_kontrola_efekata;
    public GameObject Za_Animaciju_Naslova;



    public GameObject grid;
    public Transform dugme_back, dugme_crop;
    Transform temp_transform;
    public Transform kolajder_za_sliku;
    /// <summary>
    /// True after a frame with a two-finger pinch on the image; Update uses it to tell a lifted
    /// finger or an ended pinch apart from a fresh single touch.
    /// </summary>
    bool pinch_prethodno;
    public Transform temp_parent;
    float stara_distanca; // OVO
    Vector3 stara_sredina_pincha = new Vector3(0, 0, 0);
    Vector3 trenutna_pozicija_misa = new Vector3(0, 0, 0);

    bool prst_dole, prst_gore;

    /// <summary>
    /// Offset from the touch point to the image centre at press time. It is subtracted while
    /// dragging, so the image keeps its grip point instead of jumping under the finger.
    /// </summary>
    float razlika_po_x;
    float razlika_po_y;
    /// <summary>
    /// Scale the image was last fitted to; a pinch that brings either axis down to it or below
    /// snaps the image back to it.
    /// </summary>
    Vector3 minimalna_skala = new Vector3(0, 0, 0);
    /// <summary>
    /// Half of how far the image extends beyond 10 units on each axis, used as a symmetric limit on
    /// its local position.
    /// </summary>
    float _za_krajnju_poz_po_x;
    float _za_krajnju_poz_po_y;

    public Transform skripta_pocetni_ekran;

    public Material finalalnaSlikaMat;
    public Transform SlikaPrava;
    public Camera KameraSaEfektima;
    
    public Transform dugme_zoom_in, dugme_zoom_out;

    /// <summary>
    /// The first call only activates the grid; if the grid is already visible, its effect is
    /// replayed instead.
    /// </summary>
    void PrikaziGrid() { if (!grid.activeInHierarchy) { grid.SetActive(true); } else { grid.GetComponent<kontrolaGrida>().Prikazi_Efekat(); } }


    void OnEnable()
    {
        // Must run before UcitajSliku, which sizes the image from the orthographicSize set here.
        Podesi_Kameru();

        if (skripta_kontrola_efekata.GetComponent<kontrolaEfekata>().ZakacenaSkripta())
        {
        }
        UcitajSliku();
        PrikaziGrid();

        Animacija_Naslova();

        // Resets the crop button to its normal look in case the screen was left while it showed as
        // pressed.
        Prst_Gore_Crop();
    }


    /// <summary>
    /// The title animation plays only when arriving from the photo camera screen; any other arrival
    /// finishes leftover animations and shows the static title at once.
    /// </summary>
    void Animacija_Naslova()
    {
        if (Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_crop)
        {
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();

            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovCrop, AnimacijeNaslova.Animacija.S_Leva);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovPhoto, AnimacijeNaslova.Animacija.Na_Desno);

            StartCoroutine(CekajKrajAnimacije());
        }
        else
        {
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            Za_Animaciju_Naslova.SetActive(true);
        }
    }



    /// <summary>
    /// Waits 0.83 seconds for the two title animations, then shows the static title and stops them.
    /// </summary>
    IEnumerator CekajKrajAnimacije()
    {
        yield return new WaitForSeconds(0.83f);
        Za_Animaciju_Naslova.SetActive(true);
        AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
    }



    /// <summary>
    /// Places the effects camera so its viewport is square in pixels for the listed aspect ratios.
    /// Other ratios keep the existing rect and only get orthographicSize 5, a view 10 units tall.
    /// For 1080×1920, visina = 840/1920 = 0.4375, so the rect starts at y 0.3675 with height
    /// 0.5625, which is 1080 pixels, equal to the width.
    /// </summary>
    void Podesi_Kameru()  // OVO
    {

        float y_kamere_u_odnosu_na_ekran = 0f;
        KameraSaEfektima.orthographicSize = 5f;
        float visina_kamere_vrednost_od_0_do_1 = 0.0f;
        float polozaj_kamere_x_u_odnosu_na_ekran_vrednost_od_0_do_1 = 0.0f;

        float x_kamere_u_odnosu_na_ekran = 1f;

        if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15 || Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
        {
            visina_kamere_vrednost_od_0_do_1 =
                (float)(Screen.height - Screen.width) / Screen.height;

            KameraSaEfektima.rect = new Rect(0f, visina_kamere_vrednost_od_0_do_1 - 0.07f + y_kamere_u_odnosu_na_ekran,
                                                        1f, 1f - visina_kamere_vrednost_od_0_do_1);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
        {
            // Here the height share is fixed at 5/8 of the screen, and the width is made equal to
            // it in pixels and centred. For 1536×2048 the width is 5/8 × 1.333 = 0.833 and the x
            // offset is 0.083, so both sides are 1280 pixels.
            visina_kamere_vrednost_od_0_do_1 = 3.0f / 8.0f;

            x_kamere_u_odnosu_na_ekran = (5.0f / 8.0f) * ((float)Screen.height / Screen.width);

            polozaj_kamere_x_u_odnosu_na_ekran_vrednost_od_0_do_1 = (1.0f - x_kamere_u_odnosu_na_ekran) / 2.0f;

            KameraSaEfektima.rect = new Rect(polozaj_kamere_x_u_odnosu_na_ekran_vrednost_od_0_do_1, visina_kamere_vrednost_od_0_do_1 - 0.07f, x_kamere_u_odnosu_na_ekran, 1f - visina_kamere_vrednost_od_0_do_1);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4) 
        {
            // Same centred square viewport as the _10_15 case.
            visina_kamere_vrednost_od_0_do_1 = 3.0f / 8.0f;

            x_kamere_u_odnosu_na_ekran = (5.0f / 8.0f) * ((float)Screen.height / Screen.width);

            polozaj_kamere_x_u_odnosu_na_ekran_vrednost_od_0_do_1 = (1.0f - x_kamere_u_odnosu_na_ekran) / 2.0f;

            KameraSaEfektima.rect = new Rect(polozaj_kamere_x_u_odnosu_na_ekran_vrednost_od_0_do_1, visina_kamere_vrednost_od_0_do_1 - 0.07f, x_kamere_u_odnosu_na_ekran, 1f - visina_kamere_vrednost_od_0_do_1);
        }
    }






    /// <summary>
    /// The crop button's child 0 holds its normal look and child 1 its pressed look; these two
    /// methods swap which one shows.
    /// </summary>
    void Prst_Dole_Crop() { dugme_crop.GetChild(0).gameObject.SetActive(false); dugme_crop.GetChild(1).gameObject.SetActive(true); }

    void Prst_Gore_Crop() { dugme_crop.GetChild(1).gameObject.SetActive(false); dugme_crop.GetChild(0).gameObject.SetActive(true); }

    void Update()
    {
        // Keys trigger the same actions as the on-screen buttons: Escape goes back, C crops, Space
        // clamps, Z zooms in and X zooms out.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_cropa_u_intent;
            Back();
        }

        if (Input.GetKeyUp(KeyCode.C))
        {
            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_cropa_u_kameru_za_sliku;
            Crop();
        }

        if (Input.GetKeyUp(KeyCode.Space)) { Proveri_Polozaj_i_Skalu(); }

        if (Input.GetKeyUp(KeyCode.Z)) { ZumirajSliku(); }

        if (Input.GetKeyUp(KeyCode.X)) { OdzumirajSliku(); }

        // A single touch with no pinch in progress is read through the mouse calls, which Unity
        // also raises for the first touch.
        if (Input.touchCount == 1 && pinch_prethodno == false)
        {

            stara_distanca = 0f; // OVO

            // The press records which object was hit, and the matching action runs only if the
            // release hits that same object. Pressing crop also shows its pressed look.
            if (Input.GetMouseButtonDown(0))
            {
                temp_transform = null;
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform == dugme_crop) { temp_transform = dugme_crop; prst_dole = false; Prst_Dole_Crop(); }
                    if (hit.transform == dugme_zoom_in) { temp_transform = dugme_zoom_in; }
                    if (hit.transform == dugme_zoom_out) { temp_transform = dugme_zoom_out; }
                    if (hit.transform == dugme_back) { temp_transform = dugme_back; }

                    // Touching the image starts a drag: the offset to its centre is stored and the
                    // grid is shown.
                    if (hit.transform == kolajder_za_sliku)
                    {
                        trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                        razlika_po_x = trenutna_pozicija_misa.x - SlikaPrava.transform.position.x;
                        razlika_po_y = trenutna_pozicija_misa.y - SlikaPrava.transform.position.y;

                        prst_dole = true;
                        PrikaziGrid();
                    }
                }
            }


            if (Input.GetMouseButtonUp(0))
            {
                // The crop button gets its normal look back on every release, whether or not the
                // tap completes.
                Prst_Gore_Crop();

                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    if (hit.transform == temp_transform)
                    {
                        if (temp_transform == dugme_crop)
                        {
                            Zvuci.mZvuci.Pusti_Zvuk_0();
                            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_cropa_u_kameru_za_sliku;
                            Crop();
                        }

                        if (hit.transform == dugme_back)
                        {
                            Zvuci.mZvuci.Pusti_Zvuk_0();
                            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_cropa_u_intent;
                            Back();
                        }

                        if (hit.transform == dugme_zoom_in) { Zvuci.mZvuci.Pusti_Zvuk_0(); ZumirajSliku(); }

                        if (hit.transform == dugme_zoom_out) { Zvuci.mZvuci.Pusti_Zvuk_0(); OdzumirajSliku(); }
                    }

                }


                // Ending a drag clamps the image back inside its allowed area.
                if (prst_dole) { Proveri_Polozaj_i_Skalu(); }
                prst_dole = false;
            }//PRST GORE//


            // While dragging, the image follows the touch in world space minus the stored offset
            // and keeps its z. No limit applies until the finger lifts.
            if (prst_dole)
            {
                trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                SlikaPrava.transform.position = new Vector3(trenutna_pozicija_misa.x - razlika_po_x,
                                                                                trenutna_pozicija_misa.y - razlika_po_y,
                                                                                        SlikaPrava.transform.position.z);
            }
        }


        else if (Input.touchCount == 0 && pinch_prethodno == true)  // OVO
        {
            pinch_prethodno = false;
            Proveri_Polozaj_i_Skalu();
        }


        else if (Input.touchCount == 1 && pinch_prethodno == true)  // OVO
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == kolajder_za_sliku)
                {
                    trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                    razlika_po_x = trenutna_pozicija_misa.x - SlikaPrava.transform.position.x;
                    razlika_po_y = trenutna_pozicija_misa.y - SlikaPrava.transform.position.y;

                    prst_dole = true;
                    pinch_prethodno = false;

                    Proveri_Polozaj_i_Skalu();
                }
            }

        }//PRST JE JEDAN I PREDHODNO JE BILO VISE PRSTIJU I ONI SU BILI U SLIKI//


        else if (Input.touchCount > 1) // OVO
        {

            Ray rayPrvogPrsta = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
            Ray raydrugogPrsta = Camera.main.ScreenPointToRay(Input.GetTouch(1).position);

            RaycastHit hitprvogPrsta, hitdrugogPrsta;

            if (Physics.Raycast(rayPrvogPrsta, out hitprvogPrsta) && Physics.Raycast(raydrugogPrsta, out hitdrugogPrsta))
            {
                if (hitprvogPrsta.transform == kolajder_za_sliku && hitdrugogPrsta.transform == kolajder_za_sliku)
                {
                    PrikaziGrid();

                    pinch_prethodno = true;


                    Touch touchZero = Input.GetTouch(0); //Prvi Prst
                    Touch touchOne = Input.GetTouch(1); //Drugi Prst

                    Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                    Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                    float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                    float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                    // Positive when the fingers move together, negative when they spread apart.
                    float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag; //Razlika izmedju prosle distance prstiju i sadasnje

                    // Each axis changes by 0.005 × its own scale per pixel of distance change, so
                    // the scale is multiplied by (1 − 0.005 × diff) and the aspect ratio is kept.
                    // Fingers spreading 20 pixels give diff −20 and grow the image by 10%. Nothing
                    // is clamped during the pinch; that happens when it ends.
                    float faktor_skaliranja_x = 0.005f * SlikaPrava.transform.localScale.x;
                    float faktor_skaliranja_y = 0.005f * SlikaPrava.transform.localScale.y;

                    SlikaPrava.transform.localScale = new Vector3(SlikaPrava.transform.localScale.x - (deltaMagnitudeDiff * faktor_skaliranja_x),
                                                                    SlikaPrava.transform.localScale.y - (deltaMagnitudeDiff * faktor_skaliranja_y),
                                                                                    SlikaPrava.transform.localScale.z);
                }             

            }
            
        }//PRST JE NULA I PO PROTOKLOM IMALI SMO VISE PRSTIJU//

    }//UPDATE//








    /// <summary>
    /// Snaps the scale back to minimalna_skala if either axis reached it or went below. It then
    /// clamps the local position so the image can move only by the part that overflows 10 units.
    /// For scale (14, 7), the x limit is (14 − 10) × 0.5 = 2 and the y limit is 0, so x stays in
    /// [−2, 2] and y becomes 0.
    /// </summary>
    public void Proveri_Polozaj_i_Skalu()
    {//SMANJENJE SLIKE//
        if (SlikaPrava.transform.localScale.x <= minimalna_skala.x || SlikaPrava.transform.localScale.y <= minimalna_skala.y)
        {
            SlikaPrava.transform.localScale = minimalna_skala;
        }

        if (SlikaPrava.transform.localScale.x > 10f) { _za_krajnju_poz_po_x = (SlikaPrava.transform.localScale.x - 10f) *0.5f; }
        else { _za_krajnju_poz_po_x = 0f;}
        if (SlikaPrava.transform.localScale.y > 10f) { _za_krajnju_poz_po_y = (SlikaPrava.transform.localScale.y - 10f) * 0.5f; }
        else { _za_krajnju_poz_po_y = 0f; }


        float x = SlikaPrava.transform.localPosition.x;
        float y = SlikaPrava.transform.localPosition.y;

        if (x < -_za_krajnju_poz_po_x) { x = -_za_krajnju_poz_po_x; }
        if (x > _za_krajnju_poz_po_x) { x = _za_krajnju_poz_po_x; }
        if (y < -_za_krajnju_poz_po_y) { y = -_za_krajnju_poz_po_y; }
        if (y > _za_krajnju_poz_po_y) { y = _za_krajnju_poz_po_y; }




        SlikaPrava.transform.localPosition = new Vector3(x, y, SlikaPrava.transform.localPosition.z);

    }//PROVERA KRAJNJE POZICIJE POSLE SMANJENJA SLIKE//




    /// <summary>
    /// Records how far the shorter side falls short of 10 units, as a fraction in
    /// Podesavanja.skala_slike_koef, before calling kontrolaPocetniEkran. For scale (14, 7), x is
    /// larger and y is under 10, giving (1, 0.7, 1). Equal axes, or a shorter side of 10 or more,
    /// give (1, 1, 1).
    /// </summary>
    void Crop()
    {
        if (SlikaPrava.localScale.x > SlikaPrava.localScale.y)
        {
            if (SlikaPrava.localScale.y < 10f)
            {
                float vrednost_y = SlikaPrava.localScale.y * 0.1f;
                Podesavanja.skala_slike_koef = new Vector3(1f, vrednost_y, 1f);  // OVA VREDNOST PRAVI GIF I SLIKU I PREVIEW I SKALIRANJE NA BEZIERKO//
            }
            else
            {
                Podesavanja.skala_slike_koef = new Vector3(1.0f, 1.0f, 1.0f);
            }
        }
        else if (SlikaPrava.localScale.y > SlikaPrava.localScale.x)
        {
            if (SlikaPrava.localScale.x < 10f)
            {
                float vrednost_x = SlikaPrava.localScale.x * 0.1f;
                Podesavanja.skala_slike_koef = new Vector3(vrednost_x, 1f, 1f);  // OVA VREDNOST PRAVI GIF I SLIKU I PREVIEW I SKALIRANJE NA BEZIERKO//
            }
            else
            {
                Podesavanja.skala_slike_koef = new Vector3(1.0f, 1.0f, 1.0f);
            }
        }
        else
        {
            Podesavanja.skala_slike_koef = new Vector3(1.0f, 1.0f, 1.0f);
        }



        skripta_pocetni_ekran.GetComponent<kontrolaPocetniEkran>().CropovanaSlika();

        grid.SetActive(false);
        this.gameObject.SetActive(false);
    }


    /// <summary>
    /// Returns through kontrolaPocetniEkran.IzKamereUGaleriju, then hides the grid and this screen;
    /// both callers set Podesavanja.trenutni_prelaz first.
    /// </summary>
    void Back()
    {        
        skripta_pocetni_ekran.GetComponent<kontrolaPocetniEkran>().IzKamereUGaleriju();
        grid.SetActive(false);
        this.gameObject.SetActive(false);
    }



        /// <summary>
        /// Resets position and rotation. Only if the stored path exists, it decodes the file into a
        /// new texture and scales the image so its longer side spans 2 × orthographicSize. For a
        /// 1000×2000 image at size 5, faktor = 2000/10 = 200, giving scale (5, 10). That fitted
        /// scale becomes the minimum and both limits are zeroed. A missing file leaves the previous
        /// scale and texture in place.
        /// </summary>
        void UcitajSliku()
    {
        SlikaPrava.transform.localPosition = new Vector3(0f, 0f, 1f);
        SlikaPrava.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        Texture2D slika = null;
        byte[] file;
        string putanja_slike = PlayerPrefs.GetString("putanja_do_slike_iz_galerije_uredjaja");

        if (File.Exists(putanja_slike))
        {

            finalalnaSlikaMat.mainTexture = null;

            file = File.ReadAllBytes(putanja_slike);

            // LoadImage resizes the 2×2 texture to the decoded image's dimensions.
            slika = new Texture2D(2, 2, TextureFormat.ARGB32, false);

            slika.LoadImage(file);

            int sirina_slike = slika.width;
            int visina_slike = slika.height;

            float faktor = 0f;
            if (sirina_slike <= visina_slike)
            {
                faktor = (slika.height) / (2.0f * KameraSaEfektima.orthographicSize);
                float novi_x_za_sliku = slika.width / faktor;
                SlikaPrava.transform.localScale = new Vector3(novi_x_za_sliku, 2.0f * KameraSaEfektima.orthographicSize, 1f);
            }
            else
            {
                faktor = (slika.width) / (2.0f * KameraSaEfektima.orthographicSize);
                float novi_y_za_sliku = slika.height / faktor;
                SlikaPrava.transform.localScale = new Vector3(2.0f * KameraSaEfektima.orthographicSize, novi_y_za_sliku, 1f);
            }

            minimalna_skala = SlikaPrava.transform.localScale;

            if (sirina_slike >= visina_slike)
            {
                _za_krajnju_poz_po_y = 0f;
                _za_krajnju_poz_po_x = 0f;
            }
            else
            {
                _za_krajnju_poz_po_y = 0f;
                _za_krajnju_poz_po_x = 0f;
            }

            finalalnaSlikaMat.mainTexture = slika;

            EnableZoomButton(true);
        }
    }//UcitajSliku()//



    /// <summary>
    /// Scales the image so the texture's shorter side spans 2 × orthographicSize, so it covers the
    /// square view, and makes that the new minimum; a pinch then cannot shrink it below full cover.
    /// It needs a texture already on finalalnaSlikaMat. For 2000×1000 fitted at (10, 5), faktor =
    /// 1000/10 = 100, giving scale (20, 10). Proveri_Polozaj_i_Skalu then recomputes the limits
    /// from that scale: 5 on x, 0 on y.
    /// </summary>
    void ZumirajSliku()
    {
        float sirina = SlikaPrava.transform.localScale.x;
        float visina = SlikaPrava.transform.localScale.y;


        float faktor;

        if (SlikaPrava.transform.localScale.x >= SlikaPrava.transform.localScale.y)
        {
            faktor = (finalalnaSlikaMat.mainTexture.height) / (2.0f * KameraSaEfektima.orthographicSize);
            float novi_x_za_sliku = finalalnaSlikaMat.mainTexture.width / faktor;
            SlikaPrava.transform.localScale = new Vector3(novi_x_za_sliku, 2.0f * KameraSaEfektima.orthographicSize, 1f);
        }
        else
        {
            faktor = (finalalnaSlikaMat.mainTexture.width) / (2.0f * KameraSaEfektima.orthographicSize);
            float novi_y_za_sliku = finalalnaSlikaMat.mainTexture.height / faktor;
            SlikaPrava.transform.localScale = new Vector3(2.0f * KameraSaEfektima.orthographicSize, novi_y_za_sliku, 1f);
        }



        minimalna_skala = SlikaPrava.transform.localScale;
        Debug.Log("minimalna skala : " + minimalna_skala.ToString());

        if (sirina >= visina)
        {
            _za_krajnju_poz_po_x = (SlikaPrava.transform.localScale.x - SlikaPrava.transform.localScale.y) / 2f;
            _za_krajnju_poz_po_y = 0f;
        }
        else
        {
            _za_krajnju_poz_po_y = (SlikaPrava.transform.localScale.y - SlikaPrava.transform.localScale.x) / 2f;
            _za_krajnju_poz_po_x = 0f;
        }

        Proveri_Polozaj_i_Skalu();

        EnableZoomButton(false);
    }

    /// <summary>
    /// Returns to the fitted size, with the longer side spanning 2 × orthographicSize, so (20, 10)
    /// becomes (10, 5). It resets the minimum to that size and zeroes the limits before clamping,
    /// which centres the image.
    /// </summary>
    void OdzumirajSliku()
    {
        float sirina = SlikaPrava.transform.localScale.x;
        float visina = SlikaPrava.transform.localScale.y;


        float faktor;

        if (SlikaPrava.transform.localScale.x <= SlikaPrava.transform.localScale.y)
        {
            faktor = (finalalnaSlikaMat.mainTexture.height) / (2.0f * KameraSaEfektima.orthographicSize);
            float novi_x_za_sliku = finalalnaSlikaMat.mainTexture.width / faktor;
            SlikaPrava.transform.localScale = new Vector3(novi_x_za_sliku, 2.0f * KameraSaEfektima.orthographicSize, 1f);
        }
        else
        {
            faktor = (finalalnaSlikaMat.mainTexture.width) / (2.0f * KameraSaEfektima.orthographicSize);
            float novi_y_za_sliku = finalalnaSlikaMat.mainTexture.height / faktor;
            SlikaPrava.transform.localScale = new Vector3(2.0f * KameraSaEfektima.orthographicSize, novi_y_za_sliku, 1f);
        }



        minimalna_skala = SlikaPrava.transform.localScale;

        if (sirina >= visina)
        {
            _za_krajnju_poz_po_y = 0f;
            _za_krajnju_poz_po_x = 0f;
        }
        else
        {
            _za_krajnju_poz_po_y = 0f;
            _za_krajnju_poz_po_x = 0f;
        }

        Proveri_Polozaj_i_Skalu();

        EnableZoomButton(true);

    }//OdzumirajSliku()//

    /// <summary>
    /// Only one zoom button is visible at a time: true shows zoom in, false shows zoom out.
    /// </summary>
    public void EnableZoomButton(bool enable)
    {
        dugme_zoom_in.gameObject.SetActive(enable);
        dugme_zoom_out.gameObject.SetActive(!enable);
    }

}//PREVIEW_CLASS//
