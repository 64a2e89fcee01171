namespace GalroRa.WRTUDevice
{
    using System;

    /// <summary>
    /// The firmware's feature flag word.
    /// </summary>
    public class FirmwareFeatures
    {
        public ulong FeatersFlags;

        public FirmwareFeatures()
        {
            FeatersFlags = 0;
        }

        public FirmwareFeatures(UInt64 Flags)
        {
            FeatersFlags = Flags;
        }

        /// <summary>
        /// Reads the ReadFeatures reply: a version byte and the flags as 4 big-endian bytes, the
        /// body Protocol.BuildWriteFeaturesCmd sends.
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            int i = Offset + 1;
            FeatersFlags = ((ulong)RawData[i] << 24) | ((ulong)RawData[i + 1] << 16) | ((ulong)RawData[i + 2] << 8) | RawData[i + 3];
        }
    }
}
