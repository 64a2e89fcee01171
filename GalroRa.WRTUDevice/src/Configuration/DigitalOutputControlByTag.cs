/*
 * Holds a setting that ties a digital output to a tag, with delays before and after. It converts
 * the setting to and from an 8-byte record: a leading version byte, an enabled flag, and three
 * big-endian 16-bit values. The constructor applies the defaults, so a new object is disabled and
 * has no tag.
 */
using System.Collections.Generic;

namespace GalroRa.WRTUDevice.Configuration
{
    public class DigitalOutputControlByTag
    {
        public bool IsEnabled;
        public int TagId;
        public int DelayBefore;
        public int DelayAfter;

        public DigitalOutputControlByTag()
        {
            SetDefaults();
        }

        /// <summary>
        /// Sets both delays to 5 and TagId to -1, the value that ToArray and Parse carry as 0xFFFF.
        /// </summary>
        public void SetDefaults()
        {
            IsEnabled = false;
            TagId = -1;
            DelayBefore = 5;
            DelayAfter = 5;
        }

        /// <summary>
        /// Reads a version byte, an enabled flag, then TagId, DelayBefore and DelayAfter, each 2
        /// bytes big-endian. TagId 0xFFFF, as ToArray writes -1, is read back as -1 (no tag).
        /// </summary>
        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int idx = Offset;
            byte version = RawData[idx++];   // version first
            // Any nonzero byte reads as enabled.
            IsEnabled = RawData[idx++] != 0;
            TagId = 0;
            TagId |= (RawData[idx++] << 8);
            TagId |= (RawData[idx++]);
            if (TagId == 0xFFFF) TagId = -1;
            DelayBefore = 0;
            DelayBefore |= (RawData[idx++] << 8);
            DelayBefore |= (RawData[idx++]);
            DelayAfter = 0;
            DelayAfter |= (RawData[idx++] << 8);
            DelayAfter |= (RawData[idx++]);
        }

        public byte[] ToArray(int firmwareVersion)
        {
            // TagId -1 goes out as 0xFF 0xFF through the truncating casts. Delays keep only 16
            // bits: 70000 is written as 0x11 0x70 and reads back as 4464.
            List<byte> dest = new List<byte>
            {
                1,         // OpCode + Version
                (byte) (IsEnabled ? 1 : 0),
                (byte) (TagId >> 8),
                (byte) TagId,
                (byte)(DelayBefore >> 8),
                (byte)DelayBefore,
                (byte)(DelayAfter >> 8),
                (byte)DelayAfter
            };
            return dest.ToArray();
        }
    }
}
