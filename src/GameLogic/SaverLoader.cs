/*
 * Serializes a position with BinaryWriter into a new MemoryStream and parses it back with
 * BinaryReader. Load rejects a stream that has the wrong leading tag, an undefined mode or side, a
 * count outside 0 to 64, an off-board cell, or data that ends early.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Xna.Framework;
using halmavs2015.UIControls;

namespace CLF_win_4test.GameLogic
{
	/// <summary>
	/// Writes a position, its game mode and the side to move to a stream, and reads them back.
	/// </summary>
	public class SaverLoader
	{
		const int Magic = 0x414D4C48;

		/// <summary>
		/// Layout: Magic, mode and side as Int32, then for white and then black an Int32 count
		/// followed by one X byte and one Y byte per counter. For example, nine counters a side
		/// gives 12 + (4 + 18) × 2 = 56 bytes. The stream is returned with its position at the end.
		/// </summary>
		public MemoryStream _save(List<Counter> light, List<Counter> dark, GameMode mode, WhoMove whoMove)
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(Magic);
			writer.Write((int)mode);
			writer.Write((int)whoMove);
			foreach (List<Counter> counters in new[] { light, dark })
			{
				writer.Write(counters.Count);
				foreach (Counter c in counters)
				{
					writer.Write((byte)c.PositionOnBoard.X);
					writer.Write((byte)c.PositionOnBoard.Y);
				}
			}
			writer.Flush();
			return stream;
		}

		/// <summary>
		/// Reads from the stream's start. Returns false for a null, empty or damaged stream.
		/// </summary>
		public bool Load(MemoryStream stream, out List<Counter> white, out List<Counter> black, out GameMode mode, out WhoMove whoMove)
		{
			// Out parameters must hold a value on every return path, including the early false
			// returns.
			white = black = null;
			mode = GameMode.Easy;
			whoMove = WhoMove.White;
			if (stream == null) return false;
			try
			{
				stream.Position = 0;
				BinaryReader reader = new BinaryReader(stream);
				if (reader.ReadInt32() != Magic) return false;
				mode = (GameMode)reader.ReadInt32();
				whoMove = (WhoMove)reader.ReadInt32();
				white = ReadCounters(reader);
				black = ReadCounters(reader);
				return Enum.IsDefined(mode) && Enum.IsDefined(whoMove) && white != null && black != null;
			}
			catch (EndOfStreamException)
			{
				return false;
			}
		}

		static List<Counter> ReadCounters(BinaryReader reader)
		{
			int count = reader.ReadInt32();
			if (count < 0 || count > 64) return null;
			List<Counter> counters = new List<Counter>();
			for (int i = 0; i < count; i++)
			{
				Vector2 p = new Vector2(reader.ReadByte(), reader.ReadByte());
				if (!GameLogicCore.IsOnBoard(p)) return null;
				counters.Add(new Counter(p));
			}
			return counters;
		}
	}
}
