/*
 * Pairs a square's Rectangle and texture with its Vector2 board position in a value-type struct.
 * Unlike a counter, it has no colour flag.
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
	struct Square
	{
		public Rectangle pos;
		public Texture2D texture;
        public Vector2 PosOnBoard;

        /// <summary>
        /// The parameter shares its name with the field, so this.PosOnBoard is needed to write to
        /// the field rather than back to the parameter.
        /// </summary>
        public Square(Rectangle r, Texture2D t, Vector2 PosOnBoard)
        {
            pos = r;
            this.PosOnBoard = PosOnBoard;
            texture = t;
        }
	}
}
