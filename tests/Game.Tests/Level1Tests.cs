/*
 * Drives level 1 (scene 1) through Run command strings such as frames, touch, lift, tap, hit,
 * send, destroy, key and axis. After each step it checks positions, playing clips, recorded GUI
 * draws, static game state and the Host event log. The helpers look their objects up by name on
 * every call, so a destroyed or renamed object fails where it is read. Frame counts work out to
 * about 30 a second: the walk-to-run switch, named as ten seconds, falls between 295 and 304 held
 * frames.
 */
using UnityEngine;
using Xunit;

// Level 1 (wolves) through scene 1 as the start program builds it. GUI points (top-left origin):
// the move stick's centre is at (160, 560), the rotate stick's at (1120, 360), the fire button
// around (1150, 620), the pause button around (1180, 79); the panels' buttons sit at x 650.
public class Level1Tests
{
	const string Rig = "Third Person Control new";

	static Vector3 At(string name) => Run.Object(name).transform.position;
	static bool Playing(string name, string clip) => Run.Object(name).animation.IsPlaying(clip);
	static bool Active(string name) => Run.Object(name).activeInHierarchy;
	static bool Gone(string name) => Host.Find(name, false) == null;
	/// <summary>
	/// Count matches whole event strings, so a test can tell one ad event from two.
	/// </summary>
	static int Count(string evt) => Host.Events.Count(e => e == evt);
	/// <summary>
	/// HealthBar reads the last recorded clockFG draw, so it reports the bar's most recent width.
	/// </summary>
	static float HealthBar() => GUI.Drawn.Last(d => d.what == "clockFG").rect.width;

	[Fact]
	public void MoveStickWalksRunsAndIdlesAndRotateStickTurns()
	{
		Run.Scene(1);
		// touch 160 480 is 80 points straight above the move stick's centre; 20 frames of it carry
		// the rig past z 0.5 on the walk clip.
		Run.Do("frames 5", "touch 160 480", "frames 20");
		Assert.True(At(Rig).z > 0.5f);
		Assert.True(Playing("Horse", "horsewalkAnim"));
		// With 20 frames already held, 290 more make 310, past the switch from the walk clip to
		// the run clip.
		Run.Do("frames 290");
		Assert.True(Playing("Horse", "HorseRunAnim"));
		// Two frames after lift the rig has stopped: z is sampled and must hold to 3 decimals over
		// the next 10 frames while the archer idles.
		Run.Do("lift", "frames 2");
		float z = At(Rig).z;
		Run.Do("frames 10");
		Assert.Equal(z, At(Rig).z, 3);
		Assert.True(Playing("ArcherPlayer", "idleHorse"));
		// 80 points right of the rotate stick's centre for 30 frames turns the rig 30 to 36
		// degrees, about one degree a frame.
		Run.Do("touch 1200 360", "frames 30", "lift");
		Assert.InRange(Run.Object(Rig).transform.eulerAngles.y, 30, 36);

		Run.Scene(1);
		// The second half reloads the scene and sets the platform to the editor, where the
		// Vertical and Horizontal axes drive the rig; 30 frames of full Vertical move it about 1
		// along z.
		Application.platform = RuntimePlatform.WindowsEditor;
		Run.Do("frames 5", "axis Vertical 1", "frames 30", "axis Vertical 0");
		Assert.InRange(At(Rig).z, 0.9f, 1.1f);
		Run.Do("axis Horizontal -1", "frames 2");
		Assert.True(Playing("Horse", "HorseLeftTurnAnim"));
	}

