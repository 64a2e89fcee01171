using System.ComponentModel.Design;

namespace WRTUClient.Helpers
{
	/// <summary>
	/// Client STATUS
	/// </summary>
	public enum ClientState
	{
		/// <summary>
		/// Client Unknown state...
		/// </summary>
		Unknown,

		/// <summary>
		/// Client is on Offline mode
		/// </summary>
		Offline,

		/// <summary>
		/// Client is connected
		/// </summary>
		Online,

		/// <summary>
		/// Client is on Firmware update...
		/// </summary>
		FirmwareUpdate
	}
}
