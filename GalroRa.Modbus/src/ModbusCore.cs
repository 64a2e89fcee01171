/*
 * Builds Modbus request frames (unit id plus PDU) for reading holding registers, writing one or
 * many registers and a custom execute command, and checks and parses the replies. Each builder
 * fills a ModbusCmdData with the request bytes, the expected reply length and the number of
 * values. ParseReply relies on the RequestedValues set by the builder, so it must get the same
 * ModbusCmdData the request came from, after the TCP or RTU check has passed. Multi-byte fields
 * are big-endian except the RTU CRC. Range checks run before any bytes are built, so bad input
 * throws ArgumentException and no frame is produced.
 */
using System;
using System.Collections.Generic;

namespace GalroRa.Modbus
{
	/// <summary>
	/// Builds requests, parses replies and checks frames for both Modbus clients. Request data is
	/// the unit id and the PDU, without the TCP header or the RTU CRC.
	/// </summary>
	public static class ModbusCore
	{
		/// <summary>
		/// A single read is the same frame as a batch read of count 1, so ParseReply also fills
		/// ReadValue with that one register.
		/// </summary>
		public static ModbusCmdData BuildReadRequestData(byte DeviceId, int RegAddr)
		{
			return BuildBatchReadRequestData(DeviceId, RegAddr, 1);
		}

		public static ModbusCmdData BuildBatchReadRequestData(byte DeviceId, int RegStartAddr, int Count)
		{
			// Count is limited to 1..MB_MAX_READ_REGISTERS, and the last register of the range
			// must not pass 0xFFFF.
			CheckAddress(RegStartAddr, Count, ModbusConstants.MB_MAX_READ_REGISTERS);

			var CmdData = new ModbusCmdData();
			CmdData.Id = ModbusConstants.MB_FUNC_READ_HOLDING_REGISTERS;
			// Address and count go high byte first: start 0x1234 with count 10 gives 0x12 0x34
			// 0x00 0x0A after the unit id and function.
			CmdData.RequestData = new byte[] { DeviceId, CmdData.Id, (byte)(RegStartAddr >> 8), (byte)RegStartAddr, (byte)(Count >> 8), (byte)Count };
			CmdData.RequestLength = CmdData.RequestData.Length;
			// unit id, function, byte count and two bytes a register
			CmdData.ReplyLength = 3 + Count * 2;
			// For count 10 the expected reply is 3 + 10 * 2 = 23 bytes, and ParseReply checks the
			// reply's byte count against this RequestedValues.
			CmdData.RequestedValues = Count;
			return CmdData;
		}

		public static ModbusCmdData BuildWriteRequestData(byte DeviceId, int RegAddr, int Value)
		{
			// Count 1 with max 1 leaves only the 0..65535 address check in force.
			CheckAddress(RegAddr, 1, 1);
			CheckValue(Value);

			var CmdData = new ModbusCmdData();
			CmdData.Id = ModbusConstants.MB_FUNC_WRITE_SINGLE_REGISTER;
			// Only the low 16 bits are sent, so -1 and 65535 both go out as 0xFF 0xFF.
			CmdData.RequestData = new byte[] { DeviceId, CmdData.Id, (byte)(RegAddr >> 8), (byte)RegAddr, (byte)(Value >> 8), (byte)Value };
			CmdData.RequestLength = CmdData.RequestData.Length;
			// The reply echoes the request.
			CmdData.ReplyLength = CmdData.RequestLength;
			CmdData.WriteValue = Value;
			CmdData.RequestedValues = 1;
			return CmdData;
		}

