/*
 * Drives level 4, the main menu's ad hooks and the level-selection dioramas frame by frame through
 * Run. It checks object activity, playing animation clips, static flags such as
 * collision_L4.gameover and playerauto_L4.tailTrigger, the score and the host's event log. Small
 * helpers fetch the rig and animations, count events, bring a scene past its mount cutscene and
 * check crashed or running state, so each test only sets up a moment and inspects it. Timing
 * checks pair a frame where the old state still holds with one a few frames later where the new
 * state does.
 */
using UnityEngine;
using Xunit;

// Level 4 (horse run), the ad hooks of the main menu and the level-selection dioramas, through the
// scenes the start program builds. A frame is 1/30 s.
public class Level4Tests
{
	static GameObject Rig => Run.Object("Third Person Control");
	static Animation Anim(string name) => Run.Object(name).animation;
	/// <summary>
	/// Counts exact matches in the event log, so a hook fired twice can be told from one fired
	/// once.
	/// </summary>
	static int Count(string evt) => Host.Events.Count(e => e == evt);

	// The mount cutscene hands over to the run about 5 s (150 frames) in.
	static void StartRun()
	{
		Run.Scene(4);
		// 155 frames is about 5.2 s, a few frames past the 150-frame handover, so the run is
		// already under automatic control.
		Run.Do("frames 155");
	}

	/// <summary>
	/// A crash is the gameover flag set, with the live horse swapped for the horse and rider
	/// ragdolls.
	/// </summary>
	static void AssertCrashed()
	{
		Assert.True(collision_L4.gameover);
		Assert.False(Run.Object("horse").activeSelf);
		Assert.True(Run.Object("horseRagdoll").activeSelf);
		Assert.True(Run.Object("riderRagdoll").activeSelf);
	}

	static void AssertRunning()
	{
		Assert.False(collision_L4.gameover);
		Assert.True(Run.Object("horse").activeSelf);
		Assert.False(Run.Object("horseRagdoll").activeSelf);
	}

	[Fact]
	public void MountCutscenePlacesTheRigPlaysTheMountAndHandsOverToTheRun()
	{
		Run.Scene(4);
		// After one frame the rig is already at the cutscene's start spot, with the mount clip
		// playing and camera2 active.
		Run.Do("frames 1");
		Vector3 p = Rig.transform.position;
		Assert.Equal(581.76f, p.x, 2);
		Assert.Equal(4.48f, p.y, 2);
		Assert.Equal(275.94f, p.z, 2);
		Assert.True(Anim("rider").IsPlaying("archerHorseGetOn"));
		Assert.True(Run.Object("camera2").activeSelf);
		Run.Do("frames 31");
		Assert.True(Anim("rider").IsPlaying("idleHorse"));
		Assert.False(Anim("rider").IsPlaying("archerHorseGetOn"));
		// 149 frames in, just before the 150-frame handover, the mount script is still on and the
		// auto-run script off; three frames later they have swapped.
		Run.Do("frames 117");
		Assert.True(Rig.GetComponent<getonanimation_L4>().enabled);
		Assert.False(Rig.GetComponent<playerauto_L4>().enabled);
		Run.Do("frames 3");
		Assert.False(Rig.GetComponent<getonanimation_L4>().enabled);
		Assert.True(Rig.GetComponent<playerauto_L4>().enabled);
	}

	// camera2 for 2 s, then camera3 until about 4 s, then camera1; one camera at a time.
	[Fact]
	public void CutsceneCamerasGoTwoThenThreeThenOne()
	{
		Run.Scene(4);
		var shown = new List<(string cam, int frame)>();
		for (int frame = 1; frame <= 150; frame++)
		{
			Run.Do("frames 1");
			// Each frame exactly one of the three cameras may be active, and a camera change is
			// recorded with the first frame it shows.
			string[] active = new[] { "camera1", "camera2", "camera3" }.Where(c => Run.Object(c).activeSelf).ToArray();
			Assert.Single(active);
			if (shown.Count == 0 || shown[^1].cam != active[0]) shown.Add((active[0], frame));
		}
		Assert.Equal(new[] { "camera2", "camera3", "camera1" }, shown.Select(s => s.cam));
		// Frames 59 to 61 bracket 2 s and frames 119 to 122 bracket 4 s, which leaves a frame or
		// two of slack for each switch.
		Assert.InRange(shown[1].frame, 59, 61);
		Assert.InRange(shown[2].frame, 119, 122);
	}

