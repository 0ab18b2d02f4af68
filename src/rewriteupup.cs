/*
 * A Player entering this trigger replaces the points label with a hint about climbing.
 */
using UnityEngine;
using UnityEngine.UI;

public class rewriteupup : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player") {
			GameObject.Find ("PointsText").GetComponent<Text>().text = "Stick to the sides to climb uphill";
		}
	}

}
