using System;
using System.Windows.Forms;

namespace WRTUClient
{
	/// <summary>
	/// Progress of a download. PerformStep and ProgressClose may be called from any thread; Cancel
	/// or the close box close the dialog with DialogResult.Cancel. The instance is reused, so it
	/// starts again from 0 after each close.
	/// </summary>
	public partial class FormDownloadProgress : Form
	{
		/// <summary>
		/// Set when ProgressClose came before the dialog was shown; it closes as soon as it shows.
		/// </summary>
		private volatile bool _ClosePending;

		public FormDownloadProgress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Sets the bar to the given percentage.
		/// </summary>
		public void PerformStep(int Percent)
		{
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new MethodInvoker(() => PerformStep(Percent)));
				return;
			}

			_ctrlProgressBar.Value = Math.Max(0, Math.Min(100, Percent));
		}

		/// <summary>
		/// Closes the dialog with DialogResult.OK (the download ended).
		/// </summary>
		public void ProgressClose()
		{
			if (!this.IsHandleCreated)
			{
				_ClosePending = true;
				return;
			}

			this.BeginInvoke(new MethodInvoker(() =>
			{
				if (this.Visible) this.DialogResult = DialogResult.OK;
			}));
		}

		private void OnShown(object sender, EventArgs e)
		{
			if (_ClosePending) this.DialogResult = DialogResult.OK;
		}

		private void OnFormClosed(object sender, FormClosedEventArgs e)
		{
			_ClosePending = false;
			_ctrlProgressBar.Value = 0;
		}
	}
}
