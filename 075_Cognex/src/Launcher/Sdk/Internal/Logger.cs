using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// Writes the launcher's log files: one common log of a factory (all devices, as the services
    /// work on them side by side) and, while an operation runs on a device, a log of that device.
    /// Each line starts with the local time and the device's host name ("System" without a
    /// device). Log files older than 14 days are deleted when a log is opened.
    /// </summary>
    [CLSCompliant(false)]
    public class Logger : IDisposable
    {
        private StreamWriter mWriter;

        /// <summary>Opens the common log in the directory (made if missing).</summary>
        public Logger(string directory)
        {
            if (string.IsNullOrEmpty(directory))
                throw new ArgumentException("Log directory is null", "directory");
            if (Path.HasExtension(directory))
                throw new ArgumentException("Log directory cannot be a file", "directory");
            string hostname = System.Net.Dns.GetHostName();
            string version = typeof(Logger).Assembly.GetName().Version.ToString();
            Open(directory, CreateLogFileName(hostname, version));
            mWriter.WriteLine("Launcher started on {0} version {1} at {2}", hostname, version, DateTime.Now.ToString("yyyyMMdd-HHmmss"));
        }

        /// <summary>Opens the log of one device (named by its host name and MAC address).</summary>
        public Logger(string directory, string hostName, string macId)
        {
            Open(directory, CreateLogFileName(hostName, macId));
            mWriter.WriteLine("Starting operation on {0}/{1} at {2}", hostName, macId, DateTime.Now.ToString("yyyyMMdd-HHmmss"));
        }

        private void Open(string directory, string fileName)
        {
            try
            {
                Directory.CreateDirectory(directory);
                CleanupLogDirectory(directory);
                mWriter = new StreamWriter(Path.Combine(directory, fileName)) { AutoFlush = true };
            }
            catch (Exception exception)
            {
                throw new ArgumentException("Unable to create log files", exception);
            }
        }

        /// <summary>The log file name of a host: the name (made file-safe), the second part and the time.</summary>
        public static string CreateLogFileName(string name, string macid)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '-');
                macid = macid == null ? null : macid.Replace(c, '-');
            }
            return string.Format("{0}-{1}-{2}.log", name, macid, DateTime.Now.ToString("yyyyMMdd-HHmmss"));
        }

        /// <summary>Writes text that a device's firmware update sent, as it is.</summary>
        public void LogFromFirmwareUpdate(DeviceModel device, string text)
        {
            lock (this)
            {
                if (mWriter != null)
                    mWriter.Write(text);
            }
        }

        public void Log(DeviceModel device, string text)
        {
            lock (this)
            {
                if (mWriter == null)
                    return;
                WriteInfo(device);
                mWriter.WriteLine(text);
            }
        }

        public void Log(DeviceModel device, string format, params object[] args)
        {
            Log(device, string.Format(format, args));
        }

        private void WriteInfo(DeviceModel device)
        {
            mWriter.Write("{0} {1}:", DateTime.Now, device == null ? "System" : device.HostName);
        }

        private static void CleanupLogDirectory(string dir)
        {
            try
            {
                DateTime oldest = DateTime.Now.Subtract(TimeSpan.FromDays(14));
                foreach (FileInfo file in new DirectoryInfo(dir).GetFiles("*.log").Where(f => f.CreationTime < oldest))
                    file.Delete();
            }
            catch (Exception)
            {
                // Old logs that cannot be deleted stay; that is no failure of the operation.
            }
        }

        public void Dispose()
        {
            lock (this)
            {
                if (mWriter != null)
                    mWriter.Dispose();
                mWriter = null;
            }
        }
    }
}
