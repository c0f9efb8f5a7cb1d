/*
 * Holds one complete set of skin textures in static fields and publishes them through SetSkin,
 * which copies each field into the same-named static field of ContentData. Texture2D is a
 * reference type, so switching skins swaps references to textures that already exist rather than
 * reloading anything. The fields must be filled before SetSkin runs, because whatever each one
 * holds at that moment, null included, is what ContentData receives. Assigning a field here after
 * SetSkin has no visible effect until SetSkin is called again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace halmavs2015
{
	public static class StoneSkinData
	{
		/// <summary>
		/// Board frame and the two counter textures are applied last by SetSkin, after all menu and screen
		/// art.
		/// </summary>
		public static Texture2D boardframe;
        /// <summary>
        /// Declared together on one line, but SetSkin copies the two separately, so if only one is
        /// set the other still reaches ContentData as null.
        /// </summary>
        public static Texture2D whitecounter, blackcounter;
		public static Texture2D ms_bg;
		/// <summary>
		/// Each button is stored as a pair, the plain texture plus a _down partner, and SetSkin
		/// copies both, so the two states of a button always come from this class together.
		/// </summary>
		public static Texture2D ms_button_pvp;
		public static Texture2D ms_button_pvp_down;
		public static Texture2D ms_button_pve;
		public static Texture2D ms_button_pve_down;
		public static Texture2D ms_button_settings;
		public static Texture2D ms_button_settings_down;
		public static Texture2D ms_button_about;
		public static Texture2D ms_button_about_down;
		public static Texture2D ms_button_exit;
		public static Texture2D ms_button_exit_down;

		/// <summary>
		/// The pvp_ group holds one background plus seven button pairs, fifteen textures in all,
		/// and each of the fifteen has its own line in SetSkin.
		/// </summary>
		public static Texture2D pvp_bg;
		public static Texture2D pvp_button_easy;
		public static Texture2D pvp_button_easy_down;
		public static Texture2D pvp_button_norm;
		public static Texture2D pvp_button_norm_down;
		public static Texture2D pvp_button_hard;
		public static Texture2D pvp_button_hard_down;
		public static Texture2D pvp_button_harder;
		public static Texture2D pvp_button_harder_down;
		public static Texture2D pvp_button_hardest;
		public static Texture2D pvp_button_hardest_down;
		public static Texture2D pvp_button_cont;
		public static Texture2D pvp_button_cont_down;
		public static Texture2D pvp_button_return;
		public static Texture2D pvp_button_return_down;

		/// <summary>
		/// The stng_ group has a background and three button pairs named BlackWhite, Stone and
		/// Wood, so this skin carries its own art for all three of those buttons.
		/// </summary>
		public static Texture2D stng_bg;
		public static Texture2D stng_button_BlackWhite;
		public static Texture2D stng_button_BlackWhite_down;
		public static Texture2D stng_button_Stone;
		public static Texture2D stng_button_Stone_down;
		public static Texture2D stng_button_Wood;
		public static Texture2D stng_button_Wood_down;

		/// <summary>
		/// The game_ group holds a background and four button pairs, nine fields that SetSkin
		/// copies as a block.
		/// </summary>
		public static Texture2D game_bg;
		public static Texture2D game_button_menu;
		public static Texture2D game_button_menu_down;
		public static Texture2D game_button_setting;
		public static Texture2D game_button_setting_down;
        public static Texture2D game_button_undo;
		public static Texture2D game_button_undo_down;
        public static Texture2D game_button_redo;
		public static Texture2D game_button_redo_down;

        /// <summary>
        /// A single background with no _down partner, copied on its own by SetSkin.
        /// </summary>
        public static Texture2D winform_bg;

        public static Texture2D about_bg;
		
		/// <summary>
		/// Copies all 47 fields declared above into ContentData, one plain assignment per field and
		/// no checks. Calling it twice in a row changes nothing the second time. Calling it after
		/// another skin's SetSkin replaces every one of that skin's 47 references, because both
		/// classes write the same set of ContentData fields.
		/// </summary>
		public static void SetSkin()
		{
			ContentData.ms_bg = ms_bg;
			ContentData.ms_button_pvp = ms_button_pvp;
			ContentData.ms_button_pvp_down = ms_button_pvp_down;
			ContentData.ms_button_pve = ms_button_pve;
			ContentData.ms_button_pve_down = ms_button_pve_down;
			// The about pair is copied before the settings pair, the reverse of their declaration
			// order; each assignment is independent, so this order has no effect on the result.
			ContentData.ms_button_about = ms_button_about;
			ContentData.ms_button_about_down = ms_button_about_down;
			ContentData.ms_button_settings = ms_button_settings;
			ContentData.ms_button_settings_down = ms_button_settings_down;
			ContentData.ms_button_exit = ms_button_exit;
			ContentData.ms_button_exit_down = ms_button_exit_down;

			ContentData.pvp_bg = pvp_bg;
			ContentData.pvp_button_easy = pvp_button_easy;
			ContentData.pvp_button_easy_down = pvp_button_easy_down;
			ContentData.pvp_button_norm = pvp_button_norm;
			ContentData.pvp_button_norm_down = pvp_button_norm_down;
			ContentData.pvp_button_hard = pvp_button_hard;
			ContentData.pvp_button_hard_down = pvp_button_hard_down;
			ContentData.pvp_button_harder = pvp_button_harder;
			ContentData.pvp_button_harder_down = pvp_button_harder_down;
			ContentData.pvp_button_hardest = pvp_button_hardest;
			ContentData.pvp_button_hardest_down = pvp_button_hardest_down;
			ContentData.pvp_button_cont = pvp_button_cont;
			ContentData.pvp_button_cont_down = pvp_button_cont_down;
			ContentData.pvp_button_return = pvp_button_return;
			ContentData.pvp_button_return_down = pvp_button_return_down;

			ContentData.stng_bg = stng_bg;
			ContentData.stng_button_BlackWhite = stng_button_BlackWhite;
			ContentData.stng_button_BlackWhite_down = stng_button_BlackWhite_down;
			ContentData.stng_button_Stone = stng_button_Stone;
			ContentData.stng_button_Stone_down = stng_button_Stone_down;
			ContentData.stng_button_Wood = stng_button_Wood;
			ContentData.stng_button_Wood_down = stng_button_Wood_down;

			ContentData.game_bg = game_bg;
			ContentData.game_button_menu = game_button_menu;
			ContentData.game_button_menu_down = game_button_menu_down;
			ContentData.game_button_setting = game_button_setting;
			ContentData.game_button_setting_down = game_button_setting_down;
            ContentData.game_button_undo = game_button_undo;
            ContentData.game_button_undo_down = game_button_undo_down;
            ContentData.game_button_redo = game_button_redo;
			ContentData.game_button_redo_down = game_button_redo_down;

            ContentData.winform_bg = winform_bg;

            ContentData.about_bg = about_bg;

            ContentData.boardframe = boardframe;
            ContentData.whitecounter = whitecounter;
            ContentData.blackcounter = blackcounter;
		}
	}
}
