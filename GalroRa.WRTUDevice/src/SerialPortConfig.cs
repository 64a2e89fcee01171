namespace GalroRa.WRTUDevice
{
    using System.Collections.Generic;

    /// <summary>
    /// Settings of a device serial port (UART1 or the RS485 line). Parity and StopBits hold the
    /// System.IO.Ports.Parity and StopBits numbers.
    /// </summary>
    public class SerialPortConfig
    {
        public int Baudrate;
        public int DataBits;
        public int Parity;
        public int StopBits;
        public int ReadTimeout;

        public SerialPortConfig()
        {
            Baudrate = 9600;
            DataBits = 8;
            Parity = 0;
            StopBits = 1;
            ReadTimeout = 1000;
        }

        /// <summary>
        /// Layout: version byte, baud rate (4 bytes), data bits, parity, stop bits, read timeout
        /// in ms (2 bytes); numbers big-endian. It is the same for every hardware and firmware.
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            int i = Offset + 1;
            Baudrate = (RawData[i++] << 24) | (RawData[i++] << 16) | (RawData[i++] << 8) | RawData[i++];
            DataBits = RawData[i++];
            Parity = RawData[i++];
            StopBits = RawData[i++];
            ReadTimeout = (RawData[i++] << 8) | RawData[i++];
        }

        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            return new List<byte>
            {
                1,
                (byte)(Baudrate >> 24),
                (byte)(Baudrate >> 16),
                (byte)(Baudrate >> 8),
                (byte)Baudrate,
                (byte)DataBits,
                (byte)Parity,
                (byte)StopBits,
                (byte)(ReadTimeout >> 8),
                (byte)ReadTimeout,
            }.ToArray();
        }
    }
}
