// Stand-in for 2D Toolkit (tk2d) sprites and text: tk2dBaseSprite, tk2dSprite, tk2dSlicedSprite, tk2dSpriteFromTexture, tk2dTextMesh, tk2dFontData.
// There are no sprite collections: a sprite is a name kept as a string.
using System.Text;
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	public enum Anchor
	{
		MiddleCenter
	}

	[SerializeField]
	private Color spriteColor = Color.white;
	[SerializeField]
	private string spriteName = "";

	public Color color
	{
		get { return spriteColor; }
		set { spriteColor = value; }
	}

	public bool FlipX;

	public void SetSprite(string name)
	{
		spriteName = name;
	}

	public tk2dSpriteDefinition GetCurrentSpriteDef()
	{
		return new tk2dSpriteDefinition { name = spriteName };
	}
}

public class tk2dSpriteDefinition
{
	public string name;
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	public Vector2 dimensions = new Vector2(100, 100);
}

public class tk2dSpriteCollectionSize
{
	public float pixelsPerMeter = 1;
}

// Builds a sprite from a texture: the renderer gets the texture's size divided by pixelsPerMeter, centred.
[RequireComponent(typeof(tk2dSprite))]
public class tk2dSpriteFromTexture : MonoBehaviour
{
	public Texture texture;
	public tk2dBaseSprite.Anchor anchor = tk2dBaseSprite.Anchor.MiddleCenter;
	public tk2dSpriteCollectionSize spriteCollectionSize = new tk2dSpriteCollectionSize();

	public void ForceBuild()
	{
		Vector3 size = Vector3.zero;
		if (texture != null)
		{
			size = new Vector3(texture.width / spriteCollectionSize.pixelsPerMeter, texture.height / spriteCollectionSize.pixelsPerMeter, 0);
		}
		GetComponent<Renderer>().localBounds = new Bounds(Vector3.zero, size);
	}
}

public class tk2dFontData : MonoBehaviour
{
}

// Text without a font atlas: every character is CharWidth wide and every line LineHeight high, before scale.
public class tk2dTextMesh : MonoBehaviour
{
	private const float CharWidth = 25;
	private const float LineHeight = 50;

	public string text = "";
	public Color color = Color.white;
	public Vector3 scale = Vector3.one;
	// HideInInspector: the engine leaves it unset rather than making a font object (there are no font assets).
	[HideInInspector]
	public tk2dFontData font;
	public int wordWrapWidth;

	// No mesh to rebuild: text, colour and scale count from the moment they are set.
	public void Commit()
	{
	}

	// Breaks lines between words so no line is wider than wordWrapWidth (0 = no wrapping).
	public string FormatText(string s)
	{
		if (s == null)
		{
			return "";
		}
		if (wordWrapWidth <= 0)
		{
			return s;
		}
		int maxChars = Mathf.Max(1, (int)(wordWrapWidth / CharWidth));
		StringBuilder sb = new StringBuilder();
		string[] lines = s.Split('\n');
		for (int i = 0; i < lines.Length; i++)
		{
			if (i > 0)
			{
				sb.Append('\n');
			}
			int len = 0;
			string[] words = lines[i].Split(' ');
			for (int w = 0; w < words.Length; w++)
			{
				if (w > 0)
				{
					if (len > 0 && len + 1 + words[w].Length > maxChars)
					{
						sb.Append('\n');
						len = 0;
					}
					else
					{
						sb.Append(' ');
						len++;
					}
				}
				sb.Append(words[w]);
				len += words[w].Length;
			}
		}
		return sb.ToString();
	}

	// Bounds of the wrapped string, anchored at its upper left corner.
	public Bounds GetEstimatedMeshBoundsForString(string s)
	{
		if (string.IsNullOrEmpty(s))
		{
			return new Bounds(Vector3.zero, Vector3.zero);
		}
		string[] lines = FormatText(s).Split('\n');
		int longest = 0;
		foreach (string line in lines)
		{
			longest = Mathf.Max(longest, line.Length);
		}
		float w = longest * CharWidth * Mathf.Abs(scale.x);
		float h = lines.Length * LineHeight * Mathf.Abs(scale.y);
		return new Bounds(new Vector3(w / 2, -h / 2, 0), new Vector3(w, h, 0));
	}
}
