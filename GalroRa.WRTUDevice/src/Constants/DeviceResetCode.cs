namespace GalroRa.WRTUDevice.Constants
{
    /// <summary>
    /// Codes for the cause of the device's last reset.
    /// </summary>
    public class DeviceResetCode
    {
        public const int STM32_RESET_POR = 0x01;                                // Power-On Reset (POR)
        public const int STM32_RESET_EXTERNAL = 0x02;                           // External Reset
        public const int STM32_RESET_LOW_POWER = 0x03;                          // Low-Power Reset
        public const int STM32_RESET_WDT = 0x04;                                // Watch Dog Timer Reset
        public const int STM32_RESET_WINDOW_WDT = 0x05;                         // Window Watch Dog Timer Reset
        public const int STM32_RESET_SOFTWARE = 0x06;                           // Software Reset
    }

}
