/*
 * Wraps one native tool object behind an opaque handle and forwards its properties, methods and
 * events to the extern entry points declared in the nested InteropSupport class. Except for Handle
 * and the equality members, each member treats a null _interopHandle as disposed and throws
 * ObjectDisposedException. Otherwise it turns this wrapper into the IntPtr the native side expects
 * with Conversion.ToHandle and calls the matching entry point. Each entry point returns an
 * InstanceData status, and ThrowIfError turns a failure into an exception before any out value is
 * used. Returned objects and strings are rebuilt with Conversion.GetObject and
 * Conversion.GetString. Events go through EventManager, keyed by the handle and a fixed number per
 * event, while nested handler classes give the native side a delegate to call back.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

using MivaNix;
using MivaNix.Meta;
using MivaNix.Implementation;
using MivaNix.Geometry.Implementation;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
  /// <summary>
  /// The only field is _interopHandle, so no property value is cached on the managed side. Every
  /// read goes through an entry point and reflects the native object at that moment.
  /// </summary>
  public sealed class AnglePointPointTool: GeometryToolBase, IObject
  {
    #region Constructor
    
    /// <summary>
    /// Creates a fresh native object through the Construct entry point and wraps the pointer it
    /// reports.
    /// </summary>
    public AnglePointPointTool()
    {
      InstanceData status, result;
      // The new instance comes back in the out parameter, and the function's own return value is
      // only the status.
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Construct_(out result);

      // A failed construction throws here, before result is wrapped, so this constructor never
      // finishes with a handle taken from a failed call.
      status.ThrowIfError();

      // From this point a non-null _interopHandle is what every guarded member checks before it
      // touches native code.
      _interopHandle = new InteropHandle(result);
    }

    /// <summary>
    /// Adopts an existing native object without calling Construct. The handle is stored unchecked,
    /// so a null one gives a wrapper whose guarded members all throw ObjectDisposedException.
    /// </summary>
    internal AnglePointPointTool(InteropHandle handle)
    {
      _interopHandle = handle;
    }

    #endregion

    #region Members and Properties / Methods

    #region Class Members

    /// <summary>
    /// Each constant is a single bit, from 256 (bit 8) up to 32768 (bit 15), and no two share a
    /// bit. They can be combined with | and tested with &amp;; for example SfStartX | SfEndX is
    /// 2048 + 8192 = 10240.
    /// </summary>
    public const long SfLastRunRecordEnable = 256L;
    public const long SfLastRunRecordDiagEnable = 512L;
    public const long SfCurrentRecordEnable = 1024L;
    public const long SfStartX = 2048L;
    /// <summary>
    /// 4096 is bit 12, directly after SfStartX at bit 11. The eight values form a continuous run
    /// from bit 8 to bit 15.
    /// </summary>
    public const long SfStartY = 4096L;
    public const long SfEndX = 8192L;
    public const long SfEndY = 16384L;
    /// <summary>
    /// 32768 is the highest of the eight. Bits 0 to 7 are not used by any constant here, so a new
    /// value must avoid the eight bits already taken.
    /// </summary>
    public const long SfAngle = 32768L;

    #endregion

    #region Events

    #region AnglePointPointTool.ChangedEvent

    /// <summary>
    /// Has no backing delegate field. The add and remove accessors pass each handler to
    /// EventManager, keyed by Handle and the number 0, and the nested ChangedEvent class carries
    /// out the native subscription.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override event EventHandler<ChangedEventArgs> Changed
    {
      add
      {
        // The null check comes before Handle is read, so subscribing on a disposed wrapper throws
        // instead of handing a null handle to EventManager.
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // The second type argument names the nested handler class that EventManager uses to reach
        // the native Subscribe and Unsubscribe entry points for this event.
        EventManager.Subscribe<
          ChangedEventArgs,
          InteropSupport.ChangedEvent
        >(Handle, 0L, value);
      }
      remove
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Removal passes the same key, Handle and 0, that add used. The two accessors of one event
        // stay in step only if both are edited together.
        EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
      }
    }

    #endregion

    #region AnglePointPointTool.RanEvent

    /// <summary>
    /// Uses key number 1. The native Ran callback delivers only a sender, so handlers receive
    /// EventArgs.Empty rather than data from native code.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override event EventHandler<EventArgs> Ran
    {
      add
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // RanEvent turns each native callback into a Raise on the managed side.
        EventManager.Subscribe<
          EventArgs,
          InteropSupport.RanEvent
        >(Handle, 1L, value);
      }
      remove
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Key 1 here must equal the key passed by add above.
        EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
      }
    }

    #endregion

    #region AnglePointPointTool.RunningEvent

    /// <summary>
    /// Uses key number 2 and, like Ran, gets no arguments from native code beyond the sender.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override event EventHandler<EventArgs> Running
    {
      add
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // RunningEvent supplies the callback delegate and the native subscribe call for this key.
        EventManager.Subscribe<
          EventArgs,
          InteropSupport.RunningEvent
        >(Handle, 2L, value);
      }
      remove
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Key 2 again, matching the add accessor.
        EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
      }
    }

    #endregion

    #region AnglePointPointTool.NameChangingEvent

    /// <summary>
    /// Uses key number 3. The argument object is rebuilt from native data as
    /// CancelChangingStringEventArgs by the NameChangingEvent handler class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override event
      EventHandler<CancelChangingStringEventArgs>
      NameChanging
    {
      add
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // NameChangingEvent converts the native argument with Conversion.GetObject before raising.
        EventManager.Subscribe<
          CancelChangingStringEventArgs,
          InteropSupport.NameChangingEvent
        >(Handle, 3L, value);
      }
      remove
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Passes only the args type, not the handler class, as in the other remove accessors. Key
        // 3 matches add.
        EventManager.Unsubscribe<CancelChangingStringEventArgs>(
          Handle, 3L, value);
      }
    }

    #endregion

    #endregion

    #region Properties

    #region AnglePointPointTool.CurrentRecordEnable

    /// <summary>
    /// The enum crosses the boundary by value. The getter's out parameter and the setter's argument
    /// use the same enum type in both entry points, so no cast is needed either way.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public AnglePointPointCurrentRecordConstants CurrentRecordEnable
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        AnglePointPointCurrentRecordConstants result;
        // Conversion.ToHandle((IObject)this) produces the IntPtr that every instance entry point
        // takes as its first argument.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_CurrentRecordEnable(
          Conversion.ToHandle((IObject)this), out result);

        // result is returned only after the status passes. On failure the out value is dropped
        // along with the thrown exception.
        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // ThrowIfError is called directly on the returned status, since a setter has no out value
        // to wait for.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_CurrentRecordEnable(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.LastRunRecordDiagEnable

    /// <summary>
    /// Uses the same pattern as CurrentRecordEnable with its own enum type. The managed code does
    /// not check the value, so any number cast to the enum is passed to native code as is.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public AnglePointPointLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        AnglePointPointLastRunRecordDiagConstants result;
        // The out enum is written by native code and returned without range checks.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_LastRunRecordDiagEnable(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_LastRunRecordDiagEnable(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.LastRunRecordEnable

    /// <summary>
    /// Follows the same get and set pattern, with the enum type specific to this property.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public AnglePointPointLastRunRecordConstants LastRunRecordEnable
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        AnglePointPointLastRunRecordConstants result;
        // Only the status decides whether this value is trusted enough to return.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_LastRunRecordEnable(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_LastRunRecordEnable(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.StartX

    /// <summary>
    /// Doubles cross by value with no managed checks. NaN, infinities or negative numbers reach
    /// native code exactly as given, and any rejection shows up only as the status exception.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public double StartX
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        double result;
        // The out double is meaningful only after ThrowIfError has returned.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_StartX(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Setting StartX changes the native object at once, because the wrapper keeps no pending
        // copy.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_StartX(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.StartY

    /// <summary>
    /// Same by-value double exchange as StartX, through the StartY entry points.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public double StartY
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        double result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_StartY(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // A failing set throws here, and the wrapper does not restore any earlier value.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_StartY(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.EndX

    /// <summary>
    /// Same pattern again, through the EndX entry points.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public double EndX
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        double result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_EndX(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // Each coordinate has its own entry point, so setting all four costs four native calls,
        // each with its own status check.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_EndX(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.EndY

    /// <summary>
    /// Same pattern, through the EndY entry points.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public double EndY
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        double result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_EndY(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // The new value is forwarded unmodified, with no rounding or clamping in managed code.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_EndY(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.Angle

    /// <summary>
    /// Read-only. There is no setter and InteropSupport declares no Set_Angle entry point, so this
    /// value can only come from the native object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public double Angle
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        double result;
        // A status failure throws rather than returning a default angle.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_Angle(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
    }

    #endregion

    #region AnglePointPointTool.InputImage

    /// <summary>
    /// The getter receives an InstanceData for the image and rebuilds a managed IImage through
    /// Conversion.GetObject. The setter goes the other way through Conversion.ToHandle.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override IImage InputImage
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status, result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_InputImage(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetObject<IImage>(result);
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // value is cast to IObject so it matches the IObject overload of Conversion.ToHandle. The
        // resulting IntPtr is what Set_InputImage takes.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_InputImage(
          Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.FailOnInvalidDataBinding

    /// <summary>
    /// Marshaled as a one-byte bool in both directions, set by the I1 attributes on the entry
    /// points.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override bool FailOnInvalidDataBinding
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        bool result;
        // The out bool is filled as a single byte by native code.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_FailOnInvalidDataBinding(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_FailOnInvalidDataBinding(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.Inputs

    /// <summary>
    /// Getter only. Each read asks native code again and rebuilds the collection wrapper with
    /// Conversion.GetObject.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override ToolPinTrackingCollection Inputs
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status, result;
        // The collection comes back as an InstanceData and is converted only after the status
        // check.
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_Inputs(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetObject<ToolPinTrackingCollection>(result);
      }
    }

    #endregion

    #region AnglePointPointTool.Name

    /// <summary>
    /// The getter receives a native string pointer and converts it with Conversion.GetString. The
    /// setter's string is marshaled as null-terminated UTF-8 because of the LPUTF8Str attribute on
    /// Set_Name.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override string Name
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        IntPtr result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_Name(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetString(result);
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // The managed string is passed straight to the entry point, and the marshaler produces the
        // UTF-8 buffer for the call.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_Name(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.Outputs

    /// <summary>
    /// Getter only, in the same form as Inputs, through its own entry point.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override ToolPinTrackingCollection Outputs
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status, result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_Outputs(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetObject<ToolPinTrackingCollection>(result);
      }
    }

    #endregion

    #region AnglePointPointTool.RunStatus

    /// <summary>
    /// Getter only. The status object is rebuilt as IRunStatus from the InstanceData that native
    /// code returns.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override IRunStatus RunStatus
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status, result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_RunStatus(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetObject<IRunStatus>(result);
      }
    }

    #endregion

    #region AnglePointPointTool.Enabled

    /// <summary>
    /// A one-byte bool, as with FailOnInvalidDataBinding, with the get and set entry points each
    /// marked I1.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override bool Enabled
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        bool result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_Enabled(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_Enabled(
          Conversion.ToHandle((IObject)this), value).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.ID

    /// <summary>
    /// Getter only. The identifier arrives as a native string pointer and is converted with
    /// Conversion.GetString on each read.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override string ID
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        IntPtr result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_ID(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetString(result);
      }
    }

    #endregion

    #region AnglePointPointTool.Parent

    /// <summary>
    /// Both directions convert between IObject and native pointers. The getter uses
    /// Conversion.GetObject&lt;IObject&gt; and the setter uses Conversion.ToHandle.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override IObject Parent
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status, result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_Parent(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return Conversion.GetObject<IObject>(result);
      }
      set
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        // No cast is needed here, unlike InputImage, because value is already declared as IObject.
        InteropSupport.MivaNix_Geometry_AnglePointPointTool_Set_Parent(
          Conversion.ToHandle((IObject)this), Conversion.ToHandle(
          value)).ThrowIfError();
      }
    }

    #endregion

    #region AnglePointPointTool.ChangedEventSuspended

    /// <summary>
    /// Getter only. The int is read from native code on each call, so the managed side keeps no
    /// counter of its own.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override int ChangedEventSuspended
    {
      get
      {
        if(_interopHandle == null)
          throw new ObjectDisposedException("Handle");
        InstanceData status;
        int result;
        status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_Get_ChangedEventSuspended(
          Conversion.ToHandle((IObject)this), out result);

        status.ThrowIfError();

        return result;
      }
    }

    #endregion

    #endregion

    #region Methods

    #region AnglePointPointTool.CreateCurrentRecord()

    /// <summary>
    /// Asks native code for a new Record and wraps it through Conversion.GetObject after the status
    /// check.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override Record CreateCurrentRecord()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status, result;
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_CreateCurrentRecord_(
        Conversion.ToHandle((IObject)this), out result);

      status.ThrowIfError();

      return Conversion.GetObject<Record>(result);
    }

    #endregion

    #region AnglePointPointTool.CreateLastRunRecord()

    /// <summary>
    /// Same form as CreateCurrentRecord, through the LastRun entry point.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override Record CreateLastRunRecord()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status, result;
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_CreateLastRunRecord_(
        Conversion.ToHandle((IObject)this), out result);

      status.ThrowIfError();

      return Conversion.GetObject<Record>(result);
    }

    #endregion

    #region AnglePointPointTool.Run()

    /// <summary>
    /// Only the status comes back, and a failure surfaces solely as the exception from
    /// ThrowIfError. Anything the run produces has to be read back through the other members,
    /// because Run itself returns nothing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override void Run()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_AnglePointPointTool_Run_(
        Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    #endregion

    #region AnglePointPointTool.CopyBase(const ToolCopyModeConstants)

    /// <summary>
    /// copyMode is passed by value as its enum. The copy comes back as an InstanceData and is
    /// rebuilt as ITool. The entry point name spells out the parameter type and must match the
    /// export exactly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override ITool CopyBase(ToolCopyModeConstants copyMode)
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status, result;
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(
        Conversion.ToHandle((IObject)this),
        copyMode, out result);

      status.ThrowIfError();

      return Conversion.GetObject<ITool>(result);
    }

    #endregion

    #region AnglePointPointTool.GetContainerAsILinkManager() const

    /// <summary>
    /// Returns the container as an ILinkManager wrapper built from the native result.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override ILinkManager GetContainerAsILinkManager()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status, result;
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_GetContainerAsILinkManager_const_(
        Conversion.ToHandle((IObject)this), out result);

      status.ThrowIfError();

      return Conversion.GetObject<ILinkManager>(result);
    }

    #endregion

    #region AnglePointPointTool.CheckRunConditionsSelf()

    /// <summary>
    /// Reports an unmet condition only by throwing through ThrowIfError, because the entry point
    /// returns nothing but its status.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override void CheckRunConditionsSelf()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_AnglePointPointTool_CheckRunConditionsSelf_const_(
        Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    #endregion

    #region AnglePointPointTool.IsCheckRunConditionsDelegateToOwner()

    /// <summary>
    /// The answer is a one-byte bool read through the out parameter once the status passes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override bool IsCheckRunConditionsDelegateToOwner()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status;
      bool result;
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_IsCheckRunConditionsDelegateToOwner_const_(
        Conversion.ToHandle((IObject)this), out result);

      status.ThrowIfError();

      return result;
    }

    #endregion

    #region AnglePointPointTool.ResumeAndRaiseChangedEvent()

    /// <summary>
    /// Forwards to native code. Any state about suspension lives in the native object, and
    /// ChangedEventSuspended reads it from there.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override void ResumeAndRaiseChangedEvent()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_AnglePointPointTool_ResumeAndRaiseChangedEvent_(
        Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    #endregion

    #region AnglePointPointTool.SuspendChangedEvent()

    /// <summary>
    /// Like ResumeAndRaiseChangedEvent, it only forwards and checks the status. The wrapper itself
    /// keeps no count.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override void SuspendChangedEvent()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InteropSupport.MivaNix_Geometry_AnglePointPointTool_SuspendChangedEvent_(
        Conversion.ToHandle((IObject)this)).ThrowIfError();
    }

    #endregion

    #region AnglePointPointTool.GetTypeMeta() const

    /// <summary>
    /// Retrieves the type description from native code and wraps it as TypeMeta.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override TypeMeta GetTypeMeta()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status, result;
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_GetTypeMeta_const_(
        Conversion.ToHandle((IObject)this), out result);

      status.ThrowIfError();

      return Conversion.GetObject<TypeMeta>(result);
    }

    #endregion

    #region AnglePointPointTool.ToString() const

    /// <summary>
    /// Overrides object.ToString and, unlike the base method, throws ObjectDisposedException on a
    /// null handle. Debugger displays or string formatting of a disposed wrapper therefore throw as
    /// well.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override string ToString()
    {
      if(_interopHandle == null)
        throw new ObjectDisposedException("Handle");
      InstanceData status;
      IntPtr result;
      // The text comes back as a native pointer and is converted with Conversion.GetString.
      status = InteropSupport.MivaNix_Geometry_AnglePointPointTool_ToString_(
        Conversion.ToHandle((IObject)this), out result);

      status.ThrowIfError();

      return Conversion.GetString(result);
    }

    #endregion

    #endregion

    #region Common Object Implementation

    /// <summary>
    /// Hashes the native address, so two wrapper instances over the same native object produce the
    /// same hash.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Always)]
    public override int GetHashCode()
    {
      if(Handle == null)
        throw new ObjectDisposedException("Handle");
      // Depends only on the address, which keeps it consistent with Equals as long as the handle
      // is not replaced.
      return Handle.Address.GetHashCode();
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    public override bool Equals(Object obj)
    {
      // A null obj is rejected before either handle is touched, so this branch never throws, even
      // on a disposed wrapper.
      if(obj == null)
        return false;
      // Equality holds only for another AnglePointPointTool wrapping the same native address. If
      // obj's hash throws, such as another wrapper whose handle is null, the exception comes out
      // of Equals.
      AnglePointPointTool other = obj as AnglePointPointTool;
      // The cast makes this a reference null test instead of a call to the overloaded == operator
      // defined below.
      if((object)other == null)
        return false;
      // The hash comparison runs first and calls GetHashCode on both wrappers, so a null handle on
      // this side throws as well. The address comparison then decides equality.
      return other.GetHashCode() == this.GetHashCode() &&
        other.Handle.Address.Equals(Handle.Address);
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    public static bool operator ==(AnglePointPointTool a,
      AnglePointPointTool b)
    {
      // The casts make these reference tests, so the operator does not call itself. Two nulls are
      // equal, and null against a wrapper is unequal.
      if((object)a == null)
        return (object)b == null;
      // With a non-null, equality is delegated to Equals, so comparing with a disposed wrapper can
      // throw from here.
      return a.Equals(b);
    }

    [EditorBrowsable(EditorBrowsableState.Always)]
    public static bool operator !=(AnglePointPointTool a,
      AnglePointPointTool b)
    {
      // Defined as the negation of ==, so it throws in exactly the same cases.
      return !(a == b);
    }

    #endregion

    #endregion

    #region Interop Handling

    /// <summary>
    /// Returns _interopHandle as is, including null, without the disposal check. It is the one
    /// handle-related member that a caller can still read on a disposed wrapper.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override IInteropHandle Handle
    {
      get
      {
        return _interopHandle;
      }
    }

    /// <summary>
    /// Private holder of the extern declarations. Each entry point returns an InstanceData status
    /// and takes the instance as an IntPtr, except Construct and the Member_Get functions. Each
    /// EntryPoint string is looked up by name in the native library, so it must match the export
    /// exactly.
    /// </summary>
    private class InteropSupport
    {
      #region Entry Points

      #region Constructor

      /// <summary>
      /// Takes no instance. The new object is written to the out parameter, and the return value is
      /// the status.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Construct_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Construct_(out
          InstanceData _OutResult_);

      #endregion

      #region Property Accessors

      #region CurrentRecordEnable

      /// <summary>
      /// Enum out parameters are marshaled as their underlying integer, so this declaration must
      /// agree with the size native code writes.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Get_CurrentRecordEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_CurrentRecordEnable(
          IntPtr instance, out AnglePointPointCurrentRecordConstants
          _OutResult_);

      #endregion

      #region LastRunRecordDiagEnable

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Get_LastRunRecordDiagEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_LastRunRecordDiagEnable(
          IntPtr instance,
          out AnglePointPointLastRunRecordDiagConstants _OutResult_);

      #endregion

      #region LastRunRecordEnable

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Get_LastRunRecordEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_LastRunRecordEnable(
          IntPtr instance, out AnglePointPointLastRunRecordConstants
          _OutResult_);

      #endregion

      #region StartX

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_StartX"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_StartX(
          IntPtr instance, out double _OutResult_);

      #endregion

      #region StartY

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_StartY"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_StartY(
          IntPtr instance, out double _OutResult_);

      #endregion

      #region EndX

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_EndX"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_EndX(
          IntPtr instance, out double _OutResult_);

      #endregion

      #region EndY

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_EndY"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_EndY(
          IntPtr instance, out double _OutResult_);

      #endregion

      #region Angle

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_Angle"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_Angle(
          IntPtr instance, out double _OutResult_);

      #endregion

      #region InputImage

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Get_InputImage"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_InputImage(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region FailOnInvalidDataBinding

      /// <summary>
      /// The I1 attribute makes the out bool a single byte. Default bool marshaling uses four
      /// bytes, so the attribute has to agree with the native declaration.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Get_FailOnInvalidDataBinding"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_FailOnInvalidDataBinding(
          IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      #endregion

      #region Inputs

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_Inputs"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_Inputs(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region Name

      /// <summary>
      /// Receiving an IntPtr leaves conversion to Conversion.GetString. An out string parameter
      /// would instead make the marshaler copy the buffer and free it itself.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_Name"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_Name(
          IntPtr instance, out IntPtr _OutResult_);

      #endregion

      #region Outputs

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_Outputs"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_Outputs(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region RunStatus

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_RunStatus"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_RunStatus(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region Enabled

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_Enabled"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_Enabled(
          IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      #endregion

      #region ID

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_ID"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_ID(
          IntPtr instance, out IntPtr _OutResult_);

      #endregion

      #region Parent

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Get_Parent"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_Parent(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region ChangedEventSuspended

      /// <summary>
      /// The int is marshaled as a 32-bit value.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Get_ChangedEventSuspended"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Get_ChangedEventSuspended(
          IntPtr instance, out int _OutResult_);

      #endregion

      #region CurrentRecordEnable

      /// <summary>
      /// Each setter takes the new value by value after the instance and returns only a status.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Set_CurrentRecordEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_CurrentRecordEnable(
          IntPtr instance, AnglePointPointCurrentRecordConstants newVal);

      #endregion

      #region LastRunRecordDiagEnable

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Set_LastRunRecordDiagEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_LastRunRecordDiagEnable(
          IntPtr instance,
          AnglePointPointLastRunRecordDiagConstants newVal);

      #endregion

      #region LastRunRecordEnable

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Set_LastRunRecordEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_LastRunRecordEnable(
          IntPtr instance,
          AnglePointPointLastRunRecordConstants newVal);

      #endregion

      #region StartX

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_StartX"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_StartX(
          IntPtr instance, double newVal);

      #endregion

      #region StartY

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_StartY"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_StartY(
          IntPtr instance, double newVal);

      #endregion

      #region EndX

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_EndX"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_EndX(
          IntPtr instance, double newVal);

      #endregion

      #region EndY

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_EndY"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_EndY(
          IntPtr instance, double newVal);

      #endregion

      #region InputImage

      /// <summary>
      /// Both the instance and the new image are raw pointers produced by Conversion.ToHandle in
      /// the property setter.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Set_InputImage"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_InputImage(
          IntPtr instance, IntPtr newVal);

      #endregion

      #region FailOnInvalidDataBinding

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Set_FailOnInvalidDataBinding"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_FailOnInvalidDataBinding(
          IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

      #endregion

      #region Name

      /// <summary>
      /// LPUTF8Str makes the marshaler pass a temporary null-terminated UTF-8 copy of the string
      /// for the length of the call.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_Name"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_Name(
          IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

      #endregion

      #region Enabled

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_Enabled"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_Enabled(
          IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

      #endregion

      #region Parent

      /// <summary>
      /// Takes the parent as a raw pointer, matching the Conversion.ToHandle result used in the
      /// Parent setter.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Set_Parent"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Set_Parent(
          IntPtr instance, IntPtr value);

      #endregion

      #endregion

      #region Methods

      #region CreateCurrentRecord()

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_CreateCurrentRecord_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_CreateCurrentRecord_(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region CreateLastRunRecord()

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_CreateLastRunRecord_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_CreateLastRunRecord_(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region Run()

      /// <summary>
      /// Takes only the instance and returns only the status.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Run_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Run_(IntPtr instance);

      #endregion

      #region CopyBase(const ToolCopyModeConstants)

      /// <summary>
      /// The mangled export name encodes the parameter type. The declared parameter list is
      /// instance, copyMode, then the out result.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(
          IntPtr instance, ToolCopyModeConstants copyMode,
          out InstanceData _OutResult_);

      #endregion

      #region GetContainerAsILinkManager() const

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_GetContainerAsILinkManager_const_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_GetContainerAsILinkManager_const_(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region CheckRunConditionsSelf()

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_CheckRunConditionsSelf_const_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_CheckRunConditionsSelf_const_(
          IntPtr instance);

      #endregion

      #region IsCheckRunConditionsDelegateToOwner()

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_IsCheckRunConditionsDelegateToOwner_const_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_IsCheckRunConditionsDelegateToOwner_const_(
          IntPtr instance,
          [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

      #endregion

      #region ResumeAndRaiseChangedEvent()

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_ResumeAndRaiseChangedEvent_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_ResumeAndRaiseChangedEvent_(
          IntPtr instance);

      #endregion

      #region SuspendChangedEvent()

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_SuspendChangedEvent_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_SuspendChangedEvent_(
          IntPtr instance);

      #endregion

      #region GetTypeMeta() const

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_GetTypeMeta_const_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_GetTypeMeta_const_(
          IntPtr instance, out InstanceData _OutResult_);

      #endregion

      #region ToString() const

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_ToString_"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_ToString_(IntPtr instance,
          out IntPtr _OutResult_);

      #endregion

      #endregion

      #region Class Members

      #region SfLastRunRecordEnable

      /// <summary>
      /// The Member_Get functions take no instance argument. Each one reports a single value
      /// through its out long and returns a status.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfLastRunRecordEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfLastRunRecordEnable(
          out long _OutResult_);

      #endregion

      #region SfLastRunRecordDiagEnable

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfLastRunRecordDiagEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfLastRunRecordDiagEnable(
          out long _OutResult_);

      #endregion

      #region SfCurrentRecordEnable

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfCurrentRecordEnable"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfCurrentRecordEnable(
          out long _OutResult_);

      #endregion

      #region SfStartX

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfStartX"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfStartX(
          out long _OutResult_);

      #endregion

      #region SfStartY

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfStartY"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfStartY(
          out long _OutResult_);

      #endregion

      #region SfEndX

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfEndX"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfEndX(
          out long _OutResult_);

      #endregion

      #region SfEndY

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfEndY"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfEndY(
          out long _OutResult_);

      #endregion

      #region SfAngle

      /// <summary>
      /// Last of the Member_Get declarations, in the same out-long form as the others.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint = "MivaNix_Geometry_AnglePointPointTool_Member_Get_SfAngle"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_Member_Get_SfAngle(
          out long _OutResult_);

      #endregion

      #endregion

      #endregion

      #region Delegates

      #region ChangedEventCallback

      /// <summary>
      /// Cdecl must match the calling convention that native code uses for this function pointer.
      /// The callback passes the sender and the argument as InstanceData values.
      /// </summary>
      [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
      public delegate void AnglePointPointToolChangedEventCallback(
        InstanceData sender, [Out] InstanceData arg0);

      #endregion

      #region NameChangingEventCallback

      /// <summary>
      /// Same shape as the Changed callback, with two InstanceData parameters.
      /// </summary>
      [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
      public delegate void AnglePointPointToolNameChangingEventCallback(
        InstanceData sender, [Out] InstanceData arg0);

      #endregion

      #region RanEventCallback

      /// <summary>
      /// Carries only the sender. The handler class supplies EventArgs.Empty itself.
      /// </summary>
      [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
      public delegate void AnglePointPointToolRanEventCallback(
        InstanceData sender);

      #endregion

      #region RunningEventCallback

      /// <summary>
      /// Same sender-only shape as the Ran callback.
      /// </summary>
      [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
      public delegate void AnglePointPointToolRunningEventCallback(
        InstanceData sender);

      #endregion

      #endregion

      #region Event Support

      #region ChangedEvent Support

      #region ChangedEventCallback

      /// <summary>
      /// The delegate is marshaled to a native function pointer for the call. releaseGCHandle is
      /// forwarded unchanged from InteropEventHandler. subscriberId is what Unsubscribe later
      /// names.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_ChangedEvent_Subscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_ChangedEvent_Subscribe(
          IntPtr instance, long subscriberId,
          AnglePointPointToolChangedEventCallback callback,
          IntPtr releaseGCHandle);

      #endregion

      #region ChangedEventUnsubscribe

      /// <summary>
      /// Removal needs only the instance and subscriberId, with no delegate.
      /// </summary>
      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_ChangedEvent_Unsubscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_ChangedEvent_Unsubscribe(
          IntPtr instance, long subscriberId);

      #endregion

      #region Event Conversion Subscription

      /// <summary>
      /// Bridges native Changed callbacks to managed handlers. EventManager picks it through the
      /// second type argument in the Changed add accessor.
      /// </summary>
      public class ChangedEvent
        : InteropEventHandler<ChangedEventArgs>
      {
        /// <summary>
        /// Keeping the delegate in a field ties its lifetime to this handler object. A marshaled
        /// delegate collected while native code still holds its function pointer would fail when
        /// called back.
        /// </summary>
        private InteropSupport.AnglePointPointToolChangedEventCallback
          _callback;
        public ChangedEvent()
        {
          // Converts both native values to managed objects with Conversion.GetObject before
          // raising, so handlers see wrappers rather than InstanceData.
          _callback = (InstanceData sender, InstanceData arg0) =>
          {
            Raise(
              Conversion.GetObject<object>(sender),
              Conversion.GetObject<ChangedEventArgs>(arg0));
          };

        }

        /// <summary>
        /// Forwards the stored _callback rather than a new delegate, so the pointer native code
        /// keeps belongs to the delegate held in the field.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource,
          long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_ChangedEvent_Subscribe(
            eventSource, subscriberId, _callback,
            releaseGCHandleFP).ThrowIfError();
        }


        /// <summary>
        /// A status failure here throws out of the unsubscribe path.
        /// </summary>
        protected override void Unsubscribe(IntPtr eventOwner,
          long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_ChangedEvent_Unsubscribe(
            eventOwner, subscriberId).ThrowIfError();
        }
      }

      #endregion

      #endregion

      #region RanEvent Support

      #region RanEventCallback

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_RanEvent_Subscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_RanEvent_Subscribe(
          IntPtr instance, long subscriberId,
          AnglePointPointToolRanEventCallback callback,
          IntPtr releaseGCHandle);

      #endregion

      #region RanEventUnsubscribe

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_RanEvent_Unsubscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_RanEvent_Unsubscribe(
          IntPtr instance, long subscriberId);

      #endregion

      #region Event Conversion Subscription

      /// <summary>
      /// Bridges the sender-only native Ran callback to managed handlers.
      /// </summary>
      public class RanEvent
        : InteropEventHandler<System.EventArgs>
      {
        private InteropSupport.AnglePointPointToolRanEventCallback
          _callback;
        public RanEvent()
        {
          // The sender is converted to object, and the arguments are always EventArgs.Empty
          // because the native signature has none.
          _callback = (InstanceData sender) =>
          {
            Raise(
              Conversion.GetObject<object>(sender),
              System.EventArgs.Empty);
          };

        }

        /// <summary>
        /// Passes the field-held delegate, as ChangedEvent does.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource,
          long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_RanEvent_Subscribe(
            eventSource, subscriberId, _callback,
            releaseGCHandleFP).ThrowIfError();
        }


        protected override void Unsubscribe(IntPtr eventOwner,
          long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_RanEvent_Unsubscribe(
            eventOwner, subscriberId).ThrowIfError();
        }
      }

      #endregion

      #endregion

      #region RunningEvent Support

      #region RunningEventCallback

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_RunningEvent_Subscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_RunningEvent_Subscribe(
          IntPtr instance, long subscriberId,
          AnglePointPointToolRunningEventCallback callback,
          IntPtr releaseGCHandle);

      #endregion

      #region RunningEventUnsubscribe

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_RunningEvent_Unsubscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_RunningEvent_Unsubscribe(
          IntPtr instance, long subscriberId);

      #endregion

      #region Event Conversion Subscription

      /// <summary>
      /// Same bridge as RanEvent, for the Running callback and its entry points.
      /// </summary>
      public class RunningEvent
        : InteropEventHandler<System.EventArgs>
      {
        private InteropSupport.AnglePointPointToolRunningEventCallback
          _callback;
        public RunningEvent()
        {
          // Handlers get EventArgs.Empty and the converted sender.
          _callback = (InstanceData sender) =>
          {
            Raise(
              Conversion.GetObject<object>(sender),
              System.EventArgs.Empty);
          };

        }

        /// <summary>
        /// Subscribes the stored delegate, so the function pointer stays tied to this object's
        /// lifetime.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource,
          long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_RunningEvent_Subscribe(
            eventSource, subscriberId, _callback,
            releaseGCHandleFP).ThrowIfError();
        }


        protected override void Unsubscribe(IntPtr eventOwner,
          long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_RunningEvent_Unsubscribe(
            eventOwner, subscriberId).ThrowIfError();
        }
      }

      #endregion

      #endregion

      #region NameChangingEvent Support

      #region NameChangingEventCallback

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_NameChangingEvent_Subscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_NameChangingEvent_Subscribe(
          IntPtr instance, long subscriberId,
          AnglePointPointToolNameChangingEventCallback callback,
          IntPtr releaseGCHandle);

      #endregion

      #region NameChangingEventUnsubscribe

      [DllImport("MivaNix.Geometry.ffi.dll",
        EntryPoint =
          "MivaNix_Geometry_AnglePointPointTool_NameChangingEvent_Unsubscribe"
      )]
      public static extern InstanceData
        MivaNix_Geometry_AnglePointPointTool_NameChangingEvent_Unsubscribe(
          IntPtr instance, long subscriberId);

      #endregion

      #region Event Conversion Subscription

      /// <summary>
      /// Bridges native NameChanging callbacks, rebuilding the arguments as
      /// CancelChangingStringEventArgs.
      /// </summary>
      public class NameChangingEvent
        : InteropEventHandler<CancelChangingStringEventArgs>
      {
        private InteropSupport.AnglePointPointToolNameChangingEventCallback
          _callback;
        public NameChangingEvent()
        {
          // Both the sender and the argument pass through Conversion.GetObject before Raise.
          _callback = (InstanceData sender, InstanceData arg0) =>
          {
            Raise(
              Conversion.GetObject<object>(sender),
              Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
          };

        }

        /// <summary>
        /// Uses the NameChanging-specific entry point with the field-held delegate.
        /// </summary>
        protected override void Subscribe(IntPtr eventSource,
          long subscriberId, IntPtr releaseGCHandleFP)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_NameChangingEvent_Subscribe(
            eventSource, subscriberId, _callback,
            releaseGCHandleFP).ThrowIfError();
        }


        protected override void Unsubscribe(IntPtr eventOwner,
          long subscriberId)
        {
          InteropSupport.MivaNix_Geometry_AnglePointPointTool_NameChangingEvent_Unsubscribe(
            eventOwner, subscriberId).ThrowIfError();
        }
      }

      #endregion

      #endregion

      #endregion
    }

    #endregion      

    #region Data Members

    /// <summary>
    /// The single link to the native object. A null value is treated as disposed by every guarded
    /// member, and it is returned as is by Handle.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    private InteropHandle _interopHandle;

    #endregion
  }
}
