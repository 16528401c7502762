/*
 * Implements the PC licensed-application service by registering itself with the Telvaren platform
 * when constructed and routing activation and status queries to the static key helpers on
 * LicenseController. Activation validates and saves a key, and raises the license-state event only
 * when validation returns no message. License status is worked out again on each read from the
 * stored key. Demo sessions are not supported here: the demo members return fixed values and the
 * activate and deactivate calls do nothing. Listeners subscribe through three events whose add and
 * remove accessors lock on the instance.
 */
namespace Cognex.VisionView.Platform.PC.Licensed
{
    using Cognex.Telvaren.ComponentModel;
    using Cognex.VisionView.Platform;
    using Cognex.VisionView.Platform.Services;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class LicenseControllerPC : LicenseController, ILicensedApplicationService, INotifyPropertyChanged
    {
        private DemoSessionTimeChanged _DemoSessionTimeChanged;
        private LicenseStateChanged _LicenseStateChanged;
        private PropertyChangedEventHandler _PropertyChanged;

        public event DemoSessionTimeChanged OnDemoSessionTimeChanged
        {
            // Synchronized locks on this instance, so two threads subscribing at once cannot both
            // read the old list and drop one handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._DemoSessionTimeChanged = (DemoSessionTimeChanged) Delegate.Combine(this._DemoSessionTimeChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._DemoSessionTimeChanged = (DemoSessionTimeChanged) Delegate.Remove(this._DemoSessionTimeChanged, value);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._PropertyChanged = (PropertyChangedEventHandler) Delegate.Combine(this._PropertyChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._PropertyChanged = (PropertyChangedEventHandler) Delegate.Remove(this._PropertyChanged, value);
            }
        }

        public event LicenseStateChanged OnLicenseStateChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this._LicenseStateChanged = (LicenseStateChanged) Delegate.Combine(this._LicenseStateChanged, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this._LicenseStateChanged = (LicenseStateChanged) Delegate.Remove(this._LicenseStateChanged, value);
            }
        }

        public LicenseControllerPC()
        {
            // Registration happens as a side effect of construction, so creating an instance is
            // enough to publish it as the ILicensedApplicationService.
            TelvarenPlatformServices.GetPlatform().RegisterService(typeof(ILicensedApplicationService), this);
        }

        public string Activate(string key)
        {
            // A null or empty result counts as success; any other string is handed back to the
            // caller as-is and no event is raised.
            string str = LicenseController.ValidateAndSaveLicenseKey(key);
            if (string.IsNullOrEmpty(str))
            {
                this.LicenseStateChanged();
            }
            return str;
        }

        public void ActivateDemoSession()
        {
        }

        public void DeactivateDemoSession()
        {
        }

        protected void DemoSessionTimeChanged()
        {
            // The field is null while nobody is subscribed, so invoking it without this check
            // would throw.
            if (this._DemoSessionTimeChanged != null)
            {
                this._DemoSessionTimeChanged(this);
            }
        }

        public bool IsDemoActivationSupported()
        {
            return false;
        }

        protected void LicenseStateChanged()
        {
            if (this._LicenseStateChanged != null)
            {
                this._LicenseStateChanged(this);
            }
        }

        /// <summary>
        /// Wraps the given name in PropertyChangedEventArgs, with this controller as the sender.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (this._PropertyChanged != null)
            {
                this._PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public int DemoSessionsLeft =>
            0;

        public TimeSpan DemoSessionTimeLeft =>
            TimeSpan.Zero;

        public bool IsDemo =>
            false;

        public override bool IsEmbedded =>
            false;

        /// <summary>
        /// Reloads and validates the saved key on every read, so the value follows the stored key
        /// rather than a cached flag; an empty result means licensed.
        /// </summary>
        public bool IsLicensed =>
            string.IsNullOrEmpty(LicenseController.LoadAndValidateLicenseKey());
    }
}
