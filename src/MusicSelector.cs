using UnityEngine;

public class MusicSelector : MonoBehaviour {

	public AudioClip[] myMusic;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Picks a new random track whenever the last one ends. The same track can repeat.
		if (!audio.isPlaying)
		{
			playRandomMusic();
		}
	}
	
	public void playRandomMusic()
	{
		audio.clip = myMusic[Random.Range(0, myMusic.Length)];
		audio.Play();
	}
}
