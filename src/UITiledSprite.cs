using UnityEngine;

/// <summary>
/// A tiled sprite is similar to a sliced sprite, except it repeats the contents of the border multiple times, rather than stretching it.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite (Tiled)")]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Automatically choose the perfect size for the tile sprite.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		if (atlas == null || !isValid) return;

		Texture tex = mainTexture;
		int w = tex.width;
		int h = tex.height;

		// Odd sizes round up to even, then 1 is added, or 2 when half the size is odd: 63 becomes
		// 64 then 65, and 66 becomes 68.
		if ((w & 1) == 1) ++w;
		if ((h & 1) == 1) ++h;

		w += ((w >> 1) & 1) + 1;
		h += ((h >> 1) & 1) + 1;
		// Divided by the atlas pixel size, so a pixelSize of 2 halves the widget size.
		width = Mathf.RoundToInt((float)w / atlas.pixelSize);
		height = Mathf.RoundToInt((float)h / atlas.pixelSize);
	}

	/// <summary>
	/// Tiled texture. Repeats the texture multiple times over an area, rather than just stretching it out.
	/// </summary>

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
	{
		Texture tex = mainTexture;
		// Without a texture nothing is added to the buffers.
		if (tex == null) return;

		Vector2 div;
		// At least 2 per axis. The loops emit width × height quads of four vertices each, so a
		// 100×50 widget adds 5,000 quads.
		div.x = Mathf.Max(2f, width);
		div.y = Mathf.Max(2f, height);

		float x0 = mInnerUV.width / tex.width / div.x;
		float y0 = mInnerUV.height / tex.height / div.y;

		float x1 = mInnerUV.x / tex.width;
		float y1 = mInnerUV.y / tex.height;

		float x2 = x1 + x0;
		float y2 = y1 + y0;

		float u0, u1, v0, v1;
		Vector2 v0v3, v1v2, uv0uv3, uv1uv2;

		for (int x = 0; x < div.x; ++x)
		{
			float fx0 = (float)x / div.x;
			float fx1 = (x + 1f) / div.x;

			for (int y = 0; y < div.y; ++y)
			{
				float fy0 = (float)y / div.y;
				float fy1 = (y + 1f) / div.y;

				v0v3 = Vector2.Lerp(mOuter.min, mOuter.max, new Vector2(fx0, fy0));
				v1v2 = Vector2.Lerp(mOuter.min, mOuter.max, new Vector2(fx1, fy1));

				// Each quad shows the whole inner rect, so the texture repeats once per quad.
				u0 = 0f;
				v0 = 0f;
				u1 = 1f;
				v1 = 1f;

				uv0uv3 = Vector2.Lerp(mInner.min, mInner.max, new Vector2(u0, v0));
				uv1uv2 = Vector2.Lerp(mInner.min, mInner.max, new Vector2(u1, v1));

				verts.Add(new Vector3(v0v3.x, v0v3.y));
				verts.Add(new Vector3(v0v3.x, v1v2.y));
				verts.Add(new Vector3(v1v2.x, v1v2.y));
				verts.Add(new Vector3(v1v2.x, v0v3.y));

				uvs.Add(new Vector2(uv0uv3.x, uv0uv3.y));
				uvs.Add(new Vector2(uv0uv3.x, uv1uv2.y));
				uvs.Add(new Vector2(uv1uv2.x, uv1uv2.y));
				uvs.Add(new Vector2(uv1uv2.x, uv0uv3.y));

				// One colour per vertex, matching the four vertices added above.
				Color32 color = drawingColor;

				cols.Add(color);
				cols.Add(color);
				cols.Add(color);
				cols.Add(color);
			}
		}
	}
}
