/*
 * Produces bursts of knocks: every 7 to 12 seconds it plays the knock sound 3 to 5 times half a
 * second apart, and getKnockHit reports whether the current moment is close to a knock.
 */
using System;
using UnityEngine;

public class industryKnock : MonoBehaviour {

    float timer;
    float miniTimer;
    int knockCount;
    AudioSource knocker;
	// Use this for initialization
	void Start () {
        knocker = GetComponent<AudioSource>();
        timer = UnityEngine.Random.Range(7f, 12f);
        miniTimer = -1;
	}
	
	// Update is called once per frame
	void Update () {
        timer -= Time.deltaTime;
        if (timer <= 0)
        {
            timer = UnityEngine.Random.Range(7f, 12f);
            // Truncating a value from 3.1 to 5.5 gives 3, 4 or 5 knocks.
            knockCount = (int)UnityEngine.Random.Range(3.1f, 5.5f);
        }

        if (knockCount >= 0)
        {
            if (miniTimer <= 0)
            {
                if (knockCount > 0)
                {
                    knock();
                }
                else
                    knockCount = -1;
                miniTimer = .5f;
            }
            else
                miniTimer -= Time.deltaTime;
        }
        else
            miniTimer = -1;
	}
    void knock()
    {
        knocker.Stop();
        knocker.Play();
        knockCount--;
    }

    public bool getKnockHit()
    {
        Debug.Log(miniTimer);
        // miniTimer restarts at 0.5 on each tick, so these windows are the first 0.15 s after a
        // tick and the last 0.15 s before the next; the idle value -1 fails both.
        if (miniTimer > -.1f && miniTimer <= .15f)
            return true;
        if (miniTimer <= .5f && miniTimer > .35f)
            return true;
        return false;
    }
}
