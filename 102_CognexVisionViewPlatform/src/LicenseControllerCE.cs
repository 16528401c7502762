/*
 * Manages licensing for an embedded device and runs a timed demo session. The constructor makes
 * sure the license folder exists. It then configures LicenseApi with that folder, the device id,
 * the executing assembly's version and the rtc flag, and registers itself as the platform's
 * ILicensedApplicationService. A configuration failure is logged and kept in _failure rather than
 * thrown. A demo session is a one-second WinForms timer that counts down 45 minutes, raises
 * OnDemoSessionTimeChanged on every tick and exits the application once the time runs out.
 * Activate raises OnLicenseStateChanged only when key validation returns no error text.
 */
using Cognex.Telvaren;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.UserInterface;
using Cognex.VisionView.Platform.Properties;
using Cognex.VisionView.Platform.Services;
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ITelvarenApplicationPresenter = Cognex.VisionView.Platform.ITelvarenApplicationPresenter;
using TelvarenPlatformServices = Cognex.Telvaren.ComponentModel.TelvarenPlatformServices;
using ILicensedApplicationService = Cognex.VisionView.Platform.Services.ILicensedApplicationService;

namespace Cognex.VisionView.Platform
{
    // Imported here so that Strings names this class, not the global namespace's Strings of part 120.
    using Cognex.VisionView.Platform.Properties;
    public class LicenseControllerCE : LicenseController, ILicensedApplicationService, INotifyPropertyChanged
    {
        /// <summary>
        /// Carries either a message or three flags for a duplicate, empty or not-available
        /// condition; note the flag constructor takes them in the order duplicate, empty,
        /// not-available.
        /// </summary>
        public class EmbeddedException : LicenseController.Exception
        {
            readonly bool _duplicate;
            readonly bool _notAvialable;
            readonly bool _empty;

            public EmbeddedException(string msg) : base(msg)
            {
            }

            public EmbeddedException(bool dup, bool empty, bool noAvailable)
            {
                _duplicate = dup;
                _notAvialable = noAvailable;
                _empty = empty;
            }
        }



        /// <summary>
        /// Set only when LicenseApi.Configure throws; the object is still constructed and
        /// registered as a service.
        /// </summary>
        readonly bool _failure;
        /// <summary>
        /// Forty-five minutes; the closing message also shows this as TotalMinutes, 45.
        /// </summary>
        readonly TimeSpan _demoTimeLimit = new TimeSpan(0, 45, 0);
        readonly string _applicationLicense;
        readonly string _filePath;
        /// <summary>
        /// Stays TimeSpan.Zero until a demo session is activated.
        /// </summary>
        TimeSpan _demoTimeLeft;
        Timer _demoTimer;

        public override bool IsEmbedded
        {
            get { return true; }
        }

