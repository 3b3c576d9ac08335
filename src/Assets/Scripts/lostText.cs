/*
 * Shows the outcome of the hunt. Lost draws a line from the player's view to the industry, shows
 * the loss text and reloads the blindBirdHunt scene after five seconds; Won shows the win text and
 * lets R restart. Whichever is called first wins and the other is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class lostText : MonoBehaviour {
    Text txt;
    LineRenderer line;
    bool lost;
    bool won;
    GameObject industry;
    GameObject player;
    float losingTimer;
	// Use this for initialization
	void Start () {
        txt = GetComponent<Text>();
        lost = false;
        won = false;
        line = GameObject.Find("Line").GetComponent<LineRenderer>();
        industry = GameObject.Find("Industry1");
        player = GameObject.Find("Main Camera");
        // -5 means no restart countdown is running.
        losingTimer = -5;

	}
	
	// Update is called once per frame
	void Update () {
        if (lost)
        {
            line.SetWidth(.001f, .1f);
            // Refreshed every frame so the line follows the camera while it turns.
            line.SetPosition(0, player.transform.position + player.transform.forward);
            line.SetPosition(1, industry.transform.position);
            if (losingTimer != -5)
            {
                losingTimer -= Time.deltaTime;
                if (losingTimer <= 0)
                {
                    SceneManager.LoadScene("blindBirdHunt", LoadSceneMode.Single);
                    // 100 keeps the timer positive so the load isn't requested again in the frames
                    // before the scene switches.
                    losingTimer = 100;
                }
            }
        }
        if (won)
        {
            if (Input.GetKeyDown(KeyCode.R))
            {
                SceneManager.LoadScene("blindBirdHunt", LoadSceneMode.Single);
            }
        }
	}
    public void Lost()
    {
        if (!lost && !won)
        {
            line.SetWidth(.001f, .1f);
            line.SetPosition(0, player.transform.position + player.transform.forward);
            line.SetPosition(1, industry.transform.position);
            lost = true;
            line.enabled=true;
            txt.enabled = true;
            losingTimer = 5;
        }
    }
    public void Won()
    {
        if (!lost && !won)
        {
            won = true;
            GameObject.Find("WinText").GetComponent<Text>().enabled = true;
        }
    }
}
