/*
 * Builds scene 2 by creating its objects and wiring each script's fields to them, so the scripts
 * reach one another only through these references. The ride script PatrolBehavior_L2 is left
 * enabled, while the game controller, the dismount walk and the get-on script start disabled. All
 * seven enemy groups, the fake horse and the nextWaypoints walks start inactive.
 * EnemyWaypointsActivation_L2 holds the groups and the walk that follows them, and that walk holds
 * the fake horse and nextWaypoints.
 */
using UnityEngine;

public static partial class Scenes
{
	// Scene 2, enemy archers. The rider rig ("Third Person Control") rides the intro path, fights
	// seven enemy groups on its horse, then dismounts, walks, and gets on the fake horse.
	static void ArchersScene()
	{
		GameObject rig = Obj("Third Person Control");
		Add<AudioSource>(rig);
		// Player carries the controller, the camera offset, the horse, the on-foot pivot parent
		// and the ragdoll, so they move together under it.
		GameObject player = Obj("Player", rig);
		PlayerRelativeControl_L2 control = Add<PlayerRelativeControl_L2>(player);
		GameObject pivot = Obj("CameraOffset", player);
		// The camera sits 4.06 back, 1.48 up and 0.82 to the right of the offset.
		GameObject mainCamera = Obj("Main Camera", pivot, new Vector3(0.82f, 1.48f, -4.06f), "MainCamera");
		Add<Camera>(mainCamera);
		Add<AudioSource>(mainCamera);
		GameController_L2 game = Add<GameController_L2>(mainCamera);
		// PatrolBehavior_L2 turns the controller on at the ride's end; the zoom unlocks 20 s in.
		game.enabled = false;
		game.timeReload = 20;
		GameObject horseCamera = Obj("HorseCamera", rig, new Vector3(4, 2, 0));
		Add<Camera>(horseCamera);

		// The horse root carries the horse clips; its child of the same name is the saddle mesh.
		GameObject horse = Obj("horseSaddle", player);
		Add<Animation>(horse);
		Add<Renderer>(Obj("horseSaddle", horse));
		// The archer rides on the innermost bone, Bip01 Spine1, of the chain under the horse root.
		GameObject spine = Obj("Bip01 Spine1", Obj("Bip01 Spine", Obj("Bip01 Pelvis", Obj("Bip01", horse))), new Vector3(0, 1.2f, 0));
		GameObject archer = Obj("ArcherPlayer", spine, Vector3.zero);
		Add<Animation>(archer);
		Add<CapsuleCollider>(archer).radius = 0.3f;
		GameObject hand = Obj("Bip01 R Hand", archer, new Vector3(0.3f, 0.4f, 0.3f));
		GameObject bow = Obj("bow", archer, new Vector3(-0.3f, 0.4f, 0.3f));
		// The string hand follows the right hand and starts at the same local spot as the bow.
		Add<stickTo_L2>(Obj("bowStringHand1", archer, new Vector3(-0.3f, 0.4f, 0.3f))).target = hand.transform;
		GameObject quiver = Obj("quiver", archer, new Vector3(0, 0.5f, -0.3f));
		GameObject sword = Obj("sword", archer, Vector3.zero);
		Obj("RayPoint", archer, Vector3.zero);
		// This on-foot pivot parent goes to both the controller and the wave activation.
		GameObject onFoot = Obj("cameraPivotParent", player);
		GameObject ragdoll = Obj("ArcherRagdoll", player);
		// The ragdoll starts hidden; the game controller receives it as playerRagdoll.
		ragdoll.SetActive(false);
		Obj("UsedArrows");

		// This one stuckArrow object is the arrowPrefab of every quiver arrow and of the fire
		// button.
		GameObject stuckArrow = Obj("stuckArrow");
		Add<Renderer>(stuckArrow);
		Host.Prefab(stuckArrow);
		var arrows = new Transform[3];
		for (int i = 0; i < arrows.Length; i++)
		{
			// Names count from 1 while the index counts from 0, and each arrow sits 0.05 further
			// along x: arrow1 at 0, arrow2 at 0.05, arrow3 at 0.1.
			GameObject arrow = Obj("arrow" + (i + 1), quiver, new Vector3(0.05f * i, 0, 0));
			Add<Rigidbody>(arrow);
			Add<BoxCollider>(arrow);
			Add<Renderer>(arrow);
			projectile_L2 flight = Add<projectile_L2>(arrow);
			flight.myCamera = Obj("arrowCamera", arrow, Vector3.zero);
			// Only the camera component is disabled; the object stays active and is kept as the
			// arrow's myCamera.
			Add<Camera>(flight.myCamera).enabled = false;
			flight.arrowPrefab = stuckArrow;
			arrows[i] = arrow.transform;
		}

		// Touch sticks: zones in screen pixels, bottom-left origin.
		GameObject moveStick = Obj("LeftJoystick");
		control.moveJoystick = Add<Joystick_L2>(moveStick);
		// The move stick covers x 40 to 280 and y 40 to 280; the right touchpad below covers x 780
		// to 1020 at the same height.
		moveStick.guiTexture.pixelInset = new Rect(40, 40, 240, 240);
		GameObject touchpad = Obj("RightTouchPad");
		control.rotateJoystick = Add<Joystick_L2>(touchpad);
		touchpad.guiTexture.pixelInset = new Rect(780, 40, 240, 240);
		control.cameraPivot = pivot.transform;
		control.horse = horse.transform;
		control.archer = archer.transform;
		control.cameraPivotParent = onFoot.transform;
		control.mainCamera = mainCamera;
		control.sword = sword;
		control.bow = bow;
		control.quiver = quiver;

		GameObject fireButton = Obj("FireButton");
		Add<AudioSource>(fireButton);
		FireButton_L2 fire = Add<FireButton_L2>(fireButton);
		fire.bow = bow.transform;
		fire.quiver = quiver.transform;
		fire.rightHand = hand.transform;
		fire.arrows = arrows;
		fire.arrowPrefab = stuckArrow;
		fire.prefebDirt = Host.Prefab(Obj("dirt"));

		game.touchpad = touchpad;
		game.fireButton = fireButton;
		game.playerRagdoll = ragdoll;

		PatrolBehavior_L2 ride = Add<PatrolBehavior_L2>(rig);
		// Three waypoints along +z at z 9, 37 and 50, named ridePoint0 to ridePoint2.
		ride.patrolPoints = Points("ridePoint", new Vector3(0, 0, 9), new Vector3(0, 0, 37), new Vector3(0, 0, 50));
		ride.horse = horse;
		ride.player = archer;
		ride.playerCamera = mainCamera;
		ride.horseCamera = horseCamera;
		ride.GameControllerScript = game;
		ride.FireButton = fireButton;
		ride.PlayerRelativeCont = control;

		// Enemy archers: one to a group, groups 0-5 ahead of the ride's end, group 6 (the one
		// clearing group 5 shows) far off.
		GameObject blood = Host.Prefab(Obj("blood"));
		GameObject enemyArrow = Obj("enemyArrow");
		Add<Renderer>(enemyArrow);
		Add<Rigidbody>(enemyArrow);
		Add<BoxCollider>(enemyArrow);
		Add<AudioSource>(enemyArrow);
		// Every enemy arrow shares this one blood prefab, and this object is the arrowEnemyPrefab
		// of every enemy.
		Add<EnemyProjectile_L2>(enemyArrow).bloodPrefab = blood;
		Host.Prefab(enemyArrow);
		var groups = new GameObject[7];
		for (int i = 0; i < groups.Length; i++)
		{
			// For i below 6 the group sits at z 70, 20 past the last ride point at z 50; group 6
			// sits at z -300.
			groups[i] = Obj("EnemyGroup" + i, at: new Vector3(0, 0, i < 6 ? 70 : -300));
			// Each enemy is tagged EnemyArcher, and its capsule is centred 1 above the enemy's
			// origin.
			GameObject enemy = Obj("Enemy" + i, groups[i], Vector3.zero, "EnemyArcher");
			Add<Rigidbody>(enemy);
			Add<CapsuleCollider>(enemy).center = new Vector3(0, 1, 0);
			Add<Animation>(enemy);
			ArcherEnemyAI_L2 ai = Add<ArcherEnemyAI_L2>(enemy);
			GameObject model = Obj("Model", Obj("pf_viking_warrior_with_red_shield", enemy, Vector3.zero), Vector3.zero);
			Add<Animation>(model);
			ai.model = model.transform;
			// An empty array, not null, for the enemy's own arrows.
			ai.arrows = new Transform[0];
			// The hand arrow is also where released arrows start; they fly along its -x, at the player.
			ai.arrowEnemy = ai.arrowEnemyhand = Obj("handArrow", enemy, new Vector3(0.3f, 1.4f, 0.5f));
			ai.arrowEnemy.transform.localEulerAngles = new Vector3(0, 90, 0);
			Add<Renderer>(ai.arrowEnemy);
			ai.arrowEnemyPrefab = enemyArrow;
			// Turning 180 about y makes the enemy face -z, back toward the ride, which arrives
			// along +z.
			enemy.transform.localEulerAngles = new Vector3(0, 180, 0);
			ai.playerForDist = player.transform;
			ai.enemyForDist = enemy.transform;
			// Deactivated last, after the enemy and its parts are built, so all seven groups start
			// hidden.
			groups[i].SetActive(false);
		}

		// The ending: dismount walk on the rig, the fake horse's run, the walks under nextWaypoints.
		GameObject fakeHorse = Obj("fakeHorse", at: new Vector3(38, 0, 0));
		Add<Animation>(fakeHorse);
		OnlyHorseRun_L2 horseRun = Add<OnlyHorseRun_L2>(fakeHorse);
		horseRun.horse = fakeHorse;
		// Three waypoints along x 38 at z 60, 80 and 90, named horsePoint0 to horsePoint2.
		horseRun.patrolPoints = Points("horsePoint", new Vector3(38, 0, 60), new Vector3(38, 0, 80), new Vector3(38, 0, 90));
		fakeHorse.SetActive(false);

		// nextWaypoints sits at z 85, the dismount walk's last point, so the follow-on walks begin
		// where that walk stops.
		GameObject nextWaypoints = Obj("nextWaypoints", at: new Vector3(36.41f, -0.064f, 85));
		// walk2 and walk3 share this one array of two points, at z 87 and 90.
		Transform[] walkPoints = Points("nextPoint", new Vector3(36.41f, -0.064f, 87), new Vector3(36.41f, -0.064f, 90));
		GameObject walk2 = Obj("walk2", nextWaypoints, Vector3.zero);
		Add<AudioSource>(walk2);
		PatrolBehaviorNext2_L2 next2 = Add<PatrolBehaviorNext2_L2>(walk2);
		next2.patrolPoints = walkPoints;
		next2.player = archer;
		next2.playerRotation = player;
		next2.FireButton = fireButton;
		next2.PlayerRelativeCont = control;
		next2.GameControllerScript = game;
		GameObject walk3 = Obj("walk3", nextWaypoints, Vector3.zero);
		Add<AudioSource>(walk3);
		Add<Rigidbody>(walk3);
		petrolbehaviornext3_L2 next3 = Add<petrolbehaviornext3_L2>(walk3);
		next3.patrolPoints = walkPoints;
		next3.player = archer;
		next3.playerRotation = player;
		next3.FireButton = fireButton;
		next3.PlayerRelativeCont = control;
		next3.GameControllerScript = game;
		// Deactivated after its children are wired, so walk2 and walk3 start hidden; next is
		// handed this object.
		nextWaypoints.SetActive(false);

		PatrolBehaviorNext_L2 next = Add<PatrolBehaviorNext_L2>(rig);
		next.enabled = false;
		// The dismount walk goes from z 79.768 to 85 along x 36.41, at the same height as
		// nextWaypoints.
		next.patrolPoints = Points("walkPoint", new Vector3(36.41f, -0.064f, 79.768f), new Vector3(36.41f, -0.064f, 85));
		next.player = archer;
		next.playerRotation = player;
		next.fakeHorse = fakeHorse;
		next.nextWaypoints = nextWaypoints;
		next.FireButton = fireButton;
		next.PlayerRelativeCont = control;
		next.GameControllerScript = game;

		petrolbehviorgeton_L2 getOn = Add<petrolbehviorgeton_L2>(rig);
		getOn.enabled = false;
		getOn.player = archer;
		getOn.PlayerRelativeCont = control;
		getOn.GameControllerScript = game;

		GameObject waves = Obj("EnemyWaypoints");
		Add<AudioSource>(waves);
		EnemyWaypointsActivation_L2 activation = Add<EnemyWaypointsActivation_L2>(waves);
		activation.EnemyCollection = groups;
		activation.playerRelativeControlScript = control;
		activation.player = archer.transform;
		activation.horse = horse;
		activation.cameraPivotParent = onFoot.transform;
		// The activation gets a reference to itself and to next, the dismount walk that is
		// disabled above.
		activation.thisScript = activation;
		activation.nextScript = next;

		// Ground tagged "cube" (dirt on a shot) and the trigger that re-enables arrow 1's flight.
		Add<BoxCollider>(Obj("Ground", at: new Vector3(0, -0.5f, 0), tag: "cube")).size = new Vector3(1000, 1, 1000);
		GameObject trigger = Obj("ProjectileTrigger", at: new Vector3(10, 0, 100));
		Add<BoxCollider>(trigger).isTrigger = true;
		// arrows[0] is the quiver's arrow1, whose projectile_L2 was added in the loop above.
		Add<ProjectileEnable_L2>(trigger).projectileScript = arrows[0].GetComponent<projectile_L2>();
	}

	/// <summary>
	/// Makes one object per position, named by appending its index: Points("walkPoint", a, b) gives
	/// walkPoint0 at a and walkPoint1 at b. With no positions, the result is an empty array.
	/// </summary>
	static Transform[] Points(string name, params Vector3[] at) => at.Select((p, i) => Obj(name + i, at: p).transform).ToArray();
}
