/*
 * Turns presses on this object's collider into either a tap or a horizontal swipe, measured in
 * world space through KameraZaRayCast. A press that hits this transform records the start point.
 * Moving more than granica_za_klik in x while held drops the tap candidate. On release, a gesture
 * that is no longer a tap and moved over one world unit in x sends OdaberiEfekat to ObjSaSkriptom:
 * -1 for a move to the right and 1 for a move to the left.
 */
using UnityEngine;

public class SlajderZaSliku : MonoBehaviour {

    public Transform ObjSaSkriptom;

    public Camera KameraZaRayCast;

    private bool bool_prst_dole, bool_prst_gore, potencijalni_klik;

    private Vector3 pocetna_pozicija_misa, trenutna_pozicija_misa;

    private float razlika_po_x, razlika_po_y;

    /// <summary>
    /// Horizontal world distance beyond which a held press stops counting as a tap.
    /// </summary>
    private float granica_za_klik = 0.30f;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {         
                Ray ray = KameraZaRayCast.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray, out hit))
                {
                    // Only presses on this object's own collider start tracking; presses anywhere
                    // else leave the flags untouched.
                    if (hit.transform == transform)
                    {
                    if (!bool_prst_gore)
                    {
                        potencijalni_klik = true;
                    }
                    
                    bool_prst_dole = true;
                    bool_prst_gore = false;

                    pocetna_pozicija_misa = KameraZaRayCast.ScreenToWorldPoint(Input.mousePosition);
                    trenutna_pozicija_misa = pocetna_pozicija_misa;
                    razlika_po_x = 0;
                    razlika_po_y = 0;

                    }
                }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // A release that is still a tap candidate only clears the press flags; no swipe is
            // sent.
            if(bool_prst_dole && potencijalni_klik)
            {
                bool_prst_dole = false;
                bool_prst_gore = true;
                Ray ray = KameraZaRayCast.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                if (Physics.Raycast(ray, out hit))
                {
                    //Ovaj deo nece da se radi jer se namerava na precku

                }
            }
            else if (bool_prst_dole)
            {
                bool_prst_dole = false;
                bool_prst_gore = true;

                trenutna_pozicija_misa = KameraZaRayCast.ScreenToWorldPoint(Input.mousePosition);

                // A start x of 0.2 and an end x of 1.5 give 1.3 > 1, so -1 is sent; moves between
                // -1 and 1 send nothing.
                if (trenutna_pozicija_misa.x - pocetna_pozicija_misa.x > 1)
                {
                    ObjSaSkriptom.SendMessage("OdaberiEfekat", -1);
                    return;
                }

                if (trenutna_pozicija_misa.x - pocetna_pozicija_misa.x < -1)
                {
                    ObjSaSkriptom.SendMessage("OdaberiEfekat", 1);
                    return;
                }
            }
            else if (potencijalni_klik)
            { 
                //Namerio se na precku
            }
        }
        else
        {
            if (bool_prst_dole)
            {

                // While the press is held, both differences are refreshed every frame, but only
                // the x difference affects the tap decision.
                trenutna_pozicija_misa = KameraZaRayCast.ScreenToWorldPoint(Input.mousePosition);

                razlika_po_x = trenutna_pozicija_misa.x - pocetna_pozicija_misa.x;
                razlika_po_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;

                if (potencijalni_klik)
                {
                    if (razlika_po_x > granica_za_klik || razlika_po_x < -granica_za_klik)
                    {
                        potencijalni_klik = false;
                    }
                }

                if (!potencijalni_klik)
                {
                }
            }
        }
        
    }
}
