/*
 * Flashes the sprites of this object's children: on enable or Prikazi_Efekat their alpha is held
 * at 0.6, then fades out, and after 0.9 s every child is made fully transparent and the fade
 * stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class kontrolaGrida : MonoBehaviour {
    private bool animacija;
    private float koef=10f;
    private float alpha=7f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (animacija)
        {
            // Alpha starts at 7 and falls by 10 per second, so it stays above 0.6 for about 0.64
            // s, with the children held at 0.6. It reaches 0 by 0.7 s and keeps falling until
            // Cekaj_Pa_Iskljuci ends the fade at 0.9 s.
            alpha -= Time.deltaTime * koef;
            for (int i = 0; i < transform.childCount; i++)
            {
                if (alpha < 0.6f)
                    transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, alpha);
                else
                    transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.6f);
            }
        }
    }

    private void OnEnable()
    {
        Prikazi_Efekat();
    }

    public void Prekidaj_Efekat()
    {
        animacija = false;
        for (int i = 0; i < transform.childCount; i++)
            transform.GetChild(i).GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
    }

    public void Prikazi_Efekat()
    {
        // Resetting alpha and restarting the timer lets a repeated call replay the whole flash
        // instead of cutting it short.
        alpha = 7f;
        animacija = true;
        StopCoroutine("Cekaj_Pa_Iskljuci");
        StartCoroutine("Cekaj_Pa_Iskljuci");
    }

    IEnumerator Cekaj_Pa_Iskljuci()
    {
        yield return new WaitForSeconds(0.9f);
        Prekidaj_Efekat();
    }
}
