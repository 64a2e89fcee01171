namespace GalroRa.Modbus {
    /// <summary>
    /// Модификации интерпретации числа с плавающей точкой.
    /// </summary>
    public enum FloatValueFormat {
        /// <summary>
        /// [A-B-C-D]
        /// </summary>
        Default = 0,

        /// <summary>
        /// [B-A-D-C]
        /// </summary>
        ByteSwap = 1,

        /// <summary>
        /// [C-D-A-B]
        /// </summary>
        WordSwap = 2,

        /// <summary>
        /// [D-C-B-A]
        /// </summary>
        ByteWordSwap = 3,
    }
}
