/*
 * Wraps a native tool object exported by MivaNix.Geometry.ffi.dll so that managed code can
 * configure it, run it and read its result. The managed object holds only an InteropHandle; every
 * member that reaches native code first checks that the handle field is not null, then calls the
 * matching extern in the nested InteropSupport class with the native instance pointer. Each call's
 * returned status is passed to ThrowIfError before any out value is used, so a result is converted
 * only after the status has been checked. Converted results are either returned as they are,
 * wrapped with Conversion.GetObject, or turned into strings with Conversion.GetString. Settings
 * such as the two input segments, the output style and the record flags are read and written
 * directly on the native side with nothing cached here, and events reach managed handlers through
 * EventManager and the nested handler classes. Equality and hashing come from the native address,
 * so two wrappers around one native object compare equal.
 */
using System;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    /// <summary>
    /// Sealed wrapper: every override here forwards to a native export named after this class, and
    /// it is also exposed as Cognex.Rbbt.IObject so it can be passed wherever that interface is
    /// taken, for example as a Parent value.
    /// </summary>
    public sealed class CreateSegmentAvgSegsTool : MivaNix.Geometry.Implementation.GeometryToolBaseOutputStyle, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// The only managed state. When it is null, every property, method and event accessor below
        /// throws ObjectDisposedException instead of calling native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        /// <summary>
        /// Exposes the same handle to the base class and to EventManager, which the event accessors
        /// pass as the event source.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle => _interopHandle;

        /// <summary>
        /// Creates a new native instance; if the construct call reports failure, ThrowIfError
        /// throws before the handle is built, so no wrapper around an invalid instance is stored.
        /// </summary>
        public CreateSegmentAvgSegsTool()
        {
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The native side fills _OutResult_ with the new instance data, and the returned value
            // carries the call's status.
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Construct_(out _OutResult_);
            _InteropResult_.ThrowIfError();
            // The handle takes the instance data only after the status check above has passed.
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Wraps an existing native instance without constructing a new one; the handle is stored
        /// exactly as given and is not checked here.
        /// </summary>
        internal CreateSegmentAvgSegsTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Forwards subscription to EventManager under slot 0, with ChangedEvent as the handler
        /// type that talks to the native side; add and remove must use the same slot for a handler
        /// to be found again.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Same disposal guard as the other members: a null handle means there is no native
                // object to subscribe to.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The second type argument selects InteropSupport.ChangedEvent, whose Subscribe
                // override calls the native ChangedEvent_Subscribe export.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Unsubscribe takes only the args type, matching the slot and delegate used when
                // the handler was added.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Slot 1 is used for Ran in both add and remove; its handler raises EventArgs.Empty
        /// because the native callback passes no arguments.
        /// </summary>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // RanEvent registers a callback that takes only the sender.
                Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// Slot 2 is used for Running; like Ran, its handler raises EventArgs.Empty because the
        /// native callback carries only the sender.
        /// </summary>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // RunningEvent registers its sender-only callback through the native
                // RunningEvent_Subscribe export.
                Cognex.Rbbt.Interop.EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// Slot 3 is used for NameChanging; its handler converts the native argument into
        /// CancelChangingStringEventArgs before raising.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // Subscribing goes through NameChangingEvent, whose callback converts both the
                // sender and the argument with Conversion.GetObject.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// These six flag constants are distinct single bits: 2048 is 2 to the 11th and each
        /// following value doubles it, up to 65536, 2 to the 16th. Any of them can therefore be
        /// combined with bitwise OR and tested with AND without overlap.
        /// </summary>
        public const long SfLastRunRecordEnable = 2048;
        public const long SfLastRunRecordDiagEnable = 4096;
        public const long SfCurrentRecordEnable = 8192;
        /// <summary>
        /// Bit 14, 16384, pairs with the SegmentA property by name; it shares no bit with its
        /// neighbours.
        /// </summary>
        public const long SfSegmentA = 16384;
        public const long SfSegmentB = 32768;
        public const long SfGetOutputSegment = 65536;
        /// <summary>
        /// Reads and writes the current-record setting directly on the native instance, so each get
        /// reflects whatever the native side holds at that moment.
        /// </summary>
        public CreateSegmentAvgSegsCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                CreateSegmentAvgSegsCurrentRecordConstants _OutResult_;
                // Conversion.ToHandle(this) supplies the native pointer that every instance export
                // takes as its first argument.
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The new value is passed by value as the enum type; any check on its range
                // happens on the native side, and a reported failure becomes an exception through
                // ThrowIfError.
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Same get/set pattern as CurrentRecordEnable, applied to the diagnostic part of the
        /// last-run record.
        /// </summary>
        public CreateSegmentAvgSegsLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                CreateSegmentAvgSegsLastRunRecordDiagConstants _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Same pattern again, for the last-run record setting.
        /// </summary>
        public CreateSegmentAvgSegsLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                CreateSegmentAvgSegsLastRunRecordConstants _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// First input segment. The getter wraps the native instance data returned by the export in
        /// a LineSegment through Conversion.GetObject.
        /// </summary>
        public LineSegment SegmentA
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_SegmentA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                // Wrapping happens only after ThrowIfError has passed, so a failed native read
                // never yields a LineSegment.
                return Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter passes the value's native pointer from Conversion.ToHandle rather
                // than the managed object itself.
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_SegmentA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Second input segment, handled exactly like SegmentA but through the SegmentB exports.
        /// </summary>
        public LineSegment SegmentB
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_SegmentB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_SegmentB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Colour used for the output graphic; Color32 is passed by value in both directions.
        /// </summary>
        public override Color32 OutputColor
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Color32 _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_OutputColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_OutputColor(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Line style for the output graphic, passed by value as GraphicLineStyleConstants.
        /// </summary>
        public override GraphicLineStyleConstants OutputLineStyle
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                GraphicLineStyleConstants _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_OutputLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_OutputLineStyle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Output line width, an Int32 in screen pixels as the name states; the setter does no
        /// range check of its own.
        /// </summary>
        public override int OutputLineWidthInScreenPixels
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_OutputLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_OutputLineWidthInScreenPixels(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// The input image travels as a native handle: the getter wraps it through
        /// Conversion.GetObject as MivaNix.IImage and the setter hands over the value's pointer.
        /// </summary>
        public override MivaNix.IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// The bool is marshalled as one byte in both directions because the extern declarations
        /// use UnmanagedType.I1.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only: there is no setter, and the collection is obtained from the native side
        /// through Conversion.GetObject on each read.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Name is returned as a native string pointer and converted by Conversion.GetString; on
        /// set it is sent as a UTF-8 string, per the LPUTF8Str marshalling on the extern.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                // Converting the pointer only after ThrowIfError means a failed read never reaches
                // GetString.
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The managed string is marshalled to UTF-8 for this call.
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only counterpart of Inputs, fetched from the native side on each read.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Read-only; the run status is wrapped as MivaNix.IRunStatus each time it is read.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// Enabled flag, marshalled as a one-byte bool like FailOnInvalidDataBinding.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                bool _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only identifier returned as a native string pointer and converted with
        /// Conversion.GetString.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                IntPtr _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// The parent travels as a native handle: the getter wraps it as Cognex.Rbbt.IObject and
        /// the setter passes the value's pointer from Conversion.ToHandle.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The parent's pointer, not the managed wrapper, is what the native side receives.
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                _InteropResult_.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only Int32 from the native side; SuspendChangedEvent and ResumeAndRaiseChangedEvent
        /// further down are the members whose names pair with it.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                int _OutResult_;
                var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _InteropResult_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Fetches the output segment from the native instance and wraps it as MivaNix.LineSegment;
        /// this wrapper keeps no copy of it.
        /// </summary>
        public MivaNix.LineSegment GetOutputSegment()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_GetOutputSegment_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.LineSegment>(_OutResult_);
        }

        /// <summary>
        /// Asks the native side to build a record object and returns it wrapped as Record.
        /// </summary>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Same as CreateCurrentRecord but calls the last-run export.
        /// </summary>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
        }

        /// <summary>
        /// Runs the native tool. Any failure reported by the native call surfaces as an exception
        /// from ThrowIfError, and nothing is returned.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _InteropResult_.ThrowIfError();
        }

        /// <summary>
        /// Passes copyMode by value to the native copy export and wraps the resulting instance as
        /// MivaNix.ITool.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        }

        /// <summary>
        /// Returns the native container viewed as ILinkManager, wrapped through
        /// Conversion.GetObject.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// Returns nothing; any failed condition reported by the native check surfaces only through
        /// the exception from ThrowIfError.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _InteropResult_.ThrowIfError();
        }

        /// <summary>
        /// Returns the native one-byte bool answer after the status check.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            bool _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Calls the native resume export; the Int32 read by ChangedEventSuspended comes from the
        /// same native instance.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _InteropResult_.ThrowIfError();
        }

        /// <summary>
        /// Calls the native suspend export; these two methods are separate calls, so a caller that
        /// suspends must also resume.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _InteropResult_.ThrowIfError();
        }

        /// <summary>
        /// Type metadata is read from the native object and wrapped as MivaNix.Meta.TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// The text comes from the native object as a string pointer, so unlike a default ToString
        /// this throws ObjectDisposedException when the handle is null.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            IntPtr _OutResult_;
            var _InteropResult_ = InteropSupport.MivaNix_Geometry_CreateSegmentAvgSegsTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _InteropResult_.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// The hash code comes from the native address alone, which keeps it consistent with Equals
        /// and operator ==.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
                throw new ObjectDisposedException("Handle");
            // Two wrappers around one native address give the same hash, whichever constructor
            // created them.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by comparing native addresses. A null argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The type pattern fails for null and for any other type, so both return false before
            // any handle is touched.
            if (!(obj is CreateSegmentAvgSegsTool other))
                return false;
            // The hash comparison is a quick first test, and the address comparison is what
            // decides equality. For example, two wrappers built with the internal constructor
            // around the same native instance are equal although they are distinct managed
            // objects.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Casting to object prevents this operator from calling itself recursively. Two nulls
        /// compare equal, null against a non-null wrapper is unequal, and otherwise Equals decides.
        /// </summary>
        public static bool operator ==(CreateSegmentAvgSegsTool a, CreateSegmentAvgSegsTool b)
        {
            // When a is null, the result depends only on whether b is also null.
            if ((object)a == null)
                return (object)b == null;
            // When a is non-null and b is null, the pattern match in Equals returns false.
            return a.Equals((object)b);
        }
        /// <summary>
        /// Defined as the exact negation of operator ==, so both always agree.
        /// </summary>
        public static bool operator !=(CreateSegmentAvgSegsTool a, CreateSegmentAvgSegsTool b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Holds every native entry point and the event plumbing for this class. Each export
        /// returns Cognex.Rbbt.Interop.InstanceData as its status, and the callers check it with
        /// ThrowIfError.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Construct takes no instance pointer, only the out slot for the new instance data.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_CurrentRecordEnable(IntPtr instance, out MivaNix.Geometry.CreateSegmentAvgSegsCurrentRecordConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_LastRunRecordDiagEnable(IntPtr instance, out MivaNix.Geometry.CreateSegmentAvgSegsLastRunRecordDiagConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_LastRunRecordEnable(IntPtr instance, out MivaNix.Geometry.CreateSegmentAvgSegsLastRunRecordConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_SegmentA(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_SegmentB(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_OutputColor(IntPtr instance, out MivaNix.Color32 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_OutputLineStyle(IntPtr instance, out MivaNix.GraphicLineStyleConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_OutputLineWidthInScreenPixels(IntPtr instance, out Int32 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_InputImage(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// The getter and setter for this bool both marshal it as I1, one byte, so the managed
            /// and native sides agree on its size.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_FailOnInvalidDataBinding(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Inputs(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Strings come back as a raw IntPtr and are converted on the managed side by
            /// Conversion.GetString, not by the marshaller.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Outputs(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_RunStatus(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Enabled(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_Parent(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Get_ChangedEventSuspended(IntPtr instance, out Int32 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_CurrentRecordEnable(IntPtr instance, MivaNix.Geometry.CreateSegmentAvgSegsCurrentRecordConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_LastRunRecordDiagEnable(IntPtr instance, MivaNix.Geometry.CreateSegmentAvgSegsLastRunRecordDiagConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_LastRunRecordEnable(IntPtr instance, MivaNix.Geometry.CreateSegmentAvgSegsLastRunRecordConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_SegmentA(IntPtr instance, IntPtr newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_SegmentB(IntPtr instance, IntPtr newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_OutputColor(IntPtr instance, MivaNix.Color32 newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_OutputLineStyle(IntPtr instance, MivaNix.GraphicLineStyleConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_OutputLineWidthInScreenPixels(IntPtr instance, Int32 newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_InputImage(IntPtr instance, IntPtr newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_FailOnInvalidDataBinding(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            /// <summary>
            /// The LPUTF8Str marshalling converts the managed string to UTF-8 for this call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_Name(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_Enabled(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Set_Parent(IntPtr instance, IntPtr value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_GetOutputSegment_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_CreateCurrentRecord_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_CreateLastRunRecord_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Run_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_GetContainerAsILinkManager_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_CheckRunConditionsSelf_const_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_SuspendChangedEvent_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_ToString_(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// These six static getters take no instance pointer, only an Int64 out slot, and the
            /// names match the Sf constants declared at the top of the class.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Member_Get_SfLastRunRecordEnable(out Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Member_Get_SfLastRunRecordDiagEnable(out Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Member_Get_SfCurrentRecordEnable(out Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Member_Get_SfSegmentA(out Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Member_Get_SfSegmentB(out Int64 _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_Member_Get_SfGetOutputSegment(out Int64 _OutResult_);
            /// <summary>
            /// Each Subscribe export takes the instance, a subscriber id, the callback delegate and
            /// a release pointer; each Unsubscribe export takes only the instance and the id.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, CreateSegmentAvgSegsToolChangedEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_RanEvent_Subscribe(IntPtr instance, Int64 subscriberId, CreateSegmentAvgSegsToolRanEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_RanEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_RunningEvent_Subscribe(IntPtr instance, Int64 subscriberId, CreateSegmentAvgSegsToolRunningEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_RunningEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_NameChangingEvent_Subscribe(IntPtr instance, Int64 subscriberId, CreateSegmentAvgSegsToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_CreateSegmentAvgSegsTool_NameChangingEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);
            /// <summary>
            /// These delegates define the native callback signatures. Changed and NameChanging pass
            /// the sender plus one argument marked [Out], while Ran and Running pass only the
            /// sender.
            /// </summary>
            public delegate void CreateSegmentAvgSegsToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender,[System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            public delegate void CreateSegmentAvgSegsToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            public delegate void CreateSegmentAvgSegsToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            public delegate void CreateSegmentAvgSegsToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender,[System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges the native Changed callback to managed handlers; EventManager selects this
            /// class through the type argument in the Changed accessor.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// The delegate handed to native code is stored in this field, so it stays
                /// reachable for as long as this handler object does.
                /// </summary>
                private InteropSupport.CreateSegmentAvgSegsToolChangedEventCallback callback;
                public ChangedEvent()
                {
                    // Converts the native sender and argument into managed objects before raising,
                    // so subscribers receive ordinary object and ChangedEventArgs values.
                    callback = (sender, arg0) =>
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// Registers the stored callback for the given source and subscriber id, passing
                /// the base class's release pointer through unchanged.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _InteropResult_.ThrowIfError();
                }
                /// <summary>
                /// Removes the registration by owner and subscriber id only; the callback itself is
                /// not passed.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    _InteropResult_.ThrowIfError();
                }
            }
            /// <summary>
            /// Same bridge for Ran; the native callback carries no arguments object.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<EventArgs>
            {
                private InteropSupport.CreateSegmentAvgSegsToolRanEventCallback callback;
                public RanEvent()
                {
                    callback = (sender) =>
                    {
                        // EventArgs.Empty is raised every time, because the native side supplies
                        // only the sender.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _InteropResult_.ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    _InteropResult_.ThrowIfError();
                }
            }
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<EventArgs>
            {
                private InteropSupport.CreateSegmentAvgSegsToolRunningEventCallback callback;
                public RunningEvent()
                {
                    callback = (sender) =>
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), EventArgs.Empty);
                    };
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _InteropResult_.ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    _InteropResult_.ThrowIfError();
                }
            }
            /// <summary>
            /// Same bridge for NameChanging, whose argument is converted to
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                private InteropSupport.CreateSegmentAvgSegsToolNameChangingEventCallback callback;
                public NameChangingEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // Both values go through Conversion.GetObject, the sender as object and
                        // the argument as CancelChangingStringEventArgs, before Raise passes them
                        // to subscribers.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
                    _InteropResult_.ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
                {
                    var _InteropResult_ = MivaNix_Geometry_CreateSegmentAvgSegsTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    _InteropResult_.ThrowIfError();
                }
            }
        }
    }
}
