/*
 * Stores one wave-height reading per crowd press and plays a good or bad sound for each. After
 * maxScores readings it closes input, sets the ball path from the score and noise totals, and
 * starts the swing.
 */
using UnityEngine;

public class score : MonoBehaviour
{
    private float currentTotalScore;
    public int maxScores;
    private float[] scores;
    public static score sharedInstance;
    private int numScores;
    public AudioClip goodClip;
    public AudioClip badClip;
    public AudioSource aSource;

    void Awake()
    {
        sharedInstance = this;
        // The array size comes from the inspector value of maxScores and is read once here.
        scores = new float[maxScores];
        numScores = 0;
    }

    public float getScore()
    {
        currentTotalScore = 0;
        for (int i = 0; i < numScores; i++)
        {
            currentTotalScore = currentTotalScore + scores[i];
        }

        return currentTotalScore;
    }

    public void addScore(float theScore)
    {
        scores[numScores] = theScore;
        numScores++;

        // Each reading is the target column's height in -1..1, and anything above 0.25 counts as
        // good.
        if (theScore > 0.25f)
        {
            aSource.clip = goodClip;
            aSource.Play();
        }
        else
        {
            aSource.clip = badClip;
            aSource.Play();
        }

        if (numScores >= maxScores)
        {
            AudienceManager.shouldGetInput = false;
            // A score total of 2 gives a vertical angle of 20 degrees and a force of 3500. The
            // horizontal angle is random within plus or minus ten times the noise total.
            ballpath.sharedInstance.vertAngle = ballpath.sharedInstance.MakeVertAngle(getScore());
            ballpath.sharedInstance.horAngle = ballpath.sharedInstance.MakeHorizontalAngle(noise.sharedInstance.getNoise());
            ballpath.sharedInstance.UseTheForce(getScore());
            BallSequenceManager.sharedInstance.Swing();
            Debug.Log("Score: " + getScore());
            Debug.Log("Noise: " + noise.sharedInstance.getNoise());
            Debug.Log("Hor Angle: " + ballpath.sharedInstance.horAngle);
            Debug.Log("Vert Angle: " + ballpath.sharedInstance.vertAngle);
            Debug.Log("Force: " + ballpath.sharedInstance.force);
        }
    }

    public void ResetScore()
    {
        numScores = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
