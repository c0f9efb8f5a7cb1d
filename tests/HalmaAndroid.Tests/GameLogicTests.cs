/*
 * Checks the rules engine without the screens: move lists, win detection, each computer level,
 * path finding, saving and the undo history. Positions come from At as flat x,y pairs on the
 * 1-based 8x8 board, with white's list first in every load call. Decode turns the computer's int
 * answers back into cells, and Mirror turns the board half round so the easy computer can also
 * play white. SavedMovesList is static, so its history outlives each call and the undo test
 * depends on the exact order of its calls.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CLF_win_4test.GameLogic;
using halmavs2015.UIControls;
using Microsoft.Xna.Framework;
using Xunit;

namespace HalmaAndroid.Tests
{
	public class GameLogicTests
	{
		/// <summary>
		/// Reads the numbers two at a time as x then y, so At(2, 8, 3, 7) gives counters at (2,8)
		/// and (3,7); the count must be even or the last pair's y index runs past the array.
		/// </summary>
		public static List<Counter> At(params int[] xy)
		{
			List<Counter> counters = new List<Counter>();
			for (int i = 0; i < xy.Length; i += 2)
				counters.Add(new Counter(new Vector2(xy[i], xy[i + 1])));
			return counters;
		}

		static List<Counter> Mirror(List<Counter> counters)
		{
			// Each cell becomes (9 - x, 9 - y), a half turn of the board: (1,8) goes to (8,1), and
			// mirroring twice gives the cell back.
			return counters.Select(c => new Counter(new Vector2(9, 9) - c.PositionOnBoard)).ToList();
		}

		/// <summary>
		/// The computer's answer as Board decodes it: row digit, then column digit.
		/// </summary>
		static Vector2 Decode(int cell)
		{
			string s = cell.ToString();
			// The tens digit is taken as Y and the units digit as X, so 54 decodes to (4,5); a
			// one-digit value such as 0 has no second character and throws, which is why the
			// full-game test checks for 0 before decoding.
			return new Vector2(int.Parse(s[1].ToString()), int.Parse(s[0].ToString()));
		}

		// Black's goal, white's camp, with (3,6) left free.
		static readonly int[] BlackHomeButOne = { 1, 6, 2, 6, 1, 7, 2, 7, 3, 7, 1, 8, 2, 8, 3, 8 };

		[Fact]
		public void StepsAndJumpChainsOverEitherColourOntoEmptyCells()
		{
			PlayPvP9 core = new PlayPvP9();
			core.load(At(2, 8, 3, 7, 2, 7, 2, 6), At(5, 5, 7, 1));
			// From (2,8) white can step to (1,8), jump (3,7) to (4,6) and go on over black (5,5)
			// to (6,4), so the list holds whole jump chains.
			core.GetPossibleMoveList(new Vector2(2, 8));
			// (3,7) white then (5,5) black are jumped; (2,7) can't be jumped, (2,6) holds a counter.
			Assert.Contains(new Vector2(4, 6), core.possibleCourses);
			Assert.Contains(new Vector2(6, 4), core.possibleCourses);
			Assert.Contains(new Vector2(1, 8), core.possibleCourses);
			Assert.DoesNotContain(new Vector2(3, 7), core.possibleCourses);
			Assert.DoesNotContain(new Vector2(2, 6), core.possibleCourses);
			Assert.DoesNotContain(new Vector2(2, 8), core.possibleCourses);
			// A black counter in the corner: two steps, a jump over black, then one over white.
			core.load(At(6, 2), At(8, 1, 7, 1));
			core.GetPossibleMoveList(new Vector2(8, 1));
			// Sorting by X then Y makes the check independent of the order the moves were found
			// in, and the exact sequence rules out any cell listed twice.
			Assert.Equal(new[] { new Vector2(6, 1), new Vector2(6, 3), new Vector2(7, 2), new Vector2(8, 2) },
				core.possibleCourses.OrderBy(v => v.X).ThenBy(v => v.Y));
		}

		[Fact]
		public void SideWinsWithAllItsCountersInTheOtherCamp()
		{
			PlayPvP16 core = new PlayPvP16();
			core.reset();
			Assert.Equal(16, core.LightCounters.Count);
			Assert.Contains(core.LightCounters, c => c.PositionOnBoard == new Vector2(4, 5));
			Assert.Contains(core.DarkCounters, c => c.PositionOnBoard == new Vector2(5, 4));
			PlayPvP9 pvp = new PlayPvP9();
			// White holds eight of black's starting cells with (8,3) free, plus (5,4); the first
			// move leaves the camp unfilled, the second puts the ninth counter on (8,3) and wins.
			pvp.load(At(6, 1, 7, 1, 8, 1, 6, 2, 7, 2, 8, 2, 6, 3, 7, 3, 5, 4), At(8, 8));
			pvp.GoWhite(new Vector2(5, 4), new Vector2(4, 5));
			Assert.Equal(WhoWin.none, pvp.whowin);
			pvp.GoWhite(new Vector2(4, 5), new Vector2(8, 3));
			Assert.Equal(WhoWin.white, pvp.whowin);
			pvp.load(At(4, 4), At(BlackHomeButOne.Concat(new[] { 4, 5 }).ToArray()));
			pvp.GoBlack(new Vector2(4, 5), new Vector2(3, 6));
			Assert.Equal(WhoWin.black, pvp.whowin);
		}

		[Theory]
		[InlineData(typeof(PlayVSai))]
		[InlineData(typeof(PlayVSaiNormal))]
		[InlineData(typeof(PlayVSaiHard))]
		public void ComputerMakesItsOwnMoveAsBoardDecodesIt(System.Type level)
		{
			GameLogicCore core = (GameLogicCore)System.Activator.CreateInstance(level);
			core.load(At(5, 1), At(BlackHomeButOne.Concat(new[] { 4, 5 }).ToArray()));
			// Only the hop from (4,5) to the free (3,6) fills black's camp, and every level is
			// expected to find it.
			int[] move = core.GoBlack(new Vector2(5, 1), new Vector2(5, 2));
			Assert.Equal(new Vector2(4, 5), Decode(move[0]));
			Assert.Equal(new Vector2(3, 6), Decode(move[1]));
			Assert.Contains(new Vector2(3, 6), core.possibleCourses);
			Assert.Equal(WhoWin.black, core.whowin);
			Assert.Equal(new[] { 0, 0 }, core.GoBlack(Vector2.Zero, Vector2.Zero));
		}

		[Theory]
		[InlineData(typeof(PlayVSai))]
		[InlineData(typeof(PlayVSaiNormal))]
		[InlineData(typeof(PlayVSaiHard))]
		public void ComputerGameEndsWithAWinner(System.Type level)
		{
			for (int game = 0; game < 3; game++)
			{
				GameLogicCore core = (GameLogicCore)System.Activator.CreateInstance(level);
				core.reset();
				for (int moves = 0; core.whowin == WhoWin.none && moves < 300; moves++)
				{
					// White plays as the easy computer plays black, on the board turned round.
					PlayVSai white = new PlayVSai();
					// The mirrored lists are passed with colours swapped, so the core's black
					// counters become the easy player's white ones and its GoBlack picks a move
					// for the core's white side.
					white.load(Mirror(core.DarkCounters), Mirror(core.LightCounters));
					int[] w = white.GoBlack(Vector2.Zero, Vector2.Zero);
					// A zero first cell is the no-move answer seen in the previous test; white
					// then makes no move this round, and black still plays while nobody has won.
					if (w[0] != 0)
						core.GoWhite(new Vector2(9, 9) - Decode(w[0]), new Vector2(9, 9) - Decode(w[1]));
					if (core.whowin == WhoWin.none)
						core.GoBlack(Vector2.Zero, Vector2.Zero);
				}
				Assert.NotEqual(WhoWin.none, core.whowin);
			}
		}

		[Fact]
		public void PathHasAWaypointAHopBeforeAndAfterTheMove()
		{
			PlayPvP9 core = new PlayPvP9();
			core.load(At(2, 8, 3, 7), At(5, 5));
			core.GetPossibleMoveList(new Vector2(2, 8));
			List<Vector2> courses = new List<Vector2>(core.possibleCourses);
			Vector2[] hops = { new Vector2(2, 8), new Vector2(4, 6), new Vector2(6, 4) };
			PathFinder before = new PathFinder();
			before.find(courses, core.Getallcounters(), hops[0], hops[2]);
			core.GoWhite(hops[0], hops[2]);
			PathFinder after = new PathFinder();
			after.find(courses, core.Getallcounters(), hops[0], hops[2]);
			// Both searches give the start, the middle landing (4,6) and the end, so where the
			// moving counter stands does not change the path.
			Assert.Equal(hops, before.counterpath.poslist);
			Assert.Equal(hops, after.counterpath.poslist);
			PathFinder step = new PathFinder();
			step.find(courses, core.Getallcounters(), hops[2], new Vector2(5, 4));
			Assert.Equal(new[] { hops[2], new Vector2(5, 4) }, step.counterpath.poslist);
		}

		[Fact]
		public void SaveLoadsBackAndDamagedStreamsAreRefused()
		{
			SaverLoader sl = new SaverLoader();
			MemoryStream saved = sl._save(At(1, 8, 4, 5), At(8, 1), GameMode.PvP16, WhoMove.Black);
			Assert.True(sl.Load(saved, out var white, out var black, out var mode, out var whoMove));
			Assert.Equal(new[] { new Vector2(1, 8), new Vector2(4, 5) }, white.Select(c => c.PositionOnBoard));
			Assert.Equal(new Vector2(8, 1), black.Single().PositionOnBoard);
			Assert.Equal(GameMode.PvP16, mode);
			Assert.Equal(WhoMove.Black, whoMove);
			byte[] bytes = saved.ToArray();
			// A null stream, an empty one, one a byte short and one whose last byte is overwritten
			// with 9 must each make Load return false.
			Assert.False(sl.Load(null, out white, out black, out mode, out whoMove));
			Assert.False(sl.Load(new MemoryStream(), out white, out black, out mode, out whoMove));
			Assert.False(sl.Load(new MemoryStream(bytes, 0, bytes.Length - 1), out white, out black, out mode, out whoMove));
			bytes[bytes.Length - 1] = 9;
			Assert.False(sl.Load(new MemoryStream(bytes), out white, out black, out mode, out whoMove));
		}

		[Fact]
		public void UndoAndRedoStepThroughTheNewestPositions()
		{
			MemoryStream[] s = Enumerable.Range(0, 7).Select(i => new MemoryStream()).ToArray();
			// MaxHistory is static and stays 5 for the rest of the run; the first assert needs the
			// static history to be empty when the test begins.
			SavedMovesList.MaxHistory = 5;
			Assert.False(SavedMovesList.CanUndo);
			foreach (MemoryStream m in s.Take(6))
				SavedMovesList.AddUndo(m);
			// The newest stream, s[5], is the current position, so the first undo returns s[4],
			// the one before it.
			Assert.Same(s[4], SavedMovesList.GetUndo());
			Assert.Same(s[3], SavedMovesList.GetUndo());
			Assert.Equal(2, SavedMovesList.RedoMoveslist.Count);
			Assert.Same(s[4], SavedMovesList.GetRedo());
			Assert.Same(s[3], SavedMovesList.GetUndo());
			Assert.Same(s[2], SavedMovesList.GetUndo());
			// Only five are kept: s[0] is gone.
			Assert.Same(s[1], SavedMovesList.GetUndo());
			Assert.False(SavedMovesList.CanUndo);
			SavedMovesList.AddUndo(s[6]);
			Assert.False(SavedMovesList.CanRedo);
		}
	}
}
