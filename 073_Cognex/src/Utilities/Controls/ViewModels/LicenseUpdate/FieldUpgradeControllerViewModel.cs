/*
 * Exposes a device's controller field-upgrade data to bindings, along with read-only flags telling
 * whether license request, upgrade, log and license config report parts are present. The flags are
 * computed from the current data object on each read, and the setter raises change notices for
 * three of them.
 */
using Cognex.Mvvm;
using Cognex.Utilities.Sdk;
using Cognex.Utilities.Sdk.InSightController;
using Cognex.Launcher.Sdk;
using Cognex.Launcher.Controls.ViewModels;

namespace Cognex.Utilities.Controls.ViewModels.LicenseUpdate
{
    public class FieldUpgradeControllerViewModel:DeviceViewModel
    {
        private InSightControllerFieldUpgradeData fieldUpgradeControllerData;

        public InSightControllerFieldUpgradeData FieldUpgradeControllerData
        {
            get
            {
                return fieldUpgradeControllerData;
            }
            set
            {
                // The dependent flags are raised only when SetField reports a change, so bindings
                // to them refresh together with the data object.
                if (SetField(ref fieldUpgradeControllerData, value))
                {
                    FirePropertyChangedExplicit("HasLicenseRequestData");
                    FirePropertyChangedExplicit("HasUpgradeData");
                    FirePropertyChangedExplicit("HasLogs");
                }
            }
        }

        public bool HasLicenseRequestData 
        { 
            get { 
                // The null-conditional access makes this false both when no data object is set and
                // when it has no license request data.
                return (FieldUpgradeControllerData?.LicenseRequestData!=null); 
            } 
        }
        public bool HasUpgradeData
        {
            get
            {
                return (FieldUpgradeControllerData?.LicenseUpgradeData != null);
            }
        }
        public bool HasLogs
        {
            get
            {
                return (FieldUpgradeControllerData?.Logs != null);
            }
        }

        public bool HasLicenseConfigReport
        {
            get
            {
                return (FieldUpgradeControllerData?.LicenseConfigReportData != null);
            }
        }

        public FieldUpgradeControllerViewModel(DeviceModel model) : base(model, null, null)
        {

            // Seeding a data object tied to the model means the flags start out reading its
            // members rather than a null object.
            FieldUpgradeControllerData = new InSightControllerFieldUpgradeData() { Device=model};
        }
    }
}
