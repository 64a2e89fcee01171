namespace GalroRa.WRTUDevice
{
    /// <summary>
    /// Device limits: list sizes and the widths of fixed-length text fields, which Parse and
    /// ToArray of the same record both use.
    /// </summary>
    public static class Limits
    {
        public const int WRTU_CONTACTS_COUNT = 32;

        /// <summary>
        /// Alarm slots of the newer tag layout, one per AlarmCondition 1..7.
        /// </summary>
        public const int WRTU_TAG_ALARM_COUNT = 7;
        public const int WRTU_MAX_CONTACTS_PER_ALARM = 4;

        public const ushort WRTU_MAX_16BIT_ADC_VALUE = 0xFFFF;

        public const int WRTU_APN_SERVER_LEN = 64;
        public const int WRTU_APN_USER_LEN = 32;
        public const int WRTU_APN_PASSWORD_LEN = 32;

        public const int WRTU_CONTACT_FIRST_NAME_LEN = 24;
        public const int WRTU_CONTACT_LAST_NAME_LEN = 24;
        public const int WRTU_CONTACT_PHONE_LEN = 16;
        public const int WRTU_CONTACT_EMAIL_LEN = 64;
        public const int WRTU_CONTACT_TITLE_LEN = 24;

        public const int WRTU_MESSAGE_LEN = 160;
        public const int WRTU_VMAP_ITEM_TEXT_LEN = 24;

        public const int WRTU_DATA_PUSHING_ADDR_LEN = 128;
        public const int WRTU_DATA_PUSHING_FTP_LOGIN_LEN_V1 = 24;
        public const int WRTU_DATA_PUSHING_FTP_PASSWORD_LEN_V1 = 24;
        public const int WRTU_DATA_PUSHING_LOGIN_LEN = 128;
        public const int WRTU_DATA_PUSHING_PASSWORD_LEN = 128;
    }
}
