/*
 * Builds scene 3 and scene 7 from small shared builders: L3Horse, L3Archer, L3Stick, L3Points,
 * L3Enemy and L3Arrow each create a part and return it, and the scene methods wire the returned
 * objects into script fields. In scene 3 the rig, every waypoint and every enemy sit at L3Ground.
 * AutoPath_L3 is the one path script there not disabled, and it holds the horse path script, while
 * the walk-in and the ride-out wait disabled. EnemyActive_L3 gets the seven groups, of which only
 * group 0 starts active. Scene 7 sets up two controller rigs and two fire buttons on ground whose
 * top is at height 0.
 */
using UnityEngine;

public static partial class Scenes
{
	// The height every level-3 mover pins its object to; the ground's top.
	const float L3Ground = -68.35529f;

	// Scene 3, sword fight: the ride-in, the walk-in, seven waves of enemies, the remount and the
	// ride-out, all along +z.
	static void SwordFightScene()
	{
		GameObject ui = Obj("GameUI");
		Add<AudioSource>(ui);
		Add<GameUI_L3>(ui);
		Add<AudioListener>(Obj("Camera"));
		// RayPoint floats 2 above the ground's top.
		Obj("RayPoint", at: new Vector3(0, L3Ground + 2, 0));
		// The box is 1 thick and centred 0.5 below L3Ground, so its top is exactly L3Ground;
		// centred at z 40 with size 200, it spans z -60 to 140 and covers every waypoint from 0 to
		// 60.
		Add<BoxCollider>(Obj("Ground", at: new Vector3(0, L3Ground - 0.5f, 40), tag: "cube")).size = new Vector3(200, 1, 200);
		GameObject blood = Host.Prefab(Obj("blood")), dirt = Host.Prefab(Obj("dirt"));

		// The rig: the horse with its rider, and the player on foot with the cameras.
		GameObject rig = Obj("Third Person Control", at: new Vector3(0, L3Ground, 0));
		Add<AudioSource>(rig);
		GameObject horse = L3Horse(rig);
		// The archer sits 1.2 up on the horse root; the out parameters return the hand, bow and
		// quiver that the fire button needs.
		GameObject archer = L3Archer(horse, new Vector3(0, 1.2f, 0), out GameObject hand, out GameObject bow, out GameObject quiver);
		GameObject player = Obj("Player", rig, Vector3.zero);
		PlayerRelativeControl_L3 control = Add<PlayerRelativeControl_L3>(player);
		// The on-foot controller starts disabled; its sticks and pivots are still wired below.
		control.enabled = false;
		GameObject pivotParent = Obj("CameraPivotParent", player, Vector3.zero);
		GameObject pivot = Obj("CameraPivot", pivotParent, new Vector3(0, 1.6f, 0));
		GameObject offset = Obj("CameraOffset", pivot, Vector3.zero);
		// The offset tilts the player camera 15 degrees about x.
		offset.transform.localEulerAngles = new Vector3(15, 0, 0);
		GameObject playerCamera = Obj("Main Camera", offset, new Vector3(0.82f, 0.7f, -3.4f), "MainCamera");
		Add<Camera>(playerCamera);
		// Two objects carry the MainCamera tag, and only the horse camera starts active; the
		// ride-in holds both cameras.
		playerCamera.SetActive(false);
		GameObject horseCamera = Obj("horseCamera", rig, new Vector3(0, 3, -6), "MainCamera");
		Add<Camera>(horseCamera);
		// The move stick covers pixels x 40 to 280 and the rotate stick x 700 to 940, both from y
		// 40 to 280.
		control.moveJoystick = L3Stick("MoveJoystick", 40, 40);
		control.rotateJoystick = L3Stick("RotateJoystick", 700, 40);
		control.cameraPivot = pivot.transform;
		control.cameraPivotParent = pivotParent.transform;
		control.horse = horse.transform;
		control.horseGameObject = horse;
		control.archer = archer.transform;

		FireButton_L3 fire = Add<FireButton_L3>(Obj("FireButton"));
		Add<AudioSource>(fire.gameObject);
		fire.attackPlayerWithSwordAnim1 = Clip("swordStrike1");
		fire.attackPlayerWithSwordAnim2 = Clip("swordStrike2");
		fire.horseGameObject = horse;
		fire.playerHand = hand;
		fire.bow = bow.transform;
		// Find returns the "arrow" child that L3Archer made under the quiver.
		fire.arrows = new[] { quiver.transform.Find("arrow") };
		fire.muzzelFlash = Obj("muzzelFlash", bow, Vector3.zero);
		fire.prefebDirt = dirt;

		HorsePath_L3 horsePath = Add<HorsePath_L3>(horse);
		horsePath.enabled = false;
		// Two points at x 12, at z 20 and 40, for the horse's own path.
		horsePath.patrolPoints = L3Points(12, 20, 40);

		AutoPath_L3 rideIn = Add<AutoPath_L3>(rig);
		// Six points along x 0, at z 0, 8, 12, 15, 18 and 30.
		rideIn.patrolPoints = L3Points(0, 8, 12, 15, 18, 30);
		rideIn.patrolWalkSpeed = 8;
		// Min and max are equal, so every stop lasts 1.5.
		rideIn.delayAtPatrolPointMin = rideIn.delayAtPatrolPointMax = 1.5f;
		rideIn.horse = horse;
		rideIn.player = archer.transform;
		rideIn.horseCamera = horseCamera;
		rideIn.playerCamera = playerCamera;
		rideIn.cameraPivotParent = pivotParent.transform;
		rideIn.HorseScript = horsePath;

		// The new horse waits hidden at x 3, z 34, beside the walk-in's z 34 point.
		GameObject newHorse = Obj("newHorse", at: new Vector3(3, L3Ground, 34));
		newHorse.SetActive(false);
		AutoPath1_L3 walkIn = Add<AutoPath1_L3>(rig);
		walkIn.enabled = false;
		walkIn.patrolPoints = L3Points(0, 28, 31, 34, 40, 44);
		walkIn.delayAtPatrolPointMin = walkIn.delayAtPatrolPointMax = 1.5f;
		walkIn.player = archer.transform;
		walkIn.cameraPivot = pivot.transform;
		walkIn.cameraPivotParent = pivotParent.transform;
		walkIn.newHorse = newHorse;
		walkIn.horse = horse;

		AutoPath2_L3 rideOut = Add<AutoPath2_L3>(rig);
		rideOut.enabled = false;
		// Two points at z 50 and 60, past the last enemy row at z 48.
		rideOut.patrolPoints = L3Points(0, 50, 60);
		rideOut.patrolWalkSpeed = 8;
		rideOut.horse = horse;
		rideOut.player = archer.transform;

		// Seven waves; EnemyActive_L3 shows the next when one is beaten.
		GameObject enemies = Obj("Enemies");
		EnemyActive_L3 waves = Add<EnemyActive_L3>(enemies);
		waves.EnemyCollection = new GameObject[7];
		for (int i = 0; i < 7; i++)
		{
			GameObject group = Obj("EnemyGroup" + i, enemies);
			// Rows step 2 along z, from group 0 at 36 to group 6 at 48, with one warrior at x -4
			// and one at x 4. The trailing space in the names is what the Find below looks up.
			L3Enemy("SimpleWarrior ", group, new Vector3(-4, L3Ground, 36 + 2 * i), blood);
			L3Enemy("ShieldSimpleWarrior ", group, new Vector3(4, L3Ground, 36 + 2 * i), blood);
			// Set after the warriors are added, so only group 0 is visible at start.
			group.SetActive(i == 0);
			waves.EnemyCollection[i] = group;
		}

		// The player's collider takes the enemies' strikes.
		Add<AudioSource>(player);
		PlayerCollision_L3 hits = Add<PlayerCollision_L3>(player);
		hits.player = archer;
		// Only group 0's plain warrior becomes hits.enemy; the lookup needs the name's trailing
		// space to match.
		hits.enemy = waves.EnemyCollection[0].transform.Find("SimpleWarrior ").gameObject;
		hits.blood = blood;
		hits.horseGameObject = horse;
		hits.HorseScript = horsePath;
		hits.controlScript = control;
	}

