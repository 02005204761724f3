/*
 * Builds scene 4: a rig with a looping horse and rider, three cameras and the run script, then the
 * props along the loop. The run's four corners form a square of side 100 at height y. The
 * obstacles, score triggers, tree, rising trigger and popup all lie on or near x 581.76 between z
 * 285 and 365, the side from the fourth corner back to the first. The obstacles hold the horse and
 * the two hidden ragdolls.
 */
using UnityEngine;

public static partial class Scenes
{
	// Scene 4, horse run: from the mount spot the rig runs a square loop, northwards first, past
	// coins, obstacles, a falling tree and a trigger.
	static void HorseRunScene()
	{
		const float y = 4.475133f;
		// Built at the origin: getonanimation_L4 moves it to the mount spot at start.
		GameObject rig = Obj("Third Person Control");
		GameObject horse = Obj("horse", rig);
		// The indexer returns the horseRun state, which is set to loop so the gallop repeats.
		Add<Animation>(horse)["horseRun"].wrapMode = WrapMode.Loop;
		Add<BoxCollider>(Obj("head", horse, new Vector3(0, 1.5f, 1.2f), "head"));
		Add<BoxCollider>(Obj("tail", horse, new Vector3(0, 1.2f, -1.2f), "tail"));
		GameObject rider = Obj("rider", horse, new Vector3(0, 1.2f, 0));
		Add<Animation>(rider)["runHorse"].wrapMode = WrapMode.Loop;
		Add<CapsuleCollider>(rider);
		Add<score>(rider);
		Add<playerCollisionDetection>(rider);
		GameObject horseRagdoll = Obj("horseRagdoll", rig), riderRagdoll = Obj("riderRagdoll", rig);
		horseRagdoll.SetActive(false);
		riderRagdoll.SetActive(false);

		getonanimation_L4 geton = Add<getonanimation_L4>(rig);
		geton.GetOn = Clip("archerHorseGetOn");
		geton.player = rider;
		geton.camera1 = Obj("camera1", rig, new Vector3(0, 3, -6), "MainCamera");
		// The two extra cameras sit near the fourth corner and start inactive.
		geton.camera2 = Obj("camera2", at: new Vector3(586, 6, 280));
		geton.camera3 = Obj("camera3", at: new Vector3(582, 6, 284));
		foreach (GameObject cam in new[] { geton.camera1, geton.camera2, geton.camera3 }) Add<Camera>(cam);
		geton.camera2.SetActive(false);
		geton.camera3.SetActive(false);

		playerauto_L4 run = Add<playerauto_L4>(rig);
		run.enabled = false;
		run.horse = horse;
		run.player = rider;
		// Corner 1 is at (581.76, 375.94); the loop then goes 100 along +x, 100 along -z, and 100
		// back along -x.
		run.patrolPoints = new[] { new Vector3(581.76f, y, 375.94f), new Vector3(681.76f, y, 375.94f), new Vector3(681.76f, y, 275.94f), new Vector3(581.76f, y, 275.94f) }
			.Select((p, i) => Obj("patrolPoint" + (i + 1), at: p).transform).ToArray();

		for (int n = 1; n <= 2; n++)
		{
			// n of 1 and 2 places the obstacles at z 310 and 350.
			GameObject obstacle = Obj("obstacle" + n, at: new Vector3(581.76f, y, 270 + 40 * n));
			Add<BoxCollider>(obstacle).isTrigger = true;
			collision_L4 c = Add<collision_L4>(obstacle);
			c.horse = horse;
			c.horseregoll = horseRagdoll;
			c.regdolnormal = riderRagdoll;
		}
		foreach (float z in new[] { 295f, 330f, 365f })
			Add<BoxCollider>(Obj("score", at: new Vector3(581.76f, y + 2, z))).isTrigger = true;

		GameObject tree = Obj("tree", at: new Vector3(584, y, 320));
		Add<BoxCollider>(tree);
		Add<Animation>(tree);
		Add<Animator>(tree);
		Add<fallingtree>(tree).tree = tree;
		GameObject uper = Obj("triggerUper", at: new Vector3(581.76f, y, 340));
		Add<BoxCollider>(uper).isTrigger = true;
		Animator rising = Add<Animator>(uper);
		// The rising Animator starts disabled and is handed to triggerUper.
		rising.enabled = false;
		Add<triggerUper>(uper).anim = rising;

		Add<GameUI1>(Obj("GameUI"));
		Add<ScoreManipulation>(Obj("ScoreManipulation"));
		GameObject popup = Obj("popup", at: new Vector3(581.76f, y + 3, 285));
		Add<Renderer>(popup);
		Add<Popup_Text>(popup);
	}
}
