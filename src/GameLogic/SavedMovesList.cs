using System.Collections.Generic;
using System.IO;

namespace CLF_win_4test.GameLogic
{
	/// <summary>
	/// The undo history of the game screen: board snapshots, the newest last.
	/// </summary>
	public static class SavedMovesList
	{
		static readonly List<MemoryStream> UndoMoveslist = new List<MemoryStream>();
		static int maxHistory = 5;

		public static readonly List<MemoryStream> RedoMoveslist = new List<MemoryStream>();

		/// <summary>
		/// Setting it starts a fresh history of at most that many entries.
		/// </summary>
		public static int MaxHistory
		{
			get { return maxHistory; }
			set
			{
				maxHistory = value;
				UndoMoveslist.Clear();
				RedoMoveslist.Clear();
			}
		}

		/// <summary>
		/// Keeps the newest entries and empties the redo list.
		/// </summary>
		public static void AddUndo(MemoryStream snapshot)
		{
			UndoMoveslist.Add(snapshot);
			if (UndoMoveslist.Count > maxHistory)
				UndoMoveslist.RemoveAt(0);
			RedoMoveslist.Clear();
		}

		public static bool CanUndo
		{
			get { return UndoMoveslist.Count > 1; }
		}

		/// <summary>
		/// Moves the newest entry to the redo list and returns the one before it.
		/// </summary>
		public static MemoryStream GetUndo()
		{
			RedoMoveslist.Add(UndoMoveslist[UndoMoveslist.Count - 1]);
			UndoMoveslist.RemoveAt(UndoMoveslist.Count - 1);
			return UndoMoveslist[UndoMoveslist.Count - 1];
		}

		public static bool CanRedo
		{
			get { return RedoMoveslist.Count > 0; }
		}

		public static MemoryStream GetRedo()
		{
			MemoryStream snapshot = RedoMoveslist[RedoMoveslist.Count - 1];
			RedoMoveslist.RemoveAt(RedoMoveslist.Count - 1);
			UndoMoveslist.Add(snapshot);
			return snapshot;
		}
	}
}
