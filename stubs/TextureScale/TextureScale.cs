// Stand-in for TextureScale: a bilinear resize of a Texture2D in place.
using UnityEngine;

public static class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		int w = tex.width, h = tex.height;
		Color[] src = tex.GetPixels();
		Color[] dst = new Color[newWidth * newHeight];
		float sx = newWidth > 1 ? (w - 1) / (float)(newWidth - 1) : 0;
		float sy = newHeight > 1 ? (h - 1) / (float)(newHeight - 1) : 0;
		for (int y = 0; y < newHeight; y++)
		{
			float fy = y * sy;
			int y0 = (int)fy, y1 = Mathf.Min(y0 + 1, h - 1);
			float ty = fy - y0;
			for (int x = 0; x < newWidth; x++)
			{
				float fx = x * sx;
				int x0 = (int)fx, x1 = Mathf.Min(x0 + 1, w - 1);
				float tx = fx - x0;
				Color top = Color.Lerp(src[y1 * w + x0], src[y1 * w + x1], tx);
				Color bottom = Color.Lerp(src[y0 * w + x0], src[y0 * w + x1], tx);
				dst[y * newWidth + x] = Color.Lerp(bottom, top, ty);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(dst);
		tex.Apply();
	}
}
