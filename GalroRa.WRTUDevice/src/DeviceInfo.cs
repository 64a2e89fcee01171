/*
 * Holds the device's general settings and converts them to and from the binary block that the
 * device uses. Parse reads the block at an offset and ToArray writes the same layout, so the two
 * must change together. The constructor sets the defaults used before any block is read.
 */
namespace GalroRa.WRTUDevice
{
    using System.Collections.Generic;
    using GalroRa.WRTUDevice.Helpers;

    /// <summary>
    /// The device's general settings (ReadCfg/WriteCfg).
    /// </summary>
    public class DeviceInfo
    {
        public string Name;
        public int RtuNumber;
        public int SmsLimit;
        public int LogTagsPeriod;
        public bool LogTagsAtAlignedTime;
        public int ModbusInterpacketDelay;
        public int ModGateWakeUpPeriod;
        public bool Rs232Rs485BridgeModeEnabled;

        /// <summary>
        /// The two flags are left false. Name starts empty, RTU number 1, SMS limit 100 and log
        /// period 60.
        /// </summary>
        public DeviceInfo()
        {
            Name = "";
            RtuNumber = 1;
            SmsLimit = 100;
            LogTagsPeriod = 60;
            ModbusInterpacketDelay = 0;
            ModGateWakeUpPeriod = 0;
        }

        /// <summary>
        /// Layout: version byte, 24-byte name, RTU number byte, SMS limit (2 bytes), log period
        /// (4 bytes), aligned-time flag, interpacket delay (2 bytes), wake-up period (4 bytes),
        /// bridge flag; numbers big-endian. It is the same for every hardware and firmware.
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            // Offset points at the version byte, which Parse skips. The block is 1 + 24 + 1 + 2 +
            // 4 + 1 + 2 + 4 + 1 = 40 bytes.
            int i = Offset + 1;
            Name = Utils.GetString(RawData, i, 24);
            // The name field always takes 24 bytes, whatever the length of the text.
            i += 24;
            RtuNumber = RawData[i++];
            // C# evaluates the operands left to right, so each i++ takes the high byte first.
            SmsLimit = (RawData[i++] << 8) | RawData[i++];
            LogTagsPeriod = (RawData[i++] << 24) | (RawData[i++] << 16) | (RawData[i++] << 8) | RawData[i++];
            LogTagsAtAlignedTime = RawData[i++] != 0;
            ModbusInterpacketDelay = (RawData[i++] << 8) | RawData[i++];
            ModGateWakeUpPeriod = (RawData[i++] << 24) | (RawData[i++] << 16) | (RawData[i++] << 8) | RawData[i++];
            // Any nonzero byte reads as true, while ToArray writes only 1 or 0.
            Rs232Rs485BridgeModeEnabled = RawData[i++] != 0;
        }

        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            // The leading version byte is always written as 1, and Parse skips it when reading
            // back.
            List<byte> list = new List<byte> { 1 };
            Utils.AddStringToBytesList(Name, list, 24);
            // Each number is cut to its field width: RtuNumber 300 is written as 44, and SmsLimit
            // 70000 as 4464.
            list.Add((byte)RtuNumber);
            list.Add((byte)(SmsLimit >> 8));
            list.Add((byte)SmsLimit);
            list.Add((byte)(LogTagsPeriod >> 24));
            list.Add((byte)(LogTagsPeriod >> 16));
            list.Add((byte)(LogTagsPeriod >> 8));
            list.Add((byte)LogTagsPeriod);
            list.Add((byte)(LogTagsAtAlignedTime ? 1 : 0));
            list.Add((byte)(ModbusInterpacketDelay >> 8));
            list.Add((byte)ModbusInterpacketDelay);
            list.Add((byte)(ModGateWakeUpPeriod >> 24));
            list.Add((byte)(ModGateWakeUpPeriod >> 16));
            list.Add((byte)(ModGateWakeUpPeriod >> 8));
            list.Add((byte)ModGateWakeUpPeriod);
            list.Add((byte)(Rs232Rs485BridgeModeEnabled ? 1 : 0));
            return list.ToArray();
        }
    }
}
