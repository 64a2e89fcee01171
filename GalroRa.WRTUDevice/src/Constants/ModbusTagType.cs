/*
 * Byte constants 0 through 4 naming the numeric type of a Modbus tag.
 */
namespace GalroRa.WRTUDevice.Constants
{
    public static class ModbusTagType
    {
        public const byte Int16 = 0;
        public const byte UInt16 = 1;
        public const byte Int32 = 2;
        public const byte UInt32 = 3;
        public const byte Float = 4;
    }
}
