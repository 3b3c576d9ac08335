/*
 * Shows a short message on a UI Text, then fades it by a four-second countdown that BirdKilled or
 * Lost restarts.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetAchievment : MonoBehaviour {

    private Text txt;
    private float alpha;

	// Use this for initialization
	void Start () {
        txt = this.GetComponent<Text>();
        alpha = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (alpha > 0)
        {
            // During the first second opacity is 4 minus the countdown, rising from 0 to 1 (at 3.5
            // it is 0.5); afterwards the countdown itself is the alpha.
            if(alpha>3)
            {
                txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, 4-alpha);
            }
            else
                txt.color = new Color(txt.color.r, txt.color.g, txt.color.b, alpha);
            alpha -= Time.deltaTime;
        }

	}
    public void BirdKilled()
    {
        alpha = 4;
        txt.text = "BIRD KILLED";
    }
    public void Lost()
    {
        alpha = 4;
        txt.text = "YOU LOST";
    }
}
