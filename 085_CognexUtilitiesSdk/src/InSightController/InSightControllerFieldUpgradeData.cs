namespace Cognex.Utilities.Sdk.InSightController
{
    /// <summary>
    /// A controller with the data of a licence field upgrade (written from the field upgrade view models'
    /// use of it): the request file the controller makes, the upgrade file the user applies, the
    /// controller's licence configuration report and its upgrade logs. Each is null until it is read or
    /// loaded.
    /// </summary>
    public class InSightControllerFieldUpgradeData : Cognex.Launcher.Sdk.InSightController.InSightController
    {
        /// <summary>The licence request file's content, as the controller gives it.</summary>
        public byte[] LicenseRequestData { get; set; }

        /// <summary>The licence upgrade file's content, to be sent to the controller.</summary>
        public byte[] LicenseUpgradeData { get; set; }

        /// <summary>The controller's licence container report (its licence container information).</summary>
        public object LicenseConfigReportData { get; set; }

        /// <summary>The controller's field upgrade logs.</summary>
        public string Logs { get; set; }

        public override Cognex.Launcher.Sdk.InSightController.InSightController Copy()
        {
            var copy = new InSightControllerFieldUpgradeData
            {
                LicenseRequestData = LicenseRequestData,
                LicenseUpgradeData = LicenseUpgradeData,
                LicenseConfigReportData = LicenseConfigReportData,
                Logs = Logs
            };
            CopyTo(copy);
            return copy;
        }
    }
}
