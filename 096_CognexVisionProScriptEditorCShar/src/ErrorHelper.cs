/*
 * Saves an exception, with every exception nested inside it, to a log file named by the current
 * time under a fixed temp folder, then shows that path in a message box. ExceptionToString
 * recurses to build the text.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    internal static class ErrorHelper
    {
        private static string ExceptionToString(Exception ex)
        {
            string result = ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine;

            // An aggregate's own InnerException is only its first inner exception, so each entry
            // of InnerExceptions is appended instead to keep all of them.
            if (ex is AggregateException ae)
            {
                foreach (Exception e in ae.InnerExceptions)
                {
                    result += ExceptionToString(e);
                }
            }
            else if (ex.InnerException != null)
            {
                result += ExceptionToString(ex.InnerException);
            }

            return result;
        }

        public static void LogError(Exception exception)
        {
            string logFileFolder = Path.Combine(Path.GetTempPath(), "Cognex.VisionPro.ScriptEditor.CSharp.Program");

            Directory.CreateDirectory(logFileFolder);

            string logFileName = Path.Combine(logFileFolder, DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".log");

            string s = ExceptionToString(exception);

            File.WriteAllText(logFileName, s);

            MessageBox.Show("Unexpected error. See log file " + logFileName);
        }
    }
}
