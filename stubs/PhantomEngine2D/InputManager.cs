// Replacement for the PhantomEngine2D library's input manager, which can't be had: the members
// the game calls, written from its callers.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace PhantomEngine2D.InputManagers
{
	/// <summary>
	/// Reads the mouse once an update and maps it into the 480x800 virtual screen, the inverse of
	/// how Game1 draws the virtual screen onto the device.
	/// </summary>
	public static class InputManager
	{
		public static int shiftx, shifty;
		public static double resize = 1.0;

		/// <summary>
		/// True only in the update in which the left button went down.
		/// </summary>
		public static bool IsMouseDown;
		/// <summary>
		/// True while the left button is held.
		/// </summary>
		public static bool IsMousePressed;
		public static Point MousePosition;

		public static void Initialize()
		{
			IsMouseDown = false;
			IsMousePressed = false;
		}

		public static void Update(GameTime gameTime)
		{
			MouseState state = Mouse.GetState();
			bool pressed = state.LeftButton == ButtonState.Pressed;
			IsMouseDown = pressed && !IsMousePressed;
			IsMousePressed = pressed;
			MousePosition = new Point((int)((state.X - shiftx) * resize), (int)((state.Y - shifty) * resize));
		}
	}
}
