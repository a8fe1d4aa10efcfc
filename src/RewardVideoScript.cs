using UnityEngine;

/// <summary>
/// Offers one rewarded video per scene load once health drops below 100.
/// </summary>
public class RewardVideoScript : MonoBehaviour {

		//Make a public texture for the reward video dialog
		public Texture rewardVideoDialog;
		//Make a public skin for the reward
		public GUISkin rewardSkin;
		//Make a variable for when there is no video available
		public Texture noVideoAvailable;
		private bool noVideo;
		//Set a private bool for asking for video
		private bool askforVideo;
		//Make a bool for it to become true
		private bool once;
		//Make a bool for not available
		private bool notAvailable;

		// Use this for initialization
		void Start () {
				noVideo = false;
				// Cleared when the prompt first appears, so the dialog never reappears.
				once = true;
				
		}
		
		// Update is called once per frame
		void Update () {
		
				//If the level is not cleared and the game is not over and the game is not puased and player health is less than 100, ask for video and once is set to false
		if(GameManager.LevelCleared == false && GameManager.GameOver == false && GameManager.GamePaused == false && GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerHealthDeath> ().playerHealth < 100 && once == true){
						askforVideo = true;
						once = false;
						// Freezes gameplay while the dialog shows. OnGUI still runs at a time
						// scale of 0.
						Time.timeScale = 0;
				}
		}

		void OnGUI ()
		{	
				//if ask for video is true
				if (askforVideo == true) {
						//Make a GUI Texture for the position of reward video dialog
						GUI.DrawTexture (new Rect (Screen.width * 0.25f, Screen.height * 0.25f, Screen.width * 0.5f, Screen.height * 0.5f), rewardVideoDialog);
						//if GUI button on the position stating a custom style for the reward skin (customStyles[0]) is true
						if (GUI.Button (new Rect (Screen.width * 0.275f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, rewardSkin.customStyles [0])) {
								//play a reward video
								if (GameObject.Find ("AdCallerObject").GetComponent<AdCallerScript> ().isRewardVideo () == true) {
										//player prefs for the reward video is set to one
										PlayerPrefs.SetInt ("Reward Video", 1);
										GameManager.GamePaused = true;
										// On success, health is restored to the starting value of
										// 1000.
										GameObject.FindGameObjectWithTag ("Player").GetComponent<PlayerHealthDeath> ().playerHealth = 1000;
								} else {
										notAvailable = true;
										// Invoke counts scaled time, so the time scale is restored
										// to 1 here to let the half second elapse.
										Invoke ("FalseAvailable", 0.5f);
										Time.timeScale = 1;
								}

								// The dialog closes after the accept button whatever the outcome.
								askforVideo = false;
						}
						//if GUI button is pressed in the deterined position and the state it is a custom style (customStyles[1]) true
						if (GUI.Button (new Rect (Screen.width * 0.525f, Screen.height * 0.6f, Screen.width * 0.2f, Screen.height * 0.1f), string.Empty, rewardSkin.customStyles [1])) {
								askforVideo = false;
								// Declining resumes normal speed without restoring health.
								Time.timeScale = 1;
						}
				}
				//if not avalabale
				if (notAvailable == true) {
						GUI.DrawTexture (new Rect (Screen.width * 0.2f, Screen.height * 0.4f, Screen.width * 0.6f, Screen.height * 0.2f), noVideoAvailable);
				}
		}

		/// <summary>
		/// Hides the unavailable notice and makes sure time runs again.
		/// </summary>
		void FalseAvailable(){
				notAvailable = false;
				Time.timeScale = 1;
		}
}
