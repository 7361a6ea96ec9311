using System;

namespace DRAVEVIO.Robotics.Dcl
{
	/// <summary>
	/// Passes on the exceptions that the controls catch.
	/// </summary>
	public class ExceptionHelp
	{
		/// <summary>
		/// Throws a new exception that names the sender's type and the method, with exc inside.
		/// </summary>
		public static void GenerateException(object sender, string method, Exception exc)
		{
			throw new Exception(sender.GetType().FullName + "." + method + ": " + exc.Message, exc);
		}

		/// <summary>
		/// Writes the sender's type, the method and exc to standard error and returns, so the
		/// control goes on working.
		/// </summary>
		public static void HandleException(object sender, string method, Exception exc)
		{
			Console.Error.WriteLine(sender.GetType().FullName + "." + method + ": " + exc);
		}
	}
}
