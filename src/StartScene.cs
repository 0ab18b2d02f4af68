/*
 * Loads the scene "scena" once the user has looked at this object through a shown 3, 2, 1, 0
 * countdown; looking away resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class StartScene : MonoBehaviour {
	int countdown;
    public bool lookingAtMe;
    private float nextTime;
    private int interval = 1;


	// Use this for initialization
	void Start () {
		countdown = 3;
        GameObject.Find("countdownreal").GetComponent<Text>().text = string.Empty;
        lookingAtMe = false;
	}

	
	// Update is called once per frame
	void Update () {
		// Looking at it from t = 10 shows 3 at 11, 2 at 12, 1 at 13 and 0 at 14, then loads at 15.
		if (Time.time>=nextTime  && lookingAtMe) {
            if (countdown >= 0)
            {
                GameObject.Find("countdownreal").GetComponent<Text>().text = countdown.ToString();
                nextTime += interval;
            }
            if (countdown < 0)
            {
                SceneManager.LoadScene("scena");
            }
            countdown--;
		}

        // This runs on every frame without gaze, so the count always starts again from 3.
        if (!lookingAtMe){
            countdown = 3;
            GameObject.Find("countdownreal").GetComponent<Text>().text = string.Empty;
        }
	}

    public void lookAtMe(){
        nextTime = Time.time + interval;
        lookingAtMe = true;
    }

    public void lookAway(){
        lookingAtMe = false;
    }
}
