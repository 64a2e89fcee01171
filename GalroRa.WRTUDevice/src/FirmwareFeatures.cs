namespace GalroRa.WRTUDevice
{
    using System;
    using GalroRa.WRTUDevice.Helpers;

    /// <summary>
    /// The firmware's feature flag word.
    /// </summary>
    public class FirmwareFeatures
    {
        public ulong FeatureFlags;

        public FirmwareFeatures()
        {
            FeatureFlags = 0;
        }

        public FirmwareFeatures(UInt64 Flags)
        {
            FeatureFlags = Flags;
        }

        /// <summary>
        /// Reads the ReadFeatures reply: a version byte and the flags as 4 big-endian bytes, the
        /// body Protocol.BuildWriteFeaturesCmd sends.
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            FeatureFlags = (uint)Utils.GetInt32(RawData, Offset + 1);
        }
    }
}
