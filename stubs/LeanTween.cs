/*
 * Replacement for the outside script LeanTween, written from the game's calls: tweens a value, a
 * position or a sprite's alpha over the engine stand-in's frames, in scaled time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every tween in one static list, and each creator captures the starting value when it is
/// called. Update moves each unpaused tween on by Time.deltaTime and applies the eased fraction. A
/// finished tween is then either dropped, with onComplete called, or, with ping-pong, restarted in
/// the other direction. Tweens whose target compares equal to null are dropped, and linear is the
/// fallback ease.
/// </summary>
public enum LeanTweenType { linear, easeInOutQuad, easeOutCirc }

public class LTDescr
{
	internal GameObject target;
	internal Action<float> apply;
	internal float time, passed;
	internal bool paused, pingPong, backwards;
	internal LeanTweenType ease;
	internal Action onComplete;

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		return this;
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr value(GameObject gameObject, Action<float> callOnUpdate, float from, float to, float time)
	{
		return Add(gameObject, time, t => callOnUpdate(from + (to - from) * t));
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform transform = gameObject.transform;
		Vector3 from = transform.position;
		return Add(gameObject, time, t => transform.position = from + (to - from) * t);
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		float from = transform.position.x;
		return Add(gameObject, time, t => transform.position = new Vector3(from + (to - from) * t, transform.position.y, transform.position.z));
	}

	public static LTDescr moveY(GameObject gameObject, float to, float time)
	{
		Transform transform = gameObject.transform;
		float from = transform.position.y;
		return Add(gameObject, time, t => transform.position = new Vector3(transform.position.x, from + (to - from) * t, transform.position.z));
	}

	// Fades the object's SpriteRenderer.
	public static LTDescr alpha(GameObject gameObject, float to, float time)
	{
		SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
		float from = renderer.color.a;
		return Add(gameObject, time, t => renderer.color = new Color(renderer.color.r, renderer.color.g, renderer.color.b, from + (to - from) * t));
	}

	public static void pause(GameObject gameObject)
	{
		foreach (LTDescr d in tweens)
			if (d.target == gameObject)
				d.paused = true;
	}

	public static void resume(GameObject gameObject)
	{
		foreach (LTDescr d in tweens)
			if (d.target == gameObject)
				d.paused = false;
	}

	public static void cancel(GameObject gameObject)
	{
		tweens.RemoveAll(d => d.target == gameObject);
	}

	static LTDescr Add(GameObject gameObject, float time, Action<float> apply)
	{
		LTDescr d = new LTDescr { target = gameObject, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	// Called by the engine stand-in once a frame, after the scripts' Update.
	internal static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!tweens.Contains(d) || d.paused)
				continue;
			if (d.target == null)
			{
				tweens.Remove(d);
				continue;
			}
			d.passed += Time.deltaTime;
			float t = Math.Min(d.passed / d.time, 1);
			d.apply(Ease(d.ease, d.backwards ? 1 - t : t));
			if (t < 1)
				continue;
			if (d.pingPong)
			{
				d.passed = 0;
				d.backwards = !d.backwards;
			}
			else
			{
				tweens.Remove(d);
				if (d.onComplete != null)
					d.onComplete();
			}
		}
	}

	static float Ease(LeanTweenType ease, float t)
	{
		if (ease == LeanTweenType.easeInOutQuad)
			return t < 0.5f ? 2 * t * t : 1 - (2 - 2 * t) * (2 - 2 * t) / 2;
		if (ease == LeanTweenType.easeOutCirc)
			return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
		return t;
	}
}
