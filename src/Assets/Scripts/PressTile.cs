using UnityEngine;
using UnityEngine.SceneManagement;

public class PressTile : MonoBehaviour
{

    private bool b_pressA;
    private bool b_pressS;
    private bool b_pressJ;
    private bool b_pressK;

    public int i_scoreTile;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tile")
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                if (col.gameObject.GetComponent<Nodes>().tile == 0)
                {
                    i_scoreTile++;
                    Destroy(col.gameObject);
                }
                else
                {
                    GameOver();
                }
            }

            if (Input.GetKeyDown(KeyCode.S))
            {
                if (col.gameObject.GetComponent<Nodes>().tile == 1)
                {
                    i_scoreTile++;
                    Destroy(col.gameObject);
                }
                else
                {
                    GameOver();
                }
            }

            if (Input.GetKeyDown(KeyCode.J))
            {
                if (col.gameObject.GetComponent<Nodes>().tile == 2)
                {
                    i_scoreTile++;
                    Destroy(col.gameObject);
                }
                else
                {
                    GameOver();
                }
            }

            if (Input.GetKeyDown(KeyCode.K))
            {
                if (col.gameObject.GetComponent<Nodes>().tile == 3)
                {
                    i_scoreTile++;
                    Destroy(col.gameObject);
                }
                else
                {
                    GameOver();
                }
            }
        }
    }

    void GameOver()
    {
        print("Errou");
        SceneManager.LoadScene("GameOver");
    }
}
