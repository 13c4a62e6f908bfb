/*
 * Runs the main menu. It fades in from white on start, keeps the "Metronome" object alive across
 * scene loads, quits on Escape, and StartGame fades out before loading build index 2. The fade
 * uses the same alpha step and thresholds as the gameplay manager.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class ManagerMainMenu : MonoBehaviour {

	public Image screenFader;
	Color color = new Color(0,0,0, 0.8f);

	bool fadeIn;
	bool fadeOut;

	GameObject metronome;
	GameObject muteBtn;

	// Use this for initialization
	void Awake ()
	{
		screenFader.color = Color.white;
	}

	void Start () 
	{
		fadeIn = true;
		metronome = GameObject.Find ("Metronome");
		// DontDestroyOnLoad keeps this object when Application.LoadLevel replaces the scene.
		DontDestroyOnLoad (metronome);
		Application.targetFrameRate = 30;
	}
	
	void Update ()
	{
		ScreenFader();

		//Quit Application
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void StartGame()
	{
		StartCoroutine ("WaitForStart");
	}

	public void Quit()
	{
		Application.Quit ();
	}

	IEnumerator WaitForStart()
	{
		
		screenFader.enabled = true;
		fadeOut = true;

		// The half-second wait lets the 3.2-per-second fade cover the screen before the load.
		yield return new WaitForSeconds (0.5f);
		
		Application.LoadLevel (2);
	}

	//function responsible for the Fade Effect
	void ScreenFader()
	{
		if (fadeIn) 
		{
			if (screenFader.color.a > 0.05f) 
			{
				screenFader.color -= color * Time.deltaTime * 4;
			} 
			else
			{
				// Once nearly transparent, the image is disabled so it stops drawing over the
				// menu.
				screenFader.color = new Color (1, 1, 1, 0);
				screenFader.enabled = false;
				fadeIn = false;
			}
		}

		if (fadeOut) 
		{
			if (screenFader.color.a < 0.95f) 
			{
				screenFader.color += color * Time.deltaTime * 4;
			} 
			else 
			{
				screenFader.color = new Color (1, 1, 1, 1);
				fadeOut = false;
			}
		}
	}	
}
