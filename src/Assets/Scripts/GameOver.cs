using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    float time;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;

        // Returns to the Menu scene once five seconds have accumulated.
        if (time >= 5)
        {
            SceneManager.LoadScene("Menu");
        }
    }
}
