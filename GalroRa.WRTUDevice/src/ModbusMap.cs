/*
 * Register numbers for the device's Modbus map, kept as Int32 constants in the common five-digit
 * form whose leading digit names the table: 0xxxx coils, 1xxxx discrete inputs, 3xxxx input
 * registers and 4xxxx holding registers. A second class gives one-byte codes for the same four
 * tables. A few command values sit among the holding-register constants but lie outside every
 * address block. Nothing here holds state, and each constant is copied into callers at compile
 * time.
 */
using System;

namespace GalroRa.WRTUDevice
{
	public static class ModbusMap
	{
		/** DISCRETE INPUT - READ ONLY */
		public const Int32 WRTU_MB_DIN1 = 10001;
		/// <summary>
		/// Discrete inputs run from 10001 to 10012 with no gaps: four DIN lines, then eight OPTO
		/// channels.
		/// </summary>
		public const Int32 WRTU_MB_DIN2 = 10002;
		public const Int32 WRTU_MB_DIN3 = 10003;
		public const Int32 WRTU_MB_DIN4 = 10004;
		public const Int32 WRTU_MB_OPTO_CH1 = 10005;
		public const Int32 WRTU_MB_OPTO_CH2 = 10006;
		public const Int32 WRTU_MB_OPTO_CH3 = 10007;
		public const Int32 WRTU_MB_OPTO_CH4 = 10008;
		public const Int32 WRTU_MB_OPTO_CH5 = 10009;
		public const Int32 WRTU_MB_OPTO_CH6 = 10010;
		public const Int32 WRTU_MB_OPTO_CH7 = 10011;
		public const Int32 WRTU_MB_OPTO_CH8 = 10012;

		/** DISCRETE OUTPUT - READ/WRITE */
		public const Int32 WRTU_MB_DO1 = 1;
		/// <summary>
		/// Coils 1 and 2; in the five-digit form these are 00001 and 00002, with the leading zero
		/// implied.
		/// </summary>
		public const Int32 WRTU_MB_DO2 = 2;

		/** INPUT REGISTERS - READ ONLY */
		public const Int32 WRTU_MB_AIN1 = 30001;
		/// <summary>
		/// Input registers start at 30001; 30005 has no constant, so AIN1RMS sits at 30006 and the
		/// eleven DAQ2543 channels fill 30008 to 30018.
		/// </summary>
		public const Int32 WRTU_MB_AIN2 = 30002;
		public const Int32 WRTU_MB_BAT = 30003;
		public const Int32 WRTU_MB_USB5V = 30004;
		public const Int32 WRTU_MB_AIN1RMS = 30006;
		public const Int32 WRTU_MB_AIN2RMS = 30007;
		public const Int32 WRTU_MB_DAQ2543_0 = 30008;
		public const Int32 WRTU_MB_DAQ2543_1 = 30009;
		public const Int32 WRTU_MB_DAQ2543_2 = 30010;
		public const Int32 WRTU_MB_DAQ2543_3 = 30011;
		public const Int32 WRTU_MB_DAQ2543_4 = 30012;
		public const Int32 WRTU_MB_DAQ2543_5 = 30013;
		public const Int32 WRTU_MB_DAQ2543_6 = 30014;
		public const Int32 WRTU_MB_DAQ2543_7 = 30015;
		public const Int32 WRTU_MB_DAQ2543_8 = 30016;
		public const Int32 WRTU_MB_DAQ2543_9 = 30017;
		public const Int32 WRTU_MB_DAQ2543_10 = 30018;

		/** HOLDING REGISTERS - READ ONLY */
		public const Int32 WRTU_MB_HW_TYPE_REG = 40001;

		/** HOLDING REGISTERS - READ/WRITE */
		public const Int32 WRTU_MB_CONTROL_REG = 40002;
		/// <summary>
		/// These four values lie outside every address block here, so they are not register
		/// numbers; the unlock values 23287 and 23288 and the command values 19617 and 19618 each
		/// differ by one between the low-power and push-now pairs.
		/// </summary>
		public const Int32 WRTU_UNLOCK_LOWPOWER_CMD = 23287;
		public const Int32 WRTU_LOWPOWER_CMD = 19617;
		public const Int32 WRTU_UNLOCK_PUSHNOW_CMD = 23288;
		public const Int32 WRTU_PUSH_NOW_CMD = 19618;


