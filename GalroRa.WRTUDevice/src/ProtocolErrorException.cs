/*
 * An exception that pairs a message with an integer error code, which stays zero unless the caller
 * supplies one.
 */
using System;

namespace GalroRa.WRTUDevice
{
    public class ProtocolErrorException : Exception
    {
        public int ErrorCode;

        public ProtocolErrorException(): base()
        {
        }

        public ProtocolErrorException(string message, int errCode = 0) : base(message)
        {
            ErrorCode = errCode;
        }
    }
}
