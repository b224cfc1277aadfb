/*
 * Closes a dialog when one of its three buttons is pressed and released on the same button. Every
 * button plays the same sound and deactivates the object. The dialog also closes itself in any
 * frame where NativeAdKontroler.aktivan is true.
 */
using Zvuci;
using UnityEngine;

public class kontrolaNoInternetDijalog : MonoBehaviour
{

    public Transform dugme_back;
    public Transform dugme_ok;
    public Transform dugme_no;
    Transform temp_transform;
    bool pustena_animacija_dugmeta;
    Transform transform_koji_se_animira;

    void Update()
    {
        // Checked every frame, before input is read.
        if (NativeAdKontroler.aktivan) {
            gameObject.SetActive(false);

        }
        if (Input.GetMouseButtonDown(0))
        {
            // Cleared on each press, so a press off the buttons leaves nothing to match on
            // release.
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_back)
                {
                    temp_transform = dugme_back;
                }
                if (hit.transform == dugme_ok)
                {
                    temp_transform = dugme_ok;
                }
                if (hit.transform == dugme_no) {
                    temp_transform = dugme_no;
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {

                // The release counts only over the button that was pressed. A press on one button
                // and a release on another does nothing.
                if (hit.transform == temp_transform)
                {
                    if (hit.transform == dugme_back)
                    {
                        mZvuci.Pusti_Zvuk_0();
                        gameObject.SetActive(false);
                    }
                    if (hit.transform == dugme_ok)
                    {
                        mZvuci.Pusti_Zvuk_0();
                        gameObject.SetActive(false);
                    }
                    if (hit.transform == dugme_no)
                    {
                        mZvuci.Pusti_Zvuk_0();
                        gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
