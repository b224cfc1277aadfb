/*
 * Forwards PromeniTekst to Promeni_Tekst_Za_Tajmer on the kontrolaKamere component of the assigned
 * transform.
 */
using UnityEngine;

public class SkriptaZaMenjanjeTekstaZaTajmer : MonoBehaviour
{
    public Transform kontrolaKamere;
    public void PromeniTekst()
    {
        kontrolaKamere.GetComponent<kontrolaKamere>().Promeni_Tekst_Za_Tajmer();
    }
}
