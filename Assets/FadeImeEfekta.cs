/*
 * Shows the name of the selected effect on child 1 through an Animator for one second, then hides
 * children 0 and 1. Pocni_Prikaz_Imena_Efekta starts a display only when Podesavanja.indeks_efekta
 * differs from the last index shown. Each start replays the clip from time 0 and restarts the
 * timer coroutine. OnEnable hides both children first.
 */
using UnityEngine;
using System.Collections;

public class FadeImeEfekta : MonoBehaviour
{
    private bool animacija;
    private int prethodni_indeks_efekta = -1;
    
    private float koef = 4f;
    
    private float alpha = 5f;
    
    void OnEnable()
    {
        Prekidaj_Prikaz_Imena_Efekta();
    }
   
    void Update()
    {
    }

    public void Prekidaj_Prikaz_Imena_Efekta()
    {
        animacija = false;
        transform.GetChild(1).GetComponent<Animator>().StopPlayback();
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(false);
    }

    public void Pocni_Prikaz_Imena_Efekta()
    {
        // Picking the same index twice in a row shows nothing the second time; for example, effect
        // 3 followed by 3 again.
        if (prethodni_indeks_efekta != Podesavanja.indeks_efekta)
        {
            prethodni_indeks_efekta = Podesavanja.indeks_efekta;
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(1).GetComponent<Animator>().enabled = true;
            transform.GetChild(1).GetComponent<Animator>().Play("textEffect", -1, 0);
            alpha = 5f;
            animacija = true;
            // Stopping by name first keeps an earlier one-second timer from hiding the new display
            // early. Stopping by name works only because the coroutine is also started by name.
            StopCoroutine("Cekaj_Pa_Iskljuci");
            StartCoroutine("Cekaj_Pa_Iskljuci");
        }
    }

    IEnumerator Cekaj_Pa_Iskljuci()
    {
        yield return new WaitForSeconds(1f);
        Prekidaj_Prikaz_Imena_Efekta();
    }
}