	[Fact]
	public void WolvesWalkRoarThenChaseAndBite()
	{
		Run.Scene(1);
		// wolf0a walks within 10 frames and howls by frame 30. Through the roar it holds still
		// with FreezeAll constraints, so its position is unchanged 30 frames later.
		Vector3 start = At("wolf0a");
		Run.Do("frames 10");
		Assert.NotEqual(start, At("wolf0a"));
		Run.Do("frames 20");
		Vector3 roaring = At("wolf0a"), roaringB = At("wolf0b");
		Assert.True(Playing("wolf0a", "howl"));
		Run.Do("frames 30");
		Assert.Equal(roaring, At("wolf0a"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, Run.Object("wolf0a").rigidbody.constraints);
		// In the 60 frames after the roar, each wolf must close on the archer by more than 3
		// units.
		Run.Do("frames 60");
		Assert.True(Vector3.Distance(At("wolf0a"), At("ArcherPlayer")) < Vector3.Distance(roaring, At("ArcherPlayer")) - 3);
		Assert.True(Vector3.Distance(At("wolf0b"), At("ArcherPlayer")) < Vector3.Distance(roaringB, At("ArcherPlayer")) - 3);

		// The bite must come within 600 frames and at 2.8 units or less. One frame later health is
		// 10 lower and the bar narrower; the next frame it has not dropped again, so one bite
		// costs 10 once.
		Assert.True(Run.Until(() => Playing("wolf0a", "standBite"), 600));
		Assert.True(Vector3.Distance(At("wolf0a"), At("ArcherPlayer")) <= 2.8f);
		float health = GameController1.MAX_HEALTH, bar = HealthBar();
		Run.Do("frames 1");
		Assert.Equal(health - 10, GameController1.MAX_HEALTH);
		Assert.True(HealthBar() < bar);
		Run.Do("frames 1");
		Assert.Equal(health - 10, GameController1.MAX_HEALTH);
	}

	[Fact]
	public void DismountThenSwordAttackAndDirtOnTheGround()
	{
		Run.Scene(1);
		// The two sends play the dismount clip and then, a frame later, clear
		// FireButton1.enableHorse and hide horseBody while the archer stays under the rig.
		Run.Do("frames 5", "send STANDARD_WOLFCopy PlayarcherHorseGetOff");
		Assert.True(Playing("ArcherPlayer", "archerHorseGetOff"));
		Run.Do("send STANDARD_WOLFCopy DisableHorse", "frames 1");
		Assert.False(FireButton1.enableHorse);
		Assert.False(Active("horseBody"));
		Assert.Equal(Rig, Run.Object("ArcherPlayer").transform.parent.name);

		// On foot, the fire tap plays one of the two sword clips and turns the right hand's
		// collider on; 25 frames later the collider is off.
		Run.Do("tap 1150 620", "frames 2");
		Assert.True(Playing("ArcherPlayer", "attackPlayerWithSwordAnim1") || Playing("ArcherPlayer", "attackPlayerWithSwordAnim2"));
		Assert.True(Run.Object("Bip01 R Hand").collider.enabled);
		Run.Do("frames 25");
		Assert.False(Run.Object("Bip01 R Hand").collider.enabled);
		// 93 frames after the tap (2 + 25 + 66, about 3 s) the log cube line has been seen and a
		// dirt clone sits at y 0; 8 frames later it is gone.
		Run.Do("frames 66");
		Assert.True(Run.Saw("log cube"));
		Assert.Equal(0, At("dirt(Clone)").y, 3);
		Run.Do("frames 8");
		Assert.True(Gone("dirt(Clone)"));
	}

	[Fact]
	public void WolfContactTakesHealthAndPlaysGetHit()
	{
		Run.Scene(1);
		// One contact from wolf0a takes 10 health, leaving 990, and plays getHit.
		Run.Do("frames 5", "hit wolf0a ArcherPlayer");
		Assert.Equal(990, GameController1.MAX_HEALTH);
		Assert.True(Playing("ArcherPlayer", "getHit"));
		// Two delayed hits empty collision_player1's health, and the second plays the death.
		Run.Do("hit wolf0a ArcherPlayer");
		Assert.True(Run.Until(() => Playing("ArcherPlayer", "deathAnimation"), 130));
	}

	[Fact]
	public void HudShowsAndPausePanelResumesRestartsAndGoesToMenu()
	{
		Run.Scene(1);
		Run.Do("frames 5");
		Assert.True(Run.Drawn("texture", "CoinTexture"));
		// The score label is drawn as a quoted string with three spaces before the number.
		Assert.True(Run.Drawn("label", "\"   0\""));
		Assert.True(Run.Drawn("texture", "clockFG") && Run.Drawn("texture", "clockBG"));
		Assert.True(Run.Drawn("button", "texPause customStyles[0]"));

		// tap 1180 79 pauses: timeScale goes to 0 and the interstitial event is logged. On the
		// pause panel at x 650, y 288 resumes, y 410 loads scene 1 and y 530 loads scene 0.
		Run.Do("tap 1180 79", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Run.Drawn("texture", "texBG") && Run.Drawn("texture", "pausetex"));
		Assert.True(Run.Saw("ad chartboost showInterstitial Default"));
		Run.Do("tap 650 288", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(GameController1.isPause);

		Run.Do("tap 1180 79", "frames 1", "tap 650 410", "frames 1");
		Assert.True(Run.Saw("load 1"));
		Run.Do("tap 1180 79", "frames 1", "tap 650 530", "frames 1");
		Assert.True(Run.Saw("load 0"));
	}

	[Fact]
	public void DeathPlaysDie1ThenFreezesOnTheGameOverPanel()
	{
		Run.Scene(1);
		Run.Do("frames 5");
		// With no input, the wolves bring health to zero within 3000 frames. The frame after, die1
		// plays and gameOver is drawn while time still runs. 92 frames later timeScale is 0 and
		// exactly one heyzap show event has fired. y 445 on that panel loads the menu.
		Assert.True(Run.Until(() => GameController1.MAX_HEALTH <= 0, 3000));
		Run.Do("frames 1");
		Assert.True(Playing("ArcherPlayer", "die1"));
		Assert.True(Run.Drawn("texture", "gameOver"));
		Assert.Equal(1, Time.timeScale);
		Run.Do("frames 92");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, Count("ad heyzap show"));
		Run.Do("tap 650 445", "frames 1");
		Assert.True(Run.Saw("load 0"));
	}

	[Fact]
	public void WavesLeadToTheRideAndMissionComplete()
	{
		Run.Scene(1);
		// By frame 93 Cam1 is active and Cam2's camera is off. STANDARD_WOLFCopy stays hidden
		// until the archer touches animalTrigger.
		Run.Do("frames 93");
		Assert.True(Active("Cam1"));
		Assert.False(Run.Object("Cam2").camera.enabled);
		Assert.False(Active("STANDARD_WOLFCopy"));
		Run.Do("hit animalTrigger ArcherPlayer", "frames 1");
		Assert.True(Active("STANDARD_WOLFCopy"));

		// Clearing wolf0a and wolf0b enables AutoPathL1_2 and wakes Wolves1. Over the next 30
		// frames the path moves the rig 1.5 to 2.5 in z with stick control off, and 130 frames
		// later stick control is back.
		Run.Do("destroy wolf0a", "destroy wolf0b", "frames 1");
		Assert.True(Run.Object(Rig).GetComponent<AutoPathL1_2>().enabled);
		Assert.True(Active("Wolves1"));
		Run.Do("frames 30");
		Assert.InRange(At(Rig).z, 1.5f, 2.5f);
		Assert.False(Run.Object(Rig).GetComponent<PlayerRelativeControl1>().enabled);
		Run.Do("frames 130");
		Assert.True(Run.Object(Rig).GetComponent<PlayerRelativeControl1>().enabled);
		// Each group must already be awake before its wolf is destroyed, so the loop shows groups
		// 1 to 4 waking in turn.
		for (int i = 1; i < 5; i++)
		{
			Assert.True(Active("Wolves" + i));
			Run.Do("destroy wolf" + i, "frames 1");
		}
		Assert.True(Active("lastCamera"));
		// After the last group, lastCamera shows and the gap between fakeHorse and the rig shrinks
		// by more than 2 in 10 frames.
		float gap = Vector3.Distance(At("fakeHorse"), At(Rig));
		Run.Do("frames 10");
		Assert.True(Vector3.Distance(At("fakeHorse"), At(Rig)) < gap - 2);

		// getonFakeHorse_L1 starts within 120 frames and the mount clip plays. 36 frames later
		// fakeHorse is hidden, horseBody is back and enableHorse is set. FakeHorseFinalRun_L1 then
		// moves the rig more than 2 in z per 10 frames before the mission completes.
		Assert.True(Run.Until(() => Run.Object(Rig).GetComponent<getonFakeHorse_L1>().enabled, 120));
		Run.Do("frames 1");
		Assert.True(Playing("ArcherPlayer", "archerHorseGetOn"));
		Run.Do("frames 36");
		Assert.True(Playing("ArcherPlayer", "idleHorse"));
		Assert.False(Active("fakeHorse"));
		Assert.True(Active("horseBody"));
		Assert.True(FireButton1.enableHorse);
		Assert.True(Run.Until(() => Run.Object(Rig).GetComponent<FakeHorseFinalRun_L1>().enabled, 90));
		float z = At(Rig).z;
		Run.Do("frames 10");
		Assert.True(At(Rig).z > z + 2);
		Assert.False(GameController1.missionComplete);

		// Once the mission completes, missionCom is drawn within 3 frames, level1Complete is saved
		// as the string True and loadAd fires once; y 530 on that panel loads scene 2.
		Assert.True(Run.Until(() => GameController1.missionComplete, 120));
		Run.Do("frames 3");
		Assert.True(Run.Drawn("texture", "missionCom"));
		Assert.Equal("True", PlayerPrefs.GetString("level1Complete"));
		Assert.Equal(1, Count("ad display loadAd"));
		Run.Do("tap 650 530", "frames 1");
		Assert.True(Run.Saw("load 2"));
	}

	[Fact]
	public void WalkTurnsToRunAfterTenHeldSecondsAndLiftResetsTheTimer()
	{
		Run.Scene(1);
		// After 295 held frames the horse still walks and by 304 it runs. The 6-frame z gains, 0.3
		// running against 0.2 walking, are 0.05 and about 0.033 a frame.
		Run.Do("frames 5", "touch 160 480", "frames 295");
		Assert.True(Playing("Horse", "horsewalkAnim"));
		Run.Do("frames 9");
		Assert.True(Playing("Horse", "HorseRunAnim"));
		float z = At(Rig).z;
		Run.Do("frames 6");
		Assert.Equal(0.3f, At(Rig).z - z, 2);

		// Lift puts PlayerRelativeControl1.myTimer back to 10, so a new touch walks at the slower
		// rate again.
		Run.Do("lift", "frames 1");
		Assert.Equal(10, PlayerRelativeControl1.myTimer);
		Run.Do("touch 160 480", "frames 10");
		z = At(Rig).z;
		Run.Do("frames 6");
		Assert.Equal(0.2f, At(Rig).z - z, 2);
		Assert.True(Playing("Horse", "horsewalkAnim"));
	}

	[Fact]
	public void HealthBarWidthIsHealthOverAThousandOfTheFrame()
	{
		Run.Scene(1);
		Run.Do("frames 5");
		// The full width is the int of Screen.height × 0.332, divided by 1.23. Three wolf0b hits
		// of 10 take health from 1000 to 970, so the bar is 970/1000 = 0.97 of full.
		float full = (int)(Screen.height * 0.332f) / 1.23f;
		Assert.Equal(full, HealthBar(), 2);
		Run.Do("hit wolf0b ArcherPlayer", "hit wolf0b ArcherPlayer", "hit wolf0b ArcherPlayer", "frames 1");
		Assert.Equal(full * 0.97f, HealthBar(), 2);
	}

	[Fact]
	public void WavesWakeOneGroupAtATimeAndOnlyAfterGroupZeroIsDown()
	{
		Run.Scene(1);
		// With wolf0b still alive, losing wolf0a wakes no later group, no auto path and no
		// lastCamera. Wolves1 wakes only once both are down, and Wolves2 waits for wolf1.
		Run.Do("frames 60", "destroy wolf0a", "frames 2");
		for (int i = 1; i < 5; i++) Assert.False(Active("Wolves" + i));
		Assert.False(Run.Object(Rig).GetComponent<AutoPathL1_2>().enabled);
		Assert.False(Active("lastCamera"));

		Run.Do("destroy wolf0b", "frames 5");
		Assert.True(Active("Wolves1"));
		for (int i = 2; i < 5; i++) Assert.False(Active("Wolves" + i));
		Run.Do("destroy wolf1", "frames 5");
		Assert.True(Active("Wolves2"));
		Assert.False(Active("Wolves3"));
	}

	[Fact]
	public void PauseKeepsTheScoreAndRestartOrRefreshZeroesIt()
	{
		Run.Scene(1);
		// gameScore is set directly. Resuming keeps 70 on screen, while restarting from the pause
		// panel sets it to 0, clears isPause and restores time.
		ScoreManipulation.gameScore = 70;
		Run.Do("frames 2", "tap 1180 79", "frames 1", "tap 650 288", "frames 2");
		Assert.Equal(70, ScoreManipulation.gameScore);
		Assert.True(Run.Drawn("label", "\"   70\""));
		Run.Do("tap 1180 79", "frames 1", "tap 650 410", "frames 2");
		Assert.Equal(0, ScoreManipulation.gameScore);
		Assert.False(GameController1.isPause);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Run.Drawn("label", "\"   0\""));

		ScoreManipulation.gameScore = 70;
		// Health forced to 0 brings up the game-over panel. After 100 frames its y 310 button
		// loads scene 1 with the score at 0 and time running.
		GameController1.MAX_HEALTH = 0;
		Run.Do("frames 100", "tap 650 310", "frames 1");
		Assert.True(Run.Saw("load 1"));
		Assert.Equal(0, ScoreManipulation.gameScore);
		Assert.Equal(1, Time.timeScale);
	}

