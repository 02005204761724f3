/*
 * Drives level 3 (scene 3), a sword fight that starts with a horse ride, and scene 7, a ground
 * with other controllers. It checks clips, scores, health, panels and logged events. Fight loads
 * scene 3 and runs the 215 frames after which the ride has handed the sticks and the fire button
 * to the player; most fight tests start there. Struck is contact from the enemy named
 * "SimpleWarrior " on Player, and the trailing space is part of that name. Health and game-over
 * state are statics on PlayerCollision_L3, which the tests read directly.
 */
using UnityEngine;
using Xunit;

/// <summary>Level 3 (sword fight, scene 3) and its controls ground (scene 7), run as `play` runs them.</summary>
public class Level3Tests
{
	/// <summary>
	/// Object names that contain spaces are quoted inside the command strings.
	/// </summary>
	const string Fire = "tap 1150 620", Pause = "tap 1180 79", Struck = "hit \"SimpleWarrior \" Player";

	// Scene 3 up to just after the hand-over: the player has the sticks and the fire button.
	static void Fight(params string[] prefs)
	{
		Run.Scene(3, prefs);
		Run.Do("frames 215");
	}

	static Animation Anim(string name) => Run.Object(name).animation;

	static bool Striking() => Anim("ArcherPlayer").IsPlaying("swordStrike1") || Anim("ArcherPlayer").IsPlaying("swordStrike2");

	/// <summary>
	/// Only contact during that enemy's Strike6 costs health, so strikes wait up to 150 frames for
	/// it.
	/// </summary>
	static void UntilStrike6() => Assert.True(Run.Until(() => Anim("SimpleWarrior ").IsPlaying("Strike6"), 150));

	// Strikes of the wired enemy take the player from 60 to 0 and one more ends the game.
	static void StruckToGameOver()
	{
		UntilStrike6();
		// Health starts at 60 and each strike takes 10, so six strikes reach 0 and the seventh
		// sets isGameOver. The 46 frames then pass the delay before the panel is drawn.
		for (int i = 0; i < 7; i++) Run.Do(Struck);
		Assert.True(PlayerCollision_L3.isGameOver);
		Run.Do("frames 46");
	}

	static int Count(string evt) => Host.Events.Count(e => e == evt);

