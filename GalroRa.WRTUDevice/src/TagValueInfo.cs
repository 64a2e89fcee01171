using System;
using GalroRa.WRTUDevice.Helpers;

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
            Id = Utils.GetInt32(RawData, i);
            State = RawData[i + 4];
            RawValueAsUInt = (uint)Utils.GetInt32(RawData, i + 5);
            RawValueAsInt = (int)RawValueAsUInt;
            RawValueAsFloat = BitConverter.ToSingle(RawData, i + 9);
            CalcValueAsFloat = BitConverter.ToSingle(RawData, i + 13);
        }
    }
}
