using System.Text;
using UnityEngine;

/// <summary>The host's commands, one a line: frames, tap, touch, lift, key, axis, hit, send,
/// destroy, show, find, prefs, quit.</summary>
public static class Commands
{
	/// <summary>Opens the prefs file (null: in memory only) and loads the scene.</summary>
	public static void Start(int scene, string prefsFile)
	{
		Host.SceneTable = Scenes.Build;
		PlayerPrefs.Open(prefsFile);
		Host.Start(scene);
	}

	/// <summary>Runs one command; false on quit.</summary>
	public static bool Execute(string line)
	{
		try { return Run(Split(line)); }
		catch (Exception e) { Host.Output("error " + e.Message); return true; }
	}

	static bool Run(List<string> a)
	{
		if (a.Count == 0) return true;
		float F(int i) => float.Parse(a[i], System.Globalization.CultureInfo.InvariantCulture);
		switch (a[0])
		{
			case "frames": for (int i = int.Parse(a[1]); i > 0; i--) Host.Frame(); break;
			case "tap": Input.Tapped(F(1), F(2)); break;
			case "touch": Input.Hold(F(1), F(2)); break;
			case "lift": Input.Lift(); break;
			case "key": Input.Press(a[1]); break;
			case "axis": Input.SetAxis(a[1], F(2)); break;
			case "hit": Host.Hit(Object(a[1]), Object(a[2])); break;
			case "send": Host.Send(Object(a[1]), a[2]); break;
			case "destroy": Host.DestroyNow(Object(a[1])); break;
			case "show": foreach (GUI.Draw d in GUI.Drawn) Host.Output(d.ToString()); break;
			case "find": Host.Output(Describe(Object(a[1]))); break;
			case "prefs": Host.Output(PlayerPrefs.Dump()); break;
			case "quit": return false;
			default: Host.Output("error unknown command " + a[0]); break;
		}
		return true;
	}

	/// <summary>An object by name or path: an active one first, else an inactive one.</summary>
	public static GameObject Object(string name) =>
		Host.Find(name, true) ?? Host.Find(name, false) ?? throw new ArgumentException("no object " + name);

	static List<string> Split(string line)
	{
		var parts = new List<string>();
		var cur = new StringBuilder();
		bool quoted = false, any = false;
		foreach (char c in line)
		{
			if (c == '"') { quoted = !quoted; any = true; }
			else if (char.IsWhiteSpace(c) && !quoted) { if (any) parts.Add(cur.ToString()); cur.Clear(); any = false; }
			else { cur.Append(c); any = true; }
		}
		if (any) parts.Add(cur.ToString());
		return parts;
	}

	/// <summary>An object's state: active flag, world pose, parent, and its components.</summary>
	public static string Describe(GameObject go)
	{
		Transform t = go.transform;
		var s = new StringBuilder($"{go.name} active={go.activeInHierarchy} tag={go.tag} position={t.position} rotation={t.eulerAngles} parent={t.parent?.name ?? "-"}");
		foreach (Component c in go.GetComponents())
		{
			s.Append($"\n  {c.GetType().Name}");
			if (c is Behaviour b) s.Append($" enabled={b.enabled}");
			if (c is Collider col) s.Append($" enabled={col.enabled}");
			if (c is Renderer r) s.Append($" enabled={r.enabled} alpha={r.material.color.a}");
			if (c is Animation an) s.Append($" playing={string.Join(",", an.Playing)}");
			if (c is Camera cam) s.Append($" fieldOfView={cam.fieldOfView}");
			if (c is Animator am) s.Append($" bools={string.Join(",", am.Bools)}");
		}
		return s.ToString();
	}
}