	[Fact]
	public void HorseRunsTheLoopJumpsOnTapScoresAndEndsOnATailHit()
	{
		StartRun();
		int before = ScoreManipulation.gameScore;
		float z = Rig.transform.position.z;
		Run.Do("frames 15");
		// 15 frames is 0.5 s, so a gain of 5 units in z means the rig runs forward at 10 units per
		// second.
		Assert.Equal(z + 5, Rig.transform.position.z, 1);
		Assert.True(Anim("horse").IsPlaying("horseRun"));
		Assert.True(Anim("rider").IsPlaying("runHorse"));

		Run.Do("tap 640 500", "frames 1");
		Assert.True(Anim("horse").IsPlaying("jump"));
		Run.Do("hit obstacle1 head", "frames 1");
		Assert.Equal(before + 20, ScoreManipulation.gameScore);
		// The score label is drawn with a leading space before the number.
		Assert.True(Run.Drawn("label", $"\" {before + 20}\""));

		// 30 frames (1 s) later the jump is over, so this tail hit crashes the run.
		Run.Do("frames 30", "hit obstacle2 tail");
		AssertCrashed();
		z = Rig.transform.position.z;
		Run.Do("frames 30");
		Assert.Equal(z, Rig.transform.position.z);
		// The ragdolls still exist 230 frames after the crash and are gone by 250, so they are
		// removed between about 7.7 and 8.3 s.
		Run.Do("frames 200");
		Assert.NotNull(Host.Find("horseRagdoll", false));
		Run.Do("frames 20");
		Assert.Null(Host.Find("horseRagdoll", false));
		Assert.Null(Host.Find("riderRagdoll", false));
	}

	// A head hit scores 20 each time during a jump and is fatal, scoring nothing, outside one.
	[Fact]
	public void HeadHitScoresDuringAJumpAndCrashesOutsideIt()
	{
		StartRun();
		int before = ScoreManipulation.gameScore;
		// Both head hits land in the same jump and each adds 20, so one jump can score more than
		// once.
		Run.Do("tap 640 500", "frames 1", "hit obstacle1 head", "hit obstacle2 head");
		Assert.Equal(before + 40, ScoreManipulation.gameScore);
		AssertRunning();
		Run.Do("frames 30");
		// After 1 s the jump clip has ended, so the next head hit crashes the run and the score
		// stays at +40.
		Assert.False(Anim("horse").IsPlaying("jump"));
		Run.Do("hit obstacle1 head");
		AssertCrashed();
		Assert.Equal(before + 40, ScoreManipulation.gameScore);
	}

	// tailTrigger is false during a jump, so a tail hit then is harmless.
	[Fact]
	public void TailHitOnlyCountsOutsideAJump()
	{
		StartRun();
		Assert.True(playerauto_L4.tailTrigger);
		Run.Do("tap 640 500", "frames 1");
		Assert.False(playerauto_L4.tailTrigger);
		Run.Do("hit obstacle1 tail");
		AssertRunning();
		Run.Do("frames 30");
		Assert.True(playerauto_L4.tailTrigger);
		Run.Do("hit obstacle1 tail");
		AssertCrashed();
	}

	[Fact]
	public void CoinHitPrintsTriggerAndCollectsTheCoin()
	{
		Run.Scene(4);
		Run.Do("frames 1");
		GameObject coin = Run.Object("score");
		Run.Do("hit rider score", "frames 1");
		Assert.True(Run.Saw("log trigger"));
		// Unity's == treats a destroyed object as null, so this detects the coin's destruction,
		// which a plain reference check would miss.
		Assert.True(coin == null);
	}

