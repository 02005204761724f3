// Stand-in for the Unity engine's immediate-mode GUI: draws are recorded for the host's `show`,
// and a button returns true when this frame's tap lies in its rect.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill = 0 }

	public class GUIStyle
	{
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		/// <summary>One thing drawn this frame: its kind, its texture name or text, and its screen rect.</summary>
		public record Draw(string kind, string what, Rect rect)
		{
			public override string ToString() => $"{kind} {what} {rect}";
		}
		/// <summary>What the last frame drew, in order.</summary>
		public static List<Draw> Drawn = new List<Draw>();
		static List<Draw> drawing = new List<Draw>();
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static bool tapUsed;

		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;

		internal static void BeginFrame() { Drawn = drawing = new List<Draw>(); tapUsed = false; }
		internal static void ResetState() { matrix = Matrix4x4.identity; skin = null; groups.Clear(); }

		static Rect Screen(Rect r)
		{
			Vector2 g = groups.Aggregate(Vector2.zero, (a, b) => new Vector2(a.x + b.x, a.y + b.y));
			Vector3 p = matrix.MultiplyPoint(new Vector3(r.x + g.x, r.y + g.y, 0));
			Vector3 q = matrix.MultiplyPoint(new Vector3(r.x + g.x + r.width, r.y + g.y + r.height, 0));
			return new Rect(p.x, p.y, q.x - p.x, q.y - p.y);
		}
		static void Record(string kind, string what, Rect r) => drawing.Add(new Draw(kind, what, Screen(r)));
		static string Name(Texture t) => t == null ? "(none)" : t.name;
		static string Name(GUIStyle s) => s == null ? "" : s.name;

		public static void DrawTexture(Rect position, Texture image) => Record("texture", Name(image), position);
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) => DrawTexture(position, image);
		public static void Label(Rect position, string text) => Record("label", $"\"{text}\"", position);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static void Box(Rect position, string text) => Record("box", $"\"{text}\"", position);
		public static void BeginGroup(Rect position) => groups.Push(new Vector2(position.x, position.y));
		public static void EndGroup() { if (groups.Count > 0) groups.Pop(); }

		public static bool Button(Rect position, string text) => Button(position, text, null);
		public static bool Button(Rect position, string text, GUIStyle style) => Press($"\"{text}\" {Name(style)}".TrimEnd(), position);
		public static bool Button(Rect position, Texture image, GUIStyle style) => Press($"{Name(image)} {Name(style)}".TrimEnd(), position);
		// The first button drawn under the tap takes it.
		static bool Press(string what, Rect position)
		{
			Record("button", what, position);
			Rect r = Screen(position);
			if (tapUsed || Input.Tap is not Vector2 t || !r.Contains(t)) return false;
			tapUsed = true;
			return true;
		}
	}
}
