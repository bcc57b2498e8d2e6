/*
 * Stores up to ten noise readings, one per crowd press, and sums them on request. The tenth
 * reading closes crowd input.
 */
using UnityEngine;

public class noise : MonoBehaviour
{
    private float currentTotalNoise;
    private float[] noises;
    public static noise sharedInstance;
    int maxNoise = 10;
    private int numNoise;

    // Start is called before the first frame update
    void Awake()
    {
        sharedInstance = this;
        noises = new float[maxNoise];
        numNoise = 0;
    }

    public float getNoise()
    {
        currentTotalNoise = 0;
        for (int i = 0; i < numNoise; i++)
        {
            currentTotalNoise = currentTotalNoise + noises[i];
        }

        return currentTotalNoise;
    }

    public void addNoise(float theNoise)
    {
        noises[numNoise] = theNoise;
        numNoise++;
        if (numNoise >= maxNoise)
        {
            AudienceManager.shouldGetInput = false;
        }
    }

    /// <summary>
    /// Only the count is cleared. Old values stay in the array, outside the summed range, until
    /// they are overwritten.
    /// </summary>
    public void ResetNoise()
    {
        numNoise = 0;
    }
}
