using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// Game statics are shared, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the start program does and feeds it the start program's commands.</summary>
public static class Run
{
	// Every static field of the game's scripts with its first value, so each test starts as a fresh program.
	static readonly List<(FieldInfo field, object value)> statics = typeof(MainMenu).Assembly.GetTypes()
		.Where(t => !t.ContainsGenericParameters)
		.SelectMany(t => { RuntimeHelpers.RunClassConstructor(t.TypeHandle); return t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic); })
		.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToList();

	/// <summary>Starts the game at the scene, as the start program does, with in-memory prefs (key=value lines given).</summary>
	public static void Scene(int scene, params string[] prefs)
	{
		foreach (var (field, value) in statics) field.SetValue(null, value);
		Host.Output = _ => { };
		Application.platform = RuntimePlatform.Android;
		string file = null;
		if (prefs.Length > 0)
		{
			file = Path.GetTempFileName();
			File.WriteAllLines(file, prefs);
		}
		Commands.Start(scene, file);
	}

	public static void Do(params string[] commands)
	{
		foreach (string c in commands) Commands.Execute(c);
	}

	/// <summary>Runs frames, one at a time, until done holds or max frames have run; whether it holds.</summary>
	public static bool Until(Func<bool> done, int max = 900)
	{
		for (int i = 0; i < max && !done(); i++) Host.Frame();
		return done();
	}

	public static bool Saw(string evt) => Host.Events.Contains(evt);

	/// <summary>Taps the centre of the last frame's first button whose label or style ends so, for one frame.</summary>
	public static void Press(string button)
	{
		Rect r = GUI.Drawn.First(d => d.kind == "button" && d.what.EndsWith(button)).rect;
		Input.Tapped(r.x + r.width / 2, r.y + r.height / 2);
		Host.Frame();
	}

	public static bool Drawn(string kind, string what) => GUI.Drawn.Any(d => d.kind == kind && d.what == what);

	public static GameObject Object(string name) => Commands.Object(name);
}
