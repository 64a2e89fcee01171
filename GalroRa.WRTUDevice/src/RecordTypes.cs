/*
 * Byte record kinds; default zero means Data, while None is 0xFF.
 */
namespace GalroRa.WRTUDevice
{
	public enum RecordTypes : byte
	{
		None = 0xFF,
		Data = 0x00,
		Event = 0x01,
		Alarm = 0x02
	}
}
