/*
 * Decodes a cell status record from a byte buffer into a state code, an IP address and an operator
 * name, and turns the state code into display text. Parse fills the fields, and CellStateText
 * reads CellState each time it is accessed, so its text follows the last value Parse or a caller
 * stored. Both strings come from Utils.GetString, which reads exactly the length-byte count of
 * bytes and cuts the text at the first NUL.
 */
using GalroRa.WRTUDevice.Constants;
using GalroRa.WRTUDevice.Helpers;


namespace GalroRa.WRTUDevice.Configuration
{
    /// <summary>
    /// Cell connection status reported by the unit.
    /// </summary>
    public class WrtuStatistic
    {
        /// <summary>
        /// When Parse sets it, it holds one unsigned byte, so it is 0 to 255.
        /// </summary>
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
                // The text is rebuilt from the current CellState on every read and is never
                // cached.
                switch (CellState)
                {
                    case CellTaskState.WRTU_COMM_STATE_IDLE: txt = "Idle"; break;
                    case CellTaskState.WRTU_COMM_STATE_START_SERVER: txt = "Starting TCP Listen Server"; break;
                    case CellTaskState.WRTU_COMM_STATE_WAIT_CONNECTION: txt = "Waiting for Incoming Connection"; break;
                    case CellTaskState.WRTU_COMM_STATE_STOP_SERVER: txt = "Stopping TCP Listen Server"; break;
                    case CellTaskState.WRTU_COMM_STATE_START_CLIENT: txt = "Starting TCP Client"; break;
                    case CellTaskState.WRTU_COMM_STATE_STOP_CLIENT: txt = "Stop TCP Client"; break;
                    case CellTaskState.WRTU_COMM_STATE_OPEN: txt = "Opening Cell Data Connection"; break;
                    case CellTaskState.WRTU_COMM_STATE_CLOSE: txt = "Closing Cell Data Connection"; break;
                    case CellTaskState.WRTU_COMM_STATE_HARDWARE_ON: txt = "Turning modem's hardware ON"; break;
                    case CellTaskState.WRTU_COMM_STATE_HARDWARE_OFF: txt = "Turning modem's hardware OFF"; break;
                    case CellTaskState.WRTU_COMM_STATE_HARDWARE_RESET: txt = "Hardware reset of modem"; break;
                    case CellTaskState.WRTU_COMM_STATE_PROCESS_REQUEST: txt = "Processing incoming request"; break;
                    case CellTaskState.WRTU_COMM_STATE_PROCESS_ALARMS: txt = "Processing alarms"; break;
                    case CellTaskState.WRTU_COMM_STATE_DETECT: txt = "Detecting modem"; break;
                    case CellTaskState.WRTU_COMM_STATE_SOFTWARE_RESET: txt = "Software reset of modem"; break;
                    case CellTaskState.WRTU_COMM_STATE_PROCESS_PUSH_DATA: txt = "Processing data push"; break;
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
            // The buffer must hold every byte the record's length bytes promise; a short buffer
            // throws from the array indexer or the ASCII decoder.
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
