/*
 * Writes Info and Error entries by appending to a single log file under the user's Documents
 * folder. It is exported as a shared IFileLogger, so the composition container hands out one
 * instance. The constructor makes sure the folder exists before any write. Each Info or Error call
 * builds a block made of a separator, a UTC timestamp and one tagged line per message, then
 * appends that block in a single write. CreateLogFilename only builds a separate per-run file name
 * and writes nothing.
 */
using System;
using System.Composition;
using System.IO;
using System.Text;
using Iceberg.Installation;
using Iceberg.Model;

namespace Iceberg.Utils.Log
{
    [Export(typeof(IFileLogger))]
    [Shared]
    public class FileLogger : IFileLogger
    {
        private readonly string _filePath;

        public FileLogger()
        {
            _filePath = $"{Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)}\\{InstallerConstants.InstallerLogSubPath}";
            CreateFolderIfNotExists(Path.GetDirectoryName(_filePath));
        }

        public void Error(Exception exception)
        {
            Error(new[] { exception.GetDetails() });
        }

        public void Info(params string[] messages)
        {
            Message("Info", messages);
        }

        public void Error(params string[] messages)
        {
            Message("Error", messages);
        }

        public string CreateLogFilename(string operation, string installerPath)
        {
            // The name is the installer's file name followed by the operation and a local
            // timestamp that uses hyphens instead of colons. For example, installerPath
            // "C:\x\setup.exe" with operation "Install" gives "...\Installer -
            // setup.exe_Install_<timestamp>.log".
            var logFolderRelativePath = Path.Combine(InstallerConstants.InstallerLogSubPathFolder + "\\", $"Installer - {Path.GetFileName(installerPath)}");
            return $"{Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments)}\\{logFolderRelativePath}" +
                   $"_{operation}_{DateTime.Now.ToString($"yyyy-MM-dd HH-mm-ss")}.log";
        }

        public void LogPrerquisiteInstallationError(string productName, string prerequisiteName)
        {
            string logMessage = string.Empty;
            logMessage += $"Failed to install the following prerequisite: {prerequisiteName}" + "\n\n";
            logMessage +=
                $"\nNote: Please ensure that all pending Windows updates have been completed, and your computer has been restarted before attempting to install {productName} again.\n\n";
            logMessage += "Installation is interrupted!";
            
            Error(new[] { logMessage });
        }

        private static void CreateFolderIfNotExists(string directory)
        {
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }
        }

        private void WriteToTextFile(string data)
        {
            // File.AppendText creates the file if it is missing, and the file is reopened and
            // closed for every entry, so no handle is held between writes.
            using (var textFile = File.AppendText(_filePath))
            {
                textFile.WriteLine(data);
            }
        }

        private void Message(string messageType, params string[] messages)
        {
            StringBuilder builder = new StringBuilder();
            // Milliseconds are printed separately because ToLongTimeString does not include them.
            var datetime = DateTime.UtcNow;

            builder.AppendLine($@"___________________________________");
            builder.AppendLine( $@"Date: {datetime.ToShortDateString()} {datetime.ToLongTimeString()} (ms: {datetime.Millisecond})");

            foreach (var message in messages)
            {
                builder.AppendLine($@"[{messageType}] {message}");
            }

            WriteToTextFile($@"{builder.ToString()}");
        }
    }
}
