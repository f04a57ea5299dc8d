using UnityEngine;

public class Sound : MonoBehaviour {

    public AudioClip[] musics;
    AudioSource as_music;
    float time;

    // Use this for initialization
    void Start () {
        as_music = GetComponent<AudioSource>();
        // Always plays the second clip; musics needs at least two entries.
        as_music.clip = musics[1];
        as_music.Play();
	}
	
	// Update is called once per frame
	void Update () {
        time += Time.deltaTime;
    }
}
