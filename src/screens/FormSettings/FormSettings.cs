/*
 * Lets the player pick one of three skins (black-and-white, stone or wood) and then return to the
 * game or the main menu. Each choice applies the skin, saves its number 0, 1 or 2 to skin.sav, and
 * rebuilds the GUI so the buttons are created again from the ContentData textures as they stand
 * after the change.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.GUI;
using PhantomEngine2D.ScreenManager;
using PhantomEngine2D.Utils;
using CLF_win_4test.GameLogic;

namespace halmavs2015.screens.FormSettings
{
	class FormSettings : Screen
	{
		const int MarginVert = 20;
		
		GuiManager gm;
		GraphicsDevice graphicsDevice;

		ContentButton button_return;
		ContentButton button_blackWhite;
		ContentButton button_Stone;
		ContentButton button_Wood;
		
		public FormSettings(GraphicsDevice graphicsDevice)
			:base("FormSettings")
		{
			this.graphicsDevice = graphicsDevice;
		}

		public override bool OnActivateScreen()
		{
			// The GUI is built here rather than in the constructor, so each visit starts with
			// freshly created buttons.
			createGui();
			return base.OnActivateScreen();
		}
		private void createGui()
		{
			gm = new GuiManager(graphicsDevice, Commons.ScreenSize);

			button_return = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.pvp_button_return),
				ClickedDrawable = new TextureDrawable(ContentData.pvp_button_return_down),
				MarginVert = MarginVert,
			};
			button_return.Click += new EventHandler(button_return_Click);

			button_blackWhite = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.stng_button_BlackWhite),
				ClickedDrawable = new TextureDrawable(ContentData.stng_button_BlackWhite_down),
				MarginVert = MarginVert,
			};
			button_blackWhite.Click += new EventHandler(button_blackWhite_Click);

			button_Stone = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.stng_button_Stone),
				ClickedDrawable = new TextureDrawable(ContentData.stng_button_Stone_down),
				MarginVert = MarginVert,
			};
			button_Stone.Click += new EventHandler(button_Stone_Click);

			button_Wood = new ContentButton()
			{
				NormalDrawable = new TextureDrawable(ContentData.stng_button_Wood),
				ClickedDrawable = new TextureDrawable(ContentData.stng_button_Wood_down),
				MarginVert = MarginVert,
			};
			button_Wood.Click += new EventHandler(button_Wood_Click);

			StackPanel panel = new StackPanel()
			{
				VAlignment = GuiAlignment.Center,
				HAlignment = GuiAlignment.Stretch,
			};

			panel.AddElement(button_blackWhite);
			panel.AddElement(button_Stone);
			panel.AddElement(button_Wood);
			panel.AddElement(button_return);

			gm.RootElement = panel;
		}

		private void saveskin(int digit)
		{
			string filename = "skin.sav";
			// The old file is removed first, so a previous choice is not left behind.
			if (FileSystemUtils.IsFileExist(filename)) FileSystemUtils.DeleteFile(filename);
			MemoryStream stream = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(stream);
			// BinaryWriter writes the int as four little-endian bytes. Flush pushes them into the
			// stream before it is saved.
			bw.Write(digit);
			bw.Flush();
			FileSystemUtils.Save(stream, filename);
		}

		private void button_blackWhite_Click(object sender, EventArgs e)
		{
			BWSkinData.SetSkin();
			saveskin(0);
			// Rebuilding re-reads the ContentData button textures after SetSkin has run.
			createGui();
		}
		private void button_Stone_Click(object sender, EventArgs e)
		{
			StoneSkinData.SetSkin();
			saveskin(1);
			createGui();
		}
		private void button_Wood_Click(object sender, EventArgs e)
		{
			WoodSkinData.SetSkin();
			saveskin(2);
			createGui();
		}

		private void button_return_Click(object sender, EventArgs e)
		{
			// FormGame checks for FormSettings as its previous screen and rebuilds its board for
			// the new skin. When settings was opened from anywhere else, this goes to the main
			// menu.
			if (ScreenManager.GetPreviousScreenName() == "FormGame")
				ScreenManager.ActivatePreviousScreen();
			else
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
			// The background is drawn in its own batch before the GUI.
			Commons.SpriteBatch.Draw(ContentData.stng_bg, Commons.ScreenSize, Color.White);
			Commons.SpriteBatch.End();

			gm.Draw(gameTime);

			base.Draw(gameTime);
		}
	}
}
