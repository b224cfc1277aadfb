/*
 * Exposes a posY value, but its OnEnable body is empty, so enabling does nothing.
 */
using UnityEngine;

public class PodesiPozicijuTransformiPhoneX : MonoBehaviour
{
    public float posY;
    void OnEnable()
    {
    }
}
