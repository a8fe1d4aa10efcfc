using UnityEngine;

/// <summary>
/// Other scripts set the static flags below. OnGUI checks them in the order game over, level
/// cleared, then paused, so game over wins if both end flags are set.
/// </summary>
public class GameManager : MonoBehaviour {

	//for checking game is over
	public static bool GameOver;

	//for checking level is cleared
	public static bool LevelCleared;

	//for checking game is paused
	public static bool GamePaused;

	//for showing the level objective texture
	private bool Obj;

	//for flag
	private bool LevelClearedOnce;
	private bool GameOverOnce;
	private bool PauseOnce;

	/// <summary>
	/// Statics keep their values across a scene reload, so Start sets this and the three flags
	/// back.
	/// </summary>
	public static int Cash = 0;

	public GUISkin gameSkin;

	//Unity texture for game pause,game over,game clear
	public Texture gamePauseTex;
	public Texture gameOverTex;
	public Texture gameClearTex;
	public Texture levelObj;
	public Texture enemyHealthBar;
	public Texture playerHealthBar;

	void Start () 
	{
		//initialization
		GameOver = false;
		LevelCleared = false;
		GamePaused = false;
		Obj = true;

		// The menus set these ad flags to 1 later. They are cleared here so a value from the last
		// play does not carry over.
		PlayerPrefs.SetInt ("Pause",0);
		PlayerPrefs.SetInt ("LevelClear", 0);
		PlayerPrefs.SetInt ("GameOver", 0);
		PlayerPrefs.SetInt ("RewardVideo", 0);
		PlayerPrefs.SetInt ("Load",0);

		LevelClearedOnce = true;
		GameOverOnce = true;
		PauseOnce = true;

		Cash = 0;

		// A restart or next level always begins with 5 knives.
		PlayerPrefs.SetInt ("KnifeCount",5);

		// Integer math, the same as width / 50. For example, 1280 px wide gives 12800 / 500 = 25.
		gameSkin.customStyles [4].fontSize = (Screen.width*10) / 500;

		//Google analytics screen
		if (Application.loadedLevelName == "Level1") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 1");
		}
		if (Application.loadedLevelName == "Level2") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 2");
		}
		if (Application.loadedLevelName == "Level3") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 3");
		}
		if (Application.loadedLevelName == "Level4") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 4");
		}
		if (Application.loadedLevelName == "Level5") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 5");
		}
		if (Application.loadedLevelName == "Level6") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 6");
		}
		if (Application.loadedLevelName == "Level7") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 7");
		}
		if (Application.loadedLevelName == "Level8") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 8");
		}
		if (Application.loadedLevelName == "Level9") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 9");
		}
		if (Application.loadedLevelName == "Level10") {
			GoogleAnalyticsV3.instance.LogScreen ("Level 10");
		}
	}

	void Update () 
	{
		if (Obj == true) {
			//if any key is pressed
			if (Input.anyKeyDown) {
				// Cleared before the Invoke so only the first key press schedules startEnd.
				Obj = false;

				//2 seconds of wait to show level announcememt texture
				Invoke ("startEnd",2f);
			}
		}
	}

	/// <summary>
	/// OnGUI can run more than once per frame, so one-time side effects sit behind the Once flags.
	/// </summary>
	void OnGUI()
	{
		//if not pressed any key
		if (Obj == true) {
			GUI.DrawTexture (new Rect (Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.6f), levelObj);
		}

		//if game is over
		if (GameOver == true) {
			GUI.DrawTexture(new Rect(Screen.width*0.025f, Screen.height*0.15f, Screen.width*0.5f, Screen.height*0.7f), gameOverTex);

			//Printing restart and back to menu button
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.35f, Screen.width * 0.2f, Screen.height * 0.1f),string.Empty ,gameSkin.customStyles[1]))
			{
				Application.LoadLevel(Application.loadedLevel);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Restart Button", 1);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty ,gameSkin.customStyles[2]))
			{
				Application.LoadLevel(1);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Menu Button", 1);
			}

			//Check this flag to avoid mulitple calling and for google analytics
			if(GameOverOnce == true)
			{
				GameOverOnce = false;

				//for adds
				PlayerPrefs.SetInt("GameOver",1);

				//Google analytics screen
				GoogleAnalyticsV3.instance.LogScreen("Game Over");
			}
		} 

		//if level is cleared
		else if(LevelCleared == true)
		{
			//Check this flag to avoid mulitple calling and for google analytics
			if(LevelClearedOnce == true)
			{
				// LevelsCleared is never reset in Start, so it counts clears across plays, for
				// example 3 becomes 4.
				LevelClearedOnce = false;

				//for adds
				PlayerPrefs.SetInt("LevelsCleared",PlayerPrefs.GetInt("LevelsCleared")+1);

				//for adds
				PlayerPrefs.SetInt("LevelClear",1);

				//Google analytics screen
				GoogleAnalyticsV3.instance.LogScreen("Levels Cleared");
			}

			GUI.DrawTexture (new Rect (Screen.width * 0.025f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.7f), gameClearTex);
			
			//Printing restart, next level, and back to menu button
			
			if (Application.loadedLevelName != "Level10" &&GUI.Button (new Rect (Screen.width * 0.18f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, gameSkin.customStyles [3])) {
				// This only works if levels sit in consecutive build order.
				Application.LoadLevel (Application.loadedLevel + 1);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent ("Game Play", "Level" + Application.loadedLevel.ToString (), "Next Button", 1);				
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty ,gameSkin.customStyles[1]))
			{
				Application.LoadLevel(Application.loadedLevel);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Restart Button", 1);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.675f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty ,gameSkin.customStyles[2]))
			{
				Application.LoadLevel(1);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Menu Button", 1);
			}

			// This runs on every OnGUI call while the menu is up. It stores the build index, not
			// the number in the scene name, and only raises it, so replaying an earlier level
			// keeps the progress made.
			if (Application.loadedLevel > PlayerPrefs.GetInt("LevelsDone")) {
				PlayerPrefs.SetInt("LevelsDone",Application.loadedLevel);
			}
		}	

		//if pause button is clicked
		else if (GamePaused == true) 
		{

			GUI.DrawTexture (new Rect (Screen.width * 0.025f, Screen.height * 0.15f, Screen.width * 0.5f, Screen.height * 0.7f), gamePauseTex);
			
			//Printing resume, restart and back to menu button
			
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty ,gameSkin.customStyles[0]))
			{
				//for enabling all the time functions
				Time.timeScale = 1;
				GamePaused = false;

				//Google analytics
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Resume Button", 1);
			}

			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.5f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty ,gameSkin.customStyles[1]))
			{
				//for enabling all the time functions
				Time.timeScale = 1;
				// Time.timeScale is global and survives a scene load, so it is set back to 1
				// first. Without that, the reloaded scene would start frozen.
				Application.LoadLevel(Application.loadedLevel);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Restart Button", 1);
			}
			
			if(GUI.Button(new Rect(Screen.width * 0.18f, Screen.height * 0.675f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty ,gameSkin.customStyles[2]))
			{
				//for enabling all the time functions
				Time.timeScale = 1;
				Application.LoadLevel(1);
				Load ();
				GoogleAnalyticsV3.instance.LogEvent("Game Play", "Level" + Application.loadedLevel.ToString(), "Menu Button", 1);
			}

			//Check this flag to avoid mulitple calling and for google analytics
			if(PauseOnce == true)
			{
				// PauseOnce is not reset on resume, so "Pause" is only set on the first pause
				// after a level loads.
				PauseOnce = false;

				//for adds
				PlayerPrefs.SetInt("Pause",1);
			}

		}  

		//if game is not paused,gameover,levelcleared, then adding pause,player and enemy healthbar
		if (GamePaused == false && GameOver == false && LevelCleared == false) {
						// Both sides use Screen.width, which keeps the button square. Escape also
						// pauses.
						if (GUI.Button (new Rect (Screen.width * 0f, Screen.height * 0f, Screen.width * 0.1f, Screen.width * 0.1f), string.Empty, gameSkin.customStyles [5]) || Input.GetKeyDown (KeyCode.Escape)) {
								Time.timeScale = 0f;
								GamePaused = true;
						}
						
						GUI.Label (new Rect (Screen.width * 0.65f, Screen.height * 0.001f, Screen.width * 0.1f, Screen.height * 0.1f), "Player Health", gameSkin.customStyles [4]);
						GUI.Label (new Rect (Screen.width * 0.3f, Screen.height * 0.001f, Screen.width * 0.1f, Screen.height * 0.1f), "Enemy Health", gameSkin.customStyles [4]);
				}

	}

	//for delay
	void startEnd()
	{
		// Called by name through Invoke, so renaming this method breaks the delayed call.
		EnemyAttack.startWelcome = false;
	}

	//for loading animation
	void Load() 
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
	}
}

/// <summary>
/// Clears the level when something tagged "Player" collides with this object. OnCollisionEnter
/// needs a non-trigger collider and a Rigidbody on one side.
/// </summary>
public class GirlFriendLevel2Condition : MonoBehaviour {

	void Start () {

	}
	
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "Player") {
			GameManager.LevelCleared = true;
		}
	}
}
