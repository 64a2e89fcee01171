namespace GalroRa.WRTUDevice
{
    using System;
    using GalroRa.WRTUDevice.Helpers;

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
            FeatersFlags = (uint)Utils.GetInt32(RawData, Offset + 1);
        }
    }
}
