/*
 * Picks one of two backgrounds at Start from the screen aspect. When height divided by width is
 * above 1.8, bckS8 is shown; for example 2960/1440 ≈ 2.06. Otherwise bckStandard is shown; for
 * example 1920/1080 ≈ 1.78.
 */
using UnityEngine;

public class MainScreenButtonsPatchS8 : MonoBehaviour
{
    public Transform bckS8;
    public Transform bckStandard;

	void Start ()
    {
        float odnos = (float)Screen.height / Screen.width;

        if (odnos > 1.8f)
        {
            bckS8.gameObject.SetActive(true);
            bckStandard.gameObject.SetActive(false);
        }
        else 
        {
            bckS8.gameObject.SetActive(false);
            bckStandard.gameObject.SetActive(true);
        }
	}

	void Update ()
    {
	
	}
}
