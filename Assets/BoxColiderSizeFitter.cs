/*
 * Sets the BoxCollider's x size to the RectTransform's width each time the object is enabled. It
 * waits for the end of the frame first, so the width it reads is the laid-out one, and it keeps
 * the y size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoxColiderSizeFitter : MonoBehaviour {

    RectTransform rect;
    BoxCollider boxColider;

    void OnEnable () {
        rect = this.gameObject.GetComponent<RectTransform>();
        boxColider = this.gameObject.GetComponent<BoxCollider>();
        StartCoroutine("FindWidth");
    }


    IEnumerator FindWidth()
    {
        yield return new WaitForEndOfFrame();
        if (rect != null && boxColider != null)
        {
            boxColider.size = new Vector2(rect.rect.width, boxColider.size.y);
        }
    }

}
