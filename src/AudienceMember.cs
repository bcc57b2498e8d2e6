/*
 * One crowd figure that rises and falls from its starting local position as its column sets the
 * height, and takes its colour from the column.
 */
using UnityEngine;

public class AudienceMember : MonoBehaviour
{

    public Renderer displayRenderer;
    public AudienceColumn column;

    private Vector3 basePosition;

    // Start is called before the first frame update
    void Start()
    {
        basePosition = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {



    }

    public void SetColor(Color theColor)
    {
        displayRenderer.material.color = theColor;
    }

    /// <summary>
    /// A height of 1 with noise 0.8 lifts the figure 2.05 units, and the target column adds 0.5
    /// more so it stands out.
    /// </summary>
    public void SetAmplitude(float theAmplitude, float theNoise)
    {
        Vector3 offset = Vector3.zero;
        offset.y += theAmplitude * 1.25f + theNoise;

        if (column.isTarget)
        {
            offset.y += 0.5f;
        }

        transform.localPosition = basePosition + offset;
    }
}