	// The small scripts of scene 1.

	[Fact]
	public void EnvInstatiate1SpawnsItsPrefabAtItsPoint()
	{
		Run.Scene(1);
		Run.Do("frames 1");
		// One frame after loading, the env clone stands exactly on envPoint.
		Assert.Equal(At("envPoint"), At("env(Clone)"));
	}

	[Fact]
	public void Moveforward1WalksToItsTargetAndStopsItselfAfterThreeSeconds()
	{
		Run.Scene(1);
		Vector3 start = At("walker");
		// 50 frames move walker 2.5 toward walkerTarget, 0.05 a frame. By frame 94, about 3 s,
		// moveforward1 has disabled itself and the walker stays where it stopped.
		Run.Do("frames 50");
		Assert.Equal(2.5f, Vector3.Distance(start, At("walker")), 2);
		Assert.True(Vector3.Distance(At("walker"), At("walkerTarget")) < Vector3.Distance(start, At("walkerTarget")));
		Assert.True(Playing("walker", "walk"));
		Run.Do("frames 44");
		Assert.False(Run.Object("walker").GetComponent<moveforward1>().enabled);
		Vector3 stopped = At("walker");
		Run.Do("frames 10");
		Assert.Equal(stopped, At("walker"));
	}

	[Fact]
	public void RotateStickTurnsHorizontalMovementScriptsObject()
	{
		Run.Scene(1);
		Run.Do("frames 2", "touch 1200 360", "frames 30", "lift");
		// The same rotate-stick push used on the rig turns the HorizontalMovement object 30 to 36
		// degrees.
		Assert.InRange(Run.Object("HorizontalMovement").transform.eulerAngles.y, 30, 36);
	}

