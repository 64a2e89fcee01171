using System;

namespace GalroRa.WRTUDevice.Helpers
{
    /// <summary>
    /// Статистика ввода/вывода.
    /// </summary>
    public class IOStatistic
    {
        /// <summary>
        /// Уникальый идентификатор СУ.
        /// </summary>
        public Int64 DeviceId
        {
            get;
            set;
        }

        /// <summary>
        /// Входной счетчик байтов.
        /// </summary>
        public int RxBytes
        {
            // Signed int holds at most 2,147,483,647 bytes, so larger totals don't fit.
            get;
            set;
        }

        /// <summary>
        /// Выходной счетчик байтов.
        /// </summary>
        public int TxBytes
        {
            get;
            set;
        }

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public IOStatistic()
        {
            // These match the type defaults, so every new instance starts with zero counters and
            // no device.
            DeviceId = 0;
            RxBytes = 0;
            TxBytes = 0;
        }
    }
}
