using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace Cognex.InSight.FirmwareUpdate.Internal
{
    /// <summary>
    /// Logs messages to temporary file.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Logger : IDisposable
    {
        /// <summary>
        /// Writes text to the log file. The output is formatted for multiple sensors
        /// processed in parallel or singly.
        /// </summary>
        private StreamWriter mConsolidatedWriter;

        /// <summary>
        /// Creates and opens firmware update log files.
        /// </summary>
        /// <param name="directory">is the pathname of the directory to create/use for logs</param>
        public Logger(string directory)
        {
            // An empty or null directory is rejected before any file system call, so the caller
            // gets an ArgumentException naming the parameter rather than an IO error.
            if (string.IsNullOrEmpty(directory))
            {
                throw new ArgumentException("Log directory is null", "directory");
            }

            // Any path with a dot-suffix counts as a file here, so a directory named "logs.old" is
            // also rejected.
            if (Path.HasExtension(directory))
            {
                throw new ArgumentException("Log directory cannot be a file", "directory");
            }

            string hostname = System.Net.Dns.GetHostName();
            string version = Assembly.GetAssembly(typeof(Logger)).GetName().Version.ToString();

            // Every failure while creating the folder, pruning or opening the file is rethrown as
            // ArgumentException with the original kept as the inner exception.
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // DASM-2888 - Removing old log files 
                CleanupLogDirectory(directory);

                // Open Master log
                string path = Path.Combine(directory, CreateLogFileName(hostname, version));
                // The file name carries a timestamp to the second, so two loggers started in the
                // same second with the same host and version write to the same path, and the
                // second one overwrites the first.
                mConsolidatedWriter = new StreamWriter(path);
                // AutoFlush keeps the master log on disk after each write, so entries survive a
                // crash mid-update.
                mConsolidatedWriter.AutoFlush = true;
            }
            catch (Exception exception)
            {
                // Because this rethrows, mConsolidatedWriter is never null after a successful
                // constructor, and the lock statements in the Log methods rely on that.
                throw new ArgumentException("Unable to create log files", exception);
            }

            // Log the version string first time.
            mConsolidatedWriter.WriteLine(
                "Firmware update started on {0} version {1} at {2}",
                hostname,
                version,
                System.DateTime.Now.ToString("yyyMMdd-hhmmss"));
        }

        /// <summary>
        /// Creates and opens sensor update log file.
        /// </summary>
        /// <param name="directory">is the pathname of the directory to create/use for logs</param>
        /// <param name="hostName">is the sensor's hostname -- used for file name</param>
        /// <param name="macId">is the sensor's mac id -- used for filename</param>
        public Logger(string directory, string hostName, string macId)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                // DASM-2888 - Removing old log files 
                CleanupLogDirectory(directory);

                // Open Host log
                string path = Path.Combine(directory, CreateLogFileName(hostName, macId));
                // AutoFlush keeps each per-sensor log entry on disk after each write, so entries
                // survive a crash mid-update.
                mConsolidatedWriter = new StreamWriter(path);
                mConsolidatedWriter.AutoFlush = true;
            }
            catch (Exception exception)
            {
                // The same wrapping applies here: any IO failure surfaces to the caller as
                // ArgumentException.
                throw new ArgumentException("Unable to create log files", exception);
            }

            // Log the version string first time.
            mConsolidatedWriter.WriteLine(
                "Starting update of {0}/{1} on {2} ", 
                hostName,
                macId,
                System.DateTime.Now.ToString("yyyMMdd-hhmmss"));
        }

        /// <summary>
        /// Finalizes, flushes, and closes any log files.
        /// </summary>
        public void Dispose()
        {
            Disposing(true);
        }

        /// <summary>
        /// Finalizer for this object.
        /// </summary>
        ~Logger()
        {
            Disposing(false);
        }

        /// <summary>
        /// The disposing routine.
        /// </summary>
        /// <param name="disposing">is true if disposing</param>
        protected void Disposing(bool disposing)
        {
            // The writer is only closed on the Dispose path. The finalizer path leaves it alone
            // because a managed object may already be finalized by then.
            if (disposing)
            {
                try
                {
                    if (mConsolidatedWriter != null)
                    {
                        mConsolidatedWriter.Dispose();
                        // Setting the field to null lets Dispose run twice without closing the
                        // writer a second time.
                        mConsolidatedWriter = null;
                    }
                }
                catch (Exception)
                {
                    // Failing to close the log file is not an error that we want
                    // to display the user
                }

                // Once the writer is closed the finalizer has no work left, so it is skipped.
                System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Creates the log file name from the sensor host name and mac id.
        /// </summary>
        /// <param name="name">is the host name.</param>
        /// <param name="macid">is the Mac Id</param>
        /// <returns>The log file name to be used.</returns>
        public static string CreateLogFileName(string name, string macid)
        {
            // Strip all invalid characters in the name
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Only the host name is sanitised. The second part is used as given, so it must
                // already be valid in a file name, for example a MAC with dashes rather than
                // colons.
                name = name.Replace(c, '-');
            }

            // The "yyy" pattern gives the year with at least three digits, and "HH" is a 24-hour
            // clock. For example, 2:05:09 PM on 3 Jan 2024 gives "20240103-140509".
            return string.Format(
            "{0}-{1}-{2}.log",
            name,
            macid,
            System.DateTime.Now.ToString("yyyMMdd-HHmmss"));
        }

        /// <summary>
        /// Logs a message from an internal firmware update.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        /// <param name="arg">is the message to log.</param>
        public void LogFromFirmwareUpdate(SensorModel sensor, string arg)
        {
            // Lock to prevent interlaced writes from multiple threads
            lock (mConsolidatedWriter)
            {
                // Write to consolidated log
                mConsolidatedWriter.Write(arg);
            }
        }

        /// <summary>
        /// Write to the consolidated log file along with the timestamp.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        /// <param name="arg">is the text message</param>
        public void Log(SensorModel sensor, string arg)
        {
            // Lock to prevent interlaced writes from multiple threads
            lock (mConsolidatedWriter)
            {
                // Write the timestamp and sensor hostname before the message
                WriteInfo(sensor);

                // Write to consolidated log
                mConsolidatedWriter.WriteLine(arg);
            }
        }

        /// <summary>
        /// Write to the consolidated log file along with the timestamp.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        /// <param name="format">is the message format</param>
        /// <param name="arg">is the argument list</param>
        public void Log(SensorModel sensor, string format, object arg)
        {
            // Lock to prevent interlaced writes from multiple threads
            lock (mConsolidatedWriter)
            {
                // Write the timestamp and sensor hostname before the message
                WriteInfo(sensor);

                // Write to consolidated log
                mConsolidatedWriter.WriteLine(format, arg);
            }
        }

        /// <summary>
        /// Write to the consolidated log file along with the timestamp.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        /// <param name="format">is the message format</param>
        /// <param name="arg">is the first argument</param>
        /// <param name="arg1">is the second argument</param>
        public void Log(SensorModel sensor, string format, object arg, object arg1)
        {
            // Lock to prevent interlaced writes from multiple threads
            lock (mConsolidatedWriter)
            {
                // Write the timestamp and sensor hostname before the message
                WriteInfo(sensor);

                // Write to consolidated log
                mConsolidatedWriter.WriteLine(format, arg, arg1);
            }
        }

        /// <summary>
        /// Write to the consolidated log file along with the timestamp.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        /// <param name="format">is the message format</param>
        /// <param name="arg">is the first argument</param>
        /// <param name="arg1">is the second argument</param>
        /// <param name="arg2">is the third argument</param>
        public void Log(
            SensorModel sensor,
            string format,
            object arg,
            object arg1,
            object arg2)
        {
            // Lock to prevent interlaced writes from multiple threads
            lock (mConsolidatedWriter)
            {
                // Write the timestamp and sensor hostname before the message
                WriteInfo(sensor);

                // Write to consolidated log
                mConsolidatedWriter.WriteLine(format, arg, arg1, arg2);
            }
        }

        /// <summary>
        /// Write to the consolidated log file along with the timestamp.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        /// <param name="format">is the message format</param>
        /// <param name="arg">is the argument list</param>
        public void Log(SensorModel sensor, string format, params object[] arg)
        {
            // Lock to prevent interlaced writes from multiple threads
            lock (mConsolidatedWriter)
            {
                // Write the timestamp and sensor hostname before the message
                WriteInfo(sensor);

                // Write to consolidated log
                mConsolidatedWriter.WriteLine(format, arg);
            }
        }

        /// <summary>
        /// Write the timestamp and sensor hostname for a specific log message.
        /// </summary>
        /// <param name="sensor">is the sensor being updated.</param>
        private void WriteInfo(SensorModel sensor)
        {
            // A null sensor is allowed and marks system-wide messages. Each line is prefixed as
            // "<local time> System:".
            if (sensor == null)
            {
                // System log don't have hostname
                mConsolidatedWriter.Write(
                    "{0} System:",
                    System.DateTime.Now);

                return;
            }

            mConsolidatedWriter.Write(
                "{0} {1}:",
                System.DateTime.Now,
                sensor.HostName);
        }

        /// <summary>
        /// Delete old log files in the log directory
        /// </summary>        
        /// <param name="dir">is the log directory</param>
        private void CleanupLogDirectory(string dir)
        {
            try
            {
                // Only files directly in this directory with exactly the ".log" extension, and
                // created more than 14 days before now, are selected. Subfolders and other files
                // are left alone.
                var diRest = new DirectoryInfo(dir).GetFiles()
                .Where(f => f.CreationTime <
                    System.DateTime.Now.Subtract(TimeSpan.FromDays(14))
                            && f.Extension == ".log")
                .ToList();


                // Delete all log older than 14 days
                diRest.ForEach(f =>
                {
                    // If one delete fails, the rest of the list is skipped, because the exception
                    // leaves ForEach.
                    f.Delete();
                });
            }
            catch (Exception)
            {
                // Catch any exceptions while performing cleanup, since this really isn't
                // an error condition. Worst case we have some really old log files sitting around.
            }
        }
    }
}
