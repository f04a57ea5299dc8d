using UnityEngine;

public class TriggerSpawn : MonoBehaviour {

    public bool b_enterTile;

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("Entrou");
        if(other.gameObject.tag == "Tile")
        {
            // Set on each tile entry; SpawnTiles spawns once and clears it.
            b_enterTile = true;
        }
    }
}
