/*
 * An exception type that only passes its message on to Exception.
 */
using System;

namespace GalroRa.WRTUDevice.Helpers
{
    public class TaskCancelException : Exception
    {
        public TaskCancelException(string Message) : base(Message)
        {
        }
    }
}
