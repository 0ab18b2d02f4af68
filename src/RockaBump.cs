/*
 * Rocks a bumper back and forth. When the player hits it, the player's velocity is reversed, an
 * outward push comes from the contact point, a sound plays and bump points are added.
 */
using UnityEngine;

public class RockaBump : MonoBehaviour {

    private bool oneWay;
    private float startingRotation;
    private float minRotation;
    private float maxRotation;
    private float press = 0.18f;
    public AudioSource bump;

	void Start () {
	    oneWay = true;
        // The limits apply to the quaternion's y component, not to degrees; a start of 0 gives
        // -0.18 to 0.18.
        startingRotation = transform.localRotation.y;
        minRotation = startingRotation - press;
        maxRotation = startingRotation + press;
        Debug.Log("start " + startingRotation + "min " + minRotation + "max " + maxRotation);
	}

	void Update () {

        if (oneWay == true) {
            transform.Rotate(new Vector3(0,0,300) * Time.deltaTime);
            if (transform.localRotation.y >= maxRotation)
            {
                oneWay = false;
            }
        }

        // This is not an else, so on the frame the flag flips both rotations run and cancel out.
        if (oneWay == false)
        {
            transform.Rotate(new Vector3(0, 0, -300) * Time.deltaTime);
            if (transform.localRotation.y <= minRotation)
            {
                oneWay = true;
            }
        }
	}

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.collider.GetComponent<Rigidbody>().velocity = -1 * col.collider.GetComponent<Rigidbody>().velocity;
            col.collider.GetComponent<Rigidbody>().AddExplosionForce(40, col.contacts[0].point, 1);
            bump.Play();
            Points.addBumpPoints();
        }
    }

}
