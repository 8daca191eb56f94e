using System;

/// <summary>
/// A press or release on the tile at Row, Col.
/// </summary>
public class ClickEvent : EventArgs
{
	public int Row;

	public int Col;

	public ClickEvent(int row, int col)
	{
		this.Row = row;
		this.Col = col;
	}
}
