using System;

namespace Cognex.Telvaren.ComponentModel
{

  /// <summary>
  /// ResultChanged signals a new Result; update timing follows ITelvarenUpdateControl.
  /// </summary>
  public interface ITelvarenToolResultService : ITelvarenUpdateControl
  {
    ITelvarenToolResult Result { get; }
    event EventHandler ResultChanged;
  }
}
