/*
 * Writes an exception's text to a Debug folder under Options.ISEWriteDirectory, in a file named by
 * the UTC time to the second. Any failure while logging is swallowed.
 */
using System;
using System.IO;
using System.Text;

namespace Cognex.Explorer.Framework
{
	public static class IseExceptions
	{
		public static void LogUnhandledException(Exception exception)
		{
			try
			{
				var errorDirectory = Options.ISEWriteDirectory;

				errorDirectory = Path.Combine(errorDirectory, "Debug");

				Directory.CreateDirectory(errorDirectory);

				var timestamp = DateTime.UtcNow.ToString("yyyy-MM-ddTHH.mm.ss");

				var exceptionFileName = timestamp + ".log";

				var exceptionLogPath = Path.Combine(errorDirectory, exceptionFileName);

				var errorContents = exception.ToString();

				File.WriteAllText(exceptionLogPath, errorContents, Encoding.Default);
			}
			catch (Exception)
			{
			}
		}
	}
}
