namespace Cognex.Designer.ProjectLocalization.IDE.Explorer
{
    using Resources = Cognex.Designer.ProjectLocalization.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    using System.Composition;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Media;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.ProjectLocalization;
    using Cognex.Designer.ProjectLocalization.IDE.Internal;
    using Cognex.Designer.ProjectLocalization.IDE.Properties;

    /// <summary>
    /// Node for use with the IDE.
    /// </summary>
    [Export(typeof(SystemBaseNode))]
    internal class ProjectLocalizationNode : SystemBaseNode
    {
        private readonly IDocumentManager documentManager;
        private readonly ILanguageImportExportHelper languageImportExportHelper;
        private readonly IProjectLocalizationService projectLocalizationService;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectLocalizationNode"/> class.
        /// </summary>
        /// <param name="modeProvider">Development environment mode provider.</param>
        /// <param name="register">Core registration mechanism.</param>
        /// <param name="documentManager">Manages all Designer documents.</param>
        /// <param name="projectLocalizationService">Project-level service that provides information about the project's localization information.</param>
        /// <param name="languageImportExportHelper">Manages import/export of language information.</param>
        [ImportingConstructor]
        public ProjectLocalizationNode(IDevEnvModeProvider modeProvider, IRegister register, IDocumentManager documentManager, IProjectLocalizationService projectLocalizationService, ILanguageImportExportHelper languageImportExportHelper)
            : base(modeProvider, register)
        {
            this.documentManager = documentManager;
            this.projectLocalizationService = projectLocalizationService;
            // The node's subject is the project's localization service itself, not a child object.
            this.Subject = this.projectLocalizationService;
            // These properties are get-only overrides, so the constructor is the only place they
            // can be set.
            this.DefaultActionName = Resources.Edit;
            this.Description = Resources.ManageStringTranslationsForProject;
            this.HelpTopic = "Managing_the_Project.htm";
            // The pack URI is resolved against this assembly's name, so the image must be a
            // resource of this assembly.
            this.Icon = AssemblyResourceLoader.GetImage(@"pack://application:,,,/Images/autostrig.png", this.GetType().Assembly.GetName().Name);
            this.Text = Resources.Localization;
            this.languageImportExportHelper = languageImportExportHelper;
        }

        /// <inheritdoc/>
        public override string DefaultActionName { get; }

        /// <inheritdoc/>
        public override string Description { get; }

        /// <inheritdoc/>
        public override string HelpTopic { get; }

        /// <inheritdoc/>
        public override ImageSource Icon { get; }

        /// <inheritdoc/>
        public override string Text { get; }

        /// <inheritdoc/>
        public override bool CanHaveChildren()
        {
            // Leaf node: localization shows no child nodes in the explorer.
            return false;
        }

        /// <inheritdoc/>
        public override void ExecuteDefaultAction()
        {
            // Requires the service instance to also implement IApplicationComponent; otherwise
            // this cast throws InvalidCastException.
            this.documentManager.OpenEditor((IApplicationComponent)this.projectLocalizationService, "");
        }

        /// <summary>
        /// OnClick event handler for ProjectLocalizationNode.
        /// </summary>
        public void ExportToCsv()
        {
            // Called by LocalizationExportToCsvMenuItem; the helper owns the export window.
            this.languageImportExportHelper.OpenExportWindow();
        }

        /// <summary>
        /// OnClick event handler for ProjectLocalizationNode.
        /// </summary>
        public void ImportFromCsv()
        {
            // Called by LocalizationImportFromCsvMenuItem; the helper handles file picking,
            // prompts and errors.
            this.languageImportExportHelper.OpenImportWindow();
        }
    }
}

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer.Internal.MenuItems
{
    using System.Composition;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
    using Cognex.Designer.ProjectLocalization.IDE.Properties;

    /// <summary>
    /// Provides the Export menu item in the context menu.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._SaveLanguagesToCsvFile), OrderSet = 2, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/ExporttoScript_9881.png", CategorySet = "3SaveLoad")]
    public class LocalizationExportToCsvMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationExportToCsvMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider"><see cref="IDevEnvModeProvider"/> to query the current Designer Editor Mode.</param>
        [ImportingConstructor]
        public LocalizationExportToCsvMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <inheritdoc/>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode)selectedNodes.First()).ExportToCsv();
        }

        /// <inheritdoc/>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Visible only for a single selected ProjectLocalizationNode, which is what keeps the
            // cast of First() in Execute valid.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is ProjectLocalizationNode);
        }
    }

    /// <summary>
    /// Provides the Import menu item in the context menu.
    /// </summary>
    [Shared]
    [ExportContextMenuEntry(typeof(Resources), nameof(Resources._LoadLanguagesFromCsvFile), OrderSet = 1, IconSet = "pack://application:,,,/Cognex.Designer.Themes;component/Images/Import.png", CategorySet = "3SaveLoad")]
    public class LocalizationImportFromCsvMenuItem : BaseMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LocalizationImportFromCsvMenuItem"/> class.
        /// </summary>
        /// <param name="modeProvider"><see cref="IDevEnvModeProvider"/> to query the current Designer mode.</param>
        [ImportingConstructor]
        public LocalizationImportFromCsvMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <inheritdoc/>
        public override void Execute(IBaseNode[] selectedNodes)
        {
            ((ProjectLocalizationNode)selectedNodes.First()).ImportFromCsv();
        }

        /// <inheritdoc/>
        public override bool IsVisible(IBaseNode[] selectedNodes)
        {
            // Same single-node rule as the export item, guarding the cast in Execute.
            return selectedNodes.Length == 1 && selectedNodes.All(n => n is ProjectLocalizationNode);
        }
    }
}
