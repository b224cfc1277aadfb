/*
 * Sizes and places this object for the current screen shape each time it is enabled. A
 * height/width ratio above 1.8 uses one of two fixed layouts. Otherwise it uses the layout for the
 * aspect ratio stored in Podesavanja.myAspectRatio. Every x/y scale is multiplied by
 * Podesavanja.skala_slike_koef, while scale z (0.1) and position z (70.4) are the same in every
 * case.
 */
using UnityEngine;

public class kontrolaEfekataPrekoSlike : MonoBehaviour
{

    private void OnEnable()
    {
        // The cast makes this float division: 1080x2340 gives about 2.17, 1080x2160 gives exactly
        // 2.0, and 1080x1920 gives about 1.78.
        float odnos = (float)Screen.height / Screen.width;

        if (odnos > 1.8f)
        {
            // Strictly greater, so a ratio of exactly 2.0 takes the else layout below.
            if (odnos > 2)
            {
                transform.localScale = new Vector3(4.865f * Podesavanja.skala_slike_koef.x, 4.86f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.8724f, 70.4f);
            }

            else
            {
                transform.localScale = new Vector3(5f * Podesavanja.skala_slike_koef.x, 4.99f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.805f, 70.4f);
            }
        }
        else
        {
            // These are separate ifs rather than else-ifs. If myAspectRatio matches none of the
            // five values, the transform keeps its previous scale and position.
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16)
            {
                transform.localScale = new Vector3(5.65f * Podesavanja.skala_slike_koef.x, 5.65f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.48f, 70.4f);
            }
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
            {
                transform.localScale = new Vector3(6f * Podesavanja.skala_slike_koef.x, 6f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.295f, 70.4f);
            }
            // _10_16, _10_15 and _3_4 all set the same scale and position.
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
            {
                transform.localScale = new Vector3(6.25f * Podesavanja.skala_slike_koef.x, 6.25f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.17f, 70.4f);
            }
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
            {
                transform.localScale = new Vector3(6.25f * Podesavanja.skala_slike_koef.x, 6.25f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.17f, 70.4f);
            }

            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
            {
                transform.localScale = new Vector3(6.25f * Podesavanja.skala_slike_koef.x, 6.25f * Podesavanja.skala_slike_koef.y, 0.1f);
                transform.localPosition = new Vector3(0, 1.17f, 70.4f);
            }
        }

    }
    void Update()
    {
        
    }
}
