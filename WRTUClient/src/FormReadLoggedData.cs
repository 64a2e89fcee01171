/*
 * Shows progress while logged records are read from a device, and lets the user ask to stop. A
 * caller sets TotalRecords before the form is shown, because OnLoad checks it once to decide
 * whether a real progress bar replaces the static image. The three Update methods may be called
 * from any thread, and each one reposts itself to the UI thread. Cancel and closing only raise
 * IsCanceled; nothing here stops the read itself.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using GalroRa.WinMLib;

namespace WRTUClient
{
    public partial class FormReadLoggedData : Form
    {
        /// <summary>
        /// Created only in OnLoad when the total is known. Otherwise it stays null, and UpdateData
        /// checks for that.
        /// </summary>
        ProgressBar _ctrlProgressBar;

        public bool IsCanceled { get; set; }
        public int TotalRecords { get; set; }
        
        /// <summary>
        /// Public constructor
        /// </summary>
        public FormReadLoggedData()
        {
            this.InitializeComponent();
            this.IsCanceled = false;
            // -1 means the total is unknown. In that case no progress bar is shown, and counts
            // appear without the " / total" part.
            this.TotalRecords = -1;
        }

        void OnLoad(object sender, EventArgs e)
        {
            // Zero is treated like unknown, so an empty read never gets a bar whose Maximum is 0.
            if (this.TotalRecords > 0)
            {
                _ctrlProgressBar = new ProgressBar()
                {
                    Location = this._StaticProgressImage.Location,
                    Size = this._StaticProgressImage.Size,
                    Visible = true,
                    Minimum = 0,
                    Maximum = this.TotalRecords,
                    Value = 0
                };
                this.Controls.Add(_ctrlProgressBar);

                this._StaticProgressImage.Visible = false;
            }
        }

        void Cancel_OnClick(object sender, EventArgs e)
        {
            // Only sets the flag; the form stays open.
            this.IsCanceled = true;
        }

        void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A close is refused unless Cancel was pressed or the code set DialogResult to Abort
            // or OK.
            if (!IsCanceled && (this.DialogResult != DialogResult.Abort && this.DialogResult != DialogResult.OK))
            {
                e.Cancel = true;
            }
            // Set even when the close was refused. The first attempt therefore counts as a cancel,
            // and a second attempt closes the form.
            IsCanceled = true;
        }

        /// <summary>
        /// Update data in form
        /// </summary>
        /// <param name="RecordsCount">Number of records read from device</param>
        /// <param name="LastRecordTime">Last record DateTime</param>
        public void UpdateData(int RecordsCount, DateTimeSimple LastRecordTime)
        {
            // BeginInvoke posts the call and returns at once, so a worker thread never waits on
            // the UI.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.UpdateData(RecordsCount, LastRecordTime);
                }));
                return;
            }

            if (this.TotalRecords < 0)
            {
                this._ctrlRecordsCount.Text = string.Format("{0}", RecordsCount);
            }
            else
            {
                this._ctrlRecordsCount.Text = string.Format("{0} / {1}", RecordsCount, this.TotalRecords);
                if (RecordsCount > this.TotalRecords)
                {
                    // Setting ProgressBar.Value above Maximum throws, so the bar is capped while
                    // the label still shows the real count. For example, 120 read of 100 reads
                    // "120 / 100" with a full bar.
                    RecordsCount = this.TotalRecords;
                }

                if (this._ctrlProgressBar != null)
                {
                    // Picks up a TotalRecords value that changed after the form loaded.
                    if (this._ctrlProgressBar.Maximum != this.TotalRecords)
                    {
                        this._ctrlProgressBar.Maximum = this.TotalRecords;
                    }
                    this._ctrlProgressBar.Value = RecordsCount;
                }
            }


            // Shows month, day and year, then the time. Each part is zero-padded to two digits,
            // and the year to four.
            this._ctrlLastRecordTime.Text = string.Format("{0:00}/{1:00}/{2:0000} {3:00}:{4:00}:{5:00}", LastRecordTime.Month, LastRecordTime.Day, LastRecordTime.Year, LastRecordTime.Hour, LastRecordTime.Minute, LastRecordTime.Second);
        }

        public void UpdateErrorText(string msg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.UpdateErrorText(msg);
                }));
                return;
            }

            this._ctrlErrorText.Text = msg;
            // A null message hides the red banner; an empty string keeps it visible but blank.
            this._ctrlErrorText.Visible = (msg != null);
        }

        public void UpdateTitleText(string msg)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.UpdateTitleText(msg);
                }));
                return;
            }

            this._ctrlTitle.Text = msg;
        }
    }
}
