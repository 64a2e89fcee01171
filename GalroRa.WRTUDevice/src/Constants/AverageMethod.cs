/*
 * Byte-coded averaging choices; NotSet is zero, so default values read NotSet.
 */
namespace GalroRa.WRTUDevice.Constants
{
	public enum AverageMethod : byte
	{
		NotSet = 0x00,
		Mean = 0x01,
		Min = 0x02,
		Max = 0x03
	}
}
