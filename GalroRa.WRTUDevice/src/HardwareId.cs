/*
 * Hardware identifiers; default zero is nanoWiPOM, not Unknown, which is -1.
 */
namespace GalroRa.WRTUDevice
{
	public enum HardwareId
	{
		Unknown = -1,
		nanoWiPOM = 0,
		CG_nanoWiPOM = 2,
		ModGate = 3,
		ModGateLowPower = 4,
		Metrio = 5,
		nanoWiPOM_M7 = 7,
        WrtuLCompanion = 8,
        WrtuLCloudgate = 9,
    }
}
