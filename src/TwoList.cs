using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A swapped pair of cells and the cells that the swap clears.
/// </summary>
public class TwoList
{
	public List<Vector2> List1;

	public List<Vector2> List2;
}