		public static ModbusCmdData BuildBatchWriteRequestData(byte DeviceId, int RegStartAddr, List<int> Values)
		{
			// A null list throws here, and an empty list fails in CheckAddress because Count must
			// be at least 1.
			if (Values == null)
			{
				throw new ArgumentException("Values list is empty.");
			}
			CheckAddress(RegStartAddr, Values.Count, ModbusConstants.MB_MAX_WRITE_REGISTERS);

			// For 3 values the header ends with count 0x00 0x03 and byte count 6.
			var data = new List<byte> { DeviceId, ModbusConstants.MB_FUNC_WRITE_MULTIPLE_REGISTERS,
				(byte)(RegStartAddr >> 8), (byte)RegStartAddr, (byte)(Values.Count >> 8), (byte)Values.Count, (byte)(Values.Count * 2) };
			foreach (int v in Values)
			{
				// Each value is checked as it is appended, so an out-of-range value throws partway
				// through and nothing is returned.
				CheckValue(v);
				data.Add((byte)(v >> 8));
				data.Add((byte)v);
			}

			var CmdData = new ModbusCmdData();
			CmdData.Id = ModbusConstants.MB_FUNC_WRITE_MULTIPLE_REGISTERS;
			CmdData.RequestData = data.ToArray();
			CmdData.RequestLength = CmdData.RequestData.Length;
			// unit id, function, start address and register count
			CmdData.ReplyLength = 6;
			CmdData.RequestedValues = Values.Count;
			return CmdData;
		}

		public static ModbusCmdData BuildExecuteCmdData(byte DeviceId, byte[] Data)
		{
			if (Data == null || Data.Length > ModbusConstants.MB_MAX_DATA_LEN)
			{
				throw new ArgumentException("Command data is missing or too long.");
			}

			var CmdData = new ModbusCmdData();
			CmdData.Id = ModbusConstants.MB_FUNC_EXECUTE_CMD;
			// Bytes 0..3 hold the unit id, the function and the data length high byte first, and
			// Data is copied at MB_CUSTOM_CMD_HEADER_LEN; 300 data bytes give a length of 0x01
			// 0x2C.
			CmdData.RequestData = new byte[ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN + Data.Length];
			CmdData.RequestData[0] = DeviceId;
			CmdData.RequestData[1] = CmdData.Id;
			CmdData.RequestData[2] = (byte)(Data.Length >> 8);
			CmdData.RequestData[3] = (byte)Data.Length;
			Data.CopyTo(CmdData.RequestData, ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN);
			CmdData.RequestLength = CmdData.RequestData.Length;
			return CmdData;
		}

		/// <summary>
		/// Fills ReadBatchValues and ReadValue from a read reply (unit id first).
		/// </summary>
		public static void ParseReply(ModbusCmdData CmdData)
		{
			// Replies to other functions carry no register values, so nothing is filled.
			if (CmdData.Id != ModbusConstants.MB_FUNC_READ_HOLDING_REGISTERS)
			{
				return;
			}

			// ReplyData starts at the unit id, so index 2 is the byte count and the values begin
			// at index 3.
			int byteCount = CmdData.ReplyData[2];
			if (byteCount != CmdData.RequestedValues * 2)
			{
				throw new InvalidOperationException(string.Format("Device return unexpected byte count: {0}", byteCount));
			}

			CmdData.ReadBatchValues = new List<int>();
			for (int i = 0; i < CmdData.RequestedValues; i++)
			{
				// Each value is two bytes, high byte first: 0x01 0x02 gives 258. Results are
				// 0..65535 and never negative.
				CmdData.ReadBatchValues.Add((CmdData.ReplyData[3 + i * 2] << 8) | CmdData.ReplyData[4 + i * 2]);
			}
			// The builders require a count of at least 1, so index 0 exists for commands they
			// made.
			CmdData.ReadValue = CmdData.ReadBatchValues[0];
		}

		/// <summary>
		/// Modbus CRC-16 (polynomial 0xA001, initial 0xFFFF) of the first Length bytes.
		/// </summary>
		public static ushort Crc16(byte[] Data, int Length)
		{
			// Each byte is XORed into the low bits and shifted out one bit at a time, and a set
			// low bit XORs in 0xA001 after the shift.
			ushort crc = 0xFFFF;
			for (int i = 0; i < Length; i++)
			{
				crc ^= Data[i];
				for (int bit = 0; bit < 8; bit++)
				{
					crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
				}
			}
			return crc;
		}

		public static bool IsTcpException(byte[] Reply, ushort RequestId, byte FuncId)
		{
			// An exception reply has the matching transaction id and the function with its high
			// bit set, so 0x03 becomes 0x83. The length field is not read.
			return Reply[0] == (byte)(RequestId >> 8) && Reply[1] == (byte)RequestId
				&& Reply[ModbusConstants.MB_TCP_HEADER_LEN + 1] == (FuncId | 0x80);
		}

