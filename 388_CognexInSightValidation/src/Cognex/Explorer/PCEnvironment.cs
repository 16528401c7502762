/*
 * Supplies the environment service on a PC: the constructor registers the instance with the
 * Telvaren platform as its IEnvironmentService and seeds the application settings path from
 * Options.ISEWriteDirectory. The two settings paths are the only state; each setter stores the
 * path and creates its directory if needed. The system settings path has no default, so its getter
 * throws until SetSystemSettings has been called. The other lookups read the process, the drive
 * list or the entry assembly on each call.
 */
using System;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    public class PCEnvironment : IEnvironmentService
    {
        private string _applicationPath;
        private string _systemPath;

        public PCEnvironment()
        {
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(IEnvironmentService), this);
            this._applicationPath = Options.ISEWriteDirectory;
        }

        string IEnvironmentService.GetCommandLine()
        {
            return Environment.CommandLine;
        }

        string IEnvironmentService.GetApplicationFileName()
        {
            return Path.GetFileName(Application.ExecutablePath);
        }

        string IEnvironmentService.GetApplicationPath()
        {
            // This is the process working directory, not the executable's folder, so it follows
            // any change of the current directory.
            return Environment.CurrentDirectory;
        }

        string IEnvironmentService.GetApplicationSettingsPath()
        {
            return _applicationPath;
        }

        void IEnvironmentService.SetApplicationSettingsPath(string path)
        {
            // The field is updated before the directory check, so if CreateDirectory throws on a
            // bad path the new path is still kept; CreateDirectory also creates any missing parent
            // folders.
            _applicationPath= path;
            if (!System.IO.Directory.Exists(_applicationPath))
            {
                Directory.CreateDirectory(_applicationPath);
            }
        }

        string IEnvironmentService.GetSystemSettingsPath()
        {
            // A null or empty path counts as unset, so passing "" to SetSystemSettings still
            // leaves this getter throwing.
            if (!String.IsNullOrEmpty(this._systemPath))
            {
                return this._systemPath;
            }

            throw new NotSupportedException();
        }

        bool IEnvironmentService.SetSystemSettings(string path)
        {
                _systemPath = path;
                // Only the system path is stored here; its directory is created if missing, and
                // the method always returns true.
                if (!System.IO.Directory.Exists(_systemPath))
                {
                    Directory.CreateDirectory(_systemPath);
                }
            return true;
        }

        string IEnvironmentService.GetUSBRootPath()
        {
            string path = null;
            DriveInfo[] drives = DriveInfo.GetDrives();

            DriveInfo removableDrive = null;

            // Only the first ready removable drive in enumeration order is used; a removable drive
            // without media is not ready and is skipped.
            foreach (DriveInfo di in drives)
            {
                if (di.DriveType == DriveType.Removable && di.IsReady)
                {
                    removableDrive = di;
                    break;
                }
            }

            if (removableDrive != null)
            {
                // RootDirectory gives the drive root, such as "E:\".
                path = removableDrive.RootDirectory.ToString();
            }
            else
            {
                return null;
            }

            return path;
        }

        string IEnvironmentService.GetInternalRootPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        string IEnvironmentService.GetLicenseStoragePath()
        {
            // Licence keys are kept machine-wide, beside the internal root (common application data).
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Cognex\License");
        }

        string IEnvironmentService.GetInstallAddOnRootPath()
        {
            // Path.GetDirectoryName is applied to the code base URI, and when the result starts
            // with the "file:\" prefix that prefix is cut off, so "file:\C:\App" becomes "C:\App"
            // and the method returns "C:\App\Features".
            string startppath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().GetName().CodeBase);
            if (startppath.StartsWith("file:\\", StringComparison.InvariantCultureIgnoreCase))
                startppath = startppath.Substring("file:\\".Length);
            return System.IO.Path.Combine(startppath, "Features");
        }
    }
}
