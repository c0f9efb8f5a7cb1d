using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace CLF_win_4test.UIControls
{
	/// <summary>
	/// An animation on a strip of square frames side by side, stepped every given number of
	/// milliseconds.
	/// </summary>
	public class AnimatedSprite
	{
		Texture2D texture;
		int frameMilliseconds;
		int frame;
		double elapsed;

		public AnimatedSprite(Texture2D texture, int frameMilliseconds)
		{
			this.texture = texture;
			this.frameMilliseconds = frameMilliseconds;
		}

		public void Update(GameTime gameTime)
		{
			elapsed += gameTime.ElapsedGameTime.TotalMilliseconds;
			while (elapsed >= frameMilliseconds)
			{
				elapsed -= frameMilliseconds;
				frame = (frame + 1) % (texture.Width / texture.Height);
			}
		}

		public void Draw(SpriteBatch sb, Rectangle rect)
		{
			sb.Draw(texture, rect, new Rectangle(frame * texture.Height, 0, texture.Height, texture.Height), Color.White);
		}
	}
}
