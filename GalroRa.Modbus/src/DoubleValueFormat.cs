namespace GalroRa.Modbus {
    /// <summary>
    /// Модификации интерпретации числа двойной точности с плавающей точкой.
    /// </summary>
	public enum DoubleValueFormat {
        /// <summary>
        /// [A-B-C-D]
        /// </summary>
        DirectOrder = 0,

        /// <summary>
        /// [B-A-D-C]
        /// </summary>
        DirectOrderByteSwap = 1,

        /// <summary>
        /// [C-D-A-B]
        /// </summary>
        DirectOrderWordSwap = 2,

        /// <summary>
        /// [D-C-B-A]
        /// </summary>
        DirectOrderByteWordSwap = 3,

        /// <summary>
        /// Values 4 to 7 reuse the four orderings of values 0 to 3, offset by 4.
        /// </summary>
        ReverseOrder = 0 + 4,
        ReverseOrderByteSwap = 1 + 4,
        ReverseOrderWordSwap = 2 + 4,
        ReverseOrderByteWordSwap = 3 + 4
    }
}
