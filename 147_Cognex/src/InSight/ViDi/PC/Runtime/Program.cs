/*
 * Hosts the controller services in a console window. The static constructor sets the working
 * directory, logs the user and elevation, applies the polling interval and creates the shared
 * ControllerServices instance before Main runs. Main exits if another copy is running. Otherwise
 * it reads keys until ESC, then stops and closes the services in a finally block.
 */
using Cognex.InSight.ViDi.PC.Runtime.Properties;
using Cognex.Platform;
using Cognex.SoftwareController.ApplicationBase;
using System;
using System.Diagnostics;
using System.Security.Principal;

namespace Cognex.InSight.ViDi.PC.Runtime
{
    internal class Program
    {
        static readonly ControllerServices _services;

        static Program()
        {
            // Set first so that relative paths resolve against the executable's folder, whatever
            // directory the process was launched from.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Mono has no Windows token owner (WindowsIdentity.Owner throws), so elsewhere the log says not elevated.
            Logging.LogInfo($"Runtime: DIR: {Environment.CurrentDirectory} USER: {Environment.UserDomainName}:{Environment.UserName} ELEVATED: {Environment.OSVersion.Platform == PlatformID.Win32NT && WindowsIdentity.GetCurrent().Owner.IsWellKnown(WellKnownSidType.BuiltinAdministratorsSid)}");

            // Assigned before Instance is first read, so creating the singleton can already see
            // the configured interval. The setting defaults to 10.
            ControllerServices.PollingIntervalInSeconds = Settings.Default.PollingIntervalInSeconds;
            _services = ControllerServices.Instance;
        }

        private static void Main(string[] args)
        {
            Debug.Listeners.Add(new TextWriterTraceListener(Console.Out));
            // The count includes this process, so a value above one means another copy with the
            // same name exists.
            if (Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName).Length > 1)
            {
                // The Runtime is already running.
                Environment.Exit(-1);
            }

            try
            {
                HandleKeys();
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
                // Waits for a key so the error message stays on screen before the services are
                // stopped.
                Console.ReadKey();
            }
            finally
            {
                _services.Stop();
                _services.Close();
            }
        }

        private static void HandleKeys()
        {
            Console.WriteLine("In-Sight ViDi PC started. Press ESC to quit.");
            ConsoleKeyInfo key;
            do
            {
                key = Console.ReadKey();
                switch (key.Key)
                {
                    case ConsoleKey.F1:
                        {
                            Console.WriteLine("Press ESC to quit.");
                        }
                        break;
                    case ConsoleKey.F8:
                        {
                        }
                        break;
                }

            } while (key.Key != ConsoleKey.Escape);
        }
    }
}
