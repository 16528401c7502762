using System;

namespace Cognex.VisionPro.Implementation
{
  /// <summary>
  /// ICogToolPaletteTool defines the interface that implements all the features that
  /// any tool palette tool is required to have.  All tools will have to make the
  /// BeginTransaction, ExecuteCommand, and EndTransaction events work.  The delegate
  /// for ExecuteCommand takes ICogToolPaletteCommand which will tell the tool
  /// what it should do in the transaction.  All tools must also implement the
  /// the Enabled property and corresponding EnabledChanging and EnabledChanged events.
  /// </summary>
  public interface ICogToolPaletteTool
  {
    /// <summary>
    /// Fired when the tool is about to begin a transaction.
    /// </summary>
    event System.EventHandler BeginTransaction;

    /// <summary>
    /// Fired to get the data from the tool.
    /// </summary>
    event CogToolPaletteCommandHandler ExecuteCommand;

    /// <summary>
    /// Fired when the tool is about to end a transaction.
    /// </summary>
    event System.EventHandler EndTransaction;

    /// <summary>
    /// Gets or sets whether this tool is enabled.  Tools can be disabled to prevent
    /// transactions from happening while they are in progress.  For example, a tool
    /// that is used to debug another tool might be dependent on the results from
    /// that other tool.  The tool knows that it is in that state and will disable
    /// itself and all the tools in the palette with the exception if the yellow arrow.
    /// </summary>
    bool Enabled {get; set;}

    /// <summary>
    /// Fired when the Enabled property is about to change.
    /// </summary>
    event System.EventHandler EnabledChanging;

    /// <summary>
    /// Fired after the Enabled property has changed.
    /// </summary>
    event System.EventHandler EnabledChanged;
  }
}
