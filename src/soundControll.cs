/*
 * Sets the rolling sound's pitch from the ball's speed, muting it while the ball is off the
 * ground, and plays a wall sound on wall contact.
 */
using UnityEngine;

public class soundControll : MonoBehaviour {

    public AudioSource ac_rollBall;
    public AudioSource ac_wall;
    private bool inAir;
    

    void Update()
    {
        float pitch = GetComponent<Rigidbody>().velocity.sqrMagnitude;
        if (inAir)
            pitch = 0.0f;

        // Squared speed over ten: a speed of 3 gives 9 / 10 = 0.9.
        pitch /= 10f;

        ac_rollBall.pitch = pitch;
    }

    void OnCollisionEnter(Collision col)
    {
        Debug.Log(col.transform.tag);

        if (col.collider.tag == "Ground")
            inAir = false;
        if (col.collider.tag == "Wall")
        {
            ac_wall.Play();
        }
       
    }

    void OnCollisionExit(Collision col)
    {
        if (col.collider.tag == "Ground")
            inAir = true;
    }

    void OnCollisionStay(Collision col)
    {

        Debug.Log(col.transform.tag);
        if (col.collider.tag == "Ground")
            inAir = false;

        // During lasting wall contact, the sound plays again only after the previous play has
        // ended.
        if (col.collider.tag == "Wall" && !ac_wall.isPlaying)
            ac_wall.Play();
    }

}
