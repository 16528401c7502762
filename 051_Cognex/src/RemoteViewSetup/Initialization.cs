/*
 * Runs startup setup: it maps two settings model types to their view model and view types in
 * ViewManager, then adds eight entries to the object register's reserved full names, and reports
 * success.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Views;
using Cognex.Designer.Remote.IDE;
using Cognex.Designer.Remote.Modes.Internal;
using Cognex.Diagnostics.Logging;
using RuntimeSettingsViewModels;

namespace RemoteViewSetup
{
    internal class Initialization : IInitialization
    {
        private readonly ILogger _logger = LogManager.GetLogger(typeof(Initialization));

        public bool Initialize()
        {
            ViewManager.RegisterView(typeof(ControllerRuntimeSettings), typeof(ControllerRuntimeSettingsViewModel), typeof(ControllerRuntimeSettingsView));
            ViewManager.RegisterView(typeof(SecuritySettings), typeof(SecuritySettingsViewModel), typeof(SecuritySettingsView));

            // Reserved names are added after the views are registered; Initialize has no failure
            // path and returns true regardless.
            RegisterReservedNames();

            return true;
        }

        private void RegisterReservedNames()
        {
            // Entries are added one by one with no duplicate check here, so what a repeated call
            // does depends on the ReservedFullNames collection.
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2130));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2164));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2196));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2228));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2268));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2320));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2362));
            ObjectRegister.ReservedFullNames.Add(StringLookup.Strings.KNGstKNBOL(2404));
        }
    }
}
