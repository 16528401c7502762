using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

// The spreadsheet display's context-menu contracts: no part held them; part 055's deep-learning actions implement
// them and its provider contributes them (part 042's editors build lists of the items). Only the members the
// implementers give.
namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// An entry of the spreadsheet display's context menu.
    /// </summary>
    public interface ISpreadsheetContextMenuItem
    {
        string Header { get; }

        string ToolTip { get; }

        string AutomationId { get; }

        BitmapImage Image { get; }

        Visibility Visibility { get; }

        ICommand Command { get; }

        bool IsEnabled { get; }
    }

    /// <summary>
    /// Contributes entries to the context menu of a spreadsheet display.
    /// </summary>
    public interface ISpreadsheetContextMenuProvider
    {
        /// <summary>
        /// Orders this provider's entries relative to other providers.
        /// </summary>
        int Order { get; }

        /// <summary>
        /// The entries for the given display.
        /// </summary>
        IEnumerable<ISpreadsheetContextMenuItem> ProvideActions(SolmetorInSightDisplay display);
    }
}
