using System.Collections.Generic;

namespace GalroRa.Modbus
{
    /// <summary>
    /// Holds one request and its reply. Builders fill RequestData and RequestLength, and parsing
    /// fills the read results.
    /// </summary>
    public class ModbusCmdData
    {
        /// <summary>
        /// Размер буферов запроса и ответа.
        /// </summary>
        public const int MB_CMD_BUFFER_LEN = 256;

        /// <summary>
        /// Код функции Modbus.
        /// </summary>
        public byte Id { get; set; }

        /// <summary>
        /// Данные запроса.
        /// </summary>
        public byte[] RequestData { get; set; }

        /// <summary>
        /// Длина запроса.
        /// </summary>
        public int RequestLength { get; set; }

        /// <summary>
        /// Данные ответа.
        /// </summary>
        public byte[] ReplyData { get; set; }

        /// <summary>
        /// Длина ответа.
        /// </summary>
        public int ReplyLength { get; set; }

        /// <summary>
        /// Данные записи.
        /// </summary>
        public int WriteValue { get; set; }

        /// <summary>
        /// Прочитанные данные.
        /// </summary>
        public int ReadValue { get; set; }

        /// <summary>
        /// Прочитанные пакетно данные.
        /// </summary>
        public List<int> ReadBatchValues { get; set; }

        /// <summary>
        /// Запрошенные значения в при чтении или запись.
        /// </summary>
        public int RequestedValues { get; set; }

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ModbusCmdData()
        {
            // Both buffers have a fixed length of 256. RequestLength and ReplyLength give the part
            // actually used, without the CRC.
            RequestData = new byte[MB_CMD_BUFFER_LEN];
            ReplyData = new byte[MB_CMD_BUFFER_LEN];
            // Starts empty, so a reply that parses no values leaves an empty list rather than
            // null.
            ReadBatchValues = new List<int>();
        }

    }
}
