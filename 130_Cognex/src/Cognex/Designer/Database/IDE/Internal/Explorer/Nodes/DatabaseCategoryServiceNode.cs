using Cognex.Designer.Database.IDE.Properties;
using Cognex.Designer.Database.Services;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using System;
using System.Composition;
using System.Windows.Media;

namespace Cognex.Designer.Database.IDE.Internal.Explorer.Nodes
{
    /// <summary>
    /// A node in the Project Explorer marking the root node for
    /// the Database service category. Used to ensure 
    /// that all database items are located under a common node.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    class DatabaseCategoryServiceNode : ServiceCategoryNode
    {
        #region IServiceNode

        /// <inheritdoc />
        public override string Description => Resources.ConfigureApplicationDatabases;
        /// <inheritdoc />
        public override string HelpTopic => Resources._2918;
        /// <inheritdoc />
        public override ImageSource Icon => AssemblyResourceLoader.GetImage(new Uri("pack://application:,,,/Cognex.Designer.Database.IDE;component/Icons/DatabaseTopCategoryServiceIcon.png"));
        /// <inheritdoc />
        public override int Index => 8;
        /// <inheritdoc />
        public override void AddNewItemToParent(string pathToFolder = null)
        {
        }

        #endregion

        /// <inheritdoc />
        protected override IBaseNode CreateNode(object subject)
        {
            // Each subject under this category becomes a database node; a subject that is not a
            // database makes the cast throw.
            return new DatabaseNode((IDatabase)subject, ModeProvider, Register);
        }
    }
}
