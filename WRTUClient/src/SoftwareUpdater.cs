/*
 * Checks a remote XML version file for a newer release, downloads the setup file it names into the
 * user's application data folder, and launches that file. BeginCheckForUpdate fills _SoftwareInfo
 * on a background task and reports through its callback. BeginDownloading reads SetupFileUrl from
 * that result, so it only works after a check has finished. It starts the download on a task and
 * blocks on a modal progress dialog. DownloadComplete closes the dialog and reports through the
 * stored callback. BeginUpdateSetup then runs the downloaded file.
 */
using WRTUClient.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.Xml.Linq;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Cache;

namespace WRTUClient
{
	public class SoftwareUpdater
	{
		private string _SoftwareVersionFileUrl;

		/// <summary>
		/// Made once here and made again in BeginDownloading if it has been disposed. Both places
		/// hook ProgressDlg_OnClosed so that Cancel stops the download.
		/// </summary>
		FormDownloadProgress progressDlg = new FormDownloadProgress();
		SoftwareInfo _SoftwareInfo;
		UpdatePackageInfo _UpdatePackageInfo;
		string _UpdateFolderPath;
		WebClient wc;
		/// <summary>
		/// Static, so every instance shares these. The download callback from the latest
		/// BeginDownloading call is the one DownloadComplete uses.
		/// </summary>
		static Action<UpdatePackageInfo, object> _Callback;
		static object _CallerData;

		public SoftwareUpdater()
		{
			_UpdateFolderPath = null;
			_UpdatePackageInfo = new UpdatePackageInfo();
			progressDlg.FormClosed += new FormClosedEventHandler(ProgressDlg_OnClosed);

			_SoftwareVersionFileUrl = Program.ResManager.GetString("SoftwareUpdateInfoUrl");
		}

		/// <summary>
		/// Returns at once. The callback runs on a task thread, not the UI thread, and always runs,
		/// with IsFailed and Exception set when the fetch or parse fails.
		/// </summary>
		public void BeginCheckForUpdate(Action<SoftwareInfo, object> Callback, object CallerData)
		{
			_SoftwareInfo = new SoftwareInfo();

			var action = new Action(() =>
			{
				try
				{
					string xmlText;
					using (var webClient = new WebClient())
					{
						webClient.CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore);

						// A new GUID on each request makes every URL unique, so caches along the
						// way cannot return an older version file.
						string url = _SoftwareVersionFileUrl + "?r=" + Guid.NewGuid().ToString();
						xmlText = webClient.DownloadString(url);
					}
					var xml = XDocument.Parse(xmlText);

					var xmlSoftware = xml.Element("Software");

					_SoftwareInfo.Id = xmlSoftware.Element("Id").Value;
					_SoftwareInfo.Version = xmlSoftware.Element("Version").Value;
					_SoftwareInfo.ReleaseDate = xmlSoftware.Element("ReleaseDate").Value;
					_SoftwareInfo.SetupFileUrl = xmlSoftware.Element("SetupFileUrl").Value;

					// Items that are empty or only whitespace are skipped, but kept items are
					// stored untrimmed.
					var xmlChanges = xmlSoftware.Element("ChangesList").Elements("Item");
					foreach (var item in xmlChanges)
					{
						if (item.Value.Trim() != "")
						{
							_SoftwareInfo.ChangesList.Add(item.Value);
						}
					}

					_SoftwareInfo.IsFailed = false;

				}
				catch (WebException webEx)
				{
					_SoftwareInfo.IsFailed = true;
					_SoftwareInfo.Exception = webEx;
				}
				catch (Exception ex)
				{
					_SoftwareInfo.IsFailed = true;
					_SoftwareInfo.Exception = ex;
				}
				finally
				{
					if (Callback != null)
					{
						Callback(_SoftwareInfo, CallerData);
					}
				}
			});

			var task = new Task(action);
			task.Start();
		}

