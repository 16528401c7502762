namespace Cognex.VisionPro.TwoDSymbol
{
  using System;
  using System.ComponentModel;
  using System.Runtime.InteropServices;
  using System.Runtime.Serialization;
  using Cognex.VisionPro.Implementation;
  using Cognex.VisionPro.Implementation.Internal;

  /// <summary>
  ///  this class is deprecated.
  /// </summary>
  [Serializable]
  [Obsolete]
  [CogDocRemarks("this class is deprecated.")]
  [CogDocSummary("Class containing a 2D Symbol Verify supplemental result.")]
  public partial class Cog2DSymbolVerifySupplementalResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
# pragma warning restore
  {
    /// <summary>
    /// One factory per wrapped type, shared by all instances; it makes the native object when an
    /// instance was built without one.
    /// </summary>
    [CogDocNone()]
    private static ccComFactory __factory;

    // Declare the COM interface that will be wrapped
    [NonSerialized]
    [CogDocNone()]
    unsafe private ICog2DSymbolVerifySupplementalResult_Disp* __com;

    /// <summary>
    /// Once set, every later _com() call throws instead of touching the native object.
    /// </summary>
    [CogDocNone()]
    private bool __disposed;
    
    /// <summary>The Creator is used when a ComanagedObject (e.g. CogXxx) returns another
    /// one (CogYyy). For example, CogIntersectLineLineResult.SegmentA returns a CogLine.</summary>
    [CogDocNone()]
    static ICogComanagedCreator Creator;
    
    /// <summary>
    /// Gives the native pointer used by every member. It throws after disposal, and it creates the
    /// native object lazily if none is attached yet. A wrapper made with the parameterless
    /// constructor therefore owns no native object until first use.
    /// </summary>
    [CogDocNone()]
    unsafe internal ICog2DSymbolVerifySupplementalResult_Disp* _com()
    {
      if (__disposed)
        throw new ObjectDisposedException("Cog2DSymbolVerifySupplementalResult");
      if (__com == null)
      {
        // attachCom stores the pointer in __com, so this branch runs at most once per instance
        // unless the pointer is cleared again.
        attachCom((ICog2DSymbolVerifySupplementalResult_Disp*)__factory.CreateInstance());
      }
      return __com;
    }
    
    // serialization  
    /// <summary>deserialize CogXxxxxx class data</summary>
    unsafe private Cog2DSymbolVerifySupplementalResult(SerializationInfo info, StreamingContext context)
    {
      // _com() runs first, so deserialization fills a freshly created native object rather than a
      // null one.
      Module1.qc((IUnknown*)this._com(), info, context);
      // Keeps the wrapper alive until the native call returns; otherwise a finalizer could release
      // the native object mid-call.
      GC.KeepAlive(this);
    }


    // constructor
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public Cog2DSymbolVerifySupplementalResult()
    {
    }
    
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public Cog2DSymbolVerifySupplementalResult(IntPtr impl)
    {
      ((IDaltaVanInternal) this).SetImpl(impl);
    }
    
    /// <summary>
    /// Hands out the raw native pointer with no extra reference added here. The wrapper must stay
    /// alive while the caller uses it.
    /// </summary>
    [CogDocNone()]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      return new System.IntPtr((void*)this._com());
    }
    
    // interface ISerializable
    void System.IDisposable.Dispose()
    {
      // Finalization is suppressed before disposing, so the native object is released once,
      // through Dispose, and never again by the finalizer.
      GC.SuppressFinalize(this);
      this.Dispose(true);
    }

    /// <summary>
    /// Explicit implementation forwards to the virtual method so derived classes can extend what
    /// gets serialized.
    /// </summary>
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(info, context);
    }
    
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Native state is written into the same SerializationInfo that the private deserializing
      // constructor reads back with qc.
      Module1.qb((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }

    // interface ICloneable
    object ICloneable.Clone()
    {
      return Clone();
    }
    
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
      // The copy comes from a constructor taking an instance of the same type, not from
      // serialization here.
      return new Cog2DSymbolVerifySupplementalResult(this);
    }

    /// <summary>
    /// No native events are forwarded for this type, so incoming notifications are ignored.
    /// </summary>
    [CogDocNone()]
    void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}

    /// <summary>
    /// Used when native code returns this type. The returned handle pins a new wrapper around the
    /// given pointer, and whoever receives it must free the GCHandle.
    /// </summary>
    [CogDocNone()]
    private class CreatorClass: ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        return (IntPtr)GCHandle.Alloc(new Cog2DSymbolVerifySupplementalResult(impl));
      }
    }
  }