	// Scene 7, the level-3 controls ground: the alternative controllers the level does not use.
	static void ControlsGroundScene()
	{
		// Here the ground's top is at height 0, with RayPoint 2 above it.
		Obj("RayPoint", at: new Vector3(0, 2, 0));
		Add<BoxCollider>(Obj("Ground", at: new Vector3(0, -0.5f, 0), tag: "cube")).size = new Vector3(200, 1, 200);
		GameObject dirt = Host.Prefab(Obj("dirt"));
		Obj("UsedArrows");
		GameObject arrowCamera = Obj("ArrowCamera");
		Add<Camera>(arrowCamera);

		// PlayerControl1_L3's rig reads FireButton_L3's flags (MAX_HEALTH, weapon, horse), so a
		// FireButton_L3 is here too; its own fire needs AutoPath1_L3.OnFire, off in this scene.
		GameObject rig2 = Obj("Player2", at: new Vector3(6, 0, 0));
		// The second rig stands 6 along x from the first player.
		PlayerControl1_L3 control2 = Add<PlayerControl1_L3>(rig2);
		control2.moveJoystick = L3Stick("MoveJoystick2", 200, 300);
		control2.rotateJoystick = L3Stick("RotateJoystick2", 450, 300);
		control2.cameraPivot = Obj("CameraPivot2", rig2, new Vector3(0, 1.6f, 0)).transform;
		control2.archer = Obj("Rider", rig2, Vector3.zero).transform;
		control2.sword = Obj("sword2", rig2, Vector3.zero);
		control2.bow = Obj("bow2", rig2, Vector3.zero);
		control2.quiver = Obj("quiver2", rig2, Vector3.zero);
		// The horse fills both fields, the object and its transform.
		control2.horseGameObject = L3Horse(rig2);
		control2.horse = control2.horseGameObject.transform;

		GameObject player = Obj("Player");
		PlayerRelativeControl1_L3 control = Add<PlayerRelativeControl1_L3>(player);
		GameObject pivot = Obj("CameraPivot", player, new Vector3(0, 1.6f, 0));
		GameObject camera = Obj("Main Camera", Obj("CameraOffset", pivot, Vector3.zero), new Vector3(0.8f, 0.7f, -3.4f), "MainCamera");
		Add<Camera>(camera);
		// The zoom script starts disabled and goes only to FireButton1_L3.
		ZoomCamera_L3 zoom = Add<ZoomCamera_L3>(camera);
		zoom.enabled = false;
		GameObject horse = L3Horse(player);
		// The horse sits 2 along x from the archer, which is built at the player's origin.
		horse.transform.localPosition = new Vector3(2, 0, 0);
		GameObject archer = L3Archer(player, Vector3.zero, out GameObject hand, out GameObject bow, out GameObject quiver);
		control.moveJoystick = L3Stick("MoveJoystick", 200, 20);
		control.rotateJoystick = L3Stick("RotateJoystick", 450, 20);
		control.cameraPivot = pivot.transform;
		// The sword is the shortSword that L3Archer put under the hand, found by name.
		control.sword = hand.transform.Find("shortSword").gameObject;
		control.bow = bow;
		control.quiver = quiver;
		control.archer = archer.transform;
		control.horse = horse.transform;
		control.horseGameObject = horse;

		FireButton_L3 fire = Add<FireButton_L3>(Obj("FireButton"));
		fire.horseGameObject = horse;
		fire.playerHand = hand;
		fire.bow = bow.transform;
		fire.arrows = new[] { quiver.transform.Find("arrow") };
		fire.muzzelFlash = Obj("muzzelFlash", bow, Vector3.zero);

		FireButton1_L3 fire1 = Add<FireButton1_L3>(Obj("FireButton1"));
		fire1.horseGameObject = horse;
		fire1.bow = bow.transform;
		fire1.quiver = quiver.transform;
		// Two extra arrows in the same quiver share the one arrowCamera.
		fire1.arrows = new[] { L3Arrow("arrow1", quiver, arrowCamera), L3Arrow("arrow2", quiver, arrowCamera) };
		fire1.rightHand = hand.transform;
		// Both fire buttons use the same muzzle flash object.
		fire1.muzzelFlash = fire.muzzelFlash;
		fire1.prefebDirt = dirt;
		fire1.zoomScript = zoom;
	}

