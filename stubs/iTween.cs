// Stand-in for iTween: MoveBy and RotateBy (in whole turns) move the object over one second with their easing,
// delay and ping-pong loop, as a behaviour on the object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount, start;
	bool rotate, pingPong;
	string ease;
	float delay, t;
	int dir = 1;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, false); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, true); }

	static void Launch(GameObject target, Hashtable args, bool rotate)
	{
		iTween it = target.AddComponent<iTween>();
		Func<string, float> num = k => args.ContainsKey(k) ? Convert.ToSingle(args[k]) : 0;
		it.rotate = rotate;
		// Every tween lasts one second because any "time" key is ignored, and a loopType other
		// than "pingPong" stops after one pass, while iTween reads "time" and repeats "loop".
		it.amount = new Vector3(num("x"), num("y"), num("z")) * (rotate ? 360 : 1);
		it.ease = (string)args["easeType"];
		it.pingPong = (string)args["loopType"] == "pingPong";
		it.delay = num("delay");
	}

	static float Ease(string type, float t)
	{
		const float s = 1.70158f * 1.525f;
		if (type == "easeInOutExpo")
			return t <= 0 || t >= 1 ? t : t < .5f ? (float)Math.Pow(2, 20 * t - 10) / 2 : (2 - (float)Math.Pow(2, -20 * t + 10)) / 2;
		if (type == "easeInOutBack")
			return t < .5f ? (2 * t) * (2 * t) * ((s + 1) * 2 * t - s) / 2 : ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2;
		return t;
	}

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		if (t == 0 && dir == 1) start = rotate ? transform.eulerAngles : transform.position;
		t += dir * Time.deltaTime;
		if (t >= 1 || t <= 0)
		{
			t = Math.Max(0, Math.Min(1, t));
			if (!pingPong) enabled = false;
			dir = -dir;
		}
		Vector3 v = start + amount * Ease(ease, t);
		if (rotate) transform.eulerAngles = v; else transform.position = v;
	}
}
