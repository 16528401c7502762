using System.Collections.Generic;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;
using Cognex.InSight.Controls.Display;

namespace Cognex.Designer.InSight.IDE;

/// <summary>
/// Provides base for document object with spreadsheet blocks inside.
/// </summary>
public interface ISpreadsheetEditorContainer : IDisplayActionTarget, ICellNameEntryCollectionFactory
{
    /// <summary>
    /// Gets the spreadsheet editor.
    /// </summary>
    SpreadsheetEditor SpreadsheetEditor { get; }

    /// <summary>
    /// Gets a value indicating whether this instance is active..
    /// </summary>
    bool IsActive { get; }

    /// <summary>
    /// Gets a spreadsheet container.
    /// </summary>
    ISpreadsheetContainer SpreadsheetContainer { get; }

    /// <summary>
    /// Creates the context menu items.
    /// </summary>
    /// <param name="editor">The editor.</param>
    /// <returns>Context menu items.</returns>
    List<ISpreadsheetContextMenuItem> CreateContextMenuItems(SpreadsheetEditor editor);

    /// <summary>
    /// Updates editor actions.
    /// </summary>
    /// <param name="editor">The editor.</param>
    void UpdateActions(SpreadsheetEditor editor);

    /// <summary>
    /// Runs the editor.
    /// </summary>
    void Run(bool dirty);
}
