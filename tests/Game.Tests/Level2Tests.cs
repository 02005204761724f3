/*
 * Drives level 2 (scene 2): an intro ride that hands the controls to the player, archer enemies
 * that arrive in groups, the sniper zoom, and the pause, game-over and mission panels. It also
 * checks how restart puts back the score held at level start. RideOut waits through the whole ride
 * until GameController_L2 is enabled. ControllerOn turns off the ride's PatrolBehavior_L2 and
 * enables the controller at once, for tests that need no ride. Game and Player are looked up on
 * every use, so they follow a reloaded scene. Health, death, pause and score are statics that the
 * tests read and set directly.
 */
using UnityEngine;
using Xunit;

public class Level2Tests
{
	static GameController_L2 Game => Run.Object("Main Camera").GetComponent<GameController_L2>();
	static Transform Player => Run.Object("Player").transform;
	static bool Plays(string name, string clip) => Run.Object(name).animation.IsPlaying(clip);
	/// <summary>
	/// Host.Find here gets true and can return null while no enemy arrow exists, so tests wait for
	/// it to be non-null.
	/// </summary>
	static GameObject EnemyArrow => Host.Find("enemyArrow(Clone)", true);

	// Scene 2 from its start to the end of the intro ride, the controller started.
	static void RideOut()
	{
		Run.Scene(2);
		// Run.Until with no frame limit waits for the controller. One more frame follows, because
		// the controller starts on the frame after it is enabled.
		Assert.True(Run.Until(() => Game.enabled));
		Run.Do("frames 1");
	}

	// Scene 2 with the ride stopped and the controller on at once; it starts on the next frame.
	static void ControllerOn(params string[] prefs)
	{
		Run.Scene(2, prefs);
		Run.Do("frames 1");
		// Turning the patrol off and the controller on reaches the state RideOut ends in, without
		// waiting for the ride.
		Run.Object("Third Person Control").GetComponent<PatrolBehavior_L2>().enabled = false;
		Game.enabled = true;
		Run.Do("frames 1");
	}

	/// <summary>
	/// Distance is measured to the Player transform, the one the sticks move.
	/// </summary>
	static float Distance(GameObject enemy) => Vector3.Distance(enemy.transform.position, Player.position);

	[Fact]
	public void IntroRideWalksRunsWalksThenHandsOverTheControls()
	{
		Run.Scene(2);
		// During the ride the fire button and stick control are off and the rig moves forward on
		// walk clips. HorseCamera takes over for the run, and Main Camera returns for the idle and
		// a walk. Only when the controller enables do the fire button and stick control come back
		// and the patrol stop.
		Run.Do("frames 2");
		Assert.False(Run.Object("FireButton").activeSelf);
		Assert.False(Run.Object("Player").GetComponent<PlayerRelativeControl_L2>().enabled);
		Assert.False(Game.enabled);
		Assert.True(Plays("horseSaddle", "horseWalk") && Plays("ArcherPlayer", "walkHorseBow"));
		Assert.True(Run.Object("Third Person Control").transform.position.z > 0);

		Assert.True(Run.Until(() => Run.Object("HorseCamera").activeSelf));
		Assert.False(Run.Object("Main Camera").activeSelf);
		Assert.True(Plays("horseSaddle", "horseRun") && Plays("ArcherPlayer", "runHorseBow"));

		Assert.True(Run.Until(() => Plays("ArcherPlayer", "idleHorse")));
		Assert.True(Run.Object("Main Camera").activeSelf && !Run.Object("HorseCamera").activeSelf);
		Assert.True(Plays("horseSaddle", "horseWalk"));
		Assert.False(Run.Object("FireButton").activeSelf);

		Assert.True(Run.Until(() => Game.enabled));
		Assert.True(Run.Object("FireButton").activeSelf);
		Assert.True(Run.Object("Player").GetComponent<PlayerRelativeControl_L2>().enabled);
		Assert.False(Run.Object("Third Person Control").GetComponent<PatrolBehavior_L2>().enabled);
	}

