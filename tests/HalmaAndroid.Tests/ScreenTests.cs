/*
 * Clicks through the running game's menus at fixed virtual-screen points and checks the active
 * screen, the board as Position writes it, the save files in the working directory and the skin in
 * ContentData. The game, FormGame.brd and the files are shared, so each test starts with Reset and
 * its steps must run in the order written. Every coordinate is tied to the current layout; moving
 * a button breaks the tests that click it.
 */
using System.IO;
using System.Reflection;
using halmavs2015;
using halmavs2015.screens.FormGame;
using halmavs2015.screens.FormWin;
using halmavs2015.UIControls;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.ScreenManager;
using Xunit;
using static HalmaAndroid.Tests.TestGame;

namespace HalmaAndroid.Tests
{
	/// <summary>
	/// The jobs, clicked through the running game's screens at their virtual-screen places.
	/// </summary>
	public class ScreenTests
	{
		/// <summary>
		/// The new nine-counter game as Position writes it: white on columns 1-3 of rows 6-8, black
		/// on columns 6-8 of rows 1-3, white to move.
		/// </summary>
		const string NewPvP9 = "1,6 1,7 1,8 2,6 2,7 2,8 3,6 3,7 3,8 | 6,1 6,2 6,3 7,1 7,2 7,3 8,1 8,2 8,3 W";

		[Fact]
		public void MainMenuButtonsOpenTheirScreens()
		{
			Reset();
			// The main-menu buttons sit at x 240, 140 virtual pixels apart from y 190.
			foreach (var (y, screen) in new[] { (190, "FormDifficultyPvP"), (330, "FormDifficultyPvE"), (470, "FormAbout"), (610, "FormSettings") })
			{
				ScreenManager.ActivateScreenByName("MainScreen");
				Click(240, y);
				Assert.Equal(screen, ActiveName);
			}
		}

		[Fact]
		public void AboutOpensAndReturns()
		{
			Reset();
			Click(240, 470);
			Assert.Equal("FormAbout", ActiveName);
			Click(240, 745);
			Assert.Equal("MainScreen", ActiveName);
		}

		[Fact]
		public void PvPDifficultyStartsNineAndSixteenCounterGames()
		{
			Reset();
			Click(240, 190);
			// Without pvp.sav Continue is hidden and takes no room.
			Click(240, 290);
			Assert.Equal("FormGame", ActiveName);
			Assert.Equal(NewPvP9, Position());
			Reset();
			Click(240, 190);
			Click(240, 400);
			Assert.Equal(GameMode.PvP16, FormGame.brd.CurrentGameMode);
			Assert.StartsWith("1,5 1,6 1,7 1,8 2,5", Position());
			Reset();
			Click(240, 190);
			// With Continue hidden the PvP buttons are 110 apart: nine counters at 290, sixteen at
			// 400, back at 510.
			Click(240, 510);
			Assert.Equal("MainScreen", ActiveName);
		}

		[Fact]
		public void PvEDifficultyStartsEachLevel()
		{
			// Easy, Normal and Hard sit 110 apart from 235, with back at 565.
			foreach (var (y, mode) in new[] { (235, GameMode.Easy), (345, GameMode.Normal), (455, GameMode.Hard) })
			{
				Reset();
				Click(240, 330);
				Click(240, y);
				Assert.Equal("FormGame", ActiveName);
				Assert.Equal(mode, FormGame.brd.CurrentGameMode);
			}
			Reset();
			Click(240, 330);
			Click(240, 565);
			Assert.Equal("MainScreen", ActiveName);
		}

