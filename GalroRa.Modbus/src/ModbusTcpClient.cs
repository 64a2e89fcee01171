using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace GalroRa.Modbus
{
	/// <summary>
	/// Represents an implementation of the Modbus TCP client.
	/// </summary>
	public class ModbusTcpClient : IModbusClient
	{
		/// <summary>
		/// The three timeouts are in milliseconds: 30 s to connect, 15 s each for send and receive.
		/// </summary>
		private static readonly int DefaultConnectTimeout = 30000;
		private static readonly int DefaultWriteTimeout = 15000;
		private static readonly int DefaultReadTimeout = 15000;

		/// <summary>
		/// The MBAP fields before the unit id are transaction id (2 bytes), protocol id (2) and
		/// length (2), so six bytes precede what the length field counts.
		/// </summary>
		private static readonly int HeaderLength = 6;

		/// <summary>
		/// Null until Connect or ConnectAsync runs and again after Disconnect; each request method
		/// dereferences it without a null check, so a call before connecting throws.
		/// </summary>
		private Socket _Client;

		/// <summary>
		/// Incremented before every request and wraps from 65535 to 0; the reply must echo the same
		/// value, which CheckTcpReply and IsTcpException are given to compare.
		/// </summary>
		private ushort _RequestId;

		private byte[] _LastRequest;
		private byte[] _LastReply;
		private int _LastReplyReadTime;
		/// <summary>
		/// The sizes of the last exchange, MBAP header included; each request sets them anew.
		/// </summary>
		private int _LastRequestLen;
		private int _LastReplyLen;

		/// <summary>
		/// Gets or sets port of server.
		/// </summary>
		public int Port { get; set; }

		/// <summary>
		/// Gets or sets Modbus server IP address.
		/// </summary>
		/// <remarks>Server IP address can be IPv4 or IPv6 address or FQDN name.</remarks>
		public string DevAddr { get; set; }

		/// <summary>
		/// Gets or sets Connect timeout for server.
		/// </summary>
		public int ConnectTimeout { get; set; }

		/// <summary>
		/// Gets or sets send(write) timeout.
		/// </summary>
		public int WriteTimeout { get; set; }

		/// <summary>
		/// Gets or sets receive(read) timeout.
		/// </summary>
		public int ReadTimeout { get; set; }

		/// <summary>
		/// Creates a new Modbus TCP client instance
		/// </summary>
		public ModbusTcpClient()
		{
			this._Client = null;
			this._RequestId = 0;

			this._LastRequestLen = 0;
			this._LastReplyLen = 0;

			// Unit id 1 goes in each request built by ModbusCore and is checked against the reply.
			this.Rtu = 0x01;

			this.DevAddr = "127.0.0.1";
			// 502 is the standard Modbus TCP port.
			this.Port = 502;

			this.ConnectTimeout = DefaultConnectTimeout;
			this.WriteTimeout = DefaultWriteTimeout;
			this.ReadTimeout = DefaultReadTimeout;
		}

		/// <summary>
		/// Creates new Modbus TCP client instance.
		/// </summary>
		/// <param name="DeviceId">Device ID (working as Unit ID)</param>
		/// <param name="DevAddr">IP address of Modbus TCP server.</param>
		/// <param name="Port">Port of Modbus TCP server.</param>
		public ModbusTcpClient(byte DeviceId, string DevAddr, int Port)
		{
			this._Client = null;
			this._RequestId = 0;

			this._LastRequestLen = 0;
			this._LastReplyLen = 0;

			this.Rtu = DeviceId;

			this.DevAddr = DevAddr;
			this.Port = Port;

			this.ConnectTimeout = DefaultConnectTimeout;
			this.WriteTimeout = DefaultWriteTimeout;
			this.ReadTimeout = DefaultReadTimeout;
		}

		#region Base methods

		/// <summary>
		/// Ends connection to server.
		/// </summary>
		public void Dispose()
		{
			this.Disconnect();
		}

		/// <summary>
		/// Connects to device.
		/// </summary>
		public void Connect()
		{
			// Any previous socket is closed first; errors are swallowed because the old socket may
			// already be broken or shut down.
			if (this._Client != null)
			{
				try
				{
					this._Client.Shutdown(SocketShutdown.Both);
					this._Client.Close();
				}
				catch
				{
				}

				this._Client = null;
			}

			// The socket is always IPv4, so an IPv6 literal in DevAddr does not connect here.
			this._Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

			IAsyncResult res;

			IPAddress ip;
			if (IPAddress.TryParse(this.DevAddr, out ip))
			{
				// The literal-address branch avoids a DNS lookup; host names go through the string
				// overload, which resolves them.
				var ep = new IPEndPoint(ip, this.Port);
				res = this._Client.BeginConnect(ep, null, null);
			}
			else
			{
				res = this._Client.BeginConnect(this.DevAddr, this.Port, null, null);
			}

			// The wait result is ignored; success is judged only by Connected afterwards, so a
			// late connect after the timeout still counts as failed.
			res.AsyncWaitHandle.WaitOne(this.ConnectTimeout, true);

			if (!this._Client.Connected)
			{
				this.Disconnect();

				throw new InvalidOperationException("Socket was not connected by timeout.");
			}

			// Timeouts are applied only after a successful connect, and later changes to
			// ReadTimeout or WriteTimeout take effect only on the next connect.
			this._Client.ReceiveTimeout = this.ReadTimeout;
			this._Client.SendTimeout = this.WriteTimeout;
		}

		/// <summary>
		/// Connects to device asynchronously.
		/// </summary>
		/// <returns></returns>
		public async Task ConnectAsync()
		{
			try
			{
				if (this._Client != null)
				{
					try
					{
						this._Client.Shutdown(SocketShutdown.Both);
						this._Client.Close();
					}
					catch
					{
					}

					this._Client = null;
				}

				this._Client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

				// Unlike Connect, this always passes DevAddr as a host string, so an IP literal is
				// also parsed by the host overload.
				var connectTask = Task.Factory.FromAsync(this._Client.BeginConnect, this._Client.EndConnect, this.DevAddr, this.Port, null);
				var timeoutTask = Task.Delay(this.ConnectTimeout);

				// The connect is not cancelled when the delay wins; the socket is closed below
				// instead, which ends the pending attempt.
				if (connectTask == await Task.WhenAny(connectTask, timeoutTask).ConfigureAwait(false))
				{
					await connectTask.ConfigureAwait(false);
				}
				else
				{
					// Pending operation timeout.
					throw new TimeoutException();
				}
			}
			catch (SocketException ex)
			{
				// On either failure the socket is closed, without the Disconnect(true) that a socket
				// which never connected refuses, and Connected reports false.
				this.Disconnect();

				throw ex;
			}
			catch (TimeoutException)
			{
				this.Disconnect();

				throw new InvalidOperationException("Socket was not connected by timeout.");
			}

			this._Client.ReceiveTimeout = this.ReadTimeout;
			this._Client.SendTimeout = this.WriteTimeout;
		}


		/// <summary>
		/// Disconnects from device.
		/// </summary>
		public void Disconnect()
		{
			if (this._Client == null)
			{
				return;
			}

			// Shutdown runs only on a live connection; the finally guarantees Close and the null
			// reset even if Shutdown throws.
			try
			{
				if (this._Client.Connected)
				{
					this._Client.Shutdown(SocketShutdown.Both);
				}
			}
			finally
			{
				this._Client.Close();
				this._Client = null;
			}
		}

		/// <summary>
		/// Get information about current connection.
		/// </summary>
		public bool Connected => !(this._Client == null) ? this._Client.Connected : false;

		/// <summary>
		/// Gets or sets unit ID for Modbus TCP.
		/// </summary>
		/// <remarks>Serves like accessor for RTU</remarks>
		public byte Rtu { get; set; }

		/// <summary>
		/// Gets length of last Modbus request.
		/// </summary>
		public int LastRequestLen => this._LastRequestLen;

		/// <summary>
		/// Gets length of last Modbus reply.
		/// </summary>
		public int LastReplyLen => this._LastReplyLen;

		/// <summary>
		/// Gets last Modbus request array.
		/// </summary>
		public byte[] LastRequest
		{
			get
			{
				return this._LastRequest;
			}
		}

		/// <summary>
		/// Gets last Modbus reply array.
		/// </summary>
		public byte[] LastReply
		{
			get
			{
				return this._LastReply;
			}
		}

		/// <summary>
		/// Gets Modbus reply read time.
		/// </summary>
		public int LastReplyReadTime
		{
			get
			{
				return this._LastReplyReadTime;
			}
		}
		#endregion // Base methods

		#region Methods

		#region Read()

		/// <summary>
		/// Reads value from Modbus slave register in integer representation.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <returns>16-bit value representation from requested register</returns>
		/// <exception cref="System.ArgumentException">Register address must be in range 0..65535</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public int ReadRegister(int RegAddr)
		{
			this._LastReply = null;
			this._LastRequest = null;

			// BuildReadRequestData validates RegAddr and sizes both request and expected reply;
			// ParseReply then fills ReadValue from ReplyData.
			var CmdData = ModbusCore.BuildReadRequestData(this.Rtu, RegAddr);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);

			ModbusCore.ParseReply(CmdData);

			// Return result
			return CmdData.ReadValue;
		}

		/// <summary>
		/// Reads value from Modbus slave register in integer representation.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <returns>16-bit value representation from requested register</returns>
		/// <exception cref="System.ArgumentException">Register address must be in range 0..65535</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<int> ReadRegisterAsync(int RegAddr)
		{
			var cts = new CancellationTokenSource();

			return await this.ReadRegisterAsync(RegAddr, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Reads value from Modbus slave register in integer representation.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <returns>16-bit value representation from requested register</returns>
		/// <exception cref="System.ArgumentException">Register address must be in range 0..65535</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<int> ReadRegisterAsync(int RegAddr, CancellationToken cancellationToken)
		{
			this._LastReply = null;
			this._LastRequest = null;

			ModbusCmdData CmdData = ModbusCore.BuildReadRequestData(this.Rtu, RegAddr);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);

			ModbusCore.ParseReply(CmdData);

			// Return result
			return CmdData.ReadValue;
		}

		/// <summary>
		/// Reads value from Modbus slave register in integer representation.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Format">Float binary format</param>
		/// <returns>32-bit value representation from requested register</returns>
		/// <exception cref="System.ArgumentException">Register address must be in range 0..65535</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public float ReadRegister(int RegAddr, FloatValueFormat Format)
		{
			this._LastReply = null;
			this._LastRequest = null;

			// A float spans two consecutive 16-bit registers, so a read of count 2 is issued.
			var CmdData = ModbusCore.BuildBatchReadRequestData(this.Rtu, RegAddr, 2);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);

			ModbusCore.ParseReply(CmdData);

			// Return result
			return FloatCast.Int2Float((uint)(((CmdData.ReadBatchValues[0] << 16) | (CmdData.ReadBatchValues[1] & 0xFFFF))), Format);
		}

		/// <summary>
		/// Reads value from Modbus slave register in integer representation.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Format">Float binary format</param>
		/// <returns>32-bit value representation from requested register</returns>
		/// <exception cref="System.ArgumentException">Register address must be in range 0..65535</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<float> ReadRegisterAsync(int RegAddr, FloatValueFormat Format)
		{
			var cts = new CancellationTokenSource();

			return await this.ReadRegisterAsync(RegAddr, Format, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Reads value from Modbus slave register in integer representation.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Format">Float binary format</param>
		/// <returns>32-bit value representation from requested register</returns>
		/// <exception cref="System.ArgumentException">Register address must be in range 0..65535</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<float> ReadRegisterAsync(int RegAddr, FloatValueFormat Format, CancellationToken cancellationToken)
		{
			this._LastReply = null;
			this._LastRequest = null;

			ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(this.Rtu, RegAddr, 2);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);

			ModbusCore.ParseReply(CmdData);

			// Return result
			return FloatCast.Int2Float((uint)(((CmdData.ReadBatchValues[0] << 16) | (CmdData.ReadBatchValues[1] & 0xFFFF))), Format);
		}

		/// <summary>
		/// Reads the values from Modbus slave registers in starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Count">Registers count</param>
		/// <returns>List of values in integer representations</returns>
		/// <exception cref="System.ArgumentException">If RegStartAddr or Count is invalid.</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public List<int> ReadBatchRegisters(Int32 RegStartAddr, Int32 Count)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var CmdData = ModbusCore.BuildBatchReadRequestData(this.Rtu, RegStartAddr, Count);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);

			ModbusCore.ParseReply(CmdData);

			// Return result
			return CmdData.ReadBatchValues;
		}

		/// <summary>
		/// Reads the values from Modbus slave registers in starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Count">Registers count</param>
		/// <returns>List of values in integer representations</returns>
		/// <exception cref="System.ArgumentException">If RegStartAddr or Count is invalid.</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<List<int>> ReadBatchRegistersAsync(Int32 RegStartAddr, Int32 Count)
		{
			var cts = new CancellationTokenSource();

			return await this.ReadBatchRegistersAsync(RegStartAddr, Count, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Reads the values from Modbus slave registers in starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Count">Registers count</param>
		/// <returns>List of values in integer representations</returns>
		/// <exception cref="System.ArgumentException">If RegStartAddr or Count is invalid.</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<List<int>> ReadBatchRegistersAsync(Int32 RegStartAddr, Int32 Count, CancellationToken cancellationToken)
		{
			this._LastReply = null;
			this._LastRequest = null;

			ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(this.Rtu, RegStartAddr, Count);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);

			ModbusCore.ParseReply(CmdData);

			// Return result
			return CmdData.ReadBatchValues;
		}

		/// <summary>
		/// Reads the values from Modbus slave registers in starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Count">Registers count</param>
		/// <param name="Format">Float binary format</param>
		/// <returns>List of 32-bit values floating point representations</returns>
		/// <exception cref="System.ArgumentException">If RegStartAddr or Count is invalid.</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public List<float> ReadBatchRegisters(Int32 RegStartAddr, Int32 Count, FloatValueFormat Format)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var Values = new List<float>();

			// Count is the number of floats, so twice as many registers are requested; Count 3
			// reads 6 registers.
			var CmdData = ModbusCore.BuildBatchReadRequestData(this.Rtu, RegStartAddr, Count * 2);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);

			ModbusCore.ParseReply(CmdData);

			// Process result
			for (var i = 0; i < CmdData.ReadBatchValues.Count; i += 2)
			{
				var val = (uint)((CmdData.ReadBatchValues[i] << 16) | (CmdData.ReadBatchValues[i + 1] & 0xFFFF));
				Values.Add(FloatCast.Int2Float(val, Format));
			}

			// Return result
			return Values;
		}

		/// <summary>
		/// Reads the values from Modbus slave registers in starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Count">Registers count</param>
		/// <param name="Format">Float binary format</param>
		/// <returns>List of 32-bit values floating point representations</returns>
		/// <exception cref="System.ArgumentException">If RegStartAddr or Count is invalid.</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<List<float>> ReadBatchRegistersAsync(Int32 RegStartAddr, Int32 Count, FloatValueFormat Format)
		{
			var cts = new CancellationTokenSource();

			return await this.ReadBatchRegistersAsync(RegStartAddr, Count, Format, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Reads the values from Modbus slave registers in starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Count">Registers count</param>
		/// <param name="Format">Float binary format</param>
		/// <returns>List of 32-bit values floating point representations</returns>
		/// <exception cref="System.ArgumentException">If RegStartAddr or Count is invalid.</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task<List<float>> ReadBatchRegistersAsync(Int32 RegStartAddr, Int32 Count, FloatValueFormat Format, CancellationToken cancellationToken)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var Values = new List<float>();

			ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(this.Rtu, RegStartAddr, Count * 2);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);

			ModbusCore.ParseReply(CmdData);

			// Process result
			for (var i = 0; i < CmdData.ReadBatchValues.Count; i += 2)
			{
				var val = (uint)((CmdData.ReadBatchValues[i] << 16) | (CmdData.ReadBatchValues[i + 1] & 0xFFFF));
				Values.Add(FloatCast.Int2Float(val, Format));
			}

			// Return result
			return Values;
		}
		#endregion // Read()

		#region Write()

		/// <summary>
		/// Writes value to Modbus slave register.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Value">16-bit integer representation source value</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public void WriteRegister(Int32 RegAddr, Int32 Value)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var CmdData = ModbusCore.BuildWriteRequestData(this.Rtu, RegAddr, Value);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);
		}

		/// <summary>
		/// Writes value to Modbus slave register.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Value">16-bit integer representation source value</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteRegisterAsync(Int32 RegAddr, Int32 Value)
		{
			var cts = new CancellationTokenSource();

			await this.WriteRegisterAsync(RegAddr, Value, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes value to Modbus slave register.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Value">16-bit integer representation source value</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteRegisterAsync(Int32 RegAddr, Int32 Value, CancellationToken token)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var CmdData = ModbusCore.BuildWriteRequestData(this.Rtu, RegAddr, Value);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes the values to Modbus slave registers starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Values">16-bit integer representation source values</param>
		/// <exception cref="System.ArgumentException">Register address or values list is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public void WriteBatchRegister(Int32 RegStartAddr, List<int> Values)
		{
			// Unlike the other writes, this one does not clear LastRequest and LastReply first;
			// they are overwritten once the request is sent.
			var CmdData = ModbusCore.BuildBatchWriteRequestData(this.Rtu, RegStartAddr, Values);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);
		}

		/// <summary>
		/// Writes the values to Modbus slave registers starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Values">16-bit integer representation source values</param>
		/// <exception cref="System.ArgumentException">Register address or values list is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteBatchRegisterAsync(Int32 RegStartAddr, List<int> Values)
		{
			var cts = new CancellationTokenSource();

			await this.WriteBatchRegisterAsync(RegStartAddr, Values, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes the values to Modbus slave registers starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Values">16-bit integer representation source values</param>
		/// <exception cref="System.ArgumentException">Register address or values list is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteBatchRegisterAsync(Int32 RegStartAddr, List<int> Values, CancellationToken token)
		{
			var CmdData = ModbusCore.BuildBatchWriteRequestData(this.Rtu, RegStartAddr, Values);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes value to Modbus slave register.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Value">32-bit integer representation source value</param>
		/// <param name="Format">Floating point format</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public void WriteRegister(Int32 RegAddr, Single Value, FloatValueFormat Format)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var v = FloatCast.Float2Int(Value, Format);

			// Splits the 32-bit pattern into high word then low word, the same order the float
			// reads rebuild it.
			var Values = new List<int> { (int)(v >> 16), (int)(v & 0xFFFF) };
			var CmdData = ModbusCore.BuildBatchWriteRequestData(this.Rtu, RegAddr, Values);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);
		}

		/// <summary>
		/// Writes value to Modbus slave register.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Value">32-bit integer representation source value</param>
		/// <param name="Format">Floating point format</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteRegisterAsync(Int32 RegAddr, Single Value, FloatValueFormat Format)
		{
			var cts = new CancellationTokenSource();

			await this.WriteRegisterAsync(RegAddr, Value, Format, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes value to Modbus slave register.
		/// </summary>
		/// <param name="RegAddr">Register address</param>
		/// <param name="Value">32-bit integer representation source value</param>
		/// <param name="Format">Floating point format</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteRegisterAsync(Int32 RegAddr, Single Value, FloatValueFormat Format, CancellationToken token)
		{
			this._LastReply = null;
			this._LastRequest = null;

			var v = FloatCast.Float2Int(Value, Format);

			var Values = new List<int> { (int)(v >> 16), (int)(v & 0xFFFF) };
			var CmdData = ModbusCore.BuildBatchWriteRequestData(this.Rtu, RegAddr, Values);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes the values to Modbus slave registers starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Values">32-bit integer representation source values</param>
		/// <param name="Format">Floating point format</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="System.ArgumentException">Register address or values list is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public void WriteBatchRegister(Int32 RegStartAddr, List<Single> Values, FloatValueFormat Format)
		{
			// Each float becomes two registers, high word first, so the batch holds 2 ×
			// Values.Count registers.
			var v = new List<int>();
			foreach (var val in Values)
			{
				var computedVal = FloatCast.Float2Int(val, Format);
				v.Add((int)(computedVal >> 16));
				v.Add((int)(computedVal & 0xFFFF));
			}

			var CmdData = ModbusCore.BuildBatchWriteRequestData(this.Rtu, RegStartAddr, v);

			// Send/Recieve data
			this.SendRequestAndGetReply(CmdData);
		}

		/// <summary>
		/// Writes the values to Modbus slave registers starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Values">32-bit integer representation source values</param>
		/// <param name="Format">Floating point format</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="System.ArgumentException">Register address or values list is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteBatchRegisterAsync(Int32 RegStartAddr, List<Single> Values, FloatValueFormat Format)
		{
			var cts = new CancellationTokenSource();

			await this.WriteBatchRegisterAsync(RegStartAddr, Values, Format, cts.Token).ConfigureAwait(false);
		}

		/// <summary>
		/// Writes the values to Modbus slave registers starting from defined address.
		/// </summary>
		/// <param name="RegStartAddr">First register address</param>
		/// <param name="Values">32-bit integer representation source values</param>
		/// <param name="Format">Floating point format</param>
		/// <exception cref="System.ArgumentException">Register address or value is invalid</exception>
		/// <exception cref="System.ArgumentException">Register address or values list is invalid</exception>
		/// <exception cref="ModbusExceptionException">Modbus server was sent error code in response</exception>
		public async Task WriteBatchRegisterAsync(Int32 RegStartAddr, List<Single> Values, FloatValueFormat Format, CancellationToken token)
		{
			var v = new List<int>();
			foreach (var val in Values)
			{
				var computedVal = FloatCast.Float2Int(val, Format);
				v.Add((int)(computedVal >> 16));
				v.Add((int)(computedVal & 0xFFFF));
			}

			var CmdData = ModbusCore.BuildBatchWriteRequestData(this.Rtu, RegStartAddr, v);

			// Send/Recieve data
			await this.SendRequestAndGetReplyAsync(CmdData, token).ConfigureAwait(false);
		}
		#endregion // Write()

		#region Misc

		/// <summary>
		/// Executes user defined command
		/// </summary>
		/// <param name="RequestData">Request data structure</param>
		/// <param name="ReplyData">Reply data structure</param>
		public void ExecuteCommand(byte[] RequestData, out byte[] ReplyData)
		{
			ReplyData = new byte[0];

			ModbusCmdData CmdData = ModbusCore.BuildExecuteCmdData(this.Rtu, RequestData);

			// The six header bytes are added because RequestLength covers only unit id and PDU.
			int reqLen = CmdData.RequestLength + HeaderLength;
			this._LastRequestLen = reqLen;

			byte[] reqArr = new byte[reqLen];

			// The expected reply length is unknown here, so the buffer is sized for the largest
			// payload plus the header.
			int replyLen = ModbusConstants.MB_MAX_DATA_LEN + HeaderLength;

			byte[] replyArr = new byte[replyLen];

			// Update request id
			this._RequestId++;

			int idx = 0;
			// Transaction id, big-endian.
			reqArr[idx++] = (byte)((this._RequestId & 0xFF00) >> 8);
			reqArr[idx++] = (byte)(this._RequestId & 0xFF);
			// Protocol id is always 0 for Modbus.
			reqArr[idx++] = 0;
			reqArr[idx++] = 0;
			// Length field, big-endian: counts unit id and PDU bytes, not the six header bytes.
			reqArr[idx++] = (byte)((CmdData.RequestLength & 0xFF00) >> 8);
			reqArr[idx++] = (byte)(CmdData.RequestLength & 0xFF);

			foreach (byte d in CmdData.RequestData)
			{
				reqArr[idx++] = d;
			}

			// Discards stray bytes left from an earlier, late or partial reply so they are not
			// taken as this reply.
			int available = this._Client.Available;
			var rcvBuff = new byte[available];
			if (available > 0)
			{
				this._Client.Receive(rcvBuff, 0, available, SocketFlags.None);
			}

			this._Client.Send(reqArr);

			int RecvTotal = 0;
			// The header is read first because its length field decides how many bytes follow.
			int BytesToRead = HeaderLength;
			int BytesToReadTotal = BytesToRead;

			int RecvBytes = 0;
			while (RecvTotal != BytesToReadTotal)
			{
				int curRead = this._Client.Receive(replyArr, RecvTotal, BytesToRead, SocketFlags.None);
				if (curRead <= 0)
				{
					throw new Exception("Couldn't read data from the socket.");
				}

				RecvTotal += curRead;
				BytesToRead -= curRead;
				RecvBytes += curRead;
			}

			// Get payload length from header
			int PayloadLen = (replyArr[4] << 8) | replyArr[5];
			// Bounds the length against the reply buffer before reading the rest into it.
			if (PayloadLen > ModbusConstants.MB_MAX_DATA_LEN)
			{
				throw new InvalidOperationException(string.Format("Device return unexpected data length: {0}", PayloadLen));
			}

			int ReplyLength = PayloadLen + HeaderLength;
			this._LastReplyLen = ReplyLength;

			// Reads the remaining payload into the same buffer after the header bytes already
			// received.
			BytesToRead = ReplyLength - RecvTotal;
			BytesToReadTotal = BytesToRead;
			RecvBytes = 0;
			while (RecvBytes != BytesToReadTotal)
			{
				int currBytes = this._Client.Receive(replyArr, RecvTotal, BytesToRead, SocketFlags.None);
				if (currBytes <= 0)
				{
					throw new Exception("Couldn't read data from the socket.");
				}

				RecvTotal += currBytes;
				BytesToRead -= currBytes;
				RecvBytes += currBytes;
			}

			// Exception replies are checked before CheckTcpReply so the device's code is reported
			// instead of a format error; byte 8 is the code after the 7-byte MBAP header and the
			// function byte.
			if (ModbusCore.IsTcpException(replyArr, this._RequestId, CmdData.Id))
			{
				throw new ModbusExceptionException(string.Format("Device return EXCEPTION code #{0}", replyArr[ModbusConstants.MB_TCP_EXCEPTION_CODE_POS]), replyArr[ModbusConstants.MB_TCP_EXCEPTION_CODE_POS]);
			}

			ModbusCore.CheckTcpReply(replyArr, PayloadLen, this._RequestId, this.Rtu, CmdData.Id);

			// Copy the received data into the reply buffer
			ReplyData = new byte[PayloadLen - ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN];
			for (int i = 0; i < ReplyData.Length; i++)
			{
				// Skips the TCP header and the custom command header, which PayloadLen also counts.
				ReplyData[i] = replyArr[ModbusConstants.MB_TCP_HEADER_LEN + ModbusConstants.MB_CUSTOM_CMD_HEADER_LEN + i];
			}
		}
		#endregion // Misc

		#region Private methods

		private void SendRequestAndGetReply(ModbusCmdData CmdData)
		{
			// Reply size is fixed by the command, so the whole reply is read into an exact-sized
			// buffer.
			int reqLen = CmdData.RequestLength + HeaderLength;
			int repLen = CmdData.ReplyLength + HeaderLength;

			this._LastRequestLen = reqLen;
			this._LastReplyLen = repLen;

			byte[] reqArr = new byte[reqLen];
			byte[] repArr = new byte[repLen];

			// Update request id
			this._RequestId++;

			int idx = 0;
			reqArr[idx++] = (byte)((this._RequestId & 0xFF00) >> 8);
			reqArr[idx++] = (byte)(this._RequestId & 0xFF);
			reqArr[idx++] = 0;
			reqArr[idx++] = 0;
			reqArr[idx++] = (byte)((CmdData.RequestLength & 0xFF00) >> 8);
			reqArr[idx++] = (byte)(CmdData.RequestLength & 0xFF);

			foreach (byte d in CmdData.RequestData)
			{
				reqArr[idx++] = d;
			}

			// update values to instance bound
			this._LastRequest = new byte[reqArr.Length];
			reqArr.CopyTo(this._LastRequest, 0);

			// clear buffer
			int available = this._Client.Available;
			var rcvBuff = new byte[available];
			if (available > 0)
			{
				this._Client.Receive(rcvBuff, 0, available, SocketFlags.None);
			}

			// write request
			this._Client.Send(reqArr);

			// start request-reply time
			this._LastReplyReadTime = 0;
			// DateTime.Now is wall-clock time, so a clock change during the read skews
			// LastReplyReadTime.
			var replyReadTimeBegin = DateTime.Now;

			int readBytes = 0;
			int required = repLen;
			int RecvTotal = 0;
			do
			{
				readBytes = this._Client.Receive(repArr, RecvTotal, required, SocketFlags.None);
				// One receive returning the whole reply ends the loop at once.
				if (readBytes == repLen)
				{
					break;
				}
				else
				{
					// Zero bytes means the peer closed; a receive timeout throws SocketException
					// from Receive itself.
					if (readBytes <= 0)
					{
						throw new Exception("Couldn't read data from the socket.");
					}
					else
					{
						RecvTotal += readBytes;
						required -= readBytes;
					}
				}
			}
			while (RecvTotal != repLen && (RecvTotal != ModbusConstants.MB_TCP_EXCEPTION_REPLY_LEN || !ModbusCore.IsTcpException(repArr, this._RequestId, CmdData.Id)));

			if (RecvTotal == ModbusConstants.MB_TCP_EXCEPTION_REPLY_LEN && ModbusCore.IsTcpException(repArr, this._RequestId, CmdData.Id))
			{
				// update values to instance bound
				this._LastReply = new byte[RecvTotal];
				for (int i = 0; i < RecvTotal; i++)
				{
					this._LastReply[i] = repArr[i];
				}

				// Exception replies skip the timing update, so LastReplyReadTime stays 0 for them.
				throw new ModbusExceptionException(string.Format("Device return EXCEPTION code #{0}", repArr[ModbusConstants.MB_TCP_EXCEPTION_CODE_POS]), repArr[ModbusConstants.MB_TCP_EXCEPTION_CODE_POS]);
			}

			// stop time and save in instance
			var replyReadTimeEnd = DateTime.Now;
			this._LastReplyReadTime = (int)(replyReadTimeEnd - replyReadTimeBegin).TotalMilliseconds;

			// update values to instance bound
			this._LastReply = new byte[repArr.Length];
			repArr.CopyTo(this._LastReply, 0);

			// Validates transaction id, unit id and function before the payload is copied to the
			// command.
			ModbusCore.CheckTcpReply(repArr, CmdData.ReplyLength, this._RequestId, this.Rtu, CmdData.Id);

			// Copy the received data into the reply buffer
			for (int i = 0; i < CmdData.ReplyLength; i++)
			{
				// Payload starts after the TCP header; ReplyLength bytes are copied into
				// CmdData.ReplyData for ParseReply.
				CmdData.ReplyData[i] = repArr[ModbusConstants.MB_TCP_HEADER_LEN + i];
			}
		}

		private async Task SendRequestAndGetReplyAsync(ModbusCmdData CmdData)
		{
			var cts = new CancellationTokenSource();

			await this.SendRequestAndGetReplyAsync(CmdData, cts.Token);
		}

		private async Task SendRequestAndGetReplyAsync(ModbusCmdData CmdData, CancellationToken cancellationToken)
		{
			int reqLen = CmdData.RequestLength + HeaderLength;
			int ReplyLength = CmdData.ReplyLength + HeaderLength;

			this._LastRequestLen = reqLen;
			this._LastReplyLen = ReplyLength;

			byte[] RequestPacket = new byte[reqLen];
			byte[] ReplyPacket = new byte[ReplyLength];

			// Update request id
			this._RequestId++;

			int idx = 0;
			RequestPacket[idx++] = (byte)((this._RequestId & 0xFF00) >> 8);
			RequestPacket[idx++] = (byte)(this._RequestId & 0xFF);
			RequestPacket[idx++] = 0;
			RequestPacket[idx++] = 0;
			RequestPacket[idx++] = (byte)((CmdData.RequestLength & 0xFF00) >> 8);
			RequestPacket[idx++] = (byte)(CmdData.RequestLength & 0xFF);

			foreach (byte d in CmdData.RequestData)
			{
				RequestPacket[idx++] = d;
			}

			// update values to instance bound
			this._LastRequest = new byte[RequestPacket.Length];
			RequestPacket.CopyTo(this._LastRequest, 0);

			// clear buffer
			int available = this._Client.Available;
			// Stray bytes are drained as in the sync path, but one ReceiveAsync may take fewer
			// than Available.
			var rcvBuff = new byte[available];
			var buffData = new ArraySegment<byte>(rcvBuff);
			if (available > 0)
			{
				await this._Client.ReceiveAsync(buffData, SocketFlags.None).ConfigureAwait(false);
			}

			// write request
			var reqData = new ArraySegment<byte>(RequestPacket);
			await this._Client.SendAsync(reqData, SocketFlags.None).ConfigureAwait(false);

			// start request-reply time
			this._LastReplyReadTime = 0;
			var replyReadTimeBegin = DateTime.Now;

			int readBytes = 0;
			int BytesToRead = ReplyLength;
			int Offset = 0;
			do
			{
				// Cancellation is checked only between receives; a receive in progress is left to
				// the timeout task.
				cancellationToken.ThrowIfCancellationRequested();

				var replyData = new ArraySegment<byte>(ReplyPacket, Offset, BytesToRead);
				var readTask = this._Client.ReceiveAsync(replyData, SocketFlags.None);

				// Socket.ReceiveTimeout does not apply to async receives, so the same value is
				// enforced with a delay task; an expiry is treated like a closed connection.
				var timeoutTask = Task.Delay(this._Client.ReceiveTimeout);
				if (readTask == await Task.WhenAny(readTask, timeoutTask))
				{
					readBytes = await readTask;
				}
				else
				{
					// Read operation timeout. The receive can't be cancelled, so the connection is
					// closed to end it; left pending, it would take a later request's reply.
					this.Disconnect();
					readBytes = 0;
				}

				if (readBytes == ReplyLength)
				{
					break;
				}
				else
				{
					if (readBytes <= 0)
					{
						throw new Exception("Couldn't read data from the socket.");
					}
					else
					{
						Offset += readBytes;
						BytesToRead -= readBytes;
					}
				}
			}
			while (Offset != ReplyLength && (Offset != ModbusConstants.MB_TCP_EXCEPTION_REPLY_LEN || !ModbusCore.IsTcpException(ReplyPacket, this._RequestId, CmdData.Id)));

			if (Offset == ModbusConstants.MB_TCP_EXCEPTION_REPLY_LEN && ModbusCore.IsTcpException(ReplyPacket, this._RequestId, CmdData.Id))
			{
				// update values to instance bound
				this._LastReply = new byte[Offset];
				for (int i = 0; i < Offset; i++)
				{
					this._LastReply[i] = ReplyPacket[i];
				}

				throw new ModbusExceptionException(string.Format("Device return EXCEPTION code #{0}", ReplyPacket[ModbusConstants.MB_TCP_EXCEPTION_CODE_POS]), ReplyPacket[ModbusConstants.MB_TCP_EXCEPTION_CODE_POS]);
			}

			// stop time and save in instance
			var replyReadTimeEnd = DateTime.Now;
			this._LastReplyReadTime = (int)(replyReadTimeEnd - replyReadTimeBegin).TotalMilliseconds;

			// update values to instance bound
			this._LastReply = new byte[ReplyPacket.Length];
			ReplyPacket.CopyTo(this._LastReply, 0);

			ModbusCore.CheckTcpReply(ReplyPacket, CmdData.ReplyLength, this._RequestId, this.Rtu, CmdData.Id);

			// Copy the received data into the reply buffer
			for (int i = 0; i < CmdData.ReplyLength; i++)
			{
				CmdData.ReplyData[i] = ReplyPacket[ModbusConstants.MB_TCP_HEADER_LEN + i];
			}
		}
		#endregion // Private methods

		#endregion // Methods
	}
}
