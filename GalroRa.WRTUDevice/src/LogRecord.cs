using System;
using GalroRa.WRTUDevice.Helpers;

namespace GalroRa.WRTUDevice
{
	/// <summary>
	/// One record of the device's log, as ReadLogRecords carries it: Length bytes, numbers
	/// big-endian, the float in BitConverter's order (as the other records), the time in UTC as
	/// year - 2000, month, day, hour, minute, second. Fields a record kind does not use are zero.
	/// </summary>
	public class LogRecord
	{
		public const int Length = 28;

		public uint RecordId;
		public DateTime Time;
		public RecordTypes Type;
		public int TagId;
		public int RawValue;
		public float CalcValue;
		public AlarmCondition Alarm;
		public EventType EventType;
		public byte EventId;
		public uint EventData;

		public void Parse(byte[] RawData, int Offset)
		{
			int i = Offset;
			RecordId = (uint)Utils.GetInt32(RawData, i);
			i += 4;
			Time = new DateTime(2000 + RawData[i], RawData[i + 1], RawData[i + 2], RawData[i + 3], RawData[i + 4], RawData[i + 5], DateTimeKind.Utc);
			i += 6;
			Type = (RecordTypes)RawData[i++];
			TagId = (RawData[i] << 8) | RawData[i + 1];
			i += 2;
			RawValue = Utils.GetInt32(RawData, i);
			i += 4;
			CalcValue = BitConverter.ToSingle(RawData, i);
			i += 4;
			Alarm = (AlarmCondition)RawData[i++];
			EventType = (EventType)RawData[i++];
			EventId = RawData[i++];
			EventData = (uint)Utils.GetInt32(RawData, i);
		}
	}
}
