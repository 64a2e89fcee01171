/*
 * Holds SD card detection, type code and text, block size, capacity and error counts.
 */
namespace GalroRa.WRTUDevice.Configuration
{
    public class SDCardInfo
    {
        public bool Detected;
        public int Type;
        public string TypeText;
        public int BlockSize;
        public ulong Capacity;
        public int ReadErrors;
        public int WriteErrors;
    }
}
