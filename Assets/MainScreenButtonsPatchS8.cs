using UnityEngine;

public class MainScreenButtonsPatchS8 : MonoBehaviour
{
    public Transform bckS8;
    public Transform bckStandard;

	void Start ()
    {
        int x = Screen.width;
        int y = Screen.height;

        float val = (float)y / (float)x;

        if (val > 1.8f)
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
