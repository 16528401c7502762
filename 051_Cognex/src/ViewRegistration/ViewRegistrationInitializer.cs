/*
 * Registers view and view-model types for two settings types with the view manager, then adds
 * names to the object register's reserved full names. Initialize does this in a fixed order:
 * controller runtime settings first, then security settings, then the reserved names.
 */
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Diagnostics.Logging;

namespace ViewRegistration
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Remote.IDE;
    using Cognex.Designer.Remote.Modes.Internal;
    using Cognex.Designer.IDE.Views;

    using RuntimeSettingsViewModels; // ControllerRuntimeSettingsViewModels in the first commit: the view model stands in that namespace

    using System.Windows;

    internal class ViewRegistrationInitializer : IInitialization
    {
        private readonly ILogger mLogger;
        #region IInitialization

        /// <summary>
        /// Each step runs unconditionally and nothing is checked, so the method returns true in
        /// every case.
        /// </summary>
        public bool Initialize()
        {
            // The arguments come in the same model, view model, view order that RegisterViews
            // uses.
            ViewManager.RegisterView(typeof(ControllerRuntimeSettings), typeof(ControllerRuntimeSettingsViewModel), typeof(ControllerRuntimeSettingsView));
            RegisterViews();
            RegisterReservedKeyWords();

            return true;
        }

        private void RegisterViews()
        {
            ViewManager.RegisterView(typeof(SecuritySettings), typeof(SecuritySettingsViewModel), typeof(SecuritySettingsView));
        }

        #endregion

        /// <summary>
        /// Adds eight names in three groups: command-line handling, file-system names, and XML
        /// processing types.
        /// </summary>
        private void RegisterReservedKeyWords()
        {
            ObjectRegister.ReservedFullNames.Add("Abort");
            ObjectRegister.ReservedFullNames.Add("AcceptCommandline");
            ObjectRegister.ReservedFullNames.Add("GetCommandLineArgs");
            ObjectRegister.ReservedFullNames.Add("ProcessCommandLineArgs");

            ObjectRegister.ReservedFullNames.Add("Directory");
            ObjectRegister.ReservedFullNames.Add("IO");

            ObjectRegister.ReservedFullNames.Add("DtdProcessing");
            ObjectRegister.ReservedFullNames.Add("ValidationEventHandler");
        }

        public ViewRegistrationInitializer()
        {
            // The logger is keyed by this class's type.
            mLogger = LogManager.GetLogger(typeof(ViewRegistrationInitializer));
        }
    }
}
