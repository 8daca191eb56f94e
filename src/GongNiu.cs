/*
 * Runs the moving effect over the board held by the parent GameMain. It first claims two groups of
 * cells by adding them to GameMain's lock list: cells (0..4, 3) and cells (5..6, 2..4). It skips
 * any cell that is already locked, so no cell is claimed twice. The object then moves down;
 * partway it hands the first group to GameMain.GongNiuAni, and at the bottom it hands over the
 * second group, triggers the explosion effect and destroys itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GongNiu : MonoBehaviour
{
	private List<Vector2> m_EliminateList;

	private List<Vector2> m_EliminateList1;

	private GameObject m_BaoZha;

	private GameObject LocalPos_1;

	private void Start()
	{
		this.m_EliminateList = new List<Vector2>();
		this.m_EliminateList1 = new List<Vector2>();
        base.StartCoroutine(this.Move());
	}

	private IEnumerator Move()
	{
		GameObject obj = base.gameObject.transform.parent.gameObject;
		for (int i = 0; i < 5; i++)
		{
			Vector2 v = new Vector2(i, 3f);
			if (!obj.GetComponent<GameMain>().m_LockList.Contains(v))
			{
				this.m_EliminateList.Add(v);
				obj.GetComponent<GameMain>().m_LockList.Add(v);
			}
		}
		for (int a = 5; a < 7; a++)
		{
			for (int j = 2; j < 5; j++)
			{
				Vector2 v2 = new Vector2(a, j);
				if (!obj.GetComponent<GameMain>().m_LockList.Contains(v2))
				{
					this.m_EliminateList1.Add(v2);
					obj.GetComponent<GameMain>().m_LockList.Add(v2);
				}
			}
		}
		// y falls by 15 per fixed step from 400: the 9th step reaches exactly 265 and the first
		// group is handed over, and the 45th step reaches -275, which ends the move.
		float y = 400f;
		bool isMove = true;
		while (isMove)
		{
			y -= 15f;
			if (y == 265f)
			{
				obj.GetComponent<GameMain>().GongNiuAni(this.m_EliminateList, false);
			}
			base.gameObject.transform.localPosition = new Vector3(0f, y, -2f);
			if (y < -270f)
			{
				isMove = false;
			}
			yield return new WaitForFixedUpdate();
		}
		this.InitBoom();
		yield break;
	}

	/// <summary>
	/// Hands the second group to GameMain with the final flag true, then removes this object. The
	/// first list is emptied here, and it is the same object passed to GongNiuAni at y 265.
	/// </summary>
	private void InitBoom()
	{
		GameObject parent = base.gameObject.transform.parent.gameObject;
		this.m_EliminateList.Clear();
		parent.GetComponent<GameMain>().GongNiuAni(this.m_EliminateList1, true);
		parent.GetComponent<GameMain>().m_SEMgr.CreateBaoZha(parent);
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
