/*
 * Lays out and toggles the buttons of a camera screen. At Start it first places the buttons for
 * the current screen shape, then calls Procitaj_Vrednosti_Za_Tajmer_SwitchCam_I_Flash. Other code
 * calls the hide and show methods in pairs around a shot. The camera pair switches four buttons:
 * switch camera, timer, flash and settings. The gallery pair switches only settings and flash.
 * Both hide methods also stop the effect-name display on the FadeImeEfekta component.
 */
using UnityEngine;
using UnityEngine.UI;

public class kontrolaInterfejsSlikanje : MonoBehaviour
{
    /// <summary>
    /// Button transforms are assigned in the Inspector. Every one of them is dereferenced without a
    /// null check, so an unassigned slot throws when it is used.
    /// </summary>
    public Transform dugme_za_slikanje;
    public Transform dugme_switch_camera;
    public Transform dugme_tajmer;
    public Transform dugme_go_pro;
    public Transform dugme_galerija;
    public Transform dugme_blic;
    public Transform dugme_settings;

    /// <summary>
    /// This object must carry a FadeImeEfekta component, because both hide methods call
    /// GetComponent on it. If the component is missing, GetComponent returns null and the call that
    /// follows throws.
    /// </summary>
    public Transform FadeImeEfekta;

    void Start()
    {
        // The layout is applied once, here, before the values are read. Update does nothing, so a
        // resolution or orientation change after Start keeps the first layout.
        Postavi_Sve_Dugmice_Na_mesto();
        Procitaj_Vrednosti_Za_Tajmer_SwitchCam_I_Flash();
    }

    //*************************************************************************************************************************************
    public void Procitaj_Vrednosti_Za_Tajmer_SwitchCam_I_Flash()
    {

    }

    //*************************************************************************************************************************************
    public void Iskljuci_Dugmice_Pri_Slikanju()
    {
        // The shutter, gallery and go_pro buttons stay visible while a photo is being taken. Only
        // these four are hidden.
        dugme_switch_camera.gameObject.SetActive(false);
        dugme_tajmer.gameObject.SetActive(false);
        dugme_blic.gameObject.SetActive(false);
        dugme_settings.gameObject.SetActive(false);
        // Stopping the effect-name display here keeps a fading label from staying on screen during
        // the shot.
        FadeImeEfekta.GetComponent<FadeImeEfekta>().Prekidaj_Prikaz_Imena_Efekta();
    }

    //*************************************************************************************************************************************
    public void Ukljuci_Dugmice_Posle_Slikanja()
    {
        // This mirrors Iskljuci_Dugmice_Pri_Slikanju, except that it does not restart the
        // effect-name display.
        dugme_switch_camera.gameObject.SetActive(true);
        dugme_tajmer.gameObject.SetActive(true);
        dugme_blic.gameObject.SetActive(true);
        dugme_settings.gameObject.SetActive(true);
    }

    //***************************************************************************************************************************************
    public void Iskljuci_Dugmice_Pri_Slikanju_Slike_Iz_Galerije()
    {
        // For a gallery picture only settings and flash are hidden, so switch camera and timer
        // stay as they were.
        dugme_settings.gameObject.SetActive(false);
        dugme_blic.gameObject.SetActive(false);
        FadeImeEfekta.GetComponent<FadeImeEfekta>().Prekidaj_Prikaz_Imena_Efekta();
    }

    //***************************************************************************************************************************************
    public void Ukljuci_Dugmice_Posle_Slikanja_Slike_Iz_Galerije()
    {
        // This turns back on exactly the two buttons that
        // Iskljuci_Dugmice_Pri_Slikanju_Slike_Iz_Galerije turned off.
        dugme_settings.gameObject.SetActive(true);
        dugme_blic.gameObject.SetActive(true);
    }

