/*
 * Wraps a natively implemented tool that measures the distance between two circles on an image,
 * forwarding every property, method and event to functions exported by MivaNix.Geometry.ffi.dll
 * through the nested InteropSupport class. Each instance holds one native handle, either created
 * by the public constructor or adopted by the internal one, and every member reads that handle
 * before making its native call. Calls return a status that is checked with ThrowIfError before
 * any out value is used or wrapped. Event subscriptions go through EventManager, which is given a
 * per-event index and a nested handler type whose native callback raises the managed event. The Sf
 * constants are single bits from 256 (bit 8) up to 131072 (bit 17), one per member, so several can
 * be OR-ed into one long; for example SfCircleA | SfCircleB is 2048 + 4096 = 6144.
 */
namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Runtime.InteropServices;
    using global::Cognex.Rbbt;
    using global::Cognex.Rbbt.Interop;
    using global::MivaNix;
    using global::MivaNix.Geometry.Implementation;
    using global::MivaNix.Implementation;
    using global::MivaNix.Meta;

    /// <summary>
    /// DistanceCircleCircleTool provides the mechanism to measure the distance between two
    /// circles.
    ///
    /// Provide the two circles and an image and the tool will return the distance between the two
    /// given circles.
    /// </summary>
    public sealed class DistanceCircleCircleTool : GeometryToolBase, IObject
    {
        /// <summary>
        /// Handle to the native tool object that all members operate on. It is set only in the two
        /// constructors. Every member checks it for null before use and throws
        /// ObjectDisposedException named "Handle" when it is.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Bit identifying the 'LastRunRecordEnable' member.
        /// </summary>
        public const long SfLastRunRecordEnable = 256L;

        /// <summary>
        /// Bit identifying the 'LastRunRecordDiagEnable' member.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 512L;

        /// <summary>
        /// Bit identifying the 'CurrentRecordEnable' member.
        /// </summary>
        public const long SfCurrentRecordEnable = 1024L;

        /// <summary>
        /// Bit identifying the 'CircleA' member.
        /// </summary>
        public const long SfCircleA = 2048L;

        /// <summary>
        /// Bit identifying the 'CircleB' member.
        /// </summary>
        public const long SfCircleB = 4096L;

        /// <summary>
        /// Bit identifying the 'CircleAX' member.
        /// </summary>
        public const long SfCircleAX = 8192L;

        /// <summary>
        /// Bit identifying the 'CircleAY' member.
        /// </summary>
        public const long SfCircleAY = 16384L;

        /// <summary>
        /// Bit identifying the 'CircleBX' member.
        /// </summary>
        public const long SfCircleBX = 32768L;

        /// <summary>
        /// Bit identifying the 'CircleBY' member.
        /// </summary>
        public const long SfCircleBY = 65536L;

        /// <summary>
        /// Bit identifying the 'Distance' member.
        /// </summary>
        public const long SfDistance = 131072L;

        /// <inheritdoc/>
        public override IInteropHandle Handle
        {
            // Exposes the same handle object the constructors stored; GetHashCode and Equals read
            // the native address through this property rather than through the field.
            get { return _interopHandle; }
        }

        /// <summary>
        /// Initializes a new instance of DistanceCircleCircleTool.
        /// </summary>
        public DistanceCircleCircleTool()
        {
            // Two status-style records are declared: one receives the call's error status, the
            // other the newly created native object.
            InstanceData _explicitArgError, _OutResult_;
            // Asks the native library to create a new tool; the new object arrives through the out
            // parameter, and the return value carries only the success or error status.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Construct_(out _OutResult_);
            // Checked before wrapping so that a failed construction throws here and never leaves
            // an instance holding a handle to an object that was not created.
            _explicitArgError.ThrowIfError();
            // Wraps the native result so later calls can pass it back through this.ToHandle().
            _interopHandle = new InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Adopts an existing native handle without calling the native constructor. The handle is
        /// stored as given, so passing null yields an instance on which every member throws
        /// ObjectDisposedException.
        /// </summary>
        internal DistanceCircleCircleTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Raised when some property of this object or a subcomponent of this object changes.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The same null guard opens every accessor and method in this class, so a
                // handle-less instance fails with ObjectDisposedException before any native call
                // is attempted.
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Index 0 identifies the Changed event to EventManager; the second type argument
                // names the nested handler whose constructor builds the native callback that
                // raises this event.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }

            remove
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Removal must use the same index, 0, as the add accessor, or the handler would be
                // looked up under the wrong event.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Index 1 marks the Ran event; RanEvent raises it with EventArgs.Empty because its
                // native callback carries only the sender.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }

            remove
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Uses index 1 to match the add accessor above.
                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Index 2 marks the Running event, handled by RunningEvent, which like RanEvent
                // supplies EventArgs.Empty.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }

            remove
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Uses index 2 to match the add accessor above.
                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        }

        /// <inheritdoc/>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Index 3 marks NameChanging; its arguments are CancelChangingStringEventArgs,
                // wrapped from the second value the native callback passes.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }

            remove
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Uses index 3 to match the add accessor above.
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Gets or sets which items are included in the current record.
        /// </summary>
        public DistanceCircleCircleCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                DistanceCircleCircleCurrentRecordConstants _OutResult_;
                // Reads the flag set from the native object. The out value is returned only after
                // the status check, so a failed call throws instead of returning a default enum
                // value.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CurrentRecordEnable(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The setter chains ThrowIfError directly onto the call because there is no out
                // value to hold; the enum is passed to native code as is, with no range check on
                // this side.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_CurrentRecordEnable(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the distance result.
        /// </summary>
        public double Distance
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                double _OutResult_;
                // Distance has no setter here; the value is read from the native object at each
                // access and nothing is cached, so two reads can differ if the native state
                // changes in between, for example after Run.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_Distance(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets or sets which diagnostic items are included in the last run record.
        /// </summary>
        public DistanceCircleCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                DistanceCircleCircleLastRunRecordDiagConstants _OutResult_;
                // Gets the diagnostic flag set for the last run record, following the same call,
                // check and return order as the other getters.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_LastRunRecordDiagEnable(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Passes the new diagnostic flag set straight to native code; any rejection
                // surfaces as an exception from ThrowIfError.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_LastRunRecordDiagEnable(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets which items are included in the last run record.
        /// </summary>
        public DistanceCircleCircleLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                DistanceCircleCircleLastRunRecordConstants _OutResult_;
                // Gets the flag set that controls the last run record, checked before returning.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_LastRunRecordEnable(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Passes the new last run record flag set to the native object.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_LastRunRecordEnable(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the first circle input.
        /// </summary>
        public Circle CircleA
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // The native getter fills an InstanceData for the circle rather than a plain
                // value, so it must be converted before it can be returned.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleA(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                // GetObject<Circle> turns the returned native reference into a managed Circle; it
                // runs only after the status check has passed.
                return _OutResult_.GetObject<Circle>();
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The circle is passed as its native pointer via value.ToHandle(), so the tool
                // receives the native object behind the Circle, not a managed copy of its fields.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_CircleA(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the circle A's x (center x) member.
        /// </summary>
        public double CircleAX
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                double _OutResult_;
                // Center x of circle A, read-only here and fetched from native state on each
                // access rather than from the Circle returned by CircleA.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleAX(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the circle A's y (center y) member.
        /// </summary>
        public double CircleAY
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                double _OutResult_;
                // Center y of circle A, read from the native object under the same call-then-check
                // order.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleAY(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets or sets the second circle input.
        /// </summary>
        public Circle CircleB
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // Same path as CircleA: the native result is an InstanceData that is checked and
                // then wrapped as a Circle.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleB(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_.GetObject<Circle>();
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Passes circle B's native pointer to the tool, as the CircleA setter does for
                // circle A.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_CircleB(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the circle B's x (center x) member.
        /// </summary>
        public double CircleBX
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                double _OutResult_;
                // Center x of circle B, fetched from native state with no setter on this side.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleBX(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the circle B's y (center y) member.
        /// </summary>
        public double CircleBY
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                double _OutResult_;
                // Center y of circle B, fetched the same way as the other center coordinates.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleBY(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets or sets the image input for this tool.
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // The image comes back as a native reference and is wrapped as the IImage
                // interface, so the concrete managed type depends on what GetObject produces.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_InputImage(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_.GetObject<IImage>();
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The image is handed over by native pointer, like the circles and the parent.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_InputImage(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the tool fails when a data binding is invalid.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                bool _OutResult_;
                // The bool arrives as one byte because the matching import marshals it as
                // UnmanagedType.I1.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_FailOnInvalidDataBinding(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Sends the flag as one byte, per the I1 marshalling on the import.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_FailOnInvalidDataBinding(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the tool's inputs.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // Inputs has no setter; the collection object is obtained from native code and
                // wrapped each time the property is read.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_Inputs(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                // Each read wraps the native result again, so callers get a fresh wrapper from
                // GetObject on every access.
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Gets or sets the name of the tool.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                // The name comes back as a raw pointer rather than a string, so it is declared as
                // IntPtr and converted afterwards.
                IntPtr _OutResult_;

                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_Name(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                // GetString converts the native text pointer into a managed string only after the
                // status check.
                return _OutResult_.GetString();
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The managed string is marshalled as UTF-8 because the import declares
                // UnmanagedType.LPUTF8Str for this parameter.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_Name(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the tool's outputs.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // Same pattern as Inputs: a native collection reference checked and then wrapped.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_Outputs(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_.GetObject<ToolPinTrackingCollection>();
            }
        }

        /// <summary>
        /// Gets the run status of the tool.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // Returns the run status as an IRunStatus wrapper around the native object.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_RunStatus(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_.GetObject<IRunStatus>();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this tool is enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                bool _OutResult_;
                // Enabled is marshalled as a one-byte bool in both directions.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_Enabled(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Sends the enabled flag to the native tool as one byte.
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_Enabled(this.ToHandle(), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the ID of the tool.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                IntPtr _OutResult_;

                // ID is read-only here and, like Name, arrives as a native string pointer that
                // GetString converts.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_ID(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_.GetString();
            }
        }

        /// <summary>
        /// Gets or sets the parent object of the tool.
        /// </summary>
        public override IObject Parent
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError, _OutResult_;
                // The parent is wrapped as the general IObject interface because the native call
                // returns an untyped object reference.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_Parent(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_.GetObject<IObject>();
            }

            set
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The new parent is passed as its native pointer through value.ToHandle().
                InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Set_Parent(this.ToHandle(), value.ToHandle()).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the changed event suspension state.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle is null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData _explicitArgError;
                int _OutResult_;
                // Reports the suspension state as an int read from native code; this getter does
                // no interpretation of the number.
                _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Get_ChangedEventSuspended(this.ToHandle(), out _OutResult_);
                _explicitArgError.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Creates a current record for this tool.
        /// </summary>
        /// <returns>A new current record.</returns>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError, _OutResult_;
            // Asks the native tool to build a current record and wraps the result as a Record.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_CreateCurrentRecord_(this.ToHandle(), out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }

        /// <summary>
        /// Creates a last run record for this tool.
        /// </summary>
        /// <returns>A new last run record.</returns>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError, _OutResult_;
            // Asks the native tool to build a last run record and wraps the result as a Record.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_CreateLastRunRecord_(this.ToHandle(), out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_.GetObject<Record>();
        }

        /// <summary>
        /// Runs a tool.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Runs the native tool. There is no return value; a failed run surfaces only as an
            // exception from ThrowIfError.
            InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_Run_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Copies the base members of this tool depending on copy mode
        /// </summary>
        /// <param name="copyMode">Copy mode</param>
        /// <returns>The copied ITool object.</returns>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError, _OutResult_;
            // The copy mode is passed as an enum value and the native copy comes back as an
            // InstanceData, wrapped as the ITool interface.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(this.ToHandle(), copyMode, out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_.GetObject<ITool>();
        }

        /// <summary>
        /// Gets the ILinkManager of this tool's container.
        /// </summary>
        /// <returns>The container's ILinkManager.</returns>
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError, _OutResult_;
            // Gets the container's link manager from native code and wraps it as ILinkManager.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_GetContainerAsILinkManager_const_(this.ToHandle(), out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_.GetObject<ILinkManager>();
        }

        /// <summary>
        /// Checks whether the run conditions under the control of this tool are satisfied.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Performs the run condition check in native code; a failed check can surface only as
            // an exception from ThrowIfError, since nothing is returned.
            InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_CheckRunConditionsSelf_const_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Gets a value indicating whether run condition checks are delegated to the owner.
        /// </summary>
        /// <returns>True if run condition checks are delegated to the owner.</returns>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError;
            bool _OutResult_;
            // The answer is marshalled as a one-byte bool and returned only after the status
            // check.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_IsCheckRunConditionsDelegateToOwner_const_(this.ToHandle(), out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_;
        }

        /// <summary>
        /// Resumes suspension of changed events, and raises a changed event if any were suspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Pairs with SuspendChangedEvent below; both act on the native object, and
            // ChangedEventSuspended reads the resulting state.
            InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Suspends Changed Events for this tool.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Suspends changed events on the native side; ResumeAndRaiseChangedEvent is the
            // matching call that ends the suspension.
            InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
        }

        /// <summary>
        /// Retrieve the metatype associated with this DistanceCircleCircleTool.
        /// </summary>
        /// <returns>The TypeMeta associated with this DistanceCircleCircleTool.</returns>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError, _OutResult_;
            // Gets the native type metadata and wraps it as TypeMeta.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_GetTypeMeta_const_(this.ToHandle(), out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_.GetObject<TypeMeta>();
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>A string that represents the object.</returns>
        public override string ToString()
        {
            if (_interopHandle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData _explicitArgError;
            IntPtr _OutResult_;

            // The text is produced by native code, not by object.ToString, and comes back as a
            // pointer that GetString converts.
            _explicitArgError = InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_ToString_(this.ToHandle(), out _OutResult_);
            _explicitArgError.ThrowIfError();
            return _OutResult_.GetString();
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // Checks the Handle property instead of the field used elsewhere; both refer to the
            // same object.
            if (Handle is null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash depends only on the native address, so two wrappers around the same native
            // object hash equally.
            return Handle.Address.GetHashCode();
        }

        /// <inheritdoc/>
        public override bool Equals(object obj) { return obj is DistanceCircleCircleTool other && other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address); }

        /// <inheritdoc/>
        public static bool operator ==(DistanceCircleCircleTool a, DistanceCircleCircleTool b)
        {
            // Cases: both null gives true; a null and b not null gives false; a not null defers to
            // Equals, which returns false for a null b because the type pattern fails on null.
            return a is null ? b is null : a.Equals(b);
        }

        /// <inheritdoc/>
        public static bool operator !=(DistanceCircleCircleTool a, DistanceCircleCircleTool b) { return !(a == b); }

        /// <summary>
        /// Holds the native entry points, the callback delegate types they take, and the event
        /// handler classes that EventManager instantiates.
        /// </summary>
        private class InteropSupport
        {
#pragma warning disable format
            /// <summary>
            /// Callback shapes for the native event sources. Changed and NameChanging pass a sender
            /// and an argument object; Ran and Running pass only the sender.
            /// </summary>
            public delegate void DistanceCircleCircleToolChangedEventCallback(InstanceData sender, [ Out] InstanceData arg0);

            public delegate void DistanceCircleCircleToolRanEventCallback(InstanceData sender);

            public delegate void DistanceCircleCircleToolRunningEventCallback(InstanceData sender);

            public delegate void DistanceCircleCircleToolNameChangingEventCallback(InstanceData sender, [ Out] InstanceData arg0);

            /// <summary>
            /// Every import returns an InstanceData status first and delivers results through out
            /// parameters, which is why every wrapper checks the status before reading the result.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Construct_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Construct_([ Out] out InstanceData _OutResult_);

            /// <summary>
            /// Enum flag sets cross the boundary as their underlying integer values with no
            /// conversion on this side.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CurrentRecordEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CurrentRecordEnable(IntPtr instance, [ Out] out DistanceCircleCircleCurrentRecordConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_Distance")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_Distance(IntPtr instance, [ Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_LastRunRecordDiagEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_LastRunRecordDiagEnable(IntPtr instance, [ Out] out DistanceCircleCircleLastRunRecordDiagConstants _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_LastRunRecordEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_LastRunRecordEnable(IntPtr instance, [ Out] out DistanceCircleCircleLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Object-valued results such as circles, images and collections come back as
            /// InstanceData references that the wrapper then turns into managed objects.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleA")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleA(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleAX")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleAX(IntPtr instance, [ Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleAY")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleAY(IntPtr instance, [ Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleB")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleB(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleBX")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleBX(IntPtr instance, [ Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleBY")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_CircleBY(IntPtr instance, [ Out] out double _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_InputImage")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_InputImage(IntPtr instance, [ Out] out InstanceData _OutResult_);

            /// <summary>
            /// UnmanagedType.I1 makes the bool one byte, instead of the four-byte BOOL used by
            /// default for P/Invoke.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_FailOnInvalidDataBinding")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] [ Out] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_Inputs")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_Inputs(IntPtr instance, [ Out] out InstanceData _OutResult_);

            /// <summary>
            /// String results are declared as IntPtr so the wrapper converts them itself instead of
            /// letting the marshaller free or copy the text.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_Name")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_Name(IntPtr instance, [ Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_Outputs")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_Outputs(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_RunStatus")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_RunStatus(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_Enabled")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] [ Out] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_ID")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_ID(IntPtr instance, [ Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_Parent")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_Parent(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Get_ChangedEventSuspended")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Get_ChangedEventSuspended(IntPtr instance, [ Out] out int _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_CurrentRecordEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_CurrentRecordEnable(IntPtr instance, DistanceCircleCircleCurrentRecordConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_LastRunRecordDiagEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_LastRunRecordDiagEnable(IntPtr instance, DistanceCircleCircleLastRunRecordDiagConstants newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_LastRunRecordEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_LastRunRecordEnable(IntPtr instance, DistanceCircleCircleLastRunRecordConstants newVal);

            /// <summary>
            /// Object inputs are passed as raw native pointers obtained with ToHandle.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_CircleA")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_CircleA(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_CircleB")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_CircleB(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_InputImage")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_FailOnInvalidDataBinding")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str encodes the name as a null-terminated UTF-8 string for the duration of the
            /// call.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_Name")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_Enabled")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Set_Parent")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Set_Parent(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_CreateCurrentRecord_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_CreateCurrentRecord_(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_CreateLastRunRecord_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_CreateLastRunRecord_(IntPtr instance, [ Out] out InstanceData _OutResult_);

            /// <summary>
            /// Run takes only the instance pointer and reports back through the returned status
            /// alone.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Run_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Run_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_GetContainerAsILinkManager_const_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_GetContainerAsILinkManager_const_(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_CheckRunConditionsSelf_const_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_IsCheckRunConditionsDelegateToOwner_const_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] [ Out] out bool _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_ResumeAndRaiseChangedEvent_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_SuspendChangedEvent_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_GetTypeMeta_const_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_GetTypeMeta_const_(IntPtr instance, [ Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_ToString_")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_ToString_(IntPtr instance, [ Out] out IntPtr _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfLastRunRecordEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfLastRunRecordEnable([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfLastRunRecordDiagEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfLastRunRecordDiagEnable([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCurrentRecordEnable")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCurrentRecordEnable([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleA")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleA([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleB")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleB([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleAX")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleAX([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleAY")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleAY([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleBX")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleBX([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleBY")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfCircleBY([ Out] out long _OutResult_);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfDistance")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_Member_Get_SfDistance([ Out] out long _OutResult_);

            /// <summary>
            /// Registers a callback under a subscriber id together with a releaseGCHandle pointer
            /// provided by the base class; Unsubscribe takes the same id to remove it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_ChangedEvent_Subscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, DistanceCircleCircleToolChangedEventCallback callback, IntPtr releaseGCHandle);

            /// <summary>
            /// Removal needs only the instance and the subscriber id, so the id used at Subscribe
            /// must be kept by the caller.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_ChangedEvent_Unsubscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_RanEvent_Subscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, DistanceCircleCircleToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_RanEvent_Unsubscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_RunningEvent_Subscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, DistanceCircleCircleToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_RunningEvent_Unsubscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_NameChangingEvent_Subscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, DistanceCircleCircleToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceCircleCircleTool_NameChangingEvent_Unsubscribe")]
            internal static extern InstanceData MivaNix_Geometry_DistanceCircleCircleTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

#pragma warning restore format
            /// <summary>
            /// EventManager instantiates this class for event index 0; it turns native Changed
            /// callbacks into raises of the managed Changed event.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the same delegate instance is passed on every Subscribe call
                /// and stays reachable for as long as this handler object is.
                /// </summary>
                private DistanceCircleCircleToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    // Built once in the constructor; both native values are converted back into
                    // managed objects before the event is raised.
                    callback = (sender, arg0) =>
                    {
                        Raise(sender.GetObject<object>(), arg0.GetObject<ChangedEventArgs>());
                    };
                }

                /// <summary>
                /// Called by the base class with the event source pointer, the subscriber id and
                /// the releaseGCHandle pointer, and forwards all three with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Forwards removal of this subscriber id to the native Changed event.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for event index 1; the native Ran callback passes no arguments object, so
            /// none is converted.
            /// </summary>
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private DistanceCircleCircleToolRanEventCallback callback;

                public RanEvent()
                {
                    // Raises with EventArgs.Empty because only the sender comes from native code.
                    callback = (sender) =>
                    {
                        Raise(sender.GetObject<object>(), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored Ran callback with the native event under the given
                    // subscriber id.
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for event index 2, built the same way as RanEvent but bound to the native
            /// Running event.
            /// </summary>
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private DistanceCircleCircleToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = (sender) =>
                    {
                        // Converts the sender and raises with EventArgs.Empty, as RanEvent does.
                        Raise(sender.GetObject<object>(), EventArgs.Empty);
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored Running callback under the given subscriber id.
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Handler for event index 3; its arguments are the cancelable name change data
            /// produced by the native side.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private DistanceCircleCircleToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = (sender, arg0) =>
                    {
                        // The second callback value is wrapped as CancelChangingStringEventArgs
                        // before the managed event is raised with it.
                        Raise(sender.GetObject<object>(), arg0.GetObject<CancelChangingStringEventArgs>());
                    };
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    // Registers the stored NameChanging callback under the given subscriber id.
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Forwards removal of this subscriber id to the native NameChanging event.
                    InteropSupport.MivaNix_Geometry_DistanceCircleCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
