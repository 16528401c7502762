/*
 * Sends commands to a separately running elevated helper process over a local named pipe, starting
 * that process first when none is running. Each public command method packs its arguments into an
 * InSightAdmin data object, serializes it to XML and passes it to SendCommand. SendCommand
 * connects to the pipe, writes one message, waits for the pipe to drain, reads one reply, turns an
 * error reply into an exception and stores the reply data for the Response property. Starting the
 * helper goes through StartIfNeeded and LaunchProcessAsAdmin, which choose between shell elevation
 * with the "runas" verb and a launch under credentials typed into a RunAsDialog. A nested
 * finalizable object held in a static field calls Exit so that the helper is told to quit.
 */
using Cognex.Explorer.Framework.Resources;
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Security;

namespace Cognex.Explorer
{
    public static class InSightAdminHelper
    {
        /// <summary>
        /// Exists only for its finalizer, since a static class cannot have one of its own.
        /// </summary>
        private class InSightAdminHelperDestructor
        {
            /// <summary>
            /// Exit passes start=false, so this never launches the helper just to close it.
            /// </summary>
            ~InSightAdminHelperDestructor()
            {
                Exit();
            }
        }
        /// <summary>
        /// The instance stays reachable as long as this static field is, so its finalizer, and with
        /// it Exit, cannot run earlier than that.
        /// </summary>
        private static InSightAdminHelperDestructor __isahd = new InSightAdminHelperDestructor();

        /// <summary>
        /// A distinct type so callers can tell a missing helper executable apart from the
        /// InvalidOperationException thrown for other start or pipe failures.
        /// </summary>
        public class AdminUtilityNotFoundException : Exception
        {
            public AdminUtilityNotFoundException(string message)
                : base(message)
            {
            }
        }

        /// <summary>
        /// Process.GetProcessesByName expects the name without ".exe"; StartIfNeeded launches this
        /// same name with ".exe" appended.
        /// </summary>
        const string ProcessName = "In-Sight Explorer Admin";

        /// <summary>
        /// Overwritten by each successful SendCommand; left unchanged when a command throws.
        /// </summary>
        private static string mResponse;

        #region DllImport Declarations


        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern bool CloseHandle(IntPtr handle);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool LogonUser(String lpszUsername, String lpszDomain, String lpszPassword, int dwLogonType, int dwLogonProvider, ref IntPtr phToken);
        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool DuplicateToken(IntPtr ExistingTokenHandle, int SECURITY_IMPERSONATION_LEVEL, ref IntPtr DuplicateTokenHandle);

