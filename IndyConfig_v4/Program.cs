using System;
using System.Windows.Forms;

namespace IndyConfig_v4
{
	internal static class Program
	{
		/// <summary>
		/// Главная точка входа для приложения
		/// </summary>
		[STAThread]
		private static void Main()
		{
			// Both calls must happen before the first form is created.
			// SetCompatibleTextRenderingDefault throws once a window exists.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new IndyConfig());
		}
	}
}
