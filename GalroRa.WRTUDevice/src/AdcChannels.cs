/*
 * Names the two analog input channels as byte values 0 and 1.
 */
namespace GalroRa.WRTUDevice
{
    public enum AdcChannels : byte
    {
        AN2 = 0,
        AN3 = 1
    }
}
