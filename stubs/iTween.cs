// Stand-in for iTween, the tweening plug-in (no registry serves it): ValueTo runs a real tween of a
// number on the target, sending it "onupdate" each frame and "oncomplete" at the end.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private float from, to, time, delay, elapsed;
	private string easetype, onupdate, oncomplete;
	private bool done;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2)
		{
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	/// <summary>From "from" to "to" over "time" seconds (1 when absent) after "delay" seconds.</summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = Convert.ToSingle(args["from"]);
		tween.to = Convert.ToSingle(args["to"]);
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0;
		tween.easetype = (args["easetype"] as string) ?? "linear";
		tween.onupdate = args["onupdate"] as string;
		tween.oncomplete = args["oncomplete"] as string;
	}

	private void Update()
	{
		elapsed += Time.deltaTime;
		if(done || elapsed < delay)
		{
			return;
		}
		float t = time > 0 ? Mathf.Min(1, (elapsed - delay) / time) : 1;
		if(onupdate != null)
		{
			gameObject.SendMessage(onupdate, from + (to - from) * Ease(t));
		}
		if(t >= 1)
		{
			done = true;
			Destroy(this);
			if(oncomplete != null)
			{
				gameObject.SendMessage(oncomplete);
			}
		}
	}

	private float Ease(float t)
	{
		switch(easetype)
		{
			case "easeinquad":
				return t * t;
			case "easeinoutback":
				const float s = 1.70158f * 1.525f;
				t *= 2;
				if(t < 1)
				{
					return 0.5f * (t * t * ((s + 1) * t - s));
				}
				t -= 2;
				return 0.5f * (t * t * ((s + 1) * t + s) + 2);
			default:
				return t;
		}
	}
}