	[Fact]
	public void SticksMoveAndTurnTheMountedPlayer()
	{
		RideOut();
		Vector3 start = Player.position;
		// touch 160 500 is 60 points above the move stick's centre; 30 frames move the player 0.9
		// to 1.1 in z.
		Run.Do("touch 160 500", "frames 30");
		Assert.InRange(Player.position.z - start.z, 0.9f, 1.1f);
		Assert.True(Plays("horseSaddle", "horsewalkAnim"));
		// Ten seconds of steady input turn the walk into a run (the 1 s placeholder clips replay
		// each second, so look between two ends).
		Run.Do("frames 315");
		Assert.True(Plays("horseSaddle", "HorseRunAnim") && Plays("ArcherPlayer", "PlayerRunBowAnim"));
		// Within two frames of lift, the horse and the archer both fall back to their idle clips.
		Run.Do("lift", "frames 2");
		Assert.True(Plays("horseSaddle", "HorseIdleAnim") && Plays("ArcherPlayer", "PlayerIdleAnim"));

		// touch 960 560 held for 30 frames turns the player 20 to 30 degrees.
		Run.Do("touch 960 560", "frames 30", "lift");
		Assert.InRange(Player.eulerAngles.y, 20, 30);
	}

	[Fact]
	public void FireShootsAnArrowAndTheRayKillsTheAimedEnemy()
	{
		RideOut();
		GameObject enemy = Run.Object("Enemy0");
		// The test waits for Enemy0 to come within 5. After the tap, arrow1 is still in the right
		// hand at 10 frames, free by frame 30, and then moves each frame. The score is unchanged
		// at release and rises by exactly 100 within 50 frames, as the enemy plays ARCH_Dying.
		Assert.True(Run.Until(() => Distance(enemy) <= 5));
		int score = ScoreManipulation.gameScore;
		Transform arrow = Run.Object("arrow1").transform;

		Run.Do("tap 1150 620", "frames 10");
		Assert.True(Plays("ArcherPlayer", "tempHorseAttackAnim") && Plays("horseSaddle", "HorseAttackWithBowAnim"));
		Assert.Equal("Bip01 R Hand", arrow.parent.name);
		Run.Do("frames 20");
		Assert.Null(arrow.parent);
		Vector3 at = arrow.position;
		Run.Do("frames 1");
		Assert.NotEqual(at, arrow.position);
		Assert.Equal(score, ScoreManipulation.gameScore);

		Assert.True(Run.Until(() => ScoreManipulation.gameScore != score, 50));
		Assert.Equal(score + 100, ScoreManipulation.gameScore);
		Assert.True(enemy.animation.IsPlaying("ARCH_Dying"));
		Run.Do("frames 1");
		Assert.True(Run.Drawn("label", $"\"   {score + 100}\""));
		// The dead enemy is removed between 59 and 63 frames after the score change, about 2 s.
		Run.Do("frames 58");
		Assert.False(enemy == null);
		Run.Do("frames 4");
		Assert.True(enemy == null);
	}

	[Fact]
	public void SniperButtonZoomsTheCameraAndBack()
	{
		RideOut();
		// The sniper button works only once Time.time passes timeReload. Each tap at 1150 400
		// switches the field of view between 10 and 60, and the snipper overlay with it.
		Assert.True(Run.Until(() => Time.time > Game.timeReload));
		Run.Do("tap 1150 400", "frames 2");
		Assert.Equal(10, Run.Object("Main Camera").camera.fieldOfView);
		Assert.True(Run.Drawn("texture", "snipper"));
		Run.Do("tap 1150 400", "frames 2");
		Assert.Equal(60, Run.Object("Main Camera").camera.fieldOfView);
		Assert.False(Run.Drawn("texture", "snipper"));
	}

