/*
 * On enable shows the first child and hides the second; the two public methods switch which of
 * these two children is visible.
 */
using UnityEngine;

public class kontrolaDugmeGoPro : MonoBehaviour
{

    void OnEnable()
    {

        UkljuciMoreAppsDugme();

    }


    public void UkljuciGoProDugme() { this.transform.GetChild(0).gameObject.SetActive(false); this.transform.GetChild(1).gameObject.SetActive(true); }

    public void UkljuciMoreAppsDugme() { this.transform.GetChild(0).gameObject.SetActive(true); this.transform.GetChild(1).gameObject.SetActive(false); }
}
