/*
 * Byte codes for push transport protocols; zero leaves it undefined.
 */
namespace GalroRa.WRTUDevice
{
    public enum DataPushingProtocol : byte
    {
        Undefined = 0,
        Http = 1,
        Https = 2,
        Ftp = 3,
    }
}
