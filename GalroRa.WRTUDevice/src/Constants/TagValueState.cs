/*
 * Byte states for a tag value; zero, the byte default, is NotRead.
 */
namespace GalroRa.WRTUDevice.Constants
{
    public static class TagValueState
    {
        public const byte NotRead = 0;
        public const byte NotValid = 1;
        public const byte Valid = 2;
    }
}
