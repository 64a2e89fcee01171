/*
 * Int32 error codes kept as constants and grouped by the subsystem prefix of each name: general,
 * application tasks, configuration, Modbus core, Modbus RTU and TCP, RS485 and cellular drivers,
 * hardware, data storage, UART and USB drivers, data pushing and SMTP. Most groups begin at a
 * hexadecimal value whose decimal form ends in 01 and count up by one, so each group keeps its own
 * block of values. The class runs no code and holds no state. Being const, each value is copied
 * into calling code when that code is compiled, so a changed value takes effect only where the
 * callers are rebuilt.
 */
using System;

namespace GalroRa.WRTUDevice {
    /// <summary>
    /// Static and holding only constants, so it cannot be instantiated.
    /// </summary>
    public static class Errors {
        #region Class Constants
        /// <summary>
        /// General codes run from 0x385 (decimal 901) to 0x391 (913), one apart in the order
        /// listed.
        /// </summary>
        public const Int32 E_INVALID_ARGUMENT = 0x385;
        public const Int32 E_QUEUE_EMPTY = 0x386;
        public const Int32 E_QUEUE_LOCKED = 0x387;
        public const Int32 E_TIMEOUT = 0x388;
        public const Int32 E_OUT_OF_RANGE = 0x389;
        public const Int32 E_EMPTY = 0x38A;
        public const Int32 E_NULL_POINTER = 0x38B;
        public const Int32 E_BUFFER_EMPTY = 0x38C;
        public const Int32 E_BUFFER_LOCKED = 0x38D;
        public const Int32 E_MISSING = 0x38E;
        /// <summary>
        /// 911 is written in decimal; it equals 0x38F, the value between E_MISSING (0x38E) and
        /// E_BAD_VERSION (0x390), so the general block stays contiguous.
        /// </summary>
        public const Int32 E_HTTP_BAD_RESPONSE = 911;
        public const Int32 E_BAD_VERSION = 0x390;
        public const Int32 E_NOT_SUPPORTED = 0x391;
        /// <summary>
        /// Application task codes start at 0x5DD, decimal 1501, and run to 0x5E5 (1509).
        /// </summary>
        public const Int32 E_APP_MAIN_TASK_FAILED = 0x5DD;
        public const Int32 E_APP_CELL_TASK_FAILED = 0x5DE;
        public const Int32 E_APP_RS485_TASK_FAILED = 0x5DF;
        public const Int32 E_APP_USB_TASK_FAILED = 0x5E0;
        public const Int32 E_APP_UART0_TASK_FAILED = 0x5E1;
        public const Int32 E_APP_LOGGER_TASK_FAILED = 0x5E2;
        public const Int32 E_APP_LOCK_ALARM_QUEUE_FAILED = 0x5E3;
        public const Int32 E_APP_CLOUDGATE_TASK_FAILED = 0x5E4;
        public const Int32 E_APP_SMTP_NOT_VALID = 0x5E5;
        /// <summary>
        /// Configuration codes start at 0x641 (1601) and run without gaps to 0x65A (1626), covering
        /// tags, contacts, messages and the VMAP, BMAP and UEXPR item tables.
        /// </summary>
        public const Int32 E_CFG_NO_MORE_TAG_SLOTS = 0x641;
        public const Int32 E_CFG_LOAD_CONFIG_FAILED = 0x642;
        public const Int32 E_CFG_LOAD_TAGS_FAILED = 0x643;
        public const Int32 E_CFG_NO_MORE_CONTACTS_SLOTS = 0x644;
        public const Int32 E_CFG_INVALID_CONTACTS_ID = 0x645;
        public const Int32 E_CFG_INVALID_CONTACTS_INDEX = 0x646;
        public const Int32 E_CFG_UNSUPPORTED_CONTACT_VERSION = 0x647;
        public const Int32 E_CFG_LOAD_CONTACTS_FAILED = 0x648;
        public const Int32 E_CFG_LOAD_MESSAGES_FAILED = 0x649;
        public const Int32 E_CFG_NO_MORE_MESSAGE_SLOTS = 0x64A;
        public const Int32 E_CFG_INVALID_MESSAGE_ID = 0x64B;
        public const Int32 E_CFG_INVALID_MESSAGE_INDEX = 0x64C;
        public const Int32 E_CFG_UNSUPPORTED_MESSAGE_VERSION = 0x64D;
        public const Int32 E_CFG_UNSUPPORTED_TAG_VERSION = 0x64E;
        public const Int32 E_CFG_NO_MORE_VMAP_SLOTS = 0x64F;
        public const Int32 E_CFG_NO_VMAP_ITEM = 0x650;
        public const Int32 E_CFG_UNSUPPORTED_VMAP_ITEM_VERSION = 0x651;
        public const Int32 E_CFG_DP_INVALID = 0x652;
        public const Int32 E_CFG_DP_NOT_SUPPORTED = 0x653;
        public const Int32 E_CFG_NO_MORE_BMAP_SLOTS = 0x654;
        public const Int32 E_CFG_NO_BMAP_ITEM = 0x655;
        public const Int32 E_CFG_UNSUPPORTED_BMAP_ITEM_VERSION = 0x656;
        public const Int32 E_CFG_NO_MORE_UEXPR_SLOTS = 0x657;
        public const Int32 E_CFG_NO_UEXPR_ITEM = 0x658;
        public const Int32 E_CFG_UNSUPPORTED_UEXPR_ITEM_VERSION = 0x659;
        public const Int32 E_CFG_OLD_TAG_VERSION_DETECTED = 0x65A;
        /// <summary>
        /// Modbus core codes occupy 0x709 to 0x70E, decimal 1801 to 1806.
        /// </summary>
        public const Int32 E_MODBUS_CORE_UNSUPPORTED_REGISTER = 0x709;
        public const Int32 E_MODBUS_CORE_UNKNOWN_COMMAND = 0x70A;
        public const Int32 E_MODBUS_CORE_REPLY_BAD_RTU = 0x70B;
        public const Int32 E_MODBUS_CORE_REPLY_BAD_CMD = 0x70C;
        public const Int32 E_MODBUS_CORE_REPLY_BAD_CRC = 0x70D;
        public const Int32 E_MODBUS_CORE_EXCEPTION = 0x70E;
        /// <summary>
        /// RTU request codes are 0x76D to 0x771 (1901 to 1905); the TCP group below repeats several
        /// of the same suffixes from 0x7D1 (2001), so the two transports keep separate values for
        /// errors of the same kind.
        /// </summary>
        public const Int32 E_MODBUS_RTU_INCOMPLETE_REQUEST = 0x76D;
        public const Int32 E_MODBUS_RTU_REQUEST_TOO_LONG = 0x76E;
        public const Int32 E_MODBUS_RTU_UNKNOWN_FUNC = 0x76F;
        public const Int32 E_MODBUS_RTU_BAD_CRC = 0x770;
        public const Int32 E_MODBUS_RTU_REQUEST_PROCESS_FAILED = 0x771;
        public const Int32 E_MODBUS_TCP_INCOMPLETE_REQUEST = 0x7D1;
        public const Int32 E_MODBUS_TCP_REQUEST_TOO_LONG = 0x7D2;
        public const Int32 E_MODBUS_TCP_UNKNOWN_FUNC = 0x7D3;
        public const Int32 E_MODBUS_TCP_REQUEST_PROCESS_FAILED = 0x7D4;
        public const Int32 E_MODBUS_TCP_UNKNOWN_PROTO = 0x7D5;
        public const Int32 E_MODBUS_TCP_WRONG_LENGTH = 0x7D6;
        /// <summary>
        /// RS485 driver codes are 0x835 to 0x83B (2101 to 2107).
        /// </summary>
        public const Int32 E_DRV_RS485_NOT_INIT = 0x835;
        public const Int32 E_DRV_RS485_CANNOT_CLEAR_RX = 0x836;
        public const Int32 E_DRV_RS485_CANNOT_CLEAR_TX = 0x837;
        public const Int32 E_DRV_RS485_READ_TIMEOUT = 0x838;
        public const Int32 E_DRV_RS485_WRITE_TIMEOUT = 0x839;
        public const Int32 E_DRV_RS485_READ_NO_DATA = 0x83A;
        public const Int32 E_DRV_RS485_ECHO_NOT_RECEIVED = 0x83B;
        /// <summary>
        /// Cellular driver codes are 0x899 to 0x8A6 (2201 to 2214).
        /// </summary>
        public const Int32 E_DRV_CELL_NOT_INIT = 0x899;
        public const Int32 E_DRV_CELL_CANNOT_CLEAR_RX = 0x89A;
        public const Int32 E_DRV_CELL_CANNOT_CLEAR_TX = 0x89B;
        public const Int32 E_DRV_CELL_READ_TIMEOUT = 0x89C;
        public const Int32 E_DRV_CELL_WRITE_TIMEOUT = 0x89D;
        public const Int32 E_DRV_CELL_READ_NO_DATA = 0x89E;
        public const Int32 E_DRV_CELL_NO_CONNECTION = 0x89F;
        public const Int32 E_DRV_CELL_NO_REPLY = 0x8A0;
        public const Int32 E_DRV_CELL_UNKNOWN_REPLY = 0x8A1;
        public const Int32 E_DRV_CELL_DATA_AVAILABLE = 0x8A2;
        public const Int32 E_DRV_CELL_PARAM_NOT_VALID = 0x8A3;
        public const Int32 E_DRV_CELL_SMS_NOT_SUPPORTED = 0x8A4;
        public const Int32 E_DRV_CELL_EMAIL_NOT_SUPPORTED = 0x8A5;
        public const Int32 E_DRV_CELL_BINARY_MODE = 0x8A6;
        /// <summary>
        /// Hardware codes are 0x8FD to 0x914 (2301 to 2324).
        /// </summary>
        public const Int32 E_HW_NOT_INIT = 0x8FD;
        public const Int32 E_HW_ADC_SELFTEST_FAILED = 0x8FE;
        public const Int32 E_HW_ADC_NOT_INIT = 0x8FF;
        public const Int32 E_HW_ADC_CHANNEL_INCORRECT = 0x900;
        public const Int32 E_HW_DI_PIN_INCORRECT = 0x901;
        public const Int32 E_HW_DO_PIN_INCORRECT = 0x902;
        public const Int32 E_HW_WRITE_DO_FAILED = 0x903;
        public const Int32 E_HW_READ_DI_FAILED = 0x904;
        public const Int32 E_HW_DISPLAY_CONTRAST_ADJUST_FAILED = 0x905;
        public const Int32 E_HW_DISPLAY_BACKLITE_ADJUST_FAILED = 0x906;
        public const Int32 E_HW_DISPLAY_INIT_FAILED = 0x907;
        public const Int32 E_HW_DISPLAY_BAD_LINE_NUMBER = 0x908;
        public const Int32 E_HW_CELL_PORT_NOT_AVAILABLE = 0x909;
        public const Int32 E_HW_DF_INIT_FAILED = 0x90A;
        public const Int32 E_HW_SD_INIT_FAILED = 0x90B;
        public const Int32 E_HW_STORAGE_MISSING = 0x90C;
        public const Int32 E_HW_FREQ_CHANNEL_INCORRECT = 0x90D;
        public const Int32 E_HW_TLC2543_CHANNEL_INCORRECT = 0x90E;
        public const Int32 E_HW_TLC2543_SELF_TEST_FAILED = 0x90F;
        public const Int32 E_HW_INIT_DI_CNT_FAILED = 0x910;
        public const Int32 E_HW_START_DI_CNT_FAILED = 0x911;
        public const Int32 E_HW_STOP_DI_CNT_FAILED = 0x912;
        public const Int32 E_HW_READ_DI_CNT_FAILED = 0x913;
        public const Int32 E_HW_INVALID_DRVIVER_ID = 0x914;
        /// <summary>
        /// Data storage codes run from 0x3E9 (1001) to 0x3F7 (1015), numerically below the groups
        /// listed before them; file order is not numeric order, so a free value has to be found by
        /// range rather than by reading the previous line.
        /// </summary>
        public const Int32 E_DS_UNKNOWN_DEVICE = 0x3E9;
        public const Int32 E_DS_DEVICE_NOT_INIT = 0x3EA;
        public const Int32 E_DS_VERSION_BAD_SIG = 0x3EB;
        public const Int32 E_DS_VERSION_BAD_VER = 0x3EC;
        public const Int32 E_DS_VERSION_BAD_CRC = 0x3ED;
        public const Int32 E_DS_DATA_BAD_CRC = 0x3EE;
        public const Int32 E_DS_NO_DATA = 0x3EF;
        public const Int32 E_DS_DIFFERENT_DATA = 0x3F0;
        public const Int32 E_DS_READ_FAILED = 0x3F1;
        public const Int32 E_DS_WRITE_FAILED = 0x3F2;
        public const Int32 E_DS_FIND_NOT_INIT = 0x3F3;
        public const Int32 E_DS_FIND_ALREADY_INIT = 0x3F4;
        public const Int32 E_DS_FIND_EOF = 0x3F5;
        public const Int32 E_DS_INCORRECT_SECTOR_NUMBER = 0x3F6;
        public const Int32 E_DS_INCORRECT_RECORD_TYPE = 0x3F7;
        /// <summary>
        /// UART0 driver codes are 0x44D to 0x452 (1101 to 1106); the UART2, USB and UART5 groups
        /// repeat the same six suffixes in their own blocks.
        /// </summary>
        public const Int32 E_DRV_UART0_NOT_INIT = 0x44D;
        public const Int32 E_DRV_UART0_CANNOT_CLEAR_RX = 0x44E;
        public const Int32 E_DRV_UART0_CANNOT_CLEAR_TX = 0x44F;
        public const Int32 E_DRV_UART0_READ_TIMEOUT = 0x450;
        public const Int32 E_DRV_UART0_WRITE_TIMEOUT = 0x451;
        public const Int32 E_DRV_UART0_READ_NO_DATA = 0x452;
        /// <summary>
        /// UART2 uses 0x515 to 0x51A (1301 to 1306).
        /// </summary>
        public const Int32 E_DRV_UART2_NOT_INIT = 0x515;
        public const Int32 E_DRV_UART2_CANNOT_CLEAR_RX = 0x516;
        public const Int32 E_DRV_UART2_CANNOT_CLEAR_TX = 0x517;
        public const Int32 E_DRV_UART2_READ_TIMEOUT = 0x518;
        public const Int32 E_DRV_UART2_WRITE_TIMEOUT = 0x519;
        public const Int32 E_DRV_UART2_READ_NO_DATA = 0x51A;
        /// <summary>
        /// USB uses 0x4B1 to 0x4B6 (1201 to 1206).
        /// </summary>
        public const Int32 E_DRV_USB_NOT_INIT = 0x4B1;
        public const Int32 E_DRV_USB_CANNOT_CLEAR_RX = 0x4B2;
        public const Int32 E_DRV_USB_CANNOT_CLEAR_TX = 0x4B3;
        public const Int32 E_DRV_USB_READ_TIMEOUT = 0x4B4;
        public const Int32 E_DRV_USB_WRITE_TIMEOUT = 0x4B5;
        public const Int32 E_DRV_USB_READ_NO_DATA = 0x4B6;
        /// <summary>
        /// Data pushing codes are 0x579 to 0x57F (1401 to 1407).
        /// </summary>
        public const Int32 E_DP_RESP_DP_FAILED = 0x579;
        public const Int32 E_DP_RESP_USER_IS_NOT_VALID = 0x57A;
        public const Int32 E_DP_RESP_DEVICE_IS_MISSING = 0x57B;
        public const Int32 E_DP_RESP_DEVICE_IS_NOT_UNDER_CTRL = 0x57C;
        public const Int32 E_DP_RESP_SERVER_FAILED = 0x57D;
        public const Int32 E_DP_REQUEST_FAILED = 0x57E;
        public const Int32 E_DP_REQUEST_REDIRECTED = 0x57F;
        /// <summary>
        /// UART5 uses 0x461 to 0x466 (1121 to 1126), inside the hundred that starts at the UART0
        /// block rather than in a hundred of its own.
        /// </summary>
        public const Int32 E_DRV_UART5_NOT_INIT = 0x461;
        public const Int32 E_DRV_UART5_CANNOT_CLEAR_RX = 0x462;
        public const Int32 E_DRV_UART5_CANNOT_CLEAR_TX = 0x463;
        public const Int32 E_DRV_UART5_READ_TIMEOUT = 0x464;
        public const Int32 E_DRV_UART5_WRITE_TIMEOUT = 0x465;
        public const Int32 E_DRV_UART5_READ_NO_DATA = 0x466;
        /// <summary>
        /// SMTP codes are small decimal values counting up from 1, so they lie far below every
        /// other block in this class.
        /// </summary>
        public const Int32 E_SMTP_INVALID_OBJECT = 1;
        public const Int32 E_SMTP_INVALID_SOCKET = 2;
        public const Int32 E_SMTP_SERVER_NOT_READY = 3;
        public const Int32 E_SMTP_UNDEF_STATUS = 4;
        public const Int32 E_SMTP_COMMAND_EHLO = 5;
        public const Int32 E_SMTP_COMMAND_AUTH_LOGIN = 6;
        public const Int32 E_SMTP_BAD_LOGIN_PASS = 7;
        public const Int32 E_SMTP_COMMAND_MAIL_FROM = 8;
        public const Int32 E_SMTP_COMMAND_RCPT_TO = 9;
        public const Int32 E_SMTP_COMMAND_DATA = 10;
        public const Int32 E_SMTP_COMMAND_QUIT = 11;
        public const Int32 E_SMTP_UNDEF_LOGIN = 12;
        public const Int32 E_SMTP_UNDEF_PASSWORD = 13;
        public const Int32 E_SMTP_UNDEF_MAIL_FROM = 14;
        public const Int32 E_SMTP_UNDEF_RECIPIENTS = 15;
        /// <summary>
        /// Written as 0x10, this is 16, the next value after E_SMTP_UNDEF_RECIPIENTS (15).
        /// </summary>
        public const Int32 E_SMTP_NOMORE_RECIPIENTS = 0x10;
        /// <summary>
        /// 0x6D is decimal 109, set apart from the 1 to 16 run of the other SMTP codes.
        /// </summary>
        public const Int32 E_SMTP_BAD_CFG = 0x6D;
        #endregion
    }
}
