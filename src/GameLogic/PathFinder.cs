using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace CLF_win_4test.GameLogic
{
	/// <summary>
	/// The waypoints of one move, one a hop, both ends included.
	/// </summary>
	public class CounterPath
	{
		public List<Vector2> poslist = new List<Vector2>();
	}

	/// <summary>
	/// Finds the hops of a move. The moving counter may stand on either end: the cells of both
	/// ends count as empty, so the path is the same before and after the move is made.
	/// </summary>
	public class PathFinder
	{
		public CounterPath counterpath = new CounterPath();

		public void find(List<Vector2> possibleCourses, List<Vector2> allcounters, Vector2 from, Vector2 to)
		{
			HashSet<Vector2> occupied = new HashSet<Vector2>(allcounters);
			occupied.Remove(from);
			occupied.Remove(to);
			Dictionary<Vector2, Vector2> cameFrom = new Dictionary<Vector2, Vector2>();
			Queue<Vector2> queue = new Queue<Vector2>();
			queue.Enqueue(from);
			// A step has no hop in between; otherwise search the chain of jumps, landing only on
			// cells the move could reach.
			bool step = Vector2.Distance(from, to) < 2;
			while (!step && queue.Count > 0 && !cameFrom.ContainsKey(to))
			{
				Vector2 p = queue.Dequeue();
				foreach (Vector2 d in GameLogicCore.Directions)
				{
					Vector2 land = p + 2 * d;
					if (occupied.Contains(p + d) && possibleCourses.Contains(land) && land != from && !cameFrom.ContainsKey(land))
					{
						cameFrom[land] = p;
						queue.Enqueue(land);
					}
				}
			}
			counterpath.poslist.Clear();
			counterpath.poslist.Add(to);
			for (Vector2 p = to; cameFrom.ContainsKey(p); p = cameFrom[p])
				counterpath.poslist.Insert(0, cameFrom[p]);
			if (counterpath.poslist.Count == 1)
				counterpath.poslist.Insert(0, from);
		}
	}
}
