using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Threading;
using System.Text;
using System.Drawing;
using System.Resources;

namespace PELRIVO
{
    /// <summary>
    /// Static wrapper that runs the command-line licensing tool with one shared ProcessStartInfo.
    /// Every call sets Arguments and runs the tool inside a lock on processInfo, so two calls never
    /// overwrite each other's arguments.
    /// </summary>
    internal static class clcExe
    {
        private static ProcessStartInfo processInfo;
        private static bool loggingEnabled;
        private static Image mInstallImage = null;
        private static Image mUninstallImage = null;
        private static Image mConfigImage = null;
        private static Image mHomeImage = null;
        private static Image mEmergencyImage = null;
        private static Image mRepairImage = null;
        private static Image mProcessImage = null;
        private static Image mBackupImage = null;
        public static MethodInvoker RefreshListDel;

        /// <summary>
        /// Runs once on first use. The tool path is relative to the application folder, and failing
        /// to register the event source only turns logging off, so startup still succeeds.
        /// </summary>
        static clcExe()
        {
            string toolPath = Properties.Settings.Default.CommandToolPath;

            processInfo = new ProcessStartInfo(Application.StartupPath + "\\" + toolPath);
            // Output is redirected and no shell is used, because redirecting standard streams
            // requires UseShellExecute to be false.
            processInfo.CreateNoWindow = true;
            processInfo.RedirectStandardError = true;
            processInfo.RedirectStandardOutput = true;
            processInfo.UseShellExecute = false;

            try
            {
                // Create a new source of events in the application log 
                // If there is a name clash with an event source in SECURITY, the application will throw an exception
                // This means that the user who installs CLC must have Administrator privileges so that they can update the stuff in SECURITY
                
                // cr62825
                if (!EventLog.SourceExists("CognexSoftwareLicenseCenter"))
                {
                    EventLog.CreateEventSource("CognexSoftwareLicenseCenter", "PELRIVOLog");
                }

                // Logging is enabled only when the source exists or was just created. Any failure,
                // such as missing rights, leaves loggingEnabled false and LogInternalError writes
                // nothing.
                loggingEnabled = true;
            }
            catch
            {
                loggingEnabled = false;
            }
        }
     
        /*
         * Public shared functions used by the GUI:
         */ 


        /*
         * Calls activate for the given ActivationID and returns a clcXMLResult.
         */
        public static clcXMLResult ActivateLicense(string ActivationId)
        {
            // An empty request file means the online path, with server arguments taken from
            // GetServerArgs.
            return ActivateLicense(ActivationId, "");
        }

