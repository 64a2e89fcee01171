/*
 * Runs the Device class against the in-process stub. The tests cover writing a full configuration
 * and reading it back, downloading logged data with filters, progress reports and cancellation,
 * device error codes, and parsing raw reply bytes. The constructor gives each test its own stub
 * and connection. Dispose disconnects before it stops the stub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalroRa.Modbus;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;
using GalroRa.WRTUDevice.Constants;
using GalroRa.WRTUDevice.Helpers;
using WRTUDeviceStub;
using Xunit;

namespace WRTU.Tests
{
	/// <summary>
	/// The device link against the device stand-in, in process, over Modbus TCP on 127.0.0.1.
	/// </summary>
	public class DeviceTests : IDisposable
	{
		private readonly DeviceStub _Stub;
		private readonly Device _Device;
		/// <summary>
		/// The tests write this UTC time to the stub's clock so the times of logged records can be
		/// asserted.
		/// </summary>
		private static readonly DateTime Clock = new DateTime(2024, 3, 5, 14, 30, 30, DateTimeKind.Utc);

		public DeviceTests()
		{
			// With this setting, LoggedDataIsRead expects ten data records of tag 1.
			_Stub = new DeviceStub(1, 0, 0) { HistoryMinutes = 10 };
			_Stub.Start();
			_Device = new Device(new ModbusTcpClient(1, "127.0.0.1", _Stub.TcpPort));
			_Device.Connect();
		}

		public void Dispose()
		{
			_Device.Disconnect();
			_Stub.Stop();
		}

		private static DeviceConfiguration FullConfiguration()
		{
			// Every section gets at least one non-default value, so the round trip below uses the
			// read and write command of each section.
			var cfg = new DeviceConfiguration { TargetDevice = HardwareId.nanoWiPOM_M7 };
			cfg.DeviceInfo.Name = "Pump station";
			cfg.DeviceInfo.LogTagsPeriod = 300;
			cfg.SmtpCfg.Port = 587;
			cfg.DataPushingCfg.IsEnabled = true;
			cfg.DataPushingCfg.Login = "station7";
			cfg.Features.FeatureFlags = 0x105;
			cfg.Uart1Cfg.Baudrate = 19200;
			cfg.Rs485Cfg.Parity = 2;
			cfg.ApnCfg.Server = "apn.example";
			cfg.LcdCfg.LcdSwitchDelay = 5;
			cfg.DOStateCfg.DOBehaviorOnReboot[3] = (DOBehaviorOnReboot)1;
			cfg.DOControlByTag = new DigitalOutputControlByTag { IsEnabled = true, TagId = 2 };
			for (int id = 1; id <= 2; id++)
			{
				cfg.AddContact(new ContactInfo { FirstName = "First" + id, LastName = "Last", Phone1 = "555-010" + id, Phone2 = "", Email1 = "c" + id + "@mail.example", Email2 = "", Title = "Operator" });
				cfg.AddMessage(new MessageInfo { Text = "Level alarm " + id });
				var tag = new TagConfig { Name = "Level" + id, Units1 = "m", Units2 = "", Type = 0, Addr = id, LogPeriod = 60, a = 1.5f, b = -2 };
				// Scaling maps raw counts from 1000 to 64000 onto 0 to 10.
				// ConfigurationWrittenIsReadBack checks this mapping on a live tag value.
				tag.ScalingInfo = new ScalingInfo { IsEnabled = true, ZeroScaleCounts = 1000, FullScaleCounts = 64000, ZeroScaleOutput = 0, FullScaleOutput = 10 };
				tag.AlarmCfg.Type = (byte)AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
				tag.AlarmCfg.High = 8;
				tag.AlarmCfg.HighEnabled = 1;
				for (int c = 1; c <= Limits.WRTU_TAG_ALARM_COUNT; c++)
				{
					// Every alarm condition from 1 to the limit gets a list, and only HI names
					// contacts 1 and 2.
					tag.AlarmCfg.Contacts[(AlarmCondition)c] = c == (int)AlarmCondition.WRTU_ALARM_HI ? new List<int> { 1, 2 } : new List<int>();
				}
				tag.AlarmCfg.Messages[AlarmCondition.WRTU_ALARM_HI] = id;
				cfg.AddTag(tag);
			}
			cfg.AddVMapItem(new VMapItem { TagId = 1, Value = 3, Text = "Full" });
			cfg.AddBitMapItem(new BitMapItem { TagId = 2, Position = 4, Value0 = "Closed", Value1 = "Open" });
			var expr = new UserDefinedExpression { RegAddress = 40201 };
			expr.Expression[0] = 7;
			cfg.AddUserExpression(expr);
			return cfg;
		}

		[Fact]
		public void ConfigurationWrittenIsReadBack()
		{
			DeviceConfiguration written = FullConfiguration();
			var completed = new List<ConfigOperation>();
			_Device.ConfigOperationProgress += (s, e) => { if (e.State == OperationState.Completed) completed.Add(e.Operation); };

			_Device.WriteConfiguration(written);
			DeviceConfiguration read = _Device.ReadConfiguration();

			Assert.Equal(written.SaveToString("1"), read.SaveToString("1"));
			var steps = Enum.GetValues(typeof(ConfigOperation)).Cast<ConfigOperation>().ToList();
			// The write completes every operation from SetDefaults upward in enum order, and the
			// read then completes those below SetDefaults. The assert therefore fixes the order of
			// the steps.
			Assert.Equal(steps.Where(o => o >= ConfigOperation.SetDefaults).Concat(steps.Where(o => o < ConfigOperation.SetDefaults)), completed);
			TagValueInfo value = _Device.ReadTagValue(2);
			Assert.Equal(TagValueState.Valid, value.State);
			// For a raw value of 33500 the expected result is (33500 - 1000) * 10 / 63000 ≈ 5.159,
			// compared to 3 decimals. The tag's a and b take no part in this expected value.
			Assert.Equal((value.RawValueAsInt - 1000) * 10f / 63000, value.CalcValueAsFloat, 3);
		}

		[Fact]
		public void LoggedDataIsRead()
		{
			_Device.WriteDateTime(Clock);
			_Device.WriteConfiguration(FullConfiguration());
			int progressCount = 0;

			// The progress callback keeps the last count reported, and the cancel callback never
			// asks to stop.
			List<LogRecord> records = _Device.ReadLoggedData(new ReadLoggedDataOptions(), (n, last) => progressCount = n, () => false);

			Assert.Equal(_Device.ReadLoggedRecordsCount(), records.Count);
			Assert.Equal(records.Count, progressCount);
			// Record ids run from 1 to the count with no gaps.
			Assert.Equal(Enumerable.Range(1, records.Count).Select(i => (uint)i), records.Select(r => r.RecordId));
			List<LogRecord> data = records.Where(r => r.Type == RecordTypes.Data && r.TagId == 1).ToList();
			Assert.Equal(10, data.Count);
			// There are ten records a minute apart, the first nine minutes before the clock's
			// minute. The expected time has no DateTimeKind set.
			Assert.Equal(new DateTime(2024, 3, 5, 14, 21, 0), data[0].Time);
			// Writing the configuration logs an ADD_TAG event whose data is the tag id, here the
			// second tag.
			Assert.Contains(records, r => r.Type == RecordTypes.Event && r.EventId == Events.WRTU_EVENT_ADD_TAG && r.EventData == 2);
		}

		[Fact]
		public void LoggedDataIsFilteredByKindAndDate()
		{
			_Device.WriteDateTime(Clock);
			_Device.WriteConfiguration(FullConfiguration());

			var events = _Device.ReadLoggedData(new ReadLoggedDataOptions { ReadEventRecords = true }, null, null);
			var range = _Device.ReadLoggedData(new ReadLoggedDataOptions { ReadDataRecords = true, StartDateRange = new DateTime(2024, 3, 5, 14, 24, 0, DateTimeKind.Utc), EndDateRange = new DateTime(2024, 3, 5, 14, 26, 0, DateTimeKind.Utc) }, null, null);
			var fromId = _Device.ReadLoggedData(new ReadLoggedDataOptions { StartRecordId = 5 }, null, null);

			Assert.NotEmpty(events);
			Assert.All(events, r => Assert.Equal(RecordTypes.Event, r.Type));
			// Both ends of the date range are included: minutes 24, 25 and 26, with one record for
			// each of the two tags.
			Assert.Equal(new[] { 24, 24, 25, 25, 26, 26 }, range.Select(r => r.Time.Minute).OrderBy(m => m));
			Assert.All(range, r => Assert.Equal(RecordTypes.Data, r.Type));
			// StartRecordId skips the records before it, so the first record returned has id 5.
			Assert.Equal(5u, fromId[0].RecordId);
		}

		[Fact]
		public void CanceledReadStops()
		{
			_Device.WriteConfiguration(FullConfiguration());
			int batches = 0;

			// The cancel check turns true once the first batch has been reported, so the read
			// throws before a second batch and batches stays at 1.
			Assert.Throws<TaskCancelException>(() => _Device.ReadLoggedData(new ReadLoggedDataOptions(), (n, last) => batches++, () => batches > 0));
			Assert.Equal(1, batches);
		}

		[Fact]
		public void DeviceErrorRaisesProtocolError()
		{
			// No tag 99 exists, so the device's error code reaches the caller in
			// ProtocolErrorException.ErrorCode.
			var e = Assert.Throws<ProtocolErrorException>(() => _Device.ReadTagValue(99));
			Assert.Equal(Errors.E_MISSING, e.ErrorCode);
		}

		[Fact]
		public void RepliesAreParsed()
		{
			// The record id is the first four bytes, big-endian: 0x00000102 = 258. FF FF FF FE is
			// the signed raw value -2. 00 00 80 3F is the float 1 in little-endian order. The last
			// four bytes, 0x0000015E, give event data 350.
			byte[] raw = { 0, 0, 1, 2, 24, 3, 5, 14, 30, 9, 2, 0, 7, 0xFF, 0xFF, 0xFF, 0xFE, 0, 0, 0x80, 0x3F, 2, 3, 0x4F, 0, 0, 1, 0x5E };
			var r = new LogRecord();
			r.Parse(raw, 0);
			Assert.Equal(new object[] { 258u, new DateTime(2024, 3, 5, 14, 30, 9), RecordTypes.Alarm, 7, -2, 1f, AlarmCondition.WRTU_ALARM_HI, EventType.Alarm, Events.WRTU_EVENT_FIRMWARE_REV, 350u },
				new object[] { r.RecordId, r.Time, r.Type, r.TagId, r.RawValue, r.CalcValue, r.Alarm, r.EventType, r.EventId, r.EventData });
			Assert.Equal(DateTimeKind.Utc, r.Time.Kind);

			var v = new TagValueInfo();
			// Offset 1 skips the leading 9. Id 0x012C = 300, state 2, and raw 0x0000FA00 = 64000
			// as both unsigned and signed. The floats 1000 and 10 come in little-endian order.
			v.Parse(new byte[] { 9, 0, 0, 1, 0x2C, 2, 0, 0, 0xFA, 0, 0, 0, 0x7A, 0x44, 0, 0, 0x20, 0x41 }, 1);
			Assert.Equal(new object[] { 300, 2, 64000u, 64000, 1000f, 10f }, new object[] { v.Id, v.State, v.RawValueAsUInt, v.RawValueAsInt, v.RawValueAsFloat, v.CalcValueAsFloat });

			// A two-byte count of 2 comes first, then each id as four bytes big-endian: 0x00009D09
			// = 40201 and 0x00010020.
			Assert.Equal(new[] { 40201, 0x10020 }, Device.ParseIdList(new byte[] { 0, 2, 0, 0, 0x9D, 0x09, 0, 1, 0, 0x20 }, 0, 4));
		}
	}
}
