/*
 * Lets the player start a two-player game on the small or large board, resume a saved two-player
 * game, or go back to the main menu. Each game button builds a 480 by 480 board centred on the
 * screen, hands it to FormGame through its static brd property, and then switches to the FormGame
 * screen. The GUI is rebuilt on every activation, so the continue button's visibility follows
 * whether pvp.sav exists at that moment.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.GUI;
using PhantomEngine2D.ScreenManager;
using PhantomEngine2D.Utils;
using System.IO;
using CLF_win_4test.GameLogic;

namespace halmavs2015.screens.FormDifficultyPvP
{
	class FormDifficultyPvP : Screen
	{
		const int MarginVert = 20;
		
		GuiManager gm;
		GraphicsDevice graphicsDevice;

		ContentButton button_normal;
		ContentButton button_hard;
		ContentButton button_continue;
		ContentButton button_return;
		
		public FormDifficultyPvP(GraphicsDevice graphicsDevice)
			:base("FormDifficultyPvP")
		{
			this.graphicsDevice = graphicsDevice;
		}

		public override bool OnActivateScreen()
		{
			// A fresh GuiManager on each activation drops the controls from the previous visit,
			// including their click subscriptions.
			gm = new GuiManager(graphicsDevice, Commons.ScreenSize);

			button_normal = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.pvp_button_norm),
				ClickedDrawable = new TextureDrawable(ContentData.pvp_button_norm_down),
				MarginVert = MarginVert,
			};
			button_normal.Click += new EventHandler(Button_normal_Click);

			button_hard = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.pvp_button_hard),
				ClickedDrawable = new TextureDrawable(ContentData.pvp_button_hard_down),
				MarginVert = MarginVert,
			};
			button_hard.Click += new EventHandler(Button_hard_Click);

			button_continue = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.pvp_button_cont),
				ClickedDrawable = new TextureDrawable(ContentData.pvp_button_cont_down),
				MarginVert = MarginVert,
			};
			button_continue.Click += new EventHandler(Button_continue_Click);
			// The button is hidden when no saved two-player game exists, so Button_continue_Click
			// normally runs only when pvp.sav is present.
			button_continue.IsVisible = FileSystemUtils.IsFileExist("pvp.sav");

			button_return = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.pvp_button_return),
				ClickedDrawable = new TextureDrawable(ContentData.pvp_button_return_down),
				MarginVert = MarginVert,
			};
			button_return.Click += new EventHandler(button_return_Click);

			StackPanel panel = new StackPanel()
			{
				VAlignment = GuiAlignment.Center,
				HAlignment = GuiAlignment.Stretch,
			};

			panel.AddElement(button_normal);
			panel.AddElement(button_hard);
			// The return button is added before continue, so the continue button, when shown, is
			// last in the stack.
			panel.AddElement(button_return);
			panel.AddElement(button_continue);

			gm.RootElement = panel;
			return base.OnActivateScreen();
		}

		private void Button_continue_Click(object sender, EventArgs e)
		{
			int height = Commons.ScreenSize.Height;
			int width = Commons.ScreenSize.Width;

			MemoryStream ms = FileSystemUtils.load("pvp.sav");

			SaverLoader sl = new SaverLoader();
			List<Counter> white, black; UIControls.GameMode gameMode; UIControls.WhoMove whoMove;
			// If loading fails, FormGame.brd is left unchanged and the game screen still opens
			// with whatever board it already holds.
			if (sl.Load(ms, out white, out black, out gameMode, out whoMove))
			{
				// The saved pieces are loaded before the board goes through the brd setter, so the
				// first undo entry is the resumed position.
				UIControls.Board board = new UIControls.Board(new Rectangle(
					(width - 480) / 2,
					(height - 480) / 2,
					480, 480), gameMode);

				board.load(white, black, whoMove);
				screens.FormGame.FormGame.brd = board;
			}
			
			ScreenManager.ActivateScreenByName("FormGame");
		}
		private void Button_hard_Click(object sender, EventArgs e)
		{
			int height = Commons.ScreenSize.Height;
			// Centring example: on a 480 by 800 screen the board rectangle is (0, 160, 480, 480).
			// Assigning through brd records the starting position for undo and hooks the move and
			// win handlers.
			screens.FormGame.FormGame.brd = new UIControls.Board(new Rectangle(
				(Commons.ScreenSize.Width - 480) / 2,
				(height - 480) / 2,
				480, 480), UIControls.GameMode.PvP16);
			ScreenManager.ActivateScreenByName("FormGame");
		}
		private void Button_normal_Click(object sender, EventArgs e)
		{
			int height = Commons.ScreenSize.Height;
			// This matches the hard button except that it uses the PvP9 mode.
			screens.FormGame.FormGame.brd = new UIControls.Board(new Rectangle(
				(Commons.ScreenSize.Width - 480) / 2,
				(height - 480) / 2,
				480, 480), UIControls.GameMode.PvP9);
			ScreenManager.ActivateScreenByName("FormGame");
		}

		private void button_return_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("MainScreen");
		}

		public override void Update(GameTime gameTime)
		{
			gm.Update(gameTime);
			base.Update(gameTime);
		}

		public override void Draw(GameTime gameTime)
		{
			Commons.SpriteBatch.Begin();
			// The background fills the whole screen and is drawn in its own batch before the GUI,
			// so the buttons appear on top.
			Commons.SpriteBatch.Draw(ContentData.pvp_bg, Commons.ScreenSize, Color.White);
			Commons.SpriteBatch.End();

			gm.Draw(gameTime);

			base.Draw(gameTime);
		}
	}
}
