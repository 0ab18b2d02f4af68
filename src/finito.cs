/*
 * Any collision stops the timer, adds finish points and loads "main".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class finito : MonoBehaviour {


    void OnCollisionEnter(Collision col)
    {
        Points.endTime();
        Points.addFinishPoints();
        SceneManager.LoadScene("main");
    }
}