	[Fact]
	public void Translate1MovesBySpeedEachFrameAlongLocalY()
	{
		Run.Scene(1);
		Run.Do("frames 1");
		Transform t = Run.Object("Translate").transform;
		// A 90 degree turn about z points local up along world -x, so 10 frames at 0.05 each move
		// the object 0.5 that way rather than upward.
		t.rotation = Quaternion.Euler(0, 0, 90);
		Vector3 start = t.position;
		Run.Do("frames 10");
		Assert.Equal(start + t.up * 0.5f, t.position);
	}

	[Fact]
	public void UpKeyMovesButtonPressObjectForward()
	{
		Run.Scene(1);
		Run.Do("frames 1");
		Vector3 start = At("buttonPress");
		// Over the 4 frames after the key press the object moves exactly 0.2 along world z.
		Run.Do("key up", "frames 1", "frames 3");
		Assert.Equal(start + new Vector3(0, 0, 0.2f), At("buttonPress"));
	}

	[Fact]
	public void SpawnedBloodIsGoneThreeSecondsLater()
	{
		Run.Scene(1);
		Run.Do("frames 1");
		// The clone is made from FireButton1's blood prefab. It outlives 88 frames and is gone by
		// 93, about 3 s.
		UnityEngine.Object.Instantiate(Run.Object("FireButton").GetComponent<FireButton1>().prefebBlood);
		Run.Do("frames 88");
		Assert.False(Gone("blood(Clone)"));
		Run.Do("frames 5");
		Assert.True(Gone("blood(Clone)"));
	}
}
