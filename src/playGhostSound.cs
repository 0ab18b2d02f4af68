/*
 * Plays the ghost sound when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class playGhostSound : MonoBehaviour {
    public AudioSource ac_ghosts;
    void OnTriggerEnter(Collider col) {
        if (col.tag == "Player")
            ac_ghosts.Play();
    }
}
