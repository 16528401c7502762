namespace Cognex.VisionView.Platform.PC.Licensed
{
    using System;
    using Cognex.Telvaren.Platform;
    using Cognex.VisionView.Platform.Services;

    /// <summary>
    /// System wide presenter of the licensed VisionView PC: the application counts as licensed
    /// only while the licence controller finds a valid licence, and the licence service's state
    /// changes are passed on as a change of IsLicensed.
    /// </summary>
    public class TelvarenVVPCLicensedSystemPresenter : TelvarenPCBaseApplicationPresenter
    {
        private readonly LicenseControllerPC _licenseController;

        public TelvarenVVPCLicensedSystemPresenter(
            bool enableVNCserver,
            IEnvironmentService environmentService,
            IPlatformSettingsService platformSettings,
            IDisplayResolutionService displayResolutionService,
            ILicenseService licenseService,
            LicenseControllerPC licenseController)
            : base(enableVNCserver, environmentService, platformSettings, displayResolutionService)
        {
            _licenseController = licenseController;
            if (licenseService != null)
            {
                licenseService.LicenseStateChanged += OnLicenseChanged;
            }
        }

        protected override string MainFormCaption
        {
            get { return "VisionView"; }
        }

        protected override bool GetIsLicensed()
        {
            return _licenseController.IsLicensed;
        }

        private void OnLicenseChanged(object sender, EventArgs e)
        {
            OnPropertyChanged("IsLicensed");
        }
    }
}