        /// <summary>
        /// Copies the characters one at a time because ProcessStartInfo.Password takes a
        /// SecureString; an empty string gives an empty SecureString.
        /// </summary>
        private static SecureString ToSecureString(String text)
        {
            SecureString ss = new SecureString();

            foreach (char c in text)
            {
                ss.AppendChar(c);
            }

            return ss;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Sends only when at least one process with the helper's name exists; even then the pipe
        /// connect can still time out and throw.
        /// </summary>
        public static void Exit()
        {
            Process[] existing = Process.GetProcessesByName(ProcessName);
            if (existing.Length > 0)
            {
                SendCommand(InSightAdmin.InSightAdminMessageType.Exit, "", false);
            }
        }

        public static void UpdateStartAtWindowsLogon(bool startAtWindowsLogOn)
        {
            InSightAdmin.StartAtWindowsLogonInfo info = new InSightAdmin.StartAtWindowsLogonInfo();
            info.StartAtLogon = startAtWindowsLogOn;
            // The path of the running executable is sent along with the flag.
            info.ApplicationPath = Application.ExecutablePath;

            SendCommand(InSightAdmin.InSightAdminMessageType.UpdateStartAtWindowsLogon, InSightAdmin.InSightAdminData<InSightAdmin.StartAtWindowsLogonInfo>.CreateXML(info));
        }

        public static void SaveSecurityKey(int emulatorId, int emulatorCode)
        {
            InSightAdmin.SecurityKeyInfo info = new InSightAdmin.SecurityKeyInfo();
            info.EmulatorCode = emulatorCode;
            info.EmulatorID = emulatorId;

            SendCommand(InSightAdmin.InSightAdminMessageType.SaveSecurityKey, InSightAdmin.InSightAdminData<InSightAdmin.SecurityKeyInfo>.CreateXML(info));
        }

        /// <summary>
        /// Despite the IPsec name, the command and arguments go out as a generic
        /// ExecuteSystemCommand message.
        /// </summary>
        public static void SendIPsecCommands(string cmd, string[] ipsecArgs)
        {
            InSightAdmin.SystemCommandInfo info = new InSightAdmin.SystemCommandInfo();
            info.Command = cmd;
            info.Args = ipsecArgs;

            SendCommand(InSightAdmin.InSightAdminMessageType.ExecuteSystemCommand, InSightAdmin.InSightAdminData<InSightAdmin.SystemCommandInfo>.CreateXML(info));
        }

        public static void UpdateIPForwardEntryTable(InSightAdmin.IPForwardEntry[] entries)
        {
            // Uses CreateListXML, unlike the other commands, because the payload is an array of
            // entries.
            SendCommand(InSightAdmin.InSightAdminMessageType.UpdateIPForwardTable, InSightAdmin.InSightAdminData<InSightAdmin.IPForwardEntry>.CreateListXML(entries));
        }

        public static void UpdateEmulatorSettingsFile(string directory, string key, string value)
        {
            SendCommand(InSightAdmin.InSightAdminMessageType.UpdateEmulatorSettingsFile, InSightAdmin.InSightAdminData<InSightAdmin.EmulatorSettingsFileInfo>.CreateXML(new InSightAdmin.EmulatorSettingsFileInfo() { Directory = directory, Key = key, Value = value }));
        }

        /// <summary>
        /// Every public command except Exit goes through this overload, so the helper is started
        /// first if necessary.
        /// </summary>
        private static void SendCommand(InSightAdmin.InSightAdminMessageType type, string data)
        {
            SendCommand(type, data, true);
        }

        private static void SendCommand(InSightAdmin.InSightAdminMessageType type, string data, bool start)
        {
            if (start)
            {
                StartIfNeeded();
            }

            // "." means the local machine; the pipe name has to match the helper's server pipe.
            // InOut is needed because the reply is read on the same stream, and disposing it
            // leaves one connection per command.
            using (NamedPipeClientStream namedPipeClientStream = new NamedPipeClientStream(".", "iseAdminPipe", PipeDirection.InOut))
            {
                /* Connect to the pipe or wait until the pipe is available.*/
                Trace.Write("Attempting to connect to pipe.....");
                try
                {
                    // A freshly started helper may not have created its pipe yet. This 1 s try, a
                    // 1 s sleep and a 1.5 s retry allow about 3.5 s in total before the command
                    // fails.
                    namedPipeClientStream.Connect(1000);
                }
                catch (TimeoutException)
                {
                    Thread.Sleep(1000);
                    try
                    {
                        namedPipeClientStream.Connect(1500);
                    }
                    catch (TimeoutException innerEx)
                    {
                        // The message is empty; the timeout is kept as the inner exception.
                        throw new InvalidOperationException("", innerEx);
                    }
                }
                Trace.WriteLine("Connected to pipe.");


                /* Write the message */
                InSightAdmin.InSightAdminMessage.WriteTo(namedPipeClientStream, new InSightAdmin.InSightAdminMessage() { Data = data, Type = type });

                /* Flush the pipe and wait for the message to be processed */
                namedPipeClientStream.Flush();
                // Blocks until the server has read every byte written, so the reply read below
                // belongs to this message.
                namedPipeClientStream.WaitForPipeDrain();

                /* Read the response */
                InSightAdmin.InSightAdminMessage msg = InSightAdmin.InSightAdminMessage.ReadFrom(namedPipeClientStream);

                // A null reply is turned into an exception with no message.
                if (msg == null)
                {
                    throw new InvalidOperationException();
                }
                if (msg.Type == InSightAdmin.InSightAdminMessageType.Error)
                {
                    // An error reply that has no Error object still throws, only without a
                    // message.
                    if (msg.Error != null)
                    {
                        throw new InvalidOperationException(msg.Error.Message);
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }

                mResponse = msg.Data;
            }
        }

        /// <summary>
        /// Null until a command succeeds; after that it holds the Data of the most recent
        /// successful reply.
        /// </summary>
        public static string Response { get { return mResponse; } }

        #endregion
        #region Startup

        private static void StartIfNeeded()
        {
            Process[] existing = Process.GetProcessesByName(ProcessName);
            // Any running process with this name counts as the helper, whoever started it.
            if (existing.Length == 0)
            {
                string startPath = Application.StartupPath;

                Process p = LaunchProcessAsAdmin(System.IO.Path.Combine(startPath, "In-Sight Explorer Admin.exe"));

                // LaunchProcessAsAdmin returns null when the credentials dialog is cancelled;
                // Process.Start can also return null when no new process is created.
                if (p == null)
                {
                    throw new InvalidOperationException("Couldn't create the admin process.");
                }
                // This is checked once, right after start. A helper that exits later surfaces
                // instead as the pipe connect timeout in SendCommand.
                if (p.HasExited)
                {
                    throw new InvalidOperationException("Process exited right away.");
                }
            }
        }

        #endregion

        #region UAC Stuff

        private static bool VistaOrGreater
        {
            get
            {
                var os = Environment.OSVersion;

                // Major version 6 is Windows Vista, the first release with UAC.
                return (os.Platform == PlatformID.Win32NT) && (os.Version.Major >= 6);
            }

        }

        private static bool UACEnabled
        {
            get
            {
                try
                {
                    // A missing EnableLUA value converts to 0 and reads as false. A missing key
                    // makes OpenSubKey return null; the resulting exception is caught and also
                    // gives false.
                    return Convert.ToInt32(Microsoft.Win32.Registry.LocalMachine
                                                                    .OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Policies\System" )
                                                                    .GetValue("EnableLUA")) != 0;
                }
                catch { return false; }
            }

        }

        private static bool IsUserAdministrator()
        {
            return IsUserAdministrator(WindowsIdentity.GetCurrent());
        }

        /// <summary>
        /// Any failure building the principal or checking the role counts as not an administrator.
        /// </summary>
        private static bool IsUserAdministrator(WindowsIdentity id)
        {
            try
            {
                WindowsPrincipal principal = new WindowsPrincipal(id);
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Logs the given account on locally to obtain an identity, used only to test that account
        /// for administrator membership.
        /// </summary>
        private static WindowsIdentity GetWindowsIdentity(string userId, string password, string domainId)
        {
            IntPtr tokenHandle = new IntPtr(0);
            IntPtr dupeTokenHandle = new IntPtr(0);

            // Get handle to token
            tokenHandle = IntPtr.Zero;
            dupeTokenHandle = IntPtr.Zero;

            // Get the user token for the specified user, domain, and password using the
            // unmanaged LogonUser method.
            // The local machine name can be used for the domain name to impersonate a user on this machine.
            bool returnValue = LogonUser(userId, domainId, password,
                2, 0, ref tokenHandle);
            // LogonUser sets the last Win32 error, which becomes the Win32Exception's code and
            // message.
            if (false == returnValue)
            {
                int ret = Marshal.GetLastWin32Error();
                throw new System.ComponentModel.Win32Exception(ret);
            }

            // Use the token handle returned by LogonUser.
            returnValue = DuplicateToken(tokenHandle, 2, ref dupeTokenHandle);
            if (false == returnValue)
            {
                throw new Exception("Error while trying to duplicate token");
            }

            // WindowsIdentity duplicates the token it is given, so both handles can be closed
            // right after.
            WindowsIdentity id = new WindowsIdentity(dupeTokenHandle);
            CloseHandle(tokenHandle);
            CloseHandle(dupeTokenHandle);

            return id;
        }

        private static Process LaunchProcessAsAdmin(string pathToExecutable)
        {
            if (!File.Exists(pathToExecutable))
            {
                throw new AdminUtilityNotFoundException("Admin utility couldn't be found; please make sure it is installed.");
            }
            FileInfo app = new FileInfo(pathToExecutable);

            // The helper receives this shared value as its command-line argument.
            string args = InSightAdmin.InSightAdminMessage.Secret;

            // Only the file name is passed; WorkingDirectory is set to the file's folder before
            // the start.
            ProcessStartInfo psi = new ProcessStartInfo(app.Name, args);
            if (VistaOrGreater)
            {
                // With UAC on, or when the user is already an administrator, Windows handles
                // elevation through the shell's runas verb.
                if (UACEnabled || IsUserAdministrator())
                {
                    // Let the task run elevated.
                    psi.Verb = "runas";
                    psi.UseShellExecute = true;
                }
                else
                {
                    // gotCredentials true means show the dialog again with an error;
                    // isAdminCredentials records whether a usable administrator account was
                    // entered.
                    bool gotCredentials = false;
                    bool isAdminCredentials = false;
                    string error = string.Empty;

                    // Example: wrong password sets the error and loops; valid non-admin account
                    // sets WrongCredentials and loops; valid admin account ends the loop ready to
                    // launch; Cancel ends it with null returned.
                    do
                    {
                        using (RunAsDialog dlg = new RunAsDialog())
                        {
                            dlg.Error = error;
                            if(dlg.ShowDialog() == DialogResult.OK)
                            {
                                try
                                {
                                    using (WindowsIdentity id = GetWindowsIdentity(dlg.Username, dlg.Password, dlg.Domain))
                                    {
                                        // The launch settings are filled in only after the typed
                                        // account passes the administrator check.
                                        if (IsUserAdministrator(id))
                                        {
                                            gotCredentials = false;
                                            isAdminCredentials = true;
                                            // The user specified valid admin credentials, run the app with the credentials.
                                            psi.Domain = dlg.Domain;
                                            psi.LoadUserProfile = true;
                                            psi.Password = ToSecureString(dlg.Password);
                                            psi.UserName = dlg.Username;
                                            // Starting a process under a UserName and Password
                                            // requires UseShellExecute to be false.
                                            psi.UseShellExecute = false;
                                        }
                                        else
                                        {
                                            error = FrameworkStrings.WrongCredentials;
                                            gotCredentials = true;
                                            isAdminCredentials = false;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The exception text is shown in the dialog on the next pass
                                    // and is also traced.
                                    error = string.Format(FrameworkStrings.CouldntDetermineIfAdmin, ex.Message);
                                    Trace.WriteLine(ex.Message);
                                    gotCredentials = true;
                                    isAdminCredentials = false;
                                }
                            }
                            else
                            {
                                gotCredentials = false;
                                isAdminCredentials = false;
                            }
                        }
                    } while (gotCredentials == true);

                    // Returning null makes StartIfNeeded throw "Couldn't create the admin
                    // process."
                    if (!isAdminCredentials)
                    {
                        return null;
                    }
                }
            }
            else
            {
                // Before Vista, a non-administrator is also sent through the runas verb; an
                // administrator starts the helper directly.
                if (!IsUserAdministrator())
                {
                    psi.Verb = "runas";
                    psi.UseShellExecute = true;
                }
            }
            // The folder of the helper executable, with a trailing backslash.
            psi.WorkingDirectory = app.Directory.FullName + @"\";

            return Process.Start(psi);
        }
        #endregion
    }
}