	[Fact]
	public void EnemiesAppearApproachShootAndTheNextGroupFollows()
	{
		Run.Scene(2);
		// Group 0 appears between frame 280 and frame 290, about 9.5 s in.
		Run.Do("frames 280");
		Assert.False(Run.Object("EnemyGroup0").activeSelf);
		Run.Do("frames 10");
		Assert.True(Run.Object("EnemyGroup0").activeSelf);

		GameObject enemy = Run.Object("Enemy0");
		// The clips play on ArcherEnemyAI_L2's model object rather than on the enemy itself, so
		// the test reads the model's animation.
		Animation model = enemy.GetComponent<ArcherEnemyAI_L2>().model.animation;
		Assert.True(Run.Until(() => Distance(enemy) <= 30 && model.IsPlaying("moveAnim")));
		float far = Distance(enemy);
		Run.Do("frames 5");
		Assert.True(Distance(enemy) < far);
		Assert.True(Run.Until(() => EnemyArrow != null));
		Assert.True(Distance(enemy) <= 5 && model.IsPlaying("attackAnim1"));
		// arrows counts the live enemy arrow clones; a count above the earlier one within 90
		// frames shows the next shot.
		int arrows() => Host.Objects.Count(g => g.name == "enemyArrow(Clone)");
		int released = arrows();
		Assert.True(Run.Until(() => arrows() > released, 90));

		float health = GameController_L2.MAX_HEALTH;
		// An enemy arrow costs 170 health and leaves a blood clone.
		Run.Do("hit \"enemyArrow(Clone)\" ArcherPlayer", "frames 1");
		Assert.Equal(health - 170, GameController_L2.MAX_HEALTH);
		Assert.NotNull(Host.Find("blood(Clone)", true));
		// Frozen while it shoots, the body is free again once the player backs off and it follows.
		Assert.Equal(RigidbodyConstraints.FreezeAll, enemy.rigidbody.constraints);
		// touch 160 640 is 80 points below the move stick, so the player backs away. Once the
		// enemy moves again, its constraints are None.
		Run.Do("touch 160 640");
		Assert.True(Run.Until(() => model.IsPlaying("moveAnim"), 60));
		Run.Do("lift");
		Assert.Equal(RigidbodyConstraints.None, enemy.rigidbody.constraints);

		// Destroying the last enemy of group 0 removes the group and shows group 1 on the next
		// frame.
		Run.Do("destroy Enemy0", "frames 1");
		Assert.Null(Host.Find("EnemyGroup0", false));
		Assert.True(Run.Object("EnemyGroup1").activeSelf);
	}

	[Fact]
	public void SixthArrowKillsThePlayerAndRestartKeepsTheLevelStartScore()
	{
		RideOut();
		int levelStart = ScoreManipulation.gameScore;
		ScoreManipulation.gameScore += 100;
		// Health 1000 less five arrows of 170 is 150, so the sixth arrow kills.
		for (int hit = 1; hit <= 6; hit++)
		{
			Assert.True(Run.Until(() => EnemyArrow != null));
			Assert.True(Run.Object("ArcherPlayer").activeSelf);
			Run.Do("hit \"enemyArrow(Clone)\" ArcherPlayer", "frames 1");
			// A hit arrow is gone 2 s later, so the next hit takes a fresh one.
			if (hit < 6) Run.Do("frames 62");
		}
		// On death ArcherPlayer is hidden and ArcherRagdoll shown. gameOver is drawn only after 61
		// more frames, about 2 s, and time is then stopped.
		Assert.False(Run.Object("ArcherPlayer").activeSelf);
		Assert.True(Run.Object("ArcherRagdoll").activeSelf);
		Assert.False(Run.Drawn("texture", "gameOver"));
		Run.Do("frames 61");
		Assert.True(Run.Drawn("texture", "gameOver"));
		// The swap runs once, and nothing reaches for the hidden archer by name.
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("error"));
		Assert.Equal(0, Time.timeScale);
		Run.Do("frames 5");
		Assert.Equal(1, Host.Events.Count(e => e == "ad heyzap show"));

