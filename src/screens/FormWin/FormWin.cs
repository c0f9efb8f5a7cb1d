/*
 * Shows the result after a game: a background, a banner chosen from the winner and the game mode,
 * and a return button that leads to the main menu. The banner is picked from FormGame.brd on each
 * activation.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.ScreenManager;
using PhantomEngine2D.GUI;
using Microsoft.Xna.Framework;

namespace halmavs2015.screens.FormWin
{
	class FormWin : Screen
	{
		const int MarginVert = 140;

		GuiManager gm;
		GraphicsDevice graphicsDevice;

		ContentButton button_return;
		Texture2D wintext;

		Rectangle r = new Rectangle(0,430,480,154);

		public FormWin(GraphicsDevice graphicsDevice)
			:base("FormWin")
		{
			this.graphicsDevice = graphicsDevice;
			// Any whowin value other than white or black keeps the banner already held, which is
			// white's on the first visit.
			wintext = ContentData.whitewon;
		}

		public override bool OnActivateScreen()
		{
			try
			{
			VelbevanPuzzleAndroid.GoogleServises.GASConnect.Track_App_Page("Win");
			}
			catch (Exception){}
			UIControls.GameMode gm_gamemode = screens.FormGame.FormGame.brd.CurrentGameMode;
			CLF_win_4test.GameLogic.WhoWin ww = screens.FormGame.FormGame.brd.whowin;
			if (ww == CLF_win_4test.GameLogic.WhoWin.white) wintext = ContentData.whitewon;
			if (ww == CLF_win_4test.GameLogic.WhoWin.black)
			{
				// A black win shows a different banner in the two-player modes than in the other
				// modes.
				if (gm_gamemode == UIControls.GameMode.PvP16 || gm_gamemode == UIControls.GameMode.PvP9)
					wintext = ContentData.blackwon;
				else
					wintext = ContentData.blackwon2;
			}



			gm = new GuiManager(graphicsDevice, Commons.ScreenSize);

			button_return = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.pvp_button_return),
				ClickedDrawable = new TextureDrawable(ContentData.pvp_button_return_down),
				MarginVert = MarginVert,
			};
			button_return.Click += new EventHandler(button_return_Click);

			StackPanel panel = new StackPanel()
			{
				VAlignment = GuiAlignment.Far,
				HAlignment = GuiAlignment.Stretch,
			};

			panel.AddElement(button_return);
			gm.RootElement = panel;
			return base.OnActivateScreen();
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
			Commons.SpriteBatch.Draw(ContentData.winform_bg, Commons.ScreenSize, Color.White);
			// The banner is drawn into the fixed rectangle r in the same batch as the background,
			// so it sits over it. r does not scale with the screen size.
			Commons.SpriteBatch.Draw(wintext, r, Color.White);
			Commons.SpriteBatch.End();

			gm.Draw(gameTime);

			base.Draw(gameTime);
		}
	}
}
