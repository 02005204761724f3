using System.Reflection;
using UnityEngine;

/// <summary>The scene table: build index to the scene's objects, with their inspector references
/// wired. Any clip, texture or skin field left empty gets a blank placeholder named after the field.</summary>
public static partial class Scenes
{
	static readonly List<GameObject> made = new List<GameObject>();

	public static void Build(int index)
	{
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
		if (c.GetType().Assembly == typeof(Component).Assembly) return;
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.GetValue(c) != null) continue;
			UnityEngine.Object blank =
				f.FieldType == typeof(AnimationClip) ? new AnimationClip() :
				f.FieldType == typeof(AudioClip) ? new AudioClip() :
				f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D) ? new Texture2D() :
				f.FieldType == typeof(GUISkin) ? new GUISkin { customStyles = Enumerable.Range(0, 16).Select(i => new GUIStyle { name = $"customStyles[{i}]" }).ToArray() } :
				null;
			if (blank == null) continue;
			blank.name = f.Name;
			f.SetValue(c, blank);
		}
	}

	static void MainMenuScene()
	{
		GameObject menu = Obj("MainMenu");
		Add<AudioSource>(menu);
		Add<MainMenu>(menu);
	}

	static void LevelSelectionScene()
	{
		GameObject selection = Obj("LevelSelection");
		Add<AudioSource>(selection);
		LevelSelection ls = Add<LevelSelection>(selection);
		ls.mainCamera = Obj("Main Camera", tag: "MainCamera");
		Add<Camera>(ls.mainCamera);
		ls.camerapos1 = Obj("camerapos1", at: new Vector3(0, 2, -10)).transform;
		ls.camerapos2 = Obj("camerapos2", at: new Vector3(100, 2, -10)).transform;
		ls.camerapos3 = Obj("camerapos3", at: new Vector3(200, 2, -10)).transform;
		ls.camerapos4 = Obj("camerapos4", at: new Vector3(300, 2, -10)).transform;
	}

	static void DebugMenuScene() => Add<DummyMainMenu>(Obj("DummyMainMenu"));
}
