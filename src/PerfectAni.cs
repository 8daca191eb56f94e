/*
 * Pops a text image in from the top of the screen and then back out. Objects named "cool" grow to
 * a smaller size at a slower rate; all others use the larger values. Each phase advances once per
 * fixed step; a 0.2 second pause separates them, and the object destroys itself at the end.
 */
using System;
using System.Collections;
using UnityEngine;

public class PerfectAni : MonoBehaviour
{
	private void Start()
	{
		if (base.gameObject.name == "cool")
		{
			base.StartCoroutine(this.CoolAnimation());
		}
		else
		{
			base.StartCoroutine(this.Animation());
		}
	}

	private IEnumerator Animation()
	{
		bool isSize = true;

		float x=0f;
		float x_pos = 0f;
		float y=0f;
		float y_pos = 380f;
		
		while (isSize)
		{
			x_pos += 4f;
			y_pos -= 4f;
			x += 17.5f;
			y += 5.25f;
			// The check reads the scale set on the step before. Starting from 0, the 20th step
			// sets 350, the 21st still passes and sets 367.5, and the 22nd stops, so the final
			// scale is 367.5 wide and about 110 tall.
			if (base.gameObject.transform.localScale.x <= 350f)
			{
				base.gameObject.transform.localPosition = new Vector3(x_pos, y_pos, base.gameObject.transform.localPosition.z);
				base.gameObject.transform.localScale = new Vector3(x, y, base.gameObject.transform.localScale.z);
			}
			else
			{
				isSize = false;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(0.2f);
        base.StartCoroutine(this.SubSize());
		yield break;
	}

	private IEnumerator SubSize()
	{
		bool isSize = true;
		
		float x_pos = 80f;
		float y_pos = 300f;
		// Shrinking starts from whatever scale growth left. From 367.5 it takes 21 steps of 17.5
		// to reach 0, and the next step sees 0, resets the object and ends.
		float x = base.gameObject.transform.localScale.x;
		float y = base.gameObject.transform.localScale.y;
		while (isSize)
		{
			x -= 17.5f;
			y -= 5.25f;
			x_pos -= 4f;
			y_pos += 4f;
			if (base.gameObject.transform.localScale.x <= 0f)
			{
				isSize = false;
				base.gameObject.transform.localPosition = new Vector3(0f, 380f , base.gameObject.transform.localPosition.z);
				base.gameObject.transform.localScale = new Vector3(0f, 0f, base.gameObject.transform.localScale.z);
			}
			else
			{
				base.gameObject.transform.localPosition = new Vector3(x_pos, y_pos, base.gameObject.transform.localPosition.z);
				base.gameObject.transform.localScale = new Vector3(x, y, base.gameObject.transform.localScale.z);
			}
			yield return new WaitForFixedUpdate();
		}
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}

	private IEnumerator CoolAnimation()
	{
		bool isSize = true;
		
		float x=0f;
		float x_pos=0f;
		float y=0f;
		float y_pos = 380f;
		
		while (isSize)
		{
			x_pos += 4f;
			y_pos -= 4f;
			x += 12.5f;
			y += 5.25f;
			// Same pattern with a 250 limit: the 21st step sets 262.5 and the 22nd stops.
			if (base.gameObject.transform.localScale.x <= 250f)
			{
				base.gameObject.transform.localPosition = new Vector3(x_pos, y_pos, base.gameObject.transform.localPosition.z);
				base.gameObject.transform.localScale = new Vector3(x, y, base.gameObject.transform.localScale.z);
			}
			else
			{
				isSize = false;
			}
			yield return new WaitForFixedUpdate();
		}
		yield return new WaitForSeconds(0.2f);
        base.StartCoroutine(this.CoolSubSize());
		yield break;
	}

	private IEnumerator CoolSubSize()
	{
		bool isSize = true;

		float x_pos = 80f;
		float y_pos = 300f;
		// From 262.5, 21 steps of 12.5 bring the scale to 0 before the step that resets and ends.
		float x = base.gameObject.transform.localScale.x;
		float y = base.gameObject.transform.localScale.y;
		while (isSize)
		{
			x -= 12.5f;
			y -= 5.25f;
			x_pos -= 4f;
			y_pos += 4f;
			if (base.gameObject.transform.localScale.x <= 0f)
			{
				isSize = false;
				base.gameObject.transform.localPosition = new Vector3(0f, 380f, base.gameObject.transform.localPosition.z);
				base.gameObject.transform.localScale = new Vector3(0f, 0f, base.gameObject.transform.localScale.z);
			}
			else
			{
				base.gameObject.transform.localPosition = new Vector3(x_pos, y_pos, base.gameObject.transform.localPosition.z);
				base.gameObject.transform.localScale = new Vector3(x, y, base.gameObject.transform.localScale.z);
			}
			yield return new WaitForFixedUpdate();
		}
		UnityEngine.Object.Destroy(base.gameObject);
		yield break;
	}
}
