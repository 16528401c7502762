using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Cognex.Designer.Core;
using Cognex.Designer.Utils;
using NLog;

namespace Cognex.Designer.Implementation
{
    public static class ConversionTool
    {
        private static readonly Regex LogLinePattern;
        private static readonly Logger conversionLog;
        private static readonly Logger systemLog;

        static ConversionTool()
        {
            // A line is a timestamp, one level token, then two spaces before the message. Lines
            // that do not match, including debug lines, are never reported.
            LogLinePattern = new Regex(@"^(?<date>\d+-\d+-\d+ \d+:\d+:\d+\.\d+) (?<level>[^ ]+)  (?<message>.*?)\r?$", RegexOptions.Multiline);
            conversionLog = SystemLog.GetCurrentClassLogger();
            systemLog = SystemLog.GetLogger("SystemLog");
        }

        /// <summary>
        /// Converts a project file to the destination path, using the provided
        /// password to decode the project.
        /// </summary>
        public static void ConvertProjectFile(string sourcePath, string destinationPath, string password)
        {
            // Project conversion is given 120 seconds, longer than the other file kinds.
            ConvertFile("ProjectConverter.exe", sourcePath, destinationPath, password, 120);
        }

        /// <summary>
        /// Converts an FSD recipe file to XML.
        /// </summary>
        public static void ConvertRecipe(string sourcePath, string destinationPath)
        {
            ConvertFile("RECIPE", sourcePath, destinationPath, null, 30);
        }

        /// <summary>
        /// Converts an FSD recipe list file to XML.
        /// </summary>
        public static void ConvertRecipeList(string sourcePath, string destinationPath)
        {
            ConvertFile("RECIPELIST", sourcePath, destinationPath, null, 10);
        }

        /// <summary>
        /// Converts an FSD template file to XML.
        /// </summary>
        public static bool ConvertTemplate(string sourcePath, string destinationPath, bool forceOverwrite)
        {
            // An existing destination is kept unless forceOverwrite is set. A false return means
            // no conversion ran.
            if (!File.Exists(destinationPath) || forceOverwrite)
            {
                ConvertFile(@"CONFIGURATIONTEMPLATE", sourcePath, destinationPath, null, 30);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts the source file to destination path using an executable with 
        /// the arguments passed in to the process.
        /// </summary>
        private static void ConvertFile(string executable, string sourcePath, string destinationPath, string argument, int timeoutInSeconds)
        {
            ProcessStartInfo info = new ProcessStartInfo();
            // Every conversion runs through the same host executable, and the first argument
            // selects the converter or file kind.
            info.FileName = @"ConvTemplate.exe";
            info.CreateNoWindow = true;
            info.UseShellExecute = false;
            info.WindowStyle = ProcessWindowStyle.Hidden;
            info.Arguments = string.Format("{0} {1} {2}", QuoteArgument(executable), QuoteArgument(sourcePath), QuoteArgument(destinationPath));
            info.RedirectStandardOutput = true;
            conversionLog.Debug("Converting file with executable {0} {1} ", info.FileName, info.Arguments);
            // The password is appended after the debug log line, so it never appears in the logged
            // arguments.
            if (argument != null)
            {
                info.Arguments += string.Format(" {0}", QuoteArgument(argument));
            }

            using (Process process = Process.Start(info))
            {
                // Output is read to the end before waiting, so a converter that fills the
                // redirected stdout pipe cannot block while this thread waits for exit. The
                // timeout therefore only starts counting after the stream closes.
                string output = process.StandardOutput.ReadToEnd();
                bool exited = process.WaitForExit(timeoutInSeconds * 1000);

                // When we're starting up a new converter, it will log logs at the debug log level to the file.
                // These logs aren't necessarily needed when debugging issues.
                MatchCollection matches = LogLinePattern.Matches(output);
                StringBuilder builder = null;
                foreach (Match match in matches)
                {
                    string message = match.Groups["message"].Value;
                    string level = match.Groups["level"].Value.ToUpperInvariant();
                    if (level == "ERROR" || level == "FATAL" || level == "WARN")
                    {
                        // Save all error messages
                        if (builder == null)
                        {
                            builder = new StringBuilder("Converter logged errors:");
                        }

                        builder.AppendFormat(Environment.NewLine + "{0}: {1}", level, message);
                    }
                }

                // All warning, error and fatal lines go into one system warning. It is written
                // even when the process then times out or fails.
                if (builder != null)
                {
                    systemLog.Warn(builder.ToString());
                }

                // The process is killed only after the output has been read, so a hang that keeps
                // stdout open still blocks at ReadToEnd.
                if (!exited)
                {
                    process.Kill();
                    throw new Exception(string.Format("The converter failed to complete within {0} seconds.", timeoutInSeconds));
                }

                conversionLog.Debug("Converting completed {0}s after, exit code: {1}", (process.ExitTime - process.StartTime).TotalSeconds, process.ExitCode);

                // A non-zero exit code is fatal even when no error lines were logged.
                if (process.ExitCode != 0)
                {
                    throw new Exception("Conversion returned non-zero exit code: " + process.ExitCode);
                }
            }
        }

        /// <summary>
        /// Quotes a value as a single command line argument, escaping quotes and trailing backslashes.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Null becomes an empty quoted argument, so the positional argument count stays fixed.
            if (value == null)
            {
                return "\"\"";
            }

            StringBuilder builder = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                {
                    // A backslash run before a quote is doubled and one more is added to escape
                    // the quote itself. For example a\" becomes a\\\" inside the quotes.
                    builder.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    builder.Append('\\', backslashes);
                }

                builder.Append(c);
                backslashes = 0;
            }

            // A trailing backslash run is doubled so it does not escape the closing quote. For
            // example C:\dir\ becomes "C:\dir\\".
            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }
    }
}