    //***************************************************************************************************************************************
    private void Postavi_Sve_Dugmice_Na_mesto()
    {
        // The ratio is height over width. For example, 2340x1080 gives about 2.17 and takes the
        // first branch. 1920x1080 gives about 1.78, so the choice falls to
        // Podesavanja.myAspectRatio.
        float proporcija_aspecta = (float)Screen.height / Screen.width;

        // The measured ratio is checked before the stored aspect setting, so tall screens use this
        // layout whatever myAspectRatio holds. Only four buttons move here; shutter, gallery and
        // go_pro keep their scene positions.
        if (proporcija_aspecta > 1.8f)
        {
            dugme_switch_camera.transform.localPosition = new Vector3(-2.02f, -0.17f, dugme_switch_camera.transform.localPosition.z);
            dugme_tajmer.transform.localPosition = new Vector3(0.0f, -0.17f, dugme_tajmer.transform.localPosition.z);
            dugme_blic.transform.localPosition = new Vector3(2.02f, -0.17f, dugme_tajmer.transform.localPosition.z);
            dugme_settings.transform.localPosition = new Vector3(2.02f, 3.9f, dugme_settings.transform.localPosition.z);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16)
        {
            // For 9:16 only the settings button is moved; every other button keeps the position
            // authored in the scene.
            dugme_settings.transform.localPosition = new Vector3(2.417109f, 3.9f, dugme_settings.transform.localPosition.z);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
        {
            // The shutter keeps its x and only its y changes, so it stays centred horizontally.
            // The go_pro and gallery buttons sit on the same y, mirrored at ±1.8.
            dugme_za_slikanje.transform.localPosition = new Vector3(dugme_za_slikanje.transform.localPosition.x, -4.095f, dugme_za_slikanje.transform.localPosition.z);
            dugme_switch_camera.transform.localPosition = new Vector3(-2.56f, -1.302f, dugme_switch_camera.transform.localPosition.z);
            dugme_tajmer.transform.localPosition = new Vector3(0.0f, -1.302f, dugme_tajmer.transform.localPosition.z);
            dugme_go_pro.transform.localPosition = new Vector3(1.8f, -4.095f, dugme_galerija.transform.localPosition.z);
            dugme_galerija.transform.localPosition = new Vector3(-1.8f, -4.095f, dugme_go_pro.transform.localPosition.z);
            dugme_blic.transform.localPosition = new Vector3(2.56f, -1.302f, dugme_tajmer.transform.localPosition.z);
            dugme_settings.transform.localPosition = new Vector3(2.56f, 3.9f, dugme_settings.transform.localPosition.z);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
        {
            // The 10:16, 10:15 and 3:4 layouts share every value except the mirrored x of go_pro
            // and gallery. Those x values are 1.86, 1.95 and 2.08 respectively.
            dugme_za_slikanje.transform.localPosition = new Vector3(dugme_za_slikanje.transform.localPosition.x, -4.21f, dugme_za_slikanje.transform.localPosition.z);
            dugme_switch_camera.transform.localPosition = new Vector3(-2.68f, -1.55f, dugme_switch_camera.transform.localPosition.z);
            dugme_tajmer.transform.localPosition = new Vector3(0.0f, -1.55f, dugme_tajmer.transform.localPosition.z);
            dugme_go_pro.transform.localPosition = new Vector3(1.86f, -4.21f, dugme_galerija.transform.localPosition.z);
            dugme_galerija.transform.localPosition = new Vector3(-1.86f, -4.21f, dugme_go_pro.transform.localPosition.z);
            dugme_blic.transform.localPosition = new Vector3(2.68f, -1.55f, dugme_tajmer.transform.localPosition.z);
            dugme_settings.transform.localPosition = new Vector3(2.68f, 3.9f, dugme_settings.transform.localPosition.z);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
        {
            dugme_za_slikanje.transform.localPosition = new Vector3(dugme_za_slikanje.transform.localPosition.x, -4.21f, dugme_za_slikanje.transform.localPosition.z);
            dugme_switch_camera.transform.localPosition = new Vector3(-2.68f, -1.55f, dugme_switch_camera.transform.localPosition.z);
            dugme_tajmer.transform.localPosition = new Vector3(0.0f, -1.55f, dugme_tajmer.transform.localPosition.z);
            dugme_go_pro.transform.localPosition = new Vector3(1.95f, -4.21f, dugme_galerija.transform.localPosition.z);
            dugme_galerija.transform.localPosition = new Vector3(-1.95f, -4.21f, dugme_go_pro.transform.localPosition.z);
            dugme_blic.transform.localPosition = new Vector3(2.68f, -1.55f, dugme_tajmer.transform.localPosition.z);
            dugme_settings.transform.localPosition = new Vector3(2.68f, 3.9f, dugme_settings.transform.localPosition.z);
        }
        else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
        {
            // If no branch matches, no button is moved and the positions authored in the scene
            // stay in use.
            dugme_za_slikanje.transform.localPosition = new Vector3(dugme_za_slikanje.transform.localPosition.x, -4.21f, dugme_za_slikanje.transform.localPosition.z);
            dugme_switch_camera.transform.localPosition = new Vector3(-2.68f, -1.55f, dugme_switch_camera.transform.localPosition.z);
            dugme_tajmer.transform.localPosition = new Vector3(0.0f, -1.55f, dugme_tajmer.transform.localPosition.z);
            dugme_go_pro.transform.localPosition = new Vector3(2.08f, -4.21f, dugme_galerija.transform.localPosition.z);
            dugme_galerija.transform.localPosition = new Vector3(-2.08f, -4.21f, dugme_go_pro.transform.localPosition.z);
            dugme_blic.transform.localPosition = new Vector3(2.68f, -1.55f, dugme_tajmer.transform.localPosition.z);
            dugme_settings.transform.localPosition = new Vector3(2.68f, 3.9f, dugme_settings.transform.localPosition.z);
        }
    }

    /// <summary>
    /// Update has an empty body, so the component does no work per frame.
    /// </summary>
    void Update()
    {

    }

}
