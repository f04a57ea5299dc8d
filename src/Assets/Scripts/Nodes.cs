using UnityEngine;

public class Nodes : MonoBehaviour
{
    public float speedNode;
    /// <summary>
    /// Spawn lane index; PressTile maps 0 to 3 to A, S, J, K.
    /// </summary>
    public int tile;

    int Type;

    AudioSource src_song;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
