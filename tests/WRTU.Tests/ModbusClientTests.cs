/*
 * Runs the Modbus TCP and RTU clients against the device held by the shared StubFixture, and
 * against short-lived loopback sockets that each script one reply. Exercise pushes one write,
 * read, float, batch and out-of-range sequence through either client, so both transports meet the
 * same expectations. The remaining tests check fixed values: a frame CRC, the four float byte
 * orders, exception replies raised as ModbusExceptionException with the device's code, replies
 * split across several reads, and a read timeout that drops the TCP connection.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using GalroRa.Modbus;
using Xunit;

namespace WRTU.Tests
{
	public class ModbusClientTests : IClassFixture<StubFixture>
	{
		private readonly StubFixture _Fx;

		public ModbusClientTests(StubFixture Fx)
		{
			_Fx = Fx;
		}

		/// <summary>
		/// The sequence writes one register and checks it in the device table as well as by reading
		/// it back. It then round-trips -12.375 at 0x20 in every FloatValueFormat and writes and
		/// reads a three-register batch, where 0xFFFF must come back as 65535. Last, it reads
		/// 0x1000, which the device refuses with ILLEGAL_ADDR. It always overwrites the same
		/// addresses, so it can run again on the same device.
		/// </summary>
		private void Exercise(IModbusClient Client)
		{
			Client.WriteRegister(0x10, 0xBEEF);
			Assert.Equal(0xBEEF, _Fx.Device.Registers[0x10]);
			Assert.Equal(0xBEEF, Client.ReadRegister(0x10));
			foreach (FloatValueFormat f in Enum.GetValues(typeof(FloatValueFormat)))
			{
				Client.WriteRegister(0x20, -12.375f, f);
				Assert.Equal(-12.375f, Client.ReadRegister(0x20, f));
			}
			Client.WriteBatchRegister(0x30, new List<int> { 1, 2, 0xFFFF });
			Assert.Equal(new List<int> { 1, 2, 0xFFFF }, Client.ReadBatchRegisters(0x30, 3));
			var ex = Assert.Throws<ModbusExceptionException>(() => Client.ReadRegister(0x1000));
			Assert.Equal(ModbusExceptionCodes.ILLEGAL_ADDR, ex.Code);
		}

		[Fact]
		public void TcpClientReadsAndWritesTheDevice()
		{
			using (var client = new ModbusTcpClient(1, "127.0.0.1", _Fx.Device.TcpPort))
			{
				client.Connect();
				Exercise(client);
			}
		}

		[Fact]
		public void RtuClientReadsAndWritesTheDeviceOverASerialLine()
		{
			using (var pty = new StubFixture.Pty(_Fx.Device.RtuPort))
			using (var client = new ModbusRtuClient(pty.Open(), 1))
			{
				Exercise(client);
				client.ReOpen();
				Assert.Equal(3000, client.ReadTimeout);
				Assert.Equal(0xBEEF, client.ReadRegister(0x10));
			}
		}

		[Fact]
		public void Crc16OfAKnownFrame()
		{
			Assert.Equal(0x0A84, ModbusCore.Crc16(new byte[] { 0x01, 0x03, 0x00, 0x00, 0x00, 0x01 }, 6));
		}

		/// <summary>
		/// Default is the IEEE 754 pattern of 1.5, bytes 3F C0 00 00. ByteSwap swaps the bytes
		/// inside each 16-bit word (C0 3F 00 00), WordSwap swaps the two words (00 00 3F C0), and
		/// ByteWordSwap does both (00 00 C0 3F).
		/// </summary>
		[Theory]
		[InlineData(FloatValueFormat.Default, 0x3FC00000u)]
		[InlineData(FloatValueFormat.ByteSwap, 0xC03F0000u)]
		[InlineData(FloatValueFormat.WordSwap, 0x00003FC0u)]
		[InlineData(FloatValueFormat.ByteWordSwap, 0x0000C03Fu)]
		public void FloatByteOrders(FloatValueFormat Format, uint Bits)
		{
			Assert.Equal(Bits, FloatCast.Float2Int(1.5f, Format));
			Assert.Equal(1.5f, FloatCast.Int2Float(Bits, Format));
		}

		[Fact]
		public async Task TcpExceptionRepliesCarryTheDeviceCode()
		{
			using (var client = new ModbusTcpClient(1, "127.0.0.1", _Fx.Device.TcpPort))
			{
				client.Connect();
				byte[] reply;
				var ex = Assert.Throws<ModbusExceptionException>(() => client.ExecuteCommand(new byte[] { 0xEE }, out reply));
				Assert.Equal(ModbusExceptionCodes.ILLEGAL_FUNC, ex.Code);
				// 0x20 registers from 0xFF0 run to 0x100F, past the last register 0x0FFF, so the
				// whole request is refused even though its first sixteen registers exist.
				ex = await Assert.ThrowsAsync<ModbusExceptionException>(() => client.ReadBatchRegistersAsync(0xFF0, 0x20));
				Assert.Equal(ModbusExceptionCodes.ILLEGAL_ADDR, ex.Code);
				// The connection still serves a read of the table's last register.
				client.ReadRegister(0x0FFF);
			}
		}

		/// <summary>
		/// Answers one request with Reply(request), sent in 4-byte pieces 30 ms apart.
		/// </summary>
		private static T TcpReplyInPieces<T>(Func<byte[], byte[]> Reply, Func<ModbusTcpClient, T> Call)
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			// The server serves exactly one connection: it reads the request, builds the reply
			// from it and sends it in pieces. It then blocks on a second Receive until the client
			// closes, so the socket stays open while the client reads.
			var server = Task.Run(() =>
			{
				using (var s = listener.AcceptSocket())
				{
					// NoDelay turns off Nagle coalescing, so each piece goes out on its own.
					s.NoDelay = true;
					var req = new byte[256];
					s.Receive(req);
					byte[] reply = Reply(req);
					// An 11-byte reply goes out as 4, 4 and 3 bytes, 30 ms apart.
					for (int i = 0; i < reply.Length; i += 4)
					{
						s.Send(reply, i, Math.Min(4, reply.Length - i), SocketFlags.None);
						Thread.Sleep(30);
					}
					s.Receive(req);
				}
			});
			try
			{
				using (var client = new ModbusTcpClient(1, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port) { ReadTimeout = 3000 })
				{
					client.Connect();
					return Call(client);
				}
			}
			finally
			{
				listener.Stop();
				server.Wait(3000);
			}
		}

		[Fact]
		public void TcpReplyArrivingInPieces()
		{
			// The reply echoes the request's first two bytes, the MBAP transaction identifier,
			// then protocol 0 and length 5. The length counts unit id 1, function 0x03, byte count
			// 2 and the data bytes AB CD.
			Assert.Equal(0xABCD, TcpReplyInPieces(r => new byte[] { r[0], r[1], 0, 0, 0, 5, 1, 0x03, 2, 0xAB, 0xCD }, c => c.ReadRegister(7)));
			Assert.Equal(0xABCD, TcpReplyInPieces(r => new byte[] { r[0], r[1], 0, 0, 0, 5, 1, 0x03, 2, 0xAB, 0xCD }, c => c.ReadRegisterAsync(7).Result));
			// Length 7 counts unit id, function 0x41, a two-byte data length of 3 and three data
			// bytes; ExecuteCommand hands back only those three bytes.
			byte[] data = TcpReplyInPieces(r => new byte[] { r[0], r[1], 0, 0, 0, 7, 1, 0x41, 0, 3, 0x11, 0x22, 0x33 }, c =>
			{
				byte[] reply;
				c.ExecuteCommand(new byte[] { 0x01 }, out reply);
				return reply;
			});
			Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, data);
		}

		[Fact]
		public async Task TcpAsyncReadTimeoutEndsTheConnection()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				using (var client = new ModbusTcpClient(1, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port) { ReadTimeout = 300 })
				{
					// The server takes the request and never answers.
					var server = Task.Run(() => { Socket s = listener.AcceptSocket(); s.Receive(new byte[64]); return s; });
					client.Connect();
					// Xunit's ThrowsAsync matches the exact type, so the timed-out async read must
					// throw a plain Exception.
					await Assert.ThrowsAsync<Exception>(() => client.ReadRegisterAsync(7));
					Assert.False(client.Connected);
					(await server).Close();
				}
			}
			finally
			{
				listener.Stop();
			}
		}

		[Fact]
		public async Task RtuExecuteCommandExceptionReplyAfterAFourByteRead()
		{
			// Code 0x0A read as a data length would be 0x0Axx, over MB_MAX_DATA_LEN.
			var reply = new byte[] { 1, 0x41 | 0x80, ModbusExceptionCodes.NO_GATEWAY, 0, 0 };
			// The CRC covers the first three bytes and is stored low byte first, as Modbus RTU
			// frames carry it.
			ushort crc = ModbusCore.Crc16(reply, 3);
			reply[3] = (byte)crc;
			reply[4] = (byte)(crc >> 8);
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				using (var pty = new StubFixture.Pty(((IPEndPoint)listener.LocalEndpoint).Port))
				using (var client = new ModbusRtuClient(pty.Open(), 1))
				{
					Task<Socket> accept = listener.AcceptSocketAsync();
					Assert.True(accept == await Task.WhenAny(accept, Task.Delay(5000)), "socat did not connect");
					Socket s = await accept;
					var server = Task.Run(() =>
					{
						s.Receive(new byte[64]);
						// The pause after four bytes makes the client act on a partial frame;
						// function 0xC1 has its 0x80 bit set, so only one CRC byte remains.
						s.Send(reply, 0, 4, SocketFlags.None);
						Thread.Sleep(200);
						s.Send(reply, 4, 1, SocketFlags.None);
					});
					byte[] data;
					var ex = Assert.Throws<ModbusExceptionException>(() => client.ExecuteCommand(new byte[] { 0x01 }, out data));
					Assert.Equal(ModbusExceptionCodes.NO_GATEWAY, ex.Code);
					await server;
					s.Close();
				}
			}
			finally
			{
				listener.Stop();
			}
		}
	}
}
