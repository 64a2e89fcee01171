// Stands in for the WRTU field device: starts DeviceStub on 127.0.0.1 and runs until killed.
// Usage: WRTUDeviceStub.exe [--tcp 5020] [--rtu 5021] [--unit 1] [--reg ADDR=VALUE ...]
//   [--hw 7] [--fw 350] [--history-minutes 0]
// (ADDR and VALUE decimal or 0x-hex; --reg presets a register; --hw is the HardwareId number and
// --fw the firmware version, by default a current one; --history-minutes logs tags written from
// that many minutes back).
using System;
using System.Globalization;
using System.Threading;

namespace WRTUDeviceStub
{
	public static class Program
	{
		public static void Main(string[] Args)
		{
			int tcp = 5020, rtu = 5021, unit = 1, hw = -1, fw = -1, history = 0;
			var regs = new System.Collections.Generic.List<string>();
			for (int i = 0; i + 1 < Args.Length; i += 2)
			{
				switch (Args[i])
				{
					case "--tcp": tcp = Number(Args[i + 1]); break;
					case "--rtu": rtu = Number(Args[i + 1]); break;
					case "--unit": unit = Number(Args[i + 1]); break;
					case "--reg": regs.Add(Args[i + 1]); break;
					case "--hw": hw = Number(Args[i + 1]); break;
					case "--fw": fw = Number(Args[i + 1]); break;
					case "--history-minutes": history = Number(Args[i + 1]); break;
					default: throw new ArgumentException("Unknown option " + Args[i]);
				}
			}
			var device = new DeviceStub((byte)unit, tcp, rtu) { HistoryMinutes = history };
			if (hw >= 0)
			{
				device.HardwareType = (GalroRa.WRTUDevice.HardwareId)hw;
			}
			if (fw >= 0)
			{
				device.FirmwareVersion = fw;
			}
			foreach (string r in regs)
			{
				string[] kv = r.Split('=');
				device.Registers[Number(kv[0])] = (ushort)Number(kv[1]);
			}
			device.Start();
			Console.WriteLine("Device stand-in: unit {0}, Modbus TCP on 127.0.0.1:{1}, RTU frames on 127.0.0.1:{2}; {3}, firmware {4}", unit, device.TcpPort, device.RtuPort, device.HardwareType, device.FirmwareVersion);
			Thread.Sleep(Timeout.Infinite);
		}

		private static int Number(string Text)
		{
			return Text.StartsWith("0x") ? int.Parse(Text.Substring(2), NumberStyles.HexNumber) : int.Parse(Text);
		}
	}
}
