/*
 * Supplies the Windows CE versions of three platform services: network discovery data, file-system
 * locations and application lifecycle control. CogNamerSupportServiceCE builds the device record
 * once at construction and returns that instance afterwards. EnvironmentServiceCE picks a storage
 * root from the registry or known folders, derives the settings, platform, license and features
 * folders under it, and creates them up front. HardwareServiceCE reads those paths when it wipes
 * settings or relaunches the program. Close and restart go through the presenter handed to
 * SetApplicatonPresenter, so they have no effect until that call has been made.
 */
using System;
using System.Threading;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Platform;
using Cognex.Telvaren.Diagnostics;

using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.CE.Internal
{
    internal sealed class CogNamerSupportServiceCE : ICogNamerSupport
    {
        private readonly CogNamerApi.CogNamerDevice _deviceInfo;

        /// <summary>
        /// Throws ApplicationException when the device record lists no network adapters, so no
        /// instance exists without an adapter.
        /// </summary>
        internal CogNamerSupportServiceCE(int dsspPort)
        {
            _deviceInfo = CEPlatform.CreateDeviceSettings(dsspPort);
            if (_deviceInfo.NetworkInfoList.Count == 0)
            {
                throw new ApplicationException("VisionView can't run: No network adapters");
            }
        }

        /// <summary>
        /// Returns the record built in the constructor; every call yields the same instance.
        /// </summary>
        public CogNamerApi.CogNamerDevice GetDeviceSettings()
        {
            return _deviceInfo;
        }

        #region ICogNamerSupport Members

        bool ICogNamerSupport.WaitForValidIPAddress(int timeout, ManualResetEvent exitEvt)
        {
            // On CE we don't need to wait since we are being launched after ipinit is done.
            return true;
        }

        #endregion
    }
    /// <summary>
    /// All paths are computed once in the constructor and never change afterwards; the setter
    /// methods accept input but store nothing.
    /// </summary>
    internal sealed class EnvironmentServiceCE : IEnvironmentService
    {
        private readonly string _binPath;
        private readonly string _cmdLine;
        private readonly string _rootPath;
        private readonly string _featuresFolder;
        private readonly string _executingAssembly;
        private readonly string _licenseStoragePath;
        private readonly string _platformSettingsPath;
        private readonly string _applicationSettingsPath;

        internal EnvironmentServiceCE(string commandLine)
        {
            _cmdLine = commandLine;
            _executingAssembly = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
            // Normalises the directory to exactly one trailing separator; for example, "Program
            // Files\App" becomes "Program Files\App\". The next step then adds a leading
            // backslash, giving an absolute CE path.
            _binPath = System.IO.Path.GetDirectoryName(_executingAssembly).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
            if(!_binPath.StartsWith("\\"))
            {
                _binPath = "\\" + _binPath;
            }

            // GetFlashLocation reads _binPath as its last fallback, so _binPath has to be assigned
            // before this call.
            _rootPath = System.IO.Path.Combine(GetFlashLocation(), @"Cognex\VisionView");
            _applicationSettingsPath = System.IO.Path.Combine(_rootPath, "Settings");

            _platformSettingsPath = System.IO.Path.Combine(_rootPath, "Platform");
            _featuresFolder = System.IO.Path.Combine(_rootPath, "Features");
            _licenseStoragePath = System.IO.Path.Combine(_rootPath, "License");

            // Each folder is created only if it is missing. A failure is logged and construction
            // continues, so a folder can still be absent when it is used later.
            CreateApplicationDirectory(_applicationSettingsPath);
            CreateApplicationDirectory(_platformSettingsPath);
            CreateApplicationDirectory(_licenseStoragePath);
            CreateApplicationDirectory(_featuresFolder); 
        }

        public string GetCommandLine()
        {
            return _cmdLine;
        }

        public string GetApplicationFileName()
        {
            return _executingAssembly;
        }

        public string GetApplicationPath()
        {
            return _binPath;
        }

        public string GetApplicationSettingsPath()
        {
            return _applicationSettingsPath;
        }

        /// <summary>
        /// Ignores the requested path; the settings path stays fixed.
        /// </summary>
        void IEnvironmentService.SetApplicationSettingsPath(string path)
        {
        }

        public string GetSystemSettingsPath()
        {
            return _platformSettingsPath;
        }

        /// <summary>
        /// Reports success without applying anything.
        /// </summary>
        bool IEnvironmentService.SetSystemSettings(string path)
        {
            return true;
        }

        public string GetLicenseStoragePath()
        {
            return _licenseStoragePath;
        }

        /// <summary>
        /// Probes three registry-named sources in order and returns the first folder that exists
        /// and can be listed, or null when none qualifies.
        /// </summary>
        string IEnvironmentService.GetUSBRootPath()
        {
            string path = null;

            // Registry key HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\USBHDProfile:Folder
            // Add \\Storage Card to this value to come with a full path.
            string usbRoot = "\\" + (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\USBHDProfile", "Folder", "Hard Disk");
            bool found = false;
            // Tries the base folder and then numbered variants; with the default "Hard Disk" these
            // are \Hard Disk, \Hard Disk2 and \Hard Disk3.
            for (int i = 1; i <= 3; ++i)
            {
                path = usbRoot;
                if (i > 1)
                {
                    path += i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                if (System.IO.Directory.Exists(path))
                {
                    found = true;
                    break;
                }
            }

            // The Vista compact flash USB HD driver mounts its volumes on special USBHDProfile1/2 keys
            if (found == false)
            {
                // A missing value makes the concatenation just "\", which the Length > 1 test
                // rejects. The folder must also start with \Storage to be used.
                usbRoot = "\\" + (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\USBHDProfile1", "Folder", "");
                if (usbRoot.Length > 1 &&
                    usbRoot.StartsWith("\\Storage") &&
                    System.IO.Directory.Exists(usbRoot))
                {
                    path = usbRoot;
                    found = true;
                }
                else
                {
                    usbRoot = "\\" + (string)Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\SDMemory", "Folder", "");
                    int MountAsRoot;
                    try
                    {
                        // A null value and a non-integer value (whose cast throws) both count as
                        // 0, which leaves the SD folder eligible.
                        object value = Microsoft.Win32.Registry.GetValue("HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\SDMemory", "MountAsRoot", 0);
                        MountAsRoot = value == null ? 0 : (int)value;
                    }
                    catch
                    {
                        MountAsRoot = 0;
                    }
                    // Microflex BIOS sets MountAsRoot = 1 and actually there is no SD card
                    if (MountAsRoot == 0 &&
                        usbRoot.Length > 1 &&
                        System.IO.Directory.Exists(usbRoot))
                    {
                        path = usbRoot;
                        found = true;
                    }
                }
            }

            // no luck
            if (found == false)
            {
                return null;
            }

            // Listing the files confirms that the folder is actually readable; any exception makes
            // the result null instead of an unusable path.
            try
            {
                System.IO.Directory.GetFiles(path);
            }
            catch (Exception)
            {
                return null;
            }

            return path;
        }

        string IEnvironmentService.GetInternalRootPath()
        {
            return _applicationSettingsPath; // CE doesn't have our ATA
        }

        public string GetInstallAddOnRootPath()
        {
            return _featuresFolder;
        }

        /// <summary>
        /// Returns the first available root: the registry hard-disk folder (given a leading
        /// backslash), then flash, FlashDrive and Application Data, and finally the application
        /// folder. Each of the three fixed folders is checked with a relative Exists but returned
        /// as an absolute path.
        /// </summary>
        private string GetFlashLocation()
        {
            string hdFolder = GetHardDiskFolder();
            if (string.IsNullOrEmpty(hdFolder) == false &&
                System.IO.Directory.Exists(hdFolder))
            {
                if (hdFolder.StartsWith("\\") == false)
                    hdFolder = "\\" + hdFolder;

                return hdFolder;
            }

            if (System.IO.Directory.Exists("flash"))
            {
                return "\\flash";
            }

            if (System.IO.Directory.Exists("FlashDrive"))
            {
                return "\\FlashDrive";
            }

            if (System.IO.Directory.Exists("Application Data"))
            {
                return "\\Application Data";
            }

            return _binPath; // should never get here
        }

        private static string GetHardDiskFolder()
        {
            const string hdFolderKey = "Folder";

            const string usbKey = @"HKEY_LOCAL_MACHINE\System\StorageManager\Profiles\HDProfile";

            // Registry.GetValue returns null when the key is absent and returns the default ""
            // when only the value is missing, so both cases end as an empty string.
            object value = Microsoft.Win32.Registry.GetValue(usbKey, hdFolderKey, "");
            if (value != null)
            {
                return (string)value;
            }

            return "";
        }

        private static void CreateApplicationDirectory(string path)
        {
            try
            {
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }
            }
            catch (Exception ex)
            {
                // Logging instead of throwing keeps one failed folder from stopping the others
                // from being created.
                TelvarenTrace.LogCriticalException("Failed to create " + path, ex);
            }
        }
    }
    /// <summary>
    /// Lifecycle actions are marshalled onto the UI thread and act through the stored presenter.
    /// </summary>
    internal sealed class HardwareServiceCE : IHardwareService
    {
        private readonly CogPlatform _cogPlatform;
        private readonly IMainUIThread _mainUIThread;
        private readonly EnvironmentServiceCE _environmentService;

        private TelvarenVVSystemPresenter _applicationPresenter;

        internal HardwareServiceCE(CogPlatform cogPlatform, IMainUIThread mainUIThread, EnvironmentServiceCE environmentService)
        {
            _cogPlatform = cogPlatform;
            _mainUIThread = mainUIThread;
            _environmentService = environmentService;
        }

        bool IHardwareService.IsCognexHardware()
        {
            return false;
        }

        /// <summary>
        /// Restarts only the application, with saving on close turned off.
        /// </summary>
        void IHardwareService.RestartPlatform()
        {
            RestartApplication(true);
        }

        bool IHardwareService.SupportsRemovableMedia()
        {
            return true;
        }

        void IHardwareService.ApplicationClose()
        {
            OnCloseApplication();
        }

        #region ITelvarenApplicationInterface Members

        public void RestartApplication()
        {
            RestartApplication(false);
        }

        /// <summary>
        /// Delegates to whichever ITelvarenApplicationPresenter the service locator returns, not to
        /// the stored _applicationPresenter.
        /// </summary>
        public void FlashDevice(int cycles, int cycleTime)
        {            
            TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>().FlashDevice(cycles, cycleTime);
        }
        #endregion

        public void ResetPowerState()
        {
            // Not valid on CE
        }

        /// <summary>
        /// Order matters: the settings folders are emptied and the platform settings reset first.
        /// The restart then closes the form with NoSaveOnClose set to true.
        /// </summary>
        public void ResetToFactoryDefaults()
        {
            ClearSettingsFolder();
            _cogPlatform.ResetSettings();

            RestartApplication(true);
        }

        /// <summary>
        /// This method is called once when the _applicationPresenter is first created. It is used
        /// to bind to the application presenter for control or events.
        /// </summary>
        internal void SetApplicatonPresenter(TelvarenVVSystemPresenter applicationPresenter)
        {
            _applicationPresenter = applicationPresenter;
        }

        private void RestartApplication(bool doNotSave)
        {
            // Without a captured UI synchronization context the restart is skipped silently.
            if (_mainUIThread.SyncContext == null)
            {
                return;
            }

            // Send blocks the caller until the restart has run on the UI thread, where WinForms
            // requires the form to be closed.
            _mainUIThread.SyncContext.Send(delegate
            {
                DoRestartApplication(doNotSave);
            }, null);
        }

        private void OnCloseApplication()
        {
            // Does nothing while BicsRunning is true or before a presenter has been set.
            if (_applicationPresenter == null || _applicationPresenter.BicsRunning)
            {
                return;
            }

            _applicationPresenter.MainForm.Close();
        }

        private void ClearSettingsFolder()
        {

            string platformSettings = _environmentService.GetSystemSettingsPath();
            string appSettingsFolder = _environmentService.GetApplicationSettingsPath();

            // Makes up to three attempts. Any exception aborts the current pass, is traced, and
            // the whole pass starts again; a pass with no errors breaks out. After three failures
            // some entries may remain, and nothing is thrown to the caller.
            for (int i = 0 ;i<3;i++)
            {
                try
                {
                    foreach (string file in System.IO.Directory.GetFiles(platformSettings))
                    {
                        // Read-only entries are made writable first, because File.Delete and
                        // Directory.Delete throw on read-only items.
                        APIUtils.EnsureFileIsWritable(file);
                        System.IO.File.Delete(file);
                    }
                    foreach (string dir in System.IO.Directory.GetDirectories(platformSettings))
                    {
                        APIUtils.EnsureDirectoryIsWritable(dir);
                        System.IO.Directory.Delete(dir, true);
                    }
                    foreach (string file in System.IO.Directory.GetFiles(appSettingsFolder))
                    {
                        APIUtils.EnsureFileIsWritable(file);
                        System.IO.File.Delete(file);
                    }
                    foreach (string dir in System.IO.Directory.GetDirectories(appSettingsFolder))
                    {
                        APIUtils.EnsureDirectoryIsWritable(dir);
                        System.IO.Directory.Delete(dir, true);
                    }
                    break;
                }
                catch (Exception ex)
                {
                    TelvarenTrace.TraceError(ex.ToString());
                }
            }
        }

        private void DoRestartApplication(bool doNotSave)
        {
            if (_applicationPresenter == null || _applicationPresenter.BicsRunning)
            {
                return;
            }

            // The flag is set before Close so that the close handling sees it.
            _applicationPresenter.NoSaveOnClose = doNotSave;
            _applicationPresenter.MainForm.Close();

            // Restart the application
            try
            {
                // The launcher and the main executable are both expected in the application
                // folder.
                string launcherPath = System.IO.Path.Combine(_environmentService.GetApplicationPath(), "CogProgLauncher.exe");
                string visionviewPath = System.IO.Path.Combine(_environmentService.GetApplicationPath(), "VisionView.exe");
                string cmdLine = _environmentService.GetCommandLine();

                string args;
                // The whole original command line is passed as one quoted argument after the
                // quoted executable path. For example, cmdLine "-windowed -nosplash" gives two
                // arguments: the executable path and "-windowed -nosplash".
                if (cmdLine.Length > 0)
                {
                    args = string.Format("\"{0}\" \"{1}\"", visionviewPath, cmdLine);
                }
                else
                {
                    args = string.Format("\"{0}\"", visionviewPath);
                }

                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(launcherPath, args);
                System.Diagnostics.Process.Start(psi);
            }
            catch (Exception ex)
            {
                // A failed launch is only logged; by this point the form has already been closed.
                TelvarenTrace.LogCriticalException("DoRestartApplication", ex);
            }
        }
    }
}
