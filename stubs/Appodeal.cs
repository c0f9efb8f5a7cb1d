// Stand-in for the ad service, which can't be reached here: it shows nothing and says on the
// console that an interstitial was asked for.
using System;

namespace Com.Appodeal.Ads
{
	public static class Appodeal
	{
		public static bool Show(Android.App.Activity activity, int adType)
		{
			Console.WriteLine("Ad: interstitial asked for (type " + adType + ")");
			return false;
		}
	}
}
