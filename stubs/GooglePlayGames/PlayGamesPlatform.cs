// Stand-in for the sign-in and games service's platform: Activate only says that it is active; the
// engine's Social stand-in does the signing in and reporting.
using UnityEngine;

namespace GooglePlayGames {

	public class PlayGamesPlatform {
		public static bool DebugLogEnabled;

		public static void Activate () { Debug.Log ("Games platform active"); }
	}
}
