using UnityEngine;

public static partial class Scenes
{
	// Scene 1, wolves. The player rig stands at the origin facing +z on a ground tagged "cube"; the
	// archer starts on the horse's spine bone. Five wolf groups wait about 40 ahead (1-4 inactive),
	// the ambush wolf STANDARD_WOLFCopy behind its trigger, the fake horse off to the right.
	static void WolvesScene()
	{
		Add<BoxCollider>(Obj("Ground", at: new Vector3(0, -0.5f, 0), tag: "cube")).size = new Vector3(400, 1, 400);

		GameObject sticks = Obj("Joysticks");
		Joystick1 move = Stick("MoveJoystick", sticks, new Rect(40, 40, 240, 240));
		Joystick1 rotate = Stick("RotateJoystick", sticks, new Rect(1000, 240, 240, 240));

		// The rig: control, the scripted walk, the remount and the last ride. It is built at the
		// origin (a new child keeps its world pose, the origin) and then set on the ground.
		GameObject rig = Obj("Third Person Control new");
		PlayerRelativeControl1 control = Add<PlayerRelativeControl1>(rig);
		GameObject pivot = Obj("Camera Pivot", rig, new Vector3(0, 0.8f, 0));
		GameObject horse = Obj("Horse", rig);
		Add<Animation>(horse);
		Add<Renderer>(Obj("horseSaddle", horse));
		GameObject horseBody = Obj("horseBody", horse);
		Add<Renderer>(horseBody);
		GameObject spine = Obj("Bip01 Spine1", Obj("Bip01 Spine", Obj("Bip01 Pelvis", Obj("Bip01", horse))), new Vector3(0, 0.5f, 0));
		GameObject archer = Obj("ArcherPlayer", spine, Vector3.zero);
		Add<Animation>(archer);
		GameObject hand = Obj("Bip01 R Hand", archer, new Vector3(0.4f, 0, 0.3f));
		Add<BoxCollider>(hand).size = new Vector3(0.2f, 0.2f, 0.2f);
		GameObject bow = Obj("bow", archer);
		GameObject quiver = Obj("quiver", archer);
		GameObject arrow = Obj("arrow", quiver);
		GameObject flash = Obj("muzzelFlash", bow);
		Add<stickTo>(Obj("bowStringHand", archer)).target = hand.transform;
		control.moveJoystick = move;
		control.rotateJoystick = rotate;
		control.cameraPivot = pivot.transform;
		control.cameraPivotParent = rig.transform;
		control.horse = horse.transform;
		control.horseGameObject = horse;
		control.archer = archer.transform;
		control.sword = Obj("sword", archer);
		control.bow = bow;
		control.quiver = quiver;
		// The mounted idle is the clip getonFakeHorse_L1 crossfades by name.
		control.PlayerIdleAnim = Clip("idleHorse");

		AutoPathL1_2 autoPath = Add<AutoPathL1_2>(rig);
		autoPath.enabled = false;
		autoPath.patrolPoints = new[] { Obj("autoPathPoint", at: new Vector3(0, 1, 10)).transform };
		autoPath.player = archer.transform;
		autoPath.PlayerRelativeCont = control;
		getonFakeHorse_L1 getOn = Add<getonFakeHorse_L1>(rig);
		getOn.enabled = false;
		getOn.player = archer;
		getOn.PlayerRelativeCont = control;
		getOn.OriginalTPCHorse = horseBody;
		FakeHorseFinalRun_L1 finalRun = Add<FakeHorseFinalRun_L1>(rig);
		finalRun.enabled = false;
		finalRun.patrolPoints = new[] { Obj("finalRunPoint", at: new Vector3(0, 1, 40)).transform };
		finalRun.horse = horse;
		finalRun.player = archer.transform;

		// Added after the rig's control, so its death clip is the last one played in a frame. It
		// looks 20 degrees down from in front of the archer, so its centre ray meets the ground.
		GameObject cam = Obj("Main Camera", pivot, new Vector3(0, 0, 0.6f), "MainCamera");
		cam.transform.localRotation = Quaternion.Euler(20, 0, 0);
		Add<Camera>(cam);
		Add<AudioSource>(cam);
		Obj("RayPoint", cam, Vector3.zero);
		GameController1 game = Add<GameController1>(cam);
		rig.transform.position = new Vector3(0, 1, 0);
		game.touchpad = sticks;
		game.player = archer;

		GameObject fire = Obj("FireButton");
		Add<AudioSource>(fire);
		FireButton1 button = Add<FireButton1>(fire);
		game.fireButton = fire;
		button.bow = bow.transform;
		button.quiver = quiver.transform;
		button.arrows = new[] { arrow.transform };
		button.muzzelFlash = flash;
		button.playerRHand = hand;
		button.horseGameObject = horse;
		button.prefebDirt = Effect("dirt");
		button.prefebBlood = Effect("blood");

		GameObject cameras = Obj("cameraSwitching");
		cameraSwitching1 switching = Add<cameraSwitching1>(cameras);
		switching.Cam2 = Obj("Cam2", cameras);
		Add<Camera>(switching.Cam2);
		switching.Cam1 = Obj("Cam1", cameras);
		Add<Camera>(switching.Cam1);
		switching.Cam1.SetActive(false);

		// The waves: group 0 has the biting wolf and a second one; groups 1-4 wake in turn.
		setEnemyActive1 waves = Add<setEnemyActive1>(Obj("setEnemyActive"));
		var groups = new GameObject[5];
		for (int i = 0; i < 5; i++)
		{
			groups[i] = Obj("Wolves" + i);
			groups[i].SetActive(i == 0);
		}
		Wolf("wolf0a", groups[0], new Vector3(-20, 1, 35), true);
		Wolf("wolf0b", groups[0], new Vector3(20, 1, 35), false);
		for (int i = 1; i < 5; i++)
			Wolf("wolf" + i, groups[i], new Vector3(i % 2 == 1 ? -20 : 20, 1, 35 + 5 * i), i % 2 == 1);
		waves.animalCollection = groups;
		waves.lastCamera = Obj("lastCamera");
		Add<Camera>(waves.lastCamera);
		waves.lastCamera.SetActive(false);
		waves.fakeHorse = Obj("fakeHorse", at: new Vector3(20, 1, 10));
		Add<Animation>(waves.fakeHorse);
		FakeHorseRun_L1 fakeRun = Add<FakeHorseRun_L1>(waves.fakeHorse);
		fakeRun.enabled = false;
		fakeRun.patrolPoints = new[] { Obj("fakeHorsePoint", at: new Vector3(1.5f, 1, 10)).transform };
		getOn.fakeHorse = waves.fakeHorse;

		// The ambush wolf, hidden until its trigger is touched.
		Wolf("STANDARD_WOLFCopy", null, new Vector3(15, 1, 6), false);
		GameObject trigger = Obj("animalTrigger", at: new Vector3(0, 1, 8));
		BoxCollider zone = Add<BoxCollider>(trigger);
		zone.isTrigger = true;
		zone.size = new Vector3(6, 2, 1);
		Add<animal_setActive1>(trigger).plane = Obj("plane", at: new Vector3(0, 0, 8));

		Add<ScoreManipulation>(Obj("ScoreManipulation"));

		// Small scripts of the level.
		EnvInstatiate1 env = Add<EnvInstatiate1>(Obj("EnvInstatiate"));
		env.insPoint = Obj("envPoint", at: new Vector3(0, 0, 60));
		env.envPrefab = Host.Prefab(Obj("env"));
		GameObject walker = Obj("walker", at: new Vector3(-5, 1, -5));
		Add<Animation>(walker);
		Add<moveforward1>(walker).target = Obj("walkerTarget", at: new Vector3(-5, 1, 5)).transform;
		HorizontalMovementScript turner = Add<HorizontalMovementScript>(Obj("HorizontalMovement", at: new Vector3(5, 1, -5)));
		turner.moveJoystick = move;
		turner.rotateJoystick = rotate;
		turner.cameraPivot = Obj("HorizontalPivot", turner.gameObject, Vector3.zero).transform;
		Add<Translate1>(Obj("Translate", at: new Vector3(-20, 5, 20))).speed = 0.05f;
		Add<button_press>(Obj("buttonPress", at: new Vector3(20, 1, -5)));

		// A touch stick over its zone, in screen pixels from the bottom left.
		Joystick1 Stick(string name, GameObject parent, Rect zone)
		{
			Joystick1 stick = Add<Joystick1>(Obj(name, parent));
			stick.guiTexture.pixelInset = zone;
			return stick;
		}

		// A hit effect prefab that removes itself.
		GameObject Effect(string name)
		{
			GameObject effect = Obj(name);
			Add<DestroyMe>(effect);
			return Host.Prefab(effect);
		}

		// A wolf: WolfAI1 (the biter) or WolfAI_new_wolves1, with the colliders and contact scripts.
		void Wolf(string name, GameObject group, Vector3 at, bool biter)
		{
			GameObject wolf = Obj(name, group, at);
			Add<Animation>(wolf);
			Add<AudioSource>(wolf);
			Add<Rigidbody>(wolf);
			Add<BoxCollider>(wolf);
			Add<NavMeshAgent>(wolf).stoppingDistance = 1.5f;
			Add<collision_player_new1>(wolf).player = archer;
			Add<collision_player1>(wolf).player = archer;
			Add<head_collision1>(wolf).player = archer;
			if (biter)
			{
				WolfAI1 ai = Add<WolfAI1>(wolf);
				ai.attackAnim1 = Clip("standBite");
				ai.RoarAnim3 = Clip("howl");
				ai.horse = horseBody;
			}
			else
			{
				WolfAI_new_wolves1 ai = Add<WolfAI_new_wolves1>(wolf);
				ai.attackAnim1 = Clip("standBite");
				ai.RoarAnim3 = Clip("howl");
				ai.horse = horseBody;
			}
		}
	}
}
