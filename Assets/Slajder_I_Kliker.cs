/*
 * Turns mouse input on a strip of buttons into clicks or drags. A press that hits a direct child
 * of Parent_za_dugmice starts tracking, and horizontal movement past granica_za_klik makes it a
 * drag that moves the strip's local x within the limits set by Setuj_Granice. A release without
 * such movement sends the child's 1-based index to SlajderZaEfekte.Kliknuto_dugme on
 * ObjSaSkriptom. The frame of the press itself only records the start positions.
 */
using UnityEngine;

public class Slajder_I_Kliker : MonoBehaviour {

    public Transform ObjSaSkriptom;

    public Transform Parent_za_dugmice;

    public Camera KameraZaRayCast;

    private bool bool_prst_dole, potencijalni_klik;

    private Transform kliknuto_dugme;

    private Vector3 pocetna_pozicija_misa;

    private float pocetna_pozicija_slajdera;

    private float granica_pocetak, granica_kraj;

    /// <summary>
    /// Measured in world units along x. Once the press crosses it, it stays a drag until release,
    /// even if the mouse comes back.
    /// </summary>
    private float granica_za_klik = 0.30f;

    public void Setuj_Granice(float parametar_1, float parametar_2)
    {
        granica_pocetak = parametar_1;
        granica_kraj = parametar_2;
    }

    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = KameraZaRayCast.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit) && hit.transform.parent == Parent_za_dugmice)
            {
                bool_prst_dole = true;
                potencijalni_klik = true;
                kliknuto_dugme = hit.transform;
                pocetna_pozicija_misa = KameraZaRayCast.ScreenToWorldPoint(Input.mousePosition);
                pocetna_pozicija_slajdera = Parent_za_dugmice.localPosition.x;
            }
        }
        else if (bool_prst_dole)
        {
            float razlika_po_x = KameraZaRayCast.ScreenToWorldPoint(Input.mousePosition).x - pocetna_pozicija_misa.x;

            if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik)
            {
                potencijalni_klik = false;
            }

            if (!potencijalni_klik)
            {
                // The offset divided by the parent's world x scale gives local units: an offset of
                // 0.6 at lossyScale.x 0.5 moves the strip 1.2. granica_kraj is the lower limit and
                // granica_pocetak the upper one.
                float x = Mathf.Clamp(pocetna_pozicija_slajdera + razlika_po_x / Parent_za_dugmice.parent.lossyScale.x, granica_kraj, granica_pocetak);
                Parent_za_dugmice.localPosition = new Vector3(x, Parent_za_dugmice.localPosition.y, Parent_za_dugmice.localPosition.z);
            }

            if (Input.GetMouseButtonUp(0))
            {
                bool_prst_dole = false;

                if (potencijalni_klik)
                {
                    for (int i = 0; i < Parent_za_dugmice.childCount; i++)
                    {
                        if (kliknuto_dugme == Parent_za_dugmice.GetChild(i))
                        {
                            ObjSaSkriptom.GetComponent<SlajderZaEfekte>().Kliknuto_dugme(i + 1);
                        }
                    }
                }
            }
        }
    }
}
