/*
 * Exported as a single shared document provider, it keeps the services handed in by composition
 * and passes them into each LocalizationEditor it creates, then sets the editor's subject and
 * path. It supplies no editor content for the property or toolbox views.
 */
namespace Cognex.Designer.ProjectLocalization.IDE.Documents
{
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.Designer.Core.Project;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.ProjectLocalization.IDE.Internal;
    using Cognex.Designer.ProjectLocalization.IDE.View;
    using Cognex.Designer.ProjectLocalization.Internal;
    using Cognex.Designer.UI.Utils;

    /// <summary>
    /// Provides the language editor document.
    /// </summary>
    [Export(typeof(IDocumentProvider))]
    [Shared]
    internal class LocalizationDocumentProvider : DocumentProvider<IProjectLocalizationService>
    {
        /// <summary>
        /// These services are stored only so they can be forwarded to every editor that
        /// CreateDocument builds; the provider itself does not call them.
        /// </summary>
        private readonly IBackgroundWaiter backgroundWaiter;
        private readonly ILanguageImportExportHelper languageImportExportHelper;
        private readonly ILanguageProvider languageProvider;
        private readonly IProjectLocalStorage projectLocalStorage;
        private readonly ITranslationsProvider translationsProvider;
        private readonly IWindowManager windowManager;

        /// <summary>
        /// Composition fills these parameters. Because the class is marked Shared, one provider
        /// instance exists per container, so each editor it creates receives the same service
        /// instances.
        /// </summary>
        [ImportingConstructor]
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1506: Avoid excessive class coupling",
            Justification = "Using Dependency Injection")]
        public LocalizationDocumentProvider(
            IDevEnvModeProvider modeProvider,
            IWindowManager windowManager,
            ITranslationsProvider translationsProvider,
            ILanguageProvider languageProvider,
            IProjectLocalStorage projectLocalStorage,
            IBackgroundWaiter backgroundWaiter,
            ILanguageImportExportHelper languageImportExportHelper)
            : base(modeProvider, false)
        {
            this.projectLocalStorage = projectLocalStorage;
            this.windowManager = windowManager;
            this.backgroundWaiter = backgroundWaiter;
            this.languageImportExportHelper = languageImportExportHelper;
            this.translationsProvider = translationsProvider;
            this.languageProvider = languageProvider;
        }

        /// <inheritdoc />
        public override DocumentEditor CreateDocument(Cognex.Designer.Core.IApplicationComponent subject, string path)
        {
            // The mode provider comes from the base class, while the others are the stored
            // services, passed in the order the editor constructor expects. Subject and Path are
            // set by the object initializer after the constructor has run, so they are not yet set
            // while the constructor runs.
            return new LocalizationEditor(this.ModeProvider, this.windowManager, this.translationsProvider, this.languageProvider, this.projectLocalStorage, this.backgroundWaiter, this.languageImportExportHelper)
            {
                Subject = subject,
                Path = path,
            };
        }

        /// <inheritdoc />
        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetPropertyEdit()
        {
            // Returning null means this document adds no property-view content.
            return null;
        }

        /// <inheritdoc />
        protected override Cognex.Designer.IDE.ToolWindows.EditorContent GetToolboxEdit()
        {
            // Likewise, null means this document adds no toolbox content.
            return null;
        }
    }
}
