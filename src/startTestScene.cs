/*
 * Loads the "testdrive" scene once the user has looked at this object through a 3, 2, 1 countdown;
 * looking away resets it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class startTestScene : MonoBehaviour {
	int countdown;
    public bool lookingAtMe;
    private float nextTime;
    private int interval = 1;


	// Use this for initialization
	void Start () {
		countdown = 3;
        GameObject.Find("countdowntest").GetComponent<Text>().text = string.Empty;
        lookingAtMe = false;
	}

	
	// Update is called once per frame
	void Update () {
		if (Time.time>=nextTime  && lookingAtMe) {
            // Zero is never shown: looking from t = 10 shows 3 at 11, 2 at 12 and 1 at 13, then
            // loads at 14.
            if (countdown > 0)
            {
                GameObject.Find("countdowntest").GetComponent<Text>().text = countdown.ToString();
                nextTime += interval;
            }
            if (countdown <= 0)
            {
                SceneManager.LoadScene("testdrive");

            }
            countdown--;
		}

        // Every frame without gaze resets the count to 3 and clears the text.
        if (!lookingAtMe){
            countdown = 3;
            GameObject.Find("countdowntest").GetComponent<Text>().text = string.Empty;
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
