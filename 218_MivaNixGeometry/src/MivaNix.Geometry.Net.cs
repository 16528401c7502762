/*
 * Wraps one native segment-to-ellipse distance tool and exposes its inputs, results, records, run
 * control and events as .NET members. Members that call the native library first check the single
 * interop handle for null and raise ObjectDisposedException if it is missing. They then call the
 * matching entry point in the private InteropSupport class and check the returned status with
 * ThrowIfError. Only after that check do they convert the out value into a wrapper object, string
 * or plain value. Events go through EventManager under a fixed number per event, and
 * InteropSupport turns native callbacks into Raise calls. Equality and hashing compare native
 * instance addresses.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Geometry.Implementation;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Tool for performing a distance measurement from segment to ellipse.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The ellipse tool will determine the smallest distance
    /// from the input segment to the input ellipse.
    /// </para>
    /// </remarks>
    sealed public class DistanceSegmentEllipseTool : GeometryToolBase, IObject
    {
        /// <summary>
        /// The only state this wrapper holds. Every property, method and event accessor goes
        /// through it, and a null value makes each of them throw ObjectDisposedException instead of
        /// passing a null instance pointer to native code.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Selects the output of the most recent run.
        /// </summary>
        public const long SfLastRunRecordEnable = 256;

        /// <summary>
        /// Selects the diagnostic portion of the output of the most recent run.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 512;

        /// <summary>
        /// Selects the current record of the tool.
        /// </summary>
        public const long SfCurrentRecordEnable = 1024;

        /// <summary>
        /// Selects the segment the tool uses in its operation.
        /// </summary>
        public const long SfSegment = 2048;

        /// <summary>
        /// Selects the segment the x-value the tool uses in its operation.
        /// </summary>
        public const long SfSegmentX = 4096;

        /// <summary>
        /// Selects the segment the y-value the tool uses in its operation.
        /// </summary>
        public const long SfSegmentY = 8192;

        /// <summary>
        /// Selects the ellipse the tool uses in its operation.
        /// </summary>
        public const long SfEllipse = 16384;

        /// <summary>
        /// Selects the distance reported by the tool.
        /// </summary>
        public const long SfDistance = 32768;

        /// <summary>
        /// Selects the elliptical arc x-value the tool uses in its operation.
        /// </summary>
        public const long SfEllipseX = 65536;

        /// <summary>
        /// Selects the elliptical arc y-value the tool uses in its operation.
        /// </summary>
        public const long SfEllipseY = 131072;

        /// <summary>
        /// Creates a new instance of DistanceSegmentEllipseTool.
        /// </summary>
        public DistanceSegmentEllipseTool()
        {
            // The native constructor fills this out value with the new instance. It is only
            // wrapped after the status check below, so a failed construction throws out of the
            // constructor and never produces a tool holding a half-made handle.
            InstanceData newInterop;
            var result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Construct_(out newInterop);
            // Runs before the handle is stored. A failed native construction therefore leaves no
            // wrapper at all, because the exception ends the constructor.
            result.ThrowIfError();
            // From here on the instance owns this handle, and every later member reads it through
            // Handle or the null check.
            _interopHandle = new InteropHandle(newInterop);
        }

        /// <summary>
        /// Adopts a handle that already exists instead of creating a new native tool. If the handle
        /// passed in is null, the instance is built, but each member that checks the handle then
        /// throws ObjectDisposedException.
        /// </summary>
        internal DistanceSegmentEllipseTool(InteropHandle handle)
        {
            // No native call is made here, so no status check is needed. The caller decides which
            // native instance this wrapper will stand for.
            _interopHandle = handle;
        }

        /// <inheritdoc/>
        override public IInteropHandle Handle => _interopHandle;

        /// <inheritdoc/>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The handle is checked before EventManager is reached, so subscribing to a tool
                // without a handle fails at once rather than inside the event plumbing.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Number 0 marks the Changed event on this handle. The second type argument names
                // the InteropSupport class that holds the native callback for this event. The
                // remove accessor passes the same handle and number, so the two calls form a
                // matching pair.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Uses the same number 0 as the add accessor. If the numbers differed, a removal
                // could reach another event's subscription list instead of this one.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Ran is registered under number 1 and uses InteropSupport.RanEvent, whose
                // callback raises the event with EventArgs.Empty because the native side sends no
                // argument object.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Must keep number 1 so that it matches the add accessor above.
                EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Running is registered under number 2. It carries no argument object, just like
                // Ran, but it has its own native subscribe and unsubscribe entry points.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Number 2 again, matching the Running add accessor.
                EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // NameChanging is registered under number 3. Its arguments arrive as a native
                // object that the callback converts to CancelChangingStringEventArgs before the
                // handlers see it.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
            }

            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Number 3 matches the NameChanging add accessor. Across the four events the
                // numbers 0 to 3 are each used exactly once.
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
            }
        }

        /// <summary>
        /// Selects the <see cref="Ellipse"/> to store in the tool current record.
        /// </summary>
        public DistanceSegmentEllipseCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                DistanceSegmentEllipseCurrentRecordConstants _returnValue;
                // Reads the current-record selection as an enum straight from native memory. The
                // value is returned only after ThrowIfError on the next line, so a failed read
                // throws and no unchecked enum is handed back.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The setter has no out value, so the status returned by the native call is
                // checked inline. A rejected value surfaces as an exception from this assignment.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Distance from segment to ellipse.
        /// </summary>
        public double Distance
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                double _returnValue;
                // Read-only here; this class exposes no setter for Distance. The value is read
                // from the native tool on every access, not cached in this wrapper.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Distance(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }
        }

        /// <summary>
        /// Selects the diagnostic portion of the output of the most recent run.
        /// </summary>
        public DistanceSegmentEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                DistanceSegmentEllipseLastRunRecordDiagConstants _returnValue;
                // Same read pattern as CurrentRecordEnable, but with its own enum type for the
                // diagnostic part of the last-run record.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Passes the enum by value to native code and turns a failed status into an
                // exception.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Selects the last run record returned by the tool.
        /// </summary>
        public DistanceSegmentEllipseLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                DistanceSegmentEllipseLastRunRecordConstants _returnValue;
                // Reads the last-run record selection. The result comes back through an out
                // parameter and is checked before it is returned.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Like the other record-selection setters, this writes straight through to the
                // native tool with no managed copy kept here.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// The ellipse the tool uses in its operation.
        /// </summary>
        public Ellipse Ellipse
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // The ellipse comes back as a raw native instance. It is turned into a managed
                // Ellipse only after the status check, so no wrapper is ever built from the output
                // of a failed call.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Ellipse(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                // Conversion.GetObject maps the native instance to a managed object of the
                // requested type. Each read goes through this conversion again rather than reusing
                // an earlier result.
                return Conversion.GetObject<Ellipse>(_returnValue);
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Only the handle of the given ellipse crosses to native code, and the status is
                // checked right away. This wrapper keeps no reference of its own to the value.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Ellipse(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// The elliptical arc x-value the tool uses in its operation.
        /// </summary>
        public double EllipseX
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                double _returnValue;
                // The x and y values come from two separate native reads. If the tool changes
                // between the two calls, a caller reading both may see values from different
                // states.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_EllipseX(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }
        }

        /// <summary>
        /// The elliptical arc y-value the tool uses in its operation.
        /// </summary>
        public double EllipseY
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                double _returnValue;
                // Read-only companion to EllipseX, fetched with its own native call and checked in
                // the same way.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_EllipseY(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }
        }

        /// <summary>
        /// The segment the tool uses in its operation.
        /// </summary>
        public LineSegment Segment
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // Works the same way as Ellipse: a raw native instance is checked and then wrapped
                // as a LineSegment.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Segment(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetObject<LineSegment>(_returnValue);
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Sends the handle of the given segment to native code. Errors come back as
                // exceptions from the assignment.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Segment(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// The segment the x-value the tool uses in its operation.
        /// </summary>
        public double SegmentX
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                double _returnValue;
                // Read-only here. Each access makes a fresh native call and returns the value only
                // after the status check.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_SegmentX(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }
        }

        /// <summary>
        /// The segment the y-value the tool uses in its operation.
        /// </summary>
        public double SegmentY
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                double _returnValue;
                // Fetched separately from SegmentX, so reading both takes two native calls and two
                // status checks.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_SegmentY(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }
        }

        /// <inheritdoc/>
        public override IImage InputImage
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // The image is exposed only through the IImage interface, so callers get whatever
                // managed type Conversion.GetObject builds for that native instance.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_InputImage(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetObject<IImage>(_returnValue);
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The image's handle is sent to native code. The wrapper keeps no managed copy and
                // stores no field for the image.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                bool _returnValue;
                // The native out value is marshaled as a one-byte bool, as the matching import
                // declares. Without that, a mismatch in bool size between the two sides could
                // produce wrong values.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Writes the flag through the one-byte bool import, and a failed status becomes an
                // exception.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // Returns the input pin collection as a wrapped native object. No setter exists,
                // so the collection can only be changed through the object that comes back.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Inputs(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_returnValue);
            }
        }

        /// <inheritdoc/>
        public override string Name
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                IntPtr _returnValue;
                // The name comes back as a raw pointer and is only read into a managed string
                // after the status check. Reading it before the check could dereference whatever a
                // failed call left behind.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Name(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                // Conversion.GetString builds the managed string from that pointer, and this
                // wrapper keeps no copy of it.
                return Conversion.GetString(_returnValue);
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The string is marshaled as null-terminated UTF-8 by the import, so non-ASCII
                // names reach native code in that encoding.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // Mirrors Inputs, but for the output pins. It is read-only and is wrapped anew on
                // every access.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Outputs(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_returnValue);
            }
        }

        /// <inheritdoc/>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // The run status is returned as an IRunStatus wrapper that is built for each read.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_RunStatus(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(_returnValue);
            }
        }

        /// <inheritdoc/>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                bool _returnValue;
                // Same one-byte bool marshaling as FailOnInvalidDataBinding.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Enabled(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Passes the new enabled state to native code as a one-byte bool and checks the
                // status.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override string ID
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                IntPtr _returnValue;
                // Read-only string. It uses the same pointer-then-convert path as the Name getter.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_ID(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetString(_returnValue);
            }
        }

        /// <inheritdoc/>
        public override IObject Parent
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                InstanceData _returnValue;
                // The parent is typed only as IObject, so the concrete type depends on what
                // Conversion.GetObject builds for the native parent.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Parent(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return Conversion.GetObject<IObject>(_returnValue);
            }

            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Sends the new parent's handle to native code. Any checks on the parent are made
                // there, not in this wrapper.
                InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <inheritdoc/>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                InstanceData result;
                int _returnValue;
                // Returned as an int read from native code. This wrapper holds no suspension state
                // of its own; SuspendChangedEvent and ResumeAndRaiseChangedEvent act only on the
                // native side.
                result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _returnValue);
                result.ThrowIfError();
                return _returnValue;
            }
        }

        /// <inheritdoc/>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            InstanceData _returnValue;
            // Each call asks native code to produce a record and wraps the result as a Record.
            // Nothing is cached, so two calls give two wrapper objects.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_CreateCurrentRecord_(Conversion.ToHandle(this), out _returnValue);
            result.ThrowIfError();
            return Conversion.GetObject<Record>(_returnValue);
        }

        /// <inheritdoc/>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            InstanceData _returnValue;
            // Same as CreateCurrentRecord, but for the last-run record. The content is whatever
            // the native tool holds at the time of the call.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_CreateLastRunRecord_(Conversion.ToHandle(this), out _returnValue);
            result.ThrowIfError();
            return Conversion.GetObject<Record>(_returnValue);
        }

        /// <inheritdoc/>
        public override void Run()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // The native run has no out value, so the returned status is the only sign of failure,
            // and it is turned into an exception here.
            InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc/>
        override public ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            InstanceData _returnValue;
            // copyMode is passed through unchanged. The copy comes back as a native instance
            // wrapped as ITool, so its managed type is decided by Conversion.GetObject.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out _returnValue);
            result.ThrowIfError();
            return Conversion.GetObject<ITool>(_returnValue);
        }

        /// <inheritdoc/>
        override public MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            InstanceData _returnValue;
            // Returns the container as a link manager wrapper, or throws if the native call
            // reports an error.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out _returnValue);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_returnValue);
        }

        /// <inheritdoc/>
        override public void CheckRunConditionsSelf()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Has no return value. A failed check can only reach the caller as the exception
            // raised by ThrowIfError.
            InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc/>
        override public bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            bool _returnValue;
            // Another one-byte bool out value, checked before it is returned.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out _returnValue);
            result.ThrowIfError();
            return _returnValue;
        }

        /// <inheritdoc/>
        override public void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Native call with no out value. Raising Changed here goes through the native event,
            // so managed handlers receive it through the ChangedEvent callback in InteropSupport.
            InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc/>
        override public void SuspendChangedEvent()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Only the status comes back. Any suspension count or state lives on the native side
            // and can be read back through ChangedEventSuspended.
            InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc/>
        override public MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            InstanceData _returnValue;
            // Type information is fetched from native code and wrapped, rather than built from
            // .NET reflection.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_GetTypeMeta_const_(Conversion.ToHandle(this), out _returnValue);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_returnValue);
        }

        /// <inheritdoc/>
        override public String ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            InstanceData result;
            IntPtr _returnValue;
            // The text comes from native code, so it can differ from the default Object.ToString
            // result. It is read through the same pointer-then-convert path as Name.
            result = InteropSupport.MivaNix_Geometry_DistanceSegmentEllipseTool_ToString_(Conversion.ToHandle(this), out _returnValue);
            result.ThrowIfError();
            return Conversion.GetString(_returnValue);
        }

        /// <inheritdoc/>
        override public Int32 GetHashCode()
        {
            // Uses Handle instead of the field directly. It throws when there is no handle,
            // because no address exists to hash.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            // Hashing the same address that Equals compares keeps the contract: two wrappers over
            // one native tool compare equal and also hash the same.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        override public Boolean Equals(Object obj)
        {
            // This check comes before any handle access, so comparing a tool that has no handle
            // against null returns false instead of throwing.
            if (obj == null) return false;
            // Equality is decided by comparing native instance addresses. Only another
            // DistanceSegmentEllipseTool wrapping the same native instance compares equal.
            var other = obj as DistanceSegmentEllipseTool;
            // Covers objects of other types, which are not equal, even when they wrap the same
            // native address.
            if (Object.ReferenceEquals(other, null)) return false;
            // Once both sides are tools, a missing handle on either one throws. For example, if a
            // has a handle and b has none, a.Equals(b) throws ObjectDisposedException instead of
            // returning false.
            if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
            // Two separate wrappers, such as one from the public constructor and one from the
            // internal constructor over the same instance, are equal when their native addresses
            // match.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <inheritdoc/>
        public static Boolean operator ==(DistanceSegmentEllipseTool a, DistanceSegmentEllipseTool b)
        {
            // Handles a null left side without calling a method on it. null == null gives true,
            // and null == tool gives false.
            if (Object.ReferenceEquals(a, null))
            {
                return Object.ReferenceEquals(b, null);
            }

            // When a is not null, the result comes from Equals. So tool == null gives false, and
            // two tools follow the address comparison, including the throw when a handle is
            // missing.
            return a.Equals(b);
        }

        /// <inheritdoc/>
        public static Boolean operator !=(DistanceSegmentEllipseTool a, DistanceSegmentEllipseTool b)
        {
            // Defined as the exact negation of ==, so it also throws when a tool without a handle
            // is compared with another tool.
            return !(a == b);
        }

        /// <summary>
        /// Holds the native entry points and the per-event handler classes. It is private, so only
        /// this wrapper calls the native library directly.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Bridges the native Changed notification to managed handlers. EventManager is given
            /// this type for event number 0.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable for as long as this handler
                /// object lives. A delegate passed to native code as a function pointer must not be
                /// collected while native code may still call it.
                /// </summary>
                private DistanceSegmentEllipseToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Converts the native sender and argument to managed objects and hands them to
                    // Raise, the InteropEventHandler base method through which managed handlers
                    // are called.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // The stored callback is passed here, not a new lambda, so the delegate that
                    // native code holds is the same one kept alive by the field. releaseGCHandleFP
                    // is passed through unchanged.
                    MivaNix_Geometry_DistanceSegmentEllipseTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Takes only the owner and the subscriber id, not the callback, so the id
                    // alone identifies which native subscription to drop.
                    MivaNix_Geometry_DistanceSegmentEllipseTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for event number 1. Its native callback carries only the sender.
            /// </summary>
            public class RanEvent : InteropEventHandler<System.EventArgs>
            {
                private DistanceSegmentEllipseToolRanEventCallback callback;

                public RanEvent()
                {
                    // EventArgs.Empty is shared, so no argument object is allocated for each run.
                    callback = sender => Raise(Conversion.GetObject<Object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // As with the Changed handler, the stored delegate is passed so that native
                    // code and the field refer to the same object.
                    MivaNix_Geometry_DistanceSegmentEllipseTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_DistanceSegmentEllipseTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for event number 2. It has the same shape as RanEvent but uses the Running
            /// entry points.
            /// </summary>
            public class RunningEvent : InteropEventHandler<System.EventArgs>
            {
                private DistanceSegmentEllipseToolRunningEventCallback callback;

                public RunningEvent()
                {
                    // The sender is the only value received from native code. The arguments are
                    // always EventArgs.Empty.
                    callback = sender => Raise(Conversion.GetObject<Object>(sender), System.EventArgs.Empty);
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the kept-alive delegate with the native Running event.
                    MivaNix_Geometry_DistanceSegmentEllipseTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_DistanceSegmentEllipseTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for event number 3. It is the only one of the four whose arguments are of
            /// the CancelChangingStringEventArgs type.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private DistanceSegmentEllipseToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    // The argument is converted to CancelChangingStringEventArgs before Raise, so
                    // handlers see a managed wrapper over the native argument object.
                    callback = (sender, arg0) => Raise(Conversion.GetObject<Object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the kept-alive delegate with the native NameChanging event,
                    // passing releaseGCHandleFP through unchanged.
                    MivaNix_Geometry_DistanceSegmentEllipseTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_Geometry_DistanceSegmentEllipseTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The signatures of these delegates fix how native code calls back. The two-argument
            /// shape matches the Changed callback lambda above.
            /// </summary>
            public delegate void DistanceSegmentEllipseToolChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);
            /// <summary>
            /// Ran and Running use the same sender-only signature, but each has its own delegate
            /// type, matching its own subscribe import.
            /// </summary>
            public delegate void DistanceSegmentEllipseToolRanEventCallback(InstanceData sender);
            public delegate void DistanceSegmentEllipseToolRunningEventCallback(InstanceData sender);
            public delegate void DistanceSegmentEllipseToolNameChangingEventCallback(InstanceData sender, [Out]InstanceData arg0);

            /// <summary>
            /// Every entry point lives in MivaNix.Geometry.ffi.dll and returns an
            /// InstanceData status. The real result, when there is one, comes through an out
            /// parameter, and callers must check the status before using it.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Construct_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// Enum out values are written by native code straight into the managed enum, with no
            /// conversion step in between.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_CurrentRecordEnable(IntPtr instance, out DistanceSegmentEllipseCurrentRecordConstants _OutResult_);

            /// <summary>
            /// The double is returned by value through the out parameter, and no managed object is
            /// created.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Distance")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Distance(IntPtr instance, out Double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_LastRunRecordDiagEnable(IntPtr instance, out DistanceSegmentEllipseLastRunRecordDiagConstants _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_LastRunRecordEnable(IntPtr instance, out DistanceSegmentEllipseLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Object results arrive as InstanceData and are only turned into managed objects by
            /// the property getters.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Ellipse")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Ellipse(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_EllipseX")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_EllipseX(IntPtr instance, out Double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_EllipseY")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_EllipseY(IntPtr instance, out Double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Segment")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Segment(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_SegmentX")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_SegmentX(IntPtr instance, out Double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_SegmentY")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_SegmentY(IntPtr instance, out Double _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_InputImage")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// I1 marks the bool as a single byte across the boundary. The Enabled and
            /// IsCheckRunConditionsDelegateToOwner imports use the same marshaling.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Inputs")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// String results cross as a raw IntPtr, not as a marshaled string. This leaves the
            /// conversion to Conversion.GetString in the getter.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Name")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Outputs")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_RunStatus")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Enabled")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_ID")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Parent")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Get_ChangedEventSuspended")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);

            /// <summary>
            /// Setters take the new value by value and return only a status, so there is nothing to
            /// read back after a write.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_CurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_CurrentRecordEnable(IntPtr instance, DistanceSegmentEllipseCurrentRecordConstants newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_LastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_LastRunRecordDiagEnable(IntPtr instance, DistanceSegmentEllipseLastRunRecordDiagConstants newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_LastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_LastRunRecordEnable(IntPtr instance, DistanceSegmentEllipseLastRunRecordConstants newVal);

            /// <summary>
            /// Object-valued setters receive the handle produced by Conversion.ToHandle, never a
            /// managed reference.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Ellipse")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Ellipse(IntPtr instance, IntPtr newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Segment")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Segment(IntPtr instance, IntPtr newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_InputImage")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_FailOnInvalidDataBinding")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean value);

            /// <summary>
            /// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
            /// duration of the call.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Name")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] String value);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Enabled")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] Boolean value);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Parent")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Set_Parent(IntPtr instance, IntPtr value);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_CreateCurrentRecord_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_CreateLastRunRecord_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Run returns only a status; any results are read back later through the getters or
            /// the record methods.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Run_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Run_(IntPtr instance);

            /// <summary>
            /// The entry point name spells out the parameter type and a const marker, and it must
            /// match the native export exactly for the call to bind.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_GetContainerAsILinkManager_const_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_CheckRunConditionsSelf_const_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out Boolean _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_ResumeAndRaiseChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_SuspendChangedEvent_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_SuspendChangedEvent_(IntPtr instance);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_ToString_")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

            /// <summary>
            /// These imports take no instance handle, only an out Int64. The public Sf constants
            /// are single bits from 256 up to 131072, so they can be combined with OR: SfSegment |
            /// SfEllipse gives 2048 + 16384 = 18432.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfLastRunRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfLastRunRecordEnable(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfLastRunRecordDiagEnable(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfCurrentRecordEnable")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfCurrentRecordEnable(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfSegment")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfSegment(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfSegmentX")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfSegmentX(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfSegmentY")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfSegmentY(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfEllipse")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfEllipse(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfDistance")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfDistance(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfEllipseX")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfEllipseX(out Int64 _OutResult_);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfEllipseY")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_Member_Get_SfEllipseY(out Int64 _OutResult_);

            /// <summary>
            /// The callback delegate is marshaled as a function pointer, and releaseGCHandle is an
            /// IntPtr passed through from the handler's Subscribe method.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_ChangedEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, DistanceSegmentEllipseToolChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Unsubscribing needs only the instance and the subscriber id that was used when
            /// subscribing.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_ChangedEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Same shape as the Changed subscribe import, but typed to the sender-only Ran
            /// callback.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_RanEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, DistanceSegmentEllipseToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_RanEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Uses its own delegate type, even though the signature matches the Ran callback.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_RunningEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, DistanceSegmentEllipseToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_RunningEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

            /// <summary>
            /// Typed to the two-argument NameChanging callback, whose argument becomes
            /// CancelChangingStringEventArgs on the managed side.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_NameChangingEvent_Subscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, DistanceSegmentEllipseToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// The last unsubscribe entry point. It is called from NameChangingEvent.Unsubscribe
            /// with the id given by EventManager.
            /// </summary>
            [DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentEllipseTool_NameChangingEvent_Unsubscribe")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentEllipseTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
        }
    }
}
