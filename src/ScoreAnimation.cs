/*
 * Floats a score label up while fading it. After a 0.5 second delay each fixed step lowers alpha
 * by 0.01 and raises the world y by 0.02, keeping z at -5. Destroying the object at about 100
 * steps also stops the coroutine.
 */
using System;
using System.Collections;
using UnityEngine;

public class ScoreAnimation : MonoBehaviour
{
	private void Start()
	{
		// Puts the label at z -5 right away, before the delayed rise starts.
		base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -5f);
		base.Invoke("Dengdai", 0.5f);
	}

	private void Dengdai()
	{
        base.StartCoroutine(this.numMove());
	}

	private IEnumerator numMove()
	{
		bool isMove = true;

		float num = 1f;
		float pos = base.gameObject.transform.position.y;
		while (isMove)
		{
			num -= 0.01f;
			pos += 0.02f;
			base.gameObject.GetComponent<UILabel>().alpha = num;
			base.gameObject.transform.position = new Vector3(base.gameObject.transform.position.x, pos, -5f);
			if (num <= 0f)
			{
                UnityEngine.Object.Destroy(base.gameObject);
			}
			yield return new WaitForFixedUpdate();
		}
		yield break;
	}
}
