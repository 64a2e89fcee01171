using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.IO.Ports;

namespace GalroRa.Modbus
{
    /// <summary>
    /// Each call sends one RTU frame on a shared SerialPort and waits for its reply. Calls are not
    /// serialised here, so overlapping calls would interleave on the port.
    /// </summary>
    public class ModbusRtuClient : IModbusClient, IDisposable
    {
        private SerialPort _ComPort;
        private byte _DeviceId;

        private byte[] _LastRequest;
        private byte[] _LastReply;
        private int _LastReplyReadTime;
        private int _LastRequestLen;
        private int _LastReplyLen;

        /// <summary>
        /// The port is not opened here. The caller opens it, or calls ReOpen.
        /// </summary>
        public ModbusRtuClient(SerialPort ComPort, byte DeviceId)
        {
            _LastRequestLen = 0;
            _LastReplyLen = 0;

            _ComPort = ComPort;
            _DeviceId = DeviceId;
        }

        public int ReadTimeout
        {
            get => _ComPort.ReadTimeout;
            set {
                if (_ComPort == null)
                {
                    return;
                }
                _ComPort.ReadTimeout = value;
            }
        }

        #region IDisposable

        public void Dispose()
        {
            try
            {
                // Errors from Close are swallowed so that Dispose still releases the port.
                if (_ComPort != null && _ComPort.IsOpen)
                    _ComPort.Close();
            }
            catch
            {
            }
            if (_ComPort != null)
            {
                _ComPort.Dispose();
                // After this, Connected returns false and ReadTimeout's setter becomes a no-op.
                _ComPort = null;
            }
        }

        #endregion

        #region IModbusClient

        /// <summary>
        /// Закрыть и открыть COM-порт (устройство), если что-то пошло не так.
        /// </summary>
        public void ReOpen()
        {
            if (_ComPort == null)
            {
                throw new Exception("COM port is not initialized.");
            }
            // Settings are captured first because the old instance is discarded. Properties not
            // copied here return to SerialPort defaults on the new instance.
            var baud = _ComPort.BaudRate;
            var name = _ComPort.PortName;
            var parity = _ComPort.Parity;
            var bit = _ComPort.DataBits;
            var stop = _ComPort.StopBits;
            var readTimeout = _ComPort.ReadTimeout;
            var writeTimeout = _ComPort.WriteTimeout;
            try
            {
                // Close also releases a port that is not open.
                if (_ComPort != null)
                {
                    _ComPort.Close();
                    _ComPort = null;
                }
            }
            catch
            {
            }
            // The new port is opened immediately. If Open throws, _ComPort still refers to the
            // new, unopened instance.
            _ComPort = new SerialPort(name, baud, parity, bit, stop) { ReadTimeout = readTimeout, WriteTimeout = writeTimeout };
            _ComPort.Open();
        }

        public SerialPort SerialPort => _ComPort;

        /// <summary>
        /// Установить соединение (фактически, открыть COM-порт).
        /// </summary>
        public void Connect()
        {
            // No action is taken. The port's open state is managed through the SerialPort itself
            // or ReOpen.
            return;
        }

        /// <summary>
        /// Установить соединение (фактически, открыть COM-порт) асинхронно.
        /// </summary>
        public Task ConnectAsync()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Разорвать соединение (фактически, закрыть COM-порт).
        /// </summary>
        public void Disconnect()
        {
            return;
        }

        /// <summary>
        /// Флаг открытия порта.
        /// </summary>
        public bool Connected
        {
            get
            {
                // A null port, as after Dispose, counts as not connected.
                return (_ComPort == null) ? false : _ComPort.IsOpen;
            }
        }

        /// <summary>
        /// ID устройства.
        /// </summary>
        public byte Rtu
        {
            get
            {
                return _DeviceId;
            }
            set
            {
                _DeviceId = value;
            }
        }

        /// <summary>
        /// Результирующая длина запроса.
        /// </summary>
        public int LastRequestLen
        {
            get
            {
                return _LastRequestLen;
            }
        }

        /// <summary>
        /// Результирующая длина ответа.
        /// </summary>
        public int LastReplyLen
        {
            get
            {
                return _LastReplyLen;
            }
        }

