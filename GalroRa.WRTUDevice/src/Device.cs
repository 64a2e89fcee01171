/*
 * Drives one device through an IModbusClient. Connect reads the hardware type, firmware version
 * and logger state, and caches them; later calls pass the cached hardware type and firmware
 * version on so that records are parsed and built in the matching layout. Every command goes
 * through Execute, which checks the three-byte reply header and throws when the reply is short or
 * carries an error code. ReadConfiguration and WriteConfiguration run fixed sequences of steps
 * through RunStep, which raises ConfigOperationProgress as InProgress, then Completed or Failed.
 * List reads fetch an id list first, then each item by its id. Before Connect, HardwareType is
 * Unknown and FirmwareVersion is 0, and those values pick the layouts.
 */
using System;
using System.Collections.Generic;
using GalroRa.Modbus;
using GalroRa.WRTUDevice.Configuration;
using GalroRa.WRTUDevice.Helpers;

namespace GalroRa.WRTUDevice
{
	/// <summary>
	/// The link to one device through a Modbus client: its holding registers and its commands
	/// (Protocol's frames, sent with the execute-command function).
	///
	/// Every command's reply is: the command code, a 16-bit big-endian error code (0 = done, else
	/// one of Errors), then the command's data:
	/// - a read of a setting or an item: the record as its class's ToArray writes it;
	/// - an id list: a 16-bit count, then the ids (4 bytes for expression addresses, else 2);
	/// - ReadLoggerState: one byte, LoggerState;
	/// - GetLogInfo: the number of records in the log (32-bit);
	/// - ReadLogRecords: a count byte, then that many LogRecords; 0 when no more are left;
	/// - ReadTagValue2: TagValueInfo; writes, clears and InitLogReading2: nothing.
	/// The device keeps its clock, its records' times and InitLogReading2's dates in UTC.
	/// </summary>
	public class Device
	{
		/// <summary>
		/// The command code byte plus the 16-bit error code, so a reply's data starts at index 3.
		/// </summary>
		internal const int ReplyHeaderLength = 3;

		/// <summary>
		/// ModbusMap gives holding registers as 4xxxx; on the wire 40001 is register 0.
		/// </summary>
		internal const int HoldingRegistersBase = 40001;

		public IModbusClient Client { get; private set; }
		/// <summary>
		/// These stay Unknown and 0 until Connect reads them from the registers.
		/// </summary>
		public HardwareId HardwareType { get; private set; }
		public int FirmwareVersion { get; private set; }
		public LoggerState LoggerState { get; private set; }

		public bool Connected
		{
			get { return this.Client.Connected; }
		}

		/// <summary>
		/// Progress of ReadConfiguration/WriteConfiguration, one event per step state change.
		/// </summary>
		public event EventHandler<CfgOpProgressEventArgs> ConfigOperationProgress;

		public Device(IModbusClient Client)
		{
			this.Client = Client;
			this.HardwareType = HardwareId.Unknown;
		}

		public void Connect()
		{
			this.Client.Connect();
			// Map addresses become zero-based wire offsets; for example, 40010 - 40001 gives
			// register 9. The client must be connected before these reads.
			this.HardwareType = (HardwareId)this.Client.ReadRegister(ModbusMap.WRTU_MB_HW_TYPE_REG - HoldingRegistersBase);
			this.FirmwareVersion = this.Client.ReadRegister(ModbusMap.WRTU_MB_FIRMWARE_VER - HoldingRegistersBase);
			this.ReadLoggerState();
		}

		public void Disconnect()
		{
			this.Client.Disconnect();
		}

		public LoggerState ReadLoggerState()
		{
			// Byte 3 is the single data byte of the reply. The value is cached in the property as
			// well as returned.
			return this.LoggerState = (LoggerState)this.Execute(Protocol.BuildReadLoggerStateCmd())[ReplyHeaderLength];
		}