		[Fact]
		public void MovesPassTheTurnAndTheComputerAnswers()
		{
			Reset();
			Click(240, 190);
			Click(240, 290);
			ClickCell(3, 6);
			ClickCell(4, 5);
			Assert.Equal(NewPvP9.Replace("3,6 3,7 3,8", "3,7 3,8 4,5").Replace(" W", " B"), Position());
			// A white counter can't move on black's turn; a black one can.
			ClickCell(4, 5);
			ClickCell(5, 4);
			Assert.EndsWith(" B", Position());
			ClickCell(6, 3);
			ClickCell(5, 4);
			// Black's move hands the turn back, so the string ends in W again.
			Assert.Equal(NewPvP9.Replace("3,6 3,7 3,8", "3,7 3,8 4,5").Replace("6,1 6,2 6,3", "5,4 6,1 6,2"), Position());

			Reset();
			Click(240, 330);
			Click(240, 345);
			ClickCell(3, 6);
			ClickCell(4, 5);
			// ClickCell's 300 updates give the Normal computer time to answer, so black's counters
			// have left their starting set and white is to move.
			string answered = Position();
			Assert.StartsWith("1,6 1,7 1,8 2,6 2,7 2,8 3,7 3,8 4,5 | ", answered);
			Assert.DoesNotContain("6,1 6,2 6,3 7,1 7,2 7,3 8,1 8,2 8,3", answered);
			Assert.EndsWith(" W", answered);
		}

		[Fact]
		public void UndoRedoMenuAndSettingsFromTheGame()
		{
			Reset();
			Click(240, 190);
			Click(240, 290);
			ClickCell(3, 6);
			ClickCell(4, 5);
			string first = Position();
			ClickCell(6, 3);
			ClickCell(5, 4);
			string second = Position();
			// (70,730) is undo and (410,730) redo: two undos reach the new game, two redos return
			// to the second position.
			Click(70, 730);
			Assert.Equal(first, Position());
			Click(70, 730);
			Assert.Equal(NewPvP9, Position());
			Click(410, 730);
			Click(410, 730);
			Assert.Equal(second, Position());

			// Settings, Wood, Return: the same game on a board rebuilt in the new skin.
			Board before = FormGame.brd;
			Click(410, 70);
			Assert.Equal("FormSettings", ActiveName);
			// Settings opens at (410,70) on the game screen; Wood is at 485 and Return at 610.
			Click(240, 485);
			Click(240, 610);
			Assert.Equal("FormGame", ActiveName);
			Assert.NotSame(before, FormGame.brd);
			Assert.Equal(second, Position());
			Assert.Same(WoodSkinData.whitecounter, ContentData.whitecounter);

			Click(70, 70);
			Assert.Equal("MainScreen", ActiveName);
			// Going to the menu at (70,70) has written the game to pvp.sav, read here from disk.
			Assert.Equal(second, Position(new MemoryStream(File.ReadAllBytes("pvp.sav"))));

			// Undo while black's winning hop still runs: the game is no longer won, and the undone
			// position can be played at once.
			Board board = new Board(new Rectangle(0, 160, 480, 480), GameMode.PvP9);
			board.load(GameLogicTests.At(6, 1, 7, 1, 8, 1, 6, 2, 7, 2, 8, 2, 6, 3, 7, 3, 7, 4),
				GameLogicTests.At(1, 6, 2, 6, 1, 7, 2, 7, 3, 7, 1, 8, 2, 8, 3, 8, 4, 5), WhoMove.Black);
			FormGame.brd = board;
			ScreenManager.ActivateScreenByName("FormGame");
			string nearWin = Position();
			ClickCell(4, 5);
			// Unlike ClickCell this plain click on (3,6) runs no extra updates, so the undo comes
			// while the winning hop is still animating.
			Click(150, 490);
			Click(70, 730);
			Assert.Equal(nearWin, Position());
			Assert.Equal(CLF_win_4test.GameLogic.WhoWin.none, FormGame.brd.whowin);
			ClickCell(4, 5);
			ClickCell(4, 4);
			Assert.Equal(nearWin.Replace("4,5 B", "4,4 W"), Position());
		}

		[Fact]
		public void ContinueResumesPvPAndUndoGoesBackToTheResumedPosition()
		{
			Reset();
			Click(240, 190);
			Click(240, 290);
			ClickCell(3, 6);
			ClickCell(4, 5);
			string resumed = Position();
			Click(70, 70);
			// A different board in memory shows that Continue takes its position from pvp.sav, not
			// from FormGame.brd; with that save present Continue is at 565.
			FormGame.brd = new Board(new Rectangle(0, 160, 480, 480), GameMode.PvP16);
			Click(240, 190);
			Click(240, 565);
			Assert.Equal(resumed, Position());
			ClickCell(6, 3);
			ClickCell(5, 4);
			Click(70, 730);
			Assert.Equal(resumed, Position());
		}

