using System;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.Database.IDE;
using ConnectionNodes;

using Cognex.Designer.InSight.Database.IDE.Properties;
using System.Composition;
using System.Windows.Media;

namespace DatabaseNodes
{
    /// <summary>
    /// Base implementation for a service node in the explorer (database service)
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    internal class DatabaseServiceCategoryNode : ServiceCategoryNode
    {
        /// <inheritdoc />
        public override void AddNewItemToParent(string itemName = null)
        {
            // Connections are added only through the context menu dialog, which needs server
            // settings, so the generic add-by-name path is refused.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets node mapped object
        /// </summary>
        /// <param name="subject">Mapped object</param>
        /// <returns>Node</returns>
        protected override IBaseNode CreateNode(object subject)
        {
            // Every child of the database service is assumed to be an MsSqlDbConnection; any other
            // subject type makes this cast throw InvalidCastException.
            return new DatabaseConnectionNode((MsSqlDbConnection)subject, this.ModeProvider, this.Register);
        }

        /// <summary>
        /// Gets the node's index (sort order) in the parent
        /// </summary>
        public override int Index
        {
            // Position among the service category nodes in the explorer comes from the shared
            // index table.
            get { return Indices.DatabaseServices; }
        }


        /// <summary>
        /// Gets a description about what the service category node is used for
        /// </summary>
        public override string Description
        {
            get { return Resources.DatabaseNodeDescription; }
        }

        /// <summary>
        /// Indicates whether this node can create a folder
        /// </summary>
        /// <returns>True if this node can create folder items; False otherwise.</returns>
        public override bool CanCreateFolder()
        {
            // The service holds only connections, so folders are not offered.
            return false;
        }


        /// <summary>
        /// Gets the service help topic that is specific to the service category.
        /// </summary>
        public override string HelpTopic
        {
            get { return Resources.HelpTopic_Database_Main; }
        }

        /// <summary>
        /// Gets the node image
        /// </summary>
        public override ImageSource Icon
        {
            // The service icon differs from the per-connection icon so the category node is
            // distinct from its children.
            get { return AssemblyResourceLoader.GetImage(new Uri(Resources.ImagePath_DatabaseService)); }
        }
    }
}
