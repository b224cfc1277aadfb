/*
 * Applies one of a set of numbered colour presets to a camera through its AmplifyColorEffect,
 * together with a matching vignette object and an upper-case name label. Space, the two clickable
 * buttons and ShuffleEffect do not change brojac here; they hand the request to the
 * SlajderZaEfekte component on Slajder_i_kliker. OdaberiEfekatPoIndeksu takes a 1-based index,
 * clears the current look, wraps brojac into range, moves the slider and then lets ZakaciSkriptu
 * set the LUT, vignette and text. brojac is the 0-based state, and it is mirrored into
 * Podesavanja.indeks_efekta and PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class kontrolaEfekata : MonoBehaviour
{

    public GameObject kamera_sa_efektom;
    public Transform dugme_sledeci_efekat;
    public Transform dugme_prethodni_efekat;


    public TextMesh redni_broj_i_ime;
    public TextMeshPro redni_broj_i_ime_tmpro;
    public GameObject Galerija;
    public Transform Slajder_i_kliker;

    [Header("Filteri i Vinjete")]
    public Texture[] filteri;
    /// <summary>
    /// Cases 0 to 29 each activate the vignette with the same index, so at least 30 entries are
    /// needed; DeaktivirajVinjete also reads entry 0 unconditionally.
    /// </summary>
    public GameObject[] vinjete;

    private List<string> fajlovi_ = new List<string>();
    private string[] efekti_strings = new string[] { };

    private string zakacena_skripta = string.Empty;

    /// <summary>
    /// Current effect as a 0-based index. It stays -1 until the first OdaberiEfekatPoIndeksu call,
    /// and callers of Get_Index_Efekta get -1 in that state.
    /// </summary>
    private int brojac = -1;

    public int Get_Index_Efekta()
    {
        return brojac;
    }


    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Space))
        {
            OdaberiEfekat(1);
        }

        // Clicks are matched by comparing the hit collider's transform with the two button
        // transforms, so the buttons need colliders and must be visible to Camera.main.
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_sledeci_efekat)
                {
                    OdaberiEfekat(1);
                }
                else if (hit.transform == dugme_prethodni_efekat)
                {
                    OdaberiEfekat(-1);
                }

            }
        }
    }

    /// <summary>
    /// Picks a random effect that is not locked and hands its 1-based number to the slider.
    /// Random.Range with int arguments excludes the upper bound, so the result runs from 1 to
    /// ukupan_broj_efekata; with 42 effects, 1 to 42. A locked pick is retried by recursion.
    /// </summary>
    public void ShuffleEffect()
    {
        int indeks_efekta = Random.Range(1, Podesavanja.ukupan_broj_efekata + 1);

        // ZakljucaniEfekti is 0-based, hence the -1.
        if (Podesavanja.ZakljucaniEfekti[indeks_efekta - 1])
        {
            ShuffleEffect();
            return;
        }

        Slajder_i_kliker.GetComponent<SlajderZaEfekte>().Kliknuto_dugme(indeks_efekta);
    }

    /// <summary>
    /// Entry point for a 1-based effect number. For example, 1 selects brojac 0, and
    /// ukupan_broj_efekata + 1 wraps to brojac 0 in ProveriBrojac.
    /// </summary>
    public void OdaberiEfekatPoIndeksu(int indeks)
    {
        // indeks dolazi od 1, a brojac krece od 0
        indeks -= 1;

        // Calling ZakacenaSkripta switches off all vignettes and the colour effect before the new
        // preset is applied.
        if (ZakacenaSkripta())
        {
            SkloniSkriptu();
        }

        brojac = indeks; // setuj si brojac na parametar funckije

        ProveriBrojac(); // provaro da li je vece od max-a ili pak manje od 0

        // The slider is given the 1-based number again after wrapping, so it shows the corrected
        // position.
        Slajder_i_kliker.GetComponent<SlajderZaEfekte>().Plus_Minus_Postavljanje_Efekta(brojac + 1); // ovde pomera slajder da bi se videlo koji je efekat u pitanju

        ZakaciSkriptu();// zaka skriptu za novi indeks
    }

    /// <summary>
    /// Wraps only by resetting, not by modulo. With 42 effects, 42 or 45 both become 0, and -1 or
    /// -5 both become 41. It then stores the 1-based value under "IndeksEfekta" and the 0-based
    /// value in Podesavanja.
    /// </summary>
    void ProveriBrojac()
    {
        if (brojac >= Podesavanja.ukupan_broj_efekata)
        {
            brojac = 0;
        }

        if (brojac < 0)
        {
            brojac = Podesavanja.ukupan_broj_efekata - 1;
        }
        // This key differs from the "indeks_efekta" key written in ZakaciSkriptu. PlayerPrefs keys
        // are case-sensitive, so both are kept: this one is 1-based and the other is 0-based.
        PlayerPrefs.SetInt("IndeksEfekta", brojac + 1);
        Podesavanja.indeks_efekta = brojac;
    }

    /// <summary>
    /// plusminus is a step (+1 next, -1 previous) passed to the slider. The slider, not this
    /// method, decides which index is then applied.
    /// </summary>
    public void OdaberiEfekat(int plusminus)
    {
        // ovde se promeni broj i slajder
        Slajder_i_kliker.GetComponent<SlajderZaEfekte>().KliknutoSledeceDugme(plusminus);
    }

    /// <summary>
    /// Waits until the end of the current frame before applying the preset for brojac.
    /// </summary>
    IEnumerator ZakaciSkriptuKorutina()
    {
        yield return new WaitForEndOfFrame();
        ZakaciSkriptu();

    }

    /// <summary>
    /// Turns off every vignette and the colour effect, then reports false.
    /// </summary>
    public bool ZakacenaSkripta()
    {
        DeaktivirajVinjete(); // sklanja sve vinjete

        kamera_sa_efektom.GetComponent<AmplifyColorEffect>().enabled = false;

        return false;
    }
    
    void SkloniSkriptu()
    {
    }
    
    /// <summary>
    /// Applies the preset for brojac. It must run after brojac is in range, because the label
    /// lookup at the end indexes imena_efekata_upper with it.
    /// </summary>
    void ZakaciSkriptu() // OVDE SE ZAKACUJU I VINJETE!!!!!!!!!
    {
        switch (brojac)
        {
            case 0: // Retro
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[0];
                AktivirajVinjetu(0);
                break;
            case 1:
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[1];
                AktivirajVinjetu(1);
                break;
            case 2: // ChocolateDream
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[2];
                AktivirajVinjetu(2);
                break;
            case 3: // DarkGoldDigger
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[3];
                AktivirajVinjetu(3);
                break;
            case 4: // Fiction
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[4];
                AktivirajVinjetu(4);
                break;
            case 5: // GeorgiaPrime
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[5];
                AktivirajVinjetu(5);
                break;
            case 6: // HibbyBar
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[6];
                AktivirajVinjetu(6);
                break;
            case 7: // LiveActionFilm
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[7];
                AktivirajVinjetu(7);
                break;
            case 8: //MonoBlue
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[8];
                AktivirajVinjetu(8);
                break;
            case 9: //MysticMesh
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[9];
                AktivirajVinjetu(9);
                break;
            case 10: // NightView
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[10];
                AktivirajVinjetu(10);
                break;
            case 11: // RedFood
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[11];
                AktivirajVinjetu(11);
                break;
            case 12: // Sepia
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[12];
                AktivirajVinjetu(12);
                break;
            case 13: // SmilingPhotography
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[13];
                AktivirajVinjetu(13);
                break;
            case 14: // SolarizationColor
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[14];
                AktivirajVinjetu(14);
                break;
            case 15: // SteelKidDays
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[15];
                AktivirajVinjetu(15);
                break;
            case 16: // TealOrange
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[16];
                AktivirajVinjetu(16);
                break;
            case 17: // ThePastlights
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[17];
                AktivirajVinjetu(17);
                break;
            case 18: // Urban
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[18];
                AktivirajVinjetu(18);
                break;
            case 19: // VintageColor
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[19];
                AktivirajVinjetu(19);
                break;
            case 20: // VeryMuchRed
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[20];
                AktivirajVinjetu(20);
                break;
            case 21: // WarmSepia
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[21];
                AktivirajVinjetu(21);
                break;
            case 22: // 30-28-55
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[22];
                AktivirajVinjetu(22);
                break;
            case 23: // 30-50-72
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[23];
                AktivirajVinjetu(23);
                break;
            case 24: // 80-70-95
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[24];
                AktivirajVinjetu(24);
                break;
            case 25:
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[25];
                AktivirajVinjetu(25);
                break;
            case 26: // MysicMess
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[26];
                AktivirajVinjetu(26);
                break;
            case 27: // retro goldish
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[27];
                AktivirajVinjetu(27);
                break;
            case 28: // ThePastlights
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[28];
                AktivirajVinjetu(28);
                break;
            case 29: // VintageColor
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[29];
                AktivirajVinjetu(29);
                break;

            // From here on the cases reuse earlier LUTs or use filteri 30 and 31 without any
            // vignette. For example, brojac 34 gets filteri[10] and stays unvignetted, because the
            // earlier ZakacenaSkripta call already hid them all.
            case 30: // Retro
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[0];
                break;
            case 31: // ChocolateDream
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[2];
                break;
            case 32: // DarkGoldDigger
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[3];
                break;
            case 33: // Fiction
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[4];
                break;
            case 34: // NightView
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[10];
                break;
            case 35: // Sepia
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[12];
                break;
            case 36: // SteelKidDays
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[15];
                break;
            case 37: // ThePastlights
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[17];
                break;
            case 38: // 80-70-95
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[24];
                break;
            case 39:
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[26];
                break;
            case 40:
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[30];
                break;
            case 41:
                kamera_sa_efektom.GetComponent<AmplifyColorEffect>().LutTexture = filteri[31];
                break;

            // An unmatched brojac only logs. The effect is still enabled below with whatever LUT
            // it held before.
            default:
                Debug.Log("Defaultni efekat");
                break;
        }

        // The effect is re-enabled here after ZakacenaSkripta switched it off, so each applied
        // preset ends visible.
        kamera_sa_efektom.GetComponent<AmplifyColorEffect>().enabled = true;

        // The same name goes to both the legacy TextMesh and the TextMeshPro label.
        redni_broj_i_ime.text = Podesavanja.imena_efekata_upper[brojac];
        redni_broj_i_ime_tmpro.text = Podesavanja.imena_efekata_upper[brojac];
        PlayerPrefs.SetInt("indeks_efekta", brojac);
    }

    /// <summary>
    /// Clears all vignettes first so exactly one is shown. It then turns on the chosen vignette and
    /// its parent, because DeaktivirajVinjete switched a parent off.
    /// </summary>
    void AktivirajVinjetu(int indeks)
    {
        DeaktivirajVinjete();
        Debug.Log("<color=yellow>INDEX: " + indeks + "</color>");
        vinjete[indeks].SetActive(true);
        vinjete[indeks].transform.parent.gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the parent of the first vignette and then each vignette individually.
    /// </summary>
    public void DeaktivirajVinjete()
    {
        vinjete[0].transform.parent.gameObject.SetActive(false);
        for (int i = 0; i < vinjete.Length; i++)
        {
            vinjete[i].SetActive(false);
        }
    }



}
