/*
 * At start, this object is placed at a fixed local position chosen by the screen's height-to-width
 * ratio. Ratios above 1.8 pick one of two positions, and all other ratios use the aspect ratio
 * stored in Podesavanja.
 */
using UnityEngine;

public class ZoomButtonPos : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

        // For example, 1080x2340 gives about 2.17 and takes the first branch, while 1080x2160
        // gives exactly 2.0, which is not above 2, so it takes the second.
        float aspect = (float)Screen.height / Screen.width;


        if (aspect > 1.8F)
        {
            if (aspect > 2F)
            {
                transform.localPosition = new Vector3(-2.02F, -0.14F, -7.4F);
            }
            else
            {
                transform.localPosition = new Vector3(-2.08F, -0.27F, -7.4F);
            }
        }
        else
        {
            // The 3:4, 10:15 and 10:16 cases share one position. Any other enum value leaves the
            // position unchanged.
            if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._3_4)
            {
                transform.localPosition = new Vector3(-2.725f, -1.565f, -7.4f);
            }
            else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_15)
            {
                transform.localPosition = new Vector3(-2.725f, -1.565f, -7.4f);
            }
            else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._10_16)
            {
                transform.localPosition = new Vector3(-2.725f, -1.565f, -7.4f);
            }
            else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_15)
            {
                transform.localPosition = new Vector3(-2.600f, -1.325f, -7.4f);
            }
            else if (Podesavanja.myAspectRatio == Podesavanja.AspecRatio._9_16)
            {
                transform.localPosition = new Vector3(-2.41f, -0.94f, -7.4f);
            }
        }

    }
}
