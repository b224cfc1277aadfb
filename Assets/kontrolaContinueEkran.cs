/*
 * Shows a continue screen whose loader bar fills over five seconds, after which
 * Komunikacija.Sistem.ProveriInterstitialPocetak is called. The public ImaInterstitialPocetak then
 * either swaps the loader for a continue button or hides the screen. Tapping continue requests
 * Reklame(3) and sets a flag, so the screen hides when the application resumes. If kupljeno_pro is
 * 1 in PlayerPrefs the screen hides as soon as it is enabled, and disabling it calls
 * ProveriNative.
 */
using UnityEngine;
using UnityEngine.UI;

public class kontrolaContinueEkran : MonoBehaviour
{

    public GameObject ContinueDugme, LoaderCeo;
    public Image loaderBar;
    bool loading;
    float duration = 5;
    float koef = 1f;
    /// <summary>
    /// levo is the bar's starting right-edge inset in pixels; OnEnable picks it from the screen's
    /// aspect ratio.
    /// </summary>
    float time, levo = 920f;

    Transform temp_transform;
    bool reklameBool;

    void OnEnable()
    {
        //Za dijalog//
        float odnos = (float)Screen.height / Screen.width;

        // Screen height over width selects the inset; for 1920×1080 the ratio is 1.78, which falls
        // in the 1.71 band and gives 920.
        if (odnos > 2f) { levo = 765f; }
        else if (odnos > 1.85) { levo = 790f; }
        else if (odnos > 1.71f) { levo = 920f; }
        else if (odnos > 1.61f) { levo = 1000f; }
        else if (odnos > 1.51f) { levo = 1050f; }
        else if (odnos > 1.41f) { levo = 1130f; }
        else { levo = 1300f; }
        //Za dijalog//

        float max_loader = levo - 200f;

        ContinueDugme.SetActive(false);
        LoaderCeo.SetActive(true);
        // The speed makes the inset go from −levo to −200 in exactly duration seconds. With levo
        // 920, koef = −720/5 = −144, so offsetMax.x = −920 + 144·t, which reaches −200 at t = 5.
        koef = -max_loader / duration;

        loaderBar.rectTransform.offsetMax = new Vector2(-levo, loaderBar.rectTransform.offsetMax.y);

        loading = true;
        time = 0;

        // Pro users skip the screen, because any argument other than "ima" deactivates it.
        if (PlayerPrefs.GetInt("kupljeno_pro", 0) == 1) { ImaInterstitialPocetak("nema");  }
    }


    /// <summary>
    /// Capitalises the first letter of s and writes it to the TextMesh on the active object named
    /// text_continue_Nelokalizovano; s must not be empty or Substring throws.
    /// </summary>
    public void SetujTextContinue(string s)
    {
        if (GameObject.Find("text_continue_Nelokalizovano") != null)
        {
            GameObject.Find("text_continue_Nelokalizovano").transform.GetComponent<TextMesh>().text = s.Substring(0, 1).ToUpper() + s.Substring(1);

        }
    }

    void OnDisable()
    {
        Debug.Log("<color=red>NativeAd:</color> Komunikacija : ProveriNative DisableContinueEkrana :");
        Komunikacija.Sistem.ProveriNative("DisableContinueEkrana");
    }


    public void ImaInterstitialPocetak(string s)
    {
        if (s == "ima")
        {
            LoaderCeo.SetActive(false);
            ContinueDugme.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }


    void Update()
    {
        if (loading)
        {

            if (time < duration)
            {
                time += Time.deltaTime;
                loaderBar.rectTransform.offsetMax = new Vector2(-levo - time * koef, loaderBar.rectTransform.offsetMax.y);
            }

            else
            {
                loading = false;
                // The last time step can push time past duration, so the bar is snapped to exactly
                // −200 once loading ends.
                loaderBar.rectTransform.offsetMax = new Vector2(-200, loaderBar.rectTransform.offsetMax.y);

                Komunikacija.Sistem.ProveriInterstitialPocetak();
            }
        }


        // Same press/release pattern: the continue tap counts only if both raycasts hit the
        // continue button.
        if (Input.GetMouseButtonDown(0))
        {
            temp_transform = null;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == ContinueDugme.transform) { temp_transform = ContinueDugme.transform; }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit))
            {
                if (hit.transform == temp_transform && temp_transform == ContinueDugme.transform)
                {
                    Zvuci.mZvuci.Pusti_Zvuk_0();
                    reklameBool = true;
                    Komunikacija.Sistem.Reklame(3);
                }
            }
        }//PRST GORE//
    }




    /// <summary>
    /// On resume, hides the screen only if continue was tapped before the pause; the flag is
    /// cleared so this happens once.
    /// </summary>
    void OnApplicationPause(bool paused)
    {

        if (!paused)
        {
            if (reklameBool) { reklameBool = false; this.gameObject.SetActive(false); }
        }
    }
}
