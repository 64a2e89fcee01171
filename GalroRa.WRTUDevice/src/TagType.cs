/*
 * Byte tag kinds numbered 0x00 to 0x0D without gaps; UNKNOWN is 0xff, so a default zero value
 * reads as WRTU_TAG_TYPE_AI, not unknown.
 */
namespace GalroRa.WRTUDevice
{
	public enum TagType : byte
	{
		WRTU_TAG_TYPE_UNKNOWN = 0xff,
		WRTU_TAG_TYPE_AI = 0x00, 
		WRTU_TAG_TYPE_AI_RMS = 0x01, 
		WRTU_TAG_TYPE_DI = 0x02,
		WRTU_TAG_TYPE_DI_FREQ = 0x03,
		WRTU_TAG_TYPE_DO = 0x04,
		WRTU_TAG_TYPE_REG = 0x05,
		WRTU_TAG_TYPE_MB = 0x06,
		WRTU_TAG_TYPE_TLC2543 = 0x07,
		WRTU_TAG_TYPE_DI_COUNTER = 0x08,
		WRTU_TAG_TYPE_DI_OPTO9 = 0x09,
		WRTU_TAG_TYPE_DI_OPTO8DC = 0x0A,
		WRTU_TAG_TYPE_EXPR = 0x0B,
		WRTU_TAG_TYPE_MB7389 = 0x0C,
		WRTU_TAG_TYPE_SDI12 = 0x0D
	}
}
