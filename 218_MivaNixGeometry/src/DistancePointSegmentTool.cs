/*
 * Exposes a native point-and-segment tool to managed callers. Each property, method and event
 * forwards to an exported function of one native library through the nested InteropSupport class,
 * passing the pointer made from _interopHandle. Each forwarded call returns an InstanceData
 * status, and ThrowIfError checks it before any out value is used, so a native failure becomes a
 * managed exception. Object and string results are turned into managed values by Conversion.
 * Events go through EventManager under fixed numeric ids, and the nested handler classes register
 * managed callbacks with the native side.
 */
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed and holding no managed state besides the native handle, so every piece of data lives
    /// in the native object. Implementing IObject is what lets each member pass itself to
    /// Conversion.ToHandle. Equals and == depend on the cast to this exact class.
    /// </summary>
    public sealed class DistancePointSegmentTool : MivaNix.Geometry.Implementation.GeometryToolBase, IObject
    {
        /// <summary>
        /// The only field of the wrapper. Every member except Handle, Equals and the operators
        /// tests it for null first and throws ObjectDisposedException. No member in this class sets
        /// it back to null after construction.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// The nine Sf values are distinct single-bit masks, from 256 (bit 8) up to 65536 (bit 16).
        /// Any of them can be combined with bitwise OR and tested with AND without overlap; for
        /// example SfX | SfY is 2048 + 4096 = 6144.
        /// </summary>
        public const long SfLastRunRecordEnable = 256L;

        public const long SfLastRunRecordDiagEnable = 512L;

        public const long SfCurrentRecordEnable = 1024L;

        /// <summary>
        /// Because these are const, each value is copied into calling assemblies at compile time,
        /// so a change here reaches those callers only when they are recompiled.
        /// </summary>
        public const long SfX = 2048L;

        public const long SfY = 4096L;

        public const long SfSegment = 8192L;

        public const long SfSegmentX = 16384L;

        public const long SfSegmentY = 32768L;

        /// <summary>
        /// SfDistance is the highest mask, 1 &lt;&lt; 16, and no constant here uses bits 0 through
        /// 7.
        /// </summary>
        public const long SfDistance = 65536L;

        /// <summary>
        /// Returns the field without a null check, unlike the other members. EventManager receives
        /// this value, and GetHashCode and Equals read Address from it.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Read and written only on the native side. The getter fills an out enum, and that value
        /// is returned only after ThrowIfError passes, so a failed native call throws instead of
        /// returning whatever the out parameter held.
        /// </summary>
        public DistancePointSegmentCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                DistancePointSegmentCurrentRecordConstants result2;
                // Conversion.ToHandle((IObject)this) produces the instance pointer the native
                // function expects. The InstanceData it returns is a status, separate from the out
                // result.
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_CurrentRecordEnable(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter checks the returned status inline. No managed copy of the value is
                // kept, so each later get asks the native object again.
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_CurrentRecordEnable(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only, with no setter and no managed field. The value reflects the native object's
        /// state at the moment of the call.
        /// </summary>
        public double Distance
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Distance(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
        }

        /// <summary>
        /// Same get/set forwarding as CurrentRecordEnable, but with its own enum type. The enum
        /// crosses the boundary by value, so its underlying numbers must agree with what the native
        /// side expects.
        /// </summary>
        public DistancePointSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                DistancePointSegmentLastRunRecordDiagConstants result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Forwarded like the other record-enable properties, through its own pair of native
        /// functions and its own enum type.
        /// </summary>
        public DistancePointSegmentLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                DistancePointSegmentLastRunRecordConstants result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_LastRunRecordEnable(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_LastRunRecordEnable(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// X and Y are plain doubles passed by value to and from native code. The wrapper does no
        /// range or NaN check, so any double reaches the native setter unchanged.
        /// </summary>
        public double X
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_X(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_X(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Forwarded exactly like X, through its own native getter and setter.
        /// </summary>
        public double Y
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Y(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_Y(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Unlike X and Y, the segment is an object. The getter receives InstanceData describing a
        /// native object, and Conversion.GetObject builds the managed LineSegment from it; the
        /// setter passes the handle that Conversion.ToHandle yields for the segment.
        /// </summary>
        public LineSegment Segment
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData result;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Segment(Conversion.ToHandle((IObject)this), out result);
                instanceData.ThrowIfError();
                return Conversion.GetObject<LineSegment>(result);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The cast to IObject selects the same ToHandle overload used for every other
                // object here. The wrapper does no null check of its own on value.
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_Segment(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// SegmentX and SegmentY are read-only and fetched by separate native calls, so reading
        /// both takes two round trips and each reflects the native state at its own moment.
        /// </summary>
        public double SegmentX
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_SegmentX(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
        }

        public double SegmentY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                double result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_SegmentY(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
        }

        /// <summary>
        /// Overrides the base tool's image input. The image crosses the boundary as a native handle
        /// in both directions and comes back as an IImage through Conversion.GetObject.
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData result;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_InputImage(Conversion.ToHandle((IObject)this), out result);
                instanceData.ThrowIfError();
                return Conversion.GetObject<IImage>(result);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_InputImage(Conversion.ToHandle((IObject)this), Conversion.ToHandle((IObject)value)).ThrowIfError();
            }
        }

        /// <summary>
        /// The imports for this getter and setter marshal the bool as one byte (UnmanagedType.I1),
        /// so the native side must use a one-byte boolean rather than a four-byte one.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Has no setter. Each read asks native code again and passes its InstanceData to
        /// Conversion.GetObject.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData result;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Inputs(Conversion.ToHandle((IObject)this), out result);
                instanceData.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
            }
        }

        /// <summary>
        /// The getter receives a native string pointer that Conversion.GetString turns into a
        /// managed string. The setter's import marshals value as UTF-8 (LPUTF8Str), so non-ASCII
        /// names become multi-byte sequences on the native side.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Name(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return Conversion.GetString(result2);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_Name(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only counterpart of Inputs, fetched through its own native getter on each read.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData result;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Outputs(Conversion.ToHandle((IObject)this), out result);
                instanceData.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(result);
            }
        }

        /// <summary>
        /// Read-only, converted from native data to IRunStatus on each read. No status is kept in
        /// the wrapper between calls.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData result;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_RunStatus(Conversion.ToHandle((IObject)this), out result);
                instanceData.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(result);
            }
        }

        /// <summary>
        /// Uses the same one-byte bool marshaling as FailOnInvalidDataBinding in both directions.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Enabled(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_Enabled(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only string, fetched through the same pointer-to-string conversion as Name.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_ID(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return Conversion.GetString(result2);
            }
        }

        /// <summary>
        /// The setter calls Conversion.ToHandle(value) without a cast because value is already an
        /// IObject; the getter converts native data back to an IObject.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData result;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_Parent(Conversion.ToHandle((IObject)this), out result);
                instanceData.ThrowIfError();
                return Conversion.GetObject<IObject>(result);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Set_Parent(Conversion.ToHandle((IObject)this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Reported as an int, not a bool, and read from the native object. The wrapper keeps no
        /// suspend count of its own, so whatever SuspendChangedEvent and ResumeAndRaiseChangedEvent
        /// change lives natively and is read back here.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int result2;
                InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Get_ChangedEventSuspended(Conversion.ToHandle((IObject)this), out result2);
                instanceData.ThrowIfError();
                return result2;
            }
        }

        /// <summary>
        /// Each event is registered with EventManager under a fixed id: 0 for Changed, 1 for Ran, 2
        /// for Running and 3 for NameChanging. The matching add and remove use the same id, and the
        /// second type argument to Subscribe names the nested handler class that calls the native
        /// subscribe functions.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Passes Handle rather than this, together with the id and the caller's delegate.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe takes only the event argument type and no handler class. It receives
                // the same handle, id 0 and delegate as the matching add.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <summary>
        /// Ran and Running carry no payload from native code: their callbacks take only the sender,
        /// so handlers always receive EventArgs.Empty.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Id 1 distinguishes Ran from Running, which shares the same argument type.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
            }
        }

        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
            }
        }

        /// <summary>
        /// Its arguments are a CancelChangingStringEventArgs that the NameChangingEvent callback
        /// builds from native data with Conversion.GetObject.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
            }
        }

        /// <summary>
        /// Creates a new native tool. ThrowIfError runs before the handle is wrapped, so a failed
        /// construction throws from the constructor and no wrapper reaches the caller.
        /// </summary>
        public DistancePointSegmentTool()
        {
            InstanceData result;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Construct_(out result);
            instanceData.ThrowIfError();
            _interopHandle = new InteropHandle(result);
        }

        /// <summary>
        /// Wraps an existing native handle without calling Construct_. There is no null check here,
        /// so passing null yields a wrapper on which most members throw ObjectDisposedException.
        /// </summary>
        internal DistancePointSegmentTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Asks the native tool for a new Record and wraps it with Conversion.GetObject. Nothing is
        /// cached, so each call goes to native code again.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_CreateCurrentRecord_(Conversion.ToHandle((IObject)this), out result);
            instanceData.ThrowIfError();
            return Conversion.GetObject<Record>(result);
        }

        /// <summary>
        /// Same shape as CreateCurrentRecord, but through its own native function. The record
        /// enable properties above are native state as well, so the wrapper itself decides nothing
        /// about the record's contents.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_CreateLastRunRecord_(Conversion.ToHandle((IObject)this), out result);
            instanceData.ThrowIfError();
            return Conversion.GetObject<Record>(result);
        }

        /// <summary>
        /// Runs the tool natively and returns nothing. The only managed signal of failure is the
        /// exception thrown by ThrowIfError.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_Run_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// copyMode is passed straight through. The copy comes back as native data wrapped as
        /// ITool, so its managed type is whatever Conversion.GetObject produces.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle((IObject)this), copyMode, out result);
            instanceData.ThrowIfError();
            return Conversion.GetObject<ITool>(result);
        }

        /// <summary>
        /// Returns the native result converted to ILinkManager. The import's const suffix marks a
        /// read-only native call.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_GetContainerAsILinkManager_const_(Conversion.ToHandle((IObject)this), out result);
            instanceData.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(result);
        }

        /// <summary>
        /// Has no result value, so the native status checked by ThrowIfError is its only output to
        /// the caller.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_CheckRunConditionsSelf_const_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// The answer is a one-byte bool from native code, returned only after the status check
        /// passes.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            bool result2;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle((IObject)this), out result2);
            instanceData.ThrowIfError();
            return result2;
        }

        /// <summary>
        /// Pairs with SuspendChangedEvent; both are plain native calls with no managed bookkeeping.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// Changes only native state; ChangedEventSuspended is where the effect can be read back.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_SuspendChangedEvent_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// Returns the native type description converted to TypeMeta through Conversion.GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData result;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_GetTypeMeta_const_(Conversion.ToHandle((IObject)this), out result);
            instanceData.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(result);
        }

        /// <summary>
        /// Overrides object.ToString with native text. Unlike the default, it throws
        /// ObjectDisposedException when the handle field is null, which matters for debuggers and
        /// string formatting that call it implicitly.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr result2;
            InstanceData instanceData = InteropSupport.MivaNix_Geometry_DistancePointSegmentTool_ToString_(Conversion.ToHandle((IObject)this), out result2);
            instanceData.ThrowIfError();
            return Conversion.GetString(result2);
        }

        /// <summary>
        /// Hashes the native address, so two wrappers around the same native object hash alike, in
        /// agreement with Equals. With a null handle it throws rather than returning a value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Two wrappers count as equal when both are tools of this type and their native handle
            // addresses match, so two managed wrappers around the same native tool compare
            // equal; a null argument is never equal.
            DistancePointSegmentTool other = obj as DistancePointSegmentTool;
            if ((object)other == null)
            {
                return false;
            }
            // The hash test is a quick reject; both sides come from Handle.Address, so the address
            // comparison decides. If other has a null handle, other.GetHashCode throws instead of
            // returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Casts to object before comparing with null so the check does not call this operator
        /// again and recurse. Two nulls are equal and a null is never equal to a non-null;
        /// otherwise Equals decides by native address.
        /// </summary>
        public static bool operator ==(DistancePointSegmentTool a, DistancePointSegmentTool b)
        {
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators agree in every case, nulls included.
        /// </summary>
        public static bool operator !=(DistancePointSegmentTool a, DistancePointSegmentTool b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Private holder for the native entry points and the per-event bridge classes. Each import
        /// returns an InstanceData status, and results travel through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Signature the native side uses to call back for Changed: the sender and the argument
            /// data, both as InstanceData.
            /// </summary>
            public delegate void DistancePointSegmentToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Bridges native Changed notifications to managed handlers. The callback converts
            /// sender and arguments with Conversion.GetObject, then calls Raise on the
            /// InteropEventHandler base.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field so the delegate stays reachable as long as this handler object
                /// does. Native code receives only a function pointer made from it, and that
                /// pointer would be invalid if the delegate were collected.
                /// </summary>
                private DistancePointSegmentToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Receives the native source pointer, subscriber id and release pointer from its
                /// caller and passes all three on, together with the stored callback, to the native
                /// subscribe function.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    instanceData.ThrowIfError();
                }

                /// <summary>
                /// Removes a subscription by owner and subscriber id alone; the callback is not
                /// passed again.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    instanceData.ThrowIfError();
                }
            }

            /// <summary>
            /// The Ran callback carries only the sender, which is why RanEvent raises with
            /// EventArgs.Empty.
            /// </summary>
            public delegate void DistancePointSegmentToolRanEventCallback(InstanceData sender);

            /// <summary>
            /// Same bridge shape as ChangedEvent, but with a one-argument callback and no argument
            /// conversion.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private DistancePointSegmentToolRanEventCallback callback;

                public RanEvent()
                {
                    callback = delegate (InstanceData sender)
                    {
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    instanceData.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    instanceData.ThrowIfError();
                }
            }

            public delegate void DistancePointSegmentToolRunningEventCallback(InstanceData sender);

            /// <summary>
            /// Identical to RanEvent except for the native subscribe and unsubscribe functions it
            /// calls.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private DistancePointSegmentToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = delegate (InstanceData sender)
                    {
                        Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    instanceData.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    instanceData.ThrowIfError();
                }
            }

            /// <summary>
            /// Same shape as the Changed callback; arg0 holds the native data for the name-change
            /// arguments.
            /// </summary>
            public delegate void DistancePointSegmentToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);

            /// <summary>
            /// Converts both sender and arguments, so handlers receive a managed
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private DistancePointSegmentToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = delegate (InstanceData sender, InstanceData arg0)
                    {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    instanceData.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InstanceData instanceData = MivaNix_Geometry_DistancePointSegmentTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    instanceData.ThrowIfError();
                }
            }

            /// <summary>
            /// Every import targets the same native library. This constructor entry takes no
            /// instance and returns the new object only through its out parameter.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Construct_([Out] out InstanceData _OutResult_);

            /// <summary>
            /// Getter imports take the instance pointer and return the value through an out
            /// parameter. Enums and doubles are blittable and cross unchanged.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out DistancePointSegmentCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Distance(IntPtr instance, [Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out DistancePointSegmentLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out DistancePointSegmentLastRunRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_X(IntPtr instance, [Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Y(IntPtr instance, [Out] out double _OutResult_);

            /// <summary>
            /// Object-valued getters return InstanceData, which Conversion.GetObject turns into a
            /// managed wrapper.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Segment(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_SegmentX(IntPtr instance, [Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_SegmentY(IntPtr instance, [Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_InputImage(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// [MarshalAs(UnmanagedType.I1)] makes the out bool a single byte; the other bool
            /// imports below use the same setting.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_FailOnInvalidDataBinding(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// String getters return a raw pointer, which Conversion.GetString reads.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Enabled(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);

            /// <summary>
            /// Setter imports take the new value by value after the instance pointer; only the
            /// status comes back.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_CurrentRecordEnable(IntPtr instance, DistancePointSegmentCurrentRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_LastRunRecordDiagEnable(IntPtr instance, DistancePointSegmentLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_LastRunRecordEnable(IntPtr instance, DistancePointSegmentLastRunRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_X(IntPtr instance, double newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_Y(IntPtr instance, double newVal);

            /// <summary>
            /// Object setters take a native pointer produced by Conversion.ToHandle rather than a
            /// managed object.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_Segment(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// The only import that takes a managed string; it is converted to a UTF-8 buffer for
            /// the duration of the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Set_Parent(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            /// <summary>
            /// Takes only the instance and returns only a status, matching the void Run wrapper.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Run_(IntPtr instance);

            /// <summary>
            /// The copy-mode enum is passed by value ahead of the out result.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

            /// <summary>
            /// These read the Sf values from the native side as longs. They take no instance
            /// pointer, so they describe the type rather than one object.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfX([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfY([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfSegment([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfSegmentX([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfSegmentY([Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_Member_Get_SfDistance([Out] out long _OutResult_);

            /// <summary>
            /// Each subscribe import receives the managed delegate, which the marshaller turns into
            /// a native function pointer, plus the release pointer given to the handler's
            /// Subscribe.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointSegmentToolChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Each unsubscribe import identifies the subscription by instance and subscriber id
            /// only.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointSegmentToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointSegmentToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, DistancePointSegmentToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistancePointSegmentTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
        }
    }
}
