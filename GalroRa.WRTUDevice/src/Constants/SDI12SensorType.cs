/*
 * Byte-backed sensor kind; its default value, zero, is NotSet.
 */
namespace GalroRa.WRTUDevice.Constants
{
    public enum SDI12SensorType : byte
    {
        NotSet = 0,
        EnviroPro = 1,
        Sentek = 2
    }
}
