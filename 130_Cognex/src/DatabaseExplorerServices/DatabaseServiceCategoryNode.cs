/*
 * Supplies the explorer's Databases category as an exported dev service, giving its description,
 * help topic, icon and sort index, and wraps database subjects in DatabaseConnectionNode items.
 */
using Cognex.Designer.Database;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using DatabaseExplorerNodes;
using System;
using System.Composition;
using System.Windows.Media;

namespace DatabaseExplorerServices
{
    /// <summary>
    /// Shared makes the composition container hand the same instance to every importer of
    /// IDevService.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    class DatabaseServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description => Resources.ConfigureApplicationDatabases;

        public override string HelpTopic => HelpTopics.Databases;

        public override ImageSource Icon => 
            AssemblyResourceLoader.GetImage(new Uri("/Cognex.Designer.Database.IDE;component/Resources/Databases.png", UriKind.Relative));

        public override int Index => 8;

        /// <summary>
        /// Left empty, so requests to add an item to this category are ignored whatever parameter
        /// name is given.
        /// </summary>
        public override void AddNewItemToParent(string parameterName = null)
        {
        }

        protected override IBaseNode CreateNode(object subject)
        {
            // The cast throws InvalidCastException for a subject that is not an IDatabase; the
            // node also receives the base class's ModeProvider and Register.
            return new DatabaseConnectionNode((IDatabase)subject, ModeProvider, Register);
        }
    }
}
