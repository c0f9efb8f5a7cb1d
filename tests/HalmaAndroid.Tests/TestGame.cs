using System;
using System.IO;
using System.Linq;
using System.Reflection;
using HalmaAndroid;
using Microsoft.Xna.Framework;
using PhantomEngine2D.InputManagers;
using PhantomEngine2D.ScreenManager;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HalmaAndroid.Tests
{
	/// <summary>
	/// One running Game1 for all tests, started in a fresh working directory, where the saves go.
	/// Input is handed to the screens as InputManager would hand it, in virtual pixels.
	/// </summary>
	static class TestGame
	{
		public static readonly Game1 Running;
		public static readonly string FirstScreen;
		public static readonly int LoadingFrames;
		static readonly GameTime Frame = new GameTime(TimeSpan.Zero, TimeSpan.FromMilliseconds(16));

		static TestGame()
		{
			string dir = Path.Combine(Path.GetTempPath(), "halma-tests-" + Guid.NewGuid());
			Directory.CreateDirectory(dir);
			Directory.SetCurrentDirectory(dir);
			Running = new Game1();
			// The platform's run loop runs the work that the loader thread hands the UI thread;
			// RunOneFrame alone does not.
			MethodInfo runQueued = typeof(Game).Assembly.GetType("Microsoft.Xna.Framework.Threading")
				.GetMethod("Run", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			for (int i = 0; i < 2000 && ScreenManager.ActiveScreen == null; i++)
			{
				Running.RunOneFrame();
				runQueued.Invoke(null, null);
				LoadingFrames = i;
			}
			// The loader thread activates the main screen just before it raises its flag.
			Running.RunOneFrame();
			FirstScreen = ScreenManager.ActiveScreen.Name;
		}

		public static string ActiveName
		{
			get { return ScreenManager.ActiveScreen.Name; }
		}

		/// <summary>
		/// Back on the main menu with no saves: Continue is hidden and the stone skin is on.
		/// </summary>
		public static void Reset()
		{
			ScreenManager.ActivateScreenByName("MainScreen");
			foreach (string file in new[] { "pvp.sav", "pve.sav", "pve.hl", "skin.sav" })
				File.Delete(file);
			halmavs2015.StoneSkinData.SetSkin();
		}

		/// <summary>
		/// The game screen's board as its save holds it: the white and black cells and the side to
		/// move, "W" or "B", as one string such as "W 1,6 1,7 | 6,1 B".
		/// </summary>
		public static string Position()
		{
			return Position(halmavs2015.screens.FormGame.FormGame.brd.Save());
		}

		public static string Position(MemoryStream saved)
		{
			new CLF_win_4test.GameLogic.SaverLoader().Load(saved, out var white, out var black, out var mode, out var whoMove);
			return string.Join(" ", white.Select(c => c.PositionOnBoard.X + "," + c.PositionOnBoard.Y).Order()) + " | "
				+ string.Join(" ", black.Select(c => c.PositionOnBoard.X + "," + c.PositionOnBoard.Y).Order()) + " " + whoMove.ToString()[0];
		}

		public static void Update(int frames = 1)
		{
			for (int i = 0; i < frames; i++)
				ScreenManager.Update(Frame);
		}

		/// <summary>
		/// A press and a release at a virtual point, one update each.
		/// </summary>
		public static void Click(int x, int y)
		{
			InputManager.MousePosition = new Point(x, y);
			InputManager.IsMouseDown = InputManager.IsMousePressed = true;
			Update();
			InputManager.IsMouseDown = InputManager.IsMousePressed = false;
			Update();
		}

		/// <summary>
		/// A click on a 1-based board cell of the centred 480x480 board, then updates enough for
		/// any hop animation to end.
		/// </summary>
		public static void ClickCell(int x, int y)
		{
			Click((x - 1) * 60 + 30, 160 + (y - 1) * 60 + 30);
			Update(300);
		}
	}

	public class StartTests
	{
		[Fact]
		public void LoadingAnimationRunsThenMainMenuShows()
		{
			Assert.True(TestGame.LoadingFrames > 0);
			Assert.Equal("MainScreen", TestGame.FirstScreen);
		}
	}
}
