/*
 * Wraps a native ellipse-creating tool so managed code can configure it, run it and observe it.
 * Each instance holds one interop handle, and nearly every property and method first tests that
 * handle for null. Each then forwards to a matching entry point in the nested InteropSupport
 * class, passes the returned status to ThrowIfError and converts any out value through Conversion.
 * Events keep no managed delegate fields: add and remove hand the handler to EventManager under a
 * per-event number, and the InteropSupport handler classes register native callbacks that end in
 * Raise. Identity comes from the native address, so two wrappers of one native object compare
 * equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Geometry;
using MivaNix.Geometry.Implementation;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
  /// <summary>
  /// The only managed instance field is the handle, so every setting read through this class is
  /// fetched from native code on each access rather than cached here.
  /// </summary>
  public sealed class CreateEllipseTool: GeometryToolBaseOutputStyle, IObject
  {
    /// <summary>
    /// Null means the wrapper has no native object. Members that call native code test it first and
    /// throw ObjectDisposedException, so no native call is made with a missing handle. The field is
    /// assigned only in the two constructors.
    /// </summary>
    private InteropHandle _interopHandle;

    /// <summary>
    /// The five values are consecutive powers of two, 2048 = 2^11 up to 32768 = 2^15, so each sets
    /// its own bit and they can be combined with bitwise OR. For example, SfEllipse |
    /// SfGetOutputEllipse is 16384 + 32768 = 49152, and 49152 &amp; SfEllipse gives 16384, which is
    /// non-zero. Being const, they are compiled into calling assemblies, so changing a value here
    /// requires rebuilding code that uses it.
    /// </summary>
    public const long SfLastRunRecordEnable = 2048L;
    public const long SfLastRunRecordDiagEnable = 4096L;
    public const long SfCurrentRecordEnable = 8192L;
    public const long SfEllipse = 16384L;
    public const long SfGetOutputEllipse = 32768L;

    /// <summary>
    /// Exposes the same handle object the null checks inspect. GetHashCode and Equals read its
    /// Address through this property.
    /// </summary>
    public override IInteropHandle Handle => _interopHandle;

    /// <summary>
    /// Creates a new native tool. The native constructor writes the instance data to an out
    /// parameter, and ThrowIfError runs on the returned status before that data is wrapped, so a
    /// failed construction throws from the constructor and no wrapper is returned.
    /// </summary>
    public CreateEllipseTool()
    {
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_Construct_(out InstanceData instance).ThrowIfError();
      _interopHandle = new InteropHandle(instance);
    }

    /// <summary>
    /// Wraps a handle that already exists instead of constructing a native tool. No native call is
    /// made and the argument is not checked, so a null handle gives a wrapper whose native-calling
    /// members throw ObjectDisposedException.
    /// </summary>
    internal CreateEllipseTool(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    /// <summary>
    /// The accessors register the handler with EventManager against this handle and the number 0,
    /// and remove must reach EventManager with the same handle and number to find it again. The
    /// second type argument names the InteropSupport class that performs the native subscription.
    /// </summary>
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
      }
      remove
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }

    /// <summary>
    /// Same pattern as Changed, under number 1. Here EventArgs is System.EventArgs, because the
    /// alias declared inside the namespace block binds the name to System.EventArgs rather than to
    /// an EventArgs from one of the imported namespaces.
    /// </summary>
    public override event EventHandler<EventArgs> Ran
    {
      add
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
      }
      remove
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
      }
    }

    /// <summary>
    /// Registered under number 2. The four events use the numbers 0 to 3, one each. A new event on
    /// this handle needs an unused number, and both of its accessors must use that same number.
    /// </summary>
    public override event EventHandler<EventArgs> Running
    {
      add
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
      }
      remove
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
      }
    }

    /// <summary>
    /// Number 3. The arguments arrive as CancelChangingStringEventArgs, which the NameChangingEvent
    /// callback builds from native argument data before raising.
    /// </summary>
    public override event EventHandler<CancelChangingStringEventArgs> NameChanging
    {
      add
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
      }
      remove
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
      }
    }

    /// <summary>
    /// Each property of this shape reads and writes native state directly. The getter passes the
    /// handle and an out variable, and the setter passes the value. Both call ThrowIfError, so a
    /// native failure surfaces as an exception and the getter never reaches its return with an
    /// unset result.
    /// </summary>
    public CreateEllipseCurrentRecordConstants CurrentRecordEnable
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        // The enum crosses the boundary by value in both directions, so its underlying numeric
        // values must match what the native side uses.
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_CurrentRecordEnable(Conversion.ToHandle((IObject)this), out CreateEllipseCurrentRecordConstants result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_CurrentRecordEnable(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// This diagnostic setting has its own enum type, so a CreateEllipseLastRunRecordConstants
    /// value cannot be assigned to it without an explicit cast.
    /// </summary>
    public CreateEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), out CreateEllipseLastRunRecordDiagConstants result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    public CreateEllipseLastRunRecordConstants LastRunRecordEnable
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_LastRunRecordEnable(Conversion.ToHandle((IObject)this), out CreateEllipseLastRunRecordConstants result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_LastRunRecordEnable(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Unlike the enum properties, this one carries an object. The getter turns the returned
    /// instance data into a managed Ellipse through Conversion.GetObject, and the setter sends only
    /// the argument's native handle, not any managed data.
    /// </summary>
    public Ellipse Ellipse
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_Ellipse(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
        // Every read queries native code again; this wrapper keeps no reference to the returned
        // Ellipse.
        return Conversion.GetObject<Ellipse>(result);
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_Ellipse(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
      }
    }

    /// <summary>
    /// Color32 is passed by value straight through to native code in both directions, with no
    /// managed validation.
    /// </summary>
    public override Color32 OutputColor
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_OutputColor(Conversion.ToHandle((IObject)this), out Color32 result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_OutputColor(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    public override GraphicLineStyleConstants OutputLineStyle
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_OutputLineStyle(Conversion.ToHandle((IObject)this), out GraphicLineStyleConstants result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_OutputLineStyle(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// The width is an int passed through unchecked. Any range limit, such as rejecting zero or
    /// negative widths, can only come from the native side and would surface through ThrowIfError.
    /// </summary>
    public override int OutputLineWidthInScreenPixels
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_OutputLineWidthInScreenPixels(Conversion.ToHandle((IObject)this), out int result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_OutputLineWidthInScreenPixels(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// The image is typed as the IImage interface, but the setter casts it to IObject before taking
    /// its handle. A non-null value that does not also implement IObject therefore throws
    /// InvalidCastException before any native call.
    /// </summary>
    public override IImage InputImage
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_InputImage(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
        return Conversion.GetObject<IImage>(result);
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_InputImage(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
      }
    }

    /// <summary>
    /// The bool crosses as a single byte because of MarshalAs(UnmanagedType.I1) on the
    /// InteropSupport declarations, not the default four-byte form.
    /// </summary>
    public override bool FailOnInvalidDataBinding
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), out bool result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Read-only, with no setter. On every get, Conversion.GetObject builds the returned collection
    /// from native instance data.
    /// </summary>
    public override ToolPinTrackingCollection Inputs
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_Inputs(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
        return Conversion.GetObject<ToolPinTrackingCollection>(result);
      }
    }

    /// <summary>
    /// The getter receives a native string pointer and converts it with Conversion.GetString. The
    /// setter marshals the managed string as UTF-8, as the LPUTF8Str attribute on its entry point
    /// requires.
    /// </summary>
    public override string Name
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_Name(Conversion.ToHandle((IObject)this), out IntPtr result).ThrowIfError();
        return Conversion.GetString(result);
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_Name(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Same shape as Inputs, read through a separate native getter.
    /// </summary>
    public override ToolPinTrackingCollection Outputs
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_Outputs(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
        return Conversion.GetObject<ToolPinTrackingCollection>(result);
      }
    }

    /// <summary>
    /// No setter exists here. Each get asks native code again, so reading it after Run reflects
    /// what the native side reports at that moment.
    /// </summary>
    public override IRunStatus RunStatus
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_RunStatus(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
        return Conversion.GetObject<IRunStatus>(result);
      }
    }

    /// <summary>
    /// Nothing in this wrapper reads Enabled before calling Run, so any effect it has on a run is
    /// decided by native code.
    /// </summary>
    public override bool Enabled
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_Enabled(Conversion.ToHandle((IObject)this), out bool result).ThrowIfError();
        return result;
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_Enabled(Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    /// <summary>
    /// Read-only identifier, converted from a native pointer the same way as Name.
    /// </summary>
    public override string ID
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_ID(Conversion.ToHandle((IObject)this), out IntPtr result).ThrowIfError();
        return Conversion.GetString(result);
      }
    }

    /// <summary>
    /// Unlike the other object setters, this one passes value to ToHandle without a cast, because
    /// Parent is already typed IObject.
    /// </summary>
    public override IObject Parent
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_Parent(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
        return Conversion.GetObject<IObject>(result);
      }
      set
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Set_Parent(Conversion.ToHandle((IObject)this), Conversion.ToHandle(value)).ThrowIfError();
      }
    }

    /// <summary>
    /// Only a getter exists, so from managed code this value changes only through native calls such
    /// as SuspendChangedEvent and ResumeAndRaiseChangedEvent. The wrapper keeps no count of its
    /// own.
    /// </summary>
    public override int ChangedEventSuspended
    {
      get
      {
        if (_interopHandle is null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_CreateEllipseTool_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out int result).ThrowIfError();
        return result;
      }
    }

    /// <summary>
    /// Distinct from the Ellipse property: this method calls its own native entry point and returns
    /// the Ellipse that Conversion builds from the instance data reported there.
    /// </summary>
    public Ellipse GetOutputEllipse()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_GetOutputEllipse_const_(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
      return Conversion.GetObject<Ellipse>(result);
    }

    /// <summary>
    /// Each record factory is a single native call whose instance data Conversion turns into a
    /// Record. The wrapper keeps no reference to the record it returns.
    /// </summary>
    public override Record CreateCurrentRecord()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_CreateCurrentRecord_(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
      return Conversion.GetObject<Record>(result);
    }

    public override Record CreateLastRunRecord()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_CreateLastRunRecord_(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
      return Conversion.GetObject<Record>(result);
    }

    /// <summary>
    /// Any native error during the run reaches the caller as an exception through ThrowIfError. The
    /// Running and Ran events reach managed handlers only through the native callbacks registered
    /// in InteropSupport.
    /// </summary>
    public override void Run()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_Run_(Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    /// <summary>
    /// The copy mode is passed through unchanged. The copy comes back typed as ITool, so callers
    /// needing CreateEllipseTool members must cast the result.
    /// </summary>
    public override ITool CopyBase(ToolCopyModeConstants copyMode)
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle((IObject)this), copyMode, out InstanceData result).ThrowIfError();
      return Conversion.GetObject<ITool>(result);
    }

    /// <summary>
    /// The container is returned as ILinkManager through Conversion.GetObject. A native error
    /// throws through ThrowIfError instead of producing a result.
    /// </summary>
    public override ILinkManager GetContainerAsILinkManager()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_GetContainerAsILinkManager_const_(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
      return Conversion.GetObject<ILinkManager>(result);
    }

    /// <summary>
    /// Nothing is returned: success is the absence of an exception, and a failed check can only
    /// surface through ThrowIfError on the native status.
    /// </summary>
    public override void CheckRunConditionsSelf()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_CheckRunConditionsSelf_const_(Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    /// <summary>
    /// The out bool is marshaled as one byte, like the other bool values in this class.
    /// </summary>
    public override bool IsCheckRunConditionsDelegateToOwner()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle((IObject)this), out bool result).ThrowIfError();
      return result;
    }

    /// <summary>
    /// Each of these two methods makes a single native call. The suspended state lives on the
    /// native side and is visible here only through ChangedEventSuspended.
    /// </summary>
    public override void ResumeAndRaiseChangedEvent()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    public override void SuspendChangedEvent()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_SuspendChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    /// <summary>
    /// The type metadata is produced by native code through Conversion, not by reflection on this
    /// managed class.
    /// </summary>
    public override TypeMeta GetTypeMeta()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out InstanceData result).ThrowIfError();
      return Conversion.GetObject<TypeMeta>(result);
    }

    /// <summary>
    /// ToString also goes to native code, so on a null handle it throws ObjectDisposedException
    /// instead of returning text.
    /// </summary>
    public override string ToString()
    {
      if (_interopHandle is null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_CreateEllipseTool_ToString_(Conversion.ToHandle((IObject)this), out IntPtr result).ThrowIfError();
      return Conversion.GetString(result);
    }

    /// <summary>
    /// Hashes the native address, so wrappers of the same native object share a hash code, as
    /// Equals requires. It reads Handle, which returns the same object as the field.
    /// </summary>
    public override int GetHashCode()
    {
      if (Handle is null)
        throw new ObjectDisposedException("Handle");
      return Handle.Address.GetHashCode();
    }

    /// <summary>
    /// A null obj, or one of another type, fails the pattern test and gives false before any
    /// address is read.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (!(obj is CreateEllipseTool other))
        return false;
      // Equality rests on the native address. It applies only to wrappers of this type.
      return other.GetHashCode() == GetHashCode() && Equals(other.Handle.Address, Handle.Address);
    }

    /// <summary>
    /// Null-aware. A null left side equals only a null right side, so null == null is true.
    /// Otherwise Equals decides, and it returns false when the right side is null because the
    /// pattern test fails.
    /// </summary>
    public static bool operator ==(CreateEllipseTool a, CreateEllipseTool b)
    {
      if (a is null)
        return b is null;
      return a.Equals((object)b);
    }

    /// <summary>
    /// Defined through ==, so the two operators always give opposite results.
    /// </summary>
    public static bool operator !=(CreateEllipseTool a, CreateEllipseTool b)
    {
      return !(a == b);
    }

    /// <summary>
    /// Holds all native entry points for this class. Each returns InstanceData that the callers
    /// pass to ThrowIfError. Object-valued arguments cross as nint handles, and results come back
    /// through out parameters.
    /// </summary>
    private class InteropSupport 
    {
      /// <summary>
      /// Construct is the one entry point here that takes no instance; it writes the new native
      /// object's data to its out parameter.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Construct_(out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_CurrentRecordEnable(nint instance, out CreateEllipseCurrentRecordConstants _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_LastRunRecordDiagEnable(nint instance, out CreateEllipseLastRunRecordDiagConstants _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_LastRunRecordEnable(nint instance, out CreateEllipseLastRunRecordConstants _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_Ellipse(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_OutputColor(nint instance, out Color32 _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_OutputLineStyle(nint instance, out GraphicLineStyleConstants _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_OutputLineWidthInScreenPixels(nint instance, out int _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_InputImage(nint instance, out InstanceData _OutResult_);
      /// <summary>
      /// I1 makes the runtime read this out bool as one byte rather than the default four-byte
      /// Windows BOOL.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_FailOnInvalidDataBinding(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_Inputs(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_Name(nint instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_Outputs(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_RunStatus(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_Enabled(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_ID(nint instance, out IntPtr _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_Parent(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Get_ChangedEventSuspended(nint instance, out int _OutResult_);

      /// <summary>
      /// Setters take the instance handle and the new value by value. Object values such as an
      /// Ellipse or an image arrive as the handle produced by Conversion.ToHandle.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_CurrentRecordEnable(nint instance, CreateEllipseCurrentRecordConstants newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_LastRunRecordDiagEnable(nint instance, CreateEllipseLastRunRecordDiagConstants newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_LastRunRecordEnable(nint instance, CreateEllipseLastRunRecordConstants newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_Ellipse(nint instance, nint newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_OutputColor(nint instance, Color32 newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_OutputLineStyle(nint instance, GraphicLineStyleConstants newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_OutputLineWidthInScreenPixels(nint instance, int newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_InputImage(nint instance, nint newVal);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_FailOnInvalidDataBinding(nint instance, [MarshalAs(UnmanagedType.I1)] bool value);
      /// <summary>
      /// The runtime converts the managed string to a null-terminated UTF-8 buffer for the duration
      /// of the call.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_Name(nint instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_Enabled(nint instance, [MarshalAs(UnmanagedType.I1)] bool value);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Set_Parent(nint instance, nint value);

      /// <summary>
      /// Method entry points take the instance handle first. Those with an out parameter deliver
      /// their result through it, while the status travels back in the return value.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_GetOutputEllipse_const_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_CreateCurrentRecord_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_CreateLastRunRecord_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Run_(nint instance);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(nint instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_GetContainerAsILinkManager_const_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_CheckRunConditionsSelf_const_(nint instance);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(nint instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_ResumeAndRaiseChangedEvent_(nint instance);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_SuspendChangedEvent_(nint instance);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_GetTypeMeta_const_(nint instance, out InstanceData _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_ToString_(nint instance, out IntPtr _OutResult_);

      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Member_Get_SfEllipse(out long _OutResult_);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_Member_Get_SfGetOutputEllipse(out long _OutResult_);

      /// <summary>
      /// Subscribe takes the subscriber number, the managed callback delegate and a releaseGCHandle
      /// function pointer supplied by the base handler. Unsubscribe takes only the instance and the
      /// subscriber number.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_ChangedEvent_Subscribe(nint instance, long subscriberId, CreateEllipseToolChangedEventCallback callback, nint releaseGCHandle);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_RanEvent_Subscribe(nint instance, long subscriberId, CreateEllipseToolRanEventCallback callback, nint releaseGCHandle);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_RanEvent_Unsubscribe(nint instance, long subscriberId);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_RunningEvent_Subscribe(nint instance, long subscriberId, CreateEllipseToolRunningEventCallback callback, nint releaseGCHandle);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_RunningEvent_Unsubscribe(nint instance, long subscriberId);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_NameChangingEvent_Subscribe(nint instance, long subscriberId, CreateEllipseToolNameChangingEventCallback callback, nint releaseGCHandle);
      [DllImport("MivaNix.Geometry.ffi.dll")]
      public extern static InstanceData MivaNix_Geometry_CreateEllipseTool_NameChangingEvent_Unsubscribe(nint instance, long subscriberId);

      /// <summary>
      /// Changed and NameChanging callbacks receive the sender plus argument data; Ran and Running
      /// callbacks receive only the sender.
      /// </summary>
      public delegate void CreateEllipseToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
      public delegate void CreateEllipseToolRanEventCallback(InstanceData sender);
      public delegate void CreateEllipseToolRunningEventCallback(InstanceData sender);
      public delegate void CreateEllipseToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);

      /// <summary>
      /// Each handler class builds its callback once in the constructor and keeps it in a field.
      /// The delegate therefore stays reachable as long as the handler object does, instead of
      /// being a temporary that could be collected while native code still holds its pointer.
      /// </summary>
      public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
      {
        private CreateEllipseToolChangedEventCallback callback;
        public ChangedEvent()
        {
          // Converts the native sender and argument data into managed objects before handing them
          // to Raise on the base handler.
          callback = (sender, arg0) => Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
        }
        /// <summary>
        /// This override forwards the event source handle and the releaseGCHandle pointer unchanged
        /// to native code, together with the cached callback.
        /// </summary>
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        /// <summary>
        /// A failed native unsubscribe also throws, so removing a handler can raise an exception
        /// from native code.
        /// </summary>
        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class RanEvent: InteropEventHandler<EventArgs>
      {
        private CreateEllipseToolRanEventCallback callback;
        public RanEvent()
        {
          // Ran supplies no argument data, so its handlers always receive EventArgs.Empty.
          callback = (sender) => Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty);
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class RunningEvent: InteropEventHandler<EventArgs>
      {
        private CreateEllipseToolRunningEventCallback callback;
        public RunningEvent()
        {
          // Running also supplies only the sender, so its handlers receive EventArgs.Empty, as
          // with Ran.
          callback = (sender) => Raise(Conversion.GetObject<Object>(sender), EventArgs.Empty);
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }
      public class NameChangingEvent: InteropEventHandler<CancelChangingStringEventArgs>
      {
        private CreateEllipseToolNameChangingEventCallback callback;
        public NameChangingEvent()
        {
          // The argument data is converted to CancelChangingStringEventArgs, and that object is
          // what subscribers receive from Raise.
          callback = (sender, arg0) => Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
        }
        protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
        }
        /// <summary>
        /// Unsubscribe uses the same subscriber number that Subscribe received, which links the two
        /// native calls to the same registration.
        /// </summary>
        protected override void Unsubscribe(nint eventOwner, long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_CreateEllipseTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
        }
      }

    }
  }
}
