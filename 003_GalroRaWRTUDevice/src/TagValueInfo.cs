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
    }
}
