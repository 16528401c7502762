namespace MivaNix.Implementation.Internal {
using System;
using MivaNix.Meta;

/// <summary>
/// A multi-pen object contains a table of simple pens and interactive pens,
/// where each simple pen consists of a color, line width, and line style,
/// and each interactive pen consists of three simple pens for its normal,
/// selected, and dragged display states.
/// </summary>
public sealed class GraphicMultiPen : ChangedEventShareableBase, IGraphicMultiPen, Cognex.Rbbt.IObject, MivaNix.Meta.IHaveFakePropertyMeta {
#pragma warning disable 1591
  /// <summary>
  /// This exposes the same handle that the members pass to native code through
  /// Conversion.ToHandle(this).
  /// </summary>
  public override Cognex.Rbbt.Interop.IInteropHandle Handle {
    get {
      return _interopHandle;
    }
  }
  /// <summary>
  /// These three constants are distinct powers of two (1, 2, 4). They are declared here as
  /// literals, while InteropSupport also has native getters for the same names.
  /// </summary>
  public const long SfPenCount = 1L;
  public const long SfGetPenKey = 2L;
  public const long SfGetPenType = 4L;
#pragma warning restore 1591

  private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

#pragma warning disable 1591
  /// <summary>
  /// Every native entry point here returns an InstanceData status, and each caller checks it with
  /// ThrowIfError. An out value is therefore only used when the call reports success.
  /// </summary>
  private sealed class InteropSupport {
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_Construct_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_Get_PenCount", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_Get_PenCount(System.IntPtr instance, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_Get_ChangedEventSuspended", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_AddInteractivePen_0_int32_t_1_int32_t_2_int32_t", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_AddInteractivePen_0_int32_t_1_int32_t_2_int32_t(System.IntPtr instance, int simplePenKeyWhenNormal, int simplePenKeyWhenSelected, int simplePenKeyWhenDragged, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_AddSimplePen_0_MivaNix_Color32_1_int32_t_2_MivaNix_GraphicLineStyleConstants", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_AddSimplePen_0_MivaNix_Color32_1_int32_t_2_MivaNix_GraphicLineStyleConstants(System.IntPtr instance, MivaNix.Color32 color, int lineWidth, MivaNix.GraphicLineStyleConstants lineStyle, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_GetInteractivePenAttributes_0_int32_t_1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_GetInteractivePenAttributes_0_int32_t_1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(System.IntPtr instance, int interactivePenKey, out int simplePenKeyWhenNormal, out int simplePenKeyWhenSelected, out int simplePenKeyWhenDragged);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_GetPenKey_0_int32_tconst_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_GetPenKey_0_int32_tconst_(System.IntPtr instance, int index, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_GetPenType_0_int32_tconst_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_GetPenType_0_int32_tconst_(System.IntPtr instance, int key, out MivaNix.GraphicMultiPenPenTypeConstants _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_GetSimplePenAttributes_0_int32_t_1_MivaNix_Color32_ref__2_int32_t_ref__3_MivaNix_GraphicLineStyleConstants_ref_const_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_GetSimplePenAttributes_0_int32_t_1_MivaNix_Color32_ref__2_int32_t_ref__3_MivaNix_GraphicLineStyleConstants_ref_const_(System.IntPtr instance, int simplePenKey, out MivaNix.Color32 color, out int lineWidth, out MivaNix.GraphicLineStyleConstants lineStyle);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_RemovePen_0_int32_t", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_RemovePen_0_int32_t(System.IntPtr instance, int key);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_SetInteractivePenAttributes_0_int32_t_1_int32_t_2_int32_t_3_int32_t", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_SetInteractivePenAttributes_0_int32_t_1_int32_t_2_int32_t_3_int32_t(System.IntPtr instance, int interactivePenKey, int simplePenKeyWhenNormal, int simplePenKeyWhenSelected, int simplePenKeyWhenDragged);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_SetSimplePenAttributes_0_int32_t_1_MivaNix_Color32_2_int32_t_3_MivaNix_GraphicLineStyleConstants", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_SetSimplePenAttributes_0_int32_t_1_MivaNix_Color32_2_int32_t_3_MivaNix_GraphicLineStyleConstants(System.IntPtr instance, int simplePenKey, MivaNix.Color32 color, int lineWidth, MivaNix.GraphicLineStyleConstants lineStyle);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_ResumeAndRaiseChangedEvent_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_SuspendChangedEvent_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_SuspendChangedEvent_(System.IntPtr instance);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_GetTypeMeta_const_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_ToString_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_Member_Get_SfPenCount", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_Member_Get_SfPenCount(out long _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_Member_Get_SfGetPenKey", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_Member_Get_SfGetPenKey(out long _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_Member_Get_SfGetPenType", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_Member_Get_SfGetPenType(out long _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_ChangedEvent_Subscribe", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, GraphicMultiPenChangedEventCallback callback, System.IntPtr releaseGCHandle);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_GraphicMultiPen_ChangedEvent_Unsubscribe", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_GraphicMultiPen_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

    /// <summary>
    /// The sender and the argument arrive as InstanceData and are turned into managed objects by
    /// Conversion.GetObject before Raise runs.
    /// </summary>
    public delegate void GraphicMultiPenChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

    public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs> {
      private GraphicMultiPenChangedEventCallback callback;
      public ChangedEvent() {
        // The lambda is stored in a field so the delegate handed to native code stays reachable
        // for as long as this ChangedEvent object lives. A lambda passed straight into the
        // Subscribe call could be collected after that call returns, while native code still holds
        // it.
        callback = (sender, arg0) => Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
      }
      protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {
        // The same callback instance is registered for every subscription made through this
        // ChangedEvent. The release-handle function pointer comes from the base handler and is
        // passed through unchanged.
        MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
      }
      protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
        // Unsubscribe is keyed by subscriberId only, so the id must match the one used in
        // Subscribe.
        MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
      }
    }
  }
#pragma warning restore 1591

  /// <summary>
  /// Constructs a new GraphicMultiPen instance.
  /// </summary>

  public GraphicMultiPen() {
    Cognex.Rbbt.Interop.InstanceData _OutResult_;
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_Construct_(out _OutResult_);
    _InteropResult_.ThrowIfError();
    // The handle is wrapped only after ThrowIfError succeeds. If native construction fails, the
    // constructor throws and no instance with a half-set handle exists.
    _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_)
  ;
  }

  /// <summary>
  /// This wraps a handle that already exists; no native object is constructed. The handle is stored
  /// as given, and if it is null, every member that checks _interopHandle throws
  /// ObjectDisposedException.
  /// </summary>
  internal GraphicMultiPen(Cognex.Rbbt.Interop.InteropHandle handle) {
    _interopHandle = handle;
  }

  /// <summary>
  /// Occurs when the Changed event is raised.
  /// </summary>

  public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed {
    add {
      // This check runs before Handle is used, so adding a handler to a wrapper without a handle
      // throws ObjectDisposedException instead of reaching native code.
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // The subscriber id 0L is passed to EventManager on both add and remove. The two accessors
      // must keep using the same id so a remove finds the handler that add registered.
      Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.ChangedEvent>(Handle, 0L, value);
    }
    remove {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      // This uses the same id and handle as the add accessor. Any change to one accessor must be
      // mirrored in the other.
      Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
    }
  }

  /// <summary>
  /// The number of pens this multi-pen contains.
  /// </summary>

  public int PenCount {
    get {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      int _OutResult_;
      // Conversion.ToHandle(this) supplies the native instance pointer. The count comes from
      // native code on every read and is never cached here.
      var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_Get_PenCount(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      // The out value is returned only after ThrowIfError, so a failed read never yields a stale
      // or default count.
      _InteropResult_.ThrowIfError();
      return _OutResult_;
    }
  }

  /// <summary>
  /// When greater than zero, indicates that changes to this object are being
  /// temporarily ignored even if ChangedEvent handlers are subscribed.
  /// </summary>

  public override int ChangedEventSuspended {
    get {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      int _OutResult_;
      // The suspension state lives on the native object, so the value reflects every
      // SuspendChangedEvent and ResumeAndRaiseChangedEvent call made on it, not only calls made
      // through this wrapper.
      var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      return _OutResult_;
    }
  }

  /// <summary>
  /// Adds a new interactive pen, specifying existing simple pens for each
  /// display state (normal, selected, and dragged).
  /// </summary>
  /// <param name="simplePenKeyWhenNormal">
  /// The key of an existing simple pen that is used when the graphic is in
  /// its normal display state.
  /// </param>
  /// <param name="simplePenKeyWhenSelected">
  /// The key of an existing simple pen that is used when the graphic is in
  /// its selected display state.
  /// </param>
  /// <param name="simplePenKeyWhenDragged">
  /// The key of an existing simple pen that is used when the graphic is in
  /// its dragged display state.
  /// </param>
  /// <returns>A key that can be passed to GetInteractivePenAttributes or SetInteractivePenAttributes.</returns>

  public int AddInteractivePen(int simplePenKeyWhenNormal, int simplePenKeyWhenSelected, int simplePenKeyWhenDragged) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    int _OutResult_;
    // The three simple pen keys are passed in normal, selected, dragged order. That order must
    // match the native signature, because the keys are plain ints and a swap would not be caught
    // at compile time.
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_AddInteractivePen_0_int32_t_1_int32_t_2_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), simplePenKeyWhenNormal, simplePenKeyWhenSelected, simplePenKeyWhenDragged, out _OutResult_);
    _InteropResult_.ThrowIfError();
    return _OutResult_;
  }

  /// <summary>
  /// Adds a new simple pen, specifying its color, line width, and line
  /// style.
  /// </summary>
  /// <param name="color">The new pen's color.</param>
  /// <param name="lineWidth">The new pen's line width.</param>
  /// <param name="lineStyle">The new pen's line style.</param>
  /// <returns>
  /// A key that can be passed to GetSimplePenAttributes or
  /// SetSimplePenAttributes.
  /// </returns>

  public int AddSimplePen(MivaNix.Color32 color, int lineWidth, MivaNix.GraphicLineStyleConstants lineStyle) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    int _OutResult_;
    // The returned key is a simple pen key. It is the value that AddInteractivePen expects for
    // each of its three state arguments.
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_AddSimplePen_0_MivaNix_Color32_1_int32_t_2_MivaNix_GraphicLineStyleConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), color, lineWidth, lineStyle, out _OutResult_);
    _InteropResult_.ThrowIfError();
    return _OutResult_;
  }

  /// <summary>
  /// Gets the attributes of an interactive pen.
  /// </summary>
  /// <param name="interactivePenKey">
  /// The key of the interactive pen whose attributes are to be returned.
  /// </param>
  /// <param name="simplePenKeyWhenNormal">
  /// The key of the simple pen to use when the graphic is in its normal
  /// display state.
  /// </param>
  /// <param name="simplePenKeyWhenSelected">
  /// The key of the simple pen to use when the graphic is in its selected
  /// display state.
  /// </param>
  /// <param name="simplePenKeyWhenDragged">
  /// The key of the simple pen to use when the graphic is in its dragged
  /// display state.
  /// </param>

  public void GetInteractivePenAttributes(int interactivePenKey, out int simplePenKeyWhenNormal, out int simplePenKeyWhenSelected, out int simplePenKeyWhenDragged) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // The out parameters are filled by the native call, and ThrowIfError runs afterwards. On
    // failure the exception propagates, and callers should not rely on what the out variables
    // hold.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_GetInteractivePenAttributes_0_int32_t_1_int32_t_ref__2_int32_t_ref__3_int32_t_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), interactivePenKey, out simplePenKeyWhenNormal, out simplePenKeyWhenSelected, out simplePenKeyWhenDragged).ThrowIfError();
  }

  /// <summary>
  /// Returns the key for the pen at a given index.
  /// </summary>
  /// <param name="index">The index of the pen whose key is to be returned.</param>
  /// <returns>The key for the pen at the given index.</returns>

  public int GetPenKey(int index) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    int _OutResult_;
    // An index and a key are different numbers. Use this method to turn an index (one per pen, as
    // counted by PenCount) into the key that GetPenType, RemovePen and the attribute methods take.
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_GetPenKey_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _OutResult_);
    _InteropResult_.ThrowIfError();
    return _OutResult_;
  }

  /// <summary>
  /// Returns the type of the pen with the given key.
  /// </summary>
  /// <param name="key">The key of the pen whose type is to be returned.</param>
  /// <returns>The type of the pen with the given key.</returns>

  public MivaNix.GraphicMultiPenPenTypeConstants GetPenType(int key) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    MivaNix.GraphicMultiPenPenTypeConstants _OutResult_;
    // The result tells whether a key names a simple or an interactive pen. This decides whether
    // GetSimplePenAttributes or GetInteractivePenAttributes applies to that key.
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_GetPenType_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key, out _OutResult_);
    _InteropResult_.ThrowIfError();
    return _OutResult_;
  }

  /// <summary>
  /// Gets the attributes of a simple pen.
  /// </summary>
  /// <param name="simplePenKey">
  /// The key of the simple pen whose attributes are to be returned.
  /// </param>
  /// <param name="color">The pen's color.</param>
  /// <param name="lineWidth">The pen's line width.</param>
  /// <param name="lineStyle">The pen's line style.</param>

  public void GetSimplePenAttributes(int simplePenKey, out MivaNix.Color32 color, out int lineWidth, out MivaNix.GraphicLineStyleConstants lineStyle) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // The color, width and style are returned together through out parameters in one native call.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_GetSimplePenAttributes_0_int32_t_1_MivaNix_Color32_ref__2_int32_t_ref__3_MivaNix_GraphicLineStyleConstants_ref_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), simplePenKey, out color, out lineWidth, out lineStyle).ThrowIfError();
  }

  public override MivaNix.Meta.TypeMeta GetTypeMeta() {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    Cognex.Rbbt.Interop.InstanceData _OutResult_;
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
    _InteropResult_.ThrowIfError();
    // Type metadata is built by native code and converted to a managed TypeMeta through
    // Conversion.GetObject.
    return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
  }

  /// <summary>
  /// Removes the pen with the given key.
  /// </summary>
  /// <param name="key">The key of the simple or interactive pen to remove.</param>

  public void RemovePen(int key) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // One call removes either kind of pen, because simple and interactive pens share the same key
    // space here.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_RemovePen_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), key).ThrowIfError();
  }

  /// <summary>
  /// Resumes raising the Changed event and raises it.
  /// </summary>

  public override void ResumeAndRaiseChangedEvent() {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // This is the counterpart of SuspendChangedEvent. Per the ChangedEventSuspended description,
    // suspension is a count, so each suspend should be paired with one resume before changes are
    // reported again.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
  }

  /// <summary>
  /// Changes the pens that will be used when the specified interactive pen
  /// is drawn in its normal, selected, and/or dragged display states.
  /// </summary>
  /// <param name="interactivePenKey">
  /// The key of the interactive pen to change.
  /// </param>
  /// <param name="simplePenKeyWhenNormal">
  /// The key of the simple pen to use when the graphic is in its normal
  /// display state.
  /// </param>
  /// <param name="simplePenKeyWhenSelected">
  /// The key of the simple pen to use when the graphic is in its selected
  /// display state.
  /// </param>
  /// <param name="simplePenKeyWhenDragged">
  /// The key of the simple pen to use when the graphic is in its dragged
  /// display state.
  /// </param>

  public void SetInteractivePenAttributes(int interactivePenKey, int simplePenKeyWhenNormal, int simplePenKeyWhenSelected, int simplePenKeyWhenDragged) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // The interactive pen key comes first, followed by the three simple pen keys in normal,
    // selected, dragged order, as in AddInteractivePen.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_SetInteractivePenAttributes_0_int32_t_1_int32_t_2_int32_t_3_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), interactivePenKey, simplePenKeyWhenNormal, simplePenKeyWhenSelected, simplePenKeyWhenDragged).ThrowIfError();
  }

  /// <summary>
  /// Changes a simple pen's color, line width, and/or line style.
  /// </summary>
  /// <param name="simplePenKey">
  /// The key of the simple pen whose attributes are to be changed.
  /// </param>
  /// <param name="color">The pen's new color.</param>
  /// <param name="lineWidth">The pen's new line width.</param>
  /// <param name="lineStyle">The pen's new line style.</param>

  public void SetSimplePenAttributes(int simplePenKey, MivaNix.Color32 color, int lineWidth, MivaNix.GraphicLineStyleConstants lineStyle) {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // All three attributes are replaced in one call. To change only one of them, read the others
    // first with GetSimplePenAttributes.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_SetSimplePenAttributes_0_int32_t_1_MivaNix_Color32_2_int32_t_3_MivaNix_GraphicLineStyleConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), simplePenKey, color, lineWidth, lineStyle).ThrowIfError();
  }

  /// <summary>
  /// Suspends raising the Changed event for this multi-pen.
  /// </summary>

  public override void SuspendChangedEvent() {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    // Calls can nest: each suspend raises ChangedEventSuspended, and batching several Set or Add
    // calls between a suspend and a resume groups their changes behind the single event that the
    // resume raises.
    MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
  }

  /// <summary>
  /// A string containing information about the object.
  /// </summary>

  public override string ToString() {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    System.IntPtr _OutResult_;
    var _InteropResult_ = MivaNix.Implementation.Internal.GraphicMultiPen.InteropSupport.MivaNix_Implementation_Internal_GraphicMultiPen_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
    _InteropResult_.ThrowIfError();
    // The text is produced natively and returned as a pointer, which Conversion.GetString turns
    // into a managed string.
    return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
  }

  public override int GetHashCode() {
    // This reads the Handle property rather than the field, but the null case gives the same
    // ObjectDisposedException as the other members.
    if (Handle == null)
      throw new System.ObjectDisposedException("Handle");
    // The hash is derived from the native address. Two wrappers around the same native object,
    // such as one made through the internal constructor, therefore hash alike.
    return Handle.Address.GetHashCode();
  }

  public override bool Equals(object obj) {
    if (!(obj is GraphicMultiPen other))
      return false;
    // Equality is decided by comparing hash codes, so it follows the native address, not the
    // wrapper reference.
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
  }

  public static bool operator ==(GraphicMultiPen a, GraphicMultiPen b) {
    // The casts to object force a reference null test. Without them, == here would call this
    // operator again and recurse.
    if ((object) a == null)
      return (object) b == null;
    return a.Equals(b);
  }

  public static bool operator !=(GraphicMultiPen a, GraphicMultiPen b) {
    // This is defined through == so the two operators cannot disagree.
    return !(a == b);
  }
}