#pragma warning disable 1591
  [Serializable]
  public partial class Cog2DSymbolVerifyIntrnlResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
# pragma warning restore
  {
    [CogDocNone()]
    private static ccComFactory __factory;

    // Declare the COM interface that will be wrapped
    [NonSerialized]
    [CogDocNone()]
    unsafe private ICogObject* __com;

    [CogDocNone()]
    private bool __disposed;
    
    /// <summary>The Creator is used when a ComanagedObject (e.g. CogXxx) returns another
    /// one (CogYyy). For example, CogIntersectLineLineResult.SegmentA returns a CogLine.</summary>
    [CogDocNone()]
    static ICogComanagedCreator Creator;
    
    /// <summary>
    /// Same lazy-create and disposed check as the other wrappers, but typed as the generic
    /// ICogObject interface.
    /// </summary>
    [CogDocNone()]
    unsafe internal ICogObject* _com()
    {
      if (__disposed)
        throw new ObjectDisposedException("Cog2DSymbolVerifyIntrnlResult");
      if (__com == null)
      {
        attachCom((ICogObject*)__factory.CreateInstance());
      }
      return __com;
    }
    
    // serialization  
    /// <summary>deserialize CogXxxxxx class data</summary>
    unsafe private Cog2DSymbolVerifyIntrnlResult(SerializationInfo info, StreamingContext context)
    {
      Module1.qc((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }


    // constructor
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public Cog2DSymbolVerifyIntrnlResult()
    {
    }
    
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public Cog2DSymbolVerifyIntrnlResult(IntPtr impl)
    {
      ((IDaltaVanInternal) this).SetImpl(impl);
    }
    
    [CogDocNone()]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      return new System.IntPtr((void*)this._com());
    }
    
    // interface ISerializable
    void System.IDisposable.Dispose()
    {
      GC.SuppressFinalize(this);
      this.Dispose(true);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(info, context);
    }
    
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      Module1.qb((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }

    // interface ICloneable
    object ICloneable.Clone()
    {
      return Clone();
    }
    
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
      return new Cog2DSymbolVerifyIntrnlResult(this);
    }

    [CogDocNone()]
    void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}

    [CogDocNone()]
    private class CreatorClass: ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        return (IntPtr)GCHandle.Alloc(new Cog2DSymbolVerifyIntrnlResult(impl));
      }
    }
  }
  /// <summary>
  ///  this class is deprecated.
  /// </summary>
  [Serializable]
  [Obsolete]
  [CogDocRemarks("this class is deprecated.")]
  [CogDocSummary("Class containing 2D Symbol Verify result.")]
  public partial class Cog2DSymbolVerifyResult : CogObjectBase, IDaltaVanInternal, IDisposable, ICloneable, ISerializable
