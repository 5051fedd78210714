/*
 * Central game controller: it loads saved scores, coins and settings, swaps screens by toggling
 * tagged GUI elements, steers the ball and keeps the five-entry score table. Each load...Screen
 * method first calls loadGUIObjectsWithTag, then re-enables the coin text and symbol where needed,
 * and finally sets the Ingame, Inmenu, Inshop and Inoptions flags that Update and the walls read.
 * During play, Update scrolls this object down and runs inGame each frame, while WallReplication
 * instances raise Score and startCount and flip Started.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GraphicalUserInterface : MonoBehaviour {

	//GameObject Camera
	public Camera c;

	//GameObject Ball 
	public GameObject ball;

	/// <summary>
	/// Counts walls passed before scoring begins. loadGameScreen resets it to 0, inGame shows GO at
	/// 3, and WallReplication sets Started at 4.
	/// </summary>
	public int startCount = 1;

	//Player Score
	public int Score = 0;

	//In game/Menu currency
	public int Kevin = 0;

	//GameObject Title Kevin and his Dinner
	public GameObject title;

	//Repositioning vector for walls
	public Vector3 Position;

	//Robocorn Bonus Ball 
	public bool Robocorn;

	//Authorization Google+
	public bool auth = false;

	//start position of this object
	private Vector3 startPos;

	//PlayWall objects
	public WallReplication w1;
	public WallReplication w2;
	public WallReplication w3;
	public WallReplication w4;
	public WallReplication w5;

	//Ground objects
	public GroundMovement g1;
	public GroundMovement g2;
	public GroundMovement g3;
	public GroundMovement g4;

	/// <summary>
	/// A fresh copy of this object is instantiated by every loadGameScreen call.
	/// </summary>
	public GameObject startArea;

	//Highscore
	public bool NewHighscore = false;
	/// <summary>
	/// highscore1 is the best and highscore5 the lowest; scoreSet keeps them in descending order
	/// and writes them to PlayerPrefs.
	/// </summary>
	public int highscore5;
	public int highscore4;
	public int highscore3;
	public int highscore2;
	public int highscore1;
	public GUIText highscore5Text;
	public GUIText highscore4Text;
	public GUIText highscore3Text;
	public GUIText highscore2Text;
	public GUIText highscore1Text;

	//Highscore background
	public GUITexture Highscore;
	
	//Kevin Symbols and Kevin Text
	public GUIText KevinText;
	public GameObject KevinSymbol;

	//Button Sounds
	public AudioSource ButtonAudio;
	
	//Sound of Ingame track
	public AudioSource IngameAudio;
	/// <summary>
	/// Touches over this texture are excluded from steering.
	/// </summary>
	public GUITexture pauseButton;

	//Sound of Menu Track
	public AudioSource InMenuAudio;

	//Ingame Score
	public GUIText ScoreText;
	public GUIText ScoreText2;

	//Ingame Text
	public GUIText AttentionText;
	public GUIText AttentionText2;

	//boolean set once the start countdown is over
	public bool Started = false;

	//Show explanation or not
	public bool showExplanation = true;

	//GUITextures for explanation/introduction
	public GUITexture LeftArrowExplanation;
	public GUITexture RightArrowExplanation;

	//Texts for explanation/introduction
	public GUIText TapToStartInfo;
	public GUIText TouchControl1Explanation;
	public GUIText TouchControl2Explanation;
	public GUIText MovementControlExplanation;

	//Ball Animator component
	public Animator BallAnimator;

	//Pause Game
	public bool pause = false;

	//New Highscore Text
	public GUIText NewHighscoreText;
	public GUIText NewHighscoreText2;

	//are you ingame/game over, in menu, in shop, in options
	public bool Ingame = false;
	/// <summary>
	/// After any load...Screen call at most one of these is true; the game-over, score and credits
	/// screens leave all four false.
	/// </summary>
	public bool Inmenu = true;
	public bool Inshop = false;
	public bool Inoptions = false;

	//shop item
	public GUITexture ShopItemActive;

	//active Item string to initalize active ball
	public string activeItem = "Stone";

	// use minimalistic controls to control ball or not
	public int useMovementControl = 1;

	/// <summary>
	/// Only the value 1 lets loadGameScreen and loadMenuScreen switch the music tracks.
	/// </summary>
	public int soundEnabled = 1;

	/// <summary>
	/// Reads saved settings before choosing the first screen; any key missing from PlayerPrefs
	/// leaves the field's declared default.
	/// </summary>
	void Start () {

		startPos = gameObject.transform.position;

		// Routes Social API calls through GPGSocial.
		Social.Active = new GPGSocial();

		Application.targetFrameRate = 60;
		// Keeps the display awake, since play by tilting alone involves no touches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if(PlayerPrefs.HasKey("Highscore5"))
		{
			highscore5 = PlayerPrefs.GetInt("Highscore5");
		}

		if(PlayerPrefs.HasKey("Highscore4"))
		{
			highscore4 = PlayerPrefs.GetInt("Highscore4");
		}

		if(PlayerPrefs.HasKey("Highscore3"))
		{
			highscore3 = PlayerPrefs.GetInt("Highscore3");
		}

		if(PlayerPrefs.HasKey("Highscore2"))
		{
			highscore2 = PlayerPrefs.GetInt("Highscore2");
		}

		if(PlayerPrefs.HasKey("Highscore1"))
		{
			highscore1 = PlayerPrefs.GetInt("Highscore1");
		}

		// The saved ball name picks the animator state in loadMenuScreen; Stone is the fallback.
		if(PlayerPrefs.HasKey("ActiveItem"))
		{
			activeItem = PlayerPrefs.GetString("ActiveItem");
		}
		else
		{
			activeItem = "Stone";
		}

		if(PlayerPrefs.HasKey("UseMovementControl"))
		{
			useMovementControl = PlayerPrefs.GetInt("UseMovementControl");
		}

		if(PlayerPrefs.HasKey("SoundEnabled"))
		{
			soundEnabled = PlayerPrefs.GetInt("SoundEnabled");
		}

		if(PlayerPrefs.HasKey("Kevin"))
		{
			Kevin = PlayerPrefs.GetInt("Kevin");
		}

		//Skip Explanation/Introduction if the player chose not to show
		if(PlayerPrefs.HasKey("ShowExplanation") && PlayerPrefs.GetInt("ShowExplanation") == 0)
		{
			showExplanation = false;
		}
		//start Explanation/Introduction
		if(showExplanation)
		{
			// The menu setup below runs only when the explanation is skipped.
			Application.LoadLevel("Explanation");
		}
		//skip Explanation
		else
		{
			loadMenuScreen();
		}

	}
	/// <summary>
	/// Runs every frame while Ingame: hides the explanation elements, mirrors Score into both score
	/// texts and, once Started and not paused, moves the ball sideways.
	/// </summary>
	void inGame() {

		LeftArrowExplanation.enabled = false;
		RightArrowExplanation.enabled = false;
		TapToStartInfo.enabled = false;
		TouchControl1Explanation.enabled = false;
		TouchControl2Explanation.enabled = false;
		MovementControlExplanation.enabled = false;

		ScoreText.text = Score.ToString();
		ScoreText2.text = Score.ToString();

		if(Started)
		{
			AttentionText.text = string.Empty;
			AttentionText2.text = string.Empty;

			if(!pause)
			{
				// With useMovementControl 1, tilt always applies and touch or keys add to it; with
				// any other value only touch or keys steer.
				if(useMovementControl == 1)
				{
					//move ball left/right depending on rotation towards left/right
					ball.transform.Translate(Vector2.right * Input.acceleration.x * 10 * Time.deltaTime, Space.World);

					//move ball left/right if one touches left/right side of screen
					if(Input.touchCount > 0)
					{
						//move left
						if(Input.GetTouch(0).position.x < Screen.width / 2 && !pauseButton.HitTest(Input.mousePosition))
						{
							// Only the first touch counts; the pause button check keeps a pause
							// tap from also steering.
							ball.transform.Translate(-Vector2.right * 5 * Time.deltaTime, Space.World);
						}
						//move right
						else if(Input.GetTouch(0).position.x > Screen.width / 2 && !pauseButton.HitTest(Input.mousePosition))
						{
							// Screen.width / 2 is integer division, and a touch exactly at that x
							// matches neither side and leaves the ball still.
							ball.transform.Translate(Vector2.right * 5 * Time.deltaTime, Space.World);
						}
					}
					//move ball left/right if one presses either left or right key
					//left or right key (for testing in unity, as the following code is for mobile devices which have no keyboard)
					else if(Input.anyKey)
					{
						//move left
						if(Input.GetKey(KeyCode.LeftArrow))
						{
							// Arrow keys are read only when no finger is down, because this branch
							// follows the touch check.
							ball.transform.Translate(-Vector2.right * 5 * Time.deltaTime, Space.World);
						}
						//move right
						else if(Input.GetKey(KeyCode.RightArrow))
						{
							ball.transform.Translate(Vector2.right * 5 * Time.deltaTime, Space.World);
						}
					}
				}
				else if(Input.touchCount > 0)
				{
					//move left
					if(Input.GetTouch(0).position.x < Screen.width / 2 && !pauseButton.HitTest(Input.mousePosition))
					{
						// Without tilt, the same screen halves steer at a fixed 5 units per
						// second.
						ball.transform.Translate(-Vector2.right * 5 * Time.deltaTime, Space.World);
					}
					//move right
					else if(Input.GetTouch(0).position.x > Screen.width / 2 && !pauseButton.HitTest(Input.mousePosition))
					{
						ball.transform.Translate(Vector2.right * 5 * Time.deltaTime, Space.World);
					}
				}
				//move ball left/right if one presses either left or right key
				//left or right key (for testing in unity, as the following code is for mobile devices which have no keyboard)
				else if(Input.anyKey)
				{
					//move left
					if(Input.GetKey(KeyCode.LeftArrow))
					{
						ball.transform.Translate(-Vector2.right * 5 * Time.deltaTime, Space.World);
					}
					//move right
					else if(Input.GetKey(KeyCode.RightArrow))
					{
						ball.transform.Translate(Vector2.right * 5 * Time.deltaTime, Space.World);
					}
				}
			}
		}
		else if (!Started && startCount == 3) { //start game
			// startCount 3 is the last pass before the fourth sets Started, so GO shows for that
			// stretch.
			AttentionText.text = "- GO!!! -";
			AttentionText2.text = "- GO!!! -";
		}
	}

	void Update () 
	{
		// Refreshed every frame, so coin changes appear on any screen where the text is enabled.
		KevinText.text = Kevin.ToString();

		// During unpaused play after the explanation, this object moves down 5 units per second;
		// loadGameScreen returns it to startPos.
		if(Ingame && !pause && !showExplanation)
		{
			//Ball will Fall towards top of Screen
			gameObject.transform.Translate (-Vector3.up * 5 * Time.deltaTime, Space.World);
		}
		
		if(Ingame) {
			inGame();
		}

		//play ball animation
		BallAnimator.SetBool("Ingame", Ingame);

	}

	/// <summary>
	/// Returns x with this object's current y plus offset, raised 20 units per timesSetNew. Example:
	/// y -4, offset 2, timesSetNew 3 gives -4 + 2 + 60 = 58.
	/// </summary>
	public Vector3 CalculatePosition (float offset, float x, int timesSetNew){
		return (new Vector3(x, gameObject.transform.position.y + offset + (timesSetNew * 20)));
	}

	//Scene Management Methods
	public void loadShowExplanation() {

	}

	/// <summary>
	/// Resets walls, ground, ball, camera and this object to their start positions, clears
	/// Spur-tagged objects, then switches to the in-game GUI and music with the countdown at 0.
	/// </summary>
	public void loadGameScreen() {
		
		//Initialize Variables
		Score = 0;
		NewHighscore = false;
		pause = false;
		
		//Initialize Walls
		w1.loadStartPos();
		w2.loadStartPos();
		w3.loadStartPos();
		w4.loadStartPos();
		w5.loadStartPos();
		
		//Initialize Ball
		ball.gameObject.transform.position = new Vector3 (0f, -1.563244f, 0);;
		c.gameObject.transform.position = new Vector3 (0f, 1.436756f, -10);
		KevinSymbol.transform.position = new Vector3 (2.6f, -3.1f);
		
		// Clears the game-over flag on the ball's KugelScript component.
		ball.GetComponent<KugelScript>().gameOver = false;
		
		//Initialize Ball Animator
		BallAnimator.SetBool("Collide", false);
		
		//Initialize Ground
		g1.loadStartPos();
		g2.loadStartPos();
		g3.loadStartPos();
		g4.loadStartPos();
		
		//Spawn StartArea
		Instantiate(startArea);
		// Sweeps every loaded active object and destroys those tagged Spur.
		GameObject[] spur = FindObjectsOfType<GameObject>(); // get all objects in the Scene
		
		foreach(GameObject g in spur)
		{
			if(g.gameObject.tag == ("Spur")) //delete all spurs
			{
				Destroy(g);
			}
		}
		
		// Undoes the downward drift of the previous run.
		gameObject.transform.position = startPos;
		
		//Start Game Instead of Game over
		title.SetActive(false);
		KevinSymbol.gameObject.SetActive(false);
		
		//Change Tracks
		if(soundEnabled == 1)
		{
			// Tracks swap only when sound is enabled; otherwise both sources keep their current
			// state.
			IngameAudio.Play();
			InMenuAudio.Stop();
		}
		
		// Enables only InGameComponent elements; everything else, including the explanation texts,
		// is switched off here.
		loadGUIObjectsWithTag ("InGameComponent");
		
		//Apply Ready Text
		AttentionText.text = "- Ready??? -";
		AttentionText2.text = "- Ready??? -";
		
		// Starting at 0, the countdown passes through 3 (GO) to 4 (Started).
		startCount = 0;
		Started = false;
		if(useMovementControl == 0) {
			MovementControlExplanation.enabled = false;
		}
		
		//switch boolean states
		Ingame = true;
		Inshop = false;
		Inoptions = false;
		Inmenu = false;
		
	}

	/// <summary>
	/// Adds this run's Score to the Kevin balance and saves it at once, then shows the game-over
	/// elements.
	/// </summary>
	public void loadGameOverScreen() 
	{
		//Show game over screen
		title.SetActive(false);
		
		//Score Kevin Odysee
		Kevin += Score;
		
		KevinText.text = Kevin.ToString();
		PlayerPrefs.SetInt("Kevin", Kevin);
		
		loadGUIObjectsWithTag ("InGameOverComponent");
		// The coin text and symbol are re-enabled after the tag sweep, which would otherwise have
		// switched them off.
		KevinText.enabled = true;
		KevinSymbol.gameObject.SetActive(true);
		
		// NewHighscore is not changed here; when it is true, the record texts keep the state the
		// tag sweep gave them.
		if(NewHighscore == false) //not new highscore
		{
			NewHighscoreText.enabled = false;
			NewHighscoreText2.enabled = false;
		}
		
		//switch boolean states
		Ingame = false;
		Inshop = false;
		Inoptions = false;
		Inmenu = false;
		
	}

	public void loadMenuScreen() {
		//start menu screen
		title.SetActive(true);

		// Maps activeItem to the animator's CurrentBall: Stone 0, 8-Ball 1, Orange 2, Gold 3,
		// Robocorn 4. Any other name leaves the previous value.
		if(activeItem.Equals("Stone")) {
			BallAnimator.SetInteger("CurrentBall", 0);
		}
		if(activeItem.Equals("8-Ball")) {
			BallAnimator.SetInteger("CurrentBall", 1);
		}
		if(activeItem.Equals("Orange")) {
			BallAnimator.SetInteger("CurrentBall", 2);
		}
		if(activeItem.Equals("Gold")) {
			BallAnimator.SetInteger("CurrentBall", 3);
		}
		if(activeItem.Equals("Robocorn")) {
			BallAnimator.SetInteger("CurrentBall", 4);
		}

		//start in menu track, if not already playing
		if(soundEnabled == 1 && !InMenuAudio.isPlaying)
		{
			// The isPlaying check keeps the menu track from restarting when returning from the
			// shop, options or scores.
			InMenuAudio.Play();
			IngameAudio.Stop();
		}

		loadGUIObjectsWithTag ("InMenuComponent");
		KevinText.enabled = true;
		KevinSymbol.gameObject.SetActive(true);
		KevinText.text = Kevin.ToString();
		
		Ingame = false;
		Inshop = false;
		Inoptions = false;
		Inmenu = true;

	}

	public void loadScoreScreen() {
		//Show score screen
		title.SetActive (false);

		loadGUIObjectsWithTag ("InScoreComponent");
		KevinText.enabled = false;
		KevinSymbol.gameObject.SetActive(false);
		KevinText.text = Kevin.ToString();

		// Lines run from best to lowest; a highscore1 of 42 shows as "1. 42".
		highscore5Text.text = "5. " + highscore5.ToString ();
		highscore4Text.text = "4. " + highscore4.ToString ();
		highscore3Text.text = "3. " + highscore3.ToString ();
		highscore2Text.text = "2. " + highscore2.ToString ();
		highscore1Text.text = "1. " + highscore1.ToString ();

		Ingame = false;
		Inshop = false;
		Inoptions = false;
		Inmenu = false;
	}

	public void loadShopScreen() {
		//show shop screen
		title.SetActive(false);
		
		loadGUIObjectsWithTag ("InShopComponent");
		// The shop keeps the coin balance visible, while the score, credits and options screens
		// hide it.
		KevinText.enabled = true;
		KevinSymbol.gameObject.SetActive(true);
		KevinText.text = Kevin.ToString();

		Ingame = false;
		Inshop = true;
		Inoptions = false;
		Inmenu = false;
	}

	public void loadCreditScreen() {
		//show credits screen
		title.SetActive(false);

		loadGUIObjectsWithTag ("InCreditsComponent");
		KevinText.enabled = false;
		KevinSymbol.gameObject.SetActive(false);
		KevinText.text = Kevin.ToString();

		Ingame = false;
		Inshop = false;
		Inoptions = false;
		Inmenu = false;
	}

	public void loadOptionsScreen() {
		//show options screen
		title.SetActive(false);
	
		loadGUIObjectsWithTag ("InOptionsComponent");
		KevinText.enabled = false;
		KevinText.text = Kevin.ToString();
		
		KevinSymbol.gameObject.SetActive(false);

		Ingame = false;
		Inshop = false;
		Inoptions = true;
		Inmenu = false;
	}

	//Methods
	//Scene Management
	public void loadGUIObjectsWithTag(string tag) {
		// Every GUITexture and GUIText found is switched on if its tag matches exactly and off
		// otherwise, so callers must re-enable shared elements afterwards. Elements on inactive
		// objects are not found and keep their state.
		GUITexture[] GUIObjects = FindObjectsOfType<GUITexture>();

		foreach(GUITexture g in GUIObjects) 
		{
						if(g.gameObject.tag == tag) {
								g.enabled = true;
						} 
						else {
								g.enabled = false;
						}
		}

		GUIText[] GUITextObjects = FindObjectsOfType<GUIText>();

		foreach(GUIText gT in GUITextObjects)
		{
			if(gT.gameObject.tag == tag) {
				gT.enabled = true;
			}
			else {
				gT.enabled = false;
			}
		}
		
	}

	//Ingame Methods
	public void scoreSet(int score)
	{
		// Inserts score into the descending table by strict comparison, shifting lower entries
		// down and dropping the old fifth. Example: 50, 40, 30, 20, 10 with 35 gives 50, 40, 35,
		// 30, 20; a tie at 30 lands below it, giving 50, 40, 30, 30, 20.
		int temporaryHighScore;
		int temporaryHighScore2;
		
		if(highscore1 < score) 
		{
			// The two temporaries take turns holding each displaced value while the next slot is
			// overwritten, so old 1 moves to 2, 2 to 3, 3 to 4 and 4 to 5.
			temporaryHighScore = highscore1;
			highscore1 = score;
			temporaryHighScore2 = highscore2;
			highscore2 = temporaryHighScore;
			temporaryHighScore = highscore3;
			highscore3 = temporaryHighScore2;
			temporaryHighScore2 = highscore4;
			highscore4 = temporaryHighScore;
			highscore5 = temporaryHighScore2;
			
		}
		else if(highscore2 < score) 
		{
			temporaryHighScore2 = highscore2;
			highscore2 = score;
			temporaryHighScore = highscore3;
			highscore3 = temporaryHighScore2;
			temporaryHighScore2 = highscore4;
			highscore4 = temporaryHighScore;
			highscore5 = temporaryHighScore2;
			
		}
		else if(highscore3 < score) 
		{
			temporaryHighScore = highscore3;
			highscore3 = score;
			temporaryHighScore2 = highscore4;
			highscore4 = temporaryHighScore;
			highscore5 = temporaryHighScore2;
			
		}
		else if(highscore4 < score) 
		{
			temporaryHighScore2 = highscore4;
			highscore4 = score;
			highscore5 = temporaryHighScore2;
		}
		else if(highscore5 < score) 
		{
			// A score not above highscore5 changes nothing, but all five are still written back
			// below.
			highscore5 = score;
		}
		//HighScore aktualisieren
		PlayerPrefs.SetInt("Highscore5", highscore5);
		PlayerPrefs.SetInt("Highscore4", highscore4);
		PlayerPrefs.SetInt("Highscore3", highscore3);
		PlayerPrefs.SetInt("Highscore2", highscore2);
		PlayerPrefs.SetInt("Highscore1", highscore1);
	}

}
