/*
 * Represents the project's localization settings as a leaf node in the project explorer. The
 * node's label, description, help topic and icon are fixed in the constructor and returned
 * unchanged by the overridden properties. Its default action opens the document editor on the
 * localization service. Its CSV export and import entry points pass straight to the injected
 * import/export helper, which owns the dialogs and the actual file work.
 */
using System.Reflection;
using System.Windows.Media;
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using System.Composition;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer
{
    [Export(typeof (SystemBaseNode))]
    internal class ProjectLocalizationNode : SystemBaseNode
    {
        private readonly IDocumentManager _documentManager;
        private readonly ILanguageImportExportHelper _languageImportExportHelper;
        private readonly IProjectLocalizationService _projectLocalizationService;

        private readonly string _editVerb;
        private readonly string _description;
        private readonly string _helpTopic;
        private readonly ImageSource _icons;
        private readonly string _text;

        [ImportingConstructor]
        public ProjectLocalizationNode(IDevEnvModeProvider modeProvider, IRegister register, IDocumentManager documentManager, IProjectLocalizationService projectLocalizationService, ILanguageImportExportHelper languageImportExportHelper)
            : base(modeProvider, register)
        {
            _editVerb = Properties.Resources.Edit;
            _description = Properties.Resources.ManageStringTranslationsForProject;
            _helpTopic = "ProjectLocalization";
            // The icon is loaded by file name from this node's own assembly, which is resolved at
            // runtime from GetType(), rather than from a shared theme assembly.
            _icons = AssemblyResourceLoader.GetImage("Localization_668.png", GetType().Assembly.GetName().Name);
            _text = Properties.Resources.Localization;
            _documentManager = documentManager;
            _projectLocalizationService = projectLocalizationService;
            // Subject is set to the localization service, so the node stands for that service
            // object, and the editor opened later is opened on the same instance.
            Subject = _projectLocalizationService;
            _languageImportExportHelper = languageImportExportHelper;
        }

        public override string DefaultActionName
        {
            get { return _editVerb; }
        }

        public override string Description
        {
            get { return _description; }
        }

        public override string HelpTopic
        {
            get { return _helpTopic; }
        }

        public override ImageSource Icon
        {
            get { return _icons; }
        }

        public override string Text
        {
            get { return _text; }
        }

        /// <summary>
        /// The node never shows children, so the explorer draws it as a leaf.
        /// </summary>
        public override bool CanHaveChildren()
        {
            return false;
        }

        /// <summary>
        /// The default action is to edit. DefaultActionName returns the matching Edit label.
        /// </summary>
        public override void ExecuteDefaultAction()
        {
            EditLocalization();
        }

        public void ExportToCsv()
        {
            _languageImportExportHelper.OpenExportWindow();
        }

        public void ImportFromCsv()
        {
            _languageImportExportHelper.OpenImportWindow();
        }

        private void EditLocalization()
        {
            // The service must also implement IApplicationComponent. If it does not, this cast
            // throws InvalidCastException when the user opens the node.
            _documentManager.OpenEditor((IApplicationComponent)_projectLocalizationService, "");
        }
    }
}
