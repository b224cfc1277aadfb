/*
 * Sets up the share menu's first row of buttons and handles taps on them. Unity calls OnEnable
 * before Start on the first activation, so the first-row variant is chosen before Start hides all
 * direct children and turns on the menu for Podesavanja.myAspectRatio. On every later activation
 * only OnEnable runs, which reselects the variant numbered by Podesavanja.share_varijanta_prvi_red
 * and hides all second-row variants. Update applies a press-then-release-on-the-same-collider rule
 * to children of any first-row variant. The child's sibling index picks a configured button kind,
 * which either saves the image or shares it through the kontrolaGalerije component on
 * Sistem.kontrola_share_menija.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Zvuci;
using static Komunikacija;

public class kontrolaShareMenija : MonoBehaviour
{



    /// <summary>
    /// One menu per aspect ratio, in the order 9:16, 9:15, 10:16, 10:15, 3:4, matching the fixed
    /// indices used below.
    /// </summary>
    public GameObject[] Meniji_po_aspect_ratioU;

    public GameObject[] Varijante_Za_Prvi_Red_9_16;
    public GameObject[] Varijante_Za_Prvi_Red_9_15;
    public GameObject[] Varijante_Za_Prvi_Red_10_16;
    public GameObject[] Varijante_Za_Prvi_Red_10_15;
    public GameObject[] Varijante_Za_Prvi_Red_3_4;

    public GameObject[] Varijante_Za_Drugi_Red_9_16;
    public GameObject[] Varijante_Za_Drugi_Red_9_15;
    public GameObject[] Varijante_Za_Drugi_Red_10_16;
    public GameObject[] Varijante_Za_Drugi_Red_10_15;
    public GameObject[] Varijante_Za_Drugi_Red_3_4;


    public GameObject[] sprajtovi_prvi_red;
    public GameObject[] sprajtovi_drugi_red;



    void Start()
    {
        IskljuciSvuDecu();
        PrilagodiDugmiceS8();
        Ukljuci_Odgovarajucu_Varijantu_po_aspect_ratiu();
    }
    void PrilagodiDugmiceS8()
    {
        // The ratio is height over width. A 1080x2220 screen gives about 2.06 and takes the first
        // branch (y 0.64, scale 0.87). A 1080x2040 screen gives about 1.89 and takes the second (y
        // 0.68, scale 0.901). At 1.8 or below nothing moves. Only the 9:16 first-row variants are
        // changed, whatever myAspectRatio is.
        float screenAspect = (float)Screen.height / Screen.width;

        if (screenAspect > 1.8f)
        {
            if (screenAspect > 2f)
            {
                for (int i = 0; i < Varijante_Za_Prvi_Red_9_16.Length; i++)
                {
                    Varijante_Za_Prvi_Red_9_16[i].transform.localPosition = new Vector3(0, 0.64f, 0);
                    Varijante_Za_Prvi_Red_9_16[i].transform.localScale = new Vector3(0.87f, 0.87f, 0.87f);
                }
            }
            else
            {
                for (int i = 0; i < Varijante_Za_Prvi_Red_9_16.Length; i++)
                {
                    Varijante_Za_Prvi_Red_9_16[i].transform.localPosition = new Vector3(0, 0.68f, 0);
                    Varijante_Za_Prvi_Red_9_16[i].transform.localScale = new Vector3(0.901f, 0.901f, 0.901f);
                }
            }
        }
    }
    void OnEnable()
    {
        Ukljuci_Odgovarajucu_Varijantu_Po_Dugmicima();
    }
    /// <summary>
    /// Hides direct children only; deeper objects keep their own active flags but stay invisible
    /// until their parent is shown again.
    /// </summary>
    void IskljuciSvuDecu()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// At most one menu is turned on. If myAspectRatio matches none of the five values, all stay
    /// hidden.
    /// </summary>
    void Ukljuci_Odgovarajucu_Varijantu_po_aspect_ratiu()
    {
        if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16)
        {
            Debug.Log("Ukljuci_Odgovarajucu_Varijantu_po_aspect_ratiu _9_16 ");
            Meniji_po_aspect_ratioU[0].SetActive(true);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
        {
            Meniji_po_aspect_ratioU[1].SetActive(true);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
        {
            Meniji_po_aspect_ratioU[2].SetActive(true);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
        {
            Meniji_po_aspect_ratioU[3].SetActive(true);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
        {
            Meniji_po_aspect_ratioU[4].SetActive(true);
        }

    }
    /// <summary>
    /// The variant number is 1-based, so share_varijanta_prvi_red 3 shows array index 2. A stored 5
    /// is rewritten to 4 in Podesavanja itself before indexing, so later calls also see 4. The five
    /// branches differ only in which pair of arrays they use, and all second-row variants are
    /// always hidden.
    /// </summary>
    void Ukljuci_Odgovarajucu_Varijantu_Po_Dugmicima()
    {
        if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16)
        {
            for (int i = 0; i < Varijante_Za_Prvi_Red_9_16.Length; i++)
            {
                Varijante_Za_Prvi_Red_9_16[i].SetActive(false);
            }
            if (Podesavanja.share_varijanta_prvi_red == 5)
            {
                Podesavanja.share_varijanta_prvi_red = 4;
            }
            Varijante_Za_Prvi_Red_9_16[Podesavanja.share_varijanta_prvi_red - 1].SetActive(true);

            for (int i = 0; i < Varijante_Za_Drugi_Red_9_16.Length; i++)
            {
                Varijante_Za_Drugi_Red_9_16[i].SetActive(false);
            }
 
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
        {
            for (int i = 0; i < Varijante_Za_Prvi_Red_9_15.Length; i++)
            {
                Varijante_Za_Prvi_Red_9_15[i].SetActive(false);
            }
            if (Podesavanja.share_varijanta_prvi_red == 5)
            {
                Podesavanja.share_varijanta_prvi_red = 4;
            }
            Varijante_Za_Prvi_Red_9_15[Podesavanja.share_varijanta_prvi_red - 1].SetActive(true);

            for (int i = 0; i < Varijante_Za_Drugi_Red_9_15.Length; i++)
            {
                Varijante_Za_Drugi_Red_9_15[i].SetActive(false);
            }
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
        {
            for (int i = 0; i < Varijante_Za_Prvi_Red_10_16.Length; i++)
            {
                Varijante_Za_Prvi_Red_10_16[i].SetActive(false);
            }
            if (Podesavanja.share_varijanta_prvi_red == 5)
            {
                Podesavanja.share_varijanta_prvi_red = 4;
            }
            Varijante_Za_Prvi_Red_10_16[Podesavanja.share_varijanta_prvi_red - 1].SetActive(true);

            for (int i = 0; i < Varijante_Za_Drugi_Red_10_16.Length; i++)
            {
                Varijante_Za_Drugi_Red_10_16[i].SetActive(false);
            }

        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
        {
            for (int i = 0; i < Varijante_Za_Prvi_Red_10_15.Length; i++)
            {
                Varijante_Za_Prvi_Red_10_15[i].SetActive(false);
            }
            if (Podesavanja.share_varijanta_prvi_red == 5)
            {
                Podesavanja.share_varijanta_prvi_red = 4;
            }
            Varijante_Za_Prvi_Red_10_15[Podesavanja.share_varijanta_prvi_red - 1].SetActive(true);

            for (int i = 0; i < Varijante_Za_Drugi_Red_10_15.Length; i++)
            {
                Varijante_Za_Drugi_Red_10_15[i].SetActive(false);
            }
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
        {
            for (int i = 0; i < Varijante_Za_Prvi_Red_3_4.Length; i++)
            {
                Varijante_Za_Prvi_Red_3_4[i].SetActive(false);
            }
            if (Podesavanja.share_varijanta_prvi_red == 5)
            {
                Podesavanja.share_varijanta_prvi_red = 4;
            }
            Varijante_Za_Prvi_Red_3_4[Podesavanja.share_varijanta_prvi_red - 1].SetActive(true);

            for (int i = 0; i < Varijante_Za_Drugi_Red_3_4.Length; i++)
            {
                Varijante_Za_Drugi_Red_3_4[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Set only when the press hits a first-row button; while it is null, Update skips the release
    /// check entirely.
    /// </summary>
    Transform temp_transform;

    /// <summary>
    /// Indexed by the integer value of Podesavanja.Vrsta_Dugmeta_Prvi_Red, so its order must follow
    /// that enum. The first and last slots hold empty strings.
    /// </summary>
    string[] paketi_prvog_reda = new string[] { string.Empty, "com.instagram.android", "com.facebook.katana", "com.twitter.android", "com.sina.weibo", "com.tencent.mm", "com.vkontakte.android", "ru.ok.android", string.Empty };

    /// <summary>
    /// A transform is a first-row button when its parent is a variant object of any aspect ratio. A
    /// transform with no parent returns false.
    /// </summary>
    bool Dugme_Prvog_Reda(Transform dugme)
    {
        GameObject[][] varijante = { Varijante_Za_Prvi_Red_9_16, Varijante_Za_Prvi_Red_9_15, Varijante_Za_Prvi_Red_10_16, Varijante_Za_Prvi_Red_10_15, Varijante_Za_Prvi_Red_3_4 };
        for (int i = 0; i < varijante.Length; i++)
        {
            if (dugme.parent != null && System.Array.IndexOf(varijante[i], dugme.parent.gameObject) >= 0)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// indeks_dugmeta is the clicked child's sibling index and must be below 4 to select one of
    /// Dugme_Prvi_Red_1 to 4. Save stores the image. none only plays the click. Any other kind
    /// shares the image using the entry of paketi_prvog_reda at that kind's integer value.
    /// </summary>
    void Kliknuto_Dugme(int indeks_dugmeta)
    {
        Podesavanja.Vrsta_Dugmeta_Prvi_Red[] dugmici = { Podesavanja.Dugme_Prvi_Red_1, Podesavanja.Dugme_Prvi_Red_2, Podesavanja.Dugme_Prvi_Red_3, Podesavanja.Dugme_Prvi_Red_4 };

        mZvuci.Pusti_Zvuk_0();

        if (dugmici[indeks_dugmeta] == Podesavanja.Vrsta_Dugmeta_Prvi_Red.Save)
        {
            Sistem.kontrola_share_menija.GetComponent<kontrolaGalerije>().Zapamti_Sliku();
        }
        else if (dugmici[indeks_dugmeta] != Podesavanja.Vrsta_Dugmeta_Prvi_Red.none)
        {
            Sistem.kontrola_share_menija.GetComponent<kontrolaGalerije>().Shareuj_Sliku(paketi_prvog_reda[(int)dugmici[indeks_dugmeta]]);
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            temp_transform = null;
            if (Physics.Raycast(ray, out raycastHit) && Dugme_Prvog_Reda(raycastHit.transform))
            {
                temp_transform = raycastHit.transform;
            }
        }

        if (Input.GetMouseButtonUp(0) && temp_transform != null)
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            if (Physics.Raycast(ray, out raycastHit) && raycastHit.transform == temp_transform)
            {
                // Scans the parent's children to find the clicked button's sibling index.
                for (int i = 0; i < temp_transform.parent.childCount; i++)
                {
                    if (temp_transform == temp_transform.parent.GetChild(i))
                    {
                        Kliknuto_Dugme(i);
                    }
                }
            }
        }
    }
}
