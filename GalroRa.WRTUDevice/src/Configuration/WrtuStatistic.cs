using GalroRa.WRTUDevice.Helpers;


namespace GalroRa.WRTUDevice.Configuration
{
    /// <summary>
    /// Cell connection status reported by the unit.
    /// </summary>
    public class WrtuStatistic
    {
        public int CellState;
        public string IPAddress;
        public string OperatorName;

        /// <summary>
        /// Values outside 0 to 15 give an empty string.
        /// </summary>
        public string CellStateText
        {
            get
            {
                string txt = "";
                switch (CellState)
                {
                    case 0: txt = "Idle"; break;
                    case 1: txt = "Starting TCP Listen Server"; break;
                    case 2: txt = "Waiting for Incoming Connection"; break;
                    case 3: txt = "Stopping TCP Listen Server"; break;
                    case 4: txt = "Starting TCP Client"; break;
                    case 5: txt = "Stop TCP Client"; break;
                    case 6: txt = "Opening Cell Data Connection"; break;
                    case 7: txt = "Closing Cell Data Connection"; break;
                    case 8: txt = "Turning modem's hardware ON"; break;
                    case 9: txt = "Turning modem's hardware OFF"; break;
                    case 10: txt = "Hardware reset of modem"; break;
                    case 11: txt = "Processing incoming request"; break;
                    case 12: txt = "Processing alarms"; break;
                    case 13: txt = "Detecting modem"; break;
                    case 14: txt = "Software reset of modem"; break;
                    case 15: txt = "Processing data push"; break;
                }
                return txt;
            }
        }

        /// <summary>
        /// Layout: OpCode, cell state, then an IP address string with a leading length byte. OpCode
        /// 2 or higher adds an operator name string in the same form. With a lower OpCode,
        /// OperatorName is left unchanged.
        /// </summary>
        public void Parse(byte[] data, int offset)
        {
            int idx = offset;
            byte OpCode = data[idx++];
            this.CellState = data[idx++];

            int len = data[idx++];
            this.IPAddress = Utils.GetString(data, idx, len);
            idx += len;

            if (OpCode >= 2)
            {
                len = data[idx++];
                this.OperatorName = Utils.GetString(data, idx, len);
                idx += len;
            }
        }
    }
}
