// Stands in for the WRTU field device: its clock and data logger. The logger keeps real records
// (GalroRa.WRTUDevice.LogRecord): a data record for each logged tag at each multiple of its log
// period (seconds), an alarm record when a limit alarm's condition changes, and event records for
// its start and for tags, contacts and messages written. Records are made up to the clock's time
// whenever the log is looked at.
using System;
using System.Collections.Generic;
using System.Linq;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Constants;

namespace WRTUDeviceStub
{
	public partial class DeviceStub
	{
		/// <summary>
		/// Data of a tag written is logged from this many minutes before it was written (a short
		/// history for demos and tests; it is logged when the tag is written, so the times of
		/// several tags' histories follow one another rather than interleave).
		/// </summary>
		public int HistoryMinutes;

		public LoggerState LoggerState = LoggerState.Started;

		private static readonly DateTime Epoch = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		private TimeSpan _ClockOffset;
		private readonly List<LogRecord> _Log = new List<LogRecord>();
		private readonly Dictionary<int, DateTime> _NextLogTime = new Dictionary<int, DateTime>();
		private readonly Dictionary<int, AlarmCondition> _AlarmState = new Dictionary<int, AlarmCondition>();
		private Queue<LogRecord> _Reading = new Queue<LogRecord>();

		/// <summary>
		/// The device clock (UTC, whole seconds): the time it was last set to, running on since.
		/// </summary>
		public DateTime Now
		{
			get
			{
				DateTime t = DateTime.UtcNow + _ClockOffset;
				return new DateTime(t.Ticks - t.Ticks % TimeSpan.TicksPerSecond, DateTimeKind.Utc);
			}
		}

		/// <summary>
		/// The default model and firmware (a current one, so the newest layouts are used) and the
		/// logger's start event.
		/// </summary>
		private void InitDevice()
		{
			HardwareType = HardwareId.nanoWiPOM_M7;
			FirmwareVersion = 350;
			AddEvent(Events.WRTU_EVENT_START, 0);
		}

		private void SetClock(DateTime Time)
		{
			UpdateLog();
			_ClockOffset = Time - DateTime.UtcNow;
			// The logger goes on from the new time.
			foreach (var tag in _Tags.Values.Where(IsLogged))
			{
				_NextLogTime[tag.Id] = NextLogTime(Now, tag.LogPeriod);
			}
		}

		/// <summary>
		/// A tag written is logged from HistoryMinutes back, but never again over a time it was
		/// already logged at (the next log times outlive the tags).
		/// </summary>
		private void WriteTag(TagConfig Tag)
		{
			UpdateLog();
			bool update = _Tags.ContainsKey(Tag.Id);
			_Tags[Tag.Id] = Tag;
			DateTime from = Now.AddMinutes(-HistoryMinutes), next;
			if (_NextLogTime.TryGetValue(Tag.Id, out next) && next > from)
			{
				from = next;
			}
			if (IsLogged(Tag))
			{
				_NextLogTime[Tag.Id] = NextLogTime(from, Tag.LogPeriod);
			}
			AddEvent(update ? Events.WRTU_EVENT_UPDATE_TAG : Events.WRTU_EVENT_ADD_TAG, (uint)Tag.Id);
		}

		private static bool IsLogged(TagConfig Tag)
		{
			return Tag.IsLogEnabled && Tag.LogPeriod > 0;
		}

		private void RemoveTag(int Id)
		{
			UpdateLog();
			_Tags.Remove(Id);
			_AlarmState.Remove(Id);
		}

		private void ClearTags()
		{
			foreach (int id in _Tags.Keys.ToList())
			{
				RemoveTag(id);
			}
		}

		private static DateTime NextLogTime(DateTime From, int Period)
		{
			long s = (long)(From - Epoch).TotalSeconds;
			return Epoch.AddSeconds((s + Period - 1) / Period * Period);
		}

		/// <summary>
		/// The tag's value at a time: raw counts swinging slowly over its scaling's count range (a
		/// 16-bit input when scaling is off), scaled to the output range.
		/// </summary>
		private TagValueInfo Sample(TagConfig Tag, DateTime Time)
		{
			ScalingInfo s = Tag.ScalingInfo;
			int lo = s.IsEnabled ? s.ZeroScaleCounts : 0;
			int hi = s.IsEnabled ? s.FullScaleCounts : Limits.WRTU_MAX_16BIT_ADC_VALUE;
			double phase = (Time - Epoch).TotalSeconds * 2 * Math.PI / 3600 + Tag.Id;
			int raw = lo + (int)((hi - lo) * (0.5 + 0.4 * Math.Sin(phase)));
			float calc = !s.IsEnabled ? raw : (hi == lo ? s.ZeroScaleOutput : s.ZeroScaleOutput + (raw - lo) * (s.FullScaleOutput - s.ZeroScaleOutput) / (hi - lo));
			return new TagValueInfo { Id = Tag.Id, State = TagValueState.Valid, RawValueAsUInt = (uint)raw, RawValueAsInt = raw, RawValueAsFloat = raw, CalcValueAsFloat = calc };
		}

