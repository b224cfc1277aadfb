/*
 * On releasing S, saves a triple-resolution screenshot, named with a millisecond timestamp, to the
 * app's persistent data folder.
 */
using System;
using UnityEngine;

public class ScreenShot : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	    if(Input.GetKeyUp(KeyCode.S))
        {
            ScreenCapture.CaptureScreenshot(Application.persistentDataPath + "/" + "Screen" + 
                DateTime.Now.ToString("yyMMddHHmmssfff")
                + ".png", 3);
        }
	}
}
