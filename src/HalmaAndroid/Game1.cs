/*
 * Starts a Halma game for Android on MonoGame. It asks for an 800x480 landscape full-screen device
 * and publishes the game, content manager, device and a shared sprite batch through the static
 * Commons class. It then starts a thread that loads textures and sounds for three skins, applies
 * the saved skin and registers seven screens. Until that thread sets _isDataLoaded, Update and
 * Draw only run a centred loading animation; after that they drive InputManager and ScreenManager.
 * Screens draw into a 480x800 portrait render target, which Draw scales into the largest centred
 * rectangle of that aspect that fits the back buffer; ResetViewport gives InputManager the
 * matching offset and scale.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.Threading;
using PhantomEngine2D.Helpers;
using PhantomEngine2D.ScreenManager;
using halmavs2015;
using halmavs2015.screens.MainScreen;
using halmavs2015.screens.FormDifficultyPvP;
using halmavs2015.screens.FormDifficultyPvE;
using halmavs2015.screens.FormGame;
using System.IO;
using PhantomEngine2D.InputManagers;
using PhantomEngine2D.Utils;
using halmavs2015.screens.FormSettings;
using halmavs2015.screens.FormAbout;
using halmavs2015.screens.FormWin;


namespace HalmaAndroid
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Game
    {
        /// <summary>
        /// Created in the constructor and handed to Commons in Initialize. Its preferred
        /// back-buffer sizes are what LoadContent and ResetViewport treat as the device screen
        /// size.
        /// </summary>
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Written once by the loader thread when loading is finished. Update and Draw read it to
        /// choose between the loading animation and the screens. It is volatile, so a game loop
        /// that sees it true also sees the screens and skin written before it.
        /// </summary>
        volatile bool _isDataLoaded;
        /// <summary>
        /// Holds the loader thread started at the end of LoadContent. The lambda it runs is the
        /// only code here that sets _isDataLoaded.
        /// </summary>
        Thread LoadDataThread;
        /// <summary>
        /// Built in LoadContent from frames loaded on the game thread. Update and Draw use it only
        /// while _isDataLoaded is false.
        /// </summary>
        halmavs2015.LoadObject loadAnimation;


        /// <summary>
        /// Back-buffer height and width as ResetViewport reads them from the preferred sizes, so
        /// 480 and 800 with the constructor's settings.
        /// </summary>
        int realscreenheight, realscreenwidth;
        /// <summary>
        /// Rectangle on the back buffer that Draw stretches the render target into. ResetViewport
        /// gives it the 480:800 aspect and centres it.
        /// </summary>
        Rectangle virtualscreen;

        /// <summary>
        /// Only records device preferences; Initialize reads graphics.GraphicsDevice once the
        /// device exists.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // Every content path loaded below, such as brd\brd or sounds\tick, is relative to this
            // folder.
            Content.RootDirectory = "Content";
            graphics.IsFullScreen = true;
            // The back buffer is landscape 800x480 while the game's virtual screen is portrait
            // 480x800. ResetViewport letterboxes one into the other.
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 480;
            // Only the two landscape orientations are allowed, so the device may flip between them
            // but keeps width greater than height.
            graphics.SupportedOrientations = DisplayOrientation.LandscapeLeft |
                                             DisplayOrientation.LandscapeRight;

            
        }

        /// <summary>
        /// Each frame after loading, the screens draw into this target, and its contents are then
        /// stretched into virtualscreen on the back buffer.
        /// </summary>
        RenderTarget2D rt;

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // The loader thread and Draw read these static Commons fields, so they must be set
            // before base.Initialize, which in MonoGame goes on to call LoadContent.
            Commons.Game = this;

            Commons.Content = Content;
            Commons.GraphicsDevice = graphics.GraphicsDevice;
            // Draw uses this batch both for the loading animation and for the scaled render
            // target.
            Commons.SpriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            Commons.GraphicsDeviceManager = graphics;
            // ResetViewport later writes shiftx, shifty and resize on this same InputManager.
            InputManager.Initialize();
            
            // Must stay last, because LoadContent runs from here and depends on everything
            // assigned above.
            base.Initialize();

        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Runs before the render target is created, because it assigns Commons.ScreenSize,
            // which sets the target's size.
            ResetViewport();
            // This 480x800 target is the virtual screen every screen draws into. Its size is
            // Commons.ScreenSize, and the 480/800 constants in ResetViewport must match it.
            rt = new RenderTarget2D(graphics.GraphicsDevice, Commons.ScreenSize.Width, Commons.ScreenSize.Height, false, SurfaceFormat.Color, DepthFormat.None, 0, RenderTargetUsage.PlatformContents);
            // The loading frames load on the game thread before the loader starts, so
            // loadAnimation has textures from the first Draw.
            ContentData.LoadingData_Tex =
    PhantomEngine2D.Helpers.AnimationLoader.Load(halmavs2015.Commons.Content, "LoadAnimation\\upload_", 10);

            // Centres a square animation on the back buffer, not in the virtual screen, because
            // Draw renders it without the render target. For 800x480: size = 480 / 4 = 120, shiftX
            // = 400 - 60 = 340 and shiftY = 240 - 60 = 180.
            int shiftY, shiftX;
            int screenheight = graphics.PreferredBackBufferHeight;
            int screenwidth = graphics.PreferredBackBufferWidth;
            // Starts with a quarter of the width and switches to a quarter of the height when the
            // screen is wider than tall. The side therefore always comes from the shorter
            // dimension.
            int size = screenwidth / 4;
            if (screenwidth > screenheight)
                size = screenheight / 4;
            shiftX = screenwidth / 2 - size / 2;
            shiftY = screenheight / 2 - size / 2;

            loadAnimation = new halmavs2015.LoadObject(shiftX, shiftY, ContentData.LoadingData_Tex, size, size);
            // Loads everything else while the game loop keeps updating and drawing the animation.
            // Steps run in a fixed order: shared assets, the three skin sets, the skin choice,
            // screen registration, screen activation and initialization, and only then the flag
            // that switches Update and Draw over.
            LoadDataThread = new Thread(() =>
                                            {
                                                // Assets shared by every skin: the board highlight
                                                // textures, the two sound effects and the win
                                                // images.
                                                ContentData.greenanimation = Content.Load<Texture2D>(@"brd\greenanimation");
                                                ContentData.redhightlight = Content.Load<Texture2D>(@"brd\redhightlight");
                                                ContentData.tick = Content.Load<SoundEffect>(@"sounds\tick");
                                                ContentData.tack = Content.Load<SoundEffect>(@"sounds\tack");

                                                ContentData.whitewon = Content.Load<Texture2D>(@"bw\form\Win\whitewon");
                                                ContentData.blackwon = Content.Load<Texture2D>(@"bw\form\Win\blackwon");
                                                ContentData.blackwon2 = Content.Load<Texture2D>(@"bw\form\Win\blackwon2");

                                                // Wood skin set. All three skin blocks fill the same
                                                // field names in WoodSkinData, StoneSkinData and
                                                // BWSkinData from parallel folder layouts.
                                                WoodSkinData.boardframe = Content.Load<Texture2D>(@"brd\woodskin\brd");
                                                WoodSkinData.whitecounter = Content.Load<Texture2D>(@"brd\woodskin\cw");
                                                WoodSkinData.blackcounter = Content.Load<Texture2D>(@"brd\woodskin\cb");
                                                WoodSkinData.ms_bg = Content.Load<Texture2D>(@"woodskin\form\main\Form");
                                                WoodSkinData.ms_button_pvp = Content.Load<Texture2D>(@"woodskin\form\main\buttonPlayerVsPlayer");
                                                WoodSkinData.ms_button_pvp_down = Content.Load<Texture2D>(@"woodskin\form\main\buttonPlayerVsPlayerDown");
                                                WoodSkinData.ms_button_pve = Content.Load<Texture2D>(@"woodskin\form\main\buttonPlayerVsComputer");
                                                WoodSkinData.ms_button_pve_down = Content.Load<Texture2D>(@"woodskin\form\main\buttonPlayerVsComputerDown");
                                                WoodSkinData.ms_button_about = Content.Load<Texture2D>(@"woodskin\form\main\buttonAbout");
                                                WoodSkinData.ms_button_about_down = Content.Load<Texture2D>(@"woodskin\form\main\buttonAboutDown");
                                                WoodSkinData.ms_button_settings = Content.Load<Texture2D>(@"woodskin\form\main\buttonSettings");
                                                WoodSkinData.ms_button_settings_down = Content.Load<Texture2D>(@"woodskin\form\main\buttonSettingsDown");
                                                WoodSkinData.ms_button_exit = Content.Load<Texture2D>(@"woodskin\form\main\buttonExit");
                                                WoodSkinData.ms_button_exit_down = Content.Load<Texture2D>(@"woodskin\form\main\buttonExitDown");
                                                WoodSkinData.pvp_bg = Content.Load<Texture2D>(@"woodskin\form\Difficulty\FormDifficulty");
                                                WoodSkinData.pvp_button_easy = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonEasy");
                                                WoodSkinData.pvp_button_easy_down = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonEasyDown");

                                                WoodSkinData.pvp_button_norm = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonNormal");
                                                WoodSkinData.pvp_button_norm_down = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonNormalDown");
                                                WoodSkinData.pvp_button_hard = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonHard");
                                                WoodSkinData.pvp_button_hard_down = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonHardDown");
                                                WoodSkinData.pvp_button_harder = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonHarder");
                                                WoodSkinData.pvp_button_harder_down = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonHarderDown");
                                                WoodSkinData.pvp_button_hardest = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonHardest");
                                                WoodSkinData.pvp_button_hardest_down = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonHardestDown");
                                                WoodSkinData.pvp_button_cont = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonContinue");
                                                WoodSkinData.pvp_button_cont_down = Content.Load<Texture2D>(@"woodskin\form\Difficulty\buttonContinueDown");
                                                // The return button comes from the skin's common
                                                // form folder, not the Difficulty folder, though it
                                                // is stored in a pvp_ field.
                                                WoodSkinData.pvp_button_return = Content.Load<Texture2D>(@"woodskin\form\buttonReturn");
                                                WoodSkinData.pvp_button_return_down = Content.Load<Texture2D>(@"woodskin\form\buttonReturnDown");
                                                WoodSkinData.stng_bg = Content.Load<Texture2D>(@"woodskin\form\Settings\FormSettings");
                                                WoodSkinData.stng_button_BlackWhite = Content.Load<Texture2D>(@"woodskin\form\Settings\buttonDefStyle");
                                                WoodSkinData.stng_button_BlackWhite_down = Content.Load<Texture2D>(@"woodskin\form\Settings\buttonDefStyleDown");

                                                WoodSkinData.stng_button_Stone = Content.Load<Texture2D>(@"woodskin\form\Settings\buttonStoneStyle");
                                                WoodSkinData.stng_button_Stone_down = Content.Load<Texture2D>(@"woodskin\form\Settings\buttonStoneStyleDown");
                                                WoodSkinData.stng_button_Wood = Content.Load<Texture2D>(@"woodskin\form\Settings\buttonWoodStyle");
                                                WoodSkinData.stng_button_Wood_down = Content.Load<Texture2D>(@"woodskin\form\Settings\buttonWoodStyleDown");

                                                WoodSkinData.game_bg = Content.Load<Texture2D>(@"woodskin\form\Game\FormGame");
                                                WoodSkinData.game_button_menu = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameMenu");
                                                WoodSkinData.game_button_menu_down = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameMenuDown");
                                                WoodSkinData.game_button_setting = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameSettings");
                                                WoodSkinData.game_button_setting_down = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameSettingsDown");
                                                WoodSkinData.game_button_undo = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameUndo");
                                                WoodSkinData.game_button_undo_down = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameUndoDown");
                                                WoodSkinData.game_button_redo = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameRedo");
                                                WoodSkinData.game_button_redo_down = Content.Load<Texture2D>(@"woodskin\form\Game\buttonGameRedoDown");

                                                WoodSkinData.winform_bg = Content.Load<Texture2D>(@"woodskin\form\Win\FormWin");
                                                WoodSkinData.about_bg = Content.Load<Texture2D>(@"woodskin\form\About\FormAbout");


                                                // Stone skin set, loaded from the stoneskin folders
                                                // into the same field names as the wood set. Stone
                                                // is also the skin SetSkin falls back to.
                                                StoneSkinData.boardframe = Content.Load<Texture2D>(@"brd\stoneskin\brd");
                                                StoneSkinData.whitecounter = Content.Load<Texture2D>(@"brd\stoneskin\cw");
                                                StoneSkinData.blackcounter = Content.Load<Texture2D>(@"brd\stoneskin\cb");
                                                StoneSkinData.ms_bg = Content.Load<Texture2D>(@"stoneskin\form\main\Form");
                                                StoneSkinData.ms_button_pvp = Content.Load<Texture2D>(@"stoneskin\form\main\buttonPlayerVsPlayer");
                                                StoneSkinData.ms_button_pvp_down = Content.Load<Texture2D>(@"stoneskin\form\main\buttonPlayerVsPlayerDown");
                                                StoneSkinData.ms_button_pve = Content.Load<Texture2D>(@"stoneskin\form\main\buttonPlayerVsComputer");
                                                StoneSkinData.ms_button_pve_down = Content.Load<Texture2D>(@"stoneskin\form\main\buttonPlayerVsComputerDown");
                                                StoneSkinData.ms_button_about = Content.Load<Texture2D>(@"stoneskin\form\main\buttonAbout");
                                                StoneSkinData.ms_button_about_down = Content.Load<Texture2D>(@"stoneskin\form\main\buttonAboutDown");
                                                StoneSkinData.ms_button_settings = Content.Load<Texture2D>(@"stoneskin\form\main\buttonSettings");
                                                StoneSkinData.ms_button_settings_down = Content.Load<Texture2D>(@"stoneskin\form\main\buttonSettingsDown");
                                                StoneSkinData.ms_button_exit = Content.Load<Texture2D>(@"stoneskin\form\main\buttonExit");
                                                StoneSkinData.ms_button_exit_down = Content.Load<Texture2D>(@"stoneskin\form\main\buttonExitDown");
                                                StoneSkinData.pvp_bg = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\FormDifficulty");
                                                StoneSkinData.pvp_button_easy = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonEasy");
                                                StoneSkinData.pvp_button_easy_down = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonEasyDown");

                                                StoneSkinData.pvp_button_norm = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonNormal");
                                                StoneSkinData.pvp_button_norm_down = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonNormalDown");
                                                StoneSkinData.pvp_button_hard = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonHard");
                                                StoneSkinData.pvp_button_hard_down = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonHardDown");
                                                StoneSkinData.pvp_button_harder = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonHarder");
                                                StoneSkinData.pvp_button_harder_down = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonHarderDown");
                                                StoneSkinData.pvp_button_hardest = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonHardest");
                                                StoneSkinData.pvp_button_hardest_down = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonHardestDown");
                                                StoneSkinData.pvp_button_cont = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonContinue");
                                                StoneSkinData.pvp_button_cont_down = Content.Load<Texture2D>(@"stoneskin\form\Difficulty\buttonContinueDown");
                                                StoneSkinData.pvp_button_return = Content.Load<Texture2D>(@"stoneskin\form\buttonReturn");
                                                StoneSkinData.pvp_button_return_down = Content.Load<Texture2D>(@"stoneskin\form\buttonReturnDown");
                                                StoneSkinData.stng_bg = Content.Load<Texture2D>(@"stoneskin\form\Settings\FormSettings");
                                                StoneSkinData.stng_button_BlackWhite = Content.Load<Texture2D>(@"stoneskin\form\Settings\buttonDefStyle");
                                                StoneSkinData.stng_button_BlackWhite_down = Content.Load<Texture2D>(@"stoneskin\form\Settings\buttonDefStyleDown");
                                                StoneSkinData.stng_button_Stone = Content.Load<Texture2D>(@"stoneskin\form\Settings\buttonStoneStyle");
                                                StoneSkinData.stng_button_Stone_down = Content.Load<Texture2D>(@"stoneskin\form\Settings\buttonStoneStyleDown");
                                                StoneSkinData.stng_button_Wood = Content.Load<Texture2D>(@"stoneskin\form\Settings\buttonWoodStyle");
                                                StoneSkinData.stng_button_Wood_down = Content.Load<Texture2D>(@"stoneskin\form\Settings\buttonWoodStyleDown");

                                                StoneSkinData.game_bg = Content.Load<Texture2D>(@"stoneskin\form\Game\FormGame");
                                                StoneSkinData.game_button_menu = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameMenu");
                                                StoneSkinData.game_button_menu_down = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameMenuDown");
                                                StoneSkinData.game_button_setting = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameSettings");
                                                StoneSkinData.game_button_setting_down = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameSettingsDown");
                                                StoneSkinData.game_button_undo = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameUndo");
                                                StoneSkinData.game_button_undo_down = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameUndoDown");
                                                StoneSkinData.game_button_redo = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameRedo");
                                                StoneSkinData.game_button_redo_down = Content.Load<Texture2D>(@"stoneskin\form\Game\buttonGameRedoDown");

                                                StoneSkinData.winform_bg = Content.Load<Texture2D>(@"stoneskin\form\Win\FormWin");
                                                StoneSkinData.about_bg = Content.Load<Texture2D>(@"stoneskin\form\About\FormAbout");


                                                // Black-and-white skin set. Its board pieces load
                                                // from the root brd folder and its forms from bw,
                                                // the folder that also holds the shared win images.
                                                BWSkinData.boardframe = Content.Load<Texture2D>(@"brd\brd");
                                                BWSkinData.whitecounter = Content.Load<Texture2D>(@"brd\cw");
                                                BWSkinData.blackcounter = Content.Load<Texture2D>(@"brd\cb");
                                                BWSkinData.ms_bg = Content.Load<Texture2D>(@"bw\form\Main\FormBlackWhite");
                                                BWSkinData.ms_button_pvp = Content.Load<Texture2D>(@"bw\form\Main\buttonPlayerVsPlayer");
                                                BWSkinData.ms_button_pvp_down = Content.Load<Texture2D>(@"bw\form\Main\buttonPlayerVsPlayerDown");
                                                BWSkinData.ms_button_pve = Content.Load<Texture2D>(@"bw\form\Main\buttonPlayerVsComputer");
                                                BWSkinData.ms_button_pve_down = Content.Load<Texture2D>(@"bw\form\Main\buttonPlayerVsComputerDown");
                                                BWSkinData.ms_button_about = Content.Load<Texture2D>(@"bw\form\Main\buttonAbout");
                                                BWSkinData.ms_button_about_down = Content.Load<Texture2D>(@"bw\form\Main\buttonAboutDown");
                                                BWSkinData.ms_button_settings = Content.Load<Texture2D>(@"bw\form\Main\buttonSettings");
                                                BWSkinData.ms_button_settings_down = Content.Load<Texture2D>(@"bw\form\Main\buttonSettingsDown");
                                                BWSkinData.ms_button_exit = Content.Load<Texture2D>(@"bw\form\Main\buttonExit");
                                                BWSkinData.ms_button_exit_down = Content.Load<Texture2D>(@"bw\form\Main\buttonExitDown");
                                                BWSkinData.pvp_bg = Content.Load<Texture2D>(@"bw\form\Difficulty\FormDifficulty");
                                                BWSkinData.pvp_button_easy = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonEasy");
                                                BWSkinData.pvp_button_easy_down = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonEasyDown");

                                                BWSkinData.pvp_button_norm = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonNormal");
                                                BWSkinData.pvp_button_norm_down = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonNormalDown");
                                                BWSkinData.pvp_button_hard = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonHard");
                                                BWSkinData.pvp_button_hard_down = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonHardDown");
                                                BWSkinData.pvp_button_harder = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonHarder");
                                                BWSkinData.pvp_button_harder_down = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonHarderDown");
                                                BWSkinData.pvp_button_hardest = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonHardest");
                                                BWSkinData.pvp_button_hardest_down = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonHardestDown");
                                                BWSkinData.pvp_button_cont = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonContinue");
                                                BWSkinData.pvp_button_cont_down = Content.Load<Texture2D>(@"bw\form\Difficulty\buttonContinueDown");
                                                BWSkinData.pvp_button_return = Content.Load<Texture2D>(@"bw\form\buttonReturn");
                                                BWSkinData.pvp_button_return_down = Content.Load<Texture2D>(@"bw\form\buttonReturnDown");
                                                BWSkinData.stng_bg = Content.Load<Texture2D>(@"bw\form\Settings\FormSettings");
                                                BWSkinData.stng_button_BlackWhite = Content.Load<Texture2D>(@"bw\form\Settings\buttonDefStyle");
                                                BWSkinData.stng_button_BlackWhite_down = Content.Load<Texture2D>(@"bw\form\Settings\buttonDefStyleDown");

                                                BWSkinData.stng_button_Stone = Content.Load<Texture2D>(@"bw\form\Settings\buttonStoneStyle");
                                                BWSkinData.stng_button_Stone_down = Content.Load<Texture2D>(@"bw\form\Settings\buttonStoneStyleDown");
                                                BWSkinData.stng_button_Wood = Content.Load<Texture2D>(@"bw\form\Settings\buttonWoodStyle");
                                                BWSkinData.stng_button_Wood_down = Content.Load<Texture2D>(@"bw\form\Settings\buttonWoodStyleDown");

                                                BWSkinData.game_bg = Content.Load<Texture2D>(@"bw\form\Game\FormGame");
                                                BWSkinData.game_button_menu = Content.Load<Texture2D>(@"bw\form\Game\buttonGameMenu");
                                                BWSkinData.game_button_menu_down = Content.Load<Texture2D>(@"bw\form\Game\buttonGameMenuDown");
                                                BWSkinData.game_button_setting = Content.Load<Texture2D>(@"bw\form\Game\buttonGameSettings");
                                                BWSkinData.game_button_setting_down = Content.Load<Texture2D>(@"bw\form\Game\buttonGameSettingsDown");
                                                BWSkinData.game_button_undo = Content.Load<Texture2D>(@"bw\form\Game\buttonGameUndo");
                                                BWSkinData.game_button_undo_down = Content.Load<Texture2D>(@"bw\form\Game\buttonGameUndoDown");
                                                BWSkinData.game_button_redo = Content.Load<Texture2D>(@"bw\form\Game\buttonGameRedo");
                                                BWSkinData.game_button_redo_down = Content.Load<Texture2D>(@"bw\form\Game\buttonGameRedoDown");

                                                BWSkinData.winform_bg = Content.Load<Texture2D>(@"bw\form\Win\FormWin");
                                                BWSkinData.about_bg = Content.Load<Texture2D>(@"bw\form\About\FormAbout");


                                                // Runs only after all three skin sets are loaded, so
                                                // the chosen set's fields are filled whatever index
                                                // the save file holds.
                                                SetSkin();


                                                // The seven screens are created after the skin is
                                                // applied, in this order, and each is given the
                                                // graphics device.
                                                ScreenManager.AddScreen(new MainScreen(GraphicsDevice));
                                                ScreenManager.AddScreen(new FormDifficultyPvP(GraphicsDevice));
                                                ScreenManager.AddScreen(new FormDifficultyPvE(GraphicsDevice));
                                                ScreenManager.AddScreen(new FormGame(GraphicsDevice));
                                                ScreenManager.AddScreen(new FormWin(GraphicsDevice));
                                                ScreenManager.AddScreen(new FormAbout(GraphicsDevice));
                                                ScreenManager.AddScreen(new FormSettings(GraphicsDevice));


                                                // Activates the main screen before
                                                // ScreenManager.Initialize runs. The string must
                                                // name one of the screens registered just above.
                                                ScreenManager.ActivateScreenByName("MainScreen");
                                                ScreenManager.Initialize();
                                                // Set last, so Update and Draw never reach
                                                // ScreenManager before the screens are registered,
                                                // activated and initialized.
                                                _isDataLoaded = true;
                                               
                                                

                                            });
            // LoadContent returns as soon as the thread starts. The game loop then begins with
            // _isDataLoaded false and shows the loading animation.
            LoadDataThread.Start();
            
        }

        /// <summary>
        /// Reads the saved skin index and calls the matching SetSkin: 0 selects black-and-white, 1
        /// stone and 2 wood. Only the loader thread calls it here.
        /// </summary>
        void SetSkin()
        {
            // The same name is used for the existence check and the load below.
            string filename = "skin.sav";
            

            // Checking first means a first run with no save file goes straight to the stone
            // default instead of loading a missing file.
            if (FileSystemUtils.IsFileExist(filename))
            {
                MemoryStream mStream = FileSystemUtils.load(filename);
                // Rewinds the stream so ReadInt32 starts at the first byte, whatever position load
                // left it at.
                mStream.Position = 0;
                BinaryReader reader = new BinaryReader(mStream);
                // Only the first Int32 is read. A file shorter than four bytes makes BinaryReader
                // throw EndOfStreamException here.
                switch (reader.ReadInt32())
                {
                    case 0: BWSkinData.SetSkin(); break;
                    case 1: StoneSkinData.SetSkin(); break;
                    case 2: WoodSkinData.SetSkin(); break;
                    // Unknown indexes such as 3 or -1 fall back to stone, the same as a missing
                    // file.
                    default: StoneSkinData.SetSkin(); break;

                }
            }
            else
            {
                StoneSkinData.SetSkin();
            }
        }

        /// <summary>
        /// Fits the 480x800 virtual screen into the device screen and sets the input offsets and scale.
        /// </summary>
        void ResetViewport()
        {

            // The virtual screen is fixed at 480x800 portrait. Every ratio below is built from
            // these two constants.
            Commons.ScreenSize = new Rectangle(0, 0, 480, 800);
            realscreenheight = graphics.PreferredBackBufferHeight;
            realscreenwidth = graphics.PreferredBackBufferWidth;

            // First fits by height: full back-buffer height and a width of height * 480 / 800. For
            // 800x480 that gives 480 * 0.6 = 288 wide by 480 high.
            virtualscreen = new Rectangle
                (
                    0,
                    0,
                    (int)(realscreenheight * 480.0 / 800.0),
                    realscreenheight
                    );
            // Virtual pixels per device pixel when fitting by height: 800 / 480 is about 1.667 for
            // the default back buffer.
            double res = 800.0 / realscreenheight;
             // If the height-fitted width would not fit, fits by width instead: full width and a
             // height of width * 800 / 480. A 400x800 screen gives 480 > 400, so it becomes
             // 400x666.
             if (realscreenwidth < virtualscreen.Width)
            {
                virtualscreen = new Rectangle
                    (
                        0,
                        0,
                        realscreenwidth,
                        (int)(realscreenwidth * 800.0 / 480.0)

                        );
                // The scale switches to virtual width over device width, for example 480 / 400 =
                // 1.2 in the case above.
                res = 480.0 / realscreenwidth; 
            }
            // Centres the fitted rectangle by halving the leftover space; integer division drops
            // an odd pixel. For 800x480: shifty = 0 and shiftx = (800 - 288) / 2 = 256, giving
            // (256, 0, 288, 480).
            int shifty = (realscreenheight - virtualscreen.Height) / 2;
            int shiftx = (realscreenwidth - virtualscreen.Width) / 2;
            virtualscreen.Y = shifty;
            virtualscreen.X = shiftx;
            // Gives InputManager the offset and scale that place the virtual screen on the device,
            // the same rectangle Draw stretches the render target into.
            InputManager.shifty = shifty;
            InputManager.shiftx = shiftx;
            InputManager.resize = res;
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }
        
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
           

            // For Mobile devices, this logic will close the Game when the Back button is pressed
            if(GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
            {
                
                // Back exits from any screen and even during loading, because this check runs
                // before the loaded flag is tested.
                Exit();
            }
            

            // Before loading finishes, InputManager and ScreenManager are not updated at all, so
            // no screen logic runs while the loader thread is still adding screens.
            if (_isDataLoaded)
            {
                // Input is updated before the screens in every frame; this order is kept.
                InputManager.Update(gameTime);
                ScreenManager.Update(gameTime);
            }
            else
            {
                // During loading, only the loading animation advances.
                loadAnimation.Update(gameTime);
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // After loading, drawing takes two passes: screens draw into the 480x800 render
            // target, then that target is stretched onto the back buffer.
            if (_isDataLoaded)
            {
                this.graphics.GraphicsDevice.SetRenderTarget(rt);

                // Clears the render target so any pixel no screen covers ends up black.
                GraphicsDevice.Clear(Color.Black);

                // ScreenManager draws in virtual 480x800 coordinates, whatever the device size.
                ScreenManager.Draw(gameTime);
                // Switches back to the back buffer. The clear that follows paints the bars around
                // the fitted rectangle black, such as the 256-pixel strips on each side of an
                // 800x480 screen.
                this.graphics.GraphicsDevice.SetRenderTarget(null);
                GraphicsDevice.Clear(Color.Black);

                // Opaque blending copies the target's pixels straight over the back buffer. The
                // clamped anisotropic sampler filters the image as it is scaled.
                Commons.SpriteBatch.Begin(SpriteSortMode.Deferred, BlendState.Opaque, SamplerState.AnisotropicClamp, DepthStencilState.Default, RasterizerState.CullNone);
                // The target is drawn at the size of virtualscreen, so on 800x480 it shrinks by
                // 288 / 480 = 0.6, the inverse of the 1.667 given to InputManager.resize.
                Commons.SpriteBatch.Draw(rt, virtualscreen, Color.White);
                Commons.SpriteBatch.End();
            }
            else
            {
                // While loading, the animation is drawn straight to the back buffer in device
                // coordinates, which is why LoadContent centres it using the back-buffer size.
                GraphicsDevice.Clear(Color.Black);
                Commons.SpriteBatch.Begin();
                loadAnimation.Draw(Commons.SpriteBatch, gameTime);
                Commons.SpriteBatch.End();
            }
            base.Draw(gameTime);
        }
    }
}
