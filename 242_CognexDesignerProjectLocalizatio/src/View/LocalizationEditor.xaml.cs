using System.Windows;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.IDE.Internal;

namespace Cognex.Designer.ProjectLocalization.IDE.View
{
    /// <summary>
    /// Interaction logic for LocalizationEditor.xaml
    /// </summary>
    internal partial class LocalizationEditor : DocumentEditor
    {
        private readonly IBackgroundWaiter _backgroundWaiter;

        private readonly ILanguageImportExportHelper? _languageImportExportHelper;
        private readonly ILanguageProvider _languageProvider;
        private readonly object _lockObject = new object();

        private readonly IProjectLocalStorage _projectLocalStorage;

        private readonly ITranslationsProvider _translationsProvider;

        private LocalizationEditorViewModel? _viewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationEditor" /> class.
        /// </summary>
        public LocalizationEditor(
            IDevEnvModeProvider modeProvider,
            IWindowManager windowManager,
            ITranslationsProvider translationsProvider,
            ILanguageProvider languageProvider,
            IProjectLocalStorage? projectLocalStorage,
            IBackgroundWaiter? backgroundWaiter,
            ILanguageImportExportHelper? languageImportExportHelper) : base(modeProvider)
        {
            _translationsProvider = translationsProvider;
            _languageProvider = languageProvider;
            _projectLocalStorage = projectLocalStorage;
            _backgroundWaiter = backgroundWaiter;
            _languageImportExportHelper = languageImportExportHelper;
            InitializeComponent();
            IconSource =
                AssemblyResourceLoader.GetImage(
                    $"16/localization.png",
                    GetType().Assembly.GetName().Name);
            Title = Properties.Resources.LocalizationEditor;
        }

        /// <summary>
        /// Gets the binding value indicating whether the commands can be evaluated in order for this item to be visible.
        /// </summary>
        /// <returns>
        /// <c>True</c> if the command should declare that it can be executed; otherwise, <c>false</c>.
        /// </returns>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Raises the <see cref="E:Closed" /> event.
        /// </summary>
        protected override void OnClosed()
        {
            // Detach the view model's event subscriptions before base close handling. The view
            // model is null if no project localization subject was ever set.
            _viewModel?.UnsubscribeEvents();
            base.OnClosed();
        }

        /// <summary>
        /// Called when [development environment mode changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            // Any mode other than Edit disables the whole editor, toolbar and table included, so
            // entries cannot be changed outside edit mode.
            IsEnabled = args.Mode == DevEnvMode.Edit;
        }

        /// <summary>
        /// Called when the subject changes.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();

            lock (_lockObject)
            {
                // Only a project localization service subject builds a new view model and
                // DataContext; any other subject leaves the previous view model bound.
                if (Subject is IProjectLocalizationService tree)
                {
                    _viewModel?.UnsubscribeEvents();
                    _viewModel = new LocalizationEditorViewModel(_backgroundWaiter, _projectLocalStorage, _languageImportExportHelper,
                        tree, _languageProvider, _translationsProvider);
                    DataContext = _viewModel;
                }
            }
        }
    }
}
