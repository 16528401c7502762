/*
 * Exported as a menu action under Edit, it hands the display framework the watch-cell action of
 * the spreadsheet editor behind the active target.
 */
using System;
using System.Composition;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.InSight.Controls;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.InSight.IDE.Properties;

namespace Cognex.Designer.InSight.IDE.Actions.ResultsQueueConfiguration
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Class that provides an action to switch to Watch cell tool
    /// </summary>
    [Export(typeof (IMenuAction))]
    class WatchCellAction : DisplayAction
    {
        protected override SolmetorAction GetSolmetorAction(IDisplayActionTarget target)
        {
            // A block editor is unwrapped to its inner spreadsheet editor, while a bare
            // spreadsheet editor is used directly.
            var sbEditor = target as SpreadsheetBlockEditor;
            SpreadsheetEditor editor = null;
            if (sbEditor != null)
                editor = sbEditor.SpreadsheetEditor;
            else if (target is SpreadsheetEditor)
                editor = (SpreadsheetEditor) target;

            // Any other target type, or a block editor whose inner editor is null, throws instead
            // of returning null.
            if (editor == null)
                throw new InvalidCastException();

            return editor.WatchCell;
        }

        public WatchCellAction()
            : base()
        {
            DisplayName = Resources.WatchCell_2;
            Path = Strings.Edit;
        }
    }
}
