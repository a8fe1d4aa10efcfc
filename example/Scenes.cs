/*
 * Builds each scene's objects when the engine loads it: Register gives the engine one builder per
 * build index, and the engine's Load clears the old scene and then calls that builder. Every new
 * GameObject joins the scene being built, and inspector fields are set by hand. Enemy, Three,
 * Waypoint and Skin make the repeated pieces. Art fills texture and clip fields with blank named
 * assets, so draws and sounds report readable names.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part that scene files play in the engine: the menu is build index 1 and "Level1".."Level10"
/// are 2..11, each with the objects and inspector values that its scripts need. Art is blank.
/// </summary>
public static class Scenes {

	public static void Register ()
	{
		Engine.AddScene (1, "Menu", Menu);
		for (int level = 1; level <= 10; level++) {
			// Levels 7 to 10 reuse the layouts of levels 1 to 4.
			int layout = (level - 1) % 6;
			// The lambda captures layout, which is declared inside the loop, so each scene keeps
			// its own value. The for variable is one variable shared by all iterations and would
			// read 11 by the time a scene is built. Level 7 gives 6 % 6 = 0.
			Engine.AddScene (level + 1, "Level" + level, () => Level (layout));
		}
	}

	static void Menu ()
	{
		GameObject menu = new GameObject ("Menu");
		MenuManager manager = Art (menu.AddComponent<MenuManager> ());
		// GUI.Button records a style's name, which is what the click command matches; this skin's
		// styles are menu0 to menu22.
		manager.menuSkin = Skin ("menu", 23);
		manager.leaderguiSkin = Skin ("leader", 2);
		manager.musicObject = new GameObject ("Music");
		manager.moreAppLink = "https://example.com/more-apps";
		manager.bundleIDreview = "com.example.swordfight";
		LeaderboardAchievement achievements = menu.AddComponent<LeaderboardAchievement> ();
		achievements.LevelAID = Enumerable.Range (1, 10).Select (i => "level" + i).ToArray ();
		achievements.Kills10AID = "kills10";
		achievements.Kills20AID = "kills20";
		achievements.Kills50AID = "kills50";
		achievements.Kills100AID = "kills100";
		achievements.Kills500AID = "kills500";
		achievements.MostKillsLID = "mostkills";
		achievements.leaderguiSkin = manager.leaderguiSkin;
		new GameObject ("AdCallerObject").AddComponent<AdCallerScript> ();
	}

	static void Level (int layout)
	{
		GameObject manager = new GameObject ("GameManager");
		Art (manager.AddComponent<GameManager> ()).gameSkin = Skin ("game", 6);
		Art (manager.AddComponent<RewardVideoScript> ()).rewardSkin = Skin ("reward", 2);
		// SoundManager plays through GetComponent<AudioSource>, which looks only on its own
		// object, so the source must sit on this object.
		manager.AddComponent<AudioSource> ();
		Art (manager.AddComponent<SoundManager> ());
		new GameObject ("AdCallerObject").AddComponent<AdCallerScript> ();

		GameObject player = new GameObject ("Player");
		// EnemyAttack finds its target by this tag, and EnemyDie counts a hit only from a collider
		// tagged Player.
		player.tag = "Player";
		PlayerHealthDeath health = player.AddComponent<PlayerHealthDeath> ();
		health.ragdoll = Engine.Prefab ("Ragdoll");
		health.celebrateNin = Engine.Prefab ("CelebratingNinja");
		health.blood = Engine.Prefab ("Blood");
		health.bloodPoint = player.transform;
		// Three hits leave 40, the fourth kills.
		health.playerDamage = 320;

		GameObject road = new GameObject ("Road");
		road.AddComponent<Rigidbody> ();
		road.AddComponent<GSDRoadSystem> ();
		road.AddComponent<GSDRoad> ();
		road.AddComponent<GSDTerrain> ();
		road.AddComponent<GSDRigidBody> ();

		GameObject level = new GameObject ("Level");
		switch (layout) {
		case 0:
			GameObject enemy = Enemy ("Enemy", 0, 12, true, true);
			enemy.AddComponent<Rigidbody> ();
			PatrolingEnemy patrol = Art (enemy.AddComponent<PatrolingEnemy> ());
			patrol.target = new[] { Waypoint (0, 4), Waypoint (4, 0), Waypoint (0, -4), Waypoint (-4, 0) };
			patrol.moveSpeed = 2;
			patrol.rotationSpeed = 5;
			patrol.runningSpeedFactor = 1;
			patrol.attackStartDistance = 6;
			// With this script disabled, its Update stays off and the patrol moves the enemy,
			// though its Awake still runs.
			enemy.GetComponent<EnemyAttack> ().enabled = false;
			level.AddComponent<LevelCondition> ().enemies = new[] { enemy };
			break;
		case 1:
			new GameObject ("GirlFriend").AddComponent<GirlFriendLevel2Condition> ();
			break;
		case 2:
			// Only Enemy is in LevelCondition's list; OtherEnemy is left to its own condition
			// script.
			Enemy ("OtherEnemy", -5, 10, true, true).AddComponent<Level3OtherEnemyCondition> ();
			level.AddComponent<LevelCondition> ().enemies = new[] { Enemy ("Enemy", 0, 12, true, true) };
			break;
		case 3:
			level.AddComponent<MultipleFightManager> ().allEnemies = Three (false, true);
			level.AddComponent<LevelCondition> ().enemies = level.GetComponent<MultipleFightManager> ().allEnemies;
			break;
		case 4:
			level.AddComponent<Level5Condition> ().Boss = Enemy ("Boss", 0, 12, true, true);
			break;
		default:
			// Reached only by layout 5, which is level 6. Every enemy here starts with myTurn set
			// and startFight clear, the reverse of layout 3.
			level.AddComponent<MultipleSequenced> ().enemyAll = Three (true, false);
			level.AddComponent<LevelCondition> ().enemies = level.GetComponent<MultipleSequenced> ().enemyAll;
			break;
		}
	}

	static GameObject[] Three (bool myTurn, bool startFight)
	{
		// With the player at the origin, Enemy2 is about 8.9 away, Enemy1 is 12 away and Enemy3 is
		// about 15.2 away.
		return new[] { Enemy ("Enemy1", 0, 12, myTurn, startFight), Enemy ("Enemy2", 4, 8, myTurn, startFight), Enemy ("Enemy3", -6, 14, myTurn, startFight) };
	}

	// Each enemy has its weapon, an object named "sword" tagged "Enemy"; the body is not tagged.
	static GameObject Enemy (string name, float x, float z, bool myTurn, bool startFight)
	{
		GameObject enemy = new GameObject (name);
		enemy.transform.position = new Vector3 (x, 0, z);
		EnemyAttack attack = Art (enemy.AddComponent<EnemyAttack> ());
		attack.myTurn = myTurn;
		attack.startFight = startFight;
		attack.moveSpeed = 3;
		attack.rotationSpeed = 5;
		attack.attackDistance = 1.5f;
		EnemyDie die = enemy.AddComponent<EnemyDie> ();
		// Two hits by the player bring 200 down to 0, which EnemyDie's Update treats as dead.
		die.enemyHealth = 200;
		die.enemyDamage = 100;
		die.ragdoll = Engine.Prefab ("Ragdoll");
		enemy.AddComponent<Animation> ();
		// Each call adds another object named sword, so Find by that name returns the first one
		// made in the scene.
		new GameObject ("sword").tag = "Enemy";
		return enemy;
	}

	static Transform Waypoint (float x, float z)
	{
		GameObject waypoint = new GameObject ("Waypoint");
		waypoint.transform.position = new Vector3 (x, 0, z);
		return waypoint.transform;
	}

	static GUISkin Skin (string name, int styles)
	{
		GUISkin skin = new GUISkin ();
		skin.customStyles = Enumerable.Range (0, styles).Select (i => new GUIStyle { name = name + i }).ToArray ();
		return skin;
	}

	// Fills each texture and clip field with a blank asset named after the field.
	static T Art<T> (T component) where T : Component
	{
		// Only fields whose declared type is exactly one of these three are filled. For example,
		// SoundManager.swordHit gets a clip named swordHit, and PlayOneShot then logs that name.
		foreach (FieldInfo field in typeof (T).GetFields ()) {
			if (field.FieldType == typeof (Texture) || field.FieldType == typeof (AnimationClip) || field.FieldType == typeof (AudioClip)) {
				UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance (field.FieldType);
				asset.name = field.Name;
				field.SetValue (component, asset);
			}
		}
		return component;
	}
}
