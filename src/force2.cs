using UnityEngine;

public class force2 : MonoBehaviour {

	Rigidbody rb;
	private float constantSpeed = 32f;

	// Use this for initialization
	void Start () {
		rb = this.GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update () {
        if (FollowBall.okToGo == true)
        {

            
		    // Push along the flat heading. A purely vertical velocity gives a zero heading and no
		    // push.
		    Vector3 forwardSpeed = this.GetComponent<Rigidbody> ().velocity.normalized;
		    forwardSpeed.y = 0;
		    forwardSpeed = forwardSpeed.normalized;

            
            
		    // Pushes only while squared speed is at most 32, that is a speed up to about 5.66.
		    if (this.GetComponent<Rigidbody> ().velocity.sqrMagnitude <= constantSpeed ){
			    this.GetComponent<Rigidbody> ().AddForce (forwardSpeed*constantSpeed);
                
		    }
        }
       
	}
}
