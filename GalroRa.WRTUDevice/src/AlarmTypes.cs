/*
 * Byte codes for alarm kinds, which Utils pairs with the AlarmCondition values each allows.
 */
namespace GalroRa.WRTUDevice
{
    public enum AlarmTypes : byte
    {
        WRTU_ALARM_TYPE_NONE = 0,
        WRTU_ALARM_TYPE_LIMIT = 1,
        WRTU_ALARM_TYPE_VALUECHANGE = 2,
        WRTU_ALARM_TYPE_EXACTVALUE = 3,
    }
}
