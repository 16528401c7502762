/*
 * Wraps a native two-image operator object that lives in MivaNix.ImageProcessing.ffi.dll and
 * exposes its settings, its Changed event and its Execute call to managed code. Every public
 * member follows one path: check that Handle is not null, pass the native pointer from ToHandle()
 * to the matching extern in the nested InteropSupport class, turn the returned status into an
 * exception with ThrowIfError, and only then convert any out value. The only managed state is
 * _interopHandle, so each property read or write goes to the native object and nothing is cached
 * here. Changed subscriptions go through EventManager, which uses InteropSupport.ChangedEvent to
 * register a native callback that raises the managed event.
 */
#region Using directives

using System;
using System.Diagnostics;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using InstanceData = global::Cognex.Rbbt.Interop.InstanceData;
using MivaNix;
using MivaNix.ImageProcessing;
using MivaNix.ImageProcessing.Implementation;
using MivaNix.Meta;

using _Self = MivaNix.ImageProcessing.IPTwoImageSubtract;

#endregion

namespace MivaNix.ImageProcessing {
/// <summary>
/// Sealed and built on IPTwoImageOperatorBase, so callers holding the base type reach the overrides
/// here. Those overrides forward to this type's own native entry points.
/// </summary>
public sealed class IPTwoImageSubtract: IPTwoImageOperatorBase, IObject {
  #region Public static members

  /// <summary>
  /// Being a const, this value is copied into each calling assembly when that assembly is compiled,
  /// so changing it takes effect in other assemblies only after they are rebuilt.
  /// </summary>
  public const long SfOverflowMode = 1024;

  #endregion Public static members

  #region Public instance members
  /// <summary>
  /// Holds the native object this wrapper forwards to. Equality, hashing and every native call
  /// depend on it. The null checks throughout treat a null handle as a disposed object.
  /// </summary>
  private InteropHandle _interopHandle;

  /// <summary>
  /// Exposes the handle as the interface type. Each member reads this property, not the field, when
  /// it checks for disposal.
  /// </summary>
  public override IInteropHandle Handle {
    get { return _interopHandle; }
  }

  #region .ctor

  /// <summary>
  /// Creates a new native instance. The status from the native constructor is checked before the
  /// out value is wrapped, so a failed construction throws and leaves no handle behind.
  /// </summary>
  public IPTwoImageSubtract() {
    InstanceData r_;
    InstanceData result;
    r_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Construct_(out result);
    r_.ThrowIfError();
    _interopHandle = new InteropHandle(result);
  }

  #region Interop constructor

  /// <summary>
  /// Wraps a native object that already exists, with no native call and no null check. A null
  /// handle here makes every later member throw ObjectDisposedException.
  /// </summary>
  internal IPTwoImageSubtract(InteropHandle handle) {
    _interopHandle = handle;
  } /*.end ctor*/

  #endregion Interop constructor

  #endregion .ctor


  #region Event: Changed

  /// <summary>
  /// Add and remove both forward to EventManager with the same handle and the same id 0. A handler
  /// can only be removed with the same id it was added with. Both accessors throw
  /// ObjectDisposedException once Handle is null.
  /// </summary>
  public override event EventHandler<ChangedEventArgs> Changed {
    add {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The second type argument names InteropSupport.ChangedEvent, the class that holds the
      // native callback for this type.
      EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
    }
    remove {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
    }
  } 

  #endregion Event: Changed


