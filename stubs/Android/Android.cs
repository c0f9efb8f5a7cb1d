// Stand-in for the Android host, which can't run here: the Activity that the ad call is handed,
// and the namespaces that the game's files name in using lines.
using Microsoft.Xna.Framework;

namespace Android.App
{
	public class Activity
	{
	}
}

namespace Android.Content { }
namespace Android.OS { }
namespace Android.Runtime { }
namespace Android.Views { }
namespace Android.Widget { }

namespace Microsoft.Xna.Framework
{
	/// <summary>
	/// MonoGame's Android build gives Game the activity that hosts it; the desktop build gets one
	/// stand-in activity.
	/// </summary>
	public static class GameActivityExtension
	{
		static readonly Android.App.Activity activity = new Android.App.Activity();

		extension(Game)
		{
			public static Android.App.Activity Activity => activity;
		}
	}
}
