using UnityEngine;
using UnityEngine.SceneManagement;

public class Title : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Space on the title screen loads the scene named "test"; that name must match a scene in
        // the build.
        if (Input.GetKeyDown(KeyCode.Space)) {
            SceneManager.LoadScene("test");
        }
    }
}