		[Fact]
		public void ContinueResumesPvEWithItsHighlightSettingAndUndoHistory()
		{
			Reset();
			Click(240, 330);
			Click(240, 455);
			ClickCell(3, 6);
			ClickCell(4, 5);
			string resumed = Position();
			// Switched off before leaving so the test can see the setting come back with the
			// resumed game; the PvE Continue sits at 620.
			FormGame.brd.HighLightPossibleMoves = false;
			Click(70, 70);
			FormGame.brd = new Board(new Rectangle(0, 160, 480, 480), GameMode.PvP9);
			Click(240, 330);
			Click(240, 620);
			Assert.Equal(GameMode.Hard, FormGame.brd.CurrentGameMode);
			Assert.Equal(resumed, Position());
			Assert.False(FormGame.brd.HighLightPossibleMoves);
			ClickCell(2, 6);
			ClickCell(3, 5);
			Click(70, 730);
			Assert.Equal(resumed, Position());
		}

		[Fact]
		public void WinShowsTheWinnerDeletesTheSaveAndReturns()
		{
			foreach (var (mode, winner) in new[] { (GameMode.PvP9, "blackwon"), (GameMode.Normal, "whitewon") })
			{
				Reset();
				// A one-byte file is written under the mode's save name so the test can see the
				// win remove it.
				File.WriteAllBytes(mode == GameMode.PvP9 ? "pvp.sav" : "pve.sav", new byte[1]);
				Board board = new Board(new Rectangle(0, 160, 480, 480), mode);
				// White one step from home in the computer game; black one step from home in PvP.
				board.load(GameLogicTests.At(6, 1, 7, 1, 8, 1, 6, 2, 7, 2, 8, 2, 6, 3, 7, 3, 7, 4),
					GameLogicTests.At(1, 6, 2, 6, 1, 7, 2, 7, 3, 7, 1, 8, 2, 8, 3, 8, 4, 5),
					mode == GameMode.PvP9 ? WhoMove.Black : WhoMove.White);
				FormGame.brd = board;
				ScreenManager.ActivateScreenByName("FormGame");
				// PvP: black hops (4,5) to (3,6); Normal: white steps (7,4) to (8,3); either move
				// completes the mover's camp.
				ClickCell(mode == GameMode.PvP9 ? 4 : 7, mode == GameMode.PvP9 ? 5 : 4);
				ClickCell(mode == GameMode.PvP9 ? 3 : 8, mode == GameMode.PvP9 ? 6 : 3);
				Assert.Equal("FormWin", ActiveName);
				// The winner picture is the private wintext field, read by reflection and compared
				// by reference with the ContentData field named blackwon or whitewon.
				Texture2D picture = (Texture2D)typeof(FormWin).GetField("wintext", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ScreenManager.ActiveScreen);
				Assert.Same(typeof(ContentData).GetField(winner).GetValue(null), picture);
				Assert.False(File.Exists("pvp.sav") || File.Exists("pve.sav"));
				Click(240, 625);
				Assert.Equal("MainScreen", ActiveName);
			}
		}

		[Fact]
		public void SkinIsAppliedSavedAndAppliedAgainAtStart()
		{
			Reset();
			Click(240, 610);
			// From the main menu, settings is at 610; BW is at 205 and Wood at 485.
			Click(240, 205);
			Assert.Same(BWSkinData.ms_bg, ContentData.ms_bg);
			Assert.Same(BWSkinData.stng_button_Wood, ContentData.stng_button_Wood);
			Click(240, 485);
			Assert.Same(WoodSkinData.ms_bg, ContentData.ms_bg);
			Click(240, 610);
			Assert.Equal("MainScreen", ActiveName);
			StoneSkinData.SetSkin();
			// Stone is set in memory, then Game1's private SetSkin runs on the live game and must
			// bring back Wood, the skin just saved.
			typeof(Game1).GetMethod("SetSkin", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Running, null);
			Assert.Same(WoodSkinData.whitecounter, ContentData.whitecounter);
		}
	}
}
