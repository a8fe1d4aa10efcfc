/*
 * Draws the main menu with immediate-mode GUI and switches between four panels: main menu, level
 * select, settings and exit confirm. The static isMenu and the private isLevels, isSettings and
 * isExit pick the panel, and OnGUI tests them in that order, so only the first true one is drawn.
 * Start resets the panels, starts an analytics session and applies the saved Music and Sound
 * preferences, where 0 means on and 1 means off. Update opens the exit panel on Escape. Level
 * buttons load a scene by build index when LevelsDone allows it, start a busy indicator and remove
 * the ad banner.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class MenuManager : MonoBehaviour {

		public GUISkin menuSkin;
		public GameObject musicObject;
		public Texture background;
		public Texture mainMenuTex;
		public Texture levelsTex;
		public Texture settingsTex;
		public Texture exitTex;
		public Texture lockedTex;
		public string moreAppLink;
		/// <summary>
		/// Static, so other scripts can read or set it without a reference to this component; OnGUI
		/// tests it first, so it wins over the other panel flags.
		/// </summary>
		public static bool isMenu;
		bool isSettings;
		bool isLevels;
		bool isExit;
		/// <summary>
		/// True while the locked notice is drawn on the level panel; LockFalse clears it two
		/// seconds after a level button is pressed.
		/// </summary>
		bool lockstatus;
		/// <summary>
		/// Appended to the Play Store details URL for the share and rate links.
		/// </summary>
		public string bundleIDreview;
		public GUISkin leaderguiSkin;
		
		void Start () {
				GoogleAnalyticsV3.instance.StartSession();
				GoogleAnalyticsV3.instance.LogScreen("Main Menu");
				// Time.timeScale is global and survives scene loads, so setting it to 1 here
				// undoes any slowed or stopped time left from an earlier scene.
				Time.timeScale = 1;
				isMenu = true;
				isSettings = false;
				isLevels = false;
				isExit = false;
				lockstatus = false;



				// GetInt returns 0 for a missing key, so music and sound default to on; 1 means
				// off, and any other value leaves the current state untouched.
				if (PlayerPrefs.GetInt ("Music") == 0) {
						musicObject.SetActive (true);
				} else if (PlayerPrefs.GetInt ("Music") == 1) {
						musicObject.SetActive (false);
				}


				if (PlayerPrefs.GetInt ("Sound") == 0) {
						AudioListener.volume = 1;
				} else if (PlayerPrefs.GetInt ("Sound") == 1) {
						AudioListener.volume = 0;
				}
		
		}
		void Update()
		{
				// Escape, which is also the Android back button, jumps to the exit panel from any
				// panel and clears the lock notice.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						isExit = true;
						isMenu = false;
						isSettings = false;
						isLevels = false;
						lockstatus = false;


			GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Exit Dialog",1);

				}
		}
		void OnGUI()
		{
				// The background is redrawn on every OnGUI call before the active panel, because
				// immediate-mode GUI keeps nothing between calls.
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), background);

				if (isMenu) {
						GUI.DrawTexture(new Rect (Screen.width*0.275f, Screen.height*0.125f, Screen.width*0.4f, Screen.height*0.7f),mainMenuTex);
						// Button rectangles are fractions of the screen size; at 1920x1080 this
						// one is 384x108 pixels with its corner at about (730, 302).
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.28f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [0])) {
								isLevels = true;
								isMenu = false;
								GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Play Button",1);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.405f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [2])) {
								isSettings = true;
								isMenu = false;
								GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Settings Dialog",1);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.53f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [3])) {
							Application.OpenURL(moreAppLink);

							GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","More Apps Button",1);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.655f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [1])) {

								Application.OpenURL ("https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=" + bundleIDreview);

								GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Share Button",1);
						}

						//Leaderboard achievements


				if (GUI.Button (new Rect (Screen.width * 0.1f, Screen.height * 0.7f, Screen.width * 0.11f, Screen.width * 0.11f), string.Empty, leaderguiSkin.customStyles [1])) {
						// Authenticate is asynchronous, so the leaderboard UI opens once sign-in
						// completes.
						if (!Social.localUser.authenticated) {
								Social.localUser.Authenticate ((bool success) => {
										if (success) {
												Social.ShowLeaderboardUI ();
										}
								});
						} else {
								Social.ShowLeaderboardUI ();
						}

						GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Leaderboard Button",1);
				}
				// Both sides use Screen.width, so the icon stays square at any aspect ratio; like
				// the leaderboard button it is drawn only on the main menu panel.
				if (GUI.Button (new Rect (Screen.width * 0.01f, Screen.height * 0.55f, Screen.width * 0.11f, Screen.width * 0.11f), string.Empty, leaderguiSkin.customStyles [0])) {
						if (!Social.localUser.authenticated) {
								Social.localUser.Authenticate ((bool success) => {
										if (success) {
												Social.ShowAchievementsUI ();
										}
								});
						} else {
								Social.ShowAchievementsUI ();
						}

						GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Achievement Button",1);
				}






				} else if (isLevels) {
						// The left column loads build indexes 2 to 6 and the right column loads 7
						// to 11.
						GUI.DrawTexture(new Rect (Screen.width*0.1f, Screen.height*0.05f, Screen.width*0.8f, Screen.height*0.85f),levelsTex);
						if (GUI.Button (new Rect (Screen.width * 0.135f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [5])) {
								// Application.LoadLevel takes effect on the next frame, so Load
								// and the banner call below still run in the menu scene.
								Application.LoadLevel (2);
								Load ();
								// Requires an active object named AdCallerObject with
								// AdCallerScript in the scene; otherwise Find returns null and
								// this line throws.
								GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
						}
						if (GUI.Button (new Rect (Screen.width * 0.135f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [6])) {
								// LevelsDone holds the build index of the last level cleared, so
								// level N unlocks once it is at least N; the first level is always
								// open.
								if (PlayerPrefs.GetInt ("LevelsDone") >= 2) {
										Application.LoadLevel (3);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								// Scheduled on every press, locked or not, so the notice clears
								// about two seconds later.
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.135f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [7])) {
								// Each scene needs LevelsDone of at least its build index minus
								// one; with LevelsDone = 3, the buttons for indexes 2, 3 and 4
								// load and the rest show the locked notice.
								if (PlayerPrefs.GetInt ("LevelsDone") >= 3) {
										Application.LoadLevel (4);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.135f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [8])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 4) {
										Application.LoadLevel (5);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.135f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [9])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 5) {
										Application.LoadLevel (6);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
		
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.2f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [17])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 6) {
										Application.LoadLevel (7);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.325f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [18])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 7) {
										Application.LoadLevel (8);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.45f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [19])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 8) {
										Application.LoadLevel (9);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.575f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [20])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 9) {
										Application.LoadLevel (10);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.7f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [21])) {
								if (PlayerPrefs.GetInt ("LevelsDone") >= 10) {
										Application.LoadLevel (11);
										Load ();
										GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().destroyBanner ();
								} else {
										lockstatus = true;
								}
								Invoke ("LockFalse", 2);
						}
	
						// Back also clears the lock notice, so it does not appear when the level
						// panel is opened again.
						if (GUI.Button (new Rect (Screen.width * 0.68f, Screen.height * 0.73f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [10])) {
								isLevels = false;
								lockstatus = false;
								isMenu = true;
						}
						// Drawn after the buttons, so the notice sits on top of them.
						if (lockstatus) {
								GUI.DrawTexture(new Rect (Screen.width*0.675f, Screen.height*0.25f, Screen.width*0.16f, Screen.height*0.08f),lockedTex);
						}
				} else if (isSettings) {
						GUI.DrawTexture(new Rect (Screen.width*0.275f, Screen.height*0.125f, Screen.width*0.4f, Screen.height*0.7f),settingsTex);
						// Only one music button is drawn per frame, chosen by the saved value, so
						// its style shows the current state; a value other than 0 or 1 draws
						// neither button.
						if (PlayerPrefs.GetInt ("Music") == 0) {
								if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [14])) {
										PlayerPrefs.SetInt ("Music", 1);
										musicObject.SetActive (false);
								}


						} else if (PlayerPrefs.GetInt ("Music") == 1) {
								if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [13])) {
										PlayerPrefs.SetInt ("Music", 0);
										musicObject.SetActive (true);
								}
	
						}

						// AudioListener.volume mutes all audio at once, while the music toggle
						// only deactivates musicObject.
						if (PlayerPrefs.GetInt ("Sound") == 0) {
								if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [15])) {
										// The saved preference is applied again in Start.
										PlayerPrefs.SetInt ("Sound", 1);
										AudioListener.volume = 0;
		
								}

		
						} else if (PlayerPrefs.GetInt ("Sound") == 1) {
								if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [16])) {
										PlayerPrefs.SetInt ("Sound", 0);
										AudioListener.volume = 1;
								}
						}
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [10])) {
								isSettings = false;
								isMenu = true;		
						}

				} else if (isExit) {
						GUI.DrawTexture(new Rect (Screen.width*0.275f, Screen.height*0.125f, Screen.width*0.4f, Screen.height*0.7f),exitTex);
						// Application.Quit is ignored in the Unity editor, so there the exit panel
						// stays open.
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [11])) {
							Application.Quit();
							GoogleAnalyticsV3.instance.LogEvent("Gladiator Game","Main Menu","Exit Dialog",1);
						}	
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.475f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [12])) {
								isExit = false;
								isMenu = true;		
						}
						// Opens the game's Play Store page directly, without the Facebook share
						// wrapper used on the main menu.
						if (GUI.Button (new Rect (Screen.width * 0.38f, Screen.height * 0.65f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, menuSkin.customStyles [22])) {
								Application.OpenURL ("https://play.google.com/store/apps/details?id=" + bundleIDreview);
						}
		
				}
		}
		/// <summary>
		/// Called only through Invoke by its string name, so renaming it stops the locked notice
		/// from clearing, with no compile error.
		/// </summary>
		void LockFalse () {
		lockstatus = false;

		}

		/// <summary>
		/// Shows the large activity spinner while the chosen scene loads; the style has to be set
		/// before StartActivityIndicator is called.
		/// </summary>
		void Load () {
		
			Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator ();
		}

}
