/*
 * Named integer codes 0 to 15 for the steps of the unit's cell communication task, covering the
 * listen server, the TCP client, the data connection, modem hardware and software resets, and
 * request, alarm and push processing. They are int constants rather than an enum, so they compare
 * directly with the int WrtuStatistic.CellState and serve as its switch labels.
 */
namespace GalroRa.WRTUDevice.Constants
{
    /// <summary>
    /// Numeric codes for the cell communication task state. WrtuStatistic.CellStateText gives
    /// their texts.
    /// </summary>
    public class CellTaskState
    {
        /// <summary>
        /// The codes run consecutively from 0. A new code also needs a case in CellStateText, or
        /// its text is empty.
        /// </summary>
        public const int WRTU_COMM_STATE_IDLE = 0;
        public const int WRTU_COMM_STATE_START_SERVER = 1;
        public const int WRTU_COMM_STATE_WAIT_CONNECTION = 2;
        public const int WRTU_COMM_STATE_STOP_SERVER = 3;
        public const int WRTU_COMM_STATE_START_CLIENT = 4;
        public const int WRTU_COMM_STATE_STOP_CLIENT = 5;
        public const int WRTU_COMM_STATE_OPEN = 6;
        public const int WRTU_COMM_STATE_CLOSE = 7;
        public const int WRTU_COMM_STATE_HARDWARE_ON = 8;
        public const int WRTU_COMM_STATE_HARDWARE_OFF = 9;
        public const int WRTU_COMM_STATE_HARDWARE_RESET = 10;
        public const int WRTU_COMM_STATE_PROCESS_REQUEST = 11;
        public const int WRTU_COMM_STATE_PROCESS_ALARMS = 12;
        public const int WRTU_COMM_STATE_DETECT = 13;
        public const int WRTU_COMM_STATE_SOFTWARE_RESET = 14;
        public const int WRTU_COMM_STATE_PROCESS_PUSH_DATA = 15;
    }

}
