/*
 * Holds in static fields the textures and sounds the screens read while drawing and building their
 * buttons. The block from ms_bg to blackcounter matches BWSkinData field for field and is replaced
 * wholesale by a skin's SetSkin. The fields above it are not touched by SetSkin.
 */
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace halmavs2015
{
	/// <summary>
	/// The textures the screens draw. The skin classes copy their set into it with SetSkin; the
	/// rest is shared by every skin.
	/// </summary>
	public static class ContentData
	{
		public static Texture2D[] LoadingData_Tex;
		/// <summary>
		/// The green highlight strip and the red highlight of the board.
		/// </summary>
		public static Texture2D greenanimation;
		public static Texture2D redhightlight;
		public static SoundEffect tick;
		public static SoundEffect tack;
		public static Texture2D whitewon;
		public static Texture2D blackwon;
		public static Texture2D blackwon2;

		/// <summary>
		/// From here down, every field is overwritten by SetSkin. A skin that leaves one of them
		/// null sets it to null here.
		/// </summary>
		public static Texture2D ms_bg;
		public static Texture2D ms_button_pvp;
		public static Texture2D ms_button_pvp_down;
		public static Texture2D ms_button_pve;
		public static Texture2D ms_button_pve_down;
		public static Texture2D ms_button_about;
		public static Texture2D ms_button_about_down;
		public static Texture2D ms_button_settings;
		public static Texture2D ms_button_settings_down;
		public static Texture2D ms_button_exit;
		public static Texture2D ms_button_exit_down;
		/// <summary>
		/// Read by the difficulty screen for its buttons and by the about page for its return
		/// button. Both read these fields in OnActivateScreen, so a changed reference shows there
		/// on the next activation.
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
		public static Texture2D stng_bg;
		public static Texture2D stng_button_BlackWhite;
		public static Texture2D stng_button_BlackWhite_down;
		public static Texture2D stng_button_Stone;
		public static Texture2D stng_button_Stone_down;
		public static Texture2D stng_button_Wood;
		public static Texture2D stng_button_Wood_down;
		public static Texture2D game_bg;
		public static Texture2D game_button_menu;
		public static Texture2D game_button_menu_down;
		public static Texture2D game_button_setting;
		public static Texture2D game_button_setting_down;
		public static Texture2D game_button_undo;
		public static Texture2D game_button_undo_down;
		public static Texture2D game_button_redo;
		public static Texture2D game_button_redo_down;
		public static Texture2D winform_bg;
		/// <summary>
		/// The about page reads this on every Draw, so a new skin's background shows at once.
		/// </summary>
		public static Texture2D about_bg;
		public static Texture2D boardframe;
		public static Texture2D whitecounter;
		public static Texture2D blackcounter;
	}
}
