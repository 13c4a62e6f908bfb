using UnityEngine;

public class IntroLoad : MonoBehaviour {

	GameObject musicPlayer;
	// Use this for initialization
	void Start () {

		musicPlayer = GameObject.Find("MusicPlayer");
		// This must come before LoadLevel, or the music object is unloaded with this scene.
		DontDestroyOnLoad (musicPlayer);
		Application.LoadLevel(1);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