		private static AlarmCondition Condition(AlarmConfig A, float Value)
		{
			if (A.HighHighEnabled != 0 && Value >= A.HighHigh) return AlarmCondition.WRTU_ALARM_HIHI;
			if (A.HighEnabled != 0 && Value >= A.High) return AlarmCondition.WRTU_ALARM_HI;
			if (A.LowLowEnabled != 0 && Value <= A.LowLow) return AlarmCondition.WRTU_ALARM_LOLO;
			if (A.LowEnabled != 0 && Value <= A.Low) return AlarmCondition.WRTU_ALARM_LO;
			return AlarmCondition.WRTU_ALARM_NORMAL;
		}

		/// <summary>
		/// Logs every tag's records due up to the clock's time, in time order.
		/// </summary>
		private void UpdateLog()
		{
			if (LoggerState != LoggerState.Started)
			{
				return;
			}
			DateTime now = Now;
			var due = new List<LogRecord>();
			foreach (var tag in _Tags.Values.Where(IsLogged))
			{
				DateTime t;
				for (t = _NextLogTime[tag.Id]; t <= now; t = t.AddSeconds(tag.LogPeriod))
				{
					TagValueInfo v = Sample(tag, t);
					due.Add(new LogRecord { Time = t, Type = RecordTypes.Data, TagId = tag.Id, RawValue = v.RawValueAsInt, CalcValue = v.CalcValueAsFloat });
					if (tag.AlarmCfg.Type != (byte)AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
					{
						continue;
					}
					AlarmCondition last, c = Condition(tag.AlarmCfg, v.CalcValueAsFloat);
					if (!_AlarmState.TryGetValue(tag.Id, out last))
					{
						last = AlarmCondition.WRTU_ALARM_NORMAL;
					}
					if (c != last)
					{
						_AlarmState[tag.Id] = c;
						due.Add(new LogRecord { Time = t, Type = RecordTypes.Alarm, TagId = tag.Id, RawValue = v.RawValueAsInt, CalcValue = v.CalcValueAsFloat, Alarm = c });
					}
				}
				_NextLogTime[tag.Id] = t;
			}
			foreach (var r in due.OrderBy(r => r.Time))
			{
				AddRecord(r);
			}
		}

		private void AddRecord(LogRecord Record)
		{
			Record.RecordId = (uint)_Log.Count + 1;
			_Log.Add(Record);
		}

		private void AddEvent(byte EventId, uint EventData)
		{
			UpdateLog();
			AddRecord(new LogRecord { Time = Now, Type = RecordTypes.Event, EventType = EventType.Information, EventId = EventId, EventData = EventData });
		}

		/// <summary>
		/// InitLogReading2 (Protocol.BuildInitLogReading2Cmd): records from the start id on, of the
		/// kinds in the mask (none = all), within the dates (the end date's minute included).
		/// </summary>
		private void InitLogReading(byte[] D)
		{
			UpdateLog();
			uint start = D[1] == 0 ? 0 : (uint)((D[2] << 24) | (D[3] << 16) | (D[4] << 8) | D[5]);
			int kinds = D[6] == 0 ? 7 : D[6];
			DateTime? from = LogDate(D, 7), to = LogDate(D, 12);
			_Reading = new Queue<LogRecord>(_Log.Where(r => r.RecordId >= start
				&& (kinds & (r.Type == RecordTypes.Data ? 1 : r.Type == RecordTypes.Alarm ? 2 : 4)) != 0
				&& (from == null || r.Time >= from.Value) && (to == null || r.Time < to.Value.AddMinutes(1))));
		}

		private static DateTime? LogDate(byte[] D, int At)
		{
			if (D[At + 1] == 0)
			{
				return null;
			}
			return new DateTime(2000 + D[At], D[At + 1], D[At + 2], D[At + 3], D[At + 4], 0, DateTimeKind.Utc);
		}

		/// <summary>
		/// The next records of the reading started by InitLogReading2, up to 32 a reply.
		/// </summary>
		private byte[] ReadLogRecords()
		{
			var list = new List<byte> { 0 };
			while (_Reading.Count > 0 && list[0] < 32)
			{
				list.AddRange(_Reading.Dequeue().ToArray());
				list[0]++;
			}
			return list.ToArray();
		}
	}
}
