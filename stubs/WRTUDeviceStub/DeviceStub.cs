// Stands in for the WRTU field device: answers Modbus TCP and RTU frames (raw bytes over TCP, for
// a socat pty) on 127.0.0.1 from its register table and its command handler (Execute).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalroRa.Modbus;

namespace WRTUDeviceStub
{
	public partial class DeviceStub
	{
		public const int RegisterCount = 0x1000;

		/// <summary>
		/// Holding registers 0x0000..0x0FFF, all writable. Lock on the array to touch it while running.
		/// </summary>
		public readonly ushort[] Registers = new ushort[RegisterCount];

		public byte UnitId { get; private set; }

		/// <summary>
		/// Ports asked for (0 = any free one); after Start they hold the ports actually listened on.
		/// </summary>
		public int TcpPort { get; private set; }
		public int RtuPort { get; private set; }

		private TcpListener _TcpListener;
		private TcpListener _RtuListener;
		private readonly List<Socket> _Connections = new List<Socket>();

		public DeviceStub(byte UnitId, int TcpPort, int RtuPort)
		{
			this.UnitId = UnitId;
			this.TcpPort = TcpPort;
			this.RtuPort = RtuPort;
			InitDevice();
		}

		public void Start()
		{
			_TcpListener = Listen(TcpPort, ServeTcp);
			TcpPort = ((IPEndPoint)_TcpListener.LocalEndpoint).Port;
			_RtuListener = Listen(RtuPort, ServeRtu);
			RtuPort = ((IPEndPoint)_RtuListener.LocalEndpoint).Port;
		}

		public void Stop()
		{
			_TcpListener.Stop();
			_RtuListener.Stop();
			lock (_Connections)
			{
				foreach (var s in _Connections)
				{
					s.Close();
				}
				_Connections.Clear();
			}
		}

		private TcpListener Listen(int Port, Action<Socket> Serve)
		{
			var listener = new TcpListener(IPAddress.Loopback, Port);
			listener.Start();
			new Thread(() =>
			{
				try
				{
					while (true)
					{
						Socket s = listener.AcceptSocket();
						lock (_Connections)
						{
							_Connections.Add(s);
						}
						new Thread(() =>
						{
							Serve(s);
							lock (_Connections)
							{
								_Connections.Remove(s);
							}
						}) { IsBackground = true }.Start();
					}
				}
				catch (Exception)
				{
					// The listener was stopped.
				}
			}) { IsBackground = true }.Start();
			return listener;
		}

		#region Framing

		/// <summary>
		/// Modbus TCP: MBAP header (transaction id, protocol id, length of unit id + PDU), unit id, PDU.
		/// </summary>
		private void ServeTcp(Socket s)
		{
			try
			{
				var header = new byte[ModbusConstants.MB_TCP_HEADER_LEN];
				var mbap = new ModbusTcpHeader();
				while (Receive(s, header, header.Length))
				{
					mbap.Parse(header);
					int len = mbap.DataLength;
					if (mbap.ProtoId != 0 || len < 2 || len > ModbusConstants.MB_MAX_DATA_LEN + ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN)
					{
						break;
					}
					var frame = new byte[len];
					if (!Receive(s, frame, len))
					{
						break;
					}
					byte[] pdu = Process(frame, len);
					if (pdu == null)
					{
						continue;
					}
					var reply = new byte[ModbusConstants.MB_TCP_HEADER_LEN + 1 + pdu.Length];
					Array.Copy(header, reply, 4);
					reply[4] = (byte)((pdu.Length + 1) >> 8);
					reply[5] = (byte)(pdu.Length + 1);
					reply[6] = frame[0];
					pdu.CopyTo(reply, 7);
					s.Send(reply);
				}
			}
			catch (Exception)
			{
				// Connection closed or stand-in stopped.
			}
			s.Close();
		}

		private static bool Receive(Socket s, byte[] Buffer, int Length)
		{
			for (int n = 0; n < Length;)
			{
				int r = s.Receive(Buffer, n, Length - n, SocketFlags.None);
				if (r <= 0)
				{
					return false;
				}
				n += r;
			}
			return true;
		}

		/// <summary>
		/// RTU frames on a byte stream: unit id, PDU, CRC-16 low byte first. A frame's length follows
		/// from its function code (an unknown one is taken to end with the bytes received); bytes
		/// that make no frame with a good CRC are dropped, and so is an unfinished frame after a silence.
		/// </summary>
		private void ServeRtu(Socket s)
		{
			var buf = new List<byte>();
			var chunk = new byte[4096];
			try
			{
				while (true)
				{
					if (!s.Poll(200000, SelectMode.SelectRead))
					{
						buf.Clear();
						continue;
					}
					int r = s.Receive(chunk);
					if (r <= 0)
					{
						break;
					}
					for (int i = 0; i < r; i++)
					{
						buf.Add(chunk[i]);
					}
					while (buf.Count >= 2)
					{
						int len = RtuFrameLength(buf);
						if (len == 0 || buf.Count < len)
						{
							break;
						}
						byte[] frame = len > 0 ? buf.GetRange(0, len).ToArray() : null;
						if (len < 0 || !ModbusCore.IsCrcValid(frame, len))
						{
							buf.RemoveAt(0);
							continue;
						}
						buf.RemoveRange(0, len);
						byte[] pdu = Process(frame, len - 2);
						if (pdu == null)
						{
							continue;
						}
						var reply = new byte[pdu.Length + 3];
						reply[0] = frame[0];
						pdu.CopyTo(reply, 1);
						ushort crc = ModbusCore.Crc16(reply, reply.Length - 2);
						reply[reply.Length - 2] = (byte)crc;
						reply[reply.Length - 1] = (byte)(crc >> 8);
						s.Send(reply);
					}
				}
			}
			catch (Exception)
			{
				// Connection closed or stand-in stopped.
			}
			s.Close();
		}

