/*
 * A public method that recentres the Google VR view when called.
 */
using UnityEngine;

public class recenter : MonoBehaviour {

	public void recenterCam () {
        GvrViewer.Instance.Recenter();
	}
	
}
