using UnityEngine;
using UnityEngine.SceneManagement;

public class TrTeleport : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {
        // Only the Player tag switches to the Main scene.
        if(col.gameObject.tag == "Player")
        {
            SceneManager.LoadScene("Main");
        }
    }
}
