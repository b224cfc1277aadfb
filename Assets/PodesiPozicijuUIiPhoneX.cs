/*
 * The first Awake of any instance caches the screen's height-to-width ratio in static fields
 * shared by all instances.
 */
using UnityEngine;

public class PodesiPozicijuUIiPhoneX : MonoBehaviour
{

    public float posY;
    static public float kolicnik = 0;

    private bool setted = false;
    public static bool setovanKolicnik = false;
    void Awake()
    {
        if (!setovanKolicnik)
        {
            setovanKolicnik = true;

            // For example, a 1125x2436 portrait screen gives about 2.17.
            kolicnik = (float)Screen.height / Screen.width;
        }
    }
    void OnEnable()
    {
    }
}
