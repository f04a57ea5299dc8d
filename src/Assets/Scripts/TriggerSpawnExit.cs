using UnityEngine;

public class TriggerSpawnExit : MonoBehaviour
{

    public bool b_exitTile;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Tile")
        {
            // Destroys any Tile-tagged object as it leaves this trigger area.
            Destroy(other.gameObject);
        }
    }
}
