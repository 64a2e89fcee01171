/*
 * Byte codes for the four byte and word swap orders, with NoSwap as zero.
 */
namespace GalroRa.WRTUDevice.Constants
{
    public static class ByteOrder
    {
        public static byte NoSwap = 0x00;
        public static byte ByteAndWordSwap = 0x01;
        public static byte ByteSwap = 0x02;
        public static byte WordSwap = 0x03;
    }
}
