/*
 * Supplies system-search results for the audit-trail service: it reports settings errors and never
 * any tag references. FindErrors gets the settings view model from the service locator, loads the
 * service's settings into it and reads its Error text. Any non-empty text becomes one
 * ErrorInformation keyed by AuditTrailSettings.Key, carrying a navigation parameter with that same
 * key.
 */
using App.AuditTrail.Ui;
using Cognex.Designer.AuditTrail;
using Cognex.Designer.IDE.Internal.Search;
using Cognex.ServiceLocator;
using Interop.Loader;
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
            // Disabled settings are not validated, so they always yield an empty array.
            if (settings.Enabled)
            {
                AuditTrailSettingsViewModel viewModel = Locator.Current.GetInstance<AuditTrailSettingsViewModel>();
                viewModel.SetModel(settings);

                string error = viewModel.Error;
                if (!string.IsNullOrEmpty(error))
                {
                    return new ErrorInformation[] { new ErrorInformation(AuditTrailSettings.Key, error, ResourceCrypto.DecryptString(1252), true, new NavigationParameter[] { new NavigationParameter(ResourceCrypto.DecryptString(1286), AuditTrailSettings.Key) }) };
                }
            }
            return new ErrorInformation[0];
        }

        public override TagSearchReference[] FindWithFilter(AuditTrailService service, Regex filter)
        {
            return new TagSearchReference[0];
        }
    }
}
