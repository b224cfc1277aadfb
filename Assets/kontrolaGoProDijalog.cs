/*
 * Drives a dialog with two button sets, the original one and the newer one under the Tramp header.
 * Any back, ok or no tap plays a click sound and closes the dialog, and ok first calls the rating
 * action. Each enable shows the second dialog variant and hides the first. A tap counts only if
 * the press and release raycasts hit the same button.
 */
using UnityEngine;
using static Komunikacija;
using Zvuci;

public class kontrolaGoProDijalog : MonoBehaviour {
    public Transform dugme_back;
    public Transform dugme_ok;
    public Transform dugme_no;

	[Header("Tramp")]
    public Transform dugme_ok_new;
    public Transform dugme_no_new;
    public Transform dugme_back_new;
    private Transform temp_transform;
    private bool pustena_animacija_dugmeta;
    private Transform transform_koji_se_animira;

    public GameObject dijalog_1;
    public GameObject dijalog_2;
    public Transform text_15;
    public Transform text_remove_ads;
    public Transform slika_efekti;

    private void OnEnable()
    {
        dijalog_1.SetActive(false);
        dijalog_2.SetActive(true);
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == dugme_back)
                    temp_transform = dugme_back;

                if (hit.transform == dugme_ok)
                    temp_transform = dugme_ok;

                if (hit.transform == dugme_no)
                    temp_transform = dugme_no;

				if (hit.transform == dugme_back_new)
                    temp_transform = dugme_back_new;

                if (hit.transform == dugme_ok_new)
                    temp_transform = dugme_ok_new;

                if (hit.transform == dugme_no_new)
                    temp_transform = dugme_no_new;
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            // A hit transform is never null, so a press that missed every button (temp_transform
            // null) cannot trigger an action on release.
            if (Physics.Raycast(ray, out hit) && (hit.transform == temp_transform))
            {
                if (hit.transform == dugme_back || hit.transform == dugme_back_new)
                {
                    mZvuci.Pusti_Zvuk_0();
                    gameObject.SetActive(false);
                }


                if (hit.transform == dugme_ok || hit.transform == dugme_ok_new)
                {
                    mZvuci.Pusti_Zvuk_0();
                    // The rating is requested before the dialog object is disabled.
                    Sistem.Rate();
                    gameObject.SetActive(false);

                }

                if (hit.transform == dugme_no || hit.transform == dugme_no_new)
                {
                    mZvuci.Pusti_Zvuk_0();
                    gameObject.SetActive(false);
                }
            }
        }
    }
}
