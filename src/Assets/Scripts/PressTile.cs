/*
 * Scores a tile when the key matching its lane is pressed while this trigger overlaps it, and
 * loads the GameOver scene on a wrong key. Update records key presses and FixedUpdate clears them,
 * so presses read in rendered frames can still be seen by the physics trigger callback.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PressTile : MonoBehaviour
{

    private bool b_pressA;
    private bool b_pressS;
    private bool b_pressJ;
    private bool b_pressK;
    private bool b_stepped;

    public int i_scoreTile;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // A flag stays set only while no fixed step has run since the last frame. b_stepped is
        // cleared here and set again by FixedUpdate.
        b_pressA = Input.GetKeyDown(KeyCode.A) || b_pressA && !b_stepped;
        b_pressS = Input.GetKeyDown(KeyCode.S) || b_pressS && !b_stepped;
        b_pressJ = Input.GetKeyDown(KeyCode.J) || b_pressJ && !b_stepped;
        b_pressK = Input.GetKeyDown(KeyCode.K) || b_pressK && !b_stepped;
        b_stepped = false;
    }

    void FixedUpdate()
    {
        // Two fixed steps in a row with no frame between clear every flag, so one press is not
        // applied over many steps.
        if (b_stepped)
        {
            b_pressA = b_pressS = b_pressJ = b_pressK = false;
        }
        b_stepped = true;
    }

    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "Tile")
        {
            if (b_pressA)
            {
                // Keys A, S, J and K map to lane indices 0 to 3 set by SpawnTiles. Each flag is
                // checked on its own, and Destroy only takes effect at frame end, so pressing A
                // and S on a lane-0 tile scores it and then ends the game.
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

            if (b_pressS)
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

            if (b_pressJ)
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

            if (b_pressK)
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
