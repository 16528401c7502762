using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.Database.IDE;
using Cognex.Designer.InSight.Database.IDE.Properties;
using Cognex.Designer.InSight.Database.IDE.Windows;
using System;
using System.Composition;
using System.Windows.Media;

namespace ConnectionNodes
{
    /// <summary>
    /// Implements explorer node for a database connection
    /// </summary>
    internal partial class DatabaseConnectionNode : ProjectComponentNode
    {
        /// <summary>
        /// Gets the connection's icon
        /// </summary>
        public override ImageSource Icon
        {
            // The icon is loaded from the resource path each time the property is read.
            get { return AssemblyResourceLoader.GetImage(new Uri(Resources.ImagePath_DatabaseConnection)); }
        }

        /// <summary>
        /// Gets the connection's description
        /// </summary>
        public override string Description
        {
            get
            {
                // A node without a subject shows an empty tooltip rather than failing in the
                // formatting below.
                if (this.ComponentSubject == null)
                {
                    return string.Empty;
                }

                // Tooltip shows the server and database; a blank or whitespace database name is
                // shown as the default-database text. A null server name formats as empty.
                return string.Format(Resources.DatabaseNodeToolTip,
                   this.ComponentSubject?.Settings?.ServerName,
                   string.IsNullOrWhiteSpace(this.ComponentSubject?.Settings?.DatabaseName)
                      ? Resources.DatabaseNodeToolTipDefaultDatabaseValue
                      : this.ComponentSubject?.Settings?.DatabaseName);
            }
        }

        /// <summary>
        /// This node can have children
        /// </summary>
        /// <returns>True</returns>
        public override bool CanHaveChildren()
        {
            // Connection nodes accept children but not folders.
            return true;
        }

        /// <summary>
        /// Indicates whether this node can create a new folder
        /// </summary>
        /// <returns>False</returns>
        public override bool CanCreateFolder()
        {
            return false;
        }
    }
}
