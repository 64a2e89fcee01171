// Stands in for the WRTU field device: its command set, carried by the execute-command function.
// Settings and items are kept as the library's record classes (items by id), written from the
// command frames with the classes' Parse and read back with their ToArray; replies follow the
// layout GalroRa.WRTUDevice.Device states.
using System;
using System.Collections.Generic;
using System.Linq;
using GalroRa.Modbus;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Configuration;

namespace WRTUDeviceStub
{
	public partial class DeviceStub
	{
		/// <summary>
		/// The device's settings; its lists stay unused, the items are kept below by id.
		/// </summary>
		private DeviceConfiguration _Cfg = new DeviceConfiguration();
		private readonly SortedDictionary<int, ContactInfo> _Contacts = new SortedDictionary<int, ContactInfo>();
		private readonly SortedDictionary<int, MessageInfo> _Messages = new SortedDictionary<int, MessageInfo>();
		private readonly SortedDictionary<int, VMapItem> _VMap = new SortedDictionary<int, VMapItem>();
		private readonly SortedDictionary<int, BitMapItem> _BitMap = new SortedDictionary<int, BitMapItem>();
		private readonly SortedDictionary<int, TagConfig> _Tags = new SortedDictionary<int, TagConfig>();
		private readonly SortedDictionary<int, UserDefinedExpression> _Expressions = new SortedDictionary<int, UserDefinedExpression>();

		/// <summary>
		/// Model and firmware, kept in their registers (ModbusMap) where the client reads them.
		/// </summary>
		public HardwareId HardwareType
		{
			get { return (HardwareId)Registers[ModbusMap.WRTU_MB_HW_TYPE_REG - Device.HoldingRegistersBase]; }
			set { Registers[ModbusMap.WRTU_MB_HW_TYPE_REG - Device.HoldingRegistersBase] = (ushort)value; }
		}

		public int FirmwareVersion
		{
			get { return Registers[ModbusMap.WRTU_MB_FIRMWARE_VER - Device.HoldingRegistersBase]; }
			set { Registers[ModbusMap.WRTU_MB_FIRMWARE_VER - Device.HoldingRegistersBase] = (ushort)value; }
		}

		/// <summary>
		/// Runs one command and answers with the command code, the error code (0 = done) and data.
		/// A ProtocolErrorException thrown by a command carries the device's error code; an unknown
		/// command gets a Modbus exception reply.
		/// </summary>
		private byte[] Execute(byte[] Data)
		{
			byte[] data;
			int error = 0;
			try
			{
				data = Run((WRTUCommands)Data[0], Data);
			}
			catch (ProtocolErrorException e)
			{
				error = e.ErrorCode;
				data = new byte[0];
			}
			return Replies.BuildReply(Data[0], error, data);
		}

