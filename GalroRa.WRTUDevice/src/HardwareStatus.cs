/*
 * Decodes the device's hardware status mask into one flag for each component. Parse skips a
 * leading byte, reads a 32-bit big-endian mask into Status, and sets each flag from its bit, so a
 * set bit means true. The firmware version passed in decides which bits feed the cell modem flag
 * and the three TLC2543 flags. IsValid becomes true once Parse has run.
 */
namespace GalroRa.WRTUDevice
{
    public class HardwareStatus
    {
        // Bit positions in status mask (received from WRTU)
        private const int HW_STATE_CORE       = 0;
        private const int HW_STATE_UART0      = 1;
        private const int HW_STATE_UART1      = 2;
        private const int HW_STATE_UART2      = 3;
        private const int HW_STATE_UART3      = 4;
        private const int HW_STATE_USB        = 5;
        private const int HW_STATE_IO         = 6;
        private const int HW_STATE_ADC        = 7;
        private const int HW_STATE_UART0_DRV  = 8;
        private const int HW_STATE_RS485_DRV  = 9;
        private const int HW_STATE_CELL_DRV   = 10;
        private const int HW_STATE_USB_DRV    = 11;
        private const int HW_STATE_DISPLAY    = 12;
        /// <summary>
        /// Below firmware 348, bit 13 is read as TLC2543. From 348 on, the same bit is the cell
        /// modem flag, and the TLC2543 flags move to bits 16 to 18.
        /// </summary>
        private const int HW_STATE_TLC2543    = 13;
        /// <summary>
        /// Read only below firmware 348.
        /// </summary>
        private const int HW_STATE_CELL_MODEM = 14;

        /// <summary>
        /// Stays false until Parse finishes, so while it is false the flags hold defaults and not
        /// device data.
        /// </summary>
        private bool _IsValid = false;

        /// <summary>
        /// Every flag starts true, so an unparsed object reports each part as true.
        /// </summary>
        private bool _Core = true;
        private bool _Uart0 = true;
        private bool _Uart1 = true;
        private bool _Uart2 = true;
        private bool _Uart3 = true;
        private bool _Usb = true;
        private bool _IO = true;
        private bool _Adc = true;
        private bool _Uart0Drv = true;
        private bool _RS485Drv = true;
        private bool _CellDrv = true;
        private bool _UsbDrv = true;
        private bool _Display = true;
        /// <summary>
        /// These three slots start false, unlike the other flags, and below firmware 348 Parse
        /// writes only slot 0.
        /// </summary>
        private bool[] _Tlc2543 = new bool[3];
        private bool _CellModem = true;

        /// <summary>
        /// Setting Status directly leaves the flags unchanged, because only Parse derives them.
        /// </summary>
        public int Status { get; set; }

        public bool IsValid
        {
            get { return _IsValid; }
        }

        public bool Core
        {
            get { return _Core; }
        }
        public bool Uart0
        {
            get { return _Uart0; }
        }
        public bool Uart1
        {
            get { return _Uart1; }
        }
        public bool Uart2
        {
            get { return _Uart2; }
        }
        public bool Uart3
        {
            get { return _Uart3; }
        }
        public bool Usb
        {
            get { return _Usb; }
        }
        public bool IO
        {
            get { return _IO; }
        }
        public bool Adc
        {
            get { return _Adc; }
        }
        public bool Uart0Drv
        {
            get { return _Uart0Drv; }
        }
        public bool RS485Drv
        {
            get { return _RS485Drv; }
        }
        public bool CellDrv
        {
            get { return _CellDrv; }
        }
        public bool UsbDrv
        {
            get { return _UsbDrv; }
        }
        public bool Display
        {
            get { return _Display; }
        }
        /// <summary>
        /// Returns the internal array itself, so writes by a caller change this object's state.
        /// </summary>
        public bool[] Tlc2543
        {
            get { return _Tlc2543; }
        }
        public bool CellModem
        {
            get { return _CellModem; }
        }

        /// <summary>
        /// Data must hold five bytes from Offset: one skipped byte, then the mask.
        /// </summary>
        public void Parse(byte[] Data, int Offset, int firmwareVersion)
        {
            int idx = Offset;
            idx++; // Skip function code
            Status = 0;
            // For example, bytes 00 01 20 03 give Status 0x00012003, which sets bits 0, 1, 13 and
            // 16, so Core and Uart0 are true.
            Status |= (Data[idx++] << 24);
            Status |= (Data[idx++] << 16);
            Status |= (Data[idx++] << 8);
            Status |= (Data[idx++]);

            // Interpreting Status
            _Core = (Status & (1 << HW_STATE_CORE)) != 0;
            _Uart0 = (Status & (1 << HW_STATE_UART0)) != 0;
            _Uart1 = (Status & (1 << HW_STATE_UART1)) != 0;
            _Uart2 = (Status & (1 << HW_STATE_UART2)) != 0;
            _Uart3 = (Status & (1 << HW_STATE_UART3)) != 0;
            _Usb = (Status & (1 << HW_STATE_USB)) != 0;
            _IO = (Status & (1 << HW_STATE_IO)) != 0;
            _Adc = (Status & (1 << HW_STATE_ADC)) != 0;
            _Uart0Drv = (Status & (1 << HW_STATE_UART0_DRV)) != 0;
            _RS485Drv = (Status & (1 << HW_STATE_RS485_DRV)) != 0;
            _CellDrv = (Status & (1 << HW_STATE_CELL_DRV)) != 0;
            _UsbDrv = (Status & (1 << HW_STATE_USB_DRV)) != 0;
            _Display = (Status & (1 << HW_STATE_DISPLAY)) != 0;
            // With that mask, firmware 300 sets Tlc2543[0] from bit 13 and clears CellModem
            // because bit 14 is clear. Firmware 348 sets both CellModem and Tlc2543[0]. The old
            // branch leaves slots 1 and 2 as they were.
            if (firmwareVersion < 348)
            {
                _Tlc2543[0] = (Status & (1 << HW_STATE_TLC2543)) != 0;
                _CellModem = (Status & (1 << HW_STATE_CELL_MODEM)) != 0;
            }
            else
            {
                _CellModem = (Status & 0X2000) != 0;
                _Tlc2543[0] = (Status & 0X10000) != 0;
                _Tlc2543[1] = (Status & 0X20000) != 0;
                _Tlc2543[2] = (Status & 0X40000) != 0;
            }

            _IsValid = true;
        }
    }
}
