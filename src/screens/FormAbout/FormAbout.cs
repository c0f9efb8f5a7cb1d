/*
 * Builds a new GuiManager and its single return button each time the screen is activated, taking
 * the button textures from ContentData at that moment, so a skin change shows here on the next
 * visit. Draw paints about_bg stretched over Commons.ScreenSize every frame and then draws the
 * GUI.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.ScreenManager;
using PhantomEngine2D.GUI;
using Microsoft.Xna.Framework;

namespace halmavs2015.screens.FormAbout
{
	/// <summary>
	/// Shows the about page over the whole screen, with one button back to the main screen.
	/// </summary>
	class FormAbout : Screen
	{
		const int MarginVert = 20;

		GuiManager gm;
		GraphicsDevice graphicsDevice;

		ContentButton button_return;

		public FormAbout(GraphicsDevice graphicsDevice)
			:base("FormAbout")
		{
			this.graphicsDevice = graphicsDevice;
		}

		public override bool OnActivateScreen()
		{
			// Replacing the manager and the button on every activation leaves exactly one Click
			// handler on the live button.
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
			// The background gets its own Begin/End pair ahead of gm.Draw, so the button is
			// painted over it.
			Commons.SpriteBatch.Begin();
			Commons.SpriteBatch.Draw(ContentData.about_bg, Commons.ScreenSize, Color.White);
			Commons.SpriteBatch.End();

			gm.Draw(gameTime);

			base.Draw(gameTime);
		}
	}
}
