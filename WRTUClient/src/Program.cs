using System;
using System.Resources;
using System.Windows.Forms;

namespace WRTUClient
{
	static class Program
	{
		/// <summary>
		/// The application's resources (strings such as the software update settings).
		/// </summary>
		public static ResourceManager ResManager { get { return Properties.Resources.ResourceManager; } }

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormMain());
		}
	}
}