/// <summary>
/// Provides access to the pixel memory of a 16-bit image.
/// </summary>
public sealed class Image16PixelMemory : ShareableBase, MivaNix.IImage16PixelMemory, Cognex.Rbbt.IObject {
#pragma warning disable 1591
  public override Cognex.Rbbt.Interop.IInteropHandle Handle {
    get {
      return _interopHandle;
    }
  }
#pragma warning restore 1591

  private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

#pragma warning disable 1591
  /// <summary>
  /// These entry points mirror the GraphicMultiPen ones, and each result is checked with
  /// ThrowIfError by its caller.
  /// </summary>
  private sealed class InteropSupport {
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_Construct_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_Get_Height", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_Get_Height(System.IntPtr instance, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_Get_Scan0", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_Get_Scan0(System.IntPtr instance, out System.IntPtr _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_Get_Stride", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_Get_Stride(System.IntPtr instance, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_Get_Width", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_Get_Width(System.IntPtr instance, out int _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_GetTypeMeta_const_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
    [System.Runtime.InteropServices.DllImport("MivaNix.Core.ffi.dll", EntryPoint="MivaNix_Implementation_Internal_Image16PixelMemory_ToString_", CallingConvention=System.Runtime.InteropServices.CallingConvention.Winapi)]
    public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Implementation_Internal_Image16PixelMemory_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
  }
#pragma warning restore 1591

  /// <summary>
  /// Constructs a new Image16PixelMemory instance.
  /// </summary>

  public Image16PixelMemory() {
    Cognex.Rbbt.Interop.InstanceData _OutResult_;
    var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_Construct_(out _OutResult_);
    _InteropResult_.ThrowIfError();
    // As in GraphicMultiPen, the handle is wrapped only after native construction reports success.
    _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_)
  ;
  }

