/*
 * Holds an enable flag, two 16-bit count end points and two float output end points, and reads or
 * writes them as a 13-byte record. The record is the enable byte, both counts big-endian, then
 * both floats in BitConverter's order. Parse reports where the record ends so the caller can
 * continue with what follows.
 */
namespace GalroRa.WRTUDevice
{
    using System;
    using System.Collections.Generic;

    public class ScalingInfo
    {
        public bool IsEnabled;
        public ushort ZeroScaleCounts;
        public ushort FullScaleCounts;
        public float ZeroScaleOutput;
        public float FullScaleOutput;

        /// <summary>
        /// By default scaling is off, and the counts and the outputs both span 0 to
        /// Limits.WRTU_MAX_16BIT_ADC_VALUE.
        /// </summary>
        public ScalingInfo()
        {
            IsEnabled = false;
            ZeroScaleCounts = 0;
            FullScaleCounts = Limits.WRTU_MAX_16BIT_ADC_VALUE;
            ZeroScaleOutput = 0;
            FullScaleOutput = Limits.WRTU_MAX_16BIT_ADC_VALUE;

        }

        public ScalingInfo(ScalingInfo _scalingInfo)
        {
            IsEnabled = _scalingInfo.IsEnabled;
            ZeroScaleCounts = _scalingInfo.ZeroScaleCounts;
            FullScaleCounts = _scalingInfo.FullScaleCounts;
            ZeroScaleOutput = _scalingInfo.ZeroScaleOutput;
            FullScaleOutput = _scalingInfo.FullScaleOutput;
        }

        /// <summary>
        /// Reads the 13-byte record at Offset and returns Offset + 13 in NewOffset; tagVersion does
        /// not change the layout here.
        /// </summary>
        public void Parse(byte[] RawData, int tagVersion, int Offset, out int NewOffset)
        {
            int i = Offset;
            // Any nonzero byte counts as enabled, while ToArray writes 1.
            IsEnabled = (RawData[i++] == 0) ? false : true;
            ZeroScaleCounts = 0;
            // Counts are big-endian: 0x12, 0x34 gives 0x1234, that is 4660.
            ZeroScaleCounts |= (ushort)(RawData[i++] << 8);
            ZeroScaleCounts |= RawData[i++];
            FullScaleCounts = 0;
            FullScaleCounts |= (ushort)(RawData[i++] << 8);
            FullScaleCounts |= RawData[i++];
            ZeroScaleOutput = BitConverter.ToSingle(RawData, i);
            i += 4;
            FullScaleOutput = BitConverter.ToSingle(RawData, i);
            i += 4;
            NewOffset = i;
        }

        public byte[] ToArray(int tagVersion)
        {
            List<byte> ScalingInfo = new List<byte>
            {
                (byte)((IsEnabled) ? 1 : 0),
                (byte)(ZeroScaleCounts >> 8),
                (byte)(ZeroScaleCounts),
                (byte)(FullScaleCounts >> 8),
                (byte)(FullScaleCounts),
            };
            // The floats go out in BitConverter's order, the same order Parse reads them in.
            byte[] ConvertedValue = BitConverter.GetBytes(ZeroScaleOutput);
            ScalingInfo.Add(ConvertedValue[0]);
            ScalingInfo.Add(ConvertedValue[1]);
            ScalingInfo.Add(ConvertedValue[2]);
            ScalingInfo.Add(ConvertedValue[3]);
            ConvertedValue = BitConverter.GetBytes(FullScaleOutput);
            ScalingInfo.Add(ConvertedValue[0]);
            ScalingInfo.Add(ConvertedValue[1]);
            ScalingInfo.Add(ConvertedValue[2]);
            ScalingInfo.Add(ConvertedValue[3]);
            return ScalingInfo.ToArray();
        }

    }

}
