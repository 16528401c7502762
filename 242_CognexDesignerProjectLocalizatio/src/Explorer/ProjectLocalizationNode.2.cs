using System.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Interop;
using System.Windows.Media;
using Cognex.Designer.Controls.Input.DirectoryDialog;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Utils.Contracts;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer
{
    /// <summary>
    /// Representation of project localization translations within explorer tree view. 
    /// </summary>
    [Export(typeof(SystemBaseNode))]
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "Recommended for node extension by SDK team.")]
    internal partial class ProjectLocalizationNode : SystemBaseNode
    {
        /// <inheritdoc />
        public override string DefaultActionName => Resources.Edit;

        /// <inheritdoc />
        public override string Description => Resources.ManageStringTranslationsForProject;

        /// <inheritdoc />
        public override string HelpTopic => HelpUrls.ProvjectLocalization;

        /// <inheritdoc />
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(Assembly.GetExecutingAssembly().GetName().Name, "Localization.ico");

        /// <inheritdoc />
        public override string Text => Resources.Localization;

        /// <inheritdoc />
        public override bool CanHaveChildren()
        {
            // A leaf node, so the tree shows no expander for it.
            return false;
        }

        /// <inheritdoc />
        public override void ExecuteDefaultAction()
        {
            // Double-clicking or otherwise invoking the node opens the editor, the same as the
            // Edit action named by DefaultActionName.
            OpenEditor();
        }

        /// <summary>
        /// Open the export dialog that exports the translations to CSV.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Specifically want a method.")]
        public void ExportToCsv()
        {
            // The helper owns the dialog; this node only forwards the request so menu items need
            // nothing but the node.
            _languageImportExportHelper.OpenExportWindow();
        }

        /// <summary>
        /// Open the import dialog that imports the translations from CSV.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Specifically want a method.")]
        public void ImportFromCsv()
        {
            // Import goes through the same helper as export, so both dialogs share its state for
            // this node.
            _languageImportExportHelper.OpenImportWindow();
        }

        /// <summary>
        /// Opens the IDE editor for the localization.
        /// </summary>
        private void OpenEditor()
        {
            // If Subject is not an IProjectLocalizationService, the cast yields null and null is
            // passed on to OpenEditor.
            Documents.OpenEditor(Subject as IProjectLocalizationService, string.Empty);
        }
    }
}
