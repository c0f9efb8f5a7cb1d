namespace halmavs2015.UIControls
{
	/// <summary>
	/// The kind of game a board is built for: the three computer levels and the two PvP sizes.
	/// </summary>
	public enum GameMode
	{
		Easy,
		Normal,
		Hard,
		PvP9,
		PvP16,
	}

	/// <summary>
	/// The side to move. White is first, so a new board has white to move.
	/// </summary>
	public enum WhoMove
	{
		White,
		Black,
	}
}
