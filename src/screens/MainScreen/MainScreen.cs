/*
 * Shows the main menu: a background image under a vertical stack of image buttons whose clicks
 * switch the ScreenManager to other named screens. Each activation builds a fresh GuiManager and
 * fresh buttons, so the menu is rebuilt every time the screen is shown. Update and Draw use gm,
 * which only OnActivateScreen creates, so both depend on the screen having been activated first.
 */
using System;
using PhantomEngine2D.ScreenManager;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PhantomEngine2D.InputManagers;
using halmavs2015.UIControls;
using CLF_win_4test;
using CLF_win_4test.GameLogic;
using CLF_win_4test.UIControls;
using Microsoft.Xna.Framework.Input;
using PhantomEngine2D.GUI;

namespace halmavs2015.screens.MainScreen
{
	internal class MainScreen : Screen
	{
    	/// <summary>
    	/// Vertical margin given to each button, spacing the buttons within the stack.
    	/// </summary>
    	private const int MarginVert = 20;

    	private GuiManager gm;
    	
    	private GraphicsDevice graphicsDevice;
    	
    	private ContentButton button_pvp;
    	private ContentButton button_pve;
    	private ContentButton button_settings;
    	private ContentButton button_about;
    	private ContentButton button_exit;

    	/// <summary>
    	/// Keeps the graphics device for the GuiManager that OnActivateScreen creates.
    	/// </summary>
    	public MainScreen(GraphicsDevice graphicsDevice) : base("MainScreen")
    	{
    		this.graphicsDevice = graphicsDevice;
		}

    	private void button_exit_Click(object sender, EventArgs e)
    	{
    	}

		private void button_about_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("FormAbout");
		}

		private void button_settings_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("FormSettings");
		}
		
		void Button_pve_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("FormDifficultyPvE");
		}
		
		void Button_pvp_Click(object sender, EventArgs e)
		{
			ScreenManager.ActivateScreenByName("FormDifficultyPvP");
		}
		
    	/// <summary>
    	/// Each button gets a normal texture and a pressed texture; the exit button is built and
    	/// added to the stack but hidden.
    	/// </summary>
    	public override bool OnActivateScreen()
    	{
			gm = new GuiManager(graphicsDevice, Commons.ScreenSize);
			
			
			button_pvp = new ContentButton()
    			{
    				NormalDrawable = new TextureDrawable(ContentData.ms_button_pvp),
    				ClickedDrawable = new TextureDrawable(ContentData.ms_button_pvp_down),
    				MarginVert = MarginVert,
    			};
    		button_pvp.Click += Button_pvp_Click;
    		
    		button_pve = new ContentButton()
    			{ 
    				NormalDrawable = new TextureDrawable(ContentData.ms_button_pve),
    				ClickedDrawable = new TextureDrawable(ContentData.ms_button_pve_down),
    				MarginVert = MarginVert,
    			};
    		button_pve.Click += Button_pve_Click;
    		
    		button_settings = new ContentButton()
    			{
    				NormalDrawable = new TextureDrawable(ContentData.ms_button_settings),
    				ClickedDrawable = new TextureDrawable(ContentData.ms_button_settings_down),
    				MarginVert = MarginVert,
    			};
    		button_settings.Click += button_settings_Click;
    		
    		
    		button_about = new ContentButton()
    			{
    				NormalDrawable = new TextureDrawable(ContentData.ms_button_about),
    				ClickedDrawable = new TextureDrawable(ContentData.ms_button_about_down),
    				MarginVert = MarginVert,
    			};
    		button_about.Click += button_about_Click;
    		
    		
    		button_exit = new ContentButton()
    			{
    				NormalDrawable = new TextureDrawable(ContentData.ms_button_exit),
    				ClickedDrawable = new TextureDrawable(ContentData.ms_button_exit_down),
    				MarginVert = MarginVert,
    			};
    		button_exit.Click += button_exit_Click;
    		button_exit.IsVisible = false;
    		
    		// The stack is centred vertically and stretched horizontally; about is added before
    		// settings.
    		var stack = new StackPanel();
    			stack.VAlignment = GuiAlignment.Center;
    			stack.HAlignment = GuiAlignment.Stretch;
    			
    			stack.AddElement(button_pvp);
    			stack.AddElement(button_pve);
    			stack.AddElement(button_about);
    			stack.AddElement(button_settings);
    			stack.AddElement(button_exit);

    		gm.RootElement = stack;
    		
    		
    		return base.OnActivateScreen();
    	}

    	public override void Update(GameTime gameTime)
    	{
    		gm.Update(gameTime);
			
    		base.Update(gameTime);
    	}
    	

    	/// <summary>
    	/// The background is drawn in its own sprite batch first so that the GUI is drawn on top of
    	/// it.
    	/// </summary>
    	public override void Draw(GameTime gameTime)
    	{
			Commons.SpriteBatch.Begin();

			Commons.SpriteBatch.Draw(ContentData.ms_bg, Commons.ScreenSize, Color.White);
			
			Commons.SpriteBatch.End();
			
			gm.Draw(gameTime);
    		
    		base.Draw(gameTime);
		}
	}
}
