/*
 * When enabled, and only while the camera screen object is active in the hierarchy, this loads the
 * image whose path is stored in PlayerPrefs and sets it as the shared material's main texture.
 * Otherwise the image object is hidden. Loading resets the image object's local transform, reads
 * the file's bytes and decodes them into a new texture.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
public class PostaviZadnjuSlikuIzGalerije : MonoBehaviour
{
    public GameObject slikaIzGalerije;
    public Material finalalnaSlikaMat;
    public GameObject camera_ekran;
    private void OnEnable()
    {
        if (camera_ekran.activeInHierarchy)
        {
            UcitajSliku();
        }
        else
        {
            slikaIzGalerije.SetActive(false);
        }

    }
    private void Update()
    {
    }
    void UcitajSliku()
    {
        // The transform is reset on each load, so any earlier move, scale or rotation is
        // discarded.
        slikaIzGalerije.transform.localPosition = new Vector3(0, 0, -1);
        slikaIzGalerije.transform.localScale = new Vector3(1, 1, 1);
        slikaIzGalerije.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);

        Texture2D tex = null;
        byte[] fileData;

        string path = PlayerPrefs.GetString("putanja_do_zadnje_slike");

        // If the file is missing or the stored path is empty, the image object is hidden and the
        // material keeps its current texture.
        if (File.Exists(path) && path != string.Empty)
        {
            slikaIzGalerije.SetActive(true);
            finalalnaSlikaMat.mainTexture = null;
            fileData = File.ReadAllBytes(path);
            // The 2x2 size is only a starting size.
            tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex.LoadImage(fileData); //..this will auto-resize the texture dimensions.

            finalalnaSlikaMat.mainTexture = tex;
        }
        else
        {
            slikaIzGalerije.SetActive(false);
        }
    }
}
