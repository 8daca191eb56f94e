using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What a fall needs after a clear: the cleared columns, each column's count of empty cells (x column, y
/// count), each column's lowest cleared row, the new tiles with their types, and the cleared cells.
/// </summary>
public class MoveDownList
{
	public List<int> m_ColList;

	public List<Vector2> m_NullposList;

	public List<int> m_RowList;

	public List<DrawAnimal> m_DrawAnimalList;

	public List<int> m_TypeList;

	public List<Vector2> m_EList;

	public MoveDownList(List<int> colList, List<Vector2> nullposList, List<int> rowList, List<DrawAnimal> drawAnimalList, List<int> typeList, List<Vector2> eList)
	{
		this.m_ColList = colList;
		this.m_NullposList = nullposList;
		this.m_RowList = rowList;
		this.m_DrawAnimalList = drawAnimalList;
		this.m_TypeList = typeList;
		this.m_EList = eList;
	}
}
