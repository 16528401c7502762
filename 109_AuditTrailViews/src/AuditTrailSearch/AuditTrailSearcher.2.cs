/*
 * Reports audit trail settings problems to the designer's system search. When auditing is enabled,
 * the settings are loaded into a settings view model obtained from the service locator. That view
 * model's error text, if there is any, becomes a single error entry that navigates to the audit
 * trail section. Filtered tag search returns nothing here.
 */
using App.AuditTrail.Ui;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.Designer.UI.Utils;
using Cognex.ServiceLocator;
using System.Composition;
using System.Text.RegularExpressions;

namespace AuditTrailSearch
{
	[Export(typeof(ISystemSearcher))]
    internal class AuditTrailSearcher : SystemSearcher<AuditTrailService>
    {
        public override ErrorInformation[] FindErrors(AuditTrailService service)
        {
            AuditTrailSettings settings = service.Settings;
            // Disabled auditing is never reported as an error, whatever the settings contain.
            if (!settings.Enabled)
            {
                return new ErrorInformation[] { };
            }
            var viewModelBase = Locator.Current.GetInstance<AuditTrailSettingsViewModel>() as ViewModelBase;
            viewModelBase.SetModel(settings);
            var errorMessage = viewModelBase.Error;
            if (!string.IsNullOrEmpty(errorMessage))
            {
                return new[] {
                    new ErrorInformation(AuditTrailSettings.Key, errorMessage, Cognex.Designer.AuditTrail.UI.Properties.Resources.DataObjectCategory, true, new[]{new NavigationParameter(Cognex.Designer.AuditTrail.UI.Properties.Resources.Section, AuditTrailSettings.Key)})
                };
            }
            return new ErrorInformation[] { };
        }

        public override TagSearchReference[] FindWithFilter(AuditTrailService entity, Regex filter)
        {
            // Any filter, even one that matches everything, gives an empty result.
            return new TagSearchReference[0];
        }
    }
}
