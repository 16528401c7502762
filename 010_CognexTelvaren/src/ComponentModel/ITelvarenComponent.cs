using System;

namespace Cognex.Telvaren.ComponentModel
{
  public interface ITelvarenComponent : ITelvarenNamedItem
  {
    bool IsDisposed { get; }
    event EventHandler Disposed;

    /// <summary>
    /// The children searched by browse name through ITelvarenComponentList.
    /// </summary>
    ITelvarenComponentList Components { get; }

    object Container { get; set; }
  }

}
