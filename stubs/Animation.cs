// Stand-in for the Unity engine's legacy Animation and the Animator: the clips are missing art, so
// every clip name asked for gets a 1 s placeholder state that plays, loops, clamps and stops.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode { Default = 0, Once = 1, Loop = 2, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		// Clips by name, so a state follows the wrap mode set on the clip it plays.
		internal static readonly Dictionary<string, AnimationClip> byName = new Dictionary<string, AnimationClip>();
		WrapMode _wrap;
		public WrapMode wrapMode { get => _wrap; set { _wrap = value; byName[name] = this; } }
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		internal float time, length = 1;
		public int layer;
		public bool enabled;
		WrapMode? _wrap;
		public WrapMode wrapMode
		{
			get => _wrap ?? (AnimationClip.byName.TryGetValue(name, out AnimationClip c) ? c.wrapMode : WrapMode.Default);
			set => _wrap = value;
		}
		public float weight => enabled ? 1 : 0;
		public float normalizedTime { get => time / length; set => time = value * length; }
		// Faded out by a CrossFade this frame: it keeps its time, so a Play before the next
		// animation step resumes it, as during a real fade; at that step it is rewound.
		internal bool fading;
		internal AnimationState Copy() => (AnimationState)MemberwiseClone();
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name]
		{
			get
			{
				if (name == null) return null;
				if (!states.TryGetValue(name, out AnimationState s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		/// <summary>Names of the states now playing.</summary>
		public IEnumerable<string> Playing => states.Values.Where(s => s.enabled).Select(s => s.name);

		public bool Play(string name) => Play(name, PlayMode.StopSameLayer);
		public bool Play(string name, PlayMode mode) => Begin(name, mode, false);
		bool Begin(string name, PlayMode mode, bool fade)
		{
			AnimationState s = this[name];
			foreach (AnimationState o in states.Values)
				if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer))
				{
					o.fading = fade && (o.enabled || o.fading);
					o.enabled = false;
					if (!o.fading) o.time = 0;
				}
			s.enabled = true;
			s.fading = false;
			return true;
		}
		public void CrossFade(string name) => Begin(name, PlayMode.StopSameLayer, true);
		public void CrossFade(string name, float fadeLength) => Begin(name, PlayMode.StopSameLayer, true);
		public void CrossFade(string name, float fadeLength, PlayMode mode) => Begin(name, mode, true);
		public void Stop() { foreach (AnimationState s in states.Values) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; s.enabled = false; s.time = 0; }
		public bool IsPlaying(string name) => name != null && states.TryGetValue(name, out AnimationState s) && s.enabled;

		internal override void OnCloned() => states = states.ToDictionary(kv => kv.Key, kv => kv.Value.Copy());
		internal override void Step()
		{
			foreach (AnimationState s in states.Values.Where(s => s.fading)) { s.fading = false; s.time = 0; }
			if (!enabled) return;
			foreach (AnimationState s in states.Values.Where(s => s.enabled))
			{
				s.time += Time.deltaTime * s.speed;
				if (s.time < s.length) continue;
				switch (s.wrapMode)
				{
					case WrapMode.Loop: s.time %= s.length; break;
					case WrapMode.ClampForever: s.time = s.length; break;
					default: s.enabled = false; s.time = 0; break;
				}
			}
		}
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
		/// <summary>Names of the bools now true, for the host.</summary>
		public IEnumerable<string> Bools => bools.Where(kv => kv.Value).Select(kv => kv.Key);
	}
}
