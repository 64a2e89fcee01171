/*
 * Numbers cellular modem models, with zero for an unknown one.
 */
namespace GalroRa.WRTUDevice
{
    public enum CellModemTypes
    {
        Unknown = 0,
        WMP50 = 1,
        HE910D = 2,
        LS300 = 3,
        HL75XX = 4
    }
}
