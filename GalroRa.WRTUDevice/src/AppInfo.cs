/*
 * Holds an update word, a size, a 16-bit checksum and a trailing crc16, with reserved fields
 * between them.
 */
using System;

namespace GalroRa.WRTUDevice
{
    /// <summary>
    /// The declared field widths add up to 64 bytes: 4 + 4 + 2 + 2, twelve reserved words of 4,
    /// then 2 + 2.
    /// </summary>
    public struct AppInfo
    {
        public UInt32 update;
        public UInt32 size;
        public UInt16 checkSum;
        public UInt16 reserved16_1;
        public UInt32 reserved32_1;
        public UInt32 reserved32_2;
        public UInt32 reserved32_3;
        public UInt32 reserved32_4;
        public UInt32 reserved32_5;
        public UInt32 reserved32_6;
        public UInt32 reserved32_7;
        public UInt32 reserved32_8;
        public UInt32 reserved32_9;
        public UInt32 reserved32_10;
        public UInt32 reserved32_11;
        public UInt32 reserved32_12;
        public UInt16 reserved16_2;
        public UInt16 crc16;
    }
}
