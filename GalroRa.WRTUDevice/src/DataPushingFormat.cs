/*
 * Numbers data-push payload formats, with zero for a custom one.
 */
namespace GalroRa.WRTUDevice
{
    public enum DataPushingFormat
    {
        Custom = 0,
        GalroRa = 1,
        CyneRo = 2
    }
}
