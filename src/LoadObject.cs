using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace halmavs2015
{
	/// <summary>
	/// The loading animation: steps through its frames about ten times a second and draws the
	/// current one in its rectangle, in device pixels.
	/// </summary>
	public class LoadObject
	{
		const double FrameMilliseconds = 100;

		Rectangle r;
		Texture2D[] frames;
		int frame;
		double elapsed;

		public LoadObject(int x, int y, Texture2D[] frames, int width, int height)
		{
			r = new Rectangle(x, y, width, height);
			this.frames = frames;
		}

		public void Update(GameTime gameTime)
		{
			elapsed += gameTime.ElapsedGameTime.TotalMilliseconds;
			while (elapsed >= FrameMilliseconds)
			{
				elapsed -= FrameMilliseconds;
				frame = (frame + 1) % frames.Length;
			}
		}

		public void Draw(SpriteBatch sb, GameTime gameTime)
		{
			sb.Draw(frames[frame], r, Color.White);
		}
	}
}
