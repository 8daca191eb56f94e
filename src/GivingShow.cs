/*
 * Fades a UILabel out and then destroys its object. Every 0.05 seconds the alpha drops by 0.02,
 * starting from 1, so the fade lasts about 50 calls, roughly 2.5 seconds.
 */
using System;
using UnityEngine;

public class GivingShow : MonoBehaviour
{
	private float num = 1f;

	private void Start()
	{
		base.InvokeRepeating("Move", 0f, 0.05f);
	}

	private void Update()
	{
	}

	private void Move()
	{
		this.num -= 0.02f;
		base.gameObject.GetComponent<UILabel>().alpha = this.num;
		// The object is destroyed and the repeat is cancelled in the same call, once alpha falls
		// below zero.
		if (this.num < 0f)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			base.CancelInvoke("Move");
		}
	}
}
