using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace GalroRa.Modbus
{
	/// <summary>
	/// Modbus client interface.
	/// </summary>
	public interface IModbusClient : System.IDisposable
	{
		/// <summary>
		/// Connects to Modbus device.
		/// </summary>
		void Connect();

		/// <summary>
		/// Connects to Modbus device asynchronously.
		/// </summary>
		/// <returns></returns>
		Task ConnectAsync();

		/// <summary>
		/// Disconnects from Modbus device.
		/// </summary>
		void Disconnect();

		/// <summary>
		/// Gets information about connection (Connected or not).
		/// </summary>
		bool Connected { get; }

		/// <summary>
		/// Gets or sets RTU (slave) address.
		/// </summary>
		byte Rtu { get; set; }

		/// <summary>
		/// Gets last request that would sent to Modbus slave.
		/// </summary>
		byte[] LastRequest { get; }

		/// <summary>
		/// Gets last reply that was received from Modbus slave.
		/// </summary>
		byte[] LastReply { get; }

		/// <summary>
		/// Gets last reply read time.
		/// </summary>
		int LastReplyReadTime { get; }

		/// <summary>
		/// Gets last request data length.
		/// </summary>
		int LastRequestLen { get; }

		/// <summary>
		/// Gets last reply length.
		/// </summary>
		int LastReplyLen { get; }

		/// <summary>
		/// Gets or sets connection read timeout value.
		/// </summary>
		int ReadTimeout { get; set; }

		/// <summary>
		/// Reads 16-bit integer register
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <returns></returns>
		int ReadRegister(int RegAddr);

		/// <summary>
		/// Reads 32-bit integer registers
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Format"></param>
		/// <returns></returns>
		float ReadRegister(int RegAddr, FloatValueFormat Format);

		/// <summary>
		/// Reads several 16-bit integer registers
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Count"></param>
		/// <returns></returns>
		List<int> ReadBatchRegisters(int RegStartAddr, int Count);

		/// <summary>
		/// Reads several 32-bit integer registers
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Count"></param>
		/// <param name="Format"></param>
		/// <returns></returns>
		List<float> ReadBatchRegisters(int RegStartAddr, int Count, FloatValueFormat Format);


		/// <summary>
		/// Reads 16-bit integer register asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <returns></returns>
		Task<int> ReadRegisterAsync(int RegAddr);

		/// <summary>
		/// Reads 16-bit integer register asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <returns></returns>
		Task<int> ReadRegisterAsync(int RegAddr, CancellationToken cancellationToken);

		/// <summary>
		/// Reads 32-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Format"></param>
		/// <returns></returns>
		Task<float> ReadRegisterAsync(int RegAddr, FloatValueFormat Format);

		/// <summary>
		/// Reads 32-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Format"></param>
		/// <returns></returns>
		Task<float> ReadRegisterAsync(int RegAddr, FloatValueFormat Format, CancellationToken cancellationToken);

		/// <summary>
		/// Reads several 16-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Count"></param>
		/// <returns></returns>
		Task<List<int>> ReadBatchRegistersAsync(int RegStartAddr, int Count);

		/// <summary>
		/// Reads several 16-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Count"></param>
		/// <returns></returns>
		Task<List<int>> ReadBatchRegistersAsync(int RegStartAddr, int Count, CancellationToken cancellationToken);

		/// <summary>
		/// Reads several 32-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Count"></param>
		/// <param name="Format"></param>
		/// <returns></returns>
		Task<List<float>> ReadBatchRegistersAsync(int RegStartAddr, int Count, FloatValueFormat Format);

		/// <summary>
		/// Reads several 32bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Count"></param>
		/// <param name="Format"></param>
		/// <returns></returns>
		Task<List<float>> ReadBatchRegistersAsync(int RegStartAddr, int Count, FloatValueFormat Format, CancellationToken cancellationToken);


		/// <summary>
		/// Writes 16-bit integer register
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Value"></param>
		void WriteRegister(int RegAddr, int Value);

		/// <summary>
		/// Writes 32-bit integer register
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Value"></param>
		/// <param name="Format"></param>
		void WriteRegister(int RegAddr, float Value, FloatValueFormat Format);

		/// <summary>
		/// Writes several 16-bit integer registers
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Values"></param>
		void WriteBatchRegister(int RegStartAddr, List<int> Values);

		/// <summary>
		/// Writes several 32-bit integer registers
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Values"></param>
		/// <param name="Format"></param>
		void WriteBatchRegister(int RegStartAddr, List<float> Values, FloatValueFormat Format);


		/// <summary>
		/// Writes 16-bit integer register asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Value"></param>
		Task WriteRegisterAsync(int RegAddr, int Value);

		/// <summary>
		/// Writes 16-bit integer register asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Value"></param>
		Task WriteRegisterAsync(int RegAddr, int Value, CancellationToken cancellationToken);

		/// <summary>
		/// Writes 32-bit integer register asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Value"></param>
		/// <param name="Format"></param>
		Task WriteRegisterAsync(int RegAddr, float Value, FloatValueFormat Format);

		/// <summary>
		/// Writes 32-bit integer register asynchronously.
		/// </summary>
		/// <param name="RegAddr"></param>
		/// <param name="Value"></param>
		/// <param name="Format"></param>
		Task WriteRegisterAsync(int RegAddr, float Value, FloatValueFormat Format, CancellationToken cancellationToken);

		/// <summary>
		/// Writes several 16-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Values"></param>
		Task WriteBatchRegisterAsync(int RegStartAddr, List<int> Values);

		/// <summary>
		/// Writes several 16-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Values"></param>
		Task WriteBatchRegisterAsync(int RegStartAddr, List<int> Values, CancellationToken cancellationToken);

		/// <summary>
		/// Writes several 32-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Values"></param>
		/// <param name="Format"></param>
		Task WriteBatchRegisterAsync(int RegStartAddr, List<float> Values, FloatValueFormat Format);

		/// <summary>
		/// Writes several 32-bit integer registers asynchronously.
		/// </summary>
		/// <param name="RegStartAddr"></param>
		/// <param name="Values"></param>
		/// <param name="Format"></param>
		Task WriteBatchRegisterAsync(int RegStartAddr, List<float> Values, FloatValueFormat Format, CancellationToken cancellationToken);


		/// <summary>
		/// Executes manually formed request
		/// </summary>
		/// <param name="RequestData"></param>
		/// <param name="ReplyData"></param>
		void ExecuteCommand(byte[] RequestData, out byte[] ReplyData);
	}
}
