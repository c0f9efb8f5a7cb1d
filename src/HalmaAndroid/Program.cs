namespace HalmaAndroid
{
	/// <summary>
	/// The desktop start: on a phone the Android activity creates and runs Game1.
	/// </summary>
	static class Program
	{
		static void Main()
		{
			using (var game = new Game1())
				game.Run();
		}
	}
}
