/*
 * Holds the LCD switch delay, which defaults to 2, and converts it to and from a two-byte record:
 * Parse takes the second byte as the delay, and ToArray writes 1 and then the delay.
 */
namespace GalroRa.WRTUDevice
{
    public class LcdConfig
    {
        public byte LcdSwitchDelay;

        public LcdConfig()
        {
            LcdSwitchDelay = 2;
        }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int i = Offset;
            byte Ver = RawData[i++];
            LcdSwitchDelay = RawData[i++];
        }

        public byte[] ToArray()
        {
            byte[] Lcd = new byte[]
            {
                1,
                LcdSwitchDelay
            };
            return Lcd;
        }

    }

}
