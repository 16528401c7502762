/*
 * Checks whether the process runs in the Administrator role. If it does not, it relaunches the
 * same executable with the "runas" verb and the current arguments, then exits the current process.
 */
using System;
using System.Composition;
using System.Diagnostics;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using Iceberg.Localization;
using Iceberg.UserControls.MessageBoxes;
using Iceberg.Utils.Log;

namespace Iceberg.Utils.Processes
{
    [Export(typeof(IElevationProvider))]
    [Shared]
    public class ElevationProvider : IElevationProvider
    {
        private readonly IFileLogger _logger;

        private const int UserCancelledNativeErrorCode = 1223;

        [ImportingConstructor]
        public ElevationProvider(IFileLogger logger)
        {
            _logger = logger;
        }
        
        public void RestartApplicationElevated()
        {
            var isElevated = IsElevated();
            _logger.Info($"Application elevated: {isElevated}");
            // An already elevated process returns here without launching anything.
            if (isElevated) return;

            var startInfo = new ProcessStartInfo
            {
                UseShellExecute = true,
                WorkingDirectory = Environment.CurrentDirectory,
                FileName = Application.ExecutablePath,
                Arguments = string.Join(" ", Environment.GetCommandLineArgs().Skip(1).Select(arg => "\"" + arg + "\"")),
                Verb = "runas"
            };

            _logger.Info("ProcessStartInfo created");
            // The finally block always exits with the Success code, so the non-elevated instance
            // ends even if the launch is cancelled or fails. Only Win32 errors other than the
            // cancel code show an error box first.
            try
            {
                Process.Start(startInfo);
                _logger.Info("Process restarted with elevation");
            }
            catch (System.ComponentModel.Win32Exception e) when (e.NativeErrorCode != UserCancelledNativeErrorCode)
            {
                ErrorBox.Show(e);
            }
            finally
            {
                Environment.Exit((int)ExitCode.Success);
            }
        }

        public bool IsElevated()
        {
            _logger.Info("Getting Windows identity");
            var identity = WindowsIdentity.GetCurrent();
            _logger.Info("Creating Windows principal");
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            _logger.Info("Checking admin role");
            // Under UAC a non-elevated token is filtered, so this returns true only when the
            // process actually runs elevated.
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
