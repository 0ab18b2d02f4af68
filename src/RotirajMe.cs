/*
 * Wobbles an object with a slow random rotation. On each axis whose rotation passes a limit, it
 * picks a new random speed of the opposite sign.
 */
using UnityEngine;

public class RotirajMe : MonoBehaviour {

    private float x_s;
    private float y_s;
    private float z_s;
    private float factor = 700;

    private float x_max = 0.12f;
    private float x_min = -0.12f;
    private float y_max = 0.04f;
    private float y_min = -0.04f;

	void Start () {
        x_s = Random.Range(-15,15);
        y_s = Random.Range(-5, 5);
        z_s = Random.Range(-15,15);
	}
	
	
	void Update () {

        // Each speed is divided by 700 to give degrees per frame, with no time scaling; 14 gives
        // 0.02 degrees each frame.
        transform.Rotate(x_s / factor, y_s / factor, z_s / factor);
        if (transform.localRotation.x >= x_max)
        {
            // Integer Random.Range leaves out its upper bound, so this gives -30 to -1, while (0,
            // 30) can give 0.
            x_s = Random.Range(-30, 0);
        }

        if (transform.localRotation.x <= x_min)
        {
            x_s = Random.Range(0, 30);
        }

        if (transform.localRotation.y <= y_min)
        {
            y_s = Random.Range(0, 10);
        }

        if (transform.localRotation.y >= y_max)
        {
            y_s = Random.Range(-10, 0);
        }

        // The z axis uses the x limits.
        if (transform.localRotation.z >= x_max)
        {
            z_s = Random.Range(-30, 0);
        }

        if (transform.localRotation.z <= x_min)
        {
            z_s = Random.Range(0, 30);
        }

	}

    void rotateme()
    {
        
    }
}
