/*
 * Holds native class-factory and interface-ID pointers and calls ov when disposed. Both the
 * disposing and the non-disposing paths of Dispose(bool) call ov in the same way, and the public
 * Dispose runs the disposing path.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.Implementation.Internal
{
  #region CogDoc Exclusions
  [CogDocNone]
  #endregion
  public partial class ccComFactory : IDisposable
  {
    private unsafe global::IClassFactory* _ClassFactory;
    private unsafe global::_GUID* _ComIID;

    #region IDisposable Members

    private void Destroy()
    {
      ov();
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
        ov();
      else
      {
        ov();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // Tells the runtime not to run any finalizer for this object once ov has run through
      // Dispose(true).
      GC.SuppressFinalize(this);
    }

    #endregion
  }
}
