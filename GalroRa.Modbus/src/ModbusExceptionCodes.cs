namespace GalroRa.Modbus {
    /// <summary>
    /// Коды ошибок ответов Modbus.
    /// </summary>
    public static class ModbusExceptionCodes {
        /// <summary>
        /// Неподдерживаемая команда.
        /// </summary>
        public const byte ILLEGAL_FUNC   = 0x01;

        /// <summary>
        /// Неверный адрес запроса (неверно указанный адрес регистра или количество регистров)
        /// </summary>
        public const byte ILLEGAL_ADDR   = 0x02;

        /// <summary>
        /// Неверное значение.
        /// </summary>
        public const byte ILLEGAL_VALUE  = 0x03;

        /// <summary>
        /// Ошибка в процессе обработки.
        /// </summary>
        public const byte FAILURE        = 0x04;

        /// <summary>
        /// The request was accepted; processing takes longer.
        /// </summary>
        public const byte ACK            = 0x05;

        /// <summary>
        /// Slave устрйоство занято обработкой команды(нужно повторить команду позже)
        /// </summary>
        public const byte BUSY           = 0x06;

        /// <summary>
        /// The device cannot perform the requested program function.
        /// </summary>
        public const byte NOT_ACK        = 0x07;

        /// <summary>
        /// Шлюз не может передать запрос целевому устройству(возможно заданный слэйв не отвечает).
        /// </summary>
        public const byte NO_GATEWAY     = 0x0A;
    }
}
