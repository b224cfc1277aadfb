/*
 * Runs a dialog with three buttons: back, buy and watch. Update raycasts from the main camera on
 * press and on release, and a button acts only when both hits land on it. The dialog then plays a
 * click sound and deactivates itself. DostupanVideo and NedostupanVideo tint the watch button's
 * sprites with the active or the inactive colour.
 */
using UnityEngine;

public class kontrolaBuyFullAppOrWatchVideoDijalog : MonoBehaviour
{

    public Transform dugme_back, dugme_buy, dugme_watch;

    /// <summary>
    /// Button hit on press; a release acts only when its raycast hits this same transform, so
    /// sliding off a button cancels it.
    /// </summary>
    Transform temp_transform;

    //ZA ANIMACIJU//
    bool pustena_animacija_dugmeta;
    Transform transform_koji_se_animira;

    public Color bojaNeaktivnodugme, bojaAktivnodugme;

    //ZA SLAJDER I TEXT ZA ZVUCI//
    public Transform SlajderZaEfekte;
    //ZA SLAJDER I TEXT ZA ZVUCI//



    //KLJUC//
    public void DostupanVideo()
    {
        SetujDugmeWatchNaAktivno();
    }



    public void NedostupanVideo()
    {
        SetujDugmeWatchNaNeaktivno();
    }




    /// <summary>
    /// Recolours each SpriteRenderer among the direct children of dugme_watch's last child and
    /// skips children without one; dugme_watch must have at least one child.
    /// </summary>
    public void SetujDugmeWatchNaNeaktivno()
    {
        for (int i = 0; i < dugme_watch.GetChild(dugme_watch.childCount - 1).childCount; i++)
        {
            if (dugme_watch.GetChild(dugme_watch.childCount - 1).GetChild(i).GetComponent<SpriteRenderer>() != null)
            { dugme_watch.GetChild(dugme_watch.childCount - 1).GetChild(i).GetComponent<SpriteRenderer>().color = bojaNeaktivnodugme; }
        }
    }

    public void SetujDugmeWatchNaAktivno()
    {
        for (int i = 0; i < dugme_watch.GetChild(dugme_watch.childCount - 1).childCount; i++)
        {
            if (dugme_watch.GetChild(dugme_watch.childCount - 1).GetChild(i).GetComponent<SpriteRenderer>() != null)
            { dugme_watch.GetChild(dugme_watch.childCount - 1).GetChild(i).GetComponent<SpriteRenderer>().color = bojaAktivnodugme; }
        }
    }//KLJUC//





    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            // Cleared on every press, so a press that misses all three buttons makes the next
            // release do nothing.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_back) { temp_transform = dugme_back; }
                if (hit.transform == dugme_buy) { temp_transform = dugme_buy; }
                if (hit.transform == dugme_watch) { temp_transform = dugme_watch; }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == temp_transform)
                {
                    // Each button plays the same sound and then deactivates the dialog; buy calls
                    // Komunikacija.Sistem.KupiPro before hiding.
                    if (hit.transform == dugme_back) { Zvuci.mZvuci.Pusti_Zvuk_0(); this.gameObject.SetActive(false); }

                    if (hit.transform == dugme_buy)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_0();

                        Komunikacija.Sistem.KupiPro();

                        this.gameObject.SetActive(false);
                    }

                    if (hit.transform == dugme_watch)
                    {
                        Zvuci.mZvuci.Pusti_Zvuk_0();
                        this.gameObject.SetActive(false);
                    }
                }
            }
        }

    }
}
