/*
 * Steers the player ball by head tilt: once the run has started, each frame reads the headset's
 * roll and pushes the ball away from the "leftie" or "rightie" object, harder for a bigger tilt.
 */
using UnityEngine;
using UnityEngine.VR;

public class GuideBall : MonoBehaviour {

    // Use this for initialization
    private Rigidbody leftie;
    private Rigidbody rightie;
    void Start () {
        InputTracking.Recenter();
        leftie = GameObject.Find("leftie").GetComponent<Rigidbody>();
        rightie = GameObject.Find("rightie").GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update () {
        InputTracking.Recenter();

        if (FollowBall.okToGo)
        {

            Rigidbody rbis = GetComponent<Rigidbody>();

            Quaternion headR = InputTracking.GetLocalRotation(VRNode.Head);

            // The sign of the head rotation's z component picks the side; z = -0.1 gives a push of
            // 6 away from leftie.
            if (headR.z < 0)
            {
                rbis.AddExplosionForce(60 * -headR.z, leftie.transform.position, 1);
            }
            if (headR.z>0)
            {
                rbis.AddExplosionForce(60 * headR.z, rightie.transform.position, 1);
            }

        }

    }
}
