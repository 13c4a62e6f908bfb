/*
 * Runs one gameplay scene: it counts score, raises the shared world speed, shows the game-over
 * board once, and fades the screen in at start and out before loading another scene. Update drives
 * the fade every frame and reacts to gameOver, which this class never sets. The gameOverScreen
 * latch makes that block run a single time. Restart and MainMenu start a coroutine that fades out,
 * then loads a scene by build index.
 */
using UnityEngine.UI;
using System.Collections;
using UnityEngine;

public class Manager : MonoBehaviour {

	[HideInInspector]
	public bool gameRunning;
	[HideInInspector]
	public bool gameOver;
	[HideInInspector]
	public bool gameOverScreen;

	public int score;

	/// <summary>
	/// MoveObstical reads this every frame as its leftward speed. IncreaseSpeed raises it.
	/// </summary>
	public float worldSpeed = 3f;
	
	//other scripts
	PlayerBehaviour player;
	Advertisement advertisement;

	//GameObjects
	public GameObject ScoreBoard;
	//gameobjects
	GameObject highScoreOBJ;
	GameObject yourScoreOBJ;

	//Animatios
	Animation scoreBoardAnim;
	Animation highScoreAnim;
	Animation yourScoreAnim;

	//UI
	public Image jumpBar;
	public Image jumpBarFrame;
	public Image screenFader;
	public Image tapHitBox;
	//TEXTS
	public Text highScore;
	public Text yourScore;
	public Text scoreText;

	/// <summary>
	/// Working copy of the "AdTimer" PlayerPrefs counter, which persists across sessions.
	/// </summary>
	int adTimer;
	bool showInterstitial;

	bool fadeIn;
	bool fadeOut;

	/// <summary>
	/// Only alpha is non-zero, so fading changes transparency and leaves the white RGB alone. The
	/// step is 0.8 × 4 = 3.2 alpha per second, so going from 1 down to 0.05 takes about 0.3 s.
	/// </summary>
	Color color = new Color (0, 0, 0, 0.8f);

	bool switchFPS;

	// Use this for initialization
	void Awake ()
	{
		// Starts the scene fully covered in white. Start then sets fadeIn to reveal it.
		screenFader.color = Color.white;
	}

	void Start () 
	{
		player = GameObject.Find ("Player").GetComponent ("PlayerBehaviour") as PlayerBehaviour;

		scoreBoardAnim = ScoreBoard.GetComponent<Animation> ();
        highScoreOBJ = GameObject.Find("HighScore");
		highScoreAnim = highScore.GetComponent<Animation>();
		yourScoreOBJ = GameObject.Find ("YourScore");
		yourScoreAnim = yourScoreOBJ.GetComponent<Animation>();
		fadeIn = true;

		advertisement = GetComponent<Advertisement>();

		tapHitBox.enabled = false;
		// Default frame rate. TargetFPSSwitch toggles between this and 60.
		Application.targetFrameRate = 30;
	}
	
	// Update is called once per frame
	void Update ()
	{
		ScreenFader();

		if(gameOver && !gameOverScreen)
		{	
			gameOverScreen = true;
			tapHitBox.enabled = true;
			advertisement.ShowAd();
			//play Animation
			scoreBoardAnim.Play("ScoreBoardEnter");
			yourScoreAnim.Play();

			//check if your score is higher than highScore
			if(score > PlayerPrefs.GetInt("HighScore"))
			{
				PlayerPrefs.SetInt ("HighScore", score);

				highScoreAnim.Play();
			}

			//update Scores
			highScore.text = PlayerPrefs.GetInt("HighScore").ToString();
			yourScore.text = score.ToString();
			jumpBarFrame.enabled = false;
			jumpBar.enabled = false;
			scoreText.enabled = false;
		}

		// Runs once per game over. Example: a stored count of 7 becomes 8, which requests an
		// interstitial and stores 0.
		if(gameOverScreen && !showInterstitial)
		{
			showInterstitial = true;
			adTimer = PlayerPrefs.GetInt("AdTimer");

			adTimer++;

			if(adTimer == 8)
			{
				showInterstitial = true;
				adTimer = 0;
				Debug.Log("Interstitial is Activated");
				advertisement.RequestInterstitial();
			}

			PlayerPrefs.SetInt("AdTimer", adTimer);
		}
		
		//Back Button for Android
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenu();
		}
	}

	public void UpdateScoreText()
	{
		// Each call adds exactly one point, and every call also checks for a speed step.
		score += 1;

		scoreText.text = score.ToString();

		IncreaseSpeed ();
	}

	void IncreaseSpeed()
	{
		//world speed changes meter
		if (score % 12 == 0) 
		{
			if(worldSpeed < 4)
			{
				worldSpeed += 0.2f;
			}
			
			player.ChangeSpeed ();
		}
	}

	public void Restart()
	{
		advertisement.HideAd();
		tapHitBox.enabled = false;
		// Build index 2 reloads gameplay. MainMenu passes 1 instead.
		StartCoroutine ("WaitForRestart", 2);
	}

	public void Quit()
	{
		Application.Quit ();
	}

	public void MainMenu()
	{
		advertisement.HideAd();
		StartCoroutine ("WaitForRestart", 1);
	}

	IEnumerator WaitForRestart(int levelToLoad)
	{
		// The exit animation plays only on the game-over board. Pressing Escape mid-run skips it.
		if (gameOver) 
		{
			scoreBoardAnim.Play ("ScoreBoardExit");
		}
		
		screenFader.enabled = true;
		fadeOut = true;

		// At 3.2 alpha per second the fade reaches 0.95 in about 0.3 s, so the screen is covered
		// before the load.
		yield return new WaitForSeconds (0.5f);
		
		Application.LoadLevel (levelToLoad);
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
				// Snapping to exact end values stops alpha drifting past 0 or 1 by the last frame
				// step.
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

	public void TargetFPSSwitch()
	{
		//one button for target FPS switch
		if (switchFPS) 
		{
			Application.targetFrameRate = 30;
			Debug.Log ("30 fps");
			switchFPS = false;
		}
		
		else 
		{
			Application.targetFrameRate = 60;
			Debug.Log ("60 fps");
			switchFPS = true;
		}
	}
}
