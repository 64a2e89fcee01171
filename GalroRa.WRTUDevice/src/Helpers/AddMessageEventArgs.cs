/*
 * Event data carrying a single text message for handlers.
 */
using System;

namespace GalroRa.WRTUDevice.Helpers
{
    public class AddMessageEventArgs : EventArgs
    {
        public string Message { get; set; }

        public AddMessageEventArgs(string Message)
        {
            // Stored unchanged; null is accepted.
            this.Message = Message;
        }
    }
}
