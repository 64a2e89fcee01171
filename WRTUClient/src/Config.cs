using System.Drawing;

namespace WRTUClient
{
	/// <summary>
	/// Client-wide display settings.
	/// </summary>
	public static class Config
	{
		/// <summary>
		/// Back colour of a field whose content is valid.
		/// </summary>
		public static readonly Color GoodStateBackColor = Color.PaleGreen;

		/// <summary>
		/// Back colour of a field whose content is not valid.
		/// </summary>
		public static readonly Color BadStateBackColor = Color.LightPink;
	}
}
