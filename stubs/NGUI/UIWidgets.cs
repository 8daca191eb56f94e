// Stand-in for the NGUI widgets the scripts use: labels, sprites, sprite animations, sliders, grids and buttons.
// Nothing is drawn: each widget keeps the values the scripts set, and the host prints them.
using System;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

// There is no atlas to flip frames of: the animation keeps its settings only.
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public string namePrefix = "";
	public bool loop = true;

	public void Reset()
	{
	}
}

public class UISlider : MonoBehaviour
{
	float value = 1f;

	public float sliderValue
	{
		get { return value; }
		set { this.value = Math.Clamp(value, 0f, 1f); }
	}
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

// On its next Update after repositionNow is set, lays its children out in a column in name order.
public class UIGrid : MonoBehaviour
{
	public float cellHeight = 100f;
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow)
		{
			return;
		}
		repositionNow = false;
		Transform[] rows = Enumerable.Range(0, transform.childCount).Select(i => transform.GetChild(i))
			.OrderBy(t => t.gameObject.name, StringComparer.Ordinal).ToArray();
		for (int i = 0; i < rows.Length; i++)
		{
			rows[i].localPosition = new Vector3(0f, -i * cellHeight, rows[i].localPosition.z);
		}
	}
}
