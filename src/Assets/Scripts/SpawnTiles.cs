/*
 * Spawns tiles at a random lane from go_SpawnPos and moves every Tile-tagged object down at
 * speedTile units per second. After the tile created in Start, a new one appears only when the
 * TriggerSpawn on go_Trigger reports a tile entering it.
 */
using UnityEngine;

public class SpawnTiles : MonoBehaviour {

    public GameObject go_Tile;
    public Transform[] go_SpawnPos;

    public float spawnPerSecondTile;
    public float speedTile;

    private GameObject[] go_AllTiles;
    public GameObject go_Trigger;
    public GameObject go_TriggerExit;

    // Use this for initialization
    void Start () {
        int rNum = Random.Range(0, go_SpawnPos.Length);
        GameObject gTemp = Instantiate(go_Tile, go_SpawnPos[rNum].position, go_SpawnPos[rNum].rotation);
        // The lane index stored in tile is what PressTile compares against the pressed key.
        gTemp.AddComponent<Nodes>();
        gTemp.GetComponent<Nodes>().speedNode = speedTile;
        gTemp.GetComponent<Nodes>().tile = rNum;
    }
	
	// Update is called once per frame
	void Update () {
        // A lane is drawn every frame even when nothing spawns; integer Random.Range excludes the
        // upper bound.
        Spawn(Random.Range(0, go_SpawnPos.Length));

        go_AllTiles = GameObject.FindGameObjectsWithTag("Tile");

        foreach (GameObject go in go_AllTiles)
        {
            go.transform.Translate(-Vector2.up * Time.deltaTime * speedTile);
        }

        go_AllTiles = null;
    }

    void Spawn(int point)
    {
        // Clearing the flag after spawning gives at most one tile per frame, however many tiles
        // entered since.
        if (go_Trigger.GetComponent<TriggerSpawn>().b_enterTile == true)
        {
            GameObject go_Spawn = Instantiate(go_Tile, go_SpawnPos[point].position, go_SpawnPos[point].rotation);
            go_Spawn.AddComponent<Nodes>();
            go_Spawn.GetComponent<Nodes>().speedNode = speedTile;
            go_Spawn.GetComponent<Nodes>().tile = point;
            go_Trigger.GetComponent<TriggerSpawn>().b_enterTile = false;
            Debug.Log("spawnou");
        }
    }
}
