/*
 * Bundles one counter's drawing data, its texture and a Rectangle, with its Vector2 board position
 * and colour flag. Being a struct, it is copied by value.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace halmavs2015.UIControls
{
	public struct DrawableCounter
    {
		public Rectangle pos;
		public Texture2D texture;
        public bool IsWhite;
        public Vector2 PosOnBoard;

        /// <summary>
        /// The parameters take the board position before the colour flag, unlike the field order,
        /// so callers pass PosOnB third and white last.
        /// </summary>
        public DrawableCounter(Rectangle r, Texture2D t, Vector2 PosOnB, bool white)
        {
            pos = r;
            texture = t;
            IsWhite = white;
            PosOnBoard = PosOnB;
        }
    }
}