		// tap 600 300 on the game-over panel reloads scene 2 and puts back the score held at level
		// start, dropping the 100 added.
		Run.Do("tap 600 300", "frames 1");
		Assert.True(Run.Saw("load 2"));
		Assert.Equal(levelStart, ScoreManipulation.gameScore);
	}

	[Fact]
	public void HudShowsAndPausePanelResumesAndLeavesToMenu()
	{
		RideOut();
		// Level 2's panels put their buttons at x 600 and its pause button at 1180 80. Pausing
		// also hides RightTouchPad and the fire button; y 280 resumes and shows them again, and y
		// 530 loads scene 0.
		GUI.Draw pointer = GUI.Drawn.First(d => d.what == "targetPointer");
		Assert.Equal(288, pointer.rect.y);
		Assert.True(Run.Drawn("texture", "CoinTexture") && Run.Drawn("label", $"\"   {ScoreManipulation.gameScore}\""));
		Assert.InRange(GUI.Drawn.First(d => d.what == "clockFG").rect.width, 194.2f, 194.4f);
		Assert.True(Run.Drawn("texture", "clockBG"));

		Run.Do("tap 1180 80", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Run.Drawn("texture", "pausetex"));
		Assert.True(Run.Saw("ad chartboost showInterstitial Default"));
		Assert.False(Run.Object("RightTouchPad").activeSelf || Run.Object("FireButton").activeSelf);
		Run.Do("tap 600 280", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Run.Object("RightTouchPad").activeSelf && Run.Object("FireButton").activeSelf);

		Run.Do("tap 1180 80", "frames 1", "tap 600 530", "frames 1");
		Assert.True(Run.Saw("load 0"));
	}

	[Fact]
	public void ClearingGroupFiveDismountsWalksAndRemountsToMissionComplete()
	{
		RideOut();
		// The ride's last hand-overs (queued for 2 s) are past before the groups fall.
		Run.Do("frames 60");
		// With SoundOn set to True, the dismount jump logs a sound event that the test can count.
		PlayerPrefs.SetString("SoundOn", "True");
		var waves = Run.Object("EnemyWaypoints").GetComponent<EnemyWaypointsActivation_L2>();
		// Destroying Enemy0 to Enemy5 one frame apart clears six groups, leaving the index at 6.
		// Within 10 frames the archer dismounts and is moved under cameraPivotParent.
		for (int i = 0; i < 6; i++) Run.Do($"destroy Enemy{i}", "frames 1");
		Assert.Equal(6, waves.EnemyCollectionActive);
		Run.Do("frames 10");
		Assert.True(Plays("ArcherPlayer", "archerHorseGetOff"));
		Assert.Equal("cameraPivotParent", Run.Object("ArcherPlayer").transform.parent.name);

		GameObject rig = Run.Object("Third Person Control");
		// Next, fakeHorse appears and the saddle hides, with the rig between x 36.3 and 36.5. The
		// archer crouches, and nextWaypoints shows while PatrolBehaviorNext_L2 is already off.
		Assert.True(Run.Until(() => Run.Object("fakeHorse").activeSelf));
		Assert.False(Run.Object("horseSaddle/horseSaddle").activeSelf);
		Assert.InRange(rig.transform.position.x, 36.3f, 36.5f);
		Assert.True(Run.Until(() => Plays("ArcherPlayer", "crouchBow")));
		Assert.True(Run.Until(() => Run.Object("nextWaypoints").activeSelf));
		Assert.False(rig.GetComponent<PatrolBehaviorNext_L2>().enabled);
		// The dismount jump sounds once and the hand-over runs once.
		Assert.Equal(1, Host.Events.Count(e => e == "sound playerJump"));
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("error"));
		// PatrolBehaviorNext2_L2 gives the controls back at the end of its walk.
		Assert.True(Run.Until(() => Run.Object("Player").GetComponent<PlayerRelativeControl_L2>().enabled));
		Assert.True(Run.Object("FireButton").activeSelf && Game.enabled);
		Assert.False(rig.GetComponent<petrolbehviorgeton_L2>().enabled);

		// petrolbehviorgeton_L2 starts after the walk, with the rig within 3 of fakeHorse. The
		// mount clip plays the next frame. Mission complete is drawn within 40 frames,
		// level2Complete is saved and loadAd fires once; y 530 loads scene 3.
		Assert.True(Run.Until(() => rig.GetComponent<petrolbehviorgeton_L2>().enabled));
		Assert.InRange(Vector3.Distance(Run.Object("fakeHorse").transform.position, rig.transform.position), 0, 3);
		Run.Do("frames 1");
		Assert.True(Plays("ArcherPlayer", "archerHorseGetOn"));
		Assert.False(GameController_L2.missionComplete);
		Assert.True(Run.Until(() => Run.Drawn("texture", "missionCom"), 40));
		Assert.Equal("True", PlayerPrefs.GetString("level2Complete"));
		Run.Do("frames 5");
		Assert.Equal(1, Host.Events.Count(e => e == "ad display loadAd"));
		Run.Do("tap 600 530", "frames 1");
		Assert.True(Run.Saw("load 3"));
	}

	[Fact]
	public void TriggerReenablesTheArrowTwoSecondsAfterACube()
	{
		Run.Scene(2);
		Run.Do("frames 1");
		projectile_L2 flight = Run.Object("arrow1").GetComponent<projectile_L2>();
		// A trigger contact with Ground turns arrow1's projectile_L2 off, and it is back on
		// between 58 and 62 frames later, about 2 s. A contact with arrow2 leaves it on.
		Run.Do("hit ProjectileTrigger Ground", "frames 1");
		Assert.False(flight.enabled);
		Run.Do("frames 57");
		Assert.False(flight.enabled);
		Run.Do("frames 4");
		Assert.True(flight.enabled);
		Run.Do("hit ProjectileTrigger arrow2", "frames 1");
		Assert.True(flight.enabled);
	}

	[Fact]
	public void EachEnemyArrowTakes170AndDeathComesAtZero()
	{
		ControllerOn();
		GameObject prefab = Run.Object("Enemy0").GetComponent<ArcherEnemyAI_L2>().arrowEnemyPrefab;
		// Health starts at 1000, and one arrow leaves 830 with no death. With health set to 170,
		// one arrow lands it exactly on 0, which counts as death.
		Assert.Equal(1000, GameController_L2.MAX_HEALTH);
		UnityEngine.Object.Instantiate(prefab);
		Run.Do("frames 1", "hit \"enemyArrow(Clone)\" ArcherPlayer", "frames 1");
		Assert.Equal(830, GameController_L2.MAX_HEALTH);
		Assert.False(GameController_L2.playerDeath);

		// The 61 frames let the first arrow clone go before the second is made, so the next hit
		// command reaches the new one.
		Run.Do("frames 61");
		GameController_L2.MAX_HEALTH = 170;
		UnityEngine.Object.Instantiate(prefab);
		Run.Do("frames 1", "hit \"enemyArrow(Clone)\" ArcherPlayer");
		Assert.Equal(0, GameController_L2.MAX_HEALTH);
		Assert.True(GameController_L2.playerDeath);

		// 62 frames bring up the game-over panel, where y 440 loads the menu.
		Run.Do("frames 62", "tap 600 440", "frames 1");
		Assert.True(Run.Saw("load 0"));
	}

	[Fact]
	public void SniperButtonWaitsForTheReloadTime()
	{
		ControllerOn();
		// timeReload is the truncated Time.time plus 2, so it lies up to 2 s ahead. The first tap
		// is ignored, and the tap 60 frames later zooms.
		Game.timeReload = (int)Time.time + 2;
		Run.Do("tap 1150 400", "frames 2");
		Assert.False(GameController_L2.isSnipper);
		Run.Do("frames 60", "tap 1150 400", "frames 2");
		Assert.True(GameController_L2.isSnipper);
		Assert.Equal(10, Run.Object("Main Camera").camera.fieldOfView);
	}

	[Fact]
	public void AGroupCountsAsClearedOnlyOnceShown()
	{
		Run.Scene(2);
		var waves = Run.Object("EnemyWaypoints").GetComponent<EnemyWaypointsActivation_L2>();
		// Destroying Enemy0 before group 0 is shown leaves the index at 0 and the group object in
		// place. Once the group is shown with nothing left, it is counted and removed, and only
		// group 1 shows.
		Run.Do("destroy Enemy0", "frames 30");
		Assert.Equal(0, waves.EnemyCollectionActive);
		Assert.NotNull(Host.Find("EnemyGroup0", false));
		// Shown at 9.5 s with no collider left, it is counted and the next group shows.
		Assert.True(Run.Until(() => waves.EnemyCollectionActive == 1, 300));
		Assert.Null(Host.Find("EnemyGroup0", false));
		Assert.True(Run.Object("EnemyGroup1").activeSelf);
		Assert.False(Run.Object("EnemyGroup2").activeSelf);
	}

	[Fact]
	public void RestartFromPauseOrMissionPanelRestoresTheLevelStartScore()
	{
		ControllerOn();
		int levelStart = ScoreManipulation.gameScore;
		ScoreManipulation.gameScore += 300;
		// Restart from the pause panel (y 400) drops the 300 added since level start.
		Run.Do("tap 1180 80", "frames 1", "tap 600 400", "frames 1");
		Assert.True(Run.Saw("load 2"));
		Assert.Equal(levelStart, ScoreManipulation.gameScore);

		// The second setup reloads with a saved bestScore of 500. Setting missionComplete brings
		// up the mission panel, whose y 280 button restarts the level, and the saved best stays at
		// 500.
		ControllerOn("bestScore=500");
		ScoreManipulation.gameScore += 300;
		// Nothing in this level raises score; a lower one leaves the saved best as it is.
		GameController_L2.score = 200;
		GameController_L2.missionComplete = true;
		Run.Do("frames 1", "tap 600 280", "frames 1");
		Assert.True(Run.Saw("load 2"));
		Assert.Equal(levelStart, ScoreManipulation.gameScore);
		Assert.Equal(500, PlayerPrefs.GetInt("bestScore"));
	}
}