  #region Property: OverflowMode
  /// <summary>
  /// The enum value crosses the native boundary as its underlying integer. Its members must
  /// therefore keep the numbers the native side expects, and reordering them changes the meaning of
  /// stored values.
  /// </summary>
  public IPTwoImageSubtractOverflowModeConstants OverflowMode {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      IPTwoImageSubtractOverflowModeConstants result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_OverflowMode(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The setter returns no value, so the status from the native setter is checked directly on
      // the call result.
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_OverflowMode(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: ImageAAlignmentX
  /// <summary>
  /// Each get and set is a separate native call. No range check is made here, so a value the native
  /// object refuses shows up only as the exception from ThrowIfError. DebuggerHidden keeps the
  /// debugger from stepping into these accessors.
  /// </summary>
  public override double ImageAAlignmentX {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      double result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAAlignmentX(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAAlignmentX(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: ImageAAlignmentY
  public override double ImageAAlignmentY {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      double result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAAlignmentY(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAAlignmentY(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: ImageAlignmentEnabled
  /// <summary>
  /// The bool is marshalled as one byte (I1) in both the getter and the setter declarations. The
  /// default Win32 BOOL is four bytes, so dropping that attribute would misread the value.
  /// </summary>
  public override bool ImageAlignmentEnabled {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      bool result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAlignmentEnabled(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAlignmentEnabled(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: ImageBAlignmentX
  public override double ImageBAlignmentX {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      double result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageBAlignmentX(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageBAlignmentX(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: ImageBAlignmentY
  public override double ImageBAlignmentY {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      double result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageBAlignmentY(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageBAlignmentY(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: MergedSpaceTreeName
  /// <summary>
  /// The native getter returns a pointer, not a string. GetString turns it into a managed string
  /// only after the status check has passed.
  /// </summary>
  public override string MergedSpaceTreeName {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      IntPtr result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_MergedSpaceTreeName(this.ToHandle(), out result);
      r.ThrowIfError();
      return result.GetString();
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      // The setter marshals the value as an LPStr, a null-terminated ANSI string. Characters the
      // system code page cannot represent may not read back unchanged through the getter.
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_MergedSpaceTreeName(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: RegionModeA
  /// <summary>
  /// RegionModeA and RegionModeB share one enum type but are set separately. Each presumably
  /// governs how the region passed for its own image is used by Execute.
  /// </summary>
  public override RegionModeConstants RegionModeA {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      RegionModeConstants result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_RegionModeA(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_RegionModeA(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: RegionModeB
  public override RegionModeConstants RegionModeB {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      RegionModeConstants result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_RegionModeB(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_RegionModeB(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: SpaceTreeMode
  /// <summary>
  /// Stored on the native object like the other settings, and read from there on every access.
  /// </summary>
  public override IPTwoImageSpaceTreeModeConstants SpaceTreeMode {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      IPTwoImageSpaceTreeModeConstants result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_SpaceTreeMode(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
    [global::System.Diagnostics.DebuggerHidden]
    set  {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Set_SpaceTreeMode(this.ToHandle(), value).ThrowIfError();
    }
  }
  #endregion

  #region Property: ChangedEventSuspended
  /// <summary>
  /// Read-only from managed code. Its value changes only through SuspendChangedEvent and
  /// ResumeAndRaiseChangedEvent or on the native side, and it is fetched again on each read.
  /// </summary>
  public override int ChangedEventSuspended {
    [global::System.Diagnostics.DebuggerHidden]
    get {
      if (this.Handle == null) {
        throw new ObjectDisposedException("Handle");
      }
      InstanceData r;
      int result;
      r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ChangedEventSuspended(this.ToHandle(), out result);
      r.ThrowIfError();
      return result;
    }
  }
  #endregion

  #region Method: Execute(IImage,IImage,IRegion,IRegion)
  /// <summary>
  /// Runs the operator on the native side with the current settings. The two images and two regions
  /// are passed only as native pointers from ToHandle(). The result comes back as a new managed
  /// wrapper, not as one of the inputs.
  /// </summary>
  public override IImage Execute(IImage inputImageA, IImage inputImageB, IRegion regionA, IRegion regionB) {
    if (this.Handle == null) {
      throw new ObjectDisposedException("Handle");
    }
    InstanceData r_;
    InstanceData result;
    // Arguments are converted in order A image, B image, A region, B region. The entry point name
    // encodes this order and must match the native export exactly.
    r_ = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_(this.ToHandle(), inputImageA.ToHandle(), inputImageB.ToHandle(), regionA.ToHandle(), regionB.ToHandle(), out result);
    r_.ThrowIfError();
    // The out InstanceData is turned into an IImage only after the status check. A failed run
    // therefore throws before any result object is built.
    return result.GetObject<IImage>();
  }
  #endregion

  #region Method: ResumeAndRaiseChangedEvent()
  /// <summary>
  /// Pairs with SuspendChangedEvent. It forwards to the native object, which owns the suspension
  /// state that ChangedEventSuspended reports.
  /// </summary>
  public override void ResumeAndRaiseChangedEvent() {
    if (this.Handle == null) {
      throw new ObjectDisposedException("Handle");
    }
    InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
  }
  #endregion

  #region Method: SuspendChangedEvent()
  /// <summary>
  /// Forwards to the native object. Call it before a batch of setter calls and follow it with
  /// ResumeAndRaiseChangedEvent.
  /// </summary>
  public override void SuspendChangedEvent() {
    if (this.Handle == null) {
      throw new ObjectDisposedException("Handle");
    }
    InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
  }
  #endregion

  #region Method: GetTypeMeta() const
  /// <summary>
  /// The type description is built by the native object and wrapped as a TypeMeta after the status
  /// check.
  /// </summary>
  public override TypeMeta GetTypeMeta() {
    if (this.Handle == null) {
      throw new ObjectDisposedException("Handle");
    }
    InstanceData r;
    InstanceData result;
    r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_GetTypeMeta_const_(this.ToHandle(), out result);
    r.ThrowIfError();
    return result.GetObject<TypeMeta>();
  }
  #endregion

  #region ToString
  /// <summary>
  /// The text comes from the native object. Unlike the default object.ToString, this throws
  /// ObjectDisposedException once Handle is null, so logging code that formats a disposed instance
  /// will fail.
  /// </summary>
  public override string ToString() {
    if (this.Handle == null) {
      throw new ObjectDisposedException("Handle");
    }
    InstanceData r;
    IntPtr result;
    r = InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_ToString_(this.ToHandle(), out result);
    r.ThrowIfError();
    return result.GetString();
  }
  #endregion

  #region Equals, GetHashCode
  /// <summary>
  /// The hash comes from the native address. Two wrappers around the same native object, for
  /// example one from each constructor, hash alike.
  /// </summary>
  public override int GetHashCode() {
    if (this.Handle == null) {
      throw new ObjectDisposedException("Handle");
    }
    return Handle.Address.GetHashCode();
  }

  /// <summary>
  /// Returns false for null or for any other type. Otherwise it calls GetHashCode on both sides, so
  /// a null Handle on either object throws ObjectDisposedException instead of returning false.
  /// </summary>
  public override bool Equals(object obj) {
    if (!(obj is IPTwoImageSubtract other)) {
      return false;
    }
    // The hash comparison is a quick reject. The address comparison decides the result, so
    // equality means both wrappers point at the same native object.
    return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
  } /*.end Equals*/

  /// <summary>
  /// The casts to object call the reference comparison, not this operator, which avoids endless
  /// recursion. Two nulls are equal, and a null on one side only is not.
  /// </summary>
  public static bool operator ==(_Self a, _Self b) {
    if ((object)a == null) {
      return (object)b == null;
    } else {
      return a.Equals(b);
    }
  } /*.end operator ==*/

  /// <summary>
  /// Defined as the negation of ==, so the two operators cannot disagree.
  /// </summary>
  public static bool operator !=(_Self a, _Self b) {
    return !(a == b);
  } /*.end operator !=*/

  #endregion Equals, GetHashCode

  #endregion Public instance members
  /// <summary>
  /// Holds the native entry points and the event plumbing. It is private, so only this class calls
  /// them. Every entry point returns an InstanceData status that the callers check with
  /// ThrowIfError.
  /// </summary>
  private static class InteropSupport {
    /// <summary>
    /// The library is found by file name at first call, through the usual DLL search order. A
    /// missing library or export surfaces as an exception at that first call, not when the type
    /// loads.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Construct_")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Construct_(out InstanceData _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_OverflowMode")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_OverflowMode(IntPtr instance, out IPTwoImageSubtractOverflowModeConstants _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAAlignmentX")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAAlignmentX(IntPtr instance, out double _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAAlignmentY")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAAlignmentY(IntPtr instance, out double _OutResult_);

    /// <summary>
    /// The I1 attribute must match the one on the matching setter declaration so that both
    /// directions use one byte.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAlignmentEnabled")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageAlignmentEnabled(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageBAlignmentX")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageBAlignmentX(IntPtr instance, out double _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageBAlignmentY")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ImageBAlignmentY(IntPtr instance, out double _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_MergedSpaceTreeName")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_MergedSpaceTreeName(IntPtr instance, out IntPtr _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_RegionModeA")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_RegionModeA(IntPtr instance, out RegionModeConstants _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_RegionModeB")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_RegionModeB(IntPtr instance, out RegionModeConstants _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_SpaceTreeMode")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_SpaceTreeMode(IntPtr instance, out IPTwoImageSpaceTreeModeConstants _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ChangedEventSuspended")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_OverflowMode")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_OverflowMode(IntPtr instance, IPTwoImageSubtractOverflowModeConstants newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAAlignmentX")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAAlignmentX(IntPtr instance, double newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAAlignmentY")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAAlignmentY(IntPtr instance, double newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAlignmentEnabled")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageAlignmentEnabled(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageBAlignmentX")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageBAlignmentX(IntPtr instance, double newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageBAlignmentY")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_ImageBAlignmentY(IntPtr instance, double newVal);

    /// <summary>
    /// LPStr chooses the ANSI encoding for this parameter only. The getter's returned pointer is
    /// decoded separately by GetString.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_MergedSpaceTreeName")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_MergedSpaceTreeName(IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPStr)] string newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_RegionModeA")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_RegionModeA(IntPtr instance, RegionModeConstants newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_RegionModeB")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_RegionModeB(IntPtr instance, RegionModeConstants newVal);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Set_SpaceTreeMode")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Set_SpaceTreeMode(IntPtr instance, IPTwoImageSpaceTreeModeConstants newVal);

    /// <summary>
    /// The EntryPoint string must match the exported symbol character for character. Renaming the
    /// managed method is harmless only while EntryPoint stays as it is.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Execute_0_const_MivaNix_IImage_ref__1_const_MivaNix_IImage_ref__2_const_MivaNix_IRegion_ptr__3_const_MivaNix_IRegion_ptr_(IntPtr instance, IntPtr inputImageA, IntPtr inputImageB, IntPtr regionA, IntPtr regionB, out InstanceData _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_ResumeAndRaiseChangedEvent_")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_ResumeAndRaiseChangedEvent_(IntPtr instance);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_SuspendChangedEvent_")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_SuspendChangedEvent_(IntPtr instance);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_GetTypeMeta_const_")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_ToString_")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_ToString_(IntPtr instance, out IntPtr _OutResult_);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_Member_Get_SfOverflowMode")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_Member_Get_SfOverflowMode(out long _OutResult_);

    /// <summary>
    /// Registers a native callback under a subscriber id. The releaseGCHandle pointer comes from
    /// the InteropEventHandler base through Subscribe below.
    /// </summary>
    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_ChangedEvent_Subscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IPTwoImageSubtractChangedEventCallback callback, IntPtr releaseGCHandle);

    [global::System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPTwoImageSubtract_ChangedEvent_Unsubscribe")]
    public static extern InstanceData MivaNix_ImageProcessing_IPTwoImageSubtract_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

    /// <summary>
    /// The Out attribute on arg0 affects only how the argument is marshalled. The managed callback
    /// reads arg0 as an input and converts it to ChangedEventArgs.
    /// </summary>
    public delegate void IPTwoImageSubtractChangedEventCallback(InstanceData sender, [global::System.Runtime.InteropServices.Out] InstanceData arg0);

    /// <summary>
    /// Passes native Changed notifications on to managed handlers. EventManager creates it by type,
    /// which is why it needs a parameterless constructor.
    /// </summary>
    public class ChangedEvent: InteropEventHandler<ChangedEventArgs> {
      public ChangedEvent(): base() {
        callback = new IPTwoImageSubtractChangedEventCallback(
          (InstanceData sender, InstanceData arg0) => {
            // The sender and the argument are both rebuilt as managed objects from their
            // InstanceData before the base class raises the event.
            base.Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
          });
      } /*.end ctor*/

      /// <summary>
      /// The field keeps the delegate reachable for as long as this handler object lives. If only a
      /// temporary delegate were passed, the garbage collector could reclaim it while native code
      /// still held its function pointer.
      /// </summary>
      private IPTwoImageSubtractChangedEventCallback callback;

      /// <summary>
      /// Subscribe and Unsubscribe here must be given the same subscriber id for one registration.
      /// Native failures are turned into exceptions.
      /// </summary>
      protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
        InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      } /*.end Subscribe*/

      /// <summary>
      /// Removes the native registration for the given subscriber id, and throws if the native call
      /// reports an error.
      /// </summary>
      protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
        InteropSupport.MivaNix_ImageProcessing_IPTwoImageSubtract_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      } /*.end Unsubscribe*/
    } /*.end class ChangedEvent*/

  } /*.end interopsupport*/
} /*.end class*/
} /*.end namespace*/
