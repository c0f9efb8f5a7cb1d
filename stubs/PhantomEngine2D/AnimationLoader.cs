// Replacement for the PhantomEngine2D library's animation loader, which can't be had: the member
// the game calls, written from its caller.
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace PhantomEngine2D.Helpers
{
	public static class AnimationLoader
	{
		/// <summary>
		/// Loads the frames prefix + "0" to prefix + (count - 1).
		/// </summary>
		public static Texture2D[] Load(ContentManager content, string prefix, int count)
		{
			Texture2D[] frames = new Texture2D[count];
			for (int i = 0; i < count; i++)
				frames[i] = content.Load<Texture2D>(prefix + i);
			return frames;
		}
	}
}
