// Stand-in for iTween (a tweening plug-in that can't be had here): MoveTo moves an object's position or
// local position over time with easing, then sends oncomplete; without x, y and z it only waits.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutCubic, easeInQuart }

	Hashtable args;
	Vector3 from;
	float elapsed, duration;
	bool local;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	// A new MoveTo replaces the one running on the object.
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Stop(target);
		iTween tween = target.AddComponent<iTween>();
		tween.args = args;
		tween.local = args["islocal"] is bool b && b;
		tween.from = tween.local ? target.transform.localPosition : target.transform.position;
		tween.duration = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
	}

	// Ends the tweens on the object with no oncomplete.
	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween>().ToList())
		{
			tween.enabled = false;
			Destroy(tween);
		}
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float k = duration <= 0 ? 1f : Math.Min(1f, elapsed / duration);
		float e = Ease(k);
		Vector3 p = from;
		if (args.ContainsKey("x")) p.x = from.x + (Convert.ToSingle(args["x"]) - from.x) * e;
		if (args.ContainsKey("y")) p.y = from.y + (Convert.ToSingle(args["y"]) - from.y) * e;
		if (args.ContainsKey("z")) p.z = from.z + (Convert.ToSingle(args["z"]) - from.z) * e;
		if (local) transform.localPosition = p; else transform.position = p;
		if (k < 1f) return;
		enabled = false;
		Destroy(this);
		if (args["oncomplete"] is string oncomplete)
		{
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage(oncomplete, null, SendMessageOptions.DontRequireReceiver);
		}
	}

	float Ease(float k)
	{
		switch (args["easetype"] is EaseType type ? type : EaseType.linear)
		{
			case EaseType.easeOutCubic: return 1f - (1f - k) * (1f - k) * (1f - k);
			case EaseType.easeInQuart: return k * k * k * k;
			default: return k;
		}
	}
}
