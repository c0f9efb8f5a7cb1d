// Replacement for the PhantomEngine2D library's screen manager, which can't be had: the members
// the game calls, written from its callers.
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PhantomEngine2D.ScreenManager
{
	/// <summary>
	/// One named screen of the game. The manager activates one at a time.
	/// </summary>
	public class Screen
	{
		public string Name { get; private set; }

		public Screen(string name)
		{
			Name = name;
		}

		public virtual bool OnActivateScreen()
		{
			return true;
		}

		public virtual void OnDeactivateScreen()
		{
		}

		public virtual void Update(GameTime gameTime)
		{
		}

		public virtual void Draw(GameTime gameTime)
		{
		}
	}

	/// <summary>
	/// Holds the registered screens by name, the active one and the name of the one before it.
	/// </summary>
	public static class ScreenManager
	{
		static readonly Dictionary<string, Screen> screens = new Dictionary<string, Screen>();
		static string previousScreenName;

		public static Screen ActiveScreen { get; private set; }

		public static void AddScreen(Screen screen)
		{
			screens[screen.Name] = screen;
		}

		public static void Initialize()
		{
		}

		/// <summary>
		/// Deactivates the active screen, remembers its name as the previous one and activates
		/// the named screen.
		/// </summary>
		public static void ActivateScreenByName(string name)
		{
			Screen next = screens[name];
			if (ActiveScreen != null)
			{
				ActiveScreen.OnDeactivateScreen();
				previousScreenName = ActiveScreen.Name;
			}
			ActiveScreen = next;
			next.OnActivateScreen();
		}

		public static void ActivatePreviousScreen()
		{
			ActivateScreenByName(previousScreenName);
		}

		public static string GetPreviousScreenName()
		{
			return previousScreenName;
		}

		public static void Update(GameTime gameTime)
		{
			if (ActiveScreen != null)
				ActiveScreen.Update(gameTime);
		}

		public static void Draw(GameTime gameTime)
		{
			if (ActiveScreen != null)
				ActiveScreen.Draw(gameTime);
		}
	}
}
