#region Using directives

using System;
using System.Windows.Forms;
#endregion

namespace ETW_Formations_Extractor
{
	/// <summary>
	/// Class with program entry point.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Program entry point.
		/// </summary>
		[STAThread]
		public static void Main()
		{
			// Both calls must come before any window is created; SetCompatibleTextRenderingDefault
			// throws otherwise.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			AppDomain currentDomain = AppDomain.CurrentDomain;
			// Handlers are attached before Application.Run so exceptions from the first form are
			// caught too. ThreadException covers the UI thread, UnhandledException the others.
			currentDomain.UnhandledException += new UnhandledExceptionEventHandler(TopLevelErrorHandler);
			Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
			Application.Run(new FormationsExtractorForm());
		}

		/// <summary>
		/// The finally block exits even if casting a non-Exception object throws.
		/// </summary>
		private static void TopLevelErrorHandler(object sender, UnhandledExceptionEventArgs args)
		{
			try
			{
				// log error and/or inform the user
				Console.WriteLine("Error Occurred : " + ((Exception)args.ExceptionObject).Message);
			}
			finally
			{
				// perform any shutdown here
				Application.Exit();
			}
		}

		public static void Application_ThreadException(Object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			try
			{
				// log error and/or inform the user
				Console.WriteLine("Error Occurred in Application_ThreadException: " + e.Exception.Message + "\r\n" + e.Exception);
			}
			finally
			{
				// perform any shutdown here
				Application.Exit();
			}
		}

	}
}
