// Stand-in for NGUI's widgets, panel and table: nothing is drawn, the values are only held.
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public Vector2 localSize { get { return new Vector2(width, height); } }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public Color effectColor = Color.black;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;

	/// <summary>
	/// There is no atlas to take the sprite's size from, so the size stays as it is.
	/// </summary>
	public void MakePixelPerfect()
	{
	}
}

public class UIPanel : MonoBehaviour
{
	public float alpha = 1f;
	public Vector2 clipOffset;
	[SerializeField]
	Rect _clipRegion = new Rect(0f, 0f, 640f, 1136f);

	public void SetRect(float x, float y, float width, float height)
	{
		_clipRegion = new Rect(x, y, width, height);
	}

	public Vector2 GetViewSize()
	{
		return new Vector2(_clipRegion.width, _clipRegion.height);
	}
}

/// <summary>
/// Lays the children out on a grid in the order of their names.
/// </summary>
public class UITable : MonoBehaviour
{
	public int columns = 4;
	public Vector2 cellSize = new Vector2(120f, 120f);

	public void Reposition()
	{
		Transform[] children = transform.Cast<Transform>().OrderBy(child => child.name, System.StringComparer.Ordinal).ToArray();
		for (int i = 0; i < children.Length; i++)
		{
			children[i].localPosition = new Vector3((i % columns) * cellSize.x, -(i / columns) * cellSize.y, 0f);
		}
	}
}
