/*
 * Wraps one integer progress value, with no range check, and does not derive from EventArgs.
 */
using System;

namespace GalroRa.WRTUDevice.Helpers
{
    public class ProgressUpdatedEventArgs
    {
        public int Progress { get; set; }

        public ProgressUpdatedEventArgs(int Progress)
        {
            this.Progress = Progress;
        }
    }
}
