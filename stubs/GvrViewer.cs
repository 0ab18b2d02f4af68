// Stand-in for the Cardboard SDK's GvrViewer, not the SDK: only the recenter that src/ calls.
using UnityEngine.VR;

public class GvrViewer {
    public static readonly GvrViewer Instance = new GvrViewer();

    public void Recenter () {
        InputTracking.Recenter();
    }
}