        /*
         * Calls activate for the given ActivationID and returns a clcXMLResult.
         */
        public static clcXMLResult ActivateLicense(string ActivationId, string RequestFile)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                if (String.IsNullOrEmpty(RequestFile))
                {
                    // GetServerArgs may throw for a malformed ID when auto-detect is on, and that
                    // happens before any process is started.
                    processInfo.Arguments = "--xml --activate " + QuoteArgument(ActivationId) + " " + GetServerArgs(ActivationId);
                }
                else
                {
                    processInfo.Arguments = "--xml --activate " + QuoteArgument(ActivationId) + " --requestfile " + QuoteArgument(RequestFile);
                }
                RunCSLCwithForm(result);
                // This reads processInfo.Arguments before the lock is released, so the logged
                // arguments belong to this call.
                ThrowIfError(result, processInfo.Arguments);
            }
            return result;
        }

        /*
         * Calls transfer for the given clcLicense and returns a clcXMLResult.
         */
        public static clcXMLResult TransferLicense(clcLicense License)
        {
            return TransferLicense(License, "");
        }
        /*
         * Calls transfer for the given clcLicense and returns a clcXMLResult.
         */
        public static clcXMLResult TransferLicense(clcLicense License, string RequestFile)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo){ 
                if (String.IsNullOrEmpty(RequestFile))
                {
                    // FulfillmentID is passed unquoted, so it must not contain spaces. The server
                    // is chosen from the license's ActivationId, not from the fulfillment ID.
                    processInfo.Arguments = "--xml --transfer " + License.FulfillmentID + " " + GetServerArgs(License.ActivationId);
                }
                else
                {
                    processInfo.Arguments = "--xml --transfer " + License.FulfillmentID + " --requestfile " + QuoteArgument(RequestFile);
                }
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result;
        }


        /*
         * Calls repair for the given clcLicense and returns a clcXMLResult.
         */
        public static clcXMLResult RepairLicense(clcLicense License)
        {
            return RepairLicense(License, "");
        }

        /*
         * Calls repair for the given clcLicense and returns a clcXMLResult.
         */
        public static clcXMLResult RepairLicense(clcLicense License, string RequestFile)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                if (String.IsNullOrEmpty(RequestFile))
                {
                    processInfo.Arguments = "--xml --repair " + License.FulfillmentID + " " + GetServerArgs(License.ActivationId);
                }
                else
                {
                    processInfo.Arguments = "--xml --repair " + License.FulfillmentID + " --requestfile " + QuoteArgument(RequestFile);
                }
 
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result;
        }
        
        /*
         * Calls print for all known feature bits and returns a clcPrintResult.
         */
        public static clcPrintResult Print(bool xml)
        {
            clcPrintResult result = new clcPrintResult();
            lock (processInfo)
            {
                // With xml false the argument string ends in a trailing space, which is harmless
                // here. Only the XML form can be parsed by clcPrintResult.
                processInfo.Arguments = "--print " + (xml ? "--xml" : "");

                // Print runs the tool on a worker thread without a progress form and blocks with
                // Join. The UI thread stays blocked until the tool exits.
                ParameterizedThreadStart ts = new ParameterizedThreadStart(RunPELRIVO);
                Thread t = new Thread(ts);
                Cursor.Current = Cursors.WaitCursor;
                t.Start(result);
                t.Join();
                Cursor.Current = Cursors.Default;
                // ThrowIfError takes a clcXMLResult, and clcPrintResult derives from it.
                ThrowIfError(result, processInfo.Arguments);
            }
            return result;
        }

        /**
         * Runs the PELRIVO and gets the output, sets it into the result
         */
        private static void RunPELRIVO(object result)
        {
            // This is called both directly and as a thread start, so the result arrives as object
            // and must be a clcResult.
            clcResult r = (clcResult)result;

            // Start the process and wait for it to finish            
            using (Process p = Process.Start(processInfo))
            {
            // Standard error is drained in the background so the child cannot block on it.
            p.BeginErrorReadLine();

            // Put the StdOut in a string            
            StreamReader sr = p.StandardOutput;

            StringBuilder sb = new StringBuilder();

            // The do/while reads once before checking EndOfStream. When the output is empty,
            // Read returns -1 and nothing is appended.
            do
            {
                // Got to read a char at a time!
                int c = sr.Read();
                if (c != -1)
                {
                    sb.Append((char)c);
                }
            } while (!sr.EndOfStream);

            // WaitForExit is called after stdout is fully drained, so the child cannot block on a
            // full pipe.
            p.WaitForExit();
            r.StdOut = sb.ToString();
            r.ExitCode = p.ExitCode;
            }
        }

        /**
         * Runs the PELRIVO with progress GUI
         */
        private static void RunCSLCwithForm(object result)
        {
            Cursor.Current = Cursors.WaitCursor;
            clcResult r = (clcResult)result;
            // The progress form receives the shared processInfo and the result, and is expected to
            // run the process and fill the result. ShowDialog blocks until it closes, and this
            // still runs inside the caller's lock.
            ProgressForm container = new ProgressForm(processInfo, r);
            container.ShowDialog();
            container.Dispose();
            Cursor.Current = Cursors.Default;
        }

        /*
         * Wraps a value in quotes so that it is passed as a single command line argument
         */
        private static string QuoteArgument(string value)
        {
            // Embedded quotes are removed, and trailing backslashes are doubled so they do not
            // escape the closing quote. For example, C:\dir\ becomes "C:\dir\\", and null becomes
            // "".
            string cleaned = (value ?? "").Replace("\"", "");
            int trailing = cleaned.Length - cleaned.TrimEnd('\\').Length;
            return "\"" + cleaned + new string('\\', trailing) + "\"";
        }


        /*
         * Creates a message box for the given error string
         */
        public static void ShowError(string error)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Properties.Resources.PELRIVOError);
            sb.AppendLine();
            sb.AppendLine(error);

            // passing the active form to the message box cr 62935
            MessageBox.Show(Form.ActiveForm, sb.ToString(), Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /*
         * Returns a string displaying the exception message and all inner exception messages
         */
        public static string CompileUnknownErrorMessage(Exception ex)
        {
            // The resource text is followed directly by the first message with no separator. Each
            // message, from the outermost to the innermost inner exception, is then appended on
            // its own line.
            StringBuilder msg = new StringBuilder(Properties.Resources.PELRIVO_UNKNOWN_ERROR);
            Exception cur = ex;
            while (cur != null)
            {
                msg.AppendLine(cur.Message);
                cur = cur.InnerException;
            }
            return msg.ToString();
        }


        /*
         * call backup 
         */
        public static clcXMLResult Backup(string FileName)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --backup " + QuoteArgument(FileName);
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result;
        }

        /*
         * call restore 
         */ 
        public static clcXMLResult Restore(string FileName)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --restore " + QuoteArgument(FileName);
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result; 
        }

        /*
         * call process 
         */ 
        public static clcXMLResult ProcessTransactionFile(string FileName)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --process " + QuoteArgument(FileName);
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result; 
        }
        /*
         * call emergency remainning
         */
        public static clcEmergencyRemainingResult EmergencyRemaining()
        {
            clcEmergencyRemainingResult result = new clcEmergencyRemainingResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --emergency remaining";
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result; ;
        }
        /// <summary>
        /// This overload points the emergency command at a directory through --edir. The overload
        /// with no arguments uses the tool's default.
        /// </summary>
        public static clcEmergencyRemainingResult EmergencyRemaining(string DirectoryName)
        {
            clcEmergencyRemainingResult result = new clcEmergencyRemainingResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --emergency remaining --edir " + QuoteArgument(DirectoryName);
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result; 
        }
        /*
         * call emergency install
         */
        public static clcXMLResult EmergencyInstall()
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --emergency install";
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result; 
        }
        public static clcXMLResult EmergencyInstall(string DirectoryName)
        {
            clcXMLResult result = new clcXMLResult();
            lock (processInfo)
            {
                processInfo.Arguments = "--xml --emergency install --edir " + QuoteArgument(DirectoryName);
                RunCSLCwithForm(result);
                ThrowIfError(result, processInfo.Arguments);
            }
            return result; 
        }
        /*
         * Getters for the images
         */
        public static Image InstallImage
        {
            get
            {
                // Each image is loaded once. A PNG in the configured icon folder overrides the
                // embedded resource, and any load failure falls back to the resource.
                // Image.FromFile keeps the file locked while the image is alive.
                if (mInstallImage == null)
                {
                    try
                    {
                        mInstallImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "InstallImage.png");
                    }
                    catch
                    {
                        mInstallImage = Properties.Resources.InstallImage;
                    }
                }
                return mInstallImage;
                
            }
        }

        public static Image UninstallImage
        {
            get
            {
                if (mUninstallImage == null)
                {
                    try
                    {
                        mUninstallImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "UninstallImage.png");
                    }
                    catch
                    {
                        mUninstallImage = Properties.Resources.UninstallImage;
                    }
                }
                return mUninstallImage;
            }
        }

        public static Image ConfigImage
        {
            get
            {
                if (mConfigImage == null)
                {
                    try
                    {
                        mConfigImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "ConfigImage.png");
                    }
                    catch
                    {
                        mConfigImage = Properties.Resources.ConfigImage;
                    }
                }
                return mConfigImage;
            }
        }

        public static Image HomeImage
        {
            get
            {
                if (mHomeImage == null)
                {
                    try
                    {
                        mHomeImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "HomeImage.png");
                    }
                    catch
                    {
                        mHomeImage = Properties.Resources.HomeImage;
                    }
                }
                return mHomeImage;
            }
        }

        public static Image EmergencyImage
        {
            get
            {
                if (mEmergencyImage == null)
                {
                    try
                    {
                        mEmergencyImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "EmergencyImage.png");
                    }
                    catch
                    {
                        mEmergencyImage = Properties.Resources.EmergencyImage;
                    }
                }
                return mEmergencyImage;
            }
        }

        public static Image RepairImage
        {
            get
            {
                if (mRepairImage == null)
                {
                    try
                    {
                        mRepairImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "RepairImage.png");
                    }
                    catch
                    {
                        mRepairImage = Properties.Resources.RepairImage;
                    }
                }
                return mRepairImage;
            }
        }

        public static Image ProcessImage
        {
            get
            {
                if (mProcessImage == null)
                {
                    try
                    {
                        mProcessImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "ProcessImage.png");
                    }
                    catch
                    {
                        mProcessImage = Properties.Resources.ProcessImage;
                    }
                }
                return mProcessImage;
            }
        }

        public static Image BackupImage
        {
            get
            {
                if (mBackupImage == null)
                {
                    try
                    {
                        mBackupImage = Image.FromFile(Application.StartupPath + "\\" + Properties.Settings.Default.IconPath + "BackupImage.png");
                    }
                    catch
                    {
                        mBackupImage = Properties.Resources.BackupImage;
                    }
                }
                return mBackupImage;
            }
        }

      
        /// <summary>
        /// No-op when no list has registered a refresh delegate.
        /// </summary>
        public static void RefreshList()
        {
            if (RefreshListDel != null)
            {
                RefreshListDel.Invoke();
            }
        }



        /*
         * Tests whether the clcXMLResult contains an error. If it does, it will throw a
         * clcException, with the error message. It will also log the incident in the
         * application's event log in Windows.
         */
        private static void ThrowIfError(clcXMLResult result, string cogslcArguments)
        {
            // A timeout or any non-zero exit code counts as an error. The full context is logged,
            // but only the error text goes into the thrown exception shown to the user.
            if (result.OverallErrorCode != clcErrorCodeConstants.PELRIVO_NO_ERROR)
            {
                // This can return null when a non-zero exit produced no error element, and then
                // error.ToString() throws NullReferenceException.
                clcError error = result.GetCLCError();
                StringBuilder stringify = new StringBuilder();
                stringify.AppendLine("cogslc.exe returned the error:");
                stringify.AppendLine(error.ToString());
                stringify.AppendLine("when called with: " + cogslcArguments);
                stringify.AppendLine();
                stringify.AppendLine(error.GetArgDetails());

                LogInternalError(stringify.ToString());
                throw new clcException(error.ToString());
            }
        }

        /*
         * Logs the error to the application's event log in Windows.
         */
        public static void LogInternalError(string error)
        {
            if (loggingEnabled == true)
            {
                // The source argument is the log name, not the source created in the static
                // constructor.
                EventLog.WriteEntry("PELRIVOLog", error);
            }
        }

        /*
         * Retrieves the Online setting from the local config
         */
        public static bool Online
        {
            get
            {
                return global::PELRIVO.Properties.Settings.Default.Online;
            }
        }

        /*
         * Gets the server arguments
         */
        public static string GetServerArgs(string activationID)
        {
            // Offline mode always returns "", so the tool falls back to its own default server.
            if (Properties.Settings.Default.Online)
            {
                string arguments = "";

                if (!Properties.Settings.Default.AutoDetectServer)
                {
                    arguments = "--server " + Properties.Settings.Default.Server;
                }
                else
                {
                    // Auto-detect needs an ID with exactly five dash-separated parts. The first
                    // part selects the server from PrefixServerMap, whose entries have the form
                    // "prefix server".
                    string[] IDParts = activationID.Split('-');
                    if (IDParts.Length != 5)
                    {
                        clcError error = new clcError(clcErrorCodeConstants.PELRIVO_MALFORMED_ACTIVATION_ERROR, new clcErrorArg(activationID));

                        throw new clcException(error.ToString());
                    }

                    string prefix = IDParts[0];

                    // When several entries match, the last one wins. With no match the result is
                    // "", and the tool uses its default.
                    foreach (string map in Properties.Settings.Default.PrefixServerMap)
                    {
                        string[] PrefixAndServer = map.Split(' ');
                        // A map entry with no space has only one part, so PrefixAndServer[1] would
                        // throw when its prefix matches.
                        if (prefix == PrefixAndServer[0])
                        {
                            arguments = "--server " + PrefixAndServer[1];
                        }
                    }
                }
                return arguments;
            }
            else
            {
                // CR38237 : No change to call for online -- Since the offline version does not work to download a valid license, we're taking this route until offline works.
                return "";
            }
        }
    }
}
