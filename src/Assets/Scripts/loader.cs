/*
 * Global keys: F1 and F2 load the two hunt scenes, replacing the current one, and Escape quits.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class loader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            SceneManager.LoadScene("blindBirdHunt", LoadSceneMode.Single);
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            SceneManager.LoadScene("blindBirdHunt2", LoadSceneMode.Single);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Quit does nothing when running in the editor.
            Application.Quit();
        }
	}
}
