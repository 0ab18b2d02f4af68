/*
 * Starts the run three seconds after load: it lets steering begin, starts the score timer and
 * kicks the ball along negative x, then 0.2 seconds later turns on the start box collider and
 * removes this component.
 */
using UnityEngine;
using System.Collections;

public class Push : MonoBehaviour {

	void Start () {
        StartCoroutine (ExecuteAfterTime (3));
	}

	void Update () {
	
	}

    IEnumerator ExecuteAfterTime(float time)
    {
        Debug.Log("started");
        yield return new WaitForSeconds(time);
        FollowBall.okToGo = true;
        Points.startTime();
        GetComponent<Rigidbody>().AddForce(new Vector3(-10, 0, 0), ForceMode.Impulse);
        Debug.Log("ended");
        StartCoroutine (setWall (0.2f));
    }

    IEnumerator setWall(float time){
        yield return new WaitForSeconds(time);
        GameObject.Find("startBox").GetComponent<BoxCollider>().enabled = true;
        Destroy(this);
    }
}
