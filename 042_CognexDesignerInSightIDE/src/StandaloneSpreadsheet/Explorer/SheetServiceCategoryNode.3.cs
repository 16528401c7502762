using System;
using System.Composition;
using System.Windows.Media;

using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.InSight.Services;
using Cognex.Designer.IDE.Explorer;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Themes;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    /// <summary>
    /// Explorer node for the standalone sheet category.
    /// </summary>
    [Export(typeof(IDevService))]
    [Shared]
    class SheetServiceCategoryNode : ServiceCategoryNode
    {
        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        public override string Description 
        {
            get { return Resources.Spreadsheets; }
        }

        /// <summary>
        /// Gets the help topic for this node.
        /// </summary>
        public override string HelpTopic 
        {
            get { return HelpTopicKeyConstants.SpreadsheetServiceHelpTopic; }
        }

        /// <summary>
        /// Gets the node icon.
        /// </summary>
        public override ImageSource Icon 
        {
            get { return Images.SheetsNodeIcon; }
        }

        /// <summary>
        /// Gets an index that can be used to control the order of sheet category node.
        /// </summary>
        public override int Index
        {
            // Nodes are ordered by this value, so changing 200 moves the spreadsheet category
            // relative to its sibling categories.
            get { return 200; }
        }

        /// <summary>
        /// Adds a brand new Standalone Sheet to the Standalone Sheet category node.
        /// </summary>
        /// <param name="pathToFolder">The path to folder.</param>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            // Only a SheetService subject can hold standalone sheets; for any other subject
            // nothing is created and the call does nothing, so pathToFolder is never used.
            if (this.Subject is SheetService category)
            {
                var sheet = GlobalServiceProvider.Instance.CreateComponent<StandaloneSheet>(typeof(StandaloneSheet), "", category);
                // The sheet is attached to the category before its editor is opened, so the editor
                // always opens on a sheet that already belongs to the project.
                category.AddChild(sheet);
                GlobalServiceProvider.Instance.OpenEditor(sheet, "");
            }
        }

        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="subject">The subject of the node.</param>
        /// <returns>The node.</returns>
        protected override IBaseNode CreateNode(object subject)
        {
            // The cast throws InvalidCastException if a child subject is not a StandaloneSheet, so
            // this category must only list sheets.
            return new SheetNode((StandaloneSheet)subject, GlobalServiceProvider.Instance, (IDevEnvModeProvider)this.ModeProvider, this.Register);
        }
    }
}
