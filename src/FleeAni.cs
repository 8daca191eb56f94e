/*
 * Slides this object to the right by 10 units on each fixed step from where it started, and
 * destroys it once its local x passes 680.
 */
using System;
using System.Collections;
using UnityEngine;

public class FleeAni : MonoBehaviour
{
	public SpecialEffects m_Sef = new SpecialEffects();

	private bool Flee = true;

	private void Start()
	{
        base.StartCoroutine(Move());
	}

	private IEnumerator Move()
	{
		Vector3 vt = base.gameObject.transform.localPosition;
		while (this.Flee)
		{
			vt.x += 10f;
			base.gameObject.transform.localPosition = vt;
			// The object is destroyed in the same step its x first goes above 680, and clearing
			// Flee ends the loop.
			if (vt.x > 680f)
			{
				this.Flee = false;
				UnityEngine.Object.Destroy(base.gameObject);
			}
			yield return new WaitForFixedUpdate();
		}
		yield break;
	}
}
