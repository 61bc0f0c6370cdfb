// Stand-in for GoKit, the tween library: Go.to moves a property of any object (a float by name,
// position or localPosition) over time with its easing, delay and completion handler.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Only these three easings exist in this stub, while GoKit's GoEaseType offers many more.
/// </summary>
public enum GoEaseType { Linear, BackIn, BackOut }

public class GoTweenConfig
{
	internal readonly List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
	internal float delay;
	internal GoEaseType ease;
	internal Action<GoTween> done;

	GoTweenConfig Add(string name, object end) { props.Add(new KeyValuePair<string, object>(name, end)); return this; }
	public GoTweenConfig floatProp(string name, float end) { return Add(name, end); }
	public GoTweenConfig position(Vector3 end) { return Add("position", end); }
	public GoTweenConfig localPosition(Vector3 end) { return Add("localPosition", end); }
	public GoTweenConfig setEaseType(GoEaseType ease) { this.ease = ease; return this; }
	public GoTweenConfig setDelay(float delay) { this.delay = delay; return this; }
	public GoTweenConfig onComplete(Action<GoTween> done) { this.done = done; return this; }
}

public class GoTween
{
	internal object target;
	internal float duration, elapsed;
	internal GoTweenConfig config;
	object[] starts;

	public void setOnCompleteHandler(Action<GoTween> done) { config.done = done; }

	object Get(string name) { PropertyInfo p = target.GetType().GetProperty(name); return p != null ? p.GetValue(target) : target.GetType().GetField(name).GetValue(target); }

	void Set(string name, object v)
	{
		PropertyInfo p = target.GetType().GetProperty(name);
		if (p != null) p.SetValue(target, v); else target.GetType().GetField(name).SetValue(target, v);
	}

	static float Ease(GoEaseType type, float t)
	{
		const float s = 1.70158f;
		if (type == GoEaseType.BackIn) return t * t * ((s + 1) * t - s);
		if (type == GoEaseType.BackOut) return 1 - Ease(GoEaseType.BackIn, 1 - t);
		return t;
	}

	/// <summary>Advances the tween; true once it has completed.</summary>
	internal bool Step(float dt)
	{
		elapsed += dt;
		if (elapsed < config.delay) return false;
		if (starts == null) starts = config.props.ConvertAll(p => Get(p.Key)).ToArray();
		float t = duration > 0 ? Math.Min(1, (elapsed - config.delay) / duration) : 1, e = Ease(config.ease, t);
		for (int i = 0; i < starts.Length; i++)
		{
			object end = config.props[i].Value;
			if (end is float) Set(config.props[i].Key, (float)starts[i] + ((float)end - (float)starts[i]) * e);
			else Set(config.props[i].Key, (Vector3)starts[i] + ((Vector3)end - (Vector3)starts[i]) * e);
		}
		if (t < 1) return false;
		if (config.done != null) config.done(this);
		return true;
	}
}

public static class Go
{
	static readonly List<GoTween> tweens = new List<GoTween>();

	static Go()
	{
		Engine.onFrame += () => { foreach (GoTween t in tweens.ToArray()) if (tweens.Contains(t) && t.Step(Time.deltaTime)) tweens.Remove(t); };
	}

	public static GoTween to(object target, float duration, GoTweenConfig config)
	{
		GoTween t = new GoTween { target = target, duration = duration, config = config };
		tweens.Add(t);
		return t;
	}

	public static void killAllTweensWithTarget(object target)
	{
		tweens.RemoveAll(t => t.target == target);
	}
}
