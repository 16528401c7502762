/*
 * Adds a Localization node to the IDE explorer tree that cannot have children. Its default Edit
 * action opens the localization document editor for the node's subject. The CSV export and import
 * methods look up the project localization service through the host framework and ask it to open
 * its windows. The label, description and help topic come from fixed values and resources.
 */
using System.Composition;
using Cognex.Designer.Core;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.ProjectLocalization.IDE.Properties;

namespace Cognex.Designer.ProjectLocalization.IDE.Explorer
{
    [Export(typeof(SystemBaseNode))]
    internal class ProjectLocalizationNode : SystemBaseNode
    {
        public override string DefaultActionName
        {
            get { return Resources.Edit; }
        }

        public override string Description
        {
            get { return Resources.ManageStringTranslationsForProject; }
        }

        public override string HelpTopic
        {
            get { return "Localization"; }
        }

        public override System.Windows.Media.ImageSource Icon
        {
            // The icon is loaded from the assembly of the node's runtime type, found by its name.
            get { return AssemblyResourceLoader.GetImage(GetType().Assembly.GetName().Name, "icons/16x16/Localization.png"); }
        }

        public override string Text
        {
            get { return Resources.Localization; }
        }

        public override bool CanHaveChildren()
        {
            return false;
        }

        public override void ExecuteDefaultAction()
        {
            EditProjectLocalization();
        }

        public void ExportToCsv()
        {
            // The service is looked up again on each call instead of being kept in a field.
            var service = HostDesignerFramework.GetFramework().GetService<IProjectLocalizationService>();
            service.OpenExportWindow();
        }

        public void ImportFromCsv()
        {
            var service = HostDesignerFramework.GetFramework().GetService<IProjectLocalizationService>();
            service.OpenImportWindow();
        }

        private void EditProjectLocalization()
        {
            // Subject must be an IApplicationComponent, or the cast throws InvalidCastException;
            // the editor opens with an empty path.
            DocumentManager.OpenEditor((IApplicationComponent)Subject, string.Empty);
        }
    }
}