	// An arrow in the quiver that projectile_L2 flies when shot.
	static Transform L3Arrow(string name, GameObject quiver, GameObject arrowCamera)
	{
		GameObject arrow = Obj(name, quiver, Vector3.zero);
		Add<Rigidbody>(arrow);
		// The collider is 0.8 long on z and 0.05 across.
		Add<BoxCollider>(arrow).size = new Vector3(0.05f, 0.05f, 0.8f);
		Add<Renderer>(arrow);
		Add<projectile_L2>(arrow).myCamera = arrowCamera;
		return arrow.transform;
	}

	// A horse with its spine bone and the saddle (a child "horseSaddle" inside "horseSaddle").
	static GameObject L3Horse(GameObject parent)
	{
		GameObject horse = Obj("horse", parent, Vector3.zero);
		Add<Animation>(horse);
		Add<Renderer>(horse);
		GameObject bone = horse;
		// Each name becomes a child of the previous bone, so the chain runs horse, Bip01, Pelvis,
		// Spine, Spine1.
		foreach (string name in new[] { "Bip01", "Bip01 Pelvis", "Bip01 Spine", "Bip01 Spine1" }) bone = Obj(name, bone, Vector3.zero);
		// The saddle sits 1 above the horse root and carries the collider; its inner namesake has
		// only a renderer.
		GameObject saddle = Obj("horseSaddle", horse, new Vector3(0, 1, 0));
		Add<BoxCollider>(saddle);
		Add<Renderer>(saddle);
		Add<Renderer>(Obj("horseSaddle", saddle, Vector3.zero));
		return horse;
	}

