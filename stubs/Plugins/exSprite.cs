// Stand-in for the 2D sprite plug-in (ex2D): only the sprite, font and border members the scripts use; nothing is drawn.
using UnityEngine;

public class exSprite : MonoBehaviour
{
	public Vector2 scale = Vector2.one;
}

public class exSpriteFont : MonoBehaviour
{
	public string text = string.Empty;
	public Color topColor;
	public Color botColor;

	// In characters: width = longest line, height = number of lines.
	public Rect boundingRect { get; private set; }

	public void Commit()
	{
		string[] lines = text.Split('\n');
		int width = 0;
		foreach(string line in lines)
		{
			if(line.Length > width)
			{
				width = line.Length;
			}
		}
		boundingRect = new Rect(0, 0, width, lines.Length);
	}
}

public class exSpriteBorder : MonoBehaviour
{
	public float width;
	public float height;

	// The plug-in rebuilds the border mesh here; there is no mesh to build.
	public void Commit()
	{
	}
}
