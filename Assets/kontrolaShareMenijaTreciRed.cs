/*
 * Handles the share menu's third row, a single tappable child, GetChild(0), that calls
 * Sistem.MoreApps. Start tints every SpriteRenderer under its first grandchild with a fixed dark
 * gray. Update acts on release only if both the press ray and the release ray hit that child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ArabicSupport;
using Zvuci;
using static Komunikacija;

public class kontrolaShareMenijaTreciRed : MonoBehaviour
{
    private Transform temp_transform;

    /// <summary>
    /// Channels are divided by 256, so red is 39/256 ≈ 0.152.
    /// </summary>
    private Color boja_dugmeta_more_apps = new Color(39f / 256f, 40f / 256f, 42f / 256f);

    void Start()
    {
        // Assumes every child of GetChild(0).GetChild(0) carries a SpriteRenderer.
        for (int i = 0; i < transform.GetChild(0).GetChild(0).childCount; i++)
        {
            transform.GetChild(0).GetChild(0).GetChild(i).GetComponent<SpriteRenderer>().color = boja_dugmeta_more_apps;
        }

    }

    void Kliknuto_Dugme(int indeks_deteta)
    {
        Sistem.MoreApps();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            if (Physics.Raycast(ray, out raycastHit))
            {
                // Reset only when the press ray hits something, so a press over empty space keeps
                // the previous target.
                temp_transform = null;
                if (raycastHit.transform == transform.GetChild(0)) // parent
                {
                    temp_transform = transform.GetChild(0);
                }
            }
        }

        if (Input.GetMouseButtonUp(0))
        {
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit raycastHit;

            // The final comparison with GetChild(0) makes sure that a null or different target
            // never triggers MoreApps.
            if (Physics.Raycast(ray, out raycastHit) && raycastHit.transform == temp_transform && temp_transform == transform.GetChild(0))
            {
                Kliknuto_Dugme(0);
            }
        }
    }
}