	// ArcherPlayer: the hand with the sword, the bow with its string, the quiver with an arrow.
	static GameObject L3Archer(GameObject parent, Vector3 at, out GameObject hand, out GameObject bow, out GameObject quiver)
	{
		GameObject archer = Obj("ArcherPlayer", parent, at);
		Add<Animation>(archer);
		GameObject bip = Obj("Bip01", archer, Vector3.zero);
		// The hand is 1.2 up and 0.3 forward and right of Bip01; the sword reaches 0.5 forward
		// from it with a box 1 long on z.
		hand = Obj("Bip01 R Hand", bip, new Vector3(0.3f, 1.2f, 0.3f));
		Add<BoxCollider>(hand).size = Vector3.one * 0.1f;
		Add<BoxCollider>(Obj("shortSword", hand, new Vector3(0, 0, 0.5f))).size = new Vector3(0.1f, 0.1f, 1);
		bow = Obj("bow", bip, Vector3.zero);
		// The string hand is given the hand as the target it follows.
		Add<stickTo_L3>(Obj("bowStringHand", bip, Vector3.zero)).target = hand.transform;
		// The quiver sits 1.3 up and 0.2 back, and its one "arrow" child is what callers look up
		// by name.
		quiver = Obj("quiver", bip, new Vector3(0, 1.3f, -0.2f));
		Obj("arrow", quiver, Vector3.zero);
		return archer;
	}

	// A touch stick over the screen-pixel square at x, y (bottom-left origin).
	static Joystick_L3 L3Stick(string name, float x, float y)
	{
		Joystick_L3 stick = Add<Joystick_L3>(Obj(name));
		// A 240-pixel square with its bottom-left corner at x, y.
		stick.guiTexture.pixelInset = new Rect(x, y, 240, 240);
		return stick;
	}

	/// <summary>
	/// Every point gets the same name, patrolPoint, unlike Points: L3Points(0, 50, 60) gives two
	/// points at (0, L3Ground, 50) and (0, L3Ground, 60), and no z values give an empty array.
	/// </summary>
	static Transform[] L3Points(float x, params float[] zs) =>
		zs.Select(z => Obj("patrolPoint", at: new Vector3(x, L3Ground, z)).transform).ToArray();

	static void L3Enemy(string name, GameObject group, Vector3 at, GameObject blood)
	{
		// Enemies carry the tag "archer" and attack with the Strike6 clip.
		GameObject enemy = Obj(name, group, at, "archer");
		Add<Animation>(enemy);
		Add<AudioSource>(enemy);
		Add<NavMeshAgent>(enemy);
		Add<CapsuleCollider>(enemy);
		Add<enemyAI2_L3>(enemy).attackAnim = Clip("Strike6");
		CollisionDetectionOnEnemy_L3 hit = Add<CollisionDetectionOnEnemy_L3>(enemy);
		hit.blood = blood;
		// Blood is placed at the enemy itself, and the audio child starts inactive.
		hit.bloodPosition = enemy;
		hit.audioObj = Obj("enemyAudio", enemy, Vector3.zero);
		hit.audioObj.SetActive(false);
	}
}
