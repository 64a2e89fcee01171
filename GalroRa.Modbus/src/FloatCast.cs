using System;

namespace GalroRa.Modbus
{
	/// <summary>
	/// Converts between a float and the 32 bits of two registers (high word first) in the four
	/// byte orders of FloatValueFormat.
	/// </summary>
	public static class FloatCast
	{
		public static float Int2Float(uint Value, FloatValueFormat Format)
		{
			return BitConverter.ToSingle(BitConverter.GetBytes(Reorder(Value, Format)), 0);
		}

		public static uint Float2Int(float Value, FloatValueFormat Format)
		{
			return Reorder(BitConverter.ToUInt32(BitConverter.GetBytes(Value), 0), Format);
		}

		/// <summary>
		/// Each reordering is its own inverse, so it serves both directions.
		/// </summary>
		private static uint Reorder(uint v, FloatValueFormat Format)
		{
			switch (Format)
			{
				case FloatValueFormat.ByteSwap:
					return ((v & 0xFF00FF00) >> 8) | ((v & 0x00FF00FF) << 8);
				case FloatValueFormat.WordSwap:
					return (v >> 16) | (v << 16);
				case FloatValueFormat.ByteWordSwap:
					return ((v & 0xFF) << 24) | ((v & 0xFF00) << 8) | ((v >> 8) & 0xFF00) | (v >> 24);
				default:
					return v;
			}
		}
	}
}
