using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace CLF_win_4test
{
	/// <summary>
	/// Whether the board plays against the computer or between two people.
	/// </summary>
	public enum CurGameMode
	{
		PvsAI,
		pvp,
	}
}

namespace CLF_win_4test.GameLogic
{
	public enum WhoWin
	{
		none,
		white,
		black,
	}

	/// <summary>
	/// One counter. Positions are 1-based: x the column from the left, y the row from the top.
	/// </summary>
	public class Counter
	{
		public Vector2 PositionOnBoard;

		public Counter(Vector2 position)
		{
			PositionOnBoard = position;
		}
	}

	/// <summary>
	/// Halma on an 8x8 board. White starts in the bottom-left corner and black in the top-right,
	/// each in a square camp. A move is one step onto an empty neighbouring cell in any of the
	/// eight directions, or a chain of jumps, each over a neighbouring counter onto the empty cell
	/// straight beyond it. A side wins when all its counters stand in the other side's camp.
	/// </summary>
	public abstract class GameLogicCore
	{
		public List<Counter> LightCounters = new List<Counter>();
		public List<Counter> DarkCounters = new List<Counter>();
		public List<Vector2> possibleCourses = new List<Vector2>();
		public Counter clickedCounter;
		public WhoWin whowin = WhoWin.none;

		/// <summary>
		/// The side of each camp: 3 or 4 cells.
		/// </summary>
		protected abstract int CampSize { get; }

		public static readonly Vector2[] Directions =
		{
			new Vector2(-1, -1), new Vector2(0, -1), new Vector2(1, -1), new Vector2(-1, 0),
			new Vector2(1, 0), new Vector2(-1, 1), new Vector2(0, 1), new Vector2(1, 1),
		};

		/// <summary>
		/// White's camp, the bottom-left corner, is black's goal.
		/// </summary>
		public bool IsInLightCamp(Vector2 p)
		{
			return p.X <= CampSize && p.Y > 8 - CampSize;
		}

		/// <summary>
		/// Black's camp, the top-right corner, is white's goal.
		/// </summary>
		public bool IsInDarkCamp(Vector2 p)
		{
			return p.X > 8 - CampSize && p.Y <= CampSize;
		}

		public static bool IsOnBoard(Vector2 p)
		{
			return p.X >= 1 && p.X <= 8 && p.Y >= 1 && p.Y <= 8;
		}

		/// <summary>
		/// The starting position: each side's camp filled, and no winner.
		/// </summary>
		public void reset()
		{
			LightCounters = new List<Counter>();
			DarkCounters = new List<Counter>();
			for (int x = 1; x <= 8; x++)
				for (int y = 1; y <= 8; y++)
				{
					Vector2 p = new Vector2(x, y);
					if (IsInLightCamp(p)) LightCounters.Add(new Counter(p));
					if (IsInDarkCamp(p)) DarkCounters.Add(new Counter(p));
				}
			possibleCourses.Clear();
			whowin = WhoWin.none;
		}

		public void load(List<Counter> light, List<Counter> dark)
		{
			LightCounters = light;
			DarkCounters = dark;
			whowin = Winner();
		}

		public List<Vector2> Getallcounters()
		{
			List<Vector2> all = new List<Vector2>();
			foreach (Counter c in LightCounters) all.Add(c.PositionOnBoard);
			foreach (Counter c in DarkCounters) all.Add(c.PositionOnBoard);
			return all;
		}

		/// <summary>
		/// Fills possibleCourses with every cell the counter at pos can end its move on.
		/// </summary>
		public void GetPossibleMoveList(Vector2 pos)
		{
			possibleCourses = Reachable(pos);
		}

		/// <summary>
		/// The cells one step away that are empty, then every cell a chain of jumps reaches.
		/// </summary>
		protected List<Vector2> Reachable(Vector2 from)
		{
			HashSet<Vector2> occupied = new HashSet<Vector2>(Getallcounters());
			occupied.Remove(from);
			List<Vector2> cells = new List<Vector2>();
			foreach (Vector2 d in Directions)
				if (IsOnBoard(from + d) && !occupied.Contains(from + d))
					cells.Add(from + d);
			HashSet<Vector2> visited = new HashSet<Vector2> { from };
			Queue<Vector2> queue = new Queue<Vector2>(visited);
			while (queue.Count > 0)
			{
				Vector2 p = queue.Dequeue();
				foreach (Vector2 d in Directions)
				{
					Vector2 land = p + 2 * d;
					if (IsOnBoard(land) && occupied.Contains(p + d) && !occupied.Contains(land) && visited.Add(land))
					{
						cells.Add(land);
						queue.Enqueue(land);
					}
				}
			}
			return cells;
		}

		protected WhoWin Winner()
		{
			if (LightCounters.Count > 0 && LightCounters.TrueForAll(c => IsInDarkCamp(c.PositionOnBoard)))
				return WhoWin.white;
			if (DarkCounters.Count > 0 && DarkCounters.TrueForAll(c => IsInLightCamp(c.PositionOnBoard)))
				return WhoWin.black;
			return WhoWin.none;
		}

		protected static void Move(List<Counter> counters, Vector2 from, Vector2 to)
		{
			counters.Find(c => c.PositionOnBoard == from).PositionOnBoard = to;
		}

		/// <summary>
		/// A move as Board decodes it: the row and then the column of each end, in two digits.
		/// </summary>
		protected static int[] Encode(Vector2 from, Vector2 to)
		{
			return new int[] { (int)(from.Y * 10 + from.X), (int)(to.Y * 10 + to.X) };
		}

		/// <summary>
		/// Makes white's move. The targets of the chosen counter are spent with it.
		/// </summary>
		public void GoWhite(Vector2 from, Vector2 to)
		{
			Move(LightCounters, from, to);
			possibleCourses.Clear();
			whowin = Winner();
		}

		public virtual int[] GoBlack(Vector2 from, Vector2 to)
		{
			Move(DarkCounters, from, to);
			possibleCourses.Clear();
			whowin = Winner();
			return Encode(from, to);
		}
	}

	/// <summary>
	/// Two people, nine counters each.
	/// </summary>
	public class PlayPvP9 : GameLogicCore
	{
		protected override int CampSize { get { return 3; } }
	}

	/// <summary>
	/// Two people, sixteen counters each.
	/// </summary>
	public class PlayPvP16 : GameLogicCore
	{
		protected override int CampSize { get { return 4; } }
	}
}
