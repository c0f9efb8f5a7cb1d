using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace halmavs2015
{
	/// <summary>
	/// Carries the game, its content, device and shared sprite batch to the screens. Game1 fills it
	/// in Initialize and ResetViewport.
	/// </summary>
	public static class Commons
	{
		public static Game Game;
		public static ContentManager Content;
		public static GraphicsDevice GraphicsDevice;
		public static SpriteBatch SpriteBatch;
		public static GraphicsDeviceManager GraphicsDeviceManager;
		/// <summary>
		/// The 480x800 virtual screen every screen lays itself out in.
		/// </summary>
		public static Rectangle ScreenSize;
	}
}
