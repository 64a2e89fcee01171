/*
 * Byte codes for equation kinds: raw 0, linear 1, WRTU_EQUATION_1 2.
 */
namespace GalroRa.WRTUDevice
{
    public enum EquationType : byte
    {
        WRTU_EQUATION_RAW = 0,
        WRTU_EQUATION_LINEAR = 1,
        WRTU_EQUATION_1 = 2
    }
}
