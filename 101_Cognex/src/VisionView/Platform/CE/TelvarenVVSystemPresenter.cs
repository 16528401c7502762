using System;
using System.ComponentModel;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Diagnostics;
using Cognex.Telvaren.Platform;
using Cognex.VisionView.Platform.Services;

namespace Cognex.VisionView.Platform.CE
{
    /// <summary>
    /// System wide presenter of the VisionView panel: the main window of TelvarenApplicationPresenter,
    /// the licence state of the registered ILicensedApplicationService, and the BICS (the automated
    /// UI test that drives the main form with random input) that CreateUI starts through CreateBull.
    /// </summary>
    public abstract class TelvarenVVSystemPresenter : TelvarenApplicationPresenter, ITelvarenApplicationPresenter, ILicensedApplicationService
    {
        /// <summary>
        /// The number of input events that a BICS run generates.
        /// </summary>
        private const int BullStamina = int.MaxValue;

        /// <summary>
        /// Resolved when the field is initialized, so the licence controller must be registered
        /// before the presenter is created; may be null.
        /// </summary>
        private readonly ILicensedApplicationService _licensedAppSvc = TelvarenPlatformServices.GetService<ILicensedApplicationService>();
        private TelvarenBullInChinaShop _bull;

        protected TelvarenVVSystemPresenter(IEnvironmentService environmentService, IHardwareService hardwareService)
            : base(environmentService)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True while the BICS drives the main form; closing, minimizing and restarting wait for it.
        /// </summary>
        public bool BicsRunning
        {
            get { return _bull != null && _bull.Running; }
        }

        public override void CreateUI(TelvarenScreenContainer mainScreen)
        {
            base.CreateUI(mainScreen);
            CreateBull();
        }

        /// <summary>
        /// Starts a BICS on the main form.
        /// </summary>
        protected virtual void CreateBull()
        {
            if (_bull == null)
            {
                _bull = new TelvarenBullInChinaShop(MainForm);
                MainForm.Disposed += (sender, e) => _bull.Dispose();
            }
            _bull.RunAmok(BullStamina);
        }

        public abstract void CloseApplication(bool forceClose);

        public abstract void MinimizeApplication();

        public abstract void FlashDevice(int cycles, int cycleTime);

        protected virtual bool GetIsLicensed()
        {
            return false;
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public bool IsDemo
        {
            get { return _licensedAppSvc != null && _licensedAppSvc.IsDemo; }
        }

        public bool IsLicensed
        {
            get { return GetIsLicensed(); }
        }

        public int DemoSessionsLeft
        {
            get { return _licensedAppSvc != null ? _licensedAppSvc.DemoSessionsLeft : 0; }
        }

        public TimeSpan DemoSessionTimeLeft
        {
            get
            {
                if (_licensedAppSvc != null)
                {
                    return _licensedAppSvc.DemoSessionTimeLeft;
                }
                TelvarenTrace.TraceError("Failure in TelvarenVVSystemPresenter, LicensedAppService is not running.");
                return TimeSpan.Zero;
            }
        }

        public bool IsDemoActivationSupported()
        {
            return _licensedAppSvc != null && _licensedAppSvc.IsDemoActivationSupported();
        }

        public void ActivateDemoSession()
        {
            _licensedAppSvc.ActivateDemoSession();
        }

        public void DeactivateDemoSession()
        {
            _licensedAppSvc.DeactivateDemoSession();
        }

        public string Activate(string key)
        {
            return _licensedAppSvc.Activate(key);
        }

        public event DemoSessionTimeChanged OnDemoSessionTimeChanged
        {
            add { _licensedAppSvc.OnDemoSessionTimeChanged += value; }
            remove { _licensedAppSvc.OnDemoSessionTimeChanged -= value; }
        }

        public event LicenseStateChanged OnLicenseStateChanged
        {
            add { _licensedAppSvc.OnLicenseStateChanged += value; }
            remove { _licensedAppSvc.OnLicenseStateChanged -= value; }
        }
    }
}
