/*
 * Builds a ring of 80 crowd columns and drives the wave they show. Two phases advance each frame
 * at their own speeds, every column reads them, and one randomly chosen column is the target. A
 * Space press while input is open records the target's noise and wave height, then picks a new
 * target and new wave speeds. Once input closes, the wave settles into a slow, steady roll.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudienceManager : MonoBehaviour
{
    public GameObject columnPrefab;
    public List<AudienceColumn> columns = new List<AudienceColumn>();
    int numberOfColumns = 80;

    /// <summary>
    /// Static gate cleared by noise or score when enough presses are recorded, and set again by
    /// BallSequenceManager on reset.
    /// </summary>
    public static bool shouldGetInput = true;

    public float position;
    public float position2;
    public float speed = 20;
    public float speed2 = 14;

    float twoPi = Mathf.PI * 2;

    public float timeSinceLastInput; // how long since the input - direct from the player
    int activeColumn;

    // Start is called before the first frame update
    void Start()
    {
        CreateColumns();
        SetActiveColumn();
    }

    void CreateColumns()
    {
        // Columns are spread evenly: with 80 columns, each is 2π/80 further on in phase and 4.5
        // degrees further around the Y axis.
        float tickSize = twoPi / numberOfColumns;
        float degreeSize = 360f / numberOfColumns;

        for (int i = 0; i < numberOfColumns; i++)
        {
            GameObject newColumn = Instantiate(columnPrefab);
            newColumn.transform.parent = this.transform;
            newColumn.transform.localEulerAngles = new Vector3(0, degreeSize * i, 0);

            AudienceColumn audienceColumn = newColumn.GetComponent<AudienceColumn>();
            audienceColumn.audienceManager = this;
            audienceColumn.position = tickSize * i;
            audienceColumn.SetDistance(91.3f);

            columns.Add(audienceColumn);
        }
    }

    // Update is called once per frame
    void Update()
    {


        timeSinceLastInput += Time.deltaTime;

        position += speed * Time.deltaTime;

        // Subtracting 2π keeps the phase from growing while sin gives the same value.
        if (position > twoPi)
        {
            position -= twoPi;
        }

        position2 += speed2 * Time.deltaTime;

        if (position2 > twoPi)
        {
            position2 -= twoPi;
        }

        if (shouldGetInput)
        {
            if (Input.GetKeyDown(KeyCode.Space))
            {

                // Zeroing the timer drops the crowd jitter right after a press. Noise is recorded
                // before score because the last addScore call reads the noise total to aim the
                // ball.
                timeSinceLastInput = 0;
                // add the noise value
                noise.sharedInstance.addNoise(columns[activeColumn].normalizedNoiseAmount);
                // add the score value
                score.sharedInstance.addScore(columns[activeColumn].amplitude);

                // The target changes only after both values have been read from the old one.
                SetActiveColumn();

                speed = Random.Range(-16f, 16f);
                speed2 = Random.Range(-16f, 16f);
            }

        }
        else
        {
            // With input closed, the wave rolls at a fixed speed and the jitter stays at zero.
            speed = 6;
            speed2 = 0;
            timeSinceLastInput = 0;

        }


    }

    void SetActiveColumn()
    {
        // The int overload of Random.Range excludes the upper bound, so the index is 0..Count-1,
        // and the same column can be picked again.
        activeColumn = Random.Range(0, columns.Count);

        for (int i = 0; i < columns.Count; i++)
        {
            if (i == activeColumn)
            {

                columns[i].isTarget = true;
            }
            else
            {
                columns[i].isTarget = false;
            }
        }
    }


}
