/*
 * Wraps one native tool object that takes a line and a line segment and reports a distance plus X
 * and Y values for each. The wrapper holds no values of its own apart from the handle field. Every
 * property, method and event forwards through a P/Invoke declaration in the nested InteropSupport
 * class, passing the native instance pointer obtained from Conversion.ToHandle(this). Each native
 * call returns an InstanceData status that is checked with ThrowIfError before any out value is
 * used. Object results become managed wrappers through Conversion.GetObject and strings through
 * Conversion.GetString. Events are routed through EventManager to nested handler classes that
 * register callbacks with the native side, and equality compares native addresses rather than
 * managed references.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Geometry.Implementation;

namespace MivaNix.Geometry
{
    /// <summary>
    /// A sealed wrapper whose only state is the interop handle. Because it adds no managed fields,
    /// two wrappers around the same native address behave as the same tool, and the Equals and ==
    /// members below are written to match that.
    /// </summary>
    public sealed class DistanceSegmentLineTool : GeometryToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Returns the stored handle directly, with no disposed check, so callers such as
        /// GetHashCode test it against null themselves instead of catching an exception here.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return this._interopHandle;
            }
        }

        /// <summary>
        /// Creates a fresh native tool. Construct_ returns a status and writes the new instance's
        /// data through its out parameter, and the handle is built from that out value only after
        /// the status has passed.
        /// </summary>
        public DistanceSegmentLineTool()
        {
            // The status is default-initialized and then overwritten by the native call, so its
            // initial value is never used.
            InstanceData _in_ = default(InstanceData);
            InstanceData _out_ = default(InstanceData);
            // The native constructor takes no arguments; the only input is the out slot that
            // receives the new instance's data.
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Construct_(out _out_);
            // Checking the status before wrapping means a failed native construction throws here
            // and no wrapper is left holding an unusable handle.
            _in_.ThrowIfError();
            // From here on, every member reaches the native object through this handle via
            // Conversion.ToHandle(this).
            this._interopHandle = new InteropHandle(_out_);
        }

        #nullable enable
        /// <summary>
        /// The one piece of shared state. Each member tests it for null before calling native code
        /// and raises ObjectDisposedException("Handle") instead, so a wrapper without a handle
        /// fails in managed code before any pointer is passed.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle? _interopHandle;

        /// <summary>
        /// Wraps an existing native handle without calling Construct_, so no new native object is
        /// created. Because equality is address based, a wrapper made this way compares equal to
        /// any other wrapper over the same address.
        /// </summary>
        internal DistanceSegmentLineTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Forwards subscriptions to EventManager under event id 0. The id ties this event to the
        /// ChangedEvent handler class named in the Subscribe type argument, and Unsubscribe must
        /// use the same id to find the registration.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs>? Changed
        {
            add
            {
                // Subscribing needs this.Handle as the event source, so the missing-handle case
                // throws first and never reaches EventManager.
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // The second type argument is the nested handler that performs the native
                // registration for this event; ChangedEventArgs here must match the args type that
                // handler raises.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                 if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // Removal passes only the args type and the id 0, so it has to stay in step with
                // the add accessor above or the handler would never be found.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
            }
        }
        /// <summary>
        /// Uses event id 1 with the RanEvent handler. Its native callback carries only a sender, so
        /// subscribers always receive EventArgs.Empty.
        /// </summary>
        public override event System.EventHandler<System.EventArgs>? Ran
        {
            add
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
            }
            remove
            {
                 if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1L, value);
            }
        }
        /// <summary>
        /// Uses event id 2 with the RunningEvent handler. Like Ran, the native callback has no
        /// argument payload and subscribers get EventArgs.Empty.
        /// </summary>
        public override event System.EventHandler<System.EventArgs>? Running
        {
            add
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
            }
            remove
            {
                 if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2L, value);
            }
        }
        /// <summary>
        /// Uses event id 3 with the NameChangingEvent handler, whose native callback passes a
        /// second argument that is converted to CancelChangingStringEventArgs before subscribers
        /// see it.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs>? NameChanging
        {
            add
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
            }
            remove
            {
                 if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3L, value);
            }
        }

        /// <summary>
        /// These Sf values are single bits, 2^8 through 2^17, so they can be OR-combined into one
        /// long mask; for example SfSegment | SfLine is 2048 + 16384 = 18432, and testing (mask
        /// &amp; SfLine) != 0 recovers each bit.
        /// </summary>
        public const long SfLastRunRecordEnable = (256L);

        /// <summary>
        /// Bit 9 (512), one place above SfLastRunRecordEnable, so the two never overlap in a
        /// combined mask.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = (512L);

        public const long SfCurrentRecordEnable = (1024L);

        /// <summary>
        /// Bit 11 (2048). Its neighbours SfSegmentX and SfSegmentY are bits 12 and 13, so a mask
        /// holding all three is 2048 + 4096 + 8192 = 14336.
        /// </summary>
        public const long SfSegment = (2048L);

        public const long SfSegmentX = (4096L);

        public const long SfSegmentY = (8192L);

        /// <summary>
        /// Bit 14 (16384). The line-related bits are not contiguous: SfDistance takes bit 15
        /// between this and SfLineX and SfLineY at bits 16 and 17.
        /// </summary>
        public const long SfLine = (16384L);

        public const long SfDistance = (32768L);

        /// <summary>
        /// Bit 16 (65536). Because these are compile-time constants, their values are copied into
        /// calling assemblies, and changing one here means rebuilding callers.
        /// </summary>
        public const long SfLineX = (65536L);

        public const long SfLineY = (131072L);

        /// <summary>
        /// Reads and writes an enum value held by the native object; the wrapper keeps no copy, so
        /// every get makes a fresh native call.
        /// </summary>
        public DistanceSegmentLineCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                DistanceSegmentLineCurrentRecordConstants _out_result_;
                // The enum is marshaled straight through as the out parameter; the returned value
                // is read only after the status check on the next line.
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // The setter chains ThrowIfError on the returned status, so a value the native
                // side rejects raises an exception and the property call does not complete
                // silently.
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only: there is no setter and no matching Set_ declaration, so the value can only
        /// come from the native object.
        /// </summary>
        public double Distance
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                double _out_result_;
                // The out double is filled by the native call and returned after the status check;
                // if the call fails, the exception replaces any value it may have written.
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Distance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
        }

        /// <summary>
        /// Same get and set pattern as CurrentRecordEnable, but with its own enum type, so a value
        /// of one record-enable enum cannot be assigned here without a cast.
        /// </summary>
        public DistanceSegmentLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                DistanceSegmentLineLastRunRecordDiagConstants _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// A third independent enum setting. The three record-enable properties are separate native
        /// calls, and nothing here keeps them consistent with each other.
        /// </summary>
        public DistanceSegmentLineLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                DistanceSegmentLineLastRunRecordConstants _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Returns the line input as a managed wrapper rebuilt from native instance data on each
        /// read, so two reads give separate wrapper objects that compare by whatever equality Line
        /// defines.
        /// </summary>
        public Line? Line
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                // Object-valued results come back as InstanceData rather than a pointer, and
                // GetObject turns that into the typed wrapper.
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Line>(_out_);
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // The value is turned into a native pointer with Conversion.ToHandle before the
                // call; the property type allows null, and that null is passed on to the native
                // side as it is.
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only double from the native object. Together with LineY it forms one pair of
        /// coordinates, and both need a separate native call.
        /// </summary>
        public double LineX
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                double _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_LineX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
        }

        /// <summary>
        /// Read-only companion of LineX. Reading the two in sequence makes two native calls, so no
        /// single call returns both values together.
        /// </summary>
        public double LineY
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                double _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_LineY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
        }

        /// <summary>
        /// Segment input, handled exactly like Line: a fresh wrapper on each get and a ToHandle
        /// conversion on each set.
        /// </summary>
        public LineSegment? Segment
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Segment(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                // GetObject<LineSegment> fixes the managed type of the result; the declared return
                // type allows null.
                return Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(_out_);
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // Like the Line setter, a rejected segment surfaces as an exception from
                // ThrowIfError rather than being ignored.
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_Segment(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only X value reported for the segment, fetched natively on every access.
        /// </summary>
        public double SegmentX
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                double _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_SegmentX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
        }

        /// <summary>
        /// Read-only Y companion of SegmentX; like SegmentX, it has no setter and no managed cache.
        /// </summary>
        public double SegmentY
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                double _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_SegmentY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
        }

        /// <summary>
        /// Overrides the base input image with a native-backed property. Results are typed as the
        /// IImage interface, so GetObject decides the concrete wrapper.
        /// </summary>
        public override MivaNix.IImage? InputImage
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_out_);
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // Passes the image's native handle. Storing an image here does not copy it in
                // managed code; the wrapper only forwards the pointer.
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Boolean setting carried across the native boundary as a single byte, matching the I1
        /// marshaling on both its Get_ and Set_ declarations.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                bool _out_result_;
                // The out bool is read only after the status check; a failed call throws instead
                // of returning an unfilled value.
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only collection wrapper for the tool's input pins, rebuilt from native data on
        /// every get.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection? Inputs
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_out_);
            }
        }

        /// <summary>
        /// Strings come back as a native pointer that Conversion.GetString turns into a managed
        /// string after the status check.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                IntPtr _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_out_result_);
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // The value is marshaled as UTF-8, so non-ASCII names reach the native side as
                // UTF-8 bytes; a rename can also raise the NameChanging event declared above.
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Output pin collection, read-only and fetched the same way as Inputs.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection? Outputs
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_out_);
            }
        }

        /// <summary>
        /// Status of the tool's runs as reported by the native object; a new wrapper is produced on
        /// each read.
        /// </summary>
        public override MivaNix.IRunStatus? RunStatus
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_out_);
            }
        }

        /// <summary>
        /// Boolean flag with I1 marshaling in both directions, read and written through the native
        /// object on every access.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                bool _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only identifier string, converted from a native pointer with GetString in the same
        /// way as Name.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                IntPtr _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_out_result_);
            }
        }

        /// <summary>
        /// The parent is typed only as the general object interface, so GetObject picks the managed
        /// wrapper for whatever container the native side returns.
        /// </summary>
        public override Cognex.Rbbt.IObject? Parent
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                InstanceData _out_ = default(InstanceData);
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
                _in_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_out_);
            }
            set
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                // Setting the parent passes the new parent's native handle; null is allowed by the
                // type and is converted by ToHandle like any other value.
                MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only integer reported by the native object; it has no setter, and
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent below are the shown calls named for
        /// the Changed event.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
                InstanceData _in_ = default(InstanceData);
                int _out_result_;
                _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
                _in_.ThrowIfError();
                return _out_result_;
            }
        }
        /// <summary>
        /// Asks the native tool to build a Record and wraps the result. Unlike the properties, the
        /// return type is not nullable.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            InstanceData _out_ = default(InstanceData);
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
            _in_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_out_);
        }

        /// <summary>
        /// Counterpart of CreateCurrentRecord that calls the native last-run record builder
        /// instead.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            InstanceData _out_ = default(InstanceData);
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
            _in_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_out_);
        }

        /// <summary>
        /// Runs the tool natively. Nothing is returned, so a native failure is visible to the
        /// caller only as the exception thrown by ThrowIfError.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// The copy mode enum is passed through unchanged, and the copy comes back typed as the
        /// ITool interface rather than as this class.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            InstanceData _out_ = default(InstanceData);
            // The long entry-point name encodes the parameter type and const-ness, so it must
            // match the native export exactly or the call fails when resolved.
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _out_);
            _in_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_out_);
        }

        /// <summary>
        /// Returns the container viewed through the link-manager interface; the declared result
        /// allows null.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager? GetContainerAsILinkManager()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            InstanceData _out_ = default(InstanceData);
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
            _in_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_out_);
        }

        /// <summary>
        /// Has no return value: the check reports failure only by a non-OK status, which
        /// ThrowIfError turns into an exception.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns a bool from the native side, marshaled as a single byte like the other bool
        /// results.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            bool _out_result_;
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
            _in_.ThrowIfError();
            return _out_result_;
        }

        /// <summary>
        /// Calls the native resume-and-raise entry point. It has no managed bookkeeping, so any
        /// balancing against SuspendChangedEvent is kept by the native object.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Calls the native suspend entry point, with no local state of its own;
        /// ChangedEventSuspended reads back the native value.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns type metadata produced by the native object, wrapped through GetObject.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            InstanceData _out_ = default(InstanceData);
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_);
            _in_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_out_);
        }

        /// <summary>
        /// The text comes entirely from the native object, so it throws ObjectDisposedException
        /// when the handle is missing instead of falling back to the default object text.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle is null) throw new System.ObjectDisposedException("Handle");
            InstanceData _in_ = default(InstanceData);
            IntPtr _out_result_;
            _in_ = MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _out_result_);
            _in_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_out_result_);
        }

        /// <summary>
        /// The hash comes from the native address, so all wrappers over one native object share a
        /// hash, matching the address comparison in Equals.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Handle == null) throw new System.ObjectDisposedException("Handle"); return this.Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Returns false for null or any other type, because the pattern match fails before any
        /// handle is touched.
        /// </summary>
        public override bool Equals(object? obj)
        {
            if (!(obj is DistanceSegmentLineTool other)) return false;
            // Comparing hashes first rejects most unequal pairs cheaply; the address comparison
            // then decides, so equal addresses are both necessary and sufficient.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Casting to object? makes the null tests compare references, so this operator does not
        /// call itself.
        /// </summary>
        public static bool operator ==(MivaNix.Geometry.DistanceSegmentLineTool a, MivaNix.Geometry.DistanceSegmentLineTool b)
        {
            // Both null gives true; a null left side with a non-null right side gives false.
            if ((object?)a == null) return (object?)b == null;
            // A non-null left side defers to Equals, which also returns false when b is null.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the two operators never disagree.
        /// </summary>
        public static bool operator !=(MivaNix.Geometry.DistanceSegmentLineTool a, MivaNix.Geometry.DistanceSegmentLineTool b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Holds every native entry point plus the event plumbing. Each function returns an
        /// InstanceData status as its return value and hands results back through out parameters.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The default marshaling applies here: no calling convention or character set is
            /// given, and the only out value is the new instance's data.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Construct_(
                out InstanceData _OutResult_
            );


            /// <summary>
            /// Getters take the raw instance pointer produced by Conversion.ToHandle as their first
            /// argument.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_CurrentRecordEnable(
                IntPtr instance,
                out DistanceSegmentLineCurrentRecordConstants _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Distance(
                IntPtr instance,
                out double _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_LastRunRecordDiagEnable(
                IntPtr instance,
                out DistanceSegmentLineLastRunRecordDiagConstants _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_LastRunRecordEnable(
                IntPtr instance,
                out DistanceSegmentLineLastRunRecordConstants _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Line(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_LineX(
                IntPtr instance,
                out double _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_LineY(
                IntPtr instance,
                out double _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Segment(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_SegmentX(
                IntPtr instance,
                out double _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_SegmentY(
                IntPtr instance,
                out double _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_InputImage(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            /// <summary>
            /// Default bool marshaling is a four-byte Win32 BOOL; MarshalAs I1 makes this a
            /// one-byte value, and the two sides must agree or the value is misread.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_FailOnInvalidDataBinding(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Inputs(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            /// <summary>
            /// The string result is returned as a raw IntPtr, and the managed side converts it with
            /// GetString rather than letting the marshaler build it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Name(
                IntPtr instance,
                out IntPtr _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Outputs(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_RunStatus(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Enabled(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_ID(
                IntPtr instance,
                out IntPtr _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_Parent(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Get_ChangedEventSuspended(
                IntPtr instance,
                out int _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_CurrentRecordEnable(
                IntPtr instance,
                DistanceSegmentLineCurrentRecordConstants newVal
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_LastRunRecordDiagEnable(
                IntPtr instance,
                DistanceSegmentLineLastRunRecordDiagConstants newVal
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_LastRunRecordEnable(
                IntPtr instance,
                DistanceSegmentLineLastRunRecordConstants newVal
            );
            /// <summary>
            /// Object-valued setters take the new value as a raw pointer, produced on the managed
            /// side with Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_Line(
                IntPtr instance,
                IntPtr newVal
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_Segment(
                IntPtr instance,
                IntPtr newVal
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_InputImage(
                IntPtr instance,
                IntPtr newVal
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_FailOnInvalidDataBinding(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)] bool value
            );
            /// <summary>
            /// LPUTF8Str makes the marshaler pass a UTF-8 copy of the managed string for the
            /// duration of the call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_Name(
                IntPtr instance,
                [MarshalAs(UnmanagedType.LPUTF8Str)] string value
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_Enabled(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)] bool value
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Set_Parent(
                IntPtr instance,
                IntPtr value
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_CreateCurrentRecord_(
                IntPtr instance,
                out InstanceData _OutResult_
            );

            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_CreateLastRunRecord_(
                IntPtr instance,
                out InstanceData _OutResult_
            );

            /// <summary>
            /// Takes only the instance pointer; the result is just the status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Run_(
                IntPtr instance
            );

            /// <summary>
            /// Entry point for CopyBase, taking the enum copy mode by value between the instance
            /// pointer and the out result.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(
                IntPtr instance,
                ToolCopyModeConstants copyMode,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_GetContainerAsILinkManager_const_(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_CheckRunConditionsSelf_const_(
                IntPtr instance
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_IsCheckRunConditionsDelegateToOwner_const_(
                IntPtr instance,
                [MarshalAs(UnmanagedType.I1)] out bool _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_ResumeAndRaiseChangedEvent_(
                IntPtr instance
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_SuspendChangedEvent_(
                IntPtr instance
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_GetTypeMeta_const_(
                IntPtr instance,
                out InstanceData _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_ToString_(
                IntPtr instance,
                out IntPtr _OutResult_
            );

            /// <summary>
            /// Static member getters take no instance pointer. The properties above read the
            /// matching public const fields, so none of these is called from this class.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfLastRunRecordEnable(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfLastRunRecordDiagEnable(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfCurrentRecordEnable(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfSegment(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfSegmentX(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfSegmentY(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfLine(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfDistance(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfLineX(
                out long _OutResult_
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_Member_Get_SfLineY(
                out long _OutResult_
            );
            /// <summary>
            /// Registers a callback under a subscriber id. The delegate parameter is marshaled as a
            /// function pointer, and releaseGCHandle is passed on from the handler's Subscribe
            /// override.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_ChangedEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                DistanceSegmentLineToolChangedEventCallback callback,
                IntPtr releaseGCHandle
            );
            /// <summary>
            /// Removal needs only the instance and the subscriber id, so that id must be the one
            /// used when subscribing.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_ChangedEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_RanEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                DistanceSegmentLineToolRanEventCallback callback,
                IntPtr releaseGCHandle
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_RanEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_RunningEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                DistanceSegmentLineToolRunningEventCallback callback,
                IntPtr releaseGCHandle
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_RunningEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_NameChangingEvent_Subscribe(
                IntPtr instance,
                long subscriberId,
                DistanceSegmentLineToolNameChangingEventCallback callback,
                IntPtr releaseGCHandle
            );
            [DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern InstanceData MivaNix_Geometry_DistanceSegmentLineTool_NameChangingEvent_Unsubscribe(
                IntPtr instance,
                long subscriberId
            );

            /// <summary>
            /// Bridges the native Changed callback to managed subscribers; the EventManager
            /// subscription in the Changed add accessor names this class.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable as long as this handler
                /// object lives; a marshaled function pointer stays valid only while its delegate
                /// is alive.
                /// </summary>
                private DistanceSegmentLineTool.InteropSupport.DistanceSegmentLineToolChangedEventCallback? callback;
                public ChangedEvent() {
                    // Both native arguments are converted with GetObject before Raise, so
                    // subscribers receive managed objects, never raw InstanceData.
                    this.callback = (sender, arg0) => { this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0)); };
                }
                /// <summary>
                /// Called from the InteropEventHandler base with the event source pointer, the
                /// subscriber id and the release pointer, which go straight to native registration.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback!, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Uses the same subscriber id that Subscribe registered, so native code can find
                /// the entry to drop.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }


            /// <summary>
            /// Same bridging as ChangedEvent for the Ran event, with a one-argument native
            /// callback.
            /// </summary>
            public class RanEvent : InteropEventHandler<System.EventArgs>
            {
                private DistanceSegmentLineTool.InteropSupport.DistanceSegmentLineToolRanEventCallback? callback;
                public RanEvent() {
                    // The native callback carries only the sender, so EventArgs.Empty is used for
                    // the args.
                    this.callback = (sender) => { this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty); };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback!, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }


            /// <summary>
            /// Bridges the Running event; it is built the same way as RanEvent, with its own native
            /// subscribe and unsubscribe functions.
            /// </summary>
            public class RunningEvent : InteropEventHandler<System.EventArgs>
            {
                private DistanceSegmentLineTool.InteropSupport.DistanceSegmentLineToolRunningEventCallback? callback;
                public RunningEvent() {
                    this.callback = (sender) => { this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty); };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback!, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }


            /// <summary>
            /// Bridges NameChanging, whose native callback provides an argument that becomes
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private DistanceSegmentLineTool.InteropSupport.DistanceSegmentLineToolNameChangingEventCallback? callback;
                public NameChangingEvent() {
                    // The args are converted from native data on each callback, so each raise
                    // builds its own wrapper for the args.
                    this.callback = (sender, arg0) => { this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0)); };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback!, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    MivaNix.Geometry.DistanceSegmentLineTool.InteropSupport.MivaNix_Geometry_DistanceSegmentLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The callback delegate types fix the native signature: the NameChanging and Changed
            /// callbacks take a sender and one argument, with the argument marked [Out] for the
            /// marshaler.
            /// </summary>
            public delegate void DistanceSegmentLineToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            public delegate void DistanceSegmentLineToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            /// <summary>
            /// The Ran and Running callbacks take only the sender, which matches the
            /// single-parameter lambdas in their handler classes.
            /// </summary>
            public delegate void DistanceSegmentLineToolRanEventCallback(InstanceData sender);
            public delegate void DistanceSegmentLineToolRunningEventCallback(InstanceData sender);
        }
    }
}