        /// <summary>
        /// Последний запрос.
        /// </summary>
        public byte[] LastRequest
        {
            get
            {
                return _LastRequest;
            }
        }

        /// <summary>
        /// Последний ответ.
        /// </summary>
        public byte[] LastReply
        {
            get
            {
                return _LastReply;
            }
        }

        /// <summary>
        /// Время чтения ответа последнего запроса.
        /// </summary>
        public int LastReplyReadTime
        {
            get
            {
                return _LastReplyReadTime;
            }
        }

        /// <summary>
        /// Прочитать значение регистра.
        /// </summary>
        public int ReadRegister(int RegAddr)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData d = ModbusCore.BuildReadRequestData(_DeviceId, RegAddr);     // формируем запрос
            SendRequestAndGetReply(d);                                                  // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
            ModbusCore.ParseReply(d);                                                  // парсим ответ
            return d.ReadValue;
        }

        /// <summary>
        /// Прочитать значение регистра асинхронно.
        /// </summary>
        public async Task<int> ReadRegisterAsync(int RegAddr)
        {
            // The token from this source is never cancelled, so the call can end only by
            // completion, error or timeout.
            var cts = new CancellationTokenSource();
            return await ReadRegisterAsync(RegAddr, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Прочитать значение регистра асинхронно.
        /// </summary>
        public async Task<int> ReadRegisterAsync(int RegAddr, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData CmdData = ModbusCore.BuildReadRequestData(_DeviceId, RegAddr);     // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                  // отправляем запрос (rtu модбас протокол, асинхронно)
            ModbusCore.ParseReply(CmdData);                                                  // парсим ответ
            return CmdData.ReadValue;
        }

        /// <summary>
        /// Прочитать значение регистра.
        /// </summary>
        public float ReadRegister(int RegAddr, FloatValueFormat Format)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData d = ModbusCore.BuildBatchReadRequestData(_DeviceId, RegAddr, 2);     // формируем запрос
            SendRequestAndGetReply(d);                                                          // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
            ModbusCore.ParseReply(d);                                                          // парсим ответ
            // Two registers form one 32-bit value, with the first register as the high word. For
            // example, 0x4148 and 0x0000 give 0x41480000 before FloatCast applies Format. Masking
            // the second register keeps any sign bits from spilling into the high word.
            return FloatCast.Int2Float((UInt32)((d.ReadBatchValues[0] << 16) | (d.ReadBatchValues[1] & 0xFFFF)), Format);
        }

        /// <summary>
        /// Прочитать значение регистра асинхронно.
        /// </summary>
        public async Task<float> ReadRegisterAsync(int RegAddr, FloatValueFormat Format)
        {
            var cts = new CancellationTokenSource();
            return await ReadRegisterAsync(RegAddr, Format, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Прочитать значение регистра асинхронно.
        /// </summary>
        public async Task<float> ReadRegisterAsync(int RegAddr, FloatValueFormat Format, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(_DeviceId, RegAddr, 2);     // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                          // отправляем запрос (rtu модбас протокол, асинхронно)
            ModbusCore.ParseReply(CmdData);                                                          // парсим ответ
            // The same word order as the synchronous float read: the first register is the high
            // word.
            return FloatCast.Int2Float((UInt32)((CmdData.ReadBatchValues[0] << 16) | (CmdData.ReadBatchValues[1] & 0xFFFF)), Format);
        }


        /// <summary>
        /// Прочитать непрерывную последовательность регистров.
        /// </summary>
        public List<int> ReadBatchRegisters(int RegStartAddr, int Count)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(_DeviceId, RegStartAddr, Count);     // формируем запрос
            SendRequestAndGetReply(CmdData);                                                                    // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
            ModbusCore.ParseReply(CmdData);                                                                    // парсим ответ
            return CmdData.ReadBatchValues;
        }

        /// <summary>
        /// Прочитать непрерывную последовательность регистров асинхронно.
        /// </summary>
        public async Task<List<int>> ReadBatchRegistersAsync(int RegStartAddr, int Count)
        {
            var cts = new CancellationTokenSource();
            return await ReadBatchRegistersAsync(RegStartAddr, Count, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Прочитать непрерывную последовательность регистров асинхронно.
        /// </summary>
        public async Task<List<int>> ReadBatchRegistersAsync(int RegStartAddr, int Count, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(_DeviceId, RegStartAddr, Count);     // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                                    // отправляем запрос (rtu модбас протокол, асинхронно)
            ModbusCore.ParseReply(CmdData);                                                                    // парсим ответ
            return CmdData.ReadBatchValues;
        }

        /// <summary>
        /// Прочитать непрерывную последовательность регистров.
        /// </summary>
        public List<float> ReadBatchRegisters(int RegStartAddr, int Count, FloatValueFormat Format)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            List<float> values = new List<float>();

            // Each float takes two registers, so twice Count registers are requested.
            ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(_DeviceId, RegStartAddr, Count * 2);     // формируем запрос
            SendRequestAndGetReply(CmdData);                                                          // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
            ModbusCore.ParseReply(CmdData);                                                          // парсим ответ
            // The values are consumed in pairs. Pair order matches the single float read, with the
            // high word first.
            for (int n = 0; n < CmdData.ReadBatchValues.Count; n += 2)
            {
                UInt32 u = (UInt32)((CmdData.ReadBatchValues[n] << 16) | (CmdData.ReadBatchValues[n + 1] & 0xFFFF));
                values.Add(FloatCast.Int2Float(u, Format));
            }
            return values;
        }

        /// <summary>
        /// Прочитать непрерывную последовательность регистров.
        /// </summary>
        public async Task<List<float>> ReadBatchRegistersAsync(int RegStartAddr, int Count, FloatValueFormat Format)
        {
            var cts = new CancellationTokenSource();
            return await ReadBatchRegistersAsync(RegStartAddr, Count, Format, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Прочитать непрерывную последовательность регистров.
        /// </summary>
        public async Task<List<float>> ReadBatchRegistersAsync(int RegStartAddr, int Count, FloatValueFormat Format, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            List<float> Values = new List<float>();

            ModbusCmdData CmdData = ModbusCore.BuildBatchReadRequestData(_DeviceId, RegStartAddr, Count * 2);     // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                          // отправляем запрос (rtu модбас протокол, асинхронно)
            ModbusCore.ParseReply(CmdData);                                                          // парсим ответ
            for (int n = 0; n < CmdData.ReadBatchValues.Count; n += 2)
            {
                UInt32 u = (UInt32)((CmdData.ReadBatchValues[n] << 16) | (CmdData.ReadBatchValues[n + 1] & 0xFFFF));
                Values.Add(FloatCast.Int2Float(u, Format));
            }
            return Values;
        }

        /// <summary>
        /// Записать регистр.
        /// </summary>
        public void WriteRegister(int RegAddr, int Value)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData d = ModbusCore.BuildWriteRequestData(_DeviceId, RegAddr, Value);    // формируем запрос
            SendRequestAndGetReply(d);                                                    // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
        }

        /// <summary>
        /// Записать регистры постранично.
        /// </summary>
        public void WriteBatchRegister(int RegStartAddr, List<int> Values)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData d = ModbusCore.BuildBatchWriteRequestData(_DeviceId, RegStartAddr, Values);    // формируем запрос
            SendRequestAndGetReply(d);                                                                    // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
        }

        /// <summary>
        /// Записать регистр.
        /// </summary>
        public void WriteRegister(int RegAddr, float Value, FloatValueFormat Format)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            UInt32 u = FloatCast.Float2Int(Value, Format);
            // The high word goes to the lower register address, mirroring the order used by the
            // float reads.
            List<int> values = new List<int> { (int)(u >> 16), (int)(u & 0xFFFF) };
            ModbusCmdData d = ModbusCore.BuildBatchWriteRequestData(_DeviceId, RegAddr, values);    // формируем запрос
            SendRequestAndGetReply(d);                                                    // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
        }

        /// <summary>
        /// Записать регистры постранично.
        /// </summary>
        public void WriteBatchRegister(int RegStartAddr, List<float> Values, FloatValueFormat Format)
        {
            List<int> UIntValues = new List<int>();
            foreach (float v in Values)
            {
                UInt32 u = FloatCast.Float2Int(v, Format);
                // Each float expands to two registers, high word first, so the list holds twice as
                // many entries as Values.
                UIntValues.Add((int)(u >> 16));
                UIntValues.Add((int)(u & 0xFFFF));
            }

            ModbusCmdData d = ModbusCore.BuildBatchWriteRequestData(_DeviceId, RegStartAddr, UIntValues);    // формируем запрос
            SendRequestAndGetReply(d);                                                                    // отправляем запрос (rtu модбас протокол, блокирующий метод, синхронный)
        }

        /// <summary>
        /// Записать регистр асинхронно.
        /// </summary>
        public async Task WriteRegisterAsync(int RegAddr, int Value)
        {
            var cts = new CancellationTokenSource();
            await WriteRegisterAsync(RegAddr, Value, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Записать регистр асинхронно.
        /// </summary>
        public async Task WriteRegisterAsync(int RegAddr, int Value, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData CmdData = ModbusCore.BuildWriteRequestData(_DeviceId, RegAddr, Value);    // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                    // отправляем запрос (rtu модбас протокол, асинхронно)
        }

        /// <summary>
        /// Записать регистры постранично асинхронно.
        /// </summary>
        public async Task WriteBatchRegisterAsync(int RegStartAddr, List<int> Values)
        {
            var cts = new CancellationTokenSource();
            await WriteBatchRegisterAsync(RegStartAddr, Values, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Записать регистры постранично асинхронно.
        /// </summary>
        public async Task WriteBatchRegisterAsync(int RegStartAddr, List<int> Values, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            ModbusCmdData CmdData = ModbusCore.BuildBatchWriteRequestData(_DeviceId, RegStartAddr, Values);    // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                                    // отправляем запрос (rtu модбас протокол, асинхронно)
        }

        /// <summary>
        /// Записать регистр асинхронно.
        /// </summary>
        public async Task WriteRegisterAsync(int RegAddr, float Value, FloatValueFormat Format)
        {
            var cts = new CancellationTokenSource();
            await WriteRegisterAsync( RegAddr, Value, Format, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Записать регистр асинхронно.
        /// </summary>
        public async Task WriteRegisterAsync(int RegAddr, float Value, FloatValueFormat Format, CancellationToken cancellationToken)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            UInt32 u = FloatCast.Float2Int(Value, Format);
            List<int> values = new List<int> { (int)(u >> 16), (int)(u & 0xFFFF) };
            ModbusCmdData CmdData = ModbusCore.BuildBatchWriteRequestData(_DeviceId, RegAddr, values);    // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                    // отправляем запрос (rtu модбас протокол, асинхронно)
        }

        /// <summary>
        /// Записать регистры постранично асинхронно.
        /// </summary>
        public async Task WriteBatchRegisterAsync(int RegStartAddr, List<float> Values, FloatValueFormat Format)
        {
            var cts = new CancellationTokenSource();
            await WriteBatchRegisterAsync(RegStartAddr, Values, Format, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Записать регистры постранично асинхронно.
        /// </summary>
        public async Task WriteBatchRegisterAsync(int RegStartAddr, List<float> Values, FloatValueFormat Format, CancellationToken cancellationToken)
        {
            List<int> UIntValues = new List<int>();
            foreach (float v in Values)
            {
                UInt32 u = FloatCast.Float2Int(v, Format);
                UIntValues.Add((int)(u >> 16));
                UIntValues.Add((int)(u & 0xFFFF));
            }

            ModbusCmdData CmdData = ModbusCore.BuildBatchWriteRequestData(_DeviceId, RegStartAddr, UIntValues);    // формируем запрос
            await SendRequestAndGetReplyAsync(CmdData, cancellationToken).ConfigureAwait(false);                                                                    // отправляем запрос (rtu модбас протокол, асинхронно)
        }

        /// <summary>
        /// Выполнить произвольный модбас запрос.
        /// </summary>
        public void ExecuteCommand(byte[] RequestData, out byte[] ReplyData)
        {
            // очистка временных буферов
            _LastReply = null;
            _LastRequest = null;

            // вычисляем длину запроса (данные + заголовок + CRC-16)
            _LastRequestLen = RequestData.Length + 6;

            // формируем запрос
            byte[] rtuRequest = new byte[RequestData.Length + 6];
            int pos = 0;
            rtuRequest[pos++] = _DeviceId;                             // адрес устройства
            rtuRequest[pos++] = ModbusConstants.MB_FUNC_EXECUTE_CMD;  // код команды
            // Data length is sent big-endian. Only the low 16 bits of RequestData.Length fit here.
            rtuRequest[pos++] = (byte)(RequestData.Length >> 8);      // длина данных - старший байт
            rtuRequest[pos++] = (byte)(RequestData.Length);            // длина данных - младший байт
            foreach (byte by in RequestData)                          // данные запроса
            {
                rtuRequest[pos++] = by;
            }
            // The CRC covers everything but its own 2 slots, and it is stored low byte first,
            // unlike the big-endian length field.
            UInt16 u = ModbusCore.Crc16(rtuRequest, rtuRequest.Length - 2);     // вычисляем CRC-16
            rtuRequest[pos++] = (byte)(u);            // CRC-16: младший байт
            rtuRequest[pos++] = (byte)(u >> 8);       // CRC16: старший байт

            // отправляем запрос
            _ComPort.DiscardInBuffer();
            _ComPort.DiscardOutBuffer();
            _ComPort.Write(rtuRequest, 0, rtuRequest.Length);


            // принимаем ответ: первые 2 байта - адрес устройства и код команды
            int c = 2;      // количество принимаемых байт
            int l = 2;      // длина ответа для синхронного метода (read()), количество байт доступных для одного вызова read()
            int n = 0;      // общая длина принятых данных
            // Sized for the largest allowed data plus 6 header and CRC bytes, which the dsz check
            // guarantees is enough.
            byte[] receiveData = new byte[ModbusConstants.MB_MAX_DATA_LEN + 6];     // временный буфер для приема ответа
            while (n < c)
            {
                // Read may return fewer bytes than asked for. l always holds what is left up to
                // the current target c, so a read never runs past the frame being assembled. With
                // the first l of 2, n stops exactly at 2. After a normal header it stops exactly
                // at 4, which is what the checks below rely on.
                int ReadCount = _ComPort.Read(receiveData, n, l);
                n += ReadCount;
                l -= ReadCount;

                // адрес устройства и код команды в ответе получены, проверяем код ошибки
                if (n == 2)
                {
                    // A function code echoed with the 0x80 bit set marks a device exception reply.
                    // Any other device ID or function code aborts at once, before more bytes are
                    // read.
                    if ((receiveData[0] == _DeviceId) && receiveData[1] == (ModbusConstants.MB_FUNC_EXECUTE_CMD | 0x80))
                    {
                        // An exception reply is 5 bytes in total. l is reset so reading continues
                        // only up to that length, and the check below sees exactly 5 bytes.
                        c = ModbusConstants.MB_RTU_EXCEPTION_REPLY_LEN;    // длина ошибочного ответа
                        l = c - n;
                    }
                    else if ((receiveData[0] == _DeviceId) && receiveData[1] == (ModbusConstants.MB_FUNC_EXECUTE_CMD))
                    {
                        // A normal reply first needs the 2 data-length bytes before its full size
                        // is known.
                        c = 4;    // длина заголовка ответа
                        l = c - n;
                    }
                    else
                    {
                        throw new InvalidOperationException("Incorrect device ID and/or command ID byte(s) in response.");
                    }
                }
                // заголовок получен, получаем размер полезных данных
                if (n == 4 && c == 4)
                {
                    // Data length arrives big-endian in bytes 2 and 3. The total reply is 4 header
                    // bytes, the data, and 2 CRC bytes. For example, dsz = 10 gives c = 16, with l
                    // = 12 bytes still to read. The check against MB_MAX_DATA_LEN keeps c within
                    // receiveData.
                    int dsz = (receiveData[2] << 8) | receiveData[3];
                    if (dsz > ModbusConstants.MB_MAX_DATA_LEN)
                    {
                        throw new InvalidOperationException(string.Format("Device return unexpected data length: {0}", dsz));
                    }
                    c = dsz + 6;
                    l = c - n;
                }

                // получуем ответ об ошибке, обрабатываем исключение
                if ((n == ModbusConstants.MB_RTU_EXCEPTION_REPLY_LEN) && ModbusCore.IsRtuException(receiveData, ModbusConstants.MB_FUNC_EXECUTE_CMD))
                {
                    throw new ModbusExceptionException(string.Format("Device return EXCEPTION code #{0}", receiveData[ModbusConstants.MB_RTU_EXCEPTION_CODE_POS]),
                                                        receiveData[ModbusConstants.MB_RTU_EXCEPTION_CODE_POS]);
                }
            }

            // ответ получен, проверяем данные (длину, ID устройства, ID команды, CRC-16)
            ModbusCore.CheckRtuReply(receiveData, c, _DeviceId, ModbusConstants.MB_FUNC_EXECUTE_CMD);            // контроль длины и целостности принятых данных

            _LastReplyLen = c;

            // копируем данные в результат
            ReplyData = new byte[c - 6];
            int j = 4;
            for (int i = 0; i < (c - 6); i++)
            {
                ReplyData[i] = receiveData[j];
                j++;
            }
        }

        /// <summary>
        /// Запрос к устройству и парсинг полученного ответа.
        /// </summary>
        private void SendRequestAndGetReply(ModbusCmdData CmdData)
        {
            // получаем объемы данных в запросе и ответе
            int ReqLen = CmdData.RequestLength + ModbusConstants.MB_RTU_CRC16_LEN;
            int ReplyLen = CmdData.ReplyLength + ModbusConstants.MB_RTU_CRC16_LEN;
            // The lengths of this exchange are set before anything is sent, so they are kept even
            // when the exchange then throws.
            _LastRequestLen = ReqLen;
            _LastReplyLen = ReplyLen;

            // формируем запрос
            byte[] rtuRequest = new byte[ReqLen];
            byte[] ReplyPacket = new byte[ReplyLen];
            int i = 0;
            foreach (byte by in CmdData.RequestData)
            {
                rtuRequest[i++] = by;
            }
            // The CRC is computed over RequestData.Length bytes and appended low byte first.
            UInt16 u = ModbusCore.Crc16(CmdData.RequestData, CmdData.RequestData.Length);     // вычисляем CRC-16
            rtuRequest[i++] = (byte)u;            // CRC-16: младший байт
            rtuRequest[i++] = (byte)(u >> 8);    // CRC16: старший байт

            // сохраняем запрос для диагностики
            _LastRequest = new byte[rtuRequest.Length];
            rtuRequest.CopyTo(_LastRequest, 0);

            // очищаем буфера порта, отправляем запрос
            _ComPort.DiscardInBuffer();
            _ComPort.DiscardOutBuffer();
            _ComPort.Write(rtuRequest, 0, rtuRequest.Length);

            // получаем ответ
            _LastReplyReadTime = 0;
            DateTime dt = DateTime.Now;
            // The reply length is fixed in advance by CmdData, including the CRC. Reading
            // continues until exactly that many bytes arrive, or until the port's ReadTimeout
            // throws.
            int l = ReplyLen;      // длина ответа (остаток)
            int n = 0;              // указатель в буфере приема
            while (n < ReplyLen)
            {
                int ReadCount = 0;
                // читаем из порта
                ReadCount = _ComPort.Read(ReplyPacket, n, l);

                // обновляем переменные
                n += ReadCount;
                l -= ReadCount;
                // An exception reply is shorter than a normal one. It is recognised when exactly
                // MB_RTU_EXCEPTION_REPLY_LEN bytes have been received. If that happens, the loop
                // stops waiting for the full expected length.
                if (n == ModbusConstants.MB_RTU_EXCEPTION_REPLY_LEN)
                {
                    // проверится ли получена ошибка
                    if (ModbusCore.IsRtuException(ReplyPacket, CmdData.Id))
                    {
                        throw new ModbusExceptionException(string.Format("Device return EXCEPTION code #{0}", ReplyPacket[ModbusConstants.MB_RTU_EXCEPTION_CODE_POS]), ReplyPacket[ModbusConstants.MB_RTU_EXCEPTION_CODE_POS]);
                    }
                }
            }
            // The measured time covers only the receive loop, not the write, and uses wall-clock
            // time.
            TimeSpan dif = DateTime.Now - dt;
            _LastReplyReadTime = (int)dif.TotalMilliseconds;

            // сохраняем ответ для диагностики
            _LastReply = new byte[ReplyPacket.Length];
            ReplyPacket.CopyTo(_LastReply, 0);

            // контроль длины и целостности данных
            ModbusCore.CheckRtuReply(ReplyPacket, ReplyLen, _DeviceId, CmdData.Id);

            // парсим ответ
            for (int j = 0; j < CmdData.ReplyLength; j++)
            {
                CmdData.ReplyData[j] = ReplyPacket[j];
            }
        }

        /// <summary>
        /// Запрос к устройству и парсинг полученного ответа.
        /// </summary>
        private async Task SendRequestAndGetReplyAsync(ModbusCmdData CmdData)
        {
            var cts = new CancellationTokenSource();
            await SendRequestAndGetReplyAsync(CmdData, cts.Token).ConfigureAwait(false);
        }

        /// <summary>
        /// Запрос к устройству и парсинг полученного ответа.
        /// </summary>
        private async Task SendRequestAndGetReplyAsync(ModbusCmdData CmdData, CancellationToken cancellationToken)
        {
            // получаем объемы данных в запросе и ответе
            int ReqLen = CmdData.RequestLength + ModbusConstants.MB_RTU_CRC16_LEN;
            int ReplyLength = CmdData.ReplyLength + ModbusConstants.MB_RTU_CRC16_LEN;
            _LastRequestLen = ReqLen;
            _LastReplyLen = ReplyLength;

            // формируем запрос
            byte[] rtuRequest = new byte[ReqLen];
            byte[] ReplyPacket = new byte[ReplyLength];
            int i = 0;
            foreach (byte by in CmdData.RequestData)
            {
                rtuRequest[i++] = by;
            }
            UInt16 u = ModbusCore.Crc16(CmdData.RequestData, CmdData.RequestData.Length);     // вычисляем CRC-16
            rtuRequest[i++] = (byte)u;            // CRC-16: младший байт
            rtuRequest[i++] = (byte)(u >> 8);    // CRC16: старший байт

            // сохраняем запрос для диагностики
            _LastRequest = new byte[rtuRequest.Length];
            rtuRequest.CopyTo(_LastRequest, 0);

            // очищаем буфера порта, отправляем запрос
            _ComPort.DiscardInBuffer();
            _ComPort.DiscardOutBuffer();
            // The write honours the token, but the reads below use the blocking SerialPort.Read.
            // Cancellation is therefore seen only between reads, and a read still waits up to
            // ReadTimeout.
            await _ComPort.BaseStream.WriteAsync(rtuRequest, 0, rtuRequest.Length, cancellationToken).ConfigureAwait(false);

            // получаем ответ
            _LastReplyReadTime = 0;
            DateTime dt = DateTime.Now;
            int l = ReplyLength;      // длина ответа (остаток)
            int n = 0;              // указатель в буфере приема
            while (n < ReplyLength)
            {
                // Checked before each read, so a cancel takes effect only after the current read
                // returns.
                cancellationToken.ThrowIfCancellationRequested();

                int ReadCount = 0;
                // читаем из порта
                ReadCount = _ComPort.Read(ReplyPacket, n, l);

                // обновляем переменные
                n += ReadCount;
                l -= ReadCount;
                // The exception reply is detected the same way as in the synchronous path.
                if (n == ModbusConstants.MB_RTU_EXCEPTION_REPLY_LEN)
                {
                    // проверится ли получена ошибка
                    if (ModbusCore.IsRtuException(ReplyPacket, CmdData.Id))
                    {
                        throw new ModbusExceptionException(string.Format("Device return EXCEPTION code #{0}", ReplyPacket[ModbusConstants.MB_RTU_EXCEPTION_CODE_POS]), ReplyPacket[ModbusConstants.MB_RTU_EXCEPTION_CODE_POS]);
                    }
                }
            }
            TimeSpan dif = DateTime.Now - dt;
            _LastReplyReadTime = (int)dif.TotalMilliseconds;

            // сохраняем ответ для диагностики
            _LastReply = new byte[ReplyPacket.Length];
            ReplyPacket.CopyTo(_LastReply, 0);

            // контроль длины и целостности данных
            ModbusCore.CheckRtuReply(ReplyPacket, ReplyLength, _DeviceId, CmdData.Id);

            // парсим ответ
            for (int j = 0; j < CmdData.ReplyLength; j++)
            {
                CmdData.ReplyData[j] = ReplyPacket[j];
            }

        }

        #endregion
    }
}
