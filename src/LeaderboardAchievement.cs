/*
 * Pushes the player's stored progress to Google Play Games as kill and level achievements plus a
 * kill-count leaderboard score. Start activates the Play Games platform and starts sign-in only on
 * the first run. It also arms a one-time score post and schedules LACaller every three seconds.
 * LACaller reads counters and marker strings from PlayerPrefs and reports each achievement whose
 * threshold is met and whose marker is still empty. The score is posted on the first poll after
 * sign-in and not again until the component starts again.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;

public class LeaderboardAchievement : MonoBehaviour {

		/// <summary>
		/// Level achievement IDs read by position: entry i is reported once LevelsDone reaches i +
		/// 2, so index 9 is needed when LevelsDone reaches 11.
		/// </summary>
		public string[] LevelAID;
		/// <summary>
		/// These IDs go straight to Social.ReportProgress, and their suffixes match the kill
		/// thresholds tested in LACaller; MostKillsLID goes to Social.ReportScore.
		/// </summary>
		public string Kills10AID;
		public string Kills20AID;
		public string Kills50AID;
		public string Kills100AID;
		public string Kills500AID;
		public string MostKillsLID;
		public GUISkin leaderguiSkin;

		void Start()
		{

				PlayGamesPlatform.Activate();
				PlayGamesPlatform.DebugLogEnabled = true;


				// GetInt returns 0 for a missing key, so sign-in is started only on the first run
				// ever; OnceOnly is set at once without waiting for the sign-in result.
				if(PlayerPrefs.GetInt("OnceOnly") == 0)
				{
						Social.localUser.Authenticate((bool success) => {
								});
						PlayerPrefs.SetInt("OnceOnly", 1);
				}
				// Arms a single score post for this run; LACaller clears it when it sends the
				// score.
				PlayerPrefs.SetInt ("PostScore", 1);
				// Polls every 3 seconds, starting 3 seconds in, so a sign-in that finishes later,
				// or kills and levels recorded later, are still picked up.
				InvokeRepeating ("LACaller", 3f, 3f);

		}
		/// <summary>
		/// Invoked only by its string name through InvokeRepeating, so renaming it stops the
		/// polling without any compile error.
		/// </summary>
		private void LACaller()
		{

        // The marker pattern described for Kills10 holds for every kill and level achievement
        // below, so an achievement already marked done is never reported again.
        if (Social.localUser.authenticated == true) {
						// An empty "Kills10" string means not yet reported; it is set to "done"
						// once the report succeeds, so a report that fails is tried again on the
						// next poll.
						if (PlayerPrefs.GetInt ("Kills") >= 10 && PlayerPrefs.GetString ("Kills10") == string.Empty) {
								Social.ReportProgress (Kills10AID, 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Kills10", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("Kills") >= 20 && PlayerPrefs.GetString ("Kills20") == string.Empty) {
								Social.ReportProgress (Kills20AID, 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Kills20", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("Kills") >= 50 && PlayerPrefs.GetString ("Kills50") == string.Empty) {
								Social.ReportProgress (Kills50AID, 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Kills50", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("Kills") >= 100 && PlayerPrefs.GetString ("Kills100") == string.Empty) {
								Social.ReportProgress (Kills100AID, 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Kills100", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("Kills") >= 500 && PlayerPrefs.GetString ("Kills500") == string.Empty) {
								Social.ReportProgress (Kills500AID, 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Kills500", "done");
										}
								});
						}

						//Levels Achievement

						if (PlayerPrefs.GetInt ("LevelsDone") >= 2 && PlayerPrefs.GetString ("Level1") == string.Empty) {
								// Each LevelN marker pairs with LevelAID[N - 1] and a LevelsDone
								// threshold of N + 1; with LevelsDone = 4, Level1 to Level3
								// (indexes 0 to 2) qualify.
								Social.ReportProgress (LevelAID [0], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level1", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 3 && PlayerPrefs.GetString ("Level2") == string.Empty) {
								Social.ReportProgress (LevelAID [1], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level2", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 4 && PlayerPrefs.GetString ("Level3") == string.Empty) {
								Social.ReportProgress (LevelAID [2], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level3", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 5 && PlayerPrefs.GetString ("Level4") == string.Empty) {
								Social.ReportProgress (LevelAID [3], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level4", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 6 && PlayerPrefs.GetString ("Level5") == string.Empty) {
								Social.ReportProgress (LevelAID [4], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level5", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 7 && PlayerPrefs.GetString ("Level6") == string.Empty) {
								Social.ReportProgress (LevelAID [5], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level6", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 8 && PlayerPrefs.GetString ("Level7") == string.Empty) {
								Social.ReportProgress (LevelAID [6], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level7", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 9 && PlayerPrefs.GetString ("Level8") == string.Empty) {
								Social.ReportProgress (LevelAID [7], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level8", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 10 && PlayerPrefs.GetString ("Level9") == string.Empty) {
								Social.ReportProgress (LevelAID [8], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level9", "done");
										}
								});
						}
						if (PlayerPrefs.GetInt ("LevelsDone") >= 11 && PlayerPrefs.GetString ("Level10") == string.Empty) {
								Social.ReportProgress (LevelAID [9], 100.0, (bool success) => {
										// handle success or failure
										if (success) {
												PlayerPrefs.SetString ("Level10", "done");
										}
								});
						}
				}

				// Checked on every poll whether or not the achievement block ran, but the score
				// still needs a signed-in user.
				if (PlayerPrefs.GetInt ("PostScore") == 1 && Social.localUser.authenticated == true) {
						// Clearing the flag before the report means the score is sent at most once
						// per Start, and the empty callback means a failed post is not retried.
						PlayerPrefs.SetInt ("PostScore", 0);
						Social.ReportScore (PlayerPrefs.GetInt ("Kills"), MostKillsLID, (bool success) => {
								// handle success or failure

						});

				}


		}
}
