using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalroRa.WinMLib;
using GalroRa.WRTUDevice;
using GalroRa.WRTUDevice.Helpers;
using WRTUClient.Forms;
using WRTUClient.Helpers;

namespace WRTUClient
{
	public partial class FormMain
	{
		/// <summary>
		/// The logged records last downloaded, kept for export, and the export settings.
		/// </summary>
		private List<LogRecord> _LoggedRecords = new List<LogRecord>();
		private ExportDataInfo _ExportDataInfo = new ExportDataInfo();

		#region Logged data
		/// <summary>
		/// Reads all the device's logged records with their progress in Progress and keeps them for
		/// export. Progress's Cancel throws TaskCancelException and keeps the records had before.
		/// </summary>
		internal void DownloadLoggedData(FormReadLoggedData Progress)
		{
			var options = new ReadLoggedDataOptions() { ReadDataRecords = true, ReadAlarmRecords = true, ReadEventRecords = true };
			_LoggedRecords = _Device.ReadLoggedData(options, (n, last) => Progress.UpdateData(n, new DateTimeSimple(last.Time.ToLocalTime())), () => Progress.IsCanceled);
			RunOnUi(ShowLoggedRecordsCount);
		}

		internal void ExportLoggedData(ExportDataInfo Info)
		{
			DataExporter.Export(Info, _LoggedRecords, _DevCfg);
		}

		private void ShowLoggedRecordsCount()
		{
			_ctrlLoggedRecords.Text = string.Format("{0} records", _LoggedRecords.Count);
			_btnExportData.Enabled = !_IsBusy && _LoggedRecords.Count > 0;
		}

		private void DownloadData_OnClick(object sender, EventArgs e)
		{
			using (var dlg = new FormReadLoggedData())
			{
				try
				{
					dlg.TotalRecords = _Device.ReadLoggedRecordsCount();
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Download data", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				// A failure stays shown in the dialog until its Cancel is pressed.
				dlg.Shown += (s, a) => Task.Run(() =>
				{
					try
					{
						DownloadLoggedData(dlg);
					}
					catch (Exception ex) when (!dlg.IsCanceled)
					{
						dlg.UpdateErrorText(ex.Message);
						while (!dlg.IsCanceled) Thread.Sleep(100);
					}
				}).ContinueWith(t => RunOnUi(() => dlg.DialogResult = DialogResult.OK));
				dlg.ShowDialog(this);
			}
		}

		private void ExportData_OnClick(object sender, EventArgs e)
		{
			using (var dlg = new FormExportData(_ExportDataInfo))
			{
				if (dlg.ShowDialog(this) != DialogResult.OK) return;
			}
			RunDeviceTask("Export data", () => ExportLoggedData(_ExportDataInfo));
		}
		#endregion Logged data
	}
}
