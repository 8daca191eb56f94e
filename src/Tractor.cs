/*
 * Drives its object right along its parent's local x axis at 20 units per fixed update, starting
 * from (-90, -495), and destroys it once x passes 680.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Tractor : MonoBehaviour
{
	private List<Vector2> m_EliminateList;

	private void Start()
	{
		this.m_EliminateList = new List<Vector2>();
		base.StartCoroutine(this.Move());
	}

	private IEnumerator Move()
	{
		GameObject obj = base.gameObject.transform.parent.parent.gameObject;
		float x = -90f;
		float y = -495f;
		bool isMove = true;
		while (isMove)
		{
			// Starting at -90, x first exceeds 680 on the 39th step, at 690, so the object is
			// destroyed after 39 moves.
			x += 20f;
			this.gameObject.transform.localPosition = new Vector3(x, y, -3f);
			if (x > 680f)
			{
				isMove = false;
				UnityEngine.Object.Destroy(this.gameObject);
			}
			// Waits for the next fixed update between steps, so the speed follows the physics rate
			// rather than the frame rate.
			yield return new WaitForFixedUpdate();
		}
		yield break;
	}
}
