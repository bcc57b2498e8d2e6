using UnityEngine;

public class BallSpawn : MonoBehaviour
{
    public GameObject ballPrefab;
    public static BallSpawn sharedInstance;

    // Start is called before the first frame update
    void Awake()
    {
        sharedInstance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Spawn()
    {
        GameObject newBall = Instantiate(ballPrefab);
        newBall.transform.position = this.transform.position;
        Rigidbody rb = newBall.GetComponent<Rigidbody>();

        // The spawner's own tilt is set to -45 degrees pitch, keeping its yaw, before launching.
        Vector3 eulerAngles = transform.localEulerAngles;

        eulerAngles.x = -45;

        transform.localEulerAngles = eulerAngles;


        // The ball leaves along the spawner's forward axis at 80 units per second.
        rb.velocity = this.transform.forward * 80;
    }
}
