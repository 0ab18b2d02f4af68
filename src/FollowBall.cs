using UnityEngine;

public class FollowBall : MonoBehaviour {
    public static bool okToGo;

	void Start () {
        // Static, so reset here each time a track loads: the ball waits for its launch again.
        okToGo = false;
	}
}
