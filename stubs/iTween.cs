// Stand-in for iTween: MoveTo moves an object over time and then sends its oncomplete message; ShakePosition
// shakes an object and puts it back.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInQuad,
	}

	Vector3 start;
	Vector3 end;
	Vector3 amount;
	bool local;
	bool shake;
	float duration = 1f;
	float elapsed;
	/// <summary>
	/// Defaults to linear, whereas iTween's own default ease type is easeOutExpo.
	/// </summary>
	EaseType ease = EaseType.linear;
	string oncomplete;
	object oncompleteparams;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		// A Transform to move to is a world position; a Vector3 is local when "islocal" says so.
		if (args["position"] is Transform t)
		{
			tween.end = t.position;
		}
		else
		{
			tween.local = args["islocal"] is bool b && b;
			tween.end = (Vector3)args["position"];
		}
		tween.start = tween.local ? target.transform.localPosition : target.transform.position;
		if (args["time"] != null)
		{
			tween.duration = System.Convert.ToSingle(args["time"]);
		}
		// Only an EaseType value is read here; iTween also accepts the ease's name as a string.
		if (args["easeType"] is EaseType e)
		{
			tween.ease = e;
		}
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompleteparams = args["oncompleteparams"];
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	public static void ShakePosition(GameObject target, Vector3 amount, float time)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.shake = true;
		tween.local = true;
		tween.amount = amount;
		tween.duration = time;
		tween.start = target.transform.localPosition;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Min(1f, elapsed / duration) : 1f;
		Vector3 at;
		if (shake)
		{
			at = t < 1f ? start + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z)) : start;
		}
		else
		{
			at = Vector3.Lerp(start, end, ease == EaseType.easeInQuad ? t * t : t);
		}
		if (local)
		{
			transform.localPosition = at;
		}
		else
		{
			transform.position = at;
		}
		if (t < 1f)
		{
			return;
		}
		Destroy(this);
		if (oncomplete != null)
		{
			if (oncompleteparams != null)
			{
				oncompletetarget.SendMessage(oncomplete, oncompleteparams);
			}
			else
			{
				oncompletetarget.SendMessage(oncomplete);
			}
		}
	}
}