		/// <summary>
		/// Blocks the caller until the progress dialog closes, because ShowDialog is modal.
		/// </summary>
		public void BeginDownloading(Action<UpdatePackageInfo, object> Callback, object CallerData)
		{
			_Callback = Callback;
			_CallerData = CallerData;

			var action = new Action(() =>
			{
				string fullFilePath = this.SetupFileLocalPath;
				try
				{
					if (!Directory.Exists(UpdateFolderPath)) { Directory.CreateDirectory(UpdateFolderPath); }
					if (File.Exists(fullFilePath)) { File.Delete(fullFilePath); }

					string fileUri = "http://" + _SoftwareInfo.SetupFileUrl;

					// Preventing client caching copy of file.
					wc = new WebClient() { CachePolicy = new RequestCachePolicy(RequestCacheLevel.NoCacheNoStore) };
					wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(DownloadProgress);
					wc.DownloadFileCompleted += new AsyncCompletedEventHandler(DownloadComplete);

					// The flags are reset before each attempt, so results from an earlier download
					// don't carry over.
					_UpdatePackageInfo.IsFailed = false;
					_UpdatePackageInfo.IsCanceled = false;
					_UpdatePackageInfo.PathToFile = fullFilePath;
					wc.DownloadFileAsync(new Uri(fileUri), fullFilePath);
				}
				catch (Exception ex)
				{
					_UpdatePackageInfo.IsFailed = true;
					_UpdatePackageInfo.Exception = ex;
					// No download runs to close the progress dialog and report, so both happen here.
					progressDlg.ProgressClose();
					if (_Callback != null)
					{
						_Callback(_UpdatePackageInfo, _CallerData);
					}
				}
			});

			var task = new Task(action);
			task.Start();

			// Create new form each time.
			if (progressDlg == null || progressDlg.IsDisposed)
			{
				progressDlg = null;
				progressDlg = new FormDownloadProgress();
				progressDlg.FormClosed += new FormClosedEventHandler(ProgressDlg_OnClosed);
			}

			// On Cancel, waits until the task has finished starting or failing, so the download
			// client exists before this method returns.
			if (progressDlg.ShowDialog() == DialogResult.Cancel)
			{
				while (!task.IsCompleted)
				{
					System.Threading.Thread.Sleep(20);
				}
			}
		}

		/// <summary>
		/// Only IsFailed is checked. A cancelled download leaves IsFailed false unless an error was
		/// reported.
		/// </summary>
		public void BeginUpdateSetup()
		{
			if (_UpdatePackageInfo.IsFailed)
			{
				throw new InvalidOperationException("Cannot start installer becaus eit was not downloaded from web.");
			}

			Process.Start(_UpdatePackageInfo.PathToFile);
		}

		/// <summary>
		/// Computed once and cached. The resource string is appended without a separator, so it
		/// must begin with one.
		/// </summary>
		private string UpdateFolderPath
		{
			get
			{
				if (_UpdateFolderPath == null)
				{
					_UpdateFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
					_UpdateFolderPath += Program.ResManager.GetString("SoftwareUpdateFolder");
				}

				return _UpdateFolderPath;
			}
		}

		/// <summary>
		/// The setup file always lands at the same name inside the update folder. BeginDownloading
		/// deletes any earlier copy first.
		/// </summary>
		public string SetupFileLocalPath { get { return (UpdateFolderPath + @"\UpdateSetup.exe"); } }

		private void DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
		{
			// ProgressPercentage runs from 0 to 100 and is passed straight to the dialog.
			progressDlg.PerformStep(e.ProgressPercentage);
		}

		private void DownloadComplete(object sender, AsyncCompletedEventArgs e)
		{
			// The client is disposed here, after its last event, because the download was started
			// without a using block.
			progressDlg.ProgressClose();
			((WebClient)sender).Dispose();

			if (e.Cancelled)
			{
				_UpdatePackageInfo.IsCanceled = true;
			}
			// Failure is judged only by e.Error. A cancel sets IsCanceled separately.
			_UpdatePackageInfo.IsFailed = e.Error != null;
			_UpdatePackageInfo.Exception = e.Error;

			if (_Callback != null)
			{
				_Callback(_UpdatePackageInfo, _CallerData);
			}
		}

		/// <summary>
		/// Event generated on download progress dialog closed.
		/// </summary>
		/// <param name="sender">Send object.</param>
		/// <param name="e">Form closed event.</param>
		public void ProgressDlg_OnClosed(object sender, FormClosedEventArgs e)
		{
			// No need to do anything for OK action
			if (progressDlg.DialogResult == DialogResult.Cancel && wc != null)
			{
				// Terminate the download process...                
				wc.CancelAsync();
			}
		}
	}

	/// <summary>
	/// Filled from the version file. ChangesList starts empty, so it is never null even after a
	/// failed check.
	/// </summary>
	public class SoftwareInfo
	{
		public bool IsFailed { get; set; }
		public Exception Exception { get; set; }
		public string Id { get; set; }
		public string Version { get; set; }
		public string ReleaseDate { get; set; }
		public string SetupFileUrl { get; set; }
		public List<string> ChangesList { get; set; }

		public SoftwareInfo()
		{
			ChangesList = new List<string>();
		}
	}

	/// <summary>
	/// Describes the result of the last download attempt. PathToFile is set before the download
	/// starts, even if the download later fails.
	/// </summary>
	public class UpdatePackageInfo
	{
		public bool IsFailed { get; set; }
		public bool IsCanceled { get; set; }
		public Exception Exception { get; set; }
		public string PathToFile { get; set; }

	}
}