# pragma warning restore
  {
    [CogDocNone()]
    private static ccComFactory __factory;

    // Declare the COM interface that will be wrapped
    [NonSerialized]
    [CogDocNone()]
    unsafe private ICog2DSymbolVerifyResult_Disp* __com;

    [CogDocNone()]
    private bool __disposed;
    
    /// <summary>The Creator is used when a ComanagedObject (e.g. CogXxx) returns another
    /// one (CogYyy). For example, CogIntersectLineLineResult.SegmentA returns a CogLine.</summary>
    [CogDocNone()]
    static ICogComanagedCreator Creator;
    
    [CogDocNone()]
    unsafe internal ICog2DSymbolVerifyResult_Disp* _com()
    {
      if (__disposed)
        throw new ObjectDisposedException("Cog2DSymbolVerifyResult");
      if (__com == null)
      {
        attachCom((ICog2DSymbolVerifyResult_Disp*)__factory.CreateInstance());
      }
      return __com;
    }
    
    // serialization  
    /// <summary>deserialize CogXxxxxxx class data</summary>
    unsafe private Cog2DSymbolVerifyResult(SerializationInfo info, StreamingContext context)
    {
      Module1.qc((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }


    // constructor
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public Cog2DSymbolVerifyResult()
    {
    }
    
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public Cog2DSymbolVerifyResult(IntPtr impl)
    {
      ((IDaltaVanInternal) this).SetImpl(impl);
    }
    
    [CogDocNone()]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      return new System.IntPtr((void*)this._com());
    }
    
    // interface ISerializable
    void System.IDisposable.Dispose()
    {
      GC.SuppressFinalize(this);
      this.Dispose(true);
    }

    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
    {
      GetObjectData(info, context);
    }
    
    protected virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      Module1.qb((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }

    // interface ICloneable
    object ICloneable.Clone()
    {
      return Clone();
    }
    
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject")]
    protected virtual object Clone()
    {
      return new Cog2DSymbolVerifyResult(this);
    }

    [CogDocNone()]
    void IDaltaVanInternal.OnEvent(IntPtr pviid, int dispID, int numArgs, IntPtr pvArgs) {}

    [CogDocNone()]
    private class CreatorClass: ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        return (IntPtr)GCHandle.Alloc(new Cog2DSymbolVerifyResult(impl));
      }
    }
  }
  /// <summary>
  ///  this class is deprecated.
  /// </summary>
  [Serializable]
  [Obsolete]
  [CogDocRemarks("this class is deprecated.")]
  [CogDocSummary("Tool which performs 2D symbol verification.")]
  [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
  [CogDefaultToolInputTerminal(1, "Region", "Region")]
  [CogDefaultToolInputTerminal(2, "RunParams.Pattern", "RunParams.Pattern")]
  [CogDefaultToolOutputTerminal(0, "Result.MetricsAIM.OverallSymbolGrade", "Result.MetricsAIM.OverallSymbolGrade")]
  [Editor("Cognex.VisionPro.TwoDSymbol.Cog2DSymbolVerifyEditV2, Cognex.VisionPro.TwoDSymbol.Controls, Version=59.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
  public partial class Cog2DSymbolVerifyTool : CogToolBase, IDaltaVanInternal, IDisposable
# pragma warning restore
  {
    [CogDocNone()]
    private static ccComFactory __factory;

    // Declare the COM interface that will be wrapped
    [NonSerialized]
    [CogDocNone()]
    unsafe private ICog2DSymbolVerifyTool_Disp* __com;

    [CogDocNone()]
    private bool __disposed;
    
    /// <summary>The Creator is used when a ComanagedObject (e.g. CogXxx) returns another
    /// one (CogYyy). For example, CogIntersectLineLineResult.SegmentA returns a CogLine.</summary>
    [CogDocNone()]
    static ICogComanagedCreator Creator;
    /// <summary>
    /// Change-flag bits continue after the base tool's bits. NextSfBase + 0 is reserved here, and
    /// the public flags start at +1.
    /// </summary>
    static private long Sf0 = CogToolBase.NextSfBase + 0L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by LastRunRecordEnable may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordEnable may have changed.")]
    public static long SfLastRunRecordEnable = CogToolBase.NextSfBase + 1L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by LastRunRecordDiagEnable may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by LastRunRecordDiagEnable may have changed.")]
    public static long SfLastRunRecordDiagEnable = CogToolBase.NextSfBase + 2L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by CurrentRecordEnable may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by CurrentRecordEnable may have changed.")]
    public static long SfCurrentRecordEnable = CogToolBase.NextSfBase + 3L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by InputImage may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by InputImage may have changed.")]
    public static long SfInputImage = CogToolBase.NextSfBase + 4L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by Region may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Region may have changed.")]
    public static long SfRegion = CogToolBase.NextSfBase + 5L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by RunParams may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by RunParams may have changed.")]
    public static long SfRunParams = CogToolBase.NextSfBase + 6L;
    
    /// <summary>This bit will be set in the EventArgs of a Changed event every time the
    /// value returned by Result may have changed.</summary>
    [CogDocSummary("This bit will be set in the EventArgs of a Changed event every time the value returned by Result may have changed.")]
    public static long SfResult = CogToolBase.NextSfBase + 7L;
    /// <summary>
    /// Evaluated during static initialization so that the tool's type registration runs before any
    /// instance is used.
    /// </summary>
    private static long forceInit = _ForceCogToolTypeInitialized(typeof(Cog2DSymbolVerifyTool));
    
    [CogDocNone()]
    unsafe internal ICog2DSymbolVerifyTool_Disp* _com()
    {
      if (__disposed)
        throw new ObjectDisposedException("Cog2DSymbolVerifyTool");
      if (__com == null)
      {
        attachCom((ICog2DSymbolVerifyTool_Disp*)__factory.CreateInstance());
      }
      return __com;
    }
    
    // serialization  
    /// <summary>deserialize CogXxxxxxx class data</summary>
    unsafe private Cog2DSymbolVerifyTool(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      Module1.qc((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }


    // constructor
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class.")]
    public Cog2DSymbolVerifyTool()
    {
    }
    
    /// <summary>constructor</summary>
    [CogDocSummary("Constructs a new instance of this class using com pointer.")]
    public Cog2DSymbolVerifyTool(IntPtr impl)
    {
      ((IDaltaVanInternal) this).SetImpl(impl);
    }
    
    [CogDocNone()]
    unsafe IntPtr IDaltaVanInternal.GetImpl()
    {
      return new System.IntPtr((void*)this._com());
    }
    
    // interface ISerializable
    protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      // Base data must be written before the native data, matching the order the deserializing
      // constructor reads them.
      base.GetObjectData(info, context);
      Module1.qb((IUnknown*)this._com(), info, context);
      GC.KeepAlive(this);
    }

    // interface ICloneable
    [CogDocSummary("Returns a deep copy of this class instance.  Derived classes that implement Clone should override this method; other clients who wish to clone this instance should call ICloneable.Clone. See also CogSerializer.DeepCopyObject.")]
    protected override object Clone()
    {
      return new Cog2DSymbolVerifyTool(this);
    }
    
    // interface ICogToolSetWithSubject
    protected override unsafe void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
    {
      // The record is built from the native tool. The enable flags passed in are not used here.
      IntPtr com = new System.IntPtr((void*)this._com());
      CogComanagedToolUtility.CreateCurrentRecord(com, newRecord);
      GC.KeepAlive(this);
    }
    
    /// <summary>
    /// Same as the current record: the native side decides the content, and both enable arguments
    /// are ignored here.
    /// </summary>
    protected override unsafe void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
    {
      IntPtr com = new System.IntPtr((void*)this._com());
      CogComanagedToolUtility.CreateLastRunRecord(com, newRecord);
      GC.KeepAlive(this);
    }

    [CogDocNone()]
    private class CreatorClass: ICogComanagedCreator
    {
      public virtual IntPtr CreateInstance(IntPtr impl)
      {
        return (IntPtr)GCHandle.Alloc(new Cog2DSymbolVerifyTool(impl));
      }
    }
  }
}
