/*
 * Builds a scene in three steps. Build clears the record of made objects, runs the one builder its
 * index selects, then fills the empty asset fields of each game script on every object that Obj
 * created. Obj is the only way objects enter that record, so anything made without it gets no
 * placeholders. Filling runs last, so any field a builder set keeps its value. An index outside 0
 * to 7 matches no case and builds nothing.
 */
using System.Reflection;
using UnityEngine;

/// <summary>The scene table: build index to the scene's objects, with their inspector references
/// wired. Any clip, texture or skin field left empty gets a blank placeholder named after the field.</summary>
public static partial class Scenes
{
	static readonly List<GameObject> made = new List<GameObject>();

	public static void Build(int index)
	{
		// Cleared first, so the fill at the end touches only objects made by this call.
		made.Clear();
		switch (index)
		{
			case 0: MainMenuScene(); break;
			case 1: WolvesScene(); break;
			case 2: ArchersScene(); break;
			case 3: SwordFightScene(); break;
			case 4: HorseRunScene(); break;
			case 5: LevelSelectionScene(); break;
			case 6: DebugMenuScene(); break;
			case 7: ControlsGroundScene(); break;
		}
		foreach (GameObject go in made)
			foreach (Component c in go.GetComponents()) FillPlaceholders(c);
	}

	/// <summary>A new object, optionally under a parent, at a local position, with a tag.</summary>
	public static GameObject Obj(string name, GameObject parent = null, Vector3? at = null, string tag = null)
	{
		var go = new GameObject(name);
		// The parent is set before the position, so at is taken relative to the parent; with no
		// parent it is a world position.
		if (parent != null) go.transform.parent = parent.transform;
		if (at.HasValue) go.transform.localPosition = at.Value;
		if (tag != null) go.tag = tag;
		made.Add(go);
		return go;
	}

	public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

	public static AnimationClip Clip(string name) => new AnimationClip { name = name };

	static void FillPlaceholders(Component c)
	{
		// Components whose type lives in the engine's own assembly are skipped, so only game
		// scripts are filled.
		if (c.GetType().Assembly == typeof(Component).Assembly) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			// A field the builder already set is left alone, and so is any value-type field, since
			// its boxed value is never null.
			if (f.GetValue(c) != null) continue;
			UnityEngine.Object blank =
				f.FieldType == typeof(AnimationClip) ? new AnimationClip() :
				f.FieldType == typeof(AudioClip) ? new AudioClip() :
				f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D) ? new Texture2D() :
				f.FieldType == typeof(GUISkin) ? new GUISkin { customStyles = Enumerable.Range(0, 16).Select(i => new GUIStyle { name = $"customStyles[{i}]" }).ToArray() } :
				null;
			// Fields of any other type stay null, arrays of clips included.
			if (blank == null) continue;
			// The blank takes the field's name, so sound events and recorded draws name the field
			// it fills.
			blank.name = f.Name;
			f.SetValue(c, blank);
		}
	}

	static void MainMenuScene()
	{
		GameObject menu = Obj("MainMenu");
		Add<AudioSource>(menu);
		Add<MainMenu>(menu);
		Add<AdmobInterstitial>(Obj("AdmobInterstitial"));
		Add<ChartBoost>(Obj("ChartBoost"));
		Add<HeyZap>(Obj("HeyZap"));
		GameObject leadbolt = Obj("CallLeadbolt");
		Add<CallLeadbolt>(leadbolt);
		Add<LeadboltAd>(leadbolt);
	}

	static void LevelSelectionScene()
	{
		GameObject selection = Obj("LevelSelection");
		Add<AudioSource>(selection);
		LevelSelection ls = Add<LevelSelection>(selection);
		// The MainCamera tag is what Camera.main looks for.
		ls.mainCamera = Obj("Main Camera", tag: "MainCamera");
		Add<Camera>(ls.mainCamera);
		// Stage anchors sit 100 apart on x, and each camera is 2 above its stage's ground:
		// camerapos3 at y -64.6 sits over stage 3's ground at -66.6.
		ls.camerapos1 = Obj("camerapos1", at: new Vector3(0, 2, -10)).transform;
		ls.camerapos2 = Obj("camerapos2", at: new Vector3(100, 2, -10)).transform;
		ls.camerapos3 = Obj("camerapos3", at: new Vector3(200, -64.6f, -10)).transform;
		ls.camerapos4 = Obj("camerapos4", at: new Vector3(300, 2, -10)).transform;

		// Stage 1: a figure playing random clips.
		GameObject archer = Obj("menuArcher");
		Add<Animation>(archer);
		Add<PlayAnimations>(archer).animList = new[] { Clip("idle"), Clip("walk"), Clip("attack") };

		// Stage 2: an enemy archer walking up to its mark, then drawing and loosing arrows.
		GameObject enemy = Obj("menuArcherEnemy", at: new Vector3(95, 0, 12));
		Add<Animation>(enemy);
		Add<Rigidbody>(enemy);
		MenuArcherEnemyAI ai = Add<MenuArcherEnemyAI>(enemy);
		ai.model = ai.enemyForDist = enemy.transform;
		// The mark starts about 14.1 from the enemy, with offsets of 10 on x and -10 on z.
		ai.player = ai.playerForDist = Obj("menuArcherMark", at: new Vector3(105, 0, 2)).transform;
		ai.arrows = new Transform[0];
		ai.arrowEnemy = Obj("arrowEnemy", enemy, new Vector3(0, 1.5f, 0.5f));
		ai.arrowEnemyhand = Obj("arrowEnemyhand", enemy, new Vector3(0.3f, 1.4f, 0.3f));
		Add<Renderer>(ai.arrowEnemyhand);
		ai.arrowEnemyPrefab = Host.Prefab(Obj("arrowEnemyPrefab"));

		// Stage 3 (level 3's ground height): a sword fighter and a patrol.
		GameObject fighter = Obj("menuSwordFighter", at: new Vector3(198, -66.6f, 0));
		Add<Animation>(fighter);
		Add<AudioSource>(fighter);
		Add<PlayerAnim_L3>(fighter);
		GameObject patrol = Obj("menuPatrol", at: new Vector3(202, -66.6f, 0));
		Add<Animation>(patrol);
		menuPath_L3 path = Add<menuPath_L3>(patrol);
		path.player = patrol.transform;
		// Select's index names the points menuPatrolPoint1 to menuPatrolPoint3.
		path.patrolPoints = new[] { new Vector3(206, -66.6f, 4), new Vector3(202, -66.6f, 8), new Vector3(198, -66.6f, 4) }
			.Select((p, i) => Obj("menuPatrolPoint" + (i + 1), at: p).transform).ToArray();

		// Stage 4: the horse with saddle and rider.
		GameObject menuHorse = Obj("menuHorse", at: new Vector3(300, 0, 0));
		Add<Animation>(menuHorse);
		// Saddle and rider are children of the horse, so their local heights of 1.2 and 1.4 move
		// with it.
		GameObject saddle = Obj("horseSaddle", menuHorse, new Vector3(0, 1.2f, 0));
		Add<Animation>(saddle);
		GameObject menuRider = Obj("menuRider", menuHorse, new Vector3(0, 1.4f, 0));
		Add<Animation>(menuRider);
		HorseMountCycle cycle = Add<HorseMountCycle>(menuHorse);
		cycle.horse = menuHorse;
		cycle.player = menuRider;
		Add<SaddleWalk>(menuHorse).horsesaddle = saddle;
	}

	static void DebugMenuScene() => Add<DummyMainMenu>(Obj("DummyMainMenu"));
}
