// Stand-in for the LeanTween tweening library: the tweens the game's scripts start, advanced every
// frame on scaled time until they end and call their setOnComplete, or loop with setLoopPingPong.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LTDescr
{
	internal GameObject target;
	internal Action<float> apply;
	internal float time, passed;
	internal bool pingPong;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }

	public LTDescr setLoopPingPong() { pingPong = true; return this; }
}

public class LeanTween : MonoBehaviour
{
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static LeanTween runner;

	/// <summary>Fades the object's Graphic or SpriteRenderer.</summary>
	public static LTDescr alpha(GameObject go, float to, float time)
	{
		Graphic g = go.GetComponent<Graphic>();
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		float from = g != null ? g.color.a : sr != null ? sr.color.a : to;
		return Add(go, time, t =>
		{
			float a = from + (to - from) * t;
			if (g != null) g.color = new Color(g.color.r, g.color.g, g.color.b, a);
			if (sr != null) sr.color = new Color(sr.color.r, sr.color.g, sr.color.b, a);
		});
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time)
	{
		Vector3 from = go.transform.localScale;
		return Add(go, time, t => go.transform.localScale = from + (to - from) * t);
	}

	public static LTDescr moveLocalX(GameObject go, float to, float time)
	{
		float from = go.transform.localPosition.x;
		return Add(go, time, t => go.transform.localPosition = new Vector3(from + (to - from) * t, go.transform.localPosition.y, go.transform.localPosition.z));
	}

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		float from = go.transform.localPosition.y;
		return Add(go, time, t => go.transform.localPosition = new Vector3(go.transform.localPosition.x, from + (to - from) * t, go.transform.localPosition.z));
	}

	/// <summary>Drops the object's tweens where they are, without completing them.</summary>
	public static void cancel(GameObject go)
	{
		tweens.RemoveAll(d => d.target == go);
	}

	static LTDescr Add(GameObject go, float time, Action<float> apply)
	{
		if (runner == null) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		var d = new LTDescr { target = go, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (d.target == null) { tweens.Remove(d); continue; }
			d.passed += Time.deltaTime;
			float phase = d.time > 0 ? d.passed / d.time : 1;
			if (d.pingPong)
			{
				phase %= 2;
				d.apply(phase <= 1 ? phase : 2 - phase);
			}
			else if (phase < 1) d.apply(phase);
			else
			{
				d.apply(1);
				tweens.Remove(d);
				if (d.onComplete != null) d.onComplete();
			}
		}
	}
}
