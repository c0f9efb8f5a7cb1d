// Stand-in for the analytics service, which can't be reached here: it writes the tracked page's
// name on the console.
using System;

namespace VelbevanPuzzleAndroid.GoogleServises
{
	public static class GASConnect
	{
		public static void Track_App_Page(string page)
		{
			Console.WriteLine("Analytics: page " + page);
		}
	}
}
