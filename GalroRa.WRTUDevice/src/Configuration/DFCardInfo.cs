/*
 * Holds a DF card's detection flag, capacity and error counts.
 */
namespace GalroRa.WRTUDevice.Configuration
{
    public class DFCardInfo
    {
        public bool Detected;
        public ulong Capacity;
        public int ReadErrors;
        public int WriteErrors;
    }
}
