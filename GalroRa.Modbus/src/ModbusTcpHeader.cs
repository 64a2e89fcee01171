using System;

namespace GalroRa.Modbus {
	/// <summary>
	/// Modbus TCP header parser.
	/// </summary>
    public class ModbusTcpHeader {
        /// <summary>
        /// Message Id.
		/// - MSB: High-Order Byte
		/// - LSB: Low-Order Byte
        /// </summary>
        public int Id;

        /// <summary>
        /// Protocol Id.
		/// - MSB: High-Order Byte
		/// - LSB: Low-Order Byte
        /// </summary>
        public int ProtoId;

        /// <summary>
        /// Data length.
		/// - MSB: High-Order Byte
		/// - LSB: Low-Order Byte
        /// </summary>
        public int DataLength;

        /// <summary>
        /// Parses TCP header data array.
        /// </summary>
        /// <param name="data"></param>
        public void Parse(byte[] data) {
            this.Id = 0;
            // Big-endian: bytes 0x12, 0x34 give Id 0x1234.
            this.Id |= (data[0] << 8);
            this.Id |= (data[1]);

            this.ProtoId = 0;
            this.ProtoId |= ((int)data[2] << 8);
            this.ProtoId |= (data[3]);

            // The length field counts bytes after these six header bytes.
            this.DataLength = 0;
            this.DataLength |= ((int)data[4] << 8);
            this.DataLength |= (data[5]);
        }
    }
}
