/*
 * Registers a shared context-menu entry, labelled from the "_NewSheet" resource and placed first
 * in the "1New" category, which reuses the base new-item entry and only names the spreadsheet
 * category node as its target.
 */
using System;
using System.Composition;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Explorer.Nodes;
using Cognex.Designer.IDE.Explorer.Nodes.Internal;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Explorer.ContextMenu;

namespace Cognex.Designer.InSight.IDE.StandaloneSpreadsheet.Explorer
{
    [Shared,
        ExportContextMenuEntry(typeof(Properties.Resources), "_NewSheet", CategorySet = "1New", OrderSet = 1)]
    class NewSheetMenuItem : CategoryNodeNewMenuItem
    {
        [ImportingConstructor]
        public NewSheetMenuItem(IDevEnvModeProvider modeProvider)
            : base(modeProvider)
        {
        }

        /// <summary>
        /// Returning SheetServiceCategoryNode is the only sheet-specific behaviour in this entry,
        /// and everything else comes from the base class.
        /// </summary>
        protected override Type GetCategoryTypeNode()
        {
            return typeof(SheetServiceCategoryNode);
        }
    }
}
