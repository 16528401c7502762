/*
 * Wraps a COM model-feature iterator interface behind a managed object. The COM pointer comes
 * either from the IntPtr constructor through SetImpl or, on the first GetCom call, from the static
 * factory, and every later call reuses it. CreatorClass lets native code build wrappers and hands
 * back a GCHandle to each one. Dispose reaches csw on both branches and suppresses finalization.
 * Changed subscribers share one delegate, and the state flag collection is built once per type.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
namespace Cognex.VisionPro.Implementation.Internal
{
  [CogDocSummaryAttribute("This shape model iterator object can only be created using the CreateSubFeatureIterator method of a CogGeneralContour shape model.")]
  [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeatureIterator\"]/CONTENT' />")]
  public partial class CogModelFeatureIteratorGC : CogObjectBase, IDaltaVanInternal, IDisposable, ICogModelFeatureIterator, ICogModelFeature, ICogChangedEvent
  {
    #region   	 COM interop
    [NonSerialized()]
    [CogDocNone]
    protected unsafe global::ICogModelFeatureIteratorGC_Disp* comPointer;
    [CogDocNone]
    protected static ccComFactory __factory;
    [CogDocNone]
    protected bool __disposed;
    [CogDocNone]
    internal virtual unsafe global::ICogModelFeatureIteratorGC_Disp* GetCom()
    {
      // The disposed check comes before the null check, so a disposed wrapper throws instead of
      // creating a fresh COM instance.
      if (this.__disposed)
        throw new ObjectDisposedException("CogModelFeatureIteratorGC");
      // This lazy path only runs for wrappers made with the parameterless constructor, which sets
      // no pointer.
      if (comPointer == null)
      {
        attachCom((global::ICogModelFeatureIteratorGC_Disp*) (void*) __factory.CreateInstance());
      }
      return comPointer;
    }

    [CogDocNone]
    protected static ICogComanagedCreator Creator;

    [CogDocNone]
    protected class CreatorClass : ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        // GCHandle.Alloc keeps the new wrapper reachable for as long as the handle is held, so
        // whoever receives the IntPtr must free the handle.
        return (IntPtr) GCHandle.Alloc(new CogModelFeatureIteratorGC(impl));
      }
    }
    #endregion

    [CogDocSummary("Constructs a new instance of this class.")]
    public CogModelFeatureIteratorGC()
    {
    }

    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public CogModelFeatureIteratorGC(IntPtr impl)
    {
      unsafe { SetImpl(impl); }
    }

    #region IDaltaVanInternal member
    [CogDocNone]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      // Because this goes through GetCom, asking for the impl can create the COM instance and
      // throws after disposal.
      return (IntPtr) GetCom();
    }
    #endregion

    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Weight may have changed.")]
    public const long SfWeight = 8388608L;
    
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Polarity may have changed.")]
    public const long SfPolarity = 16777216L;

    #region Dispose pattern
    [CogDocSummary("Releases all resources used by this object.  Do not attempt to access an object after it has been disposed.")]
    private void DisposeManaged()
    {
      csw();
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      // Both branches end in csw; true is passed by the public Dispose.
      if (A_0)
      {
        // Dispose managed resources.
        DisposeManaged();
      }
      else
      {
        // Release unmanaged-only resources.
        csw();
      }
    }
    
    public sealed override void Dispose()
    {
      Dispose(true);
      // Removes this from the finalization queue
      GC.SuppressFinalize(this);
    }
    #endregion

    [NonSerialized()]
    private CogChangedEventHandler changedHandler;

    [MethodImpl(MethodImplOptions.Synchronized)]
    private static StateFlagsCollection getStateFlags()
    {
      // The Synchronized attribute locks on the type here, so concurrent first calls build only
      // one collection.
      if (_stateFlags is null)
      {
        _stateFlags = new StateFlagsCollection(typeof(CogModelFeatureIteratorGC));
      }
      return _stateFlags;
    }

    StateFlagsCollection ICogChangedEvent.StateFlags
    {
      get { return getStateFlags(); }
    }

    [CogDocSummaryAttribute("Occurs when one or more parts of the object's state may have changed.")]
    public virtual event CogChangedEventHandler Changed
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { changedHandler = (CogChangedEventHandler) Delegate.Combine(changedHandler, value); }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { changedHandler = (CogChangedEventHandler) Delegate.Remove(changedHandler, value); }
    }

    [SpecialName()]
    protected virtual void raise_Changed(object value0, CogChangedEventArgs value1)
    {
      // Copying to a local keeps a handler removed on another thread between the null check and
      // the call from causing a null reference.
      var ev = changedHandler;
      if (ev != null)
        ev.Invoke(value0, value1);
    }

    private static long forceInit;

    /// <summary>
    /// Shared by all instances and filled lazily by getStateFlags.
    /// </summary>
    private static StateFlagsCollection _stateFlags;

  }
}
