/*
 * Runs the in-app gallery screen that is shown after a photo is taken or picked. On enable it
 * lists the saved image files, shows the last one in sorted order, may burn a watermark into that
 * file, and asks the Android side to register the file in the device gallery. Update turns touches
 * into button actions by raycasting from the main camera, and a button counts only if the same
 * collider is hit on press and on release. Next and previous load the target image into the
 * auxiliary material and slide both image holders before copying the texture into the main
 * material. Back and home hand control to another screen and deactivate this screen's parent.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Komunikacija;
using Zvuci;
using UnityEngine.SceneManagement;

public class kontrolaGalerije : MonoBehaviour
{
    public Transform dugme_sledeca_slika;
    public Transform dugme_prethodna_slika;
    public Transform kontrola_efekata;
    public Texture2D watermark;
    public Texture2D watermarkFull;
    public GameObject Za_Animaciju_Naslova;
    /// <summary>
    /// Button hit when the touch began; the release only acts if it hits this same transform.
    /// </summary>
    private Transform temp_transform;
    private bool pustena_animacija_dugmeta;
    private Transform transform_koji_se_animira;
    public GameObject[] objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere;
    public GameObject[] objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja;
    public GameObject kontrolerKamere;
    public GameObject kontrolerKamereZaSlikuIzGalerije;
    public GameObject PocetniEkran;
    public Transform dugme_back;
    public Transform dugme_home;
    /// <summary>
    /// Index into fajlovi_ of the shown image; it becomes -1 when the list is empty, and the share
    /// and save methods check for that before indexing.
    /// </summary>
    private int trenutni_r_b_slike;
    public GameObject slika_pom;
    public GameObject tabla_pom;
    public Material mat_slike_pom;
    public Material mat_slike;
    /// <summary>
    /// Slika_Sve is the main image holder drawn with mat_slike; Slika_Sve_pom is the auxiliary
    /// holder that slides in with mat_slike_pom.
    /// </summary>
    public Transform Slika_Sve;
    public Transform Slika_Sve_pom;
    /// <summary>
    /// True while a slide animation runs; Update ignores every button release in that time, so the
    /// index and textures cannot change mid-slide.
    /// </summary>
    private bool animacija_ukljucena;
    public GameObject Parent_slike_za_rezoluciju_10_16_i_uze;
    public GameObject Parent_slike_za_rezoluciju_10_15_i_sire;
    /// <summary>
    /// Full paths of saved photos, rebuilt by Osvezi_Listu_Slika and sorted ordinally; the last
    /// entry is the one opened first.
    /// </summary>
    List<string> fajlovi_ = new List<string>();

    /// <summary>
    /// The order matters: the app state and hidden objects are set first, then the folder is
    /// checked, and only then does the display coroutine read fajlovi_. A folder created just now
    /// has no files, so the list is not rebuilt in that case.
    /// </summary>
    private void OnEnable()
    {
        Debug.Log("OnEnableKontrolaGalerije");
        Resources.UnloadUnusedAssets();   // Oslobodi memoriju tj. Assets koji se ne koriste
        Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.ShareGalerija;
        UkljucujeGaleriju();
        // Proveri da li postoji folder, ako ne postoji kreiraj ga ali ne puni ga fotografijama
        if (!Directory.Exists(Application.persistentDataPath + Podesavanja.ime_foldera))
            Directory.CreateDirectory(Application.persistentDataPath + Podesavanja.ime_foldera);
        else
            Osvezi_Listu_Slika();
        // Stopping by name before restarting leaves a single display pass running if the screen is
        // enabled again quickly.
        StopCoroutine("PrikazSlike");
        StartCoroutine("PrikazSlike");
        IskljuciLoader();
        Proveri_Broj_Ulaza_Za_Reklame();
        Sistem.Flurry_Event("share : " + Podesavanja.imena_efekata[kontrola_efekata.GetComponent<kontrolaEfekata>().Get_Index_Efekta()]);
        Animacija_Naslova();

        Sistem.ProveriZadnjuSliku();
    }

    IEnumerator PrikazSlike()
    {
        yield return new WaitForEndOfFrame();   // Da obrada okvira tj slike bude zavrsena i slika u memoriju upisana
        Debug.Log("-------sacekao je jedan frejm kontrola galerije.cs");
        // The display starts on the last file of the sorted list; with no files the index is -1
        // and the coroutine ends with no display, watermark or gallery refresh.
        trenutni_r_b_slike = fajlovi_.Count - 1;
        if (trenutni_r_b_slike < 0) yield break;
        Prikazi_Sliku(fajlovi_[trenutni_r_b_slike], null, null, mat_slike);
        yield return new WaitForSeconds(0.1f);

        // Unless the preference flag is 1, the shown file is overwritten with a watermarked copy
        // before Zapamti schedules the gallery refresh; with the flag set, only the refresh runs.
        if (PlayerPrefs.GetInt("WatchedVideoToRemoveWatermark", 0) != 1)
        {
            PripremiSlikuZaShareSaWatermarkom();
            StopCoroutine("Zapamti");
            StartCoroutine("Zapamti");
        }
        else
        {
            StopCoroutine("Zapamti");
            StartCoroutine("Zapamti");
        }

    }

    /// <summary>
    /// Reloads the current file from disk, blends a watermark into its bottom-left corner and
    /// writes the result back over the same path.
    /// </summary>
    private void PripremiSlikuZaShareSaWatermarkom()
    {
        Texture2D texture = null;
        if (File.Exists(fajlovi_[trenutni_r_b_slike]))
        {
            byte[] fileData = File.ReadAllBytes(fajlovi_[trenutni_r_b_slike]);
            texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            texture.LoadImage(fileData); //..this will auto-resize the texture dimensions.
        }
        // Images wider than watermark get that watermark at its own size; narrower or equal ones
        // get watermarkFull, which AddWatermark shrinks if it is still wider than the image.
        if (texture.width > watermark.width)
        {
            texture = AddWatermark(texture, watermark);
        }
        else
        {
            texture = AddWatermark(texture, watermarkFull);
        }
        // The file is re-encoded as PNG whatever format it had before.
        File.WriteAllBytes(fajlovi_[trenutni_r_b_slike], texture.EncodeToPNG());
    }

    /// <summary>
    /// Alpha-blends the watermark over the background pixel by pixel from (0,0), which in Unity
    /// textures is the bottom-left corner, then modifies and returns the same background texture.
    /// </summary>
    public Texture2D AddWatermark(Texture2D background, Texture2D watermark)
    {
        if (background.width < watermark.width)
        {
            // Example: a 720-wide image with a 1080x200 watermark gives koef 0.6667, so the
            // watermark is resized to 720x133 and keeps its aspect ratio.
            float koef = (float)background.width / watermark.width;
            Texture2D scaledImage = Resize(watermark, background.width, (int)(koef * watermark.height));
            int startY = 0;
            int startX = 0;
            for (int x = startX; x < scaledImage.width; x++)
            {
                for (int y = startY; y < scaledImage.height; y++)
                {
                    Color bgColor = background.GetPixel(x, y);
                    Color wmColor = scaledImage.GetPixel(x - startX, y - startY);
                    // Lerp by the watermark's alpha: fully transparent watermark pixels leave the
                    // photo unchanged, and opaque ones replace it.
                    Color final_color = Color.Lerp(bgColor, wmColor, wmColor.a);
                    background.SetPixel(x, y, final_color);
                }
            }

            background.Apply();
            return background;
        }
        else
        {
            int startY = 0;
            int startX = 0;
            for (int x = startX; x < watermark.width; x++)
            {
                for (int y = startY; y < watermark.height; y++)
                {
                    Color bgColor = background.GetPixel(x, y);
                    Color wmColor = watermark.GetPixel(x - startX, y - startY);
                    Color final_color = Color.Lerp(bgColor, wmColor, wmColor.a);
                    background.SetPixel(x, y, final_color);
                }
            }
        }

        // Apply uploads the SetPixel changes to the GPU copy of the texture.
        background.Apply();
        return background;
    }

    /// <summary>
    /// Scales a texture by blitting it into a temporary render texture of the target size and
    /// reading the pixels back. Point filtering takes the nearest pixel instead of blending, and it
    /// is also left set on the source. ReadPixels reads from the active render texture, so rt must
    /// stay active until after that call, and active is cleared before the temporary is released.
    /// </summary>
    public static Texture2D Resize(Texture2D source, int newWidth, int newHeight)
    {
        source.filterMode = FilterMode.Point;
        RenderTexture rt = RenderTexture.GetTemporary(newWidth, newHeight);
        rt.filterMode = FilterMode.Point;
        RenderTexture.active = rt;
        Graphics.Blit(source, rt);
        Texture2D nTex = new Texture2D(newWidth, newHeight);
        nTex.ReadPixels(new Rect(0, 0, newWidth, newHeight), 0, 0);
        nTex.Apply();
        RenderTexture.active = null;
        RenderTexture.ReleaseTemporary(rt);
        return nTex;
    }

    /// <summary>
    /// Waits 0.1 s after the watermark write, then asks the Android side to refresh the gallery for
    /// the current file.
    /// </summary>
    IEnumerator Zapamti()
    {
        yield return new WaitForSeconds(0.1f);
        Zapamti_Sliku();
    }

    //Animacije...
    private void Animacija_Naslova()
    {
        //Ovde pokreci animaciju naslova
        if (Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_u_share)
        {
            // Coming from the camera, the static title is hidden while the old title slides out
            // left and the gallery title enters from the right; CekajKrajAnimacije shows the
            // static title and the banner afterwards.
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovCamera, AnimacijeNaslova.Animacija.Na_Levo);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovGallery, AnimacijeNaslova.Animacija.S_Desna);
            StartCoroutine(CekajKrajAnimacije());
        }
        else if (Podesavanja.trenutni_prelaz == Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_kamere_za_sliku_u_share)
        {
            // Same slide, but from the photo-picking screen's title.
            Za_Animaciju_Naslova.SetActive(false);
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovPhoto, AnimacijeNaslova.Animacija.Na_Levo);
            AnimacijeNaslova.Anim.Animiraj_Naslov(AnimacijeNaslova.Naslov.NaslovGallery, AnimacijeNaslova.Animacija.S_Desna);
            StartCoroutine(CekajKrajAnimacije());
        }
        else
        {
            // For any other transition there is no slide: the static title shows at once and no
            // banner is requested here.
            AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
            Za_Animaciju_Naslova.SetActive(true);
        }
    }

    IEnumerator CekajKrajAnimacije()
    {
        
        // After 0.83 s the title slide is treated as finished and any leftover title animations
        // are ended.
        yield return new WaitForSeconds(0.83f);
        Za_Animaciju_Naslova.SetActive(true);
        AnimacijeNaslova.Anim.Zavrsavaj_Animacije();
        PrikaziBaner();
    }

    private void Proveri_Broj_Ulaza_Za_Reklame()
    {
    }

    /// <summary>
    /// Rebuilds fajlovi_ from the app folder, keeping only paths that contain "Photo0". It sorts
    /// them ordinally by character code, so the order does not depend on the device culture.
    /// </summary>
    private void Osvezi_Listu_Slika()
    {
        string[] lista_fajlova_U_Folderu = Directory.GetFiles(Application.persistentDataPath + Podesavanja.ime_foldera);
        fajlovi_.Clear();
        for (int i = 0; i < lista_fajlova_U_Folderu.Length; i++)
        {
            if (lista_fajlova_U_Folderu[i].Contains("Photo0"))
            {
                fajlovi_.Add(lista_fajlova_U_Folderu[i]);
            }
        }
        fajlovi_.Sort(System.StringComparer.Ordinal);
    }

    /// <summary>
    /// On resume the folder may have changed, so the list is rebuilt and the last file is loaded
    /// into the auxiliary material mat_slike_pom.
    /// </summary>
    private void OnApplicationPause(bool paused)
    {
        if (!paused)
        {
            Osvezi_Listu_Slika();
            trenutni_r_b_slike = fajlovi_.Count - 1;
            if (trenutni_r_b_slike >= 0)
                Prikazi_Sliku(fajlovi_[trenutni_r_b_slike], slika_pom, tabla_pom, mat_slike_pom);
        }
    }

    /// <summary>
    /// Leaves the gallery toward the screen that opened it, as given by
    /// Podesavanja.myUlazUGaleriju. It turns back on the objects UkljucujeGaleriju hid, sets the
    /// transition and app state, and notifies that screen's controller. DontRequireReceiver keeps
    /// SendMessage from raising an error when no PovratakIzGalerije receiver exists.
    /// </summary>
    private void IskljuciGaleriju()
    {
        if (Podesavanja.myUlazUGaleriju == Podesavanja.UlazUGaleriju.ulazIzSlikanjaKamere)
        {
            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_share_a_u_kameru;
            Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.Kamera;
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere.Length; i++)
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere[i].SetActive(true);
            kontrolerKamere.SendMessage("PovratakIzGalerije", SendMessageOptions.DontRequireReceiver);

        }
        else
        {
            Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_share_a_u_kameru_za_sliku;
            Podesavanja.trenutnoStanjeAplikacije = Podesavanja.StanjeAplikacije.SlikaIzGalerije;
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja.Length; i++)
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja[i].SetActive(true);
            kontrolerKamereZaSlikuIzGalerije.SendMessage("PovratakIzGalerije", SendMessageOptions.DontRequireReceiver);
        }
        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the start screen and hides this one, without touching the objects that were hidden on
    /// entry.
    /// </summary>
    public void IdiNaHomeEkran()
    {
        PocetniEkran.SetActive(true);

        transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides the object set of the entry path (camera shot or device gallery); IskljuciGaleriju
    /// turns the same set back on.
    /// </summary>
    private void UkljucujeGaleriju()
    {
        if (Podesavanja.myUlazUGaleriju == Podesavanja.UlazUGaleriju.ulazIzSlikanjaKamere)
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere.Length; i++)
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_kamere[i].SetActive(false);
        else
            for (int i = 0; i < objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja.Length; i++)
                objekti_koji_treba_da_se_ukljuce_ulaz_iz_galerije_uredjaja[i].SetActive(false);
    }

    private void Update()
    {
        // The Escape key, which is the Android back key in Unity, acts like the back button but
        // plays no click sound.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            SkloniBaner();
            IskljuciGaleriju();
        }
        if (Input.GetMouseButtonDown(0))
        {
            // On press, remember which of the four buttons the ray hit, or null if it hit none.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_sledeca_slika)
                    temp_transform = dugme_sledeca_slika;

                if (hit.transform == dugme_prethodna_slika)
                    temp_transform = dugme_prethodna_slika;

                if (hit.transform == dugme_back)
                    temp_transform = dugme_back;

                if (hit.transform == dugme_home)
                    temp_transform = dugme_home;


            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // A release counts only on the same button as the press and only when no slide is
            // running; back and home are blocked during a slide as well.
            if (Physics.Raycast(ray, out hit) && (hit.transform == temp_transform) && !animacija_ukljucena)
            {
                if (hit.transform == dugme_sledeca_slika)
                {
                    // With one image or none there is nothing to cycle to.
                    if (fajlovi_.Count > 1)
                        Sledeca_slika(1);
                }

                if (hit.transform == dugme_prethodna_slika)
                {
                    if (fajlovi_.Count > 1)
                        Sledeca_slika(-1);
                }


                if (hit.transform == dugme_back)
                {
                    mZvuci.Pusti_Zvuk_0();
                    SkloniBaner();
                    IskljuciGaleriju();
                }

                if (hit.transform == dugme_home)
                {
                    mZvuci.Pusti_Zvuk_0();
                    SkloniBaner();
                    Podesavanja.trenutni_prelaz = Podesavanja.Prelazi_Iz_Ekrana_U_Ekran.iz_share_a_u_pocetni;
                    IdiNaHomeEkran();
                }

            }
        }
    }

    /// <summary>
    /// Moves the index by +1 or -1 and wraps around: with 3 files, index 2 plus 1 becomes 0, and
    /// index 0 minus 1 becomes 2. The target image goes into the auxiliary material, which the
    /// slide then brings into view.
    /// </summary>
    private void Sledeca_slika(int plus_minus)
    {
        trenutni_r_b_slike += plus_minus;
        if (trenutni_r_b_slike >= fajlovi_.Count)
            trenutni_r_b_slike = 0;
        else if (trenutni_r_b_slike < 0)
            trenutni_r_b_slike = fajlovi_.Count - 1;
        Prikazi_Sliku(fajlovi_[trenutni_r_b_slike], slika_pom, tabla_pom, mat_slike_pom);
        // Restarting by name drops any slide coroutine that is still running before the new one
        // starts.
        StopCoroutine("Animacije_Slika_Levo_Desno");
        StartCoroutine("Animacije_Slika_Levo_Desno", plus_minus);
    }

    /// <summary>
    /// Slides the main holder out and the auxiliary one in, in a direction set by the sign. After
    /// 0.8 s it copies the auxiliary texture into the main material, moves the main holder to where
    /// the auxiliary one ended, and parks the auxiliary holder at local x 100 for the next slide.
    /// </summary>
    private IEnumerator Animacije_Slika_Levo_Desno(int plus_minus)
    {
        animacija_ukljucena = true;
        if (plus_minus == 1)
        {
            Slika_Sve.GetComponent<Animation>().Play("slika_na_levo");
            Slika_Sve_pom.GetComponent<Animation>().Play("slika_s_desna");
        }
        else
        {
            Slika_Sve.GetComponent<Animation>().Play("slika_na_desno");
            Slika_Sve_pom.GetComponent<Animation>().Play("slika_s_leva");
        }
        yield return new WaitForSeconds(0.8f);
        mat_slike.mainTexture = mat_slike_pom.mainTexture;
        Slika_Sve.GetComponent<Animation>().Stop();
        Slika_Sve_pom.GetComponent<Animation>().Stop();
        Slika_Sve.transform.position = Slika_Sve_pom.transform.position;
        Slika_Sve_pom.transform.localPosition = new Vector3(100f, 0, -4.5f);

        // The replaced main texture is no longer referenced by the material, so this lets Unity
        // free it.
        Resources.UnloadUnusedAssets();
        animacija_ukljucena = false;
    }

    /// <summary>
    /// Loads the file at put into a new texture, sets the main holder's scale and position for the
    /// screen shape, and assigns the texture to mat_slike_. A missing file changes nothing.
    /// </summary>
    private void Prikazi_Sliku(string put, GameObject slika_, GameObject tabla_, Material mat_slike_)
    {
        Debug.Log("Prikazuje : " + put);
        Texture2D texture = null;
        if (File.Exists(put))
        {
            Debug.Log("Postoji fajl kontrola galerije.cs -> cita fajl");
            byte[] fileData = File.ReadAllBytes(put);
            texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            texture.LoadImage(fileData); //..this will auto-resize the texture dimensions.

            // The ratio is height over width: 2340x1080 gives 2.17 and takes the tallest branch,
            // while 1920x1080 gives 1.78 and falls through to the aspect class.
            float odnos = (float)Screen.height / Screen.width;
            if (odnos > 1.8f)
            {
                if (odnos > 2.0f)
                {
                    Slika_Sve.transform.localScale = new Vector3(4.865f * Podesavanja.skala_slike_koef.x, 4.86f * Podesavanja.skala_slike_koef.y, 0.1f);
                    Slika_Sve.transform.localPosition = new Vector3(0f, 1.8724f, 0f);
                }
                else
                {
                    Slika_Sve.transform.localScale = new Vector3(5f * Podesavanja.skala_slike_koef.x, 4.99f * Podesavanja.skala_slike_koef.y, 0.1f);
                    Slika_Sve.transform.localPosition = new Vector3(0f, 1.805f, 0f);
                }
                Parent_slike_za_rezoluciju_10_16_i_uze.SetActive(true);
                mat_slike_.mainTexture = texture;
                return;
            }

            // Ratios up to 1.8 use Podesavanja.myAspectRatio, and the last three classes share one
            // scale and position. If no class matches, the holder keeps its previous transform.
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16)
            {
                Slika_Sve.transform.localScale = new Vector3(5.65f * Podesavanja.skala_slike_koef.x, 5.65f * Podesavanja.skala_slike_koef.y, 0.1f);
                Slika_Sve.transform.localPosition = new Vector3(0f, 1.48f, 0f);
            }
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
            {
                Slika_Sve.transform.localScale = new Vector3(6f * Podesavanja.skala_slike_koef.x, 6f * Podesavanja.skala_slike_koef.y, 0.1f);
                Slika_Sve.transform.localPosition = new Vector3(0f, 1.295f, 0f);
            }
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
            {
                Slika_Sve.transform.localScale = new Vector3(6.25f * Podesavanja.skala_slike_koef.x, 6.25f * Podesavanja.skala_slike_koef.y, 0.1f);
                Slika_Sve.transform.localPosition = new Vector3(0f, 1.17f, 0f);
            }
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
            {
                Slika_Sve.transform.localScale = new Vector3(6.25f * Podesavanja.skala_slike_koef.x, 6.25f * Podesavanja.skala_slike_koef.y, 0.1f);
                Slika_Sve.transform.localPosition = new Vector3(0f, 1.17f, 0f);
            }
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
            {
                Slika_Sve.transform.localScale = new Vector3(6.25f * Podesavanja.skala_slike_koef.x, 6.25f * Podesavanja.skala_slike_koef.y, 0.1f);
                Slika_Sve.transform.localPosition = new Vector3(0f, 1.17f, 0f);
            }
            Parent_slike_za_rezoluciju_10_16_i_uze.SetActive(true);
            mat_slike_.mainTexture = texture;
            return;
        }
    }

    /// <summary>
    /// Passes the current file path and the chosen package name to the Android-side sharing
    /// function; it returns early when the list was empty.
    /// </summary>
    public void Shareuj_Sliku(string paket_kojim_se_share_uje)
    {
        Debug.Log("Share-uj sliku uz pomoc : " + paket_kojim_se_share_uje);
        if (trenutni_r_b_slike < 0) return;
        Sistem.Android_Funkcija_Dva_String_Parametra("Share_uj_sliku", fajlovi_[trenutni_r_b_slike], paket_kojim_se_share_uje);
    }

    /// <summary>
    /// Asks the Android side to refresh the device gallery for the current file; it is skipped when
    /// the list was empty.
    /// </summary>
    public void Zapamti_Sliku()
    {
        Debug.Log("Zapamti sliku");
        if (trenutni_r_b_slike < 0) return;
        Sistem.Android_Funkcija_String("OsveziGaleriju", fajlovi_[trenutni_r_b_slike]);
    }

    public void IskljuciLoader()
    {
        Sistem.UgasiLoader();
    }

    public void PrikaziBaner()
    {
        Sistem.PrikaziBaner();
    }

    private void OnDisable()
    {
    }

    public void SkloniBaner()
    {
        Sistem.SkloniBaner();
    }
}
