using System;

/// <summary>
/// A drag on the tile at Row, Col, with the pointer's screen position X, Y at that moment.
/// </summary>
public class DragEvent : EventArgs
{
	public int Row;

	public int Col;

	public float X;

	public float Y;

	public DragEvent(int row, int col, float x, float y)
	{
		this.Row = row;
		this.Col = col;
		this.X = x;
		this.Y = y;
	}
}