  /// <summary>
  /// This wraps an existing native pixel memory without allocating one. A null handle makes the
  /// members throw ObjectDisposedException.
  /// </summary>
  internal Image16PixelMemory(Cognex.Rbbt.Interop.InteropHandle handle) {
    _interopHandle = handle;
  }

  /// <summary>
  /// Height is the number of rows reachable from Scan0, each row starting Stride bytes after the
  /// previous one.
  /// </summary>
  public int Height {
    get {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      int _OutResult_;
      var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_Get_Height(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      return _OutResult_;
    }
  }

  /// <summary>
  /// A pointer that can be used to access (read/write) this pixel memory's
  /// pixel values.
  /// </summary>

  public System.IntPtr Scan0 {
    get {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      System.IntPtr _OutResult_;
      // The pointer is raw native memory, and the managed side does no bounds checking. Pixel (x,
      // y) starts at Scan0 + y * Stride + x * 2 bytes, since pixels are 16 bits. For example, with
      // Stride 1280, pixel (10, 3) starts at byte 3 * 1280 + 20 = 3860.
      var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_Get_Scan0(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      // The pointer is fetched again on every read, so take it after the image is set up and use
      // it only while this object's native memory is in use.
      return _OutResult_;
    }
  }

  /// <summary>
  /// How many bytes to advance a pointer (byte*) to the start of one row of
  /// pixels to the start of the next row.
  /// </summary>

  public int Stride {
    get {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      int _OutResult_;
      // Rows are addressed with Stride, not Width * 2. Advancing by Width * 2 would land on the
      // wrong row whenever the two differ.
      var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_Get_Stride(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      return _OutResult_;
    }
  }

  /// <summary>
  /// How wide the pixel memory window is, in pixels.
  /// </summary>

  public int Width {
    // Width counts pixels, not bytes. The pixel data in a row occupies Width * 2 bytes, for
    // example 640 pixels take 1280 bytes.
    get {
      if (_interopHandle == null)
        throw new System.ObjectDisposedException("Handle");
      int _OutResult_;
      var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_Get_Width(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
      _InteropResult_.ThrowIfError();
      return _OutResult_;
    }
  }

  public override MivaNix.Meta.TypeMeta GetTypeMeta() {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    Cognex.Rbbt.Interop.InstanceData _OutResult_;
    var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
    _InteropResult_.ThrowIfError();
    // The metadata is converted from native data on every call; nothing is cached in this wrapper.
    return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
  }

  /// <summary>
  /// A string containing information about the object.
  /// </summary>

  public override string ToString() {
    if (_interopHandle == null)
      throw new System.ObjectDisposedException("Handle");
    System.IntPtr _OutResult_;
    var _InteropResult_ = MivaNix.Implementation.Internal.Image16PixelMemory.InteropSupport.MivaNix_Implementation_Internal_Image16PixelMemory_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
    _InteropResult_.ThrowIfError();
    return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
  }

  public override int GetHashCode() {
    if (Handle == null)
      throw new System.ObjectDisposedException("Handle");
    // As in GraphicMultiPen, the hash and therefore Equals follow the native address, so separate
    // wrappers over the same pixel memory compare equal.
    return Handle.Address.GetHashCode();
  }

  public override bool Equals(object obj) {
    if (!(obj is Image16PixelMemory other))
      return false;
    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
  }

  public static bool operator ==(Image16PixelMemory a, Image16PixelMemory b) {
    // The cast to object keeps this null test from calling the operator recursively.
    if ((object) a == null)
      return (object) b == null;
    return a.Equals(b);
  }

  public static bool operator !=(Image16PixelMemory a, Image16PixelMemory b) {
    return !(a == b);
  }
}
}
