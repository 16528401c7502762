/*
 * Holds a native class-factory pointer and interface-ID pointer, both initially null, and calls
 * ReleaseComObject on both the disposing and non-disposing paths of Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
  [CogDocNoneAttribute]
  public partial class ccComFactory : IDisposable
  {
    unsafe private IClassFactory* _ClassFactory = null;

    unsafe private _GUID* _ComIID = null;

    private void FinalReleaseComObject()
    {
      ReleaseComObject();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseComObject();
        return;
      }

      ReleaseComObject();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
