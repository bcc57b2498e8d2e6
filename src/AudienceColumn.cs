/*
 * One ring segment of the crowd. Each frame it turns the manager's two shared phases into a wave
 * height and passes that height, plus idle jitter, to each of its members. It then tints them
 * green if it is the target column, or by height otherwise.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudienceColumn : MonoBehaviour
{
    public AudienceManager audienceManager;
    public GameObject[] dummyObjects;
    public GameObject parentObject;
    /// <summary>
    /// Phase offset of this column, set by AudienceManager to 2π/80 times the column index.
    /// </summary>
    public float position;
    public float amplitude;
    private List<AudienceMember> audienceMembers = new List<AudienceMember>();
    public float normalizedNoiseAmount;


    public bool isTarget;

    // Start is called before the first frame update
    void Start()
    {
        // Each member gets a link back to this column so that SetAmplitude can read isTarget.
        for (int i = 0; i < dummyObjects.Length; i++)
        {
            AudienceMember audienceMember = dummyObjects[i].GetComponent<AudienceMember>();
            audienceMembers.Add(audienceMember);
            audienceMember.column = this;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The average of two sines, so amplitude lies in -1..1.
        amplitude = Mathf.Sin(position + audienceManager.position);
        amplitude += Mathf.Sin(position + audienceManager.position2);
        amplitude *= 0.5f;

        for (int i = 0; i < dummyObjects.Length; i++)
        {


            // Jitter grows with the time since the last Space press and is capped at 10 s. After 4
            // s the limit is 0.4, and a random pick from 0..0.4, doubled, lifts a member by up to
            // 0.8.
            float theNoise = audienceManager.timeSinceLastInput;
            theNoise = Mathf.Clamp(theNoise, 0, 10);
            theNoise = theNoise * 0.1f;
            normalizedNoiseAmount = theNoise;

            theNoise = Random.Range(0, theNoise);

            audienceMembers[i].SetAmplitude(amplitude, theNoise * 2);
        }

        if (isTarget)
        {
            SetColor(Color.green);
        }
        else
        {
            // A height of 1 gives pure red and a height of 0 gives white.
            SetColor(new Color(1, 1 - amplitude, 1 - amplitude));
        }

    }

    void SetColor(Color theColor)
    {
        for (int i = 0; i < audienceMembers.Count; i++)
        {
            audienceMembers[i].SetColor(theColor);
        }
    }

    public void SetDistance(float theDistance)
    {
        parentObject.transform.localPosition = new Vector3(0, 0, theDistance);
    }
}
