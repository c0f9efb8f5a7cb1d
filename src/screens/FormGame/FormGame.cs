/*
 * Runs the game screen around one static board shared with the other screens, drawing it under the
 * menu, settings, undo and redo buttons. Every board assigned through brd gets a starting snapshot
 * pushed and its move and win events hooked, and each move pushes another snapshot that undo and
 * redo reload into the same board. Leaving with no winner writes the position to a save file, and
 * a win deletes those files and opens the win screen. Returning from settings rebuilds the board
 * from a snapshot of itself.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.ScreenManager;
using PhantomEngine2D.GUI;
using PhantomEngine2D.Utils;
using Microsoft.Xna.Framework;
using System.IO;
using CLF_win_4test.GameLogic;
using CLF_win_4test.UIControls;

namespace halmavs2015.screens.FormGame
{
	class FormGame : Screen
	{
		/// <summary>
		/// This is the backing field. OnActivateScreen writes it directly when rebuilding after a
		/// skin change, so no extra undo snapshot is recorded.
		/// </summary>
		public static UIControls.Board _brd; 
		public static UIControls.Board brd
		{
			get
			{
				return _brd;
			}
			set
			{
				
				_brd = value;
				// The history is capped at five snapshots each time a board is assigned.
				SavedMovesList.MaxHistory = 5;
				// The current position becomes the first undo entry, so undo can return to the
				// state the board had when it was assigned.
				SavedMovesList.AddUndo(_brd.Save());
				_brd.OnMove += new UIControls.Board.SampleEventHandler(brd_OnMove);
				_brd.OnWin += new UIControls.Board.SampleEventHandler(brd_OnWin);
			}
		}

		const int MarginVert = 20;
		const int MarginHoriz = 20;

		GuiManager gm;
		GraphicsDevice graphicsDevice;

		ContentButton button_menu;
		ContentButton button_settings;
		ContentButton button_undo;
		ContentButton button_redo;
		
		public static void brd_OnWin()
		{
			// Both two-player modes share pvp.sav. Any other mode uses pve.sav plus the pve.hl
			// highlight flag, so all of them are cleared once the game is decided.
			if (_brd.CurrentGameMode == UIControls.GameMode.PvP16 || _brd.CurrentGameMode == UIControls.GameMode.PvP9)
				FileSystemUtils.DeleteFile("pvp.sav");
			else
			{
				FileSystemUtils.DeleteFile("pve.sav");
				FileSystemUtils.DeleteFile("pve.hl");
			}
			ScreenManager.ActivateScreenByName("FormWin");
		}

		public static void UndoGame()
		{
			if (!SavedMovesList.CanUndo) return;
			if (SavedMovesList.RedoMoveslist.Count>1)
				Com.Appodeal.Ads.Appodeal.Show(Microsoft.Xna.Framework.Game.Activity, 1);
			// The snapshot is loaded into the existing board, so its size, event handlers and mode
			// stay. The game mode read from the snapshot is not used.
			MemoryStream m = SavedMovesList.GetUndo();
			SaverLoader sl = new SaverLoader();
			List<Counter> white, black; UIControls.GameMode gameMode; UIControls.WhoMove whoMove;
			if (sl.Load(m, out white, out black, out gameMode, out whoMove))
			{
				_brd.load(white, black, whoMove);
			}
		}

		public static void RedoGame()
		{
			if (!SavedMovesList.CanRedo) return;
			MemoryStream m = SavedMovesList.GetRedo();
			SaverLoader sl = new SaverLoader();
			List<Counter> white, black; UIControls.GameMode gameMode; UIControls.WhoMove whoMove;
			if (sl.Load(m, out white, out black, out gameMode, out whoMove))
			{
				_brd.load(white, black, whoMove);
			}
		}

		public static void brd_OnMove()
		{
			if (FormGame._brd != null)
				SavedMovesList.AddUndo(_brd.Save());
		}

		public FormGame(GraphicsDevice graphicsDevice)
			:base("FormGame")
		{
			this.graphicsDevice = graphicsDevice;

			int height = Commons.GraphicsDeviceManager.PreferredBackBufferHeight;
			
			// The board is created in the constructor so brd holds a board before the first
			// Update, Draw or deactivation. This Easy board is replaced when a difficulty screen
			// assigns another.
			brd = new UIControls.Board(new Rectangle(
			(Commons.GraphicsDeviceManager.PreferredBackBufferWidth - 480) / 2,
			(height - 480) / 2,
			480, 480), UIControls.GameMode.Easy);
		}

		public override void OnDeactivateScreen()
		{
			base.OnDeactivateScreen();
			if (brd.CurrentGameMode == UIControls.GameMode.PvP16 || brd.CurrentGameMode == UIControls.GameMode.PvP9)
			{
				// Only an unfinished game is saved. After a win, brd_OnWin has already deleted the
				// file, and this check keeps it from being written back.
				if (brd.whowin == WhoWin.none)
					FileSystemUtils.Save(brd.Save(), "pvp.sav");
			}
			else
			{
				if (brd.whowin == WhoWin.none)
				{
					FileSystemUtils.Save(brd.Save(), "pve.sav");
					MemoryStream mthl = new MemoryStream();
					BinaryWriter bw = new BinaryWriter(mthl);
					// The highlight flag goes to its own file next to the snapshot. The settings
					// rebuild below also copies this flag by hand rather than taking it from the
					// snapshot.
					bw.Write(brd.HighLightPossibleMoves);
					bw.Flush();
					FileSystemUtils.Save(mthl, "pve.hl");
				}
			}
		}

		public override bool OnActivateScreen()
		{
			try
			{
			// Page-tracking failures are swallowed so they cannot stop the screen from opening.
			VelbevanPuzzleAndroid.GoogleServises.GASConnect.Track_App_Page("Game");
			}
			catch (Exception){}

			if (ScreenManager.GetPreviousScreenName() == "FormDifficultyPvP" || ScreenManager.GetPreviousScreenName() == "FormDifficultyPvE")
				Com.Appodeal.Ads.Appodeal.Show(Microsoft.Xna.Framework.Game.Activity, 1);

			// A new Board object is built from a snapshot of the current one after the skin
			// change. It keeps the position, the side to move and the highlight flag.
			if (ScreenManager.GetPreviousScreenName() == "FormSettings") // changed skin
			{
				int height = Commons.ScreenSize.Height;
				int width = Commons.ScreenSize.Width;

				MemoryStream ms = brd.Save();
				bool hl = _brd.HighLightPossibleMoves;

				brd.IsActive = false;

				SaverLoader sl = new SaverLoader();
				List<Counter> white, black; UIControls.GameMode gameMode; UIControls.WhoMove whoMove;
				if (sl.Load(ms, out white, out black, out gameMode, out whoMove))
				{
					_brd = new UIControls.Board(new Rectangle(
					(width - 480) / 2,
					(height - 480) / 2,
					480, 480), gameMode);

					brd.load(white, black, whoMove);
					brd.HighLightPossibleMoves = hl;
					// The handlers are attached by hand because the setter, which would attach
					// them, is bypassed here.
					brd.OnMove += new UIControls.Board.SampleEventHandler(brd_OnMove);
					brd.OnWin += new UIControls.Board.SampleEventHandler(brd_OnWin);
				}
				brd.IsActive = true;
			}

			gm = new GuiManager(graphicsDevice, Commons.ScreenSize);

			button_menu = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.game_button_menu),
				ClickedDrawable = new TextureDrawable(ContentData.game_button_menu_down),
				MarginVert = MarginVert,
				MarginHoriz = MarginHoriz,
				VAlignment = GuiAlignment.Near,
				HAlignment = GuiAlignment.Near,
			};
			button_menu.Click += new EventHandler(button_menu_Click);

			button_settings = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.game_button_setting),
				ClickedDrawable = new TextureDrawable(ContentData.game_button_setting_down),
				MarginVert = MarginVert, 
				MarginHoriz = MarginHoriz,
				VAlignment = GuiAlignment.Near,
				HAlignment = GuiAlignment.Far,
			};
			button_settings.Click += new EventHandler(button_settings_Click);

			button_undo = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.game_button_undo),
				ClickedDrawable = new TextureDrawable(ContentData.game_button_undo_down),
				MarginVert = MarginVert,
				MarginHoriz = MarginHoriz,
				VAlignment = GuiAlignment.Far,
				HAlignment = GuiAlignment.Near,
			};
			button_undo.Click += new EventHandler(button_undo_Click);

			button_redo = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.game_button_redo),
				ClickedDrawable = new TextureDrawable(ContentData.game_button_redo_down),
				MarginVert = MarginVert,
				MarginHoriz = MarginHoriz,
				VAlignment = GuiAlignment.Far,
				HAlignment = GuiAlignment.Far,
			};
			button_redo.Click += new EventHandler(button_redo_Click);

			GuiContainer gc = new GuiContainer()
			{
				VAlignment = GuiAlignment.Stretch,
				HAlignment = GuiAlignment.Stretch,
			};
			gc.AddElement(button_menu);
			gc.AddElement(button_settings);
			gc.AddElement(button_redo);
			gc.AddElement(button_undo);

			gm.RootElement = gc;

			return base.OnActivateScreen();
		}

		private void button_undo_Click(object sender, EventArgs e)
		{
			UndoGame();
		}
		private void button_redo_Click(object sender, EventArgs e)
		{
			RedoGame();
		}

		private void button_settings_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("FormSettings");
		}
		
		private void button_menu_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("MainScreen");
		}

		public override void Update(GameTime gameTime)
		{
			gm.Update(gameTime);
			_brd.Update(gameTime);
			base.Update(gameTime);
		}
		
		public override void Draw(GameTime gameTime)
		{
			Commons.SpriteBatch.Begin();
			Commons.SpriteBatch.Draw(ContentData.game_bg, Commons.ScreenSize, Color.White);
			Commons.SpriteBatch.End();

			// The board is drawn between the background and the GUI, so the corner buttons stay on
			// top of it.
			_brd.Draw(gameTime, Commons.SpriteBatch);

			gm.Draw(gameTime);
			
			base.Draw(gameTime);
		}
	}
}
