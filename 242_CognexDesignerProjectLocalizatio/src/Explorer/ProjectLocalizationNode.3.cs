/*
 * Represents the project's localization entry in the explorer as a leaf node with resource-backed
 * text, description, help topic and icon. Its default action runs the shared open-editor command
 * for the node's Subject. The CSV menu items call ExportToCsv and ImportFromCsv, which forward to
 * Subject cast to ILanguageImportExportHelper. That explicit cast throws InvalidCastException if
 * the subject does not implement the interface.
 */
using System.Composition;
using System.Reflection;
using System.Windows.Media;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.MVVM;
using Cognex.Designer.ProjectLocalization.IDE.Explorer.Commands;
using Cognex.Designer.ProjectLocalization.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.ViewModel;
using Properties = Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer
{
    /// <summary>
    /// The export is typed as SystemBaseNode, so the node is supplied wherever that base type's
    /// exports are imported.
    /// </summary>
    [Export(typeof(SystemBaseNode))]
    internal class ProjectLocalizationNode : SystemBaseNode
    {
        public override string DefaultActionName
        {
            get { return Properties.Resources.Edit; }
        }

        public override string Description
        {
            get { return Properties.Resources.ManageStringTranslationsForProject; }
        }

        public override string HelpTopic
        {
            get { return Help.OpenProjectLocalization; }
        }

        public override ImageSource Icon
        {
            // The image is resolved on every read, using this assembly's simple name plus a
            // relative resource path. Renaming the assembly or moving the image breaks the lookup.
            get { return AssemblyResourceLoader.GetImage(GetType().Assembly.GetName().Name, @"Resources/Internalization_379.png"); }
        }

        public override string Text
        {
            get { return Properties.Resources.Localization; }
        }

        /// <inheritdoc />
        public override void ExecuteDefaultAction()
        {
            OpenEditor();
        }

        /// <inheritdoc />
        public override bool CanHaveChildren()
        {
            // Keeps the node a leaf in the explorer tree.
            return false;
        }

        private void OpenEditor()
        {
            // Passes the node's Subject and an empty path string as the command's arguments.
            DocumentEditorCommands.OpenEditor.Execute(Subject, "");
        }

        /// <summary>
        /// Exports all translations to a csv file. Called from <see cref="LocalizationExportToCsvMenuItem"/>.
        /// </summary>
        public void ExportToCsv()
        {      
            ((ILanguageImportExportHelper) this.Subject).OpenExportWindow();
        }

        /// <summary>
        /// Imports translations from a csv file. Called from <see cref="LocalizationImportFromCsvMenuItem"/>.
        /// </summary>
        public void ImportFromCsv()
        {
            ((ILanguageImportExportHelper) this.Subject).OpenImportWindow();
        }
    }
}
