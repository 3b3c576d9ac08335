/*
 * Plays a bird chirp at random 2 to 10 second intervals until die is called, then after a
 * one-second delay swaps the audio clip to a falling sound and stops updating. The shooter scripts
 * call isDead before hitting and die on a hit.
 */
using UnityEngine;

public class birdBehave : MonoBehaviour {

    private float timer;
    private AudioSource birdchirp;
    private AudioClip fallDown;
    private bool dying;
    private float dyingTimer;
    private bool dead;
    // Use this for initialization
    void Start () {
        birdchirp = GetComponent<AudioSource>();
        fallDown = (AudioClip)Resources.Load("laubbetter", typeof(AudioClip));
        timer = Random.Range(2f, 10f);
        dead = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (!dying && !dead)
        {
            timer -= Time.deltaTime;
            if (timer <= 0)
            {
                chirp();
                timer = Random.Range(2f, 10f);
            }
        }
        else 
        {
            if (dying)
            {
                dyingTimer -= Time.deltaTime;
                if (dyingTimer <= 0)
                {
                    dieSound();
                }
            }
        }
	}
    
    void chirp()
    {
        // Stopping first restarts the chirp from the beginning even if the previous one is still
        // playing.
        birdchirp.Stop();
        birdchirp.Play();
    }

    public void die()
    {
        dyingTimer = 1;
        dying = true;
    }

    public void dieSound()
    {
        birdchirp.Stop();
        birdchirp.clip = fallDown;
        birdchirp.Play();
        dying = false;
        dead = true;
    }

    public bool isDead()
    {
        // A dying bird counts as dead so it can't be hit again during the one-second delay.
        if (dead || dying)
            return true;
        else
            return false;
    }
}
