/*
 * Holds four inset values filled by LyGames.getSafeInsets; unlike UnityEngine.Rect, it has no
 * position or size.
 */
using UnityEngine;

namespace welvabex
{
    public class Rect
    {
		public float left;
		public float top;
		public float right;
		public float bottom;

		public Rect(float left, float top, float right, float bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}
    }
}
