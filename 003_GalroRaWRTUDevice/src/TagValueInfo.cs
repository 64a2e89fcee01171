using System;

namespace GalroRa.WRTUDevice
{

    public class TagValueInfo
    {
        public int Id;
        public int State;
        public uint RawValueAsUInt;
        public int RawValueAsInt;
        public float RawValueAsFloat;
        public float CalcValueAsFloat;

        public TagValueInfo() { }

        /// <summary>
        /// ReadTagValue2's reply: Id (4 bytes), State (TagValueState), the raw value as a 32-bit
        /// word (big-endian), then the raw value as a float and the calculated value (4 bytes each,
        /// BitConverter's order, as the other records' floats).
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            int i = Offset;
            Id = (RawData[i] << 24) | (RawData[i + 1] << 16) | (RawData[i + 2] << 8) | RawData[i + 3];
            State = RawData[i + 4];
            RawValueAsUInt = (uint)((RawData[i + 5] << 24) | (RawData[i + 6] << 16) | (RawData[i + 7] << 8) | RawData[i + 8]);
            RawValueAsInt = (int)RawValueAsUInt;
            RawValueAsFloat = BitConverter.ToSingle(RawData, i + 9);
            CalcValueAsFloat = BitConverter.ToSingle(RawData, i + 13);
        }
    }
}
