/*
 * The first Awake across all instances stores the height-to-width ratio in static fields and then
 * calls SetVrednost once. Later instances skip both steps.
 */
using UnityEngine;

public class PodesiPozicijuUIiPhoneXObjekata : MonoBehaviour
{

    public float posY;
    static public float kolicnik = 0;

    private bool setted = false;
    /// <summary>
    /// This flag and the ratio are separate from those in PodesiPozicijuUIiPhoneX, and nothing here
    /// clears the flag.
    /// </summary>
    public static bool setovanKolicnik = false;

    public Transform[] transformi;
    public float posY2;

    public Transform[] transformi2;

    void Awake()
    {
        if (!setovanKolicnik)
        {
            setovanKolicnik = true;

            kolicnik = (float)Screen.height / Screen.width;
            SetVrednost();
        }
    }

    void SetVrednost()
    {

    }
}
