/*
 * Device event classification and event codes, held as two groups of constants: an EventType enum
 * of four severities and a static Events class of one-byte codes. The codes cover start-up, driver
 * and peripheral initialization, cellular modem activity, configuration load and save failures,
 * and SMS, e-mail and data-pushing results. Nothing in this file links an EventType value to an
 * event code. The codes are plain bytes, so any byte value can be carried, including ones with no
 * name here.
 */
using System;

namespace GalroRa.WRTUDevice
{
	/// <summary>
	/// No explicit values, so C# numbers the members in order: Error 0, Warning 1, Information 2,
	/// Alarm 3; reordering them changes those numbers, and the default value is Error.
	/// </summary>
	public enum EventType : byte
	{
		Error,
		Warning,
		Information,
		Alarm
	}

	public static class Events
	{
		#region Class Constants

		/// <summary>
		/// Zero is WRTU_EVENT_NONE, so a default-initialized byte reads as no event.
		/// </summary>
		public const Byte WRTU_EVENT_NONE = 0x00;
		public const Byte WRTU_EVENT_START = 0x01;
		public const Byte WRTU_EVENT_DS_INIT_FAILED = 0x02;
		public const Byte WRTU_EVENT_INIT_CELL_DRV = 0x03;
		public const Byte WRTU_EVENT_INIT_RS485_DRV = 0x04;
		public const Byte WRTU_EVENT_INIT_UART0_DRV = 0x05;
		public const Byte WRTU_EVENT_INIT_DIO = 0x06;
		public const Byte WRTU_EVENT_INIT_ADC = 0x07;
		public const Byte WRTU_EVENT_INIT_DISPLAY = 0x08;
		public const Byte WRTU_EVENT_CELL_OPEN = 0x09;
		public const Byte WRTU_EVENT_CELL_CLOSE = 0x0A;
		/// <summary>
		/// Codes jump from 0x0A to 0x0C here and from 0x0D to 0x0F below, so 0x0B and 0x0E carry no
		/// name.
		/// </summary>
		public const Byte WRTU_EVENT_CELL_START_SERVER = 0x0C;
		public const Byte WRTU_EVENT_CELL_STOP_SERVER = 0x0D;
		public const Byte WRTU_EVENT_PROTO_SAVE_CFG_FAILED = 0x0F;
		public const Byte WRTU_EVENT_INIT_USB_DRV = 0x10;
		public const Byte WRTU_EVENT_ADD_TAG = 0x11;
		public const Byte WRTU_EVENT_UPDATE_TAG = 0x12;
		public const Byte WRTU_EVENT_LOAD_TAG = 0x13;
		public const Byte WRTU_EVENT_INIT_UART2 = 0x14;
		public const Byte WRTU_EVENT_INIT_UART3 = 0x15;
		public const Byte WRTU_EVENT_INIT_TLC2543 = 0x16;
		public const Byte WRTU_EVENT_ADD_CONTACT = 0x17;
		public const Byte WRTU_EVENT_LOAD_CONTACTS_FAILED = 0x18;
		public const Byte WRTU_EVENT_LOAD_CONFIG_FAILED = 0x19;
		public const Byte WRTU_EVENT_LOAD_TAGS_FAILED = 0x1A;
		public const Byte WRTU_EVENT_PROTO_SAVE_TAGS_FAILED = 0x1B;
		public const Byte WRTU_EVENT_ADD_MESSAGE = 0x1C;
		public const Byte WRTU_EVENT_LOAD_MESSAGES_FAILED = 0x1D;
		public const Byte WRTU_EVENT_PROTO_SAVE_MESSAGE_FAILED = 0x1E;
		public const Byte WRTU_EVENT_LOAD_TAG_FAILED = 0x1F;
		public const Byte WRTU_EVENT_CELL_ENABLED = 0x20;
		public const Byte WRTU_EVENT_CELL_DISABLED = 0x21;
		public const Byte WRTU_EVENT_DS_CFG_DEVICE = 0x22;
		public const Byte WRTU_EVENT_DS_LOG_DEVICE = 0x23;
		public const Byte WRTU_EVENT_SMS_SENT_FAILED = 0x24;
		public const Byte WRTU_EVENT_SMS_SENT_SUCCESS = 0x25;
		public const Byte WRTU_EVENT_DI_CNT_INIT_FAILED = 0x26;
		public const Byte WRTU_EVENT_DI_CNT_START_FAILED = 0x27;
		public const Byte WRTU_EVENT_DI_CNT_STOP_FAILED = 0x28;
		public const Byte WRTU_EVENT_CELL_DETECT = 0x29;
		public const Byte WRTU_EVENT_EMAIL_SENT_FAILED = 0x2A;
		public const Byte WRTU_EVENT_EMAIL_SENT_SUCCESS = 0x2B;
		public const Byte WRTU_EVENT_LOAD_DEVICE_CONFIG_FAILED = 0x2C;
		public const Byte WRTU_EVENT_LOAD_CELL_CONFIG_FAILED = 0x2D;
		public const Byte WRTU_EVENT_LOAD_PERIPH_CONFIG_FAILED = 0x2E;
		public const Byte WRTU_EVENT_LOAD_PUSHING_DATA_CONFIG_FAILED = 0x2F;
		public const Byte WRTU_EVENT_LOAD_SMTP_CONFIG_FAILED = 0x30;
		public const Byte WRTU_EVENT_LOAD_COUNTERS_CONFIG_FAILED = 0x31;
		public const Byte WRTU_EVENT_CELL_REINIT_MODEM = 0x32;
		public const Byte WRTU_EVENT_CELL_MODEM_MODEL = 0x33;
		public const Byte WRTU_EVENT_CELL_READ_TIMEOUT = 0x34;
		public const Byte WRTU_EVENT_CELL_STOP_CLIENT = 0x35;
		public const Byte WRTU_EVENT_CELL_START_CLIENT = 0x36;
		public const Byte WRTU_EVENT_CELL_CONN_CLOSED_BY_PEER = 0x37;
		public const Byte WRTU_EVENT_CELL_TEST_INCOMING_CONN_FAILED = 0x38;
		public const Byte WRTU_EVENT_CELL_CLOSE_TCP_SERVER = 0x39;
		public const Byte WRTU_EVENT_CELL_OPEN_TCP_SERVER = 0x3A;
		/// <summary>
		/// NET, REG, SIM and CSQ codes are each followed by a matching READ_ code at the next value
		/// after their last plain code (0x3C, 0x3E, 0x41, 0x44).
		/// </summary>
		public const Byte WRTU_EVENT_CELL_NET_STATUS = 0x3B;
		public const Byte WRTU_EVENT_CELL_READ_NET_STATUS = 0x3C;
		public const Byte WRTU_EVENT_CELL_REG_STATUS = 0x3D;
		public const Byte WRTU_EVENT_CELL_READ_REG_STATUS = 0x3E;
		public const Byte WRTU_EVENT_CELL_SIM_ERROR = 0x3F;
		public const Byte WRTU_EVENT_CELL_SIM_STATUS = 0x40;
		public const Byte WRTU_EVENT_CELL_READ_SIM_STATUS = 0x41;
		public const Byte WRTU_EVENT_CELL_CSQ_DBM_LEVEL = 0x42;
		public const Byte WRTU_EVENT_CELL_CSQ_RAW_LEVEL = 0x43;
		public const Byte WRTU_EVENT_CELL_READ_CSQ = 0x44;
		public const Byte WRTU_EVENT_CELL_CLOSE_GPRS = 0x45;
		public const Byte WRTU_EVENT_CELL_START_GPRS = 0x46;
		public const Byte WRTU_EVENT_CELL_CFG_GPRS = 0x47;
		public const Byte WRTU_EVENT_CELL_UPDATE_STATUS = 0x48;
		public const Byte WRTU_EVENT_CELL_MODEM_ERR_CODE = 0x49;
		public const Byte WRTU_EVENT_CELL_SOFTWARE_RESET = 0x4A;
		public const Byte WRTU_EVENT_CELL_HARDWARE_RESET = 0x4B;
		public const Byte WRTU_EVENT_CELL_WRITE_TIMEOUT = 0x4C;
		public const Byte WRTU_EVENT_SMTP_ERR_CODE = 0x4D;
		public const Byte WRTU_EVENT_SOFT_RESTART = 0x4E;
		public const Byte WRTU_EVENT_FIRMWARE_REV = 0x4F;
		public const Byte WRTU_EVENT_DP_SUCCESS = 0x50;
		public const Byte WRTU_EVENT_DP_SEND_ERR_CODE = 0x51;
		public const Byte WRTU_EVENT_DP_HTTP_STATUS_CODE = 0x52;
		public const Byte WRTU_EVENT_DP_READ_RESP_ERR_CODE = 0x54;
		public const Byte WRTU_EVENT_DP_RESP_ERR_CODE = 0x55;
		/// <summary>
		/// 0x53 is listed after 0x54 and 0x55, so listing order is not numeric order; the block
		/// 0x50 to 0x56 still has every value taken.
		/// </summary>
		public const Byte WRTU_EVENT_CELL_RESTORE_FROM_BINARY_MODE = 0x53;
		public const Byte WRTU_EVENT_PROTO_DELETE_TAG_FAILED = 0x56;
		public const Byte WRTU_EVENT_CG_STARTED = 0x57;
		public const Byte WRTU_EVENT_CG_3G_CONNECTED = 0x58;
		public const Byte WRTU_EVENT_CG_3G_DISCONNECTED = 0x59;
		public const Byte WRTU_EVENT_INIT_UART5 = 0x5A;
		public const Byte WRTU_EVENT_INIT_UART5_DRV = 0x5B;
		public const Byte WRTU_EVENT_CELL_FACTORY_RESET = 0x5C;
		public const Byte WRTU_EVENT_CELL_FLASH_ERASE = 0x5D;
		public const Byte WRTU_EVENT_CELL_MODEM_ON = 0x5E;
		public const Byte WRTU_EVENT_CELL_MODEM_OFF = 0x5F;
		public const Byte WRTU_EVENT_CELL_MODEM_RESET = 0x60;
		public const Byte WRTU_EVENT_CELL_MODEM_CONFIG = 0x61;
		public const Byte WRTU_EVENT_DO_STATE_CHANGED = 0x62;
		/// <summary>
		/// 0x63 has no constant, so the highest code, 0x64, follows one gap; the Byte type caps any
		/// new code at 0xFF.
		/// </summary>
		public const Byte WRTU_EVENT_CELL_STEP_DBG = 0x64;
		#endregion
	}
}
