using Cognex.Designer.Database;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using System;
using System.Windows.Media;
namespace DatabaseExplorer
{
    /// <summary>
    /// Explorer category grouping database items; each subject under it gets a DatabaseNode.
    /// </summary>
    internal class DatabaseCategoryNode : ServiceCategoryNode
    {
        /// <summary>
        /// Gets the description.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Database Manager";
            }
        }

        /// <summary>
        /// Gets the help topic of the explorer node.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Gets the Visual Tool Icon
        /// </summary>
        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage("Cognex.Designer.Database.IDE.dll", "Cognex.Designer.Database.IDE.Resources.Database.png");
            }
        }

        /// <summary>
        /// Gets the display index in relation to other explorer categories.
        /// </summary>
        public override int Index
        {
            get
            {
                // Position among explorer categories; changing it reorders the tree.
                return 3;
            }
        }

        /// <summary>
        /// Adding new items is not supported by this category.
        /// </summary>
        public override void AddNewItemToParent(string name = null)
        {
            // Items in this category cannot be created from the explorer.
            throw new NotSupportedException();
        }
        /// <summary>
        /// Generates node instance.
        /// </summary>
        protected override IBaseNode CreateNode(object subject)
        {
            // The cast throws if a subject is not an IDatabase.
            IDatabase db = (IDatabase)subject;
            return new DatabaseNodes.DatabaseNode(db);
        }
    }
}
