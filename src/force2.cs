/*
 * Keeps the ball rolling once the run starts: it pushes along the horizontal heading while the
 * squared speed is at most 32, about 5.66 units per second.
 */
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

            
		    Vector3 heading = rb.velocity.normalized;
		    heading.y = 0;
		    heading = heading.normalized;

            
            
		    if (rb.velocity.sqrMagnitude <= constantSpeed ){
			    rb.AddForce (heading*constantSpeed);
                
		    }
        }
       
	}
}
