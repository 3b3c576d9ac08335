/*
 * Handles firing at three birds: a left click fires, a shot inside the industryKnock timing window
 * can kill one bird in front of the player near screen centre, and a shot outside it loses. Birds
 * are checked in order 1, 2, 3 and one shot kills at most one; killing all three wins. A
 * two-second countdown after each shot ends in a reload sound that blocks firing until it
 * finishes.
 */
using UnityEngine;

public class gunShoot2 : MonoBehaviour
{
    GameObject bird2;
    GameObject bird1;
    GameObject bird3;
    industryKnock industry1;
    AudioSource shot;
    SetAchievment text;
    birdBehave bird1Code;
    birdBehave bird2Code;
    birdBehave bird3Code;
    lostText IndustryText;
    int birdCount;
    float reloaded;
    AudioClip reloadSound;
    AudioClip ShootSound;

    // Use this for initialization
    void Start()
    {
        reloadSound = (AudioClip)Resources.Load("reload", typeof(AudioClip));
        ShootSound = (AudioClip)Resources.Load("gun shot", typeof(AudioClip));
        bird1 = GameObject.Find("Bird1");
        bird2 = GameObject.Find("Bird2");
        bird3 = GameObject.Find("Bird3");
        bird1Code = bird1.GetComponent<birdBehave>();
        bird2Code = bird2.GetComponent<birdBehave>();
        bird3Code = bird3.GetComponent<birdBehave>();
        birdCount = 3;
        // -1 means ready to fire; a positive value is the seconds left before the reload sound.
        reloaded = -1;
        industry1 = GameObject.Find("Industry1").GetComponent<industryKnock>();
        shot = GetComponent<AudioSource>();
        text = GameObject.Find("Text").GetComponent<SetAchievment>();
        IndustryText = GameObject.Find("LostText").GetComponent<lostText>();
    }

    // Update is called once per frame
    void Update()
    {
        // Fires once when the countdown crosses zero: resetting to -1 stops it repeating and marks
        // the gun ready.
        if (reloaded <= 0 && reloaded != -1)
        {
            reloaded = -1;
            playShot(1);
        }

        // Requiring the audio source to be idle makes the player wait for the reload sound, not
        // just the countdown.
        if (Input.GetMouseButtonDown(0) && reloaded < 0&&!shot.isPlaying)
        {
            Vector3 target = Camera.main.WorldToScreenPoint(bird1.transform.position);
            Vector3 target2 = Camera.main.WorldToScreenPoint(bird2.transform.position);
            Vector3 target3 = Camera.main.WorldToScreenPoint(bird3.transform.position);
            reloaded = 2;
            playShot(0);
            if (industry1.getKnockHit())
            {
                // Set by a kill so the later birds are skipped and a single shot can't kill two.
                bool birdHit = false;
                if (!bird1Code.isDead())
                {
                    Vector3 delta = transform.position - bird1.transform.position;
                    Vector3 delta2 = new Vector3(transform.forward.x, 0, transform.forward.z);
                    // The first test holds when the bird lies more than half a unit ahead along
                    // the player's horizontal forward; 10 units straight ahead gives 9 < 10. The
                    // screen x must also lie between 30% and 70% of the width.
                    if ((delta + delta2.normalized).magnitude < (transform.position - bird1.transform.position).magnitude && target.x > Camera.main.pixelWidth*.3 && target.x < Camera.main.pixelWidth*.7)
                    {
                        text.BirdKilled();
                        bird1Code.die();
                        birdCount--;
                        birdHit = true;
                    }
                }
                if (!birdHit && !bird2Code.isDead())
                {
                    Vector3 delta = transform.position - bird2.transform.position;
                    Vector3 delta2 = new Vector3(transform.forward.x, 0, transform.forward.z);
                    if ((delta + delta2.normalized).magnitude < (transform.position - bird2.transform.position).magnitude && target2.x > Camera.main.pixelWidth*.3 && target2.x < Camera.main.pixelWidth*.7)
                    {
                        text.BirdKilled();
                        bird2Code.die();
                        birdCount--;
                        birdHit = true;
                    }
                }
                if (!birdHit && !bird3Code.isDead())
                {
                    Vector3 delta = transform.position - bird3.transform.position;
                    Vector3 delta2 = new Vector3(transform.forward.x, 0, transform.forward.z);
                    if ((delta + delta2.normalized).magnitude < (transform.position - bird3.transform.position).magnitude && target3.x > Camera.main.pixelWidth*.3 && target3.x < Camera.main.pixelWidth*.7)
                    {
                        text.BirdKilled();
                        bird3Code.die();
                        birdCount--;
                    }
                }
               
                if (birdCount == 0)
                {
                    IndustryText.Won();
                }
            }
            else
            {
                // A shot off the knock rhythm shows YOU LOST only while birds remain; lostText
                // ignores the loss once a win is recorded.
                if (birdCount > 0)
                    text.Lost();
                IndustryText.Lost();
            }
        }
        else if (reloaded != -1)
        {
            reloaded -= Time.deltaTime;
        }

    }

    void playShot(int i)
    {
        if (i == 0)
        {
            shot.clip = ShootSound;
        }
        if (i == 1)
        {
            shot.clip = reloadSound;
        }
        shot.Play();
    }
}
