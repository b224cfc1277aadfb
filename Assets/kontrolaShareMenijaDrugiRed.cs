/*
 * Tracks taps on direct children of this object with the same
 * press-then-release-on-the-same-collider rule as the other share rows. On a completed tap it
 * passes the child's sibling index to Kliknuto_Dugme. Only a hit on a direct child counts; hitting
 * a deeper collider matches nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ArabicSupport;
using Zvuci;
using  static Komunikacija;

public class kontrolaShareMenijaDrugiRed : MonoBehaviour
{
    Transform temp_transform;

    void Start()
    {

    }



    void Kliknuto_Dugme(int indeks_dugmeta)
    {
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            if (Physics.Raycast(ray, out raycastHit))
            {
                // Reset only when the press ray hits something. A press over empty space leaves
                // the previous target in place.
                temp_transform = null;
                for (int i = 0; i < transform.childCount; i++)
                {
                    if (raycastHit.transform == transform.GetChild(i))
                    {
                        temp_transform = transform.GetChild(i);
                    }
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            if (Physics.Raycast(ray, out raycastHit))
            {
                // The release must hit the same child that was recorded on press.
                if (raycastHit.transform == temp_transform)
                {
                    for (int i = 0; i < transform.childCount; i++)
                    {
                        if (temp_transform == transform.GetChild(i))
                        {
                            Kliknuto_Dugme(i);
                        }
                    }
                }
            }
        }
    }
}
