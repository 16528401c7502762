/*
 * A named component whose latest result can be read and whose changes raise ResultChanged.
 */
using System;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenTool : ITelvarenComponent, ITelvarenNamedItem
  {
    ITelvarenToolResult Result { get; }
    event EventHandler ResultChanged;
  }
}
