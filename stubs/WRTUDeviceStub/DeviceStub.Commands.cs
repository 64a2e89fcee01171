// Stands in for the WRTU field device: its command set, carried by the execute-command function.
using GalroRa.Modbus;

namespace WRTUDeviceStub
{
	public partial class DeviceStub
	{
		/// <summary>
		/// Runs one command (the data of an execute-command request) and returns the reply data. A
		/// ModbusExceptionException thrown here goes back as an exception reply with its Code.
		/// Called with the register table locked.
		/// </summary>
		private byte[] Execute(byte[] Data)
		{
			throw new ModbusExceptionException("Unknown command", ModbusExceptionCodes.ILLEGAL_FUNC);
		}
	}
}
