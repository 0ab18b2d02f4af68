/*
 * Any collision reloads the scene that is loaded now.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class restart : MonoBehaviour {

    void OnCollisionEnter(Collision col)
    {
        SceneManager.LoadScene(Application.loadedLevelName);
    }
}
