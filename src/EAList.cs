using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tiles that moved in a fall (row, col, type) and the cells that were cleared before it.
/// </summary>
public class EAList
{
	public List<Vector3> List1;

	public List<Vector2> List2;

	public EAList(List<Vector3> list1, List<Vector2> list2)
	{
		this.List1 = list1;
		this.List2 = list2;
	}
}
