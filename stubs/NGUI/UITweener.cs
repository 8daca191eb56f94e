// Stand-in for NGUI's tweens: an enabled tween moves its value from `from` to `to` over `duration`, then
// disables itself and calls onFinished.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	/// <summary>
	/// Only Linear exists and Sample always gets the raw linear factor; NGUI's tweens also offer
	/// eased methods and loop or ping-pong styles.
	/// </summary>
	public enum Method
	{
		Linear,
	}

	public delegate void OnFinished(UITweener tween);

	public Method method = Method.Linear;
	public float duration = 1f;
	public OnFinished onFinished;

	float factor;
	bool forward = true;

	public void Reset()
	{
		factor = forward ? 0f : 1f;
	}

	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor += forward ? step : -step;
		bool finished = forward ? factor >= 1f : factor <= 0f;
		factor = Mathf.Max(0f, factor > 1f ? 1f : factor);
		Sample(factor);
		if (finished)
		{
			enabled = false;
			if (onFinished != null)
			{
				onFinished(this);
			}
		}
	}

	protected abstract void Sample(float t);
}

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, t)); }
}
