/*
 * Shows a live device camera feed on the Slika material and sizes the SlikaPrava quad to the
 * feed's aspect and rotation, restarting the feed on enable and whenever the camera is switched.
 * Taps are resolved by raycasting from HudCamera and matching object names, and a button counts
 * only when the same object is under the pointer at press and at release. A ScreenShot coroutine
 * saves a numbered PNG under persistentDataPath/PhotoEffects, waits for it on disk and shows it on
 * the finalnaSlikaGame preview.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class SlikanjeSaKameru : MonoBehaviour {

    public Material finalalnaSlikaMat;
    public GameObject finalnaSlikaGame;
    public GameObject switchCameraDugme;

    public Material Slika;
    private bool KameraAktivna;
    WebCamTexture TeksturaKamera;

    public Camera HudCamera;
    private string rez = string.Empty;
    private string putanja = string.Empty;

    int red_brojKamere = 0;

    public string deviceName;

    /// <summary>
    /// Static, so other scripts can read it; true from a press that lands on a HUD object until the
    /// next release.
    /// </summary>
    public static bool kliknuoNaDugme = false;

    public GameObject SlikaPrava;

    private void OnEnable()
    {
        // Always starts from the first device when enabled.
        red_brojKamere = 0;
        StartCoroutine(StartCamera());
    }
    private void OnDisable()
    {

        if (TeksturaKamera != null) TeksturaKamera.Stop();
    }

    IEnumerator StartCamera()
    {

        SlikaPrava.SetActive(false);

        WebCamDevice[] devices = WebCamTexture.devices;
        // Any failure in this block, such as an empty device list making the first device out of
        // range, is logged and ends the coroutine with the preview still hidden.
        try
        {
            Resources.UnloadUnusedAssets();
            if (WebCamTexture.devices != null)
            {
                deviceName = devices[red_brojKamere].name;
            }

            // With only one camera, the switch button is hidden.
            if (devices.Length < 2)
            {
                switchCameraDugme.SetActive(false);
            }

            TeksturaKamera = new WebCamTexture(devices[red_brojKamere].name, Screen.width, Screen.height);
            TeksturaKamera.Play();
            KameraAktivna = true;
            Slika.mainTexture = TeksturaKamera;

        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
            yield break;
        }
        // Waits until the texture reports a real frame size, at least 50 pixels high, before
        // measuring it.
        while (TeksturaKamera.height < 50)
        {
            yield return null;
            yield return null;
        }



        SlikaPrava.SetActive(true);
        // pom is the quad's scaled side for the feed's aspect: a 1280x720 feed gives 5.02*720/1280
        // ≈ 2.82, and because that ratio (0.5625) is below a 1920/1080 ≈ 1.78 screen ratio, pom
        // becomes 6.7.
        float pom = 5.02f * TeksturaKamera.height / TeksturaKamera.width;
        
        if(pom/5.02f  < (float)Screen.height / Screen.width)
        {
            pom = 6.7f;
        }

       
            // Counter-rotates by the reported video angle; at 90 or 270 degrees the axes swap, so
            // pom goes on x.
            SlikaPrava.transform.localRotation = Quaternion.Euler(8.319f, 8.800034f, -TeksturaKamera.videoRotationAngle);
        

        if (TeksturaKamera.videoRotationAngle == 90 || TeksturaKamera.videoRotationAngle == 270)
        {
         
            SlikaPrava.transform.localScale = new Vector3(pom, 5.02f, 1f); //UI size
        }
        else
        {
            SlikaPrava.transform.localScale = new Vector3(5.02f, pom, 1f);  //UI size
        }

        

    }

    void ZavrsiSlikanje()
    {
    }

    IEnumerator ScreenShot()
    {

        int brojka;
        // brojka continues from the last saved number and then skips past any file already on
        // disk; with 4 saved and Photo05.png present, the new photo becomes number 6.
        if (PlayerPrefs.HasKey("brojka"))
        {
            brojka = PlayerPrefs.GetInt("brojka");
        }
        else
        {
            brojka = 0;
        }

        brojka++;

     
       int antiAliasing =   QualitySettings.antiAliasing;

        // Antialiasing is raised for the capture, and the previous value is restored once the file
        // exists.
        QualitySettings.antiAliasing = 8;

        while (File.Exists(Application.persistentDataPath + "/PhotoEffects/" + "Photo0" + brojka.ToString() + ".png"))
        {
            brojka++;

        }
        PlayerPrefs.SetInt("brojka", brojka);

        
        putanja = Application.persistentDataPath + "/PhotoEffects/" + "Photo0" + brojka.ToString() + ".png";
        yield return new WaitForFixedUpdate();
        Resources.UnloadUnusedAssets();
        // Screens under 800 pixels wide are captured at double size.
        if (Screen.width < 800)
        {
            ScreenCapture.CaptureScreenshot("/PhotoEffects/" + "Photo0" + brojka.ToString() + ".png", 2);
        }
        else
        {
            ScreenCapture.CaptureScreenshot("/PhotoEffects/" + "Photo0" + brojka.ToString() + ".png", 1);
        }

        // Polls the full persistentDataPath path every other frame until the capture exists, then
        // waits 0.3 s more before reading it.
        while (!File.Exists(putanja))
        {
            yield return null;
            yield return null;
        }

        yield return new WaitForSeconds(0.3f);
     
        QualitySettings.antiAliasing = antiAliasing;

        string put = Application.persistentDataPath + "/PhotoEffects/" + "Photo0" + brojka.ToString() + ".png";

        Texture2D tex = null;
        
        if (File.Exists(put))
        {
            byte[] fileData = File.ReadAllBytes(put);
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData);

            // The preview is 10 units tall and scaled in width by the image's aspect, so a
            // 1080x1920 photo gives 5.625.
            float ratio = (float)tex.width / tex.height;

        finalnaSlikaGame.transform.localScale = new Vector3(10 * ratio, 10, 0.1f);

        finalalnaSlikaMat.mainTexture = tex;
            finalnaSlikaGame.SetActive(true);
        }
        else
        {
            finalnaSlikaGame.SetActive(false);
        }
    }

    // Use this for initialization
    void Start () {
        if (!Directory.Exists(Application.persistentDataPath + "/PhotoEffects"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/PhotoEffects");
        }
    }
	
	void AnimateButton(string ime, bool pritisnuto)
    {
        // A missed raycast gives an empty name, which fails the Contains test, so Find is not
        // called with it.
        if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
        GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
        
    }
	// Update is called once per frame
	void Update () {

        // Escape stops the feed but leaves this object active.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (TeksturaKamera != null) TeksturaKamera.Stop();
        }

        if (Input.GetMouseButtonDown(0))
        {
            //Udarac na dugmice

            rez = RaycastFunct2DCamera(Input.mousePosition);
            AnimateButton(rez, true);


            if (rez != string.Empty)
            {
                kliknuoNaDugme = true;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            kliknuoNaDugme = false;

            string pomocni = RaycastFunct2DCamera(Input.mousePosition);
            AnimateButton(rez, false);
            // Acts only if press and release hit the same object; the release animation uses the
            // name recorded at the press.
            if (rez == pomocni)
            {
                if (pomocni == "SwitchCameraDugme")
                {
                    if (TeksturaKamera != null) TeksturaKamera.Stop();

                    // Cycles through the devices and wraps around: with two cameras the index goes
                    // 0, 1, 0.
                    if (red_brojKamere < WebCamTexture.devices.Length - 1) { red_brojKamere++; }
                    else { red_brojKamere = 0; }



                    StartCoroutine(StartCamera());


                }else
                if (pomocni == "DonePhotoDugme")
                {
                




                }
                else
                if (pomocni == "BackDugme")
                {
                  
                }
                else
               if(pomocni == "HelpDugme")
                {
                   
                }
                else
               if (pomocni == "Tutorijal")
                {
                   
                   
                }
                else
                if (pomocni == "PauseDugme")
                {
                   
                   
                }
                else
                if (pomocni == "UnpauseDugme")
                {
                  
                }
                else
                    if (pomocni == "ResetDugme")
                {
                  
                }




            }

         


        }

    }


    string RaycastFunct2DCamera(Vector3 tach)
    {
        RaycastHit hit;
        // Casts from the HUD camera up to 30 units and returns the name of the object hit, or an
        // empty string on a miss.
        Ray ray = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;

        }


        return string.Empty;
    }

  }
