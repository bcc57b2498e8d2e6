using UnityEngine;

public class ballpath : MonoBehaviour
{
    public static ballpath sharedInstance;
    public double gravity = 9.82;
    public double distance;
    public float vertAngle;
    public float horAngle;
    public float force;

    // Start is called before the first frame update
    void Awake()
    {
        sharedInstance = this;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public float MakeVertAngle(float score) {
        // Launch angle is ten degrees per score point, capped at 45; e.g. score 3 gives 30.
        return Mathf.Min(score * 10, 45f);
    }

    public float MakeHorizontalAngle(float noise) {
        // Spread widens with noise: noise 2 gives a random angle in -20..20.
        return Random.Range(-noise * 10, noise * 10);
    }

    public void UseTheForce(float score) {
        // Score 1 gives force 3000.
        force = (score + 5) * 500;
    }
}
