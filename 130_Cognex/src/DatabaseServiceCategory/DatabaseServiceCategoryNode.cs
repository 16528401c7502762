/*
 * Supplies the explorer's database category node as a single shared MEF export of IDevService. It
 * fixes the category's description, help page, icon and sort index. It also wraps each subject it
 * is given in a DatabaseComponentNode that receives this node's ModeProvider and Register.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.ContextMenu;
using Cognex.Designer.IDE.Explorer.Internal.MenuItems;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.IDE.Internal.Search;
using DatabaseExplorer;
using System;
using System.Composition;
using System.Windows.Media;

namespace DatabaseServiceCategory
{
    // Explorer-nodes
    [Shared]
    [Export(typeof(IDevService))]
    internal class DatabaseServiceCategoryNode : ServiceCategoryNode
    {
        public override string Description => Resources.ConfigureApplicationDatabases;
        public override string HelpTopic => "Databases.htm";
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("Resources/Database_16.png", UriKind.Relative));
        public override int Index => 8;

        /// <summary>
        /// Left empty, so a request to add an item under this category has no effect, whatever
        /// itemName is.
        /// </summary>
        public override void AddNewItemToParent(string itemName = null)
        {
        }

        /// <summary>
        /// Casts each subject to IDatabase, so only database objects may be passed in; any other
        /// subject throws InvalidCastException.
        /// </summary>
        protected override IBaseNode CreateNode(object subject) => new DatabaseComponentNode((IDatabase)subject, ModeProvider, Register);
    }
}
