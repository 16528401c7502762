using System;
using Cognex.Designer.InSight.IDE.SpreadsheetBlock;

namespace Cognex.Designer.InSight.IDE.Actions;

/// <summary>
/// Manages action targeting.
/// </summary>
public interface IDisplayActionManager
{
    /// <summary>
    /// Gets current document.
    /// </summary>
    /// <remarks>Could be null.</remarks>
    IDisplayActionTarget? CurrentDocument { get; }

    /// <summary>
    /// Current document changed event.
    /// </summary>
    event EventHandler<EventArgs> CurrentDocumentChanged;
}
