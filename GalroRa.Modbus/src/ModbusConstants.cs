namespace GalroRa.Modbus
{
	/// <summary>
	/// Frame sizes, positions and function codes shared by the Modbus clients.
	/// </summary>
	public static class ModbusConstants
	{
		/// <summary>
		/// MBAP bytes before the unit id: transaction id, protocol id and length.
		/// </summary>
		public const int MB_TCP_HEADER_LEN = 6;

		/// <summary>
		/// Custom command header: unit id, function code and 2 bytes of data length.
		/// </summary>
		public const int MB_CUSTOM_CMD_HEADER_LEN = 4;

		/// <summary>
		/// TCP exception reply: MBAP header, unit id, function | 0x80 and the exception code.
		/// </summary>
		public const int MB_TCP_EXCEPTION_REPLY_LEN = 9;
		public const int MB_TCP_EXCEPTION_CODE_POS = 8;

		/// <summary>
		/// RTU exception reply: unit id, function | 0x80, the exception code and the CRC.
		/// </summary>
		public const int MB_RTU_EXCEPTION_REPLY_LEN = 5;
		public const int MB_RTU_EXCEPTION_CODE_POS = 2;

		public const int MB_RTU_CRC16_LEN = 2;

		/// <summary>
		/// Largest data length of a custom command frame.
		/// </summary>
		public const int MB_MAX_DATA_LEN = 2048;

		/// <summary>
		/// Registers that one read (0x03) or one write (0x10) may carry.
		/// </summary>
		public const int MB_MAX_READ_REGISTERS = 125;
		public const int MB_MAX_WRITE_REGISTERS = 123;

		public const byte MB_FUNC_READ_HOLDING_REGISTERS = 0x03;
		public const byte MB_FUNC_WRITE_SINGLE_REGISTER = 0x06;
		public const byte MB_FUNC_WRITE_MULTIPLE_REGISTERS = 0x10;

		/// <summary>
		/// The device's execute command function, from Modbus's user-defined range.
		/// </summary>
		public const byte MB_FUNC_EXECUTE_CMD = 0x41;
	}
}
