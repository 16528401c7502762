namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    using System;
    using System.Composition;
    using System.Windows.Media;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Controls;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Explorer.Nodes;
    using Cognex.Designer.IDE.Explorer.Nodes.Internal;
    using Cognex.Designer.InSight.Services;
    using Cognex.Designer.Themes;
    using IDE.Properties;

    /// <summary>
    /// Exports the <see cref="SheetServiceCategoryNode"/> class into the Designer application.
    /// </summary>
    [Export (typeof (IDevService)), Shared]
    internal partial class SheetServiceCategoryNode : ServiceCategoryNode
    {
        /// <summary>
        /// Gets the name of the service description displayed in for this <see cref="IDevService"/>.
        /// </summary>
        /// <value>A <see cref="string"/> value indicating the friendly name of this <see cref="StandaloneSheet"/> instance.</value>
        public override string Description
        {
            get 
            {
                // A localized string from the project resources, so the category name follows the
                // UI language.
                return Resources.Spreadsheets;
            }
        }

        /// <summary>
        /// Gets a value indicating the name of the help topic.
        /// </summary>
        /// <value>The help-file path not including the '.chm' extension.</value>
        /// <seealso cref="IExplorerNode.HelpTopic" />
        public override string HelpTopic
        {
            get
            {
                // The path to the spreadsheet overview help topic, without the '.chm' extension.
                return "/Subsystems/Spreadsheet/Topics/Overview/Spreadsheets.htm";
            }
        }

        /// <summary>
        /// Gets the small-format icon for this service type.
        /// </summary>
        /// <value>A small-format icon for this service type.</value>
        /// <seealso cref="IDevService.Icon" />
        public override ImageSource Icon
        {
            get { return Cognex.Designer.Themes.Images.SheetsNodeIcon; }
        }

        /// <summary>
        /// Gets the index of this explorer node in the containing explorer node.
        /// </summary>
        /// <value>A zero-based index of this node within the containing parent.</value>
        public override int Index
        {
            // A fixed position value of 200, used to order this category among its sibling
            // categories rather than counting them.
            get { return 200; }
        }

        /// <summary>
        /// Adds a new sheet to the parent category node and opens it in the editor.
        /// </summary>
        public override void AddNewItemToParent(string pathToFolder = null)
        {
            var service = Subject as SheetService;            
            if (service == null)
                return;

            // Only a SheetService subject can take a new sheet, so any other subject, or none,
            // adds nothing and opens no editor.
            var sheet = Designer.CreateComponent<StandaloneSheet>(typeof(StandaloneSheet), "", service);
            service.AddChild(sheet);

            DocumentManager.OpenEditor(sheet, "");
        }

        protected override IBaseNode CreateNode(object subject)
        {
            // The cast assumes every subject given to this category is a StandaloneSheet; any
            // other type throws InvalidCastException.
            return new SheetNode((StandaloneSheet)subject, DocumentManager, this.ModeProvider, Register);
        }
    }
}
