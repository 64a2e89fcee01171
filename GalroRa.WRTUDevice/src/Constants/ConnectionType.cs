/*
 * Connection kinds; Undefined is zero, so an unset field reads Undefined.
 */
namespace GalroRa.WRTUDevice.Constants
{
	public enum ConnectionType
	{
		Undefined = 0,
		ModbusRtu = 1,
		ModbusTcp = 2
	}
}
