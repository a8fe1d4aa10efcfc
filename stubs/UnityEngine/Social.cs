// Stand-in for the Unity engine's Social API, the door to the sign-in and games service: signing in
// always succeeds; reports and the service's screens are logged.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms {

	public class LocalUser {
		public bool authenticated;

		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			Debug.Log ("Signed in");
			callback (true);
		}
	}
}

namespace UnityEngine {

	public static class Social {
		public static LocalUser localUser = new LocalUser ();

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log ("Achievement " + achievementID + " reported at " + progress + "%");
			callback (true);
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			Debug.Log ("Score " + score + " posted to " + board);
			callback (true);
		}

		public static void ShowLeaderboardUI () { Debug.Log ("Leaderboard shown"); }

		public static void ShowAchievementsUI () { Debug.Log ("Achievements shown"); }
	}
}
