/*
 * Reference counting. AddReference returns an int, and Dispose comes from IDisposable. It is
 * hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

namespace Cognex.Telvaren.ComponentModel
{

  [ComVisible(false)]
  public interface ITelvarenReferenceCount : IDisposable
  {
    int AddReference();
  }
}
