/*
 * Byte codes for an alarm's state, which Utils maps to and from display text.
 */
namespace GalroRa.WRTUDevice
{
    public enum AlarmCondition : byte
    {
        WRTU_ALARM_NONE = 0,
        WRTU_ALARM_HIHI = 1,
        WRTU_ALARM_HI = 2,
        WRTU_ALARM_NORMAL = 3,
        WRTU_ALARM_LO = 4,
        WRTU_ALARM_LOLO = 5,
        WRTU_ALARM_VALUE_CHANGED = 6,
        WRTU_ALARM_EXACT_VALUE = 7
    }
}
