/*
 * Byte-coded output state after reboot; the default zero value is OFF.
 */
namespace GalroRa.WRTUDevice.Constants
{
	public enum DOBehaviorOnReboot : byte
	{
		OFF = 0x00,
		ON = 0x01,
		LastState = 0x02
	}
}
