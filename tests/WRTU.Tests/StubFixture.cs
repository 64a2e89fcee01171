using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using WRTUDeviceStub;

// Mono's Windows Forms is not safe with forms on several threads at once: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace WRTU.Tests
{
	/// <summary>
	/// The device stand-in, in-process on free ports, and serial lines to it: a socat pty joined to
	/// a TCP port (Mono's SerialPort opens a pty only with LD_PRELOAD of stubs/ptyshim/ptyshim.so).
	/// </summary>
	public class StubFixture : IDisposable
	{
		public readonly DeviceStub Device = new DeviceStub(1, 0, 0);

		public StubFixture()
		{
			Device.Start();
		}

		public void Dispose()
		{
			Device.Stop();
		}

		public sealed class Pty : IDisposable
		{
			private readonly Process _Socat;
			private SerialPort _Port;
			public readonly string Link = Path.Combine(Path.GetTempPath(), "wrtu-pty-" + Guid.NewGuid().ToString("N"));

			public Pty(int TcpPort)
			{
				_Socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} tcp:127.0.0.1:{1}", Link, TcpPort)) { UseShellExecute = false });
				for (int i = 0; i < 100 && !File.Exists(Link); i++)
				{
					Thread.Sleep(50);
				}
			}

			public SerialPort Open()
			{
				_Port = new SerialPort(Link, 9600) { ReadTimeout = 3000, WriteTimeout = 3000 };
				try
				{
					_Port.Open();
				}
				catch (IOException ex)
				{
					throw new InvalidOperationException("Cannot open the pty " + Link + " (" + ex.Message + "); run with LD_PRELOAD=stubs/ptyshim/ptyshim.so", ex);
				}
				return _Port;
			}

			public void Dispose()
			{
				_Port?.Dispose();
				_Socat.Kill();
				_Socat.WaitForExit();
				File.Delete(Link);
			}
		}
	}
}