		private byte[] Run(WRTUCommands Command, byte[] D)
		{
			HardwareId hw = HardwareType;
			int fw = FirmwareVersion;
			byte[] none = new byte[0];
			switch (Command)
			{
				case WRTUCommands.SetDefaults:
					_Cfg = new DeviceConfiguration();
					_Contacts.Clear();
					_Messages.Clear();
					_VMap.Clear();
					_BitMap.Clear();
					_Expressions.Clear();
					ClearTags();
					return none;
				case WRTUCommands.SaveCounters:
					return none;

				case WRTUCommands.ReadCfg: return _Cfg.DeviceInfo.ToArray(hw, fw);
				case WRTUCommands.WriteCfg: _Cfg.DeviceInfo.Parse(D, 1); return none;
				case WRTUCommands.ReadSmtpCfg: return _Cfg.SmtpCfg.ToArray(fw);
				case WRTUCommands.WriteSmtpCfg: _Cfg.SmtpCfg.Parse(D, 1, fw); return none;
				case WRTUCommands.ReadDataPushingCfg: return _Cfg.DataPushingCfg.ToArray(hw, fw);
				case WRTUCommands.WriteDataPushingCfg: _Cfg.DataPushingCfg.Parse(D, 1, hw, fw); return none;
				case WRTUCommands.ReadFeatures: return Protocol.BuildWriteFeaturesCmd(_Cfg.Features).Skip(1).ToArray();
				case WRTUCommands.WriteFeatures: _Cfg.Features.Parse(D, 1); return none;
				case WRTUCommands.ReadLcdCfg: return _Cfg.LcdCfg.ToArray();
				case WRTUCommands.WriteLcdCfg: _Cfg.LcdCfg.Parse(D, 1, fw); return none;
				case WRTUCommands.ReadCellCfg: return _Cfg.ApnCfg.ToArray();
				case WRTUCommands.WriteCellCfg: _Cfg.ApnCfg.Parse(D, 1); return none;
				case WRTUCommands.ReadUart1Cfg: return _Cfg.Uart1Cfg.ToArray(hw, fw);
				case WRTUCommands.WriteUart1Cfg: _Cfg.Uart1Cfg.Parse(D, 1); return none;
				case WRTUCommands.ReadUART2Cfg: return _Cfg.Rs485Cfg.ToArray(hw, fw);
				case WRTUCommands.WriteUART2Cfg: _Cfg.Rs485Cfg.Parse(D, 1); return none;
				case WRTUCommands.ReadTCPIPCfg: return _Cfg.DOStateCfg.ToArray(fw);
				case WRTUCommands.WriteTCPIPCfg: _Cfg.DOStateCfg.Parse(D, 1, fw); return none;
				case WRTUCommands.ReadDOExpressionList: return _Cfg.DOControlByTag.ToArray(fw);
				case WRTUCommands.WriteDOExpressionList: _Cfg.DOControlByTag.Parse(D, 1, fw); return none;

				case WRTUCommands.ReadContacts: return Replies.BuildIdList(_Contacts.Keys, 2);
				case WRTUCommands.ReadContactInfo: return Get(_Contacts, Id16(D), Errors.E_CFG_INVALID_CONTACTS_ID).ToArray();
				case WRTUCommands.WriteContactInfo:
				{
					var c = new ContactInfo();
					c.Parse(D, 2);
					_Contacts[c.Id] = c;
					AddEvent(Events.WRTU_EVENT_ADD_CONTACT, (uint)c.Id);
					return none;
				}
				case WRTUCommands.DeleteContact: Remove(_Contacts, Id16(D), Errors.E_CFG_INVALID_CONTACTS_ID); return none;
				case WRTUCommands.ClearContacts: _Contacts.Clear(); return none;

				case WRTUCommands.ReadMessages: return Replies.BuildIdList(_Messages.Keys, 2);
				case WRTUCommands.ReadMessageInfo: return Get(_Messages, Id16(D), Errors.E_CFG_INVALID_MESSAGE_ID).ToArray();
				case WRTUCommands.WriteMessageInfo:
				{
					var m = new MessageInfo();
					m.Parse(D, 2);
					_Messages[m.Id] = m;
					AddEvent(Events.WRTU_EVENT_ADD_MESSAGE, (uint)m.Id);
					return none;
				}
				case WRTUCommands.DeleteMessage: Remove(_Messages, Id16(D), Errors.E_CFG_INVALID_MESSAGE_ID); return none;
				case WRTUCommands.ClearMessages: _Messages.Clear(); return none;

				case WRTUCommands.ReadVMapList: return Replies.BuildIdList(_VMap.Keys, 2);
				case WRTUCommands.ReadVMapItem: return Get(_VMap, Id16(D), Errors.E_CFG_NO_VMAP_ITEM).ToArray(fw);
				case WRTUCommands.WriteVMapItem:
				{
					var v = new VMapItem();
					v.Parse(D, 2, fw);
					_VMap[v.Id] = v;
					return none;
				}
				case WRTUCommands.DeleteVMapItem: Remove(_VMap, Id16(D), Errors.E_CFG_NO_VMAP_ITEM); return none;
				case WRTUCommands.ClearVMap: _VMap.Clear(); return none;

				case WRTUCommands.ReadBitMapList: return Replies.BuildIdList(_BitMap.Keys, 2);
				case WRTUCommands.ReadBitMapItem: return Get(_BitMap, Id16(D), Errors.E_CFG_NO_BMAP_ITEM).ToArray();
				case WRTUCommands.WriteBitMapItem:
				{
					var b = new BitMapItem();
					b.Parse(D, 1);
					_BitMap[b.Id] = b;
					return none;
				}
				case WRTUCommands.DeleteBitMapItem: Remove(_BitMap, Id16(D), Errors.E_CFG_NO_BMAP_ITEM); return none;
				case WRTUCommands.DeleteTagBitMapItems:
					foreach (int id in _BitMap.Where(p => p.Value.TagId == Id16(D)).Select(p => p.Key).ToList())
					{
						_BitMap.Remove(id);
					}
					return none;
				case WRTUCommands.DeleteAllBitMapItems: _BitMap.Clear(); return none;

				case WRTUCommands.ReadExpressionList: return Replies.BuildIdList(_Expressions.Keys, 4);
				case WRTUCommands.ReadExpressionItem: return Get(_Expressions, Id32(D), Errors.E_CFG_NO_UEXPR_ITEM).ToArray();
				case WRTUCommands.WriteExpressionItem:
				{
					var e = new UserDefinedExpression();
					e.Parse(D, 1);
					_Expressions[e.RegAddress] = e;
					return none;
				}
				case WRTUCommands.DeleteExpressionItem: Remove(_Expressions, Id32(D), Errors.E_CFG_NO_UEXPR_ITEM); return none;
				case WRTUCommands.DeleteAllExpressionItems: _Expressions.Clear(); return none;

				case WRTUCommands.ReadTagsV2: return Replies.BuildIdList(_Tags.Keys, 2);
				case WRTUCommands.ReadTagCfg: return Get(_Tags, Id16(D), Errors.E_MISSING).ToArray(hw, fw);
				case WRTUCommands.WriteTagCfg:
				{
					var t = new TagConfig();
					t.Parse(D, 1, hw, fw);
					WriteTag(t);
					return none;
				}
				case WRTUCommands.DeleteTag:
					Get(_Tags, Id16(D), Errors.E_MISSING);
					RemoveTag(Id16(D));
					return none;
				case WRTUCommands.ClearTags: ClearTags(); return none;
				case WRTUCommands.ReadTagValue2: return Sample(Get(_Tags, Id32(D), Errors.E_MISSING), Now).ToArray();

				case WRTUCommands.WriteDateTime:
					SetClock(new DateTime((D[2] << 8) | D[3], D[4], D[5], D[6], D[7], D[8], DateTimeKind.Utc));
					return none;

				case WRTUCommands.ReadLoggerState: return new byte[] { (byte)LoggerState };
				case WRTUCommands.GetLogInfo:
				{
					UpdateLog();
					int n = _Log.Count;
					return new byte[] { (byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n };
				}
				case WRTUCommands.InitLogReading2: InitLogReading(D); return none;
				case WRTUCommands.ReadLogRecords: return ReadLogRecords();
			}
			throw new ModbusExceptionException("Unknown command", ModbusExceptionCodes.ILLEGAL_FUNC);
		}

		private static int Id16(byte[] D)
		{
			return (D[1] << 8) | D[2];
		}

		private static int Id32(byte[] D)
		{
			return (D[1] << 24) | (D[2] << 16) | (D[3] << 8) | D[4];
		}

		private static T Get<T>(SortedDictionary<int, T> Items, int Id, int Error)
		{
			T item;
			if (!Items.TryGetValue(Id, out item))
			{
				throw new ProtocolErrorException("No such item", Error);
			}
			return item;
		}

		private static void Remove<T>(SortedDictionary<int, T> Items, int Id, int Error)
		{
			if (!Items.Remove(Id))
			{
				throw new ProtocolErrorException("No such item", Error);
			}
		}
	}
}
