/*
 * Extension helpers that set a transform's local position or scale from three floats and shrink a
 * sprite to fit a maximum side.
 */
using System;
using UnityEngine;

public static class Extensions
{
	public static void setLocalPosition(this Transform pTransform, float x, float y, float z)
	{
		pTransform.localPosition = new Vector3(x, y, z);
	}

	public static void setLocalScale(this Transform pTransform, float x, float y, float z)
	{
		pTransform.localScale = new Vector3(x, y, z);
	}

	public static void setMaxSize(this SpriteBase pSprite, float pMaxSize)
	{
		float larger = Math.Max(pSprite.width, pSprite.height);
		if (larger > pMaxSize)
		{
			// Both sides scale by pMaxSize / larger, which keeps the aspect ratio: 200x100 with a
			// maximum of 50 gives 50x25. A sprite already within the limit is left alone.
			pSprite.SetSize(pSprite.width * pMaxSize / larger, pSprite.height * pMaxSize / larger);
		}
	}
}
