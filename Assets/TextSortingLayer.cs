/*
 * On every enable, this copies the sorting layer name and order onto this object's Renderer.
 */
using UnityEngine;

public class TextSortingLayer : MonoBehaviour
{
    public int SortingLayerOrder;
    public string NameOfSortingLayer = "Default";
    private void OnEnable()
    {
        this.GetComponent<Renderer>().sortingLayerName = NameOfSortingLayer;
        this.GetComponent<Renderer>().sortingOrder = SortingLayerOrder;
    }
}
