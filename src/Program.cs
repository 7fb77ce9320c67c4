using System;
using System.Windows.Forms;

namespace CustomerManager
{
	/// <summary>
	/// The program's start.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new mainForm());
		}

		/// <summary>
		/// Starts a new instance of the program and closes this one.
		/// </summary>
		public static void RestartApplication()
		{
			Application.Restart();
		}
	}
}
