/*
 * Supplies an explorer category node for database services, with a fixed description, icon and
 * position, and turns each child object it is given into a database node.
 */
namespace ServiceExplorer
{
    using System.Windows.Media;
    using Cognex.Designer.Database;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;

    internal class DatabaseServicesNode : ServiceCategoryNode
    {
        public override string Description
        {
            get
            {
                return Resource.GetString("CategoryDescription");
            }
        }

        public override string HelpTopic
        {
            get
            {
                return null;
            }
        }

        public override ImageSource Icon
        {
            get
            {
                return AssemblyResourceLoader.GetImage("Cognex.Designer.Database.IDE", "Categories\\Database");
            }
        }

        public override int Index
        {
            get
            {
                return 3;
            }
        }

        protected override Cognex.Designer.IDE.Explorer.IBaseNode CreateNode(object c)
        {
            // The direct cast throws InvalidCastException when c is not an IDatabase, so callers
            // must pass only database objects here.
            IDatabase m = (IDatabase)c;
            return new dDpgFoCXWKARwYyyRK.DatabaseNode(m);
        }
    }
}
