namespace GalroRa.Modbus {
    /// <summary>
    /// Stores value representations
    /// </summary>
    public enum RadixOption {
        /// <summary>
        /// How a register value is shown: decimal, hexadecimal or binary.
        /// </summary>
        Decimal,
        Hex,
        Binary,
    }
}
