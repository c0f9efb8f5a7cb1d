using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace CLF_win_4test.GameLogic
{
	/// <summary>
	/// The easy computer player. The human plays white; GoBlack ignores its arguments and makes
	/// black's own move: a random one among those that bring black nearer its goal, any move when
	/// none does.
	/// </summary>
	public class PlayVSai : GameLogicCore
	{
		protected static readonly Random random = new Random();

		protected override int CampSize { get { return 3; } }

		/// <summary>
		/// Makes black's move and leaves in possibleCourses every cell the moved counter could
		/// reach from where it stood. Returns {0, 0} when the game is over or black can't move.
		/// </summary>
		public override int[] GoBlack(Vector2 from, Vector2 to)
		{
			if (whowin != WhoWin.none) return new int[] { 0, 0 };
			List<Vector2[]> moves = BlackMoves();
			if (moves.Count == 0) return new int[] { 0, 0 };
			Vector2[] move = Choose(moves);
			List<Vector2> courses = Reachable(move[0]);
			int[] done = base.GoBlack(move[0], move[1]);
			possibleCourses = courses;
			return done;
		}

		protected virtual Vector2[] Choose(List<Vector2[]> moves)
		{
			int now = Distance();
			List<Vector2[]> better = moves.FindAll(m => DistanceAfter(m) < now);
			if (better.Count == 0) better = moves;
			return better[random.Next(better.Count)];
		}

		/// <summary>
		/// Every move black can make, as {from, to}.
		/// </summary>
		protected List<Vector2[]> BlackMoves()
		{
			List<Vector2[]> moves = new List<Vector2[]>();
			foreach (Counter c in DarkCounters)
				foreach (Vector2 to in Reachable(c.PositionOnBoard))
					moves.Add(new Vector2[] { c.PositionOnBoard, to });
			return moves;
		}

		/// <summary>
		/// The distance after the move, which is taken back before returning.
		/// </summary>
		protected int DistanceAfter(Vector2[] move)
		{
			Move(DarkCounters, move[0], move[1]);
			int distance = Distance();
			Move(DarkCounters, move[1], move[0]);
			return distance;
		}

		/// <summary>
		/// How far black is from home: for each counter outside white's camp, a hundred times the
		/// number of king's steps to the nearest camp cell that no black counter holds, plus for
		/// every counter its king's steps to the far corner, so that the counters at home move
		/// deeper and leave the camp's edge free; and a thousand for each white counter left in
		/// that camp with no move, which would keep the game from ending.
		/// </summary>
		protected int Distance()
		{
			List<Vector2> free = new List<Vector2>();
			for (int x = 1; x <= 8; x++)
				for (int y = 1; y <= 8; y++)
				{
					Vector2 p = new Vector2(x, y);
					if (IsInLightCamp(p) && !DarkCounters.Exists(c => c.PositionOnBoard == p))
						free.Add(p);
				}
			int distance = 0;
			foreach (Counter c in DarkCounters)
			{
				Vector2 p = c.PositionOnBoard;
				if (!IsInLightCamp(p))
				{
					int nearest = int.MaxValue;
					foreach (Vector2 f in free)
						nearest = Math.Min(nearest, Steps(p, f));
					distance += 100 * nearest;
				}
				distance += Steps(p, new Vector2(1, 8));
			}
			foreach (Counter c in LightCounters)
				if (IsInLightCamp(c.PositionOnBoard) && Reachable(c.PositionOnBoard).Count == 0)
					distance += 1000;
			return distance;
		}

		static int Steps(Vector2 a, Vector2 b)
		{
			return (int)Math.Max(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
		}
	}

	/// <summary>
	/// The normal computer player: the move that brings black nearest its goal.
	/// </summary>
	public class PlayVSaiNormal : PlayVSai
	{
		protected override Vector2[] Choose(List<Vector2[]> moves)
		{
			Vector2[] best = moves[0];
			int bestDistance = int.MaxValue;
			foreach (Vector2[] move in moves)
			{
				int distance = DistanceAfter(move);
				if (distance < bestDistance)
				{
					best = move;
					bestDistance = distance;
				}
			}
			return best;
		}
	}

	/// <summary>
	/// The hard computer player: looks one more black move ahead and plays the first move of the
	/// best pair; of pairs that end equally well, the one whose first move gets furthest, so that
	/// it does not put off a move that it can make now.
	/// </summary>
	public class PlayVSaiHard : PlayVSai
	{
		protected override Vector2[] Choose(List<Vector2[]> moves)
		{
			Vector2[] best = moves[0];
			int bestDistance = int.MaxValue, bestFirst = int.MaxValue;
			foreach (Vector2[] move in moves)
			{
				Move(DarkCounters, move[0], move[1]);
				int first = Distance(), distance = first;
				foreach (Vector2[] next in BlackMoves())
					distance = Math.Min(distance, DistanceAfter(next));
				Move(DarkCounters, move[1], move[0]);
				if (distance < bestDistance || distance == bestDistance && first < bestFirst)
				{
					best = move;
					bestDistance = distance;
					bestFirst = first;
				}
			}
			return best;
		}
	}
}