		/// <summary>
		/// Checks a TCP reply whose MBAP length field must be Length (unit id and PDU).
		/// </summary>
		public static void CheckTcpReply(byte[] Reply, int Length, ushort RequestId, byte DeviceId, byte FuncId)
		{
			// Bytes 0..1 are the transaction id, bytes 4..5 the length of unit id plus PDU, and
			// the unit id and function follow at MB_TCP_HEADER_LEN.
			if (Reply[0] != (byte)(RequestId >> 8) || Reply[1] != (byte)RequestId)
			{
				throw new InvalidOperationException("Incorrect transaction ID in response.");
			}
			if (((Reply[4] << 8) | Reply[5]) != Length)
			{
				throw new InvalidOperationException("Incorrect data length in response.");
			}
			if (Reply[ModbusConstants.MB_TCP_HEADER_LEN] != DeviceId || Reply[ModbusConstants.MB_TCP_HEADER_LEN + 1] != FuncId)
			{
				throw new InvalidOperationException("Incorrect device ID and/or command ID byte(s) in response.");
			}
		}

		public static bool IsRtuException(byte[] Reply, byte FuncId)
		{
			// An exception frame has the fixed length MB_RTU_EXCEPTION_REPLY_LEN, so its CRC is
			// checked over exactly that many bytes.
			return Reply[1] == (FuncId | 0x80) && IsCrcValid(Reply, ModbusConstants.MB_RTU_EXCEPTION_REPLY_LEN);
		}

		/// <summary>
		/// Checks an RTU reply of Length bytes, CRC included.
		/// </summary>
		public static void CheckRtuReply(byte[] Reply, int Length, byte DeviceId, byte FuncId)
		{
			// Four bytes is the least that holds the unit id, the function and the CRC, and the
			// checks below read bytes 0..3 and the last two.
			if (Length < 4)
			{
				throw new InvalidOperationException("Incorrect data length in response.");
			}
			if (Reply[0] != DeviceId || Reply[1] != FuncId)
			{
				throw new InvalidOperationException("Incorrect device ID and/or command ID byte(s) in response.");
			}
			// Only the execute command has a length field at bytes 2..3, and it must equal the
			// bytes between the header and the CRC.
			if (FuncId == ModbusConstants.MB_FUNC_EXECUTE_CMD && ((Reply[2] << 8) | Reply[3]) != Length - ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN - ModbusConstants.MB_RTU_CRC16_LEN)
			{
				throw new InvalidOperationException("Incorrect data length in response.");
			}
			// The CRC is checked last, so a frame with a wrong id reports the id error even if its
			// CRC is also bad.
			if (!IsCrcValid(Reply, Length))
			{
				throw new InvalidOperationException("Incorrect CRC-16 in response.");
			}
		}

		/// <summary>
		/// Whether the last two of Length bytes are the CRC-16 of the others, low byte first.
		/// </summary>
		public static bool IsCrcValid(byte[] Frame, int Length)
		{
			// A CRC of 0x1234 is stored as 0x34 then 0x12. Length must be at least 2.
			return Crc16(Frame, Length - 2) == (Frame[Length - 2] | (Frame[Length - 1] << 8));
		}

		private static void CheckAddress(int RegStartAddr, int Count, int MaxCount)
		{
			// The count check then keeps the last register within 0xFFFF: start 0xFFF0 with count
			// 20 ends at 0x10003 and throws.
			if (RegStartAddr < 0 || RegStartAddr > 0xFFFF)
			{
				throw new ArgumentException("Register address must be in range 0..65535");
			}
			if (Count < 1 || Count > MaxCount || RegStartAddr + Count - 1 > 0xFFFF)
			{
				throw new ArgumentException(string.Format("Register count must be in range 1..{0}", MaxCount));
			}
		}

		private static void CheckValue(int Value)
		{
			// Accepts -32768..65535, so both signed and unsigned 16-bit values pass.
			if (Value < short.MinValue || Value > ushort.MaxValue)
			{
				throw new ArgumentException("Register value must be a 16-bit value");
			}
		}
	}
}
