/*
 * Drives the game through scenes picked by build index and typed commands, then asserts on the
 * text each command reports and on the static flags, player preferences and component fields it
 * leaves. Every test begins with Start, which registers the scenes, begins one, applies optional
 * saved state, runs the first frame and returns that frame's report. Run then feeds commands in
 * order and joins their reports. Some tests call Start a second time to begin a fresh scene for a
 * second case.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each part of the game through the example's scenes and typed commands, then the rules they rest on.
/// </summary>
public class GameTests {

	// Builds the scene at a build index, lets the test set what a player kept before, then runs its first frame.
	static string Start (int index, Action kept = null)
	{
		Scenes.Register ();
		Engine.Begin (index);
		// kept runs after Begin but before the first Frame, so preferences or component fields it
		// sets are already in place when that frame runs.
		if (kept != null)
			kept ();
		Engine.Frame ();
		return Commands.Report ();
	}

	static string Run (params string[] commands)
	{
		// Reports are joined in order with nothing between them, so a test can look for text from
		// any step; Run("a", "b") returns a's report followed by b's.
		return string.Concat (commands.Select (Commands.Execute));
	}

	static T Find<T> (string name) where T : Component
	{
		// GetComponent is called on whatever Find returns, so this helper suits only objects that
		// still exist; tests that expect an object to be gone compare GameObject.Find to null
		// instead.
		return GameObject.Find (name).GetComponent<T> ();
	}

	static string Kill (string enemy)
	{
		// Two hits from the player are enough: one leaves an enemy at 100 health and the second
		// turns it into a ragdoll, as the kill-counting test shows.
		return Run ("hit " + enemy + " Player", "hit " + enemy + " Player");
	}

	[Fact]
	public void MainMenuOpensItsPanelsLinksAndExit ()
	{
		// Build index 1 is the main menu, and its first frame starts analytics.
		string start = Start (1);
		Assert.Contains ("Analytics session started", start);
		Assert.Contains ("Analytics screen: Main Menu", start);
		string play = Run ("click menu0");
		Assert.Contains ("Play Button", play);
		Assert.Contains ("screen: background levelsTex", play);
		Assert.Contains ("mainMenuTex", Run ("click menu10"));
		Assert.Contains ("Opened https://example.com/more-apps", Run ("click menu3"));
		Assert.Contains ("Opened https://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.swordfight", Run ("click menu1"));
		Assert.Contains ("settingsTex", Run ("click menu2"));
		Assert.Contains ("screen: background exitTex", Run ("key Escape"));
		Assert.Contains ("mainMenuTex", Run ("click menu12"));
		// Reopens the exit screen, whose buttons are menu22 and menu11.
		Run ("key Escape");
		Assert.Contains ("Opened https://play.google.com/store/apps/details?id=com.example.swordfight", Run ("click menu22"));
		Assert.Contains ("Quit", Run ("click menu11"));
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void SettingsTurnMusicAndSoundOffForTheLevelsAndTheNextMenu ()
	{
		Start (1);
		Run ("click menu2");
		Assert.Contains ("Music deactivated", Run ("click menu14"));
		Run ("click menu15");
		// Turning both off mutes the listener and stores 1 under each key, so 1 here means off.
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		// Back, play, then the first level button: the muted volume carries into the level, so the
		// hit sound plays at volume 0.
		Run ("click menu10", "click menu0", "click menu5");
		Assert.Contains ("swordHit at volume 0", Run ("hit Player sword"));
		Assert.Contains ("Music deactivated", Run ("key Escape", "click game2"));
	}

	[Fact]
	public void LevelOpensOnlyOnceThePreviousIsClearedElseTheLockedNoticeShows ()
	{
		// Level1 (build index 2) cleared.
		Start (1, () => PlayerPrefs.SetInt ("LevelsDone", 2));
		Run ("click menu0");
		// With LevelsDone at 2, menu7 is still locked, so the notice shows and no scene loads; the
		// loaded level stays 1.
		string locked = Run ("click menu7");
		Assert.Contains ("lockedTex", locked);
		Assert.DoesNotContain ("Spinner", locked);
		Assert.Equal (1, Application.loadedLevel);
		// The locked notice is gone within two seconds.
		Assert.DoesNotContain ("lockedTex", Run ("wait 2"));
		string opened = Run ("click menu6");
		Assert.Contains ("Spinner shown", opened);
		Assert.Contains ("Banner removed", opened);
		// menu6 opens build index 3, the level after the cleared one.
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void LeaderboardAndAchievementButtonsSignInThenShow ()
	{
		// OnceOnly set to 1 keeps the start from signing in, unlike the later test where it is
		// unset.
		string start = Start (1, () => PlayerPrefs.SetInt ("OnceOnly", 1));
		Assert.DoesNotContain ("Signed in", start);
		// The first button signs in before it shows; the second finds the sign-in already made.
		Assert.Contains ("Signed in" + Environment.NewLine + "Leaderboard shown", Run ("click leader1"));
		string achievements = Run ("click leader0");
		Assert.DoesNotContain ("Signed in", achievements);
		Assert.Contains ("Achievements shown", achievements);
	}

	[Fact]
	public void AchievementsAndTheScoreAreReportedOnce ()
	{
		// With 20 kills, kills10 and kills20 qualify but kills50 does not; with LevelsDone at 3,
		// level1 and level2 qualify but level3 does not.
		string start = Start (1, () => {
			PlayerPrefs.SetInt ("Kills", 20);
			PlayerPrefs.SetInt ("LevelsDone", 3);
		});
		Assert.Contains ("Signed in", start);
		string first = Run ("wait 3");
		Assert.Contains ("Achievement kills10 reported at 100%", first);
		Assert.Contains ("Achievement kills20 reported", first);
		Assert.DoesNotContain ("kills50", first);
		Assert.Contains ("Achievement level1 reported", first);
		Assert.Contains ("Achievement level2 reported", first);
		Assert.DoesNotContain ("level3", first);
		Assert.Contains ("Score 20 posted to mostkills", first);
		// A second wait reports nothing again.
		string second = Run ("wait 3");
		Assert.DoesNotContain ("Achievement", second);
		Assert.DoesNotContain ("Score", second);
	}

	[Fact]
	public void NothingIsReportedUntilSignedIn ()
	{
		Start (1, () => {
			PlayerPrefs.SetInt ("OnceOnly", 1);
			PlayerPrefs.SetInt ("Kills", 10);
		});
		Assert.DoesNotContain ("Achievement", Run ("wait 3"));
		// Signing in through the achievements button lets the next wait send what was held back.
		Run ("click leader0");
		string signedIn = Run ("wait 3");
		Assert.Contains ("Achievement kills10 reported", signedIn);
		Assert.Contains ("Score 10 posted", signedIn);
	}

	[Fact]
	public void LevelShowsItsObjectiveUntilAKeyAndEnemiesWaitTwoSecondsMore ()
	{
		string start = Start (2);
		Assert.Contains ("Analytics screen: Level 1", start);
		// The objective screen carries the pause button game5 and both health bars.
		Assert.Contains ("screen: levelObj [game5] \"Player Health\" \"Enemy Health\"", start);
		Assert.Contains ("levelObj", Run ("wait 3"));
		Assert.True (EnemyAttack.startWelcome);
		Assert.DoesNotContain ("levelObj", Run ("key Space"));
		// Enemies stay held for two seconds after Space: still held at 1.9 seconds, released by
		// 2.1.
		Run ("wait 1.9");
		Assert.True (EnemyAttack.startWelcome);
		Run ("wait 0.2");
		Assert.False (EnemyAttack.startWelcome);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestartAndMenuRunItAgain ()
	{
		Start (2);
		Assert.Contains ("gamePauseTex", Run ("click game5"));
		Assert.Equal (0, Time.timeScale);
		Run ("click game0");
		Assert.Equal (1, Time.timeScale);
		Assert.False (GameManager.GamePaused);
		// Escape pauses just as game5 does.
		Run ("key Escape");
		Assert.Equal (0, Time.timeScale);
		// game1 reloads the level and sets time running again.
		Assert.Contains ("Loaded Level1", Run ("click game1"));
		Assert.Equal (1, Time.timeScale);
		// Going to the menu from pause loads index 1 with time running.
		Run ("key Escape", "click game2");
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SwordHitsTakeHealthUntilARagdollReplacesThePlayer ()
	{
		Start (2);
		string hit = Run ("hit Player sword");
		// One sword hit takes 320 health: 1000 becomes 680, and three hits leave 40.
		Assert.Equal (680, Find<PlayerHealthDeath> ("Player").playerHealth);
		Assert.Contains ("Instantiated Blood(Clone)", hit);
		Assert.Contains ("GameManager plays sound swordHit at volume 1", hit);
		Assert.Contains ("Destroyed Blood(Clone)", Run ("wait 1"));
		// The third hit brings the reward offer; declining it with reward1 lets the fourth hit, at
		// 40 health, kill.
		string death = Run ("hit Player sword", "hit Player sword", "click reward1", "hit Player sword");
		Assert.Contains ("Instantiated Ragdoll(Clone)", death);
		Assert.True (GameObject.Find ("Player") == null);
		Assert.True (GameManager.GameOver);
		// The game over screen, with its restart and menu buttons, is the last thing reported.
		Assert.EndsWith ("screen: gameOverTex [game1] [game2]" + Environment.NewLine, death);
	}

	[Fact]
	public void ReachingTheGirlFriendClearsTheLevelAndSavesIt ()
	{
		// Index 3 is the second level; clearing it sets LevelsDone to its own build index 3 and
		// raises LevelsCleared from 4 to 5.
		Start (3, () => PlayerPrefs.SetInt ("LevelsCleared", 4));
		string cleared = Run ("hit GirlFriend Player");
		Assert.Contains ("Instantiated CelebratingNinja(Clone)", cleared);
		Assert.Contains ("gameClearTex [game3] [game1] [game2]", cleared);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelsDone"));
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelsCleared"));
		// game3 loads the next level.
		Run ("click game3");
		Assert.Equal ("Level3", Application.loadedLevelName);

		// Replaying an earlier level keeps the progress made.
		Start (3, () => PlayerPrefs.SetInt ("LevelsDone", 5));
		Run ("hit GirlFriend Player");
		// A stored 5 above this level's 3 is not lowered.
		Assert.Equal (5, PlayerPrefs.GetInt ("LevelsDone"));
	}

	[Fact]
	public void RewardVideoAcceptedWithOneReadyRestoresHealthAndPauses ()
	{
		Start (2);
		// Three hits leave 40 health and stop time while the offer shows.
		Assert.Contains ("rewardVideoDialog [reward0] [reward1]", Run ("hit Player sword", "hit Player sword", "hit Player sword"));
		Assert.Equal (0, Time.timeScale);
		// Marks a video as ready before accepting.
		Find<AdCallerScript> ("AdCallerObject").rewardVideoReady = true;
		Assert.Contains ("gamePauseTex", Run ("click reward0"));
		// Health returns to the full 1000 and the game is left paused.
		Assert.Equal (1000, Find<PlayerHealthDeath> ("Player").playerHealth);
		Assert.True (GameManager.GamePaused);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void RewardVideoWithNoneReadyOrDeclinedRunsTimeAgainAndIsOfferedOnce ()
	{
		Start (2);
		Run ("hit Player sword", "hit Player sword", "hit Player sword");
		// With no video ready the notice shows, time runs again and health stays at 40.
		Assert.Contains ("noVideoAvailable", Run ("click reward0"));
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (40, Find<PlayerHealthDeath> ("Player").playerHealth);
		Assert.DoesNotContain ("noVideoAvailable", Run ("wait 0.5"));

		// A fresh scene for the declined case.
		Start (2);
		Run ("hit Player sword", "hit Player sword", "hit Player sword", "click reward1");
		Assert.Equal (1, Time.timeScale);
		Assert.DoesNotContain ("rewardVideoDialog", Run ("wait 1"));
	}

	[Fact]
	public void PatrollingEnemyHandsOverToItsAttackNearThePlayer ()
	{
		Assert.Contains ("Enemy plays PatrolAnimation", Start (2));
		// Dismissing the objective and waiting ten seconds gives the enemy time to reach the
		// player.
		string fight = Run ("key Space", "wait 10");
		Assert.False (Find<PatrolingEnemy> ("Enemy").enabled);
		Assert.True (Find<EnemyAttack> ("Enemy").enabled);
		Assert.Contains ("Enemy plays attackAnimation", fight);
		// The enemy ends within 1.6 units of the player.
		Assert.True (Vector3.Distance (GameObject.Find ("Enemy").transform.position, GameObject.Find ("Player").transform.position) <= 1.6f);
	}

	[Fact]
	public void NoAttackWhileTheObjectiveShows ()
	{
		Start (2);
		// The objective is never dismissed: the enemy has switched to its attack yet neither
		// swings nor moves.
		Assert.DoesNotContain ("attackAnimation", Run ("wait 10"));
		Assert.True (Find<EnemyAttack> ("Enemy").enabled);
		Vector3 waiting = GameObject.Find ("Enemy").transform.position;
		Run ("wait 1");
		Assert.Equal (waiting, GameObject.Find ("Enemy").transform.position);
	}

	[Fact]
	public void PlayerHitsKillTheEnemyIntoARagdollAndCountAKill ()
	{
		Start (2, () => PlayerPrefs.SetInt ("Kills", 4));
		Run ("hit Enemy Player");
		// One hit leaves 100 health.
		Assert.Equal (100, Find<EnemyDie> ("Enemy").enemyHealth);
		// The body is no weapon: the player is not hurt.
		Assert.Equal (1000, Find<PlayerHealthDeath> ("Player").playerHealth);
		string death = Run ("hit Enemy Player");
		Assert.Contains ("Instantiated Ragdoll(Clone)", death);
		Assert.Contains ("Destroyed Enemy", death);
		Assert.True (GameObject.Find ("Enemy") == null);
		// The kill count rises from 4 to 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("Kills"));
	}

	[Fact]
	public void ClosestLiveEnemyGetsTheTurnAlsoWhenSlotZeroIsDead ()
	{
		// Index 5 holds three enemies.
		Start (5);
		Run ("wait 5");
		// After five seconds only Enemy2 has the turn.
		Assert.Equal (new[] { false, true, false }, new[] { "Enemy1", "Enemy2", "Enemy3" }.Select (e => Find<EnemyAttack> (e).myTurn));
		Kill ("Enemy1");
		Kill ("Enemy2");
		Run ("wait 1");
		// With the first two dead, the third takes the turn within a second.
		Assert.True (Find<EnemyAttack> ("Enemy3").myTurn);
	}

	[Fact]
	public void NextEnemyFightsOnceTheOneBeforeIsDead ()
	{
		// Index 7: only the first enemy fights at the start.
		Start (7);
		Assert.True (Find<EnemyAttack> ("Enemy1").startFight);
		Assert.False (Find<EnemyAttack> ("Enemy2").startFight);
		Kill ("Enemy1");
		Run ("wait 3");
		// Within three seconds of the first enemy's death the second fights, and the third still
		// waits.
		Assert.True (Find<EnemyAttack> ("Enemy2").startFight);
		Assert.False (Find<EnemyAttack> ("Enemy3").startFight);
	}

	[Fact]
	public void AllListedEnemiesDeadClearsTheLastLevelWithoutNext ()
	{
		// Index 11 is the last level, so its clear screen has no next button game3.
		Start (11);
		Kill ("Enemy1");
		Kill ("Enemy2");
		// Two of three dead is not yet a clear.
		Assert.False (GameManager.LevelCleared);
		Kill ("Enemy3");
		string cleared = Run ("wait 1.1");
		Assert.True (GameManager.LevelCleared);
		Assert.Contains ("gameClearTex [game1] [game2]", cleared);
	}

	[Fact]
	public void EmptyEnemyListClearsTheLevelAtOnce ()
	{
		// kept empties the enemy list before the first frame.
		Start (2, () => GameObject.Find ("Level").GetComponent<LevelCondition> ().enemies = new GameObject[0]);
		Run ("wait 1");
		Assert.True (GameManager.LevelCleared);
	}

	[Fact]
	public void BossGoneClearsTheLevel ()
	{
		Start (6);
		Kill ("Boss");
		Assert.False (GameManager.LevelCleared);
		Run ("wait 2");
		// With the boss gone the clear comes within two seconds, not at once.
		Assert.True (GameManager.LevelCleared);
	}

	[Fact]
	public void OtherEnemyKilledEndsTheGameAndGameOverWinsOverCleared ()
	{
		// Index 4: killing OtherEnemy brings game over.
		Start (4);
		Assert.Contains ("gameOverTex", Kill ("OtherEnemy"));
		Kill ("Enemy");
		string end = Run ("wait 1.1");
		// LevelCleared is still set, yet the screen stays game over.
		Assert.True (GameManager.LevelCleared);
		Assert.Contains ("gameOverTex", end);
		Assert.DoesNotContain ("gameClearTex", end);
	}

	[Fact]
	public void RoadPiecesDropTheirRigidbodyAndSwitchOff ()
	{
		Start (2);
		// Road pieces have no rigidbody and their road and terrain components are off.
		Assert.True (GameObject.Find ("Road").rigidbody == null);
		Assert.False (Find<GSDRoad> ("Road").enabled);
		Assert.False (Find<GSDTerrain> ("Road").enabled);
	}
}