		/** HOLDING REGISTERS - READ ONLY */
		public const Int32 WRTU_MB_STATE_REG = 40003;
		/// <summary>
		/// Addresses jump from 40003 to 40100, leaving 40004 to 40099 without a name here.
		/// </summary>
		public const Int32 WRTU_MB_RTU_REG = 40100;
		public const Int32 WRTU_MB_YEAR = 40101;
		public const Int32 WRTU_MB_MONTH = 40102;
		public const Int32 WRTU_MB_DAY = 40103;
		public const Int32 WRTU_MB_HOUR = 40104;
		public const Int32 WRTU_MB_MIN = 40105;
		public const Int32 WRTU_MB_SEC = 40106;
		public const Int32 WRTU_MB_REBOOT_SRC = 40107;
		public const Int32 WRTU_MB_LAST_ERR = 40108;
		/// <summary>
		/// Uptime, SD capacity and DF capacity each span a LOW or LO register followed by its HIGH
		/// or HI register at the next address.
		/// </summary>
		public const Int32 WRTU_MB_UPTIME_LOW = 40109;
		public const Int32 WRTU_MB_UPTIME_HIGH = 40110;
		public const Int32 WRTU_MB_HARDWARE_STATUS = 40111;
		public const Int32 WRTU_MB_FIRMWARE_VER = 40112;
		public const Int32 WRTU_MB_DI_FREQ_FIRST = 40113;
		public const Int32 WRTU_MB_DI_FREQ_SECOND = 40114;
		public const Int32 WRTU_MB_MB_TOTAL_ERRORS = 40115;
		public const Int32 WRTU_MB_MB_TOTAL_EXCEPTIONS = 40116;
		public const Int32 WRTU_MB_TOTAL_DF_WRITE_ERRORS = 40117;
		public const Int32 WRTU_MB_TOTAL_DF_READ_ERRORS = 40118;
		public const Int32 WRTU_MB_TOTAL_SD_WRITE_ERRORS = 40119;
		public const Int32 WRTU_MB_TOTAL_SD_READ_ERRORS = 40120;
		public const Int32 WRTU_MB_MODEM_TYPE = 40121;
		/// <summary>
		/// The DIN counters step by two (40122, 40124, 40126, 40128), so the odd addresses 40123 to
		/// 40129 have no constant, and LOOP_POWER resumes at 40130.
		/// </summary>
		public const Int32 WRTU_MB_DIN1_COUNTER = 40122;
		public const Int32 WRTU_MB_DIN2_COUNTER = 40124;
		public const Int32 WRTU_MB_DIN3_COUNTER = 40126;
		public const Int32 WRTU_MB_DIN4_COUNTER = 40128;
		public const Int32 WRTU_MB_LOOP_POWER = 40130;
		public const Int32 WRTU_MB_CELL_ENABLED = 40131;
		public const Int32 WRTU_MB_MODEM_DETECTED = 40132;		
		public const Int32 WRTU_MB_CSQ_RAW = 40133;		
		public const Int32 WRTU_MB_CSQ_DBM = 40134;		
		public const Int32 WRTU_MB_SIM_ERROR = 40135;		
		public const Int32 WRTU_MB_SIM_STATUS = 40136;		
		public const Int32 WRTU_MB_NET_STATUS = 40137;		
		public const Int32 WRTU_MB_REG_STATUS = 40138;		
		public const Int32 WRTU_MB_SD_CARD_DETECTED = 40139;
		public const Int32 WRTU_MB_SD_CARD_TYPE = 40140;	
		public const Int32 WRTU_MB_SD_CARD_BLOCK_SIZE = 40141;	
		public const Int32 WRTU_MB_SD_CARD_CAPACITY_LO = 40142;	
		public const Int32 WRTU_MB_SD_CARD_CAPACITY_HI = 40143;	
		public const Int32 WRTU_MB_DF_DETECTED = 40144;	
		public const Int32 WRTU_MB_DF_CAPACITY_LO = 40145;	
		public const Int32 WRTU_MB_DF_CAPACITY_HI = 40146;	

		/// <summary>
		/// Each expression range holds 100 registers inclusive (45099 - 45000 + 1 = 100), and the
		/// float range 45100 to 45199 starts directly after it.
		/// </summary>
		public const Int32 WRTU_MB_USER_DEFINED_EXPRESSION_FIRST = 45000;
		public const Int32 WRTU_MB_USER_DEFINED_EXPRESSION_LAST = 45099;
		public const Int32 WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_FIRST = 45100;
		public const Int32 WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST = 45199;				
	}

	/// <summary>
	/// One-byte table codes numbered 0 to 3; they match the leading address digit only for coils
	/// (0) and discrete inputs (1), since input registers are 3xxxx but coded 2 and holding
	/// registers are 4xxxx but coded 3.
	/// </summary>
	public static class ModbusRegisterTypes
	{
		public const Byte Coil = 0x00;
		public const Byte DigitalInput = 0x01;
		public const Byte AnalogInput = 0x02;
		public const Byte HoldingRegister = 0x03;
	}

}
