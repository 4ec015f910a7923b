using System;

namespace Agilent.TMFramework.Connectivity
{
	/// <summary>
	/// The application's log.
	/// </summary>
	public sealed class IoLog
	{
		private IoLog()
		{
		}

		/// <summary>
		/// Writes an error message and its source to standard error.
		/// </summary>
		/// <param name="message">What went wrong.</param>
		/// <param name="source">Where it went wrong.</param>
		public static void Error(String message, String source)
		{
			Console.Error.WriteLine("Error: {0} ({1})", message, source);
		}
	}
}
