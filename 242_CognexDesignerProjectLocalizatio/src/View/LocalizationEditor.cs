/*
 * Hosts a project localization service as a document editor tab. The constructor stores the
 * injected services and sets the tab's title and icon. Each time the subject changes to an
 * IProjectLocalizationService, a new LocalizationEditorViewModel is built from that service and
 * the stored services, then set as the DataContext. Each mode change enables the editor only when
 * the new mode is Test, and closing it unsubscribes the current view model's events.
 */
using System.Windows;
using System.Windows.Controls;

using Cognex.Designer.Editor.Modes;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.Core.Project;
using Cognex.Designer.IDE.Internal;


namespace Cognex.Designer.ProjectLocalization.IDE.View
{
    /// <summary>
    /// Interaction logic for LocalizationEditor.xaml
    /// </summary>
    internal partial class LocalizationEditor : DocumentEditor
    {
        /// <summary>
        /// These services are kept so they can be passed into every view model created in
        /// OnSubjectChanged.
        /// </summary>
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly ILanguageImportExportHelper _languageImportExportHelper;
        private readonly ILanguageProvider _languageProvider;
        /// <summary>
        /// Guards swapping _viewModel and DataContext, so that two subject changes cannot
        /// interleave their unsubscribe and replace steps.
        /// </summary>
        private readonly object _lockObject = new object();
        private readonly IProjectLocalStorage _projectLocalStorage;
        private readonly ITranslationsProvider _translationsProvider;

        /// <summary>
        /// Stays null until a subject that is an IProjectLocalizationService arrives, which is why
        /// OnClosed and OnSubjectChanged use null-conditional calls.
        /// </summary>
        private LocalizationEditorViewModel _viewModel = null;


        public LocalizationEditor(
            IDevEnvModeProvider modeProvider,
            IWindowManager windowManager,
            ITranslationsProvider translationsProvider,
            ILanguageProvider languageProvider,
            IProjectLocalStorage projectLocalStorage,
            IBackgroundWaiter backgroundWaiter,
            ILanguageImportExportHelper languageImportExportHelper)
            : base(modeProvider)
        {
            _backgroundWaiter = backgroundWaiter;
            _languageImportExportHelper = languageImportExportHelper;
            _projectLocalStorage = projectLocalStorage;
            _translationsProvider = translationsProvider;
            _languageProvider = languageProvider;

            InitializeComponent();
            Title = Resources.LocalizationEditor;
            // The icon is read from this assembly's own resources, located by the assembly's
            // simple name.
            IconSource = AssemblyResourceLoader.GetImage("Localization_16.png", GetType().Assembly.GetName().Name);
        }


        protected override bool GetIsVisibleInTestMode()
        {
            // Returning true keeps the editor visible while the environment is in test mode.
            return true;
        }

        protected override void OnClosed()
        {
            // The view model may still be null here if no localization service subject was ever
            // set.
            _viewModel?.UnsubscribeEvents();
            base.OnClosed();
        }

        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            IsEnabled = args.Mode == DevEnvMode.Test;
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // A new subject replaces the view model; the previous one is unsubscribed here,
            // and the latest one in OnClosed.
            lock (_lockObject)
            {
                // A subject of any other type leaves the current view model and DataContext
                // unchanged.
                if (Subject is IProjectLocalizationService projectLocalizationService)
                {
                    _viewModel?.UnsubscribeEvents();
                    _viewModel = new LocalizationEditorViewModel(projectLocalizationService, _translationsProvider,  _languageProvider, _projectLocalStorage, _backgroundWaiter, _languageImportExportHelper);

                    DataContext = _viewModel;
                }
            }
        }
    }
}
