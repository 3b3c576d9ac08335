using UnityEngine;

public class cheatBirdSee : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.F9))
        {
            // F9 toggles this object's renderer to show or hide it.
            this.GetComponent<MeshRenderer>().enabled = !this.GetComponent<MeshRenderer>().enabled;
        }
	}
}
