// The device's side of the reply layouts GalroRa.WRTUDevice.Device reads: the reply frame, id
// lists, and the log records and tag values the library only parses.
using System;
using System.Collections.Generic;
using GalroRa.WRTUDevice;

namespace WRTUDeviceStub
{
	internal static class Replies
	{
		internal static byte[] BuildReply(byte Command, int ErrorCode, byte[] Data)
		{
			var list = new List<byte> { Command, (byte)(ErrorCode >> 8), (byte)ErrorCode };
			list.AddRange(Data);
			return list.ToArray();
		}

		internal static byte[] BuildIdList(ICollection<int> Ids, int IdSize)
		{
			var list = new List<byte> { (byte)(Ids.Count >> 8), (byte)Ids.Count };
			foreach (int id in Ids)
			{
				for (int s = IdSize - 1; s >= 0; s--)
				{
					list.Add((byte)(id >> (8 * s)));
				}
			}
			return list.ToArray();
		}

		/// <summary>
		/// The record as LogRecord.Parse reads it.
		/// </summary>
		internal static byte[] ToArray(this LogRecord Record)
		{
			var list = new List<byte>();
			AddInt32(list, (int)Record.RecordId);
			list.AddRange(new byte[] { (byte)(Record.Time.Year - 2000), (byte)Record.Time.Month, (byte)Record.Time.Day, (byte)Record.Time.Hour, (byte)Record.Time.Minute, (byte)Record.Time.Second });
			list.Add((byte)Record.Type);
			list.Add((byte)(Record.TagId >> 8));
			list.Add((byte)Record.TagId);
			AddInt32(list, Record.RawValue);
			list.AddRange(BitConverter.GetBytes(Record.CalcValue));
			list.Add((byte)Record.Alarm);
			list.Add((byte)Record.EventType);
			list.Add(Record.EventId);
			AddInt32(list, (int)Record.EventData);
			return list.ToArray();
		}

		/// <summary>
		/// The value as TagValueInfo.Parse reads it.
		/// </summary>
		internal static byte[] ToArray(this TagValueInfo Value)
		{
			var list = new List<byte>();
			AddInt32(list, Value.Id);
			list.Add((byte)Value.State);
			AddInt32(list, (int)Value.RawValueAsUInt);
			list.AddRange(BitConverter.GetBytes(Value.RawValueAsFloat));
			list.AddRange(BitConverter.GetBytes(Value.CalcValueAsFloat));
			return list.ToArray();
		}

		private static void AddInt32(List<byte> List, int Value)
		{
			List.Add((byte)(Value >> 24));
			List.Add((byte)(Value >> 16));
			List.Add((byte)(Value >> 8));
			List.Add((byte)Value);
		}
	}
}
