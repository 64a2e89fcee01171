/*
 * Decodes a data-push status record: a big-endian year, then one byte each for month through
 * second, read as UTC, and then two 16-bit big-endian error codes.
 */
using System;

namespace GalroRa.WRTUDevice.Configuration
{
    public class DataPushInfo
    {
        public DateTime LastPushedTime;
        public int ErrorCode;
        public int ServerResponseErrorCode;

        public void Parse(byte[] data, int offset)
        {
            int idx = offset;
            int Year = data[idx++] << 8;
            Year |= data[idx++];
            int Month = data[idx++];
            int Day = data[idx++];
            int Hour = data[idx++];
            int Minute = data[idx++];
            int Second = data[idx++];

            // An all-zero timestamp becomes DateTime.MinValue, because year 0 is not valid for
            // DateTime.
            if (Year == 0 &&
                Month == 0 &&
                Day == 0 &&
                Hour == 0 &&
                Minute == 0 &&
                Second == 0)
            {
                LastPushedTime = DateTime.MinValue;
            }
            else
            {
                // Any other bad field, such as month 13, makes the constructor throw, and that
                // case also falls back to MinValue.
                try
                {
                    LastPushedTime = new DateTime(Year, Month, Day, Hour, Minute, Second, DateTimeKind.Utc);
                }
                catch
                {
                    LastPushedTime = DateTime.MinValue;
                }
            }

            // The server response code comes before ErrorCode, and 11 bytes are read in all.
            ServerResponseErrorCode = data[idx++] << 8;
            ServerResponseErrorCode |= data[idx++];
            ErrorCode = data[idx++] << 8;
            ErrorCode |= data[idx++];
        }
    }
}
