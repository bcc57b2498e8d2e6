/*
 * Plays the swing once all presses are in and shows the distance or a foul. It then waits for
 * Space to clear score and noise and reopen crowd input. Swing is started by score, which finds
 * this object through the static instance set in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallSequenceManager : MonoBehaviour
{
    public Animator batterAnimator;
    public GameObject cameraObject;
    public TextMesh scoreTextMesh;
    public static BallSequenceManager sharedInstance;

    public AudioSource hitAudioSource;

    bool waitForReset;





    // Start is called before the first frame update
    void Awake()
    {
        sharedInstance = this;
    }

    // LateUpdate runs after every Update, so the reset press is not also taken as a crowd press
    void LateUpdate()
    {
        if (waitForReset)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {
                batterAnimator.SetTrigger("reset");
                scoreTextMesh.gameObject.SetActive(false);
                cameraObject.SetActive(false);
                score.sharedInstance.ResetScore();
                noise.sharedInstance.ResetNoise();


                AudienceManager.shouldGetInput = true;
                waitForReset = false;
            }
        }


    }

    public void Swing()
    {

        StartCoroutine(SwingRoutine());
    }

    /// <summary>
    /// Timed sequence: swing trigger, then the ball and hit sound half a second later, then the
    /// result two seconds after that.
    /// </summary>
    IEnumerator SwingRoutine()
    {
        cameraObject.SetActive(true);
        batterAnimator.SetTrigger("swing");



        yield return new WaitForSeconds(0.5f);
        BallSpawn.sharedInstance.Spawn();
        hitAudioSource.Play();
        yield return new WaitForSeconds(2f);

        scoreTextMesh.gameObject.SetActive(true);
        float newScore = score.sharedInstance.getScore();
        // A total of 2.3 gives 460 ft, and the clamp keeps the shown distance between 20 and 1000
        // ft.
        newScore = Mathf.Clamp(newScore, 0.1f, 5);
        newScore = newScore * 200f;
        int wholeScore = (int)newScore;

        // A noise total of 3 or more, out of a possible 10, turns the hit into a foul.
        if (noise.sharedInstance.getNoise() < 3f)
        {
            scoreTextMesh.text = wholeScore.ToString() + " ft";
        }
        else
        {
            scoreTextMesh.text = "Foul Ball!";

        }



        // LateUpdate starts listening for the reset press only from here.
        waitForReset = true;
    }
}