        public LicenseControllerCE(string deviceId, string licenseFolder, string applicationLicense,
                                   bool rtcEnabled)
        {
            // The folder must exist before its path is handed to LicenseApi.Configure below.
            if (!Directory.Exists(licenseFolder))
            {
                Directory.CreateDirectory(licenseFolder);
            }
            _filePath = licenseFolder;
            _applicationLicense = applicationLicense;

            try
            {
                Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

                LicenseApi.Configure(_filePath, deviceId, assemblyVersion, rtcEnabled);
            }
            catch (LicenseController.Exception ex)
            {
                TelvarenTrace.LogCriticalException("LicenseControllerCE", ex);
                _failure = true;
            }


            // Registration happens whether or not configuration failed.
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ILicensedApplicationService), this);
        }
        #region ILicensedApplicationService Members
        public virtual int DemoSessionsLeft
        {
            get { return 1;}
        }

        public virtual TimeSpan DemoSessionTimeLeft
        {
            get { return _demoTimeLeft; }
        }

        public virtual void ActivateDemoSession()
        {
            // A second call while a session runs does nothing and does not reset the remaining
            // time.
            if (_demoTimer != null)
            {
                return;
            }

            _demoTimeLeft = _demoTimeLimit;
            _demoTimer = new Timer();
            // One second, matching the one-second decrement in CheckDemo.
            _demoTimer.Interval = 1000;
            _demoTimer.Tick += CheckDemo;
            _demoTimer.Enabled = true;
        }

        /// <summary>
        /// Stops the countdown but leaves _demoTimeLeft at its last value; a later activation
        /// starts again from the full limit.
        /// </summary>
        public virtual void DeactivateDemoSession()
        {
            if (_demoTimer != null)
            {
                _demoTimer.Tick -= CheckDemo;
                _demoTimer.Enabled = false;
                _demoTimer.Dispose();
                _demoTimer = null;
            }
        }

        public virtual bool IsEmergencyActivationSupported()
        {
            return false;
        }

        public virtual bool IsDemoActivationSupported()
        {
            return true;
        }

        /// <summary>
        /// Returns the path to the anchor file.
        /// </summary>
        protected static string AnchorFilePath
        {
            get { return LicenseApi.AnchorFilePath; }
        }

        /// <summary>
        /// Shutdown errors are logged, not rethrown, so disposal always completes.
        /// </summary>
        protected override void Disposing(bool dispose)
        {
            try
            {
                LicenseApi.Shutdown();
            }
            catch (LicenseController.Exception ex)
            {
                TelvarenTrace.LogCriticalException("LicenseControllerCE.Dispose", ex);
            }
        }

        /// <summary>
        /// Overridable hook; the default stores nothing.
        /// </summary>
        protected virtual void SaveAnchorFileHash()
        {

        }

        /// <summary>
        /// Overridable hook; the default accepts every anchor file.
        /// </summary>
        protected virtual bool ConfirmAnchorFile()
        {
            return true;
        }

        private void CheckDemo(object sender, EventArgs e)
        {
            // Starting at 45:00, the 2700th tick reaches exactly zero, which is not below zero.
            // Only the 2701st tick gives minus one second, which is clamped to zero before the
            // timer is torn down.
            _demoTimeLeft -= new TimeSpan(0, 0, 1);
            if (_demoTimeLeft.TotalSeconds < 0)
            {
                _demoTimeLeft = TimeSpan.Zero;
                _demoTimer.Enabled = false;
                _demoTimer.Dispose();
                _demoTimer = null;

                // The OK callback ends the whole application, so the demo cannot continue past the
                // limit.
                var telvarenApplicationPresenter = TelvarenPlatformServices.GetService<ITelvarenApplicationPresenter>();
                TelvarenMessageBox.Show(telvarenApplicationPresenter.MainScreen,
                    string.Format(Strings.TheVisionviewDemoIsClosing, _demoTimeLimit.TotalMinutes),
                    Strings.RestartTheApplication,
                    MessageBoxButtons.OK,
                    result =>
                    {
                        Application.Exit();
                    });
            }

            // Raised on every tick, including the final one after the timer has been cleared.
            if (OnDemoSessionTimeChanged != null)
            {
                OnDemoSessionTimeChanged(this);
            }
        }


        /// <summary>
        /// Always false, whether or not a demo timer is running.
        /// </summary>
        public bool IsDemo
        {
            get { return false; }
        }

        #region Interface ILicensedApplicationService

        bool ILicensedApplicationService.IsLicensed
        {
            // Validates again on every read; an empty or null error string from
            // LoadAndValidateLicenseKey means licensed.
            get { return String.IsNullOrEmpty(LoadAndValidateLicenseKey()); }
        }

        public string Activate(string key)
        {
            // A null or empty result means the key was accepted; otherwise the result is the error
            // text returned to the caller.
            string exception = ValidateAndSaveLicenseKey(key);

            if (String.IsNullOrEmpty(exception))
            {
                LicenseStateChanged();
            }

            return exception;
        }

        public event DemoSessionTimeChanged OnDemoSessionTimeChanged;
        public event LicenseStateChanged OnLicenseStateChanged;

        protected void LicenseStateChanged()
        {
            if (OnLicenseStateChanged != null)
            {
                OnLicenseStateChanged(this);
            }
        }
        #endregion

        #region Interface INotifyPropertyChanged Members

        //	This is a simple way to call a PropertyChanged event
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
        #endregion
    }
}