	[Fact]
	public void RestartLoadsTheMenuAtFullSpeed()
	{
		StartRun();
		// Time is frozen first, so the assertion shows that the restart itself sets timeScale back
		// to 1.
		Time.timeScale = 0;
		Run.Do("tap 400 50", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Run.Saw("load 0"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TreeFallsOnTheRigTriggerStartsItsAnimatorAndRiderContactsAreLogged()
	{
		Run.Scene(4);
		Run.Do("frames 1");
		Animator tree = Run.Object("tree").GetComponent<Animator>();
		Animator uper = Run.Object("triggerUper").GetComponent<Animator>();
		Assert.False(tree.GetBool("Take 001"));
		Assert.False(uper.enabled);
		// A contact from the rider alone leaves the tree's Take 001 bool unset; only the rig's
		// contact starts the fall.
		Run.Do("hit tree rider");
		Assert.False(tree.GetBool("Take 001"));
		Run.Do("hit tree \"Third Person Control\"", "hit triggerUper head");
		Assert.True(tree.GetBool("Take 001"));
		Assert.True(uper.enabled);
		Assert.True(Run.Saw("log Collider  tree"));
		Run.Do("hit rider obstacle1");
		Assert.True(Run.Saw("log Trigger  obstacle1"));
	}

	[Fact]
	public void PopupFadesEachFrameAndIsGoneAfterFourSeconds()
	{
		Run.Scene(4);
		Run.Do("frames 1");
		Renderer popup = Run.Object("popup").renderer;
		float a = popup.material.color.a;
		Run.Do("frames 1");
		// Alpha falls by 0.01 per frame.
		Assert.Equal(a - 0.01f, popup.material.color.a, 4);
		// After 119 frames the popup still exists, and by 122 frames (about 4 s) it has been
		// removed.
		Run.Do("frames 117");
		Assert.NotNull(Host.Find("popup", false));
		Run.Do("frames 3");
		Assert.Null(Host.Find("popup", false));
	}

	[Fact]
	public void MainMenuStartsEveryAdHookAndRetriesTheDisplayAd()
	{
		Run.Scene(0);
		Run.Do("frames 2");
		foreach (string e in new[] { "ad android playintads YOUR_ADMOB_INTERSTITIAL_UNIT_ID", "ad android displayInterstitial",
			"ad chartboost init YOUR_CHARTBOOST_APP_ID YOUR_CHARTBOOST_APP_SIGNATURE", "ad chartboost showInterstitial Default",
			"ad heyzap start YOUR_HEYZAP_PUBLISHER_ID 0", "ad heyzap show",
			"ad display initAdWithSectionId YOUR_LEADBOLT_SECTION_ID 1", "ad display loadAdToCache", "ad display loadAd" })
			Assert.Equal(1, Count(e));
		Run.Do("key Escape", "frames 2");
		Assert.Equal(2, Count("ad chartboost showInterstitial Default"));
		// A failed-module message to CallLeadbolt initialises and loads the display ad again,
		// which doubles those two events.
		Run.Do("send CallLeadbolt onModuleFailedEvent");
		Assert.Equal(2, Count("ad display initAdWithSectionId YOUR_LEADBOLT_SECTION_ID 1"));
		Assert.Equal(2, Count("ad display loadAd"));
	}

	// The AdMob interstitial is shown once, after the load request, however long the menu runs.
	[Fact]
	public void AdmobShowsItsInterstitialOnceAfterLoading()
	{
		Run.Scene(0);
		Assert.Equal(0, Count("ad android displayInterstitial"));
		Run.Do("frames 180");
		Assert.Equal(1, Count("ad android displayInterstitial"));
		Assert.True(Host.Events.IndexOf("ad android playintads YOUR_ADMOB_INTERSTITIAL_UNIT_ID") < Host.Events.IndexOf("ad android displayInterstitial"));
	}

	[Fact]
	public void LevelSelectionDioramasAnimate()
	{
		Run.Scene(5, "SoundOn=True");
		string[] clips = { "idle", "walk", "attack" };
		Transform enemy = Run.Object("menuArcherEnemy").transform, patrol = Run.Object("menuPatrol").transform;
		Vector3 enemyStart = enemy.position, patrolStart = patrol.position;
		Run.Do("frames 15");
		// At 0.5 s the archer plays exactly one of the three clips, at speed 0.65.
		Assert.Contains(Anim("menuArcher").Playing.Single(), clips);
		Assert.Equal(0.65f, Anim("menuArcher")[Anim("menuArcher").Playing.Single()].speed);
		Assert.True(Anim("menuArcherEnemy").IsPlaying("moveAnim"));
		Assert.True(Anim("menuHorse").IsPlaying("horseGetOn") && Anim("menuRider").IsPlaying("archerHorseGetOn"));
		Assert.True(Anim("horseSaddle").IsPlaying("horsewalkanimation"));
		// At 58 frames the archer is between clips, the enemy has moved, the horse rears and the
		// patrol walks forward along z.
		Run.Do("frames 43");
		Assert.Empty(Anim("menuArcher").Playing);
		Assert.NotEqual(enemyStart, enemy.position);
		Assert.True(Anim("menuHorse").IsPlaying("horseTwoLegs") && Anim("menuRider").IsPlaying("archerHorseTwoLegs"));
		Assert.True(patrol.position.z > patrolStart.z && Anim("menuPatrol").IsPlaying("walk"));
		// At 140 frames the archer has a new clip, the enemy attacks and has spawned an arrow
		// clone, and the horse is idle.
		Run.Do("frames 82");
		Assert.Contains(Anim("menuArcher").Playing.Single(), clips);
		Assert.True(Anim("menuArcherEnemy").IsPlaying("attackAnim1"));
		Assert.NotNull(Host.Find("arrowEnemyPrefab(Clone)", false));
		Assert.True(Anim("menuHorse").IsPlaying("horseIdle") && Anim("menuRider").IsPlaying("idleHorse"));
		Assert.True(Run.Saw("sound swordSound"));
		// At 230 frames the horse rears again, so its diorama repeats.
		Run.Do("frames 90");
		Assert.True(Anim("menuHorse").IsPlaying("horseTwoLegs"));
	}
}