		/// <summary>
		/// Sets the device clock to Time, sent as UTC.
		/// </summary>
		public void WriteDateTime(DateTime Time)
		{
			// ToUniversalTime treats a Time whose Kind is Unspecified as local time.
			this.Execute(Protocol.BuildWriteDateTimeCmd(Time.ToUniversalTime()));
		}

		public DeviceConfiguration ReadConfiguration()
		{
			var cfg = new DeviceConfiguration();
			// Taken once, so every step of this run uses the same layout values, even inside the
			// lambdas.
			HardwareId hw = this.HardwareType;
			int fw = this.FirmwareVersion;

			this.RunStep(ConfigOperation.ReadHardwareId, () => cfg.TargetDevice = hw);
			// Reports progress only; no command is sent, because the version was already read at
			// Connect.
			this.RunStep(ConfigOperation.ReadFirmwareVersion, () => { });
			// A step that throws is rethrown by RunStep, so later steps do not run and no partial
			// configuration is returned.
			this.RunStep(ConfigOperation.ReadDeviceInfo, () => cfg.DeviceInfo.Parse(this.Execute(Protocol.BuildReadCfgCmd()), ReplyHeaderLength));
			this.RunStep(ConfigOperation.ReadDataPushingConfig, () => cfg.DataPushingCfg.Parse(this.Execute(Protocol.BuildReadDataPushingCfgCmd()), ReplyHeaderLength, hw, fw));
			this.RunStep(ConfigOperation.ReadSmtpConfig, () => cfg.SmtpCfg.Parse(this.Execute(Protocol.BuildReadSmtpCfgCmd()), ReplyHeaderLength, fw));
			this.RunStep(ConfigOperation.ReadFeatures, () => cfg.Features.Parse(this.Execute(Protocol.BuildReadFeaturesCmd()), ReplyHeaderLength));
			this.RunStep(ConfigOperation.ReadContacts, () => cfg.Contacts = this.ReadItems(ConfigOperation.ReadContacts, Protocol.BuildReadContactsCmd(), 2,
				id => { var c = new ContactInfo(); c.Parse(this.Execute(Protocol.BuildReadContactInfoCmd(id)), ReplyHeaderLength); return c; }));
			this.RunStep(ConfigOperation.ReadMessages, () => cfg.Messages = this.ReadItems(ConfigOperation.ReadMessages, Protocol.BuildReadMessagesCmd(), 2,
				id => { var m = new MessageInfo(); m.Parse(this.Execute(Protocol.BuildReadMessageInfoCmd(id)), ReplyHeaderLength); return m; }));
			this.RunStep(ConfigOperation.ReadVMapList, () => cfg.VMapItems = this.ReadItems(ConfigOperation.ReadVMapList, Protocol.BuildReadVMapListCmd(), 2,
				id => { var v = new VMapItem(); v.Parse(this.Execute(Protocol.BuildReadVMapItemCmd(id)), ReplyHeaderLength, fw); return v; }));
			// Without bitmaps, the step reports only Skipped, with no InProgress before it, and
			// cfg.BitMapItems keeps the value DeviceConfiguration gave it.
			if (this.HasBitMaps)
			{
				this.RunStep(ConfigOperation.ReadBitMapList, () => cfg.BitMapItems = this.ReadItems(ConfigOperation.ReadBitMapList, Protocol.BuildReadBitMapListCmd(), 2,
					id => { var b = new BitMapItem(); b.Parse(this.Execute(Protocol.BuildReadBitMapItemCmd(id)), ReplyHeaderLength); return b; }));
			}
			else
			{
				this.OnProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadBitMapList, OperationState.Skipped));
			}
			this.RunStep(ConfigOperation.ReadTags, () => cfg.Tags = this.ReadItems(ConfigOperation.ReadTags, Protocol.BuildReadTagsV2Cmd(), 2,
				id => { var t = new TagConfig(); t.Parse(this.Execute(Protocol.BuildReadTagCfgCmd(id)), ReplyHeaderLength, hw, fw); return t; }));
			this.RunStep(ConfigOperation.ReadLcdConfig, () => cfg.LcdCfg.Parse(this.Execute(Protocol.BuildReadLcdCfgCmd()), ReplyHeaderLength, fw));
			this.RunStep(ConfigOperation.ReadApnConfig, () => cfg.ApnCfg.Parse(this.Execute(Protocol.BuildReadCellCfgCmd()), ReplyHeaderLength));
			this.RunStep(ConfigOperation.ReadUart1Config, () => cfg.Uart1Cfg.Parse(this.Execute(Protocol.BuildReadUart1CfgCmd()), ReplyHeaderLength));
			this.RunStep(ConfigOperation.ReadRS485Config, () => cfg.Rs485Cfg.Parse(this.Execute(Protocol.BuildReadRS485CfgCmd()), ReplyHeaderLength));
			this.RunStep(ConfigOperation.ReadDOStateConfig, () => cfg.DOStateCfg.Parse(this.Execute(Protocol.BuildReadDOStateConfigCmd()), ReplyHeaderLength, fw));
			this.RunStep(ConfigOperation.ReadDOControlByTag, () => cfg.DOControlByTag.Parse(this.Execute(Protocol.BuildReadDOControlByTagCmd()), ReplyHeaderLength, fw));
			// Expression ids are 4 bytes wide in the list reply; every other list uses 2.
			this.RunStep(ConfigOperation.ReadUserExpressionList, () => cfg.Expressions = this.ReadItems(ConfigOperation.ReadUserExpressionList, Protocol.BuildReadExpressionListCmd(), 4,
				id => { var e = new UserDefinedExpression(); e.Parse(this.Execute(Protocol.BuildReadExpressionItemCmd(id)), ReplyHeaderLength); return e; }));
			return cfg;
		}

		public void WriteConfiguration(DeviceConfiguration Config)
		{
			HardwareId hw = this.HardwareType;
			int fw = this.FirmwareVersion;

			// Defaults and clears run before any item is written, so the device's lists end up
			// with only Config's items. If a later step throws, the remaining steps do not run and
			// the device keeps whatever was written up to then.
			this.RunCommandStep(ConfigOperation.SetDefaults, Protocol.BuildSetDefaultsCmd());
			this.RunCommandStep(ConfigOperation.ClearContacts, Protocol.BuildClearContactsCmd());
			this.RunCommandStep(ConfigOperation.ClearMessages, Protocol.BuildClearMessagesCmd());
			this.RunCommandStep(ConfigOperation.ClearTags, Protocol.BuildClearTagsCmd());
			this.RunCommandStep(ConfigOperation.ClearVMap, Protocol.BuildClearVMapCmd());
			this.RunCommandStep(ConfigOperation.DeleteAllUserExpressions, Protocol.BuildDeleteAllExpressionItemsCmd());
			this.RunCommandStep(ConfigOperation.WriteSmtpConfig, Protocol.BuildWriteSmtpCfgCmd(Config.SmtpCfg, fw));
			this.RunCommandStep(ConfigOperation.WriteDeviceInfo, Protocol.BuildWriteCfgCmd(Config.DeviceInfo, hw, fw));
			this.RunCommandStep(ConfigOperation.WriteDataPushingConfig, Protocol.BuildWriteDataPushingCfgCmd(Config.DataPushingCfg, hw, fw));
			this.RunCommandStep(ConfigOperation.WriteFeatures, Protocol.BuildWriteFeaturesCmd(Config.Features));
			this.RunCommandStep(ConfigOperation.WriteRS485Config, Protocol.BuildWriteRS485CfgCmd(Config.Rs485Cfg, hw, fw));
			this.RunCommandStep(ConfigOperation.WriteUart1Config, Protocol.BuildWriteUart1CfgCmd(Config.Uart1Cfg, hw, fw));
			this.RunCommandStep(ConfigOperation.WriteApnConfig, Protocol.BuildWriteCellCfgCmd(Config.ApnCfg));
			this.RunCommandStep(ConfigOperation.WriteLcdConfig, Protocol.BuildWriteLcdCfgCmd(Config.LcdCfg));
			this.RunCommandStep(ConfigOperation.WriteDOStateConfig, Protocol.BuildWriteDOStateConfigCmd(Config.DOStateCfg, fw));
			this.RunCommandStep(ConfigOperation.WriteDOControlByTag, Protocol.BuildWriteDOControlByTagCmd(Config.DOControlByTag, fw));
			this.WriteItems(ConfigOperation.WriteContacts, Config.Contacts, c => Protocol.BuildWriteContactCfgCmd(c));
			this.WriteItems(ConfigOperation.WriteMessages, Config.Messages, m => Protocol.BuildWriteMessageCfgCmd(m));
			this.WriteItems(ConfigOperation.WriteVMapItems, Config.VMapItems, v => Protocol.BuildWriteVMapItemCmd(v, fw));
			this.WriteItems(ConfigOperation.WriteTags, Config.Tags, t => Protocol.BuildWriteTagCfgCmd(t, hw, fw));
			if (this.HasBitMaps)
			{
				this.WriteItems(ConfigOperation.WriteBitMapItems, Config.BitMapItems, b => Protocol.BuildWriteBitMapItemCmd(b));
			}
			else
			{
				this.OnProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteBitMapItems, OperationState.Skipped));
			}
			this.WriteItems(ConfigOperation.WriteUserExpressions, Config.Expressions, e => Protocol.BuildWriteExpressionItemCmd(e));
			// SaveCounters is the last command, sent after every other write has succeeded.
			this.RunCommandStep(ConfigOperation.SaveCounters, Protocol.BuildSaveCountersCmd());
		}

		public TagValueInfo ReadTagValue(int TagId)
		{
			var info = new TagValueInfo();
			// The TagValueInfo record starts right after the reply header.
			info.Parse(this.Execute(Protocol.BuildReadTagValueV2Cmd(TagId)), ReplyHeaderLength);
			return info;
		}

		/// <summary>
		/// The number of records in the device's log.
		/// </summary>
		public int ReadLoggedRecordsCount()
		{
			// Reads the 32-bit count that starts right after the header.
			return Utils.GetInt32(this.Execute(Protocol.BuildGetLogInfoCmd()), ReplyHeaderLength);
		}

		/// <summary>
		/// Reads the records Options select (no record kind chosen reads every kind): InitLogReading2,
		/// then ReadLogRecords until none are left. Progress(count so far, last record) follows each
		/// batch; IsCanceled is asked before each batch and true throws TaskCancelException.
		/// </summary>
		public List<LogRecord> ReadLoggedData(ReadLoggedDataOptions Options, Action<int, LogRecord> Progress, Func<bool> IsCanceled)
		{
			// Selects the records to read; each ReadLogRecords after this returns the next batch.
			this.Execute(Protocol.BuildInitLogReading2Cmd(Options));
			var records = new List<LogRecord>();
			while (true)
			{
				// Cancel is checked only between batches. Throwing discards the records already
				// collected, because they are not returned.
				if (IsCanceled != null && IsCanceled())
				{
					throw new TaskCancelException("Reading of logged data was canceled.");
				}
				byte[] r = this.Execute(Protocol.BuildReadLogRecordsCmd());
				// Records start one byte past the count, each LogRecord.Length (28) bytes long.
				// For example, in a batch of 3, record 2 starts at 3 + 1 + 2 * 28 = 60 and the
				// batch ends at byte 87.
				int count = r[ReplyHeaderLength];
				if (count == 0)
				{
					return records;
				}
				for (int n = 0; n < count; n++)
				{
					var record = new LogRecord();
					record.Parse(r, ReplyHeaderLength + 1 + n * LogRecord.Length);
					records.Add(record);
				}
				if (Progress != null)
				{
					// Passes the running total and the last record of this batch.
					Progress(records.Count, records[records.Count - 1]);
				}
			}
		}

		#region Replies

		internal static List<int> ParseIdList(byte[] RawData, int Offset, int IdSize)
		{
			// A big-endian 16-bit count comes first, and the ids follow from Offset + 2. For
			// example, with IdSize 2, the bytes 00 02 00 05 00 07 give [5, 7]. A count of 0 gives
			// an empty list.
			int count = (RawData[Offset] << 8) | RawData[Offset + 1];
			var ids = new List<int>();
			for (int i = Offset + 2; ids.Count < count; i += IdSize)
			{
				int id = 0;
				for (int s = 0; s < IdSize; s++)
				{
					// Each id is assembled big-endian from IdSize bytes.
					id = (id << 8) | RawData[i + s];
				}
				ids.Add(id);
			}
			return ids;
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Bitmap items come with tag layout 5 (firmware 261) and are always there on the WRTU-L
		/// models, as TagConfig writes them.
		/// </summary>
		private bool HasBitMaps
		{
			// Firmware 261 or later, or either WRTU-L hardware type.
			get { return this.FirmwareVersion >= 261 || this.HardwareType == HardwareId.WrtuLCompanion || this.HardwareType == HardwareId.WrtuLCloudgate; }
		}

		/// <summary>
		/// Sends one command; a reply carrying an error code raises ProtocolErrorException.
		/// </summary>
		private byte[] Execute(byte[] Request)
		{
			byte[] reply;
			this.Client.ExecuteCommand(Request, out reply);
			// Checked before bytes 1 and 2 are read below.
			if (reply.Length < ReplyHeaderLength)
			{
				throw new ProtocolErrorException(string.Format("Short reply to command {0}.", (WRTUCommands)Request[0]));
			}
			// The error code is big-endian in bytes 1-2. Request[0], the command code, is used
			// only in the exception message.
			int error = (reply[1] << 8) | reply[2];
			if (error != 0)
			{
				throw new ProtocolErrorException(string.Format("Device error {0} (0x{0:X}) on command {1}.", error, (WRTUCommands)Request[0]), error);
			}
			return reply;
		}

		private void OnProgress(CfgOpProgressEventArgs e)
		{
			// Copied to a local so that an unsubscribe between the null check and the call cannot
			// leave it null.
			var handler = this.ConfigOperationProgress;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void RunStep(ConfigOperation Operation, Action Step)
		{
			this.OnProgress(new CfgOpProgressEventArgs(Operation, OperationState.InProgress));
			try
			{
				Step();
			}
			catch (Exception ex)
			{
				// The failure is reported with the exception's message, then rethrown with its
				// original stack trace.
				this.OnProgress(new CfgOpProgressEventArgs(Operation, OperationState.Failed) { ErrorMessage = ex.Message });
				throw;
			}
			this.OnProgress(new CfgOpProgressEventArgs(Operation, OperationState.Completed));
		}

		private void RunCommandStep(ConfigOperation Operation, byte[] Request)
		{
			// The reply is discarded; only Execute's error check matters for these steps.
			this.RunStep(Operation, () => this.Execute(Request));
		}

		private List<T> ReadItems<T>(ConfigOperation Operation, byte[] ListRequest, int IdSize, Func<int, T> ReadItem)
		{
			// Runs inside the caller's RunStep for the same operation. After each item, it raises
			// an extra InProgress event with the total and the number done so far.
			List<int> ids = ParseIdList(this.Execute(ListRequest), ReplyHeaderLength, IdSize);
			var items = new List<T>();
			foreach (int id in ids)
			{
				items.Add(ReadItem(id));
				this.OnProgress(new CfgOpProgressEventArgs(Operation, OperationState.InProgress, ids.Count, items.Count));
			}
			return items;
		}

		private void WriteItems<T>(ConfigOperation Operation, List<T> Items, Func<T, byte[]> BuildRequest)
		{
			this.RunStep(Operation, () =>
			{
				// Items are sent in list order, one command each. An empty list yields only the
				// InProgress and Completed events.
				for (int i = 0; i < Items.Count; i++)
				{
					this.Execute(BuildRequest(Items[i]));
					this.OnProgress(new CfgOpProgressEventArgs(Operation, OperationState.InProgress, Items.Count, i + 1));
				}
			});
		}

		#endregion
	}
}
