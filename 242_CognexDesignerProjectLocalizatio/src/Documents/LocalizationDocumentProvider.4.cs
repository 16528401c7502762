/*
 * Supplies localization editors to the IDE. The composition container creates one shared instance
 * and injects its services through the importing constructor. Each CreateDocument call builds a
 * new LocalizationEditor from those same services plus the given subject and path. The provider
 * keeps no per-document state.
 */
using System.Composition;

using Cognex.Designer.Core;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.View;
using Cognex.Designer.ProjectLocalization.Internal;
using Cognex.Designer.UI.Utils;

namespace Cognex.Designer.ProjectLocalization.IDE.Documents
{
    /// <summary>
    /// Exported as IDocumentProvider and marked Shared, so every importer gets the same instance,
    /// and all editors it creates share the injected services.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class LocalizationDocumentProvider : DocumentProvider<IProjectLocalizationService>
    {
        private readonly IBackgroundWaiter _backgroundWaiter;
        private readonly ILanguageImportExportHelper _languageImportExportHelper;
        private readonly ILanguageProvider _languagesProvider;
        private readonly IProjectLocalStorage _projectLocalStorage;
        private readonly ITranslationsProvider _translationsProvider;
        private readonly IWindowManager _windowManager;

        [ImportingConstructor]
        public LocalizationDocumentProvider(IDevEnvModeProvider modeProvider, IWindowManager windowManager, ITranslationsProvider translationsProvider, ILanguageProvider languageProvider, IProjectLocalStorage projectLocalStorage, IBackgroundWaiter backgroundWaiter, ILanguageImportExportHelper languageImportExportHelper) : base(modeProvider, false)
        {
            _windowManager = windowManager;
            _translationsProvider = translationsProvider;
            _languagesProvider = languageProvider;
            _projectLocalStorage = projectLocalStorage;
            _backgroundWaiter = backgroundWaiter;
            _languageImportExportHelper = languageImportExportHelper;
        }

        public override DocumentEditor CreateDocument(IApplicationComponent subject, string path)
        {
            // A new editor is built on each call. Subject and Path are set by the object
            // initializer after construction, so the editor's constructor cannot read them.
            var result = new LocalizationEditor(ModeProvider, _windowManager, _translationsProvider, _languagesProvider, _projectLocalStorage, _backgroundWaiter, _languageImportExportHelper) {Subject = subject, Path = path};

            return result;
        }

        /// <summary>
        /// Returns null for both the property and the toolbox content.
        /// </summary>
        protected override EditorContent GetPropertyEdit() => null;

        protected override EditorContent GetToolboxEdit() => null;
    }
}
