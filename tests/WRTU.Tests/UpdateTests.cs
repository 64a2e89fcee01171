/*
 * Runs SoftwareUpdater through a full check, a download and a setup start against files served
 * from a fresh temporary copy. It also covers a download whose file is missing and a check with no
 * server at all. Server prepares the copy, waits until the port accepts connections, and on
 * dispose stops the process and deletes the copy. Check and Download turn the updater's callbacks
 * into waits with time limits.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using WRTUClient;
using Xunit;

namespace WRTU.Tests
{
	/// <summary>
	/// SoftwareUpdater against a copy of the update server stand-in (stubs/update-server) served by
	/// python3 -m http.server on the port of the client's SoftwareUpdateInfoUrl resource.
	/// </summary>
	public class UpdateTests
	{
		/// <summary>
		/// One directory name per test run; each Server creates it and deletes it on dispose, so
		/// every test starts from a fresh copy.
		/// </summary>
		private static readonly string Served = Path.Combine(Path.GetTempPath(), "wrtu-update-" + Guid.NewGuid().ToString("N"));
		private static readonly string SetupFile = Path.Combine(Served, "wrtu", "WRTUClientSetup.exe");

		private sealed class Server : IDisposable
		{
			private readonly Process _Python;

			public Server()
			{
				// Walks up from the test binaries until a directory holding stubs/update-server is
				// found.
				string dir = AppDomain.CurrentDomain.BaseDirectory;
				while (!Directory.Exists(Path.Combine(dir, "stubs", "update-server"))) dir = Path.GetDirectoryName(dir);
				Directory.CreateDirectory(Path.Combine(Served, "wrtu"));
				foreach (var file in Directory.GetFiles(Path.Combine(dir, "stubs", "update-server", "wrtu")))
				{
					File.Copy(file, Path.Combine(Served, "wrtu", Path.GetFileName(file)), true);
				}
				int port = new Uri(Program.ResManager.GetString("SoftwareUpdateInfoUrl")).Port;
				_Python = Process.Start(new ProcessStartInfo("python3", string.Format("-m http.server {0} --bind 127.0.0.1 --directory {1}", port, Served)) { UseShellExecute = false, RedirectStandardError = true });
				// Up to 100 attempts 50 ms apart give the server about 5 s to start listening.
				for (int i = 0; i < 100; i++)
				{
					try { new TcpClient("127.0.0.1", port).Close(); return; }
					catch (SocketException) { Thread.Sleep(50); }
				}
				throw new InvalidOperationException("The update server stand-in did not start on port " + port);
			}

			public void Dispose()
			{
				_Python.Kill();
				_Python.WaitForExit();
				Directory.Delete(Served, true);
			}
		}

		private static SoftwareInfo Check(SoftwareUpdater Updater)
		{
			var done = new TaskCompletionSource<SoftwareInfo>();
			// The TaskCompletionSource turns the callback into a wait of at most 10 s.
			Updater.BeginCheckForUpdate((info, data) => done.SetResult(info), null);
			Assert.True(done.Task.Wait(10000), "no check result");
			return done.Task.Result;
		}

		/// <summary>
		/// BeginDownloading shows the progress dialog modally; a timer cancels it after 10 s.
		/// </summary>
		private static UpdatePackageInfo Download(SoftwareUpdater Updater)
		{
			var done = new TaskCompletionSource<UpdatePackageInfo>();
			using (var guard = new System.Windows.Forms.Timer() { Interval = 10000 })
			{
				// A WinForms timer ticks only while a message loop runs, which the modal dialog
				// supplies. Closing the dialog gives a canceled result, which the assert below
				// reports.
				guard.Tick += (s, e) => { guard.Stop(); Application.OpenForms.OfType<FormDownloadProgress>().ToList().ForEach(f => f.Close()); };
				guard.Start();
				// TrySetResult keeps a second callback from throwing.
				Updater.BeginDownloading((package, data) => done.TrySetResult(package), null);
			}
			Assert.True(done.Task.Wait(5000), "no download result");
			Assert.False(done.Task.Result.IsCanceled, "the download dialog was left open");
			return done.Task.Result;
		}

		[Fact]
		public void ChecksFindsTheNewerVersionDownloadsAndStartsTheSetup()
		{
			using (new Server())
			{
				var updater = new SoftwareUpdater();
				var info = Check(updater);
				Assert.False(info.IsFailed, info.Exception?.ToString());
				Assert.True(new Version(info.Version) > typeof(SoftwareUpdater).Assembly.GetName().Version);
				Assert.NotEmpty(info.ChangesList);

				var package = Download(updater);
				Assert.False(package.IsFailed, package.Exception?.ToString());
				Assert.Equal(updater.SetupFileLocalPath, package.PathToFile);
				Assert.Equal(File.ReadAllBytes(SetupFile), File.ReadAllBytes(package.PathToFile));

				// The served setup leaves a .log beside itself when run. Deleting it first means
				// an old file cannot pass, and the loop polls up to 10 s.
				string trace = Path.ChangeExtension(package.PathToFile, ".log");
				File.Delete(trace);
				updater.BeginUpdateSetup();
				for (int i = 0; i < 100 && !File.Exists(trace); i++) Thread.Sleep(100);
				Assert.True(File.Exists(trace), "the setup did not start");
			}
		}

		[Fact]
		public void MissingSetupFileIsAFailedDownload()
		{
			using (new Server())
			{
				// Only the served copy is deleted, so the server answers 404 while the stubs
				// directory stays intact.
				File.Delete(SetupFile);
				var updater = new SoftwareUpdater();
				Assert.False(Check(updater).IsFailed);

				var package = Download(updater);
				Assert.True(package.IsFailed);
				Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)Assert.IsType<WebException>(package.Exception).Response).StatusCode);
				// With no downloaded file, BeginUpdateSetup refuses with
				// InvalidOperationException.
				Assert.Throws<InvalidOperationException>(() => updater.BeginUpdateSetup());
			}
		}

		[Fact]
		public void CheckWithoutTheServerFails()
		{
			// No Server is started, so nothing listens on the update port and the check fails with
			// a WebException.
			var info = Check(new SoftwareUpdater());
			Assert.True(info.IsFailed);
			Assert.IsType<WebException>(info.Exception);
		}
	}
}
