using UnityEngine;

/// <summary>
/// Empty component; Start and Update have no behaviour.
/// </summary>
public class menu_ui : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
