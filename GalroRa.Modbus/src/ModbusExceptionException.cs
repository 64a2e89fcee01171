using System;

namespace GalroRa.Modbus
{
	/// <summary>
	/// Raised when the device answers with a Modbus exception reply.
	/// </summary>
	public class ModbusExceptionException : Exception
	{
		/// <summary>
		/// The device's exception code (see ModbusExceptionCodes).
		/// </summary>
		public int Code { get; private set; }

		public ModbusExceptionException(string message, int code) : base(message)
		{
			this.Code = code;
		}
	}
}
