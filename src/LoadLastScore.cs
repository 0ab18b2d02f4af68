using UnityEngine;
using UnityEngine.UI;

public class LoadLastScore : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // With no run saved yet, show 0 instead of reading a missing key.
        if (PlayerPrefs.HasKey("lastscore"))
        {
            this.GetComponent<Text>().text = "Last score: " + PlayerPrefs.GetInt("lastscore");
        }
        else { 
            this.GetComponent<Text>().text = "Last score: 0";
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
