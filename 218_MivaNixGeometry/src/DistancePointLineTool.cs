/*
 * Wraps one native point-to-line distance tool object behind the GeometryToolBase interface,
 * forwarding every property, method and event to exported functions of MivaNix.Geometry.ffi.dll.
 * Each member follows one path: it checks that a handle is held, converts the wrapper to a native
 * pointer through the IObject interface's ToHandle, calls the matching import, turns the returned
 * status into an exception with ThrowIfError, and only then converts the out value to a managed
 * result. The only state kept on the managed side is the interop handle, so two wrappers around
 * the same native address compare equal and see the same values. Events are not stored here: the
 * add and remove accessors pass the handle, an integer slot and the handler to EventManager, which
 * works with the nested event classes that register delegates with the native side.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;
using MivaNix.Geometry.Implementation;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed wrapper that holds no tool data of its own; every property read or write is a native
    /// call, so repeated reads of the same property each cross into the native library and can
    /// observe changes made through other wrappers of the same address.
    /// </summary>
    public sealed class DistancePointLineTool : GeometryToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// These nine constants are distinct powers of two, from 256 (1 &lt;&lt; 8) up to 65536 (1
        /// &lt;&lt; 16), so any set of them can be combined with bitwise OR without two values
        /// overlapping; for example SfX | SfY is 2048 + 4096 = 6144, and testing (6144 &amp; SfY)
        /// != 0 picks out the second one.
        /// </summary>
        public const long SfLastRunRecordEnable = 256L;
        public const long SfLastRunRecordDiagEnable = 512L;
        public const long SfCurrentRecordEnable = 1024L;
        public const long SfX = 2048L;
        public const long SfY = 4096L;
        public const long SfLine = 8192L;
        public const long SfDistance = 16384L;
        public const long SfLineX = 32768L;
        public const long SfLineY = 65536L;
        
        /// <summary>
        /// Exposes the stored handle unchanged; every member below tests this property for null
        /// before touching the native object.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        
        /// <summary>
        /// Assigned only in the two constructors and never replaced afterwards in this class, so
        /// whatever handle a wrapper starts with is the one all its calls use.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Creates a fresh native tool rather than attaching to an existing one.
        /// </summary>
        public DistancePointLineTool()
        {
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Construct_(out InstanceData _OutResult_);
            // Raised before the handle is built, so a failed native construction throws here and
            // the wrapper never holds a handle built from an unset out value.
            _.ThrowIfError();
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Attaches to a native object that already exists, taking the given handle as is; nothing
        /// is checked or created, and a null handle makes every later member throw
        /// ObjectDisposedException.
        /// </summary>
        internal DistancePointLineTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Subscription is delegated to EventManager with slot 0; the handler is not kept in a
        /// managed field on this class.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // This guard recurs in every member: without a handle there is no native object to
                // address, so the call stops with ObjectDisposedException before any native
                // function is reached.
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The second type argument names the nested handler class that carries the native
                // callback for this event, and the slot number must be the same one the remove
                // accessor passes so that removal finds the subscription.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Uses slot 0, matching the add accessor; passing a different slot here would
                // leave the handler subscribed.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }
        /// <summary>
        /// Same scheme as Changed, using slot 1 and the RanEvent handler class; its arguments are
        /// always EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Slot 1 is shared with the remove accessor below; each of the four events here
                // uses a different slot from 0 to 3.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }
        /// <summary>
        /// Same scheme with slot 2 and the RunningEvent handler class, raised with EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Slot 2 must stay in step with the Unsubscribe call in the remove accessor.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }
        /// <summary>
        /// Same scheme with slot 3; unlike Ran and Running, the handler receives an argument object
        /// converted from native data by the NameChangingEvent callback.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Slot 3 pairs this subscription with the removal below.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }
        /// <summary>
        /// Reads and writes a flags value of an enum type through the native object; no value is
        /// cached or checked on the managed side.
        /// </summary>
        public DistancePointLineCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_CurrentRecordEnable(((Cognex.Rbbt.IObject)this).ToHandle(), out DistancePointLineCurrentRecordConstants _OutResult_);
                // Checking the status before returning means a failed call throws instead of
                // returning whatever the out parameter held.
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter chains ThrowIfError directly on the returned status, so the value is
                // passed through unchanged and any rejection comes from the native side as an
                // exception.
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_CurrentRecordEnable(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only: there is no setter, so the value can only be obtained from the native object,
        /// never assigned from managed code.
        /// </summary>
        public double Distance
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Distance(((Cognex.Rbbt.IObject)this).ToHandle(), out double _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Passes the enum value straight through to the native object in both directions; the
        /// setter does not validate it.
        /// </summary>
        public DistancePointLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_LastRunRecordDiagEnable(((Cognex.Rbbt.IObject)this).ToHandle(), out DistancePointLineLastRunRecordDiagConstants _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_LastRunRecordDiagEnable(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Same get/set pattern as LastRunRecordDiagEnable, with its own enum type and native
        /// functions.
        /// </summary>
        public DistancePointLineLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_LastRunRecordEnable(((Cognex.Rbbt.IObject)this).ToHandle(), out DistancePointLineLastRunRecordConstants _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_LastRunRecordEnable(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Unlike the numeric properties, this one moves an object: the getter converts returned
        /// instance data into a Line wrapper and the setter sends the native pointer of the given
        /// Line.
        /// </summary>
        public Line Line
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Line(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
                _.ThrowIfError();
                // GetObject converts the native instance data into a managed wrapper of the
                // requested type after the status has been checked.
                return _OutResult_.GetObject<Line>();
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is cast to the IObject interface so ToHandle can produce the native
                // pointer the import expects.
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_Line(((Cognex.Rbbt.IObject)this).ToHandle(), ((Cognex.Rbbt.IObject)value).ToHandle()).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only double taken from the native object, like Distance; no setter exists.
        /// </summary>
        public double LineX
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_LineX(((Cognex.Rbbt.IObject)this).ToHandle(), out double _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Read-only counterpart of LineX, fetched from its own native getter.
        /// </summary>
        public double LineY
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_LineY(((Cognex.Rbbt.IObject)this).ToHandle(), out double _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Settable double; the getter and setter each make one native call and nothing is stored
        /// on the wrapper.
        /// </summary>
        public double X
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_X(((Cognex.Rbbt.IObject)this).ToHandle(), out double _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The double goes to the native object by value; no range or NaN check is made
                // here.
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_X(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Same as X, using the Y getter and setter imports.
        /// </summary>
        public double Y
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Y(((Cognex.Rbbt.IObject)this).ToHandle(), out double _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_Y(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Overrides the base tool's image input; the getter wraps native instance data as IImage
        /// and the setter passes the native pointer of the given image.
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_InputImage(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
                _.ThrowIfError();
                return _OutResult_.GetObject<IImage>();
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_InputImage(((Cognex.Rbbt.IObject)this).ToHandle(), ((Cognex.Rbbt.IObject)value).ToHandle()).ThrowIfError();
            }
        }
        /// <summary>
        /// The bool crosses the boundary as a single byte, as set by the MarshalAs attributes on
        /// both matching imports.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_FailOnInvalidDataBinding(((Cognex.Rbbt.IObject)this).ToHandle(), out bool _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_FailOnInvalidDataBinding(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only: returns a ToolPinTrackingCollection wrapper built from native instance data
        /// each time it is read.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Inputs(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
                _.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }
        /// <summary>
        /// The getter receives a native string pointer and converts it with GetString; the setter
        /// passes a managed string.
        /// </summary>
        public override string Name
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Name(((Cognex.Rbbt.IObject)this).ToHandle(), out IntPtr _OutResult_);
                _.ThrowIfError();
                // Conversion happens after ThrowIfError, so a failed call never reaches GetString
                // with an unset pointer.
                return _OutResult_.GetString();
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The import marks this parameter as LPUTF8Str, so the name is sent as a
                // null-terminated UTF-8 string.
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_Name(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only; built the same way as Inputs but from the Outputs native getter.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Outputs(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
                _.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }
        /// <summary>
        /// Read-only; each read wraps the native instance data as IRunStatus.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_RunStatus(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
                _.ThrowIfError();
                return _OutResult_.GetObject<IRunStatus>();
            }
        }
        /// <summary>
        /// Settable bool forwarded to the native object, marshalled as one byte like
        /// FailOnInvalidDataBinding.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Enabled(((Cognex.Rbbt.IObject)this).ToHandle(), out bool _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_Enabled(((Cognex.Rbbt.IObject)this).ToHandle(), value).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only string, fetched as a native pointer and converted with GetString.
        /// </summary>
        public override string ID
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_ID(((Cognex.Rbbt.IObject)this).ToHandle(), out IntPtr _OutResult_);
                _.ThrowIfError();
                return _OutResult_.GetString();
            }
        }
        /// <summary>
        /// The getter returns the parent as a plain IObject wrapper; the setter sends the given
        /// object's native pointer.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_Parent(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
                _.ThrowIfError();
                return _OutResult_.GetObject<Cognex.Rbbt.IObject>();
            }
            set
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointLineTool_Set_Parent(((Cognex.Rbbt.IObject)this).ToHandle(), ((Cognex.Rbbt.IObject)value).ToHandle()).ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only int reported by the native object; SuspendChangedEvent and
        /// ResumeAndRaiseChangedEvent below are the calls in this class that relate to it.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (Handle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_Get_ChangedEventSuspended(((Cognex.Rbbt.IObject)this).ToHandle(), out int _OutResult_);
                _.ThrowIfError();
                return _OutResult_;
            }
        }
        /// <summary>
        /// Asks the native object for a new Record and wraps the returned instance data; no options
        /// are passed from managed code.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_CreateCurrentRecord_(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
            _.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }
        /// <summary>
        /// Same as CreateCurrentRecord but through the last-run native function.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_CreateLastRunRecord_(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
            _.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }
        /// <summary>
        /// Has no return value; any failure reported by the native run surfaces only as an
        /// exception from ThrowIfError.
        /// </summary>
        public override void Run()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointLineTool_Run_(((Cognex.Rbbt.IObject)this).ToHandle()).ThrowIfError();
        }
        /// <summary>
        /// Passes the copy mode through unchanged and returns the copy as an ITool wrapper, not as
        /// a DistancePointLineTool.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(((Cognex.Rbbt.IObject)this).ToHandle(), copyMode, out InstanceData _OutResult_);
            _.ThrowIfError();
            return _OutResult_.GetObject<ITool>();
        }
        /// <summary>
        /// Returns the native container wrapped as ILinkManager.
        /// </summary>
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_GetContainerAsILinkManager_const_(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
            _.ThrowIfError();
            return _OutResult_.GetObject<ILinkManager>();
        }
        /// <summary>
        /// Void native call; problems found by the native side arrive only as an exception from
        /// ThrowIfError.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointLineTool_CheckRunConditionsSelf_const_(((Cognex.Rbbt.IObject)this).ToHandle()).ThrowIfError();
        }
        /// <summary>
        /// Returns the bool the native object reports, marshalled as one byte.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_IsCheckRunConditionsDelegateToOwner_const_(((Cognex.Rbbt.IObject)this).ToHandle(), out bool _OutResult_);
            _.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Forwards to the native resume call; named as the counterpart of SuspendChangedEvent
        /// below.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointLineTool_ResumeAndRaiseChangedEvent_(((Cognex.Rbbt.IObject)this).ToHandle()).ThrowIfError();
        }
        /// <summary>
        /// Forwards to the native suspend call with no arguments beyond the instance pointer.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointLineTool_SuspendChangedEvent_(((Cognex.Rbbt.IObject)this).ToHandle()).ThrowIfError();
        }
        /// <summary>
        /// Wraps the native type description as a TypeMeta object.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_GetTypeMeta_const_(((Cognex.Rbbt.IObject)this).ToHandle(), out InstanceData _OutResult_);
            _.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }
        /// <summary>
        /// Overrides object.ToString with the native object's own text, so calling it on a wrapper
        /// without a handle throws rather than returning a default string.
        /// </summary>
        public override string ToString()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _ = InteropSupport.MivaNix_Geometry_DistancePointLineTool_ToString_(((Cognex.Rbbt.IObject)this).ToHandle(), out IntPtr _OutResult_);
            _.ThrowIfError();
            return _OutResult_.GetString();
        }
        /// <summary>
        /// Hashes the native address, not the managed object, so every wrapper of the same native
        /// object yields the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // Throws when the handle is missing, which means Equals also throws for a wrapper
            // without a handle, since it calls this method.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Identity is the native address: two separate wrappers made by the internal constructor
        /// around the same native object are equal, while two tools built with the public
        /// constructor are not, even if all their values match.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Any object that is not this type, including other tool types over the same address,
            // compares unequal.
            var other = obj as DistancePointLineTool;
            // Casting to object makes this a reference check and avoids calling the overloaded ==
            // operator, which would call Equals again.
            if ((object)other == null)
            {
                return false;
            }
            // Comparing hash codes first is a quick rejection; the address comparison then decides
            // the result when the hashes match.
            return other.GetHashCode() == GetHashCode() && Handle.Address.Equals(other.Handle.Address);
        }
        /// <summary>
        /// Two null references are equal, a null and a non-null are not, and otherwise the result
        /// is that of Equals on the native address.
        /// </summary>
        public static bool operator ==(DistancePointLineTool a, DistancePointLineTool b)
        {
            // The object cast keeps this check from re-entering the operator and recursing without
            // end.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }
        /// <summary>
        /// Defined as the exact negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator !=(DistancePointLineTool a, DistancePointLineTool b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Holds the native entry points and the event plumbing; every import returns InstanceData
        /// that the callers treat as a status and check with ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The constructor's import takes no instance pointer and returns the new object
            /// through the out parameter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Construct_(out InstanceData _OutResult_);
            
            /// <summary>
            /// Getter imports take the instance pointer produced by ToHandle and deliver the value
            /// through an out parameter, while the return value carries only the status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_CurrentRecordEnable(IntPtr instance, out DistancePointLineCurrentRecordConstants _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Distance(IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_LastRunRecordDiagEnable(IntPtr instance, out DistancePointLineLastRunRecordDiagConstants _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_LastRunRecordEnable(IntPtr instance, out DistancePointLineLastRunRecordConstants _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Line(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_LineX(IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_LineY(IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_X(IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Y(IntPtr instance, out double _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// MarshalAs I1 makes the bool a one-byte value instead of the default four-byte
            /// Windows BOOL; every bool import here carries it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);
            
            /// <summary>
            /// Strings come back as a raw pointer, which the property getters turn into a managed
            /// string with GetString.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
            
            /// <summary>
            /// Setter imports take the instance pointer and the new value; object-valued setters
            /// take the value's native pointer instead of a wrapper.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_CurrentRecordEnable(IntPtr instance, DistancePointLineCurrentRecordConstants newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_LastRunRecordDiagEnable(IntPtr instance, DistancePointLineLastRunRecordDiagConstants newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_LastRunRecordEnable(IntPtr instance, DistancePointLineLastRunRecordConstants newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_Line(IntPtr instance, IntPtr newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_X(IntPtr instance, double newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_Y(IntPtr instance, double newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_InputImage(IntPtr instance, IntPtr newVal);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            
            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Set_Parent(IntPtr instance, IntPtr value);
            
            /// <summary>
            /// Method imports follow the getter shape: instance pointer first, result through an
            /// out parameter when there is one, status as the return value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Run_(IntPtr instance);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_CheckRunConditionsSelf_const_(IntPtr instance);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_SuspendChangedEvent_(IntPtr instance);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_ToString_(IntPtr instance, out IntPtr _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfX(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfY(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfLine(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfDistance(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfLineX(out long _OutResult_);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_Member_Get_SfLineY(out long _OutResult_);
            
            /// <summary>
            /// Each event has a subscribe import that takes the event source, a subscriber id, the
            /// managed callback delegate and a release pointer; the nested handler classes below
            /// are the only callers.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointLineToolChangedEventCallback callback, IntPtr releaseGCHandle);
            
            /// <summary>
            /// Unsubscribe needs only the owner and the same subscriber id used when subscribing.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointLineToolRanEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointLineToolRunningEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointLineToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
            
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointLineTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Bridges the native Changed callback to managed handlers: the constructor builds the
            /// delegate, and the base class calls Subscribe and Unsubscribe with the event source
            /// and subscriber id.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Stored in a field so the delegate handed to native code stays reachable for as
                /// long as this handler object is; a delegate only referenced during the subscribe
                /// call could be collected while native code still holds its pointer.
                /// </summary>
                private InteropSupport.DistancePointLineToolChangedEventCallback callback;
                
                public ChangedEvent()
                {
                    // Converts both native arguments to managed objects before raising, so
                    // handlers receive the sender and a ChangedEventArgs wrapper rather than raw
                    // instance data.
                    callback = (sender, arg0) =>
                    {
                        Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }
                
                /// <summary>
                /// The releaseGCHandleFP pointer received from the base class is passed through
                /// untouched with the callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                /// <summary>
                /// Errors from the native unsubscribe are turned into exceptions, so a failed
                /// removal is reported instead of being ignored.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure as ChangedEvent, but the native callback supplies only the sender.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private InteropSupport.DistancePointLineToolRanEventCallback callback;
                
                public RanEvent()
                {
                    callback = (sender) =>
                    {
                        // With no native argument to convert, handlers always get the shared
                        // EventArgs.Empty instance.
                        Raise(sender.GetObject<object>(), EventArgs.Empty);
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Identical in shape to RanEvent, wired to the Running subscribe and unsubscribe
            /// imports instead.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private InteropSupport.DistancePointLineToolRunningEventCallback callback;
                
                public RunningEvent()
                {
                    callback = (sender) =>
                    {
                        Raise(sender.GetObject<object>(), EventArgs.Empty);
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Same structure as ChangedEvent, with its second native argument converted to
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private InteropSupport.DistancePointLineToolNameChangingEventCallback callback;
                
                public NameChangingEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // The argument is wrapped from native instance data, so handlers see the
                        // object the native side passed to the callback.
                        Raise(sender.GetObject<object>(), arg0.GetObject<CancelChangingStringEventArgs>());
                    };
                }
                
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistancePointLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            
            /// <summary>
            /// Delegate shapes the native library calls back through; the Changed and NameChanging
            /// callbacks carry an argument object besides the sender.
            /// </summary>
            public delegate void DistancePointLineToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            
            public delegate void DistancePointLineToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            
            /// <summary>
            /// The Ran and Running callbacks carry only the sender, matching the lambdas in their
            /// handler classes.
            /// </summary>
            public delegate void DistancePointLineToolRanEventCallback(InstanceData sender);
            
            public delegate void DistancePointLineToolRunningEventCallback(InstanceData sender);
        }
    }
}
