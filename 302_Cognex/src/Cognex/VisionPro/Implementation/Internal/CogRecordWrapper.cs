/*
 * Wraps a native ICogRecord pointer as an ICogRecordConstructor. ConstructSubRecords passes the
 * stored pointer and the target record to CopySubRecords, and Copy builds a new wrapper from the
 * stored pointer. Both explicit disposal and finalization call __Dispose__.
 */
using System;
using Cognex.VisionPro;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
using Runtime = System.Runtime;
public partial class CogRecordWrapper: ICogRecordConstructor, IDisposable
{
  private unsafe global::ICogRecord* pRecord;
  unsafe public virtual void ConstructSubRecords(ICogRecord @record, int flags) {
    IntPtr p = new IntPtr(this.pRecord);
    CopySubRecords(p, @record);
  }
  unsafe public virtual ICogRecordConstructor Copy() {
    IntPtr p = new IntPtr(this.pRecord);
    return new CogRecordWrapper(p);
  }

  private void __CogRecordWrapper__() {
    this.__Dispose__();
  }
  [Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
  protected virtual void Dispose([System.Runtime.InteropServices.MarshalAsAttribute( Runtime.InteropServices.UnmanagedType.U1)] bool disposing) {
    if (disposing) {
      this.__Dispose__();
    } else {
      this.__Dispose__();
    }
  }
  /// <summary>
  /// SuppressFinalize keeps the finalizer from disposing again after an explicit Dispose.
  /// </summary>
  public void Dispose()
  {
      this.Dispose(true);

      GC.SuppressFinalize(this);
  }
  ~CogRecordWrapper()
  {
      this.Dispose(false);
  }
}
}
