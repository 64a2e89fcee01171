/*
 * Reads the three readings Low, Mid and Top of a self-test for each board, every reading a
 * big-endian 16-bit value. Firmware 348 and later reports all three boards; older firmware reports
 * only the first.
 */
namespace GalroRa.WRTUDevice
{
    public class Tlc2543Selftest
    {

        public const int Board1 = 0;
        public const int Board2 = 1;
        public const int Board3 = 2;
        public const int BoardCount = 3;

        /// <summary>
        /// Indexed by Board1 to Board3; Parse ORs bytes into these entries, so it needs a fresh
        /// object whose arrays are still zero.
        /// </summary>
        public int[] Low = new int[BoardCount];
        public int[] Mid = new int[BoardCount];
        public int[] Top = new int[BoardCount];

        public void Parse(byte[] Data, int Offset, int firmwareVersion)
        {
            int i = Offset;
            Low[0] |= Data[i++] << 8;
            Low[0] |= Data[i++];
            Mid[0] |= Data[i++] << 8;
            Mid[0] |= Data[i++];
            Top[0] |= Data[i++] << 8;
            Top[0] |= Data[i++];
            // Older firmware stops after the first board, so entries 1 and 2 stay zero.
            if (firmwareVersion >= 348)
            {
                Low[1] |= Data[i++] << 8;
                Low[1] |= Data[i++];
                Mid[1] |= Data[i++] << 8;
                Mid[1] |= Data[i++];
                Top[1] |= Data[i++] << 8;
                Top[1] |= Data[i++];

                Low[2] |= Data[i++] << 8;
                Low[2] |= Data[i++];
                Mid[2] |= Data[i++] << 8;
                Mid[2] |= Data[i++];
                Top[2] |= Data[i++] << 8;
                Top[2] |= Data[i++];
            }
        }
    }
}
