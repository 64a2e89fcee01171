/*
 * Logger states; zero is Unknown, so unset values read Unknown.
 */
namespace GalroRa.WRTUDevice
{
	public enum LoggerState
	{
		Unknown = 0,
		Stopped = 1,
		Started = 2
	}
}
