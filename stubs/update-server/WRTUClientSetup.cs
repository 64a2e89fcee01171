// Stand-in for the WRTU client's setup program, served by the update server stand-in as
// wrtu/WRTUClientSetup.exe (built from this file with mcs by stubs/start-update-server.sh and
// test.sh). It installs nothing: when started it adds a line to a .log file of its own name
// beside itself.
using System;
using System.IO;
using System.Reflection;

static class WRTUClientSetup
{
	static void Main()
	{
		string exe = Assembly.GetEntryAssembly().Location;
		File.AppendAllText(Path.ChangeExtension(exe, ".log"), string.Format("{0:s} {1} started{2}", DateTime.Now, Path.GetFileName(exe), Environment.NewLine));
	}
}