	[Fact]
	public void RigRidesInAndThePlayerWalksInToTakeControl()
	{
		Run.Scene(3, "SoundOn=True");
		var rider = new HashSet<string>();
		var horse = new HashSet<string>();
		// Clips are gathered frame by frame. Assert.Superset checks that every clip seen is in the
		// listed set, not that each listed clip played.
		for (int i = 0; i < 215; i++)
		{
			Run.Do("frames 1");
			rider.UnionWith(Anim("ArcherPlayer").Playing);
			horse.UnionWith(Anim("horse").Playing);
			if (i == 30) Assert.True(Run.Object("horseCamera").activeSelf);
		}
		Assert.Superset(new HashSet<string> { "horseRun", "horseWalk", "horseTwoLegs" }, horse);
		Assert.Superset(new HashSet<string> { "runHorse", "archerHorseTwoLegs", "archerHorseGetOff", "swordStance" }, rider);
		// One rearing sound, and the hand-over runs once without errors.
		Assert.Equal(1, Count("sound twoLegHorseSound"));
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("error"));
		Assert.False(Run.Object("horseCamera").activeSelf);
		Assert.True(Run.Object("Main Camera").activeSelf);
		Assert.False(Run.Object("horseSaddle/horseSaddle").activeSelf);
		Assert.Equal("CameraPivotParent", Run.Object("ArcherPlayer").transform.parent.name);
		// After the hand-over the rig stands between z 27 and 29 and the saddle is hidden. Stick
		// control is on, AutoPath1_L3 is off, enableHorse is off and OnFire is set.
		Assert.InRange(Run.Object("Third Person Control").transform.position.z, 27, 29);
		Assert.True(Run.Object("Player").GetComponent<PlayerRelativeControl_L3>().enabled);
		Assert.False(Run.Object("Third Person Control").GetComponent<AutoPath1_L3>().enabled);
		Assert.False(FireButton_L3.enableHorse);
		Assert.True(AutoPath1_L3.OnFire);
		Assert.True(Run.Drawn("texture", "FireTexture"));
		Assert.True(Run.Drawn("label", $"\"   {ScoreManipulation.gameScore}\""));
	}

	[Fact]
	public void SticksMoveAndTurnThePlayerAndEscapeQuits()
	{
		Fight();
		Transform player = Run.Object("Player").transform;
		Vector3 start = player.position;
		// touch 160 470 is 90 points above the move stick, and 30 frames move the player 0.5 to
		// 1.2 in z. touch 900 560 held for 15 frames turns it 14 to 20 degrees.
		Run.Do("touch 160 470", "frames 30", "lift", "frames 1");
		Assert.InRange(player.position.z - start.z, 0.5f, 1.2f);
		float yaw = player.eulerAngles.y;
		Run.Do("touch 900 560", "frames 15", "lift", "frames 1");
		Assert.InRange(player.eulerAngles.y - yaw, 14, 20);
		Assert.False(Run.Saw("quit"));
		Run.Do("key Escape", "frames 1");
		Assert.True(Run.Saw("quit"));
	}

	[Fact]
	public void FireTapStrikesForAMomentAndThreeSecondsLaterDirtFlies()
	{
		Fight();
		// A strike is still playing 20 frames after the tap and over by 26. Dirt appears between
		// 88 and 94 frames after the tap, about 3 s, together with the log cube line, and is gone
		// 8 frames later.
		Run.Do(Fire, "frames 2");
		Assert.True(Striking());
		Run.Do("frames 18");
		Assert.True(Striking());
		Run.Do("frames 6");
		Assert.False(Striking());
		Run.Do("frames 62");
		Assert.Null(Host.Find("dirt(Clone)", false));
		Run.Do("frames 6");
		Assert.NotNull(Host.Find("dirt(Clone)", true));
		Assert.True(Run.Saw("log cube"));
		Run.Do("frames 8");
		Assert.Null(Host.Find("dirt(Clone)", false));
	}

	[Fact]
	public void SwordHitsKillWarriorsForScoreAndTheWaveAdvancesWhenTheyAreGone()
	{
		Fight();
		int score = ScoreManipulation.gameScore;
		GameObject warrior = Run.Object("SimpleWarrior "), shield = Run.Object("ShieldSimpleWarrior ");
		EnemyActive_L3 waves = Run.Object("Enemies").GetComponent<EnemyActive_L3>();
		// During a strike, one sword hit kills the plain warrior for 100 and spawns blood. The
		// shield warrior plays getHit on its first three hits with no score and gives 150 on the
		// fourth.
		Run.Do(Fire, "frames 2", "hit shortSword \"SimpleWarrior \"");
		Assert.Equal(score + 100, ScoreManipulation.gameScore);
		Assert.NotNull(Host.Find("blood(Clone)", true));
		for (int i = 0; i < 3; i++)
		{
			Run.Do("hit shortSword \"ShieldSimpleWarrior \"");
			Assert.True(shield.animation.IsPlaying("getHit"));
		}
		Assert.Equal(score + 100, ScoreManipulation.gameScore);
		Run.Do("hit shortSword \"ShieldSimpleWarrior \"");
		Assert.Equal(score + 250, ScoreManipulation.gameScore);
		// Clips are gathered over 5 frames to catch deathAnimation whenever it starts; the dead
		// warrior's collider is already off.
		var dying = new HashSet<string>();
		for (int i = 0; i < 5; i++)
		{
			Run.Do("frames 1");
			dying.UnionWith(warrior.animation.Playing);
		}
		Assert.Contains("deathAnimation", dying);
		Assert.False(warrior.collider.enabled);
		// Both bodies are still there 37 frames after the kill and gone by 43. Only then does the
		// wave index reach 1 and group 1 show.
		Run.Do("frames 32");
		Assert.True(warrior != null && shield != null);
		Assert.Equal(0, waves.EnemyCollectionActive);
		Run.Do("frames 6");
		Assert.True(warrior == null && shield == null);
		Assert.Equal(1, waves.EnemyCollectionActive);
		Assert.True(waves.EnemyCollection[1].activeSelf);
	}

	[Fact]
	public void EnemiesChaseArcherPlayerAndStrikeWithinReach()
	{
		Run.Scene(3, "SoundOn=True");
		Transform archer = Run.Object("ArcherPlayer").transform;
		GameObject[] enemies = { Run.Object("SimpleWarrior "), Run.Object("ShieldSimpleWarrior ") };
		float before = Vector3.Distance(enemies[0].transform.position, archer.position);
		Run.Do("frames 30");
		// At most one footstep per enemy every 0.7 s.
		Assert.InRange(Count("sound footStepSound"), 2, 4);
		// In 30 frames the first enemy closes by more than 2. By frame 215 each enemy's
		// NavMeshAgent destination matches the archer's z, and each stands 0.8 to 1.65 away and
		// strikes within 60 frames.
		Assert.True(Vector3.Distance(enemies[0].transform.position, archer.position) < before - 2);
		Run.Do("frames 185");
		foreach (GameObject enemy in enemies)
		{
			Assert.Equal(archer.position.z, enemy.GetComponent<NavMeshAgent>().destination.z, 2);
			Assert.InRange(Vector3.Distance(enemy.transform.position, archer.position), 0.8f, 1.65f);
			Assert.True(Run.Until(() => enemy.animation.IsPlaying("Strike6") || enemy.animation.IsPlaying("attackAnim1"), 60));
		}
	}

	[Fact]
	public void StrikesTakeTenHealthEachAndTheOneAfterZeroEndsTheGame()
	{
		Fight();
		int start = ScoreManipulation.gameScore;
		Run.Do(Fire, "frames 2");
		// Four shield hits give 150. The loop then checks health 50, 40 and so on down to 0 over
		// six strikes, each playing getHit.
		for (int i = 0; i < 4; i++) Run.Do("hit shortSword \"ShieldSimpleWarrior \"");
		Assert.Equal(start + 150, ScoreManipulation.gameScore);
		UntilStrike6();
		for (int health = 50; health >= 0; health -= 10)
		{
			Run.Do(Struck);
			Assert.Equal(health, PlayerCollision_L3.playerHealth);
			Assert.True(Anim("ArcherPlayer").IsPlaying("getHit"));
		}
		Assert.False(PlayerCollision_L3.isGameOver);
		Run.Do(Struck);
		Assert.True(PlayerCollision_L3.isGameOver);
		// The dead player's enemy only idles.
		Run.Do("frames 1");
		// For 39 frames the enemy plays only Idle_carry. The panel is still absent then and drawn
		// 6 frames later, with time stopped and one heyzap event logged.
		Assert.False(Run.Until(() => Anim("SimpleWarrior ").Playing.Any(c => c != "Idle_carry"), 39));
		Assert.False(Run.Drawn("texture", "texGameOver"));
		Run.Do("frames 6");
		Assert.True(Run.Drawn("texture", "texGameOver"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("ad heyzap show"));
		// y 310 reloads scene 3 and puts the score back to its value before the 150 was earned.
		Run.Do("tap 600 310", "frames 1");
		Assert.True(Run.Saw("load 3"));
		Assert.Equal(start, ScoreManipulation.gameScore);

		// The reloaded level, to game over again; this time Menu.
		Run.Do("frames 215");
		StruckToGameOver();
		// y 440 on the same panel loads the menu.
		Run.Do("tap 600 440", "frames 1");
		Assert.True(Run.Saw("load 0"));
	}

	[Fact]
	public void PauseFreezesTheGameAndItsPanelResumesRestartsOrLeaves()
	{
		Fight();
		// Pausing sets both timeScale and AudioListener.volume to 0, and the panel texture is
		// drawn a frame later. y 288 resumes, y 410 reloads scene 3, and y 530 loads scene 0 with
		// time restored.
		Run.Do(Pause, "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Run.Saw("ad chartboost showInterstitial Default"));
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "texPause"));
		Run.Do("tap 600 288", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
		Run.Do(Fire, "frames 2", Pause, "frames 1", "tap 600 410", "frames 1");
		Assert.True(Run.Saw("load 3"));
		// The restart clears AutoPath1_L3.OnFire, and after the 215-frame ride the archer is not
		// striking.
		Assert.False(AutoPath1_L3.OnFire);
		// The strike cut short by the restart does not carry over.
		Run.Do("frames 215");
		Assert.False(Striking());
		Run.Do(Pause, "frames 1", "tap 600 530", "frames 1");
		Assert.True(Run.Saw("load 0"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void SoundOffSilencesTheListenerAndTheRideSound()
	{
		Run.Scene(3, "SoundOn=False");
		Run.Do("frames 240");
		// With SoundOn set to False, the camera's listener and the rig's audio source are off, and
		// no sound event is logged in 240 frames.
		Assert.False(Run.Object("Camera").GetComponent<AudioListener>().enabled);
		Assert.False(Run.Object("Third Person Control").GetComponent<AudioSource>().enabled);
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("sound"));
	}

	[Fact]
	public void ClearedWavesLeadToTheRemountTheRideOutAndLevelClear()
	{
		Fight();
		EnemyActive_L3 waves = Run.Object("Enemies").GetComponent<EnemyActive_L3>();
		for (int i = 0; i < 6; i++)
		{
			// Each pass clears both warriors of the shown group by name, so the index counts 1 to
			// 6 and the next group shows each time.
			Run.Do("destroy \"SimpleWarrior \"", "destroy \"ShieldSimpleWarrior \"", "frames 1");
			Assert.Equal(i + 1, waves.EnemyCollectionActive);
			Assert.True(waves.EnemyCollection[i + 1].activeSelf);
		}
		GameObject rig = Run.Object("Third Person Control"), newHorse = Run.Object("newHorse");
		Run.Do("frames 1");
		// Clearing the sixth group enables AutoPath1_L3 again. newHorse appears within 120 frames,
		// and the mount clip plays before AutoPath2_L3 takes over and hides newHorse and Enemies.
		Assert.True(rig.GetComponent<AutoPath1_L3>().enabled);
		Assert.True(Run.Until(() => newHorse.activeSelf, 120));
		var rider = new HashSet<string>();
		Assert.True(Run.Until(() => { rider.UnionWith(Anim("ArcherPlayer").Playing); return rig.GetComponent<AutoPath2_L3>().enabled; }, 120));
		Assert.Contains("archerHorseGetOn", rider);
		Assert.False(newHorse.activeSelf);
		Assert.False(Run.Object("Enemies").activeSelf);
		Assert.False(rig.GetComponent<AutoPath1_L3>().enabled);
		Run.Do("frames 1");
		Assert.False(AutoPath1_L3.OnFire);
		float z = rig.transform.position.z;
		// AutoPath2_L3 carries the rig from below z 45 to about 60, where the level-clear panel
		// shows and level3Complete is saved. y 530 loads scene 4, and no error is logged.
		Assert.True(Run.Until(() => Run.Drawn("texture", "texLevelClear"), 150));
		Assert.InRange(rig.transform.position.z, 59.5f, 60.5f);
		Assert.True(z < 45);
		Assert.Equal("True", PlayerPrefs.GetString("level3Complete"));
		Run.Do("frames 5");
		Assert.Equal(1, Count("ad display loadAd"));
		Run.Do("tap 600 530", "frames 1");
		Assert.True(Run.Saw("load 4"));
		Assert.DoesNotContain(Host.Events, e => e.StartsWith("error"));
	}

	[Fact]
	public void HorseRunSendsTheHorseAlongItsPath()
	{
		Fight();
		GameObject horse = Run.Object("horse");
		Vector3 at = horse.transform.position;
		// HorseRun sent to Player plays the run clip, and HorsePath_L3 moves the horse 2.5 to 3.5
		// in 45 frames.
		Run.Do("send Player HorseRun");
		Assert.True(horse.animation.IsPlaying("HorseRunAnim"));
		Run.Do("frames 45");
		Assert.True(horse.GetComponent<HorsePath_L3>().enabled);
		Assert.InRange(Vector3.Distance(horse.transform.position, at), 2.5f, 3.5f);
		// At its second point the idle shake plays on, not restarted each frame.
		Assert.True(Run.Until(() => horse.animation.IsPlaying("horseIdleShake"), 300));
		Run.Do("frames 15");
		// A normalizedTime above 0.4 after 15 frames shows the clip ran on from its start.
		Assert.True(horse.animation["horseIdleShake"].normalizedTime > 0.4f);
	}

	// How sword hits, strikes and the wave index are counted.

	[Fact]
	public void SwordHitsCountOnlyDuringAStrike()
	{
		Fight();
		int score = ScoreManipulation.gameScore;
		// Without a fire tap, sword contact scores nothing, leaves the warrior's collider on and
		// plays no getHit.
		Run.Do("hit shortSword \"SimpleWarrior \"", "hit shortSword \"ShieldSimpleWarrior \"", "frames 1");
		Assert.Equal(score, ScoreManipulation.gameScore);
		Assert.True(Run.Object("SimpleWarrior ").collider.enabled);
		Assert.False(Anim("ShieldSimpleWarrior ").IsPlaying("getHit"));
	}

	[Fact]
	public void OnlyArcherTaggedContactDuringTheWiredEnemysStrike6Hurts()
	{
		Fight();
		// Contact outside Strike6 does no harm. During it, contact from shortSword does none,
		// while contact from the shield warrior costs 10.
		Assert.True(Run.Until(() => !Anim("SimpleWarrior ").IsPlaying("Strike6"), 150));
		Run.Do(Struck);
		Assert.Equal(60, PlayerCollision_L3.playerHealth);
		UntilStrike6();
		Run.Do("hit shortSword Player");
		Assert.Equal(60, PlayerCollision_L3.playerHealth);
		Run.Do("hit \"ShieldSimpleWarrior \" Player");
		Assert.Equal(50, PlayerCollision_L3.playerHealth);
	}

	[Fact]
	public void TheWaveIndexWaitsForEveryEnemyOfTheActiveGroupOnly()
	{
		Fight();
		EnemyActive_L3 waves = Run.Object("Enemies").GetComponent<EnemyActive_L3>();
		// Destroying a warrior in group 3 and group 0's plain warrior leaves the index at 0.
		// Removing group 0's shield warrior moves it to 1, and group 2 stays hidden.
		Run.Do("destroy EnemyGroup3/\"SimpleWarrior \"", "destroy \"SimpleWarrior \"", "frames 2");
		Assert.Equal(0, waves.EnemyCollectionActive);
		Run.Do("destroy \"ShieldSimpleWarrior \"", "frames 1");
		Assert.Equal(1, waves.EnemyCollectionActive);
		Assert.False(waves.EnemyCollection[2].activeSelf);
	}

	// Scene 7, the alternative controllers.

	[Fact]
	public void HorseButtonMountsWithTheGetOnClipsAndDismounts()
	{
		Run.Scene(7);
		// tap 950 670 is the horse button. The first tap sets enableHorse, getOn and getOff, plays
		// the get-on clips and puts the archer under Bip01 Spine1. getOn clears within 30 frames,
		// and a second tap clears enableHorse.
		Run.Do("frames 2", "tap 950 670", "frames 2");
		Assert.True(FireButton1_L3.enableHorse);
		Assert.True(FireButton1_L3.getOn && FireButton1_L3.getOff);
		Assert.True(Anim("ArcherPlayer").IsPlaying("PlayerGetOnAnim"));
		Assert.True(Anim("Player/horse").IsPlaying("HorseGetOnAnim"));
		Assert.Equal("Bip01 Spine1", Run.Object("ArcherPlayer").transform.parent.name);
		Run.Do("frames 30");
		Assert.False(FireButton1_L3.getOn);
		Run.Do("tap 950 670", "frames 2");
		Assert.False(FireButton1_L3.enableHorse);
		Assert.True(FireButton1_L3.getOff);
	}

	[Fact]
	public void WeaponChangeCyclesNoWeaponSwordBowAndTheHeldRectOncePerSecond()
	{
		Run.Scene(7);
		GameObject sword = Run.Object("shortSword"), bow = Run.Object("bow");
		Run.Do("frames 2");
		Assert.True(FireButton1_L3.noWeaponSelected);
		// Taps at 1080 350 cycle from no weapon to sword to bow and back, showing only the chosen
		// weapon. Holding 1100 200 steps once within 20 frames and again by 35.
		Run.Do("tap 1080 350", "frames 2");
		Assert.True(FireButton1_L3.swordSelected && sword.activeSelf && !bow.activeSelf);
		Run.Do("tap 1080 350", "frames 2");
		Assert.True(FireButton1_L3.bowSelected && bow.activeSelf && !sword.activeSelf);
		Run.Do("tap 1080 350", "frames 2");
		Assert.True(FireButton1_L3.noWeaponSelected && !bow.activeSelf && !sword.activeSelf);
		Run.Do("touch 1100 200", "frames 20");
		Assert.True(FireButton1_L3.swordSelected);
		Run.Do("frames 15", "lift");
		Assert.True(FireButton1_L3.bowSelected);
	}

	[Fact]
	public void WithTheBowAFireTapDrawsAnArrowAndShootsIt()
	{
		Run.Scene(7);
		// Two taps select the bow. After the fire tap, shoot plays, the arrow is in the right hand
		// at 8 frames, free by 25 and more than 10 from the origin.
		Run.Do("frames 2", "tap 1080 350", "frames 1", "tap 1080 350", "frames 2");
		Transform arrow = Run.Object("arrow1").transform;
		Run.Do(Fire, "frames 8");
		Assert.True(Anim("ArcherPlayer").IsPlaying("shoot"));
		Assert.Equal("Bip01 R Hand", arrow.parent.name);
		Run.Do("frames 17");
		Assert.Null(arrow.parent);
		Assert.True(arrow.position.magnitude > 10);
		Run.Do("frames 60");
	}

	[Fact]
	public void JumpRectPlaysTheJumpClipForASecond()
	{
		Run.Scene(7);
		// tap 1150 470 sets jump and plays the jump clip; jump clears within 32 frames.
		Run.Do("frames 2", "tap 1150 470", "frames 2");
		Assert.True(FireButton1_L3.jump);
		Assert.True(Anim("ArcherPlayer").IsPlaying("jumpPlayerWithoutWeaponAnim"));
		Run.Do("frames 30");
		Assert.False(FireButton1_L3.jump);
	}

	[Fact]
	public void EachRigMovesAndTurnsWithItsOwnSticks()
	{
		Run.Scene(7);
		Transform rig = Run.Object("Player2").transform, player = Run.Object("Player").transform;
		// touch 320 220 drives Player2, with Rider following in x and z, while Player stays at the
		// origin. touch 640 300 then turns Player2 20 to 40 degrees.
		Run.Do("frames 2", "touch 320 220", "frames 30", "lift");
		Assert.InRange(rig.position.z, 1, 2);
		Assert.Equal(Vector3.zero, player.position);
		Vector3 rider = Run.Object("Rider").transform.position;
		Assert.Equal(new Vector2(rig.position.x, rig.position.z), new Vector2(rider.x, rider.z));
		Assert.True(Anim("Player2/horse").IsPlaying("HorseRunAnim"));
		Assert.False(Anim("Player/horse").IsPlaying("HorseRunAnim"));
		Run.Do("touch 640 300", "frames 30", "lift");
		Assert.InRange(rig.eulerAngles.y, 20, 40);
		// The first rig's stick held fully diagonal walks it with the walk clip, not idle.
		Run.Do("touch 200 700", "frames 3");
		Assert.True(player.position.x < 0 && player.position.z < 0);
		Assert.True(Anim("ArcherPlayer").IsPlaying("playerwalkAnim"));
	}

	[Fact]
	public void BothDebugRestartButtonsLoadTheMainMenu()
	{
		Run.Scene(7);
		// From a fresh scene 7, tap 100 250 and tap 100 450 each load scene 0.
		Run.Do("frames 2", "tap 100 250", "frames 1");
		Assert.True(Run.Saw("load 0"));
		Run.Scene(7);
		Run.Do("frames 2", "tap 100 450", "frames 1");
		Assert.True(Run.Saw("load 0"));
	}
}