		/// <summary>
		/// Length of the RTU frame at the start of Buffer with its CRC; 0 = not known yet, -1 = no
		/// frame starts here.
		/// </summary>
		private static int RtuFrameLength(List<byte> Buffer)
		{
			if (Buffer.Count < 2)
			{
				return 0;
			}
			switch (Buffer[1])
			{
				case ModbusConstants.MB_FUNC_READ_HOLDING_REGISTERS:
				case ModbusConstants.MB_FUNC_WRITE_SINGLE_REGISTER:
					return 8;
				case ModbusConstants.MB_FUNC_WRITE_MULTIPLE_REGISTERS:
					return Buffer.Count < 7 ? 0 : 9 + Buffer[6];
				case ModbusConstants.MB_FUNC_EXECUTE_CMD:
					if (Buffer.Count < ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN)
					{
						return 0;
					}
					int dataLen = (Buffer[2] << 8) | Buffer[3];
					return dataLen > ModbusConstants.MB_MAX_DATA_LEN ? -1 : dataLen + 6;
				default:
					return Buffer.Count < 4 ? 0 : Buffer.Count;
			}
		}

		#endregion

		#region Functions

		/// <summary>
		/// Answers one request (unit id and PDU, Length bytes) with the reply PDU, or null when the
		/// request is for another unit.
		/// </summary>
		private byte[] Process(byte[] Frame, int Length)
		{
			if (Frame[0] != UnitId)
			{
				return null;
			}
			byte func = Frame[1];
			try
			{
				lock (Registers)
				{
					switch (func)
					{
						case ModbusConstants.MB_FUNC_READ_HOLDING_REGISTERS:
						{
							int addr = Word(Frame, 2, Length, 6), count = Word(Frame, 4, Length, 6);
							CheckRange(addr, count, ModbusConstants.MB_MAX_READ_REGISTERS);
							var reply = new byte[2 + count * 2];
							reply[0] = func;
							reply[1] = (byte)(count * 2);
							for (int i = 0; i < count; i++)
							{
								reply[2 + i * 2] = (byte)(Registers[addr + i] >> 8);
								reply[3 + i * 2] = (byte)Registers[addr + i];
							}
							return reply;
						}
						case ModbusConstants.MB_FUNC_WRITE_SINGLE_REGISTER:
						{
							int addr = Word(Frame, 2, Length, 6), value = Word(Frame, 4, Length, 6);
							CheckRange(addr, 1, 1);
							Registers[addr] = (ushort)value;
							return Slice(Frame, 1, 5);
						}
						case ModbusConstants.MB_FUNC_WRITE_MULTIPLE_REGISTERS:
						{
							int addr = Word(Frame, 2, Length, 7), count = Word(Frame, 4, Length, 7);
							if (Length != 7 + count * 2 || Frame[6] != count * 2)
							{
								throw new ModbusExceptionException("Bad byte count", ModbusExceptionCodes.ILLEGAL_VALUE);
							}
							CheckRange(addr, count, ModbusConstants.MB_MAX_WRITE_REGISTERS);
							for (int i = 0; i < count; i++)
							{
								Registers[addr + i] = (ushort)((Frame[7 + i * 2] << 8) | Frame[8 + i * 2]);
							}
							return Slice(Frame, 1, 5);
						}
						case ModbusConstants.MB_FUNC_EXECUTE_CMD:
						{
							int dataLen = Word(Frame, 2, Length, ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN);
							if (Length != ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN + dataLen)
							{
								throw new ModbusExceptionException("Bad data length", ModbusExceptionCodes.ILLEGAL_VALUE);
							}
							byte[] data = Execute(Slice(Frame, ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN, dataLen));
							var reply = new byte[3 + data.Length];
							reply[0] = func;
							reply[1] = (byte)(data.Length >> 8);
							reply[2] = (byte)data.Length;
							data.CopyTo(reply, 3);
							return reply;
						}
						default:
							throw new ModbusExceptionException("Unknown function", ModbusExceptionCodes.ILLEGAL_FUNC);
					}
				}
			}
			catch (ModbusExceptionException ex)
			{
				return new byte[] { (byte)(func | 0x80), (byte)ex.Code };
			}
		}

		/// <summary>
		/// The big-endian word at Pos, once the frame is known to be at least MinLength bytes.
		/// </summary>
		private static int Word(byte[] Frame, int Pos, int Length, int MinLength)
		{
			if (Length < MinLength)
			{
				throw new ModbusExceptionException("Short request", ModbusExceptionCodes.ILLEGAL_VALUE);
			}
			return (Frame[Pos] << 8) | Frame[Pos + 1];
		}

		private static void CheckRange(int Addr, int Count, int MaxCount)
		{
			if (Count < 1 || Count > MaxCount)
			{
				throw new ModbusExceptionException("Bad register count", ModbusExceptionCodes.ILLEGAL_VALUE);
			}
			if (Addr + Count > RegisterCount)
			{
				throw new ModbusExceptionException("Bad register address", ModbusExceptionCodes.ILLEGAL_ADDR);
			}
		}

		private static byte[] Slice(byte[] Data, int Pos, int Length)
		{
			var part = new byte[Length];
			Array.Copy(Data, Pos, part, 0, Length);
			return part;
		}

		#endregion
	}
}
