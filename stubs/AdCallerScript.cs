// Stand-in for the ad network, on the object named "AdCallerObject": no ad is shown, and no reward
// video is ever ready unless a test's own call sets rewardVideoReady.
using UnityEngine;

public class AdCallerScript : MonoBehaviour {
	public bool rewardVideoReady;

	public void destroyBanner () { Debug.Log ("Banner removed"); }

	public bool isRewardVideo () { return rewardVideoReady; }
}
