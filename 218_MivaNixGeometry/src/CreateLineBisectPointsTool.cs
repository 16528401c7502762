/*
 * Wraps one native tool object in a .NET class. The public constructor has the native library
 * build the tool and keeps the returned handle. From then on, each property, method and event
 * accessor checks that handle and passes its pointer to a matching entry point in
 * MivaNix.Geometry.ffi.dll. It then checks the returned status with ThrowIfError, and only after
 * that converts any out value into a number, enum, string or wrapped object. No tool settings are
 * kept on the managed side, so every read and write is a native round trip; events are routed
 * through EventManager to nested handler classes that register native callbacks, and equality and
 * hashing compare native addresses.
 */
namespace MivaNix.Geometry
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    using Cognex;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix;
    using MivaNix.Geometry.Implementation;
    using MivaNix.Implementation;
    using MivaNix.Meta;


    /// <summary>
    /// Tool that creates a line that bisects the distance between the two endpoints of the base line.
    /// </summary>
    public sealed class CreateLineBisectPointsTool
        : MivaNix.Geometry.Implementation.GeometryToolBaseOutputStyle, 
        Cognex.Rbbt.IObject
    {
        /// <summary>Handle of objects on the interop side of programming language.</summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// Store the data that shows whether to run result record or not.
        /// </summary>
        public const long SfLastRunRecordEnable = (System.Int64)0x0800; // 2048

        /// <summary>
        /// Store the data that shows whether to generate related diagnostic graphic records or not.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = (System.Int64)0x1000; // 4096

        /// <summary>
        /// Store the data that shows whether to run draggable control record or not.
        /// </summary>
        public const long SfCurrentRecordEnable = (System.Int64)0x2000; // 8192

        /// <summary>
        /// Store the data for the first point of graph.
        /// </summary>
        public const long SfStartX = (System.Int64)0x4000; // 16384

        /// <summary>
        /// Store the data for the first point of graph.
        /// </summary>
        public const long SfStartY = (System.Int64)0x8000; // 32768

        /// <summary>
        /// Store the data for the second point of graph.
        /// </summary>
        public const long SfEndX = (System.Int64)0x10000; // 65536

        /// <summary>
        /// Store the data for the second point of graph.
        /// </summary>
        public const long SfEndY = (System.Int64)0x20000; // 131072

        /// <summary>
        /// Store the data that shows whether to get actual output line.
        /// </summary>
        public const long SfGetOutputLine = (System.Int64)0x40000; // 262144

        /// <summary>
        /// Gets handle of this object on COM/interop programming language side.
        /// </summary>
        /// <value>Handle of this object on COM/interop programming language side.</value>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            // Unlike every other accessor, this getter does no disposed check of its own, so
            // GetHashCode and Equals can test Handle for null and throw themselves. The field is
            // null only when the internal constructor was handed null.
            get
            {
                // The concrete InteropHandle field is returned as the IInteropHandle interface,
                // which is the form the event accessors pass to EventManager.
                return this._interopHandle;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref = "CreateLineBisectPointsTool" /> class.
        /// </summary>
        public CreateLineBisectPointsTool()
        {
            // Receives the data of the newly built native object, and is read only after the
            // status check below.
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The construct call takes no instance pointer because no native tool exists yet. The
            // InstanceData it returns is the call's status, while the new object arrives through
            // the out argument.
            var _cresult_ = InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Construct_(out
                                                                                                             _OutResult_);
            // The status is checked before the handle is built, so if ThrowIfError throws, the
            // constructor exits before _interopHandle is ever assigned.
            _cresult_.ThrowIfError();
            // From here on _interopHandle is non-null, so the guards in this class pass. Each
            // member then hands Conversion.ToHandle(this) to its entry point as the instance
            // pointer.
            this._interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }

        /// <summary>
        /// Initializes a new instance of the CreateLineBisectPointsTool class. Internal constructor.
        /// </summary>
        internal CreateLineBisectPointsTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            // Adopts an existing native handle without calling the construct entry point, so no
            // second native object is made. If the handle given is null, every guarded member on
            // this instance throws ObjectDisposedException.
            this._interopHandle = handle;
        }

        /// <summary>
        /// Changed event.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            // Adding a handler registers it with EventManager under event index 0, and remove has
            // to use the same index so the two refer to the same subscription.
            add
            {
                // This null-handle guard opens every accessor and method below. It throws
                // ObjectDisposedException with "Handle" as the object name before any native call
                // could receive a missing instance pointer.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The second type argument names the nested ChangedEvent class, whose callback
                // turns a native notification into a ChangedEventArgs for this handler. Index 0 is
                // Changed's slot among the four events this class exposes.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle,
                                                                                                          0, value);
            }
            // Removing mirrors the add: the subscription is named by this object's Handle, index 0
            // and the delegate itself.
            remove
            {
                // A remove on an instance with a null handle throws as well, rather than being
                // ignored.
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Unsubscribe takes only the event-args type, not the handler class, since the
                // handle, the index and the delegate are what it is given to identify the
                // subscription.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Ran event.
        /// </summary>
        public override event EventHandler<System.EventArgs> Ran
        {
            // Ran uses index 1. Its handlers receive System.EventArgs because the native Ran
            // callback carries only a sender.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // RanEvent re-raises each native callback with EventArgs.Empty, so handlers get
                // nothing beyond the sender object.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            // The index used here has to stay equal to the one in add, because it is part of how
            // the subscription is identified.
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Index 1 pairs with the add accessor above; the args type matches the one used
                // when subscribing.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// Running event.
        /// </summary>
        public override event EventHandler<System.EventArgs> Running
        {
            // Running uses index 2 and, like Ran, delivers no event data beyond the sender.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // RunningEvent differs from RanEvent only in which native subscribe and
                // unsubscribe entry points it calls.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2,
                                                                                                          value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Index 2 here pairs with the add accessor of Running.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// NameChanging event.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            // NameChanging uses index 3, the last of the four slots. Its handlers receive
            // CancelChangingStringEventArgs built from the native callback's second argument.
            add
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Each of the four events pairs one index with one nested handler class. A new
                // event would need its own index and class, used the same way in both of its
                // accessors.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.
                    NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Index 3 and CancelChangingStringEventArgs must match the values in add above.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Gets or sets whether to run draggable control record or not.
        /// </summary>
        /// <value>Whether to run draggable control record or not.</value>
        public CreateLineBisectPointsCurrentRecordConstants CurrentRecordEnable
        {
            // Reads the current-record setting from native on each call. Nothing is cached on the
            // managed side, so the value reflects the native state at the moment of the call.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The enum out value is written by native code. The marshaler treats the enum as
                // its underlying integer type, so native and managed code have to agree on that
                // width.
                CreateLineBisectPointsCurrentRecordConstants _OutResult_;
                // Conversion.ToHandle(this) supplies the instance pointer. The status comes back
                // as the return value and the setting comes back through the out parameter.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_CurrentRecordEnable(Cognex.
                                                                                                                 Rbbt.
                                                                                                                 Interop.
                                                                                                                 Conversion
                                                                                                                 .
                                                                                                                 ToHandle
                                                                                                                 (this),
                                                                                                             out
                                                                                                                 _OutResult_
                        );
                // The status is checked before _OutResult_ is returned, so a failed read throws
                // instead of handing back an unchecked value.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // The setter sends the enum straight to native. C# lets any integer be cast to an enum
            // type and no Enum.IsDefined check is made here, so an undefined value reaches the
            // native side as given.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The status is checked inline on the call's result; unlike the getter, no local
                // is kept.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_CurrentRecordEnable(Cognex.Rbbt.
                                                                                                             Interop.
                                                                                                             Conversion.
                                                                                                             ToHandle(this),
                                                                                                         value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether to generate related diagnostic graphic records or not.
        /// </summary>
        /// <value>Whether to generate related diagnostic graphic records or not.</value>
        public CreateLineBisectPointsLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            // Same read pattern as CurrentRecordEnable, but with its own enum type, so the three
            // record settings cannot be mixed up at compile time.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                CreateLineBisectPointsLastRunRecordDiagConstants _OutResult_;
                // Only the entry point and the out type differ from the other record-setting
                // getters; the instance pointer and status handling are the same.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_LastRunRecordDiagEnable(Cognex
                                                                                                                     .Rbbt
                                                                                                                     .
                                                                                                                     Interop
                                                                                                                     .
                                                                                                                     Conversion
                                                                                                                     .
                                                                                                                     ToHandle
                                                                                                                     (this),
                                                                                                                 out
                                                                                                                     _OutResult_
                            );
                // A failed native read surfaces here as the exception raised by ThrowIfError,
                // before the out value is used.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Writes the diagnostic-record setting. The value is passed by value as its underlying
            // integer, and the only managed check is the disposed guard.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The native status of the write is checked immediately, so a rejected value
                // throws from this setter.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_LastRunRecordDiagEnable(Cognex.
                                                                                                                 Rbbt.
                                                                                                                 Interop.
                                                                                                                 Conversion.
                                                                                                                 ToHandle
                                                                                                                 (this),
                                                                                                             value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether to run result record or not.
        /// </summary>
        /// <value>Whether to run result record or not.</value>
        public CreateLineBisectPointsLastRunRecordConstants LastRunRecordEnable
        {
            // Reads the last-run record setting through its own entry point and enum type
            // CreateLineBisectPointsLastRunRecordConstants.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                CreateLineBisectPointsLastRunRecordConstants _OutResult_;
                // Same shape as the other enum getters: instance pointer in, status returned,
                // setting through the out parameter.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_LastRunRecordEnable(Cognex.
                                                                                                                 Rbbt.
                                                                                                                 Interop.
                                                                                                                 Conversion
                                                                                                                 .
                                                                                                                 ToHandle
                                                                                                                 (this),
                                                                                                             out
                                                                                                                 _OutResult_
                        );
                // The check comes before the return, so the caller never sees the out value of a
                // failed call.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Writes the last-run record setting. Any integer cast to this enum type is forwarded
            // without filtering.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The status check on the write mirrors the getter; nothing is stored locally.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_LastRunRecordEnable(Cognex.
                                                                                                             Rbbt.
                                                                                                             Interop.
                                                                                                             Conversion.
                                                                                                             ToHandle(this),
                                                                                                         value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets endpoint X coordinate of graph.
        /// </summary>
        /// <value>Endpoint X coordinate of graph.</value>
        public double EndX
        {
            // EndX is read from native on every access. A double is blittable, so it crosses as
            // eight bytes with no conversion in either direction.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                double _OutResult_;
                // Only the out type and entry point differ from the enum getters; the instance
                // pointer again comes from Conversion.ToHandle(this).
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_EndX(Cognex.Rbbt.Interop.
                                                                                                 Conversion.ToHandle(
                                                                                                     this),
                                                                                             out _OutResult_);
                // Checked before use, so a failed read cannot return a coordinate that native
                // never wrote.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Any double, including NaN or an infinity, is forwarded as given. Limits on
            // coordinates are left to the native side, whose status is checked by ThrowIfError.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The coordinate goes to native by value. A later read of EndX makes a fresh
                // native call rather than returning this value from a managed copy.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_EndX(Cognex.Rbbt.Interop.
                                                                                              Conversion.ToHandle(this),
                                                                                          value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets endpoint Y coordinate of graph.
        /// </summary>
        /// <value>Endpoint Y coordinate of graph.</value>
        public double EndY
        {
            // EndY follows the same eight-byte read as EndX through its own entry point.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                double _OutResult_;
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_EndY(Cognex.Rbbt.Interop.
                                                                                                 Conversion.ToHandle(
                                                                                                     this),
                                                                                             out _OutResult_);
                // A failed read throws here before the value is returned.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Setting all four coordinates takes four separate native calls. SuspendChangedEvent
            // and ResumeAndRaiseChangedEvent are described as the pair for grouping such property
            // sets.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The value is forwarded unchecked, and the native status is tested on return.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_EndY(Cognex.Rbbt.Interop.
                                                                                              Conversion.ToHandle(this),
                                                                                          value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets starting X coordinate of graph.
        /// </summary>
        /// <value>Starting X coordinate of graph.</value>
        public double StartX
        {
            // StartX is read from native with the same pattern as EndX and EndY.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                double _OutResult_;
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_StartX(Cognex.Rbbt.Interop.
                                                                                                   Conversion.ToHandle(
                                                                                                       this),
                                                                                               out _OutResult_);
                // The status check comes before the out value is trusted.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // No range or NaN check is done on the managed side; the value goes straight into the
            // native call.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Each write is its own native call, so the start and end coordinates are updated
                // one at a time, never as one atomic change.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_StartX(Cognex.Rbbt.Interop.
                                                                                                Conversion.ToHandle(this),
                                                                                            value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets starting Y coordinate of graph.
        /// </summary>
        /// <value>Starting Y coordinate of graph.</value>
        public double StartY
        {
            // StartY completes the four coordinate properties; its native round trip matches
            // StartX.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                double _OutResult_;
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_StartY(Cognex.Rbbt.Interop.
                                                                                                   Conversion.ToHandle(
                                                                                                       this),
                                                                                               out _OutResult_);
                // Failed reads throw here, so callers never see the out value of a failed call.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Like the other coordinates, the setter only guards against a null handle before
            // forwarding.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The native status of the write is checked inline on the call's result.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_StartY(Cognex.Rbbt.Interop.
                                                                                                Conversion.ToHandle(this),
                                                                                            value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the color for output graph.
        /// </summary>
        /// <value>The color for output graph.</value>
        public override Color32 OutputColor
        {
            // Overrides the base output colour. Color32 crosses the boundary as a struct by value,
            // so its field layout has to match what native code expects.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Color32 _OutResult_;
                // Native writes the colour struct straight into the out local; no conversion
                // helper is involved.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputColor(Cognex.Rbbt.
                                                                                                        Interop.
                                                                                                        Conversion.
                                                                                                        ToHandle(this),
                                                                                                    out _OutResult_);
                // The colour is returned only after the status check passes.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Writes the whole colour struct in one call; there is no per-channel setter.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Color32 is passed by value, so later changes to the caller's struct do not reach
                // native without another set.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputColor(Cognex.Rbbt.Interop.
                                                                                                     Conversion.ToHandle(
                                                                                                         this),
                                                                                                 value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the style of the graph.
        /// </summary>
        /// <value>The style of the graph.</value>
        public override GraphicLineStyleConstants OutputLineStyle
        {
            // Reads the output line style as a GraphicLineStyleConstants value copied directly
            // from native.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                GraphicLineStyleConstants _OutResult_;
                // Enum out value, instance pointer and status are handled as in the record-setting
                // getters.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputLineStyle(Cognex.Rbbt.
                                                                                                             Interop.
                                                                                                             Conversion.
                                                                                                             ToHandle(
                                                                                                                 this),
                                                                                                         out
                                                                                                             _OutResult_);
                // Checked before return, like every getter here.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Any value cast to GraphicLineStyleConstants is forwarded; defined-member checks, if
            // any, happen natively.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The style goes across by value as its underlying integer.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputLineStyle(Cognex.Rbbt.
                                                                                                         Interop.
                                                                                                         Conversion.
                                                                                                         ToHandle(this),
                                                                                                     value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the width in screen pixels for graph.
        /// </summary>
        /// <value>The width in screen pixels for graph.</value>
        public override int OutputLineWidthInScreenPixels
        {
            // Line width is an Int32 written by native into the out local.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                int _OutResult_;
                // The entry point takes the instance pointer and returns the status, as in every
                // other instance member.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputLineWidthInScreenPixels(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // The width is returned only when the status check passes.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }

            // Zero or negative widths are not rejected on the managed side; any limit on the width
            // is up to the native call and its status.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The result of the native set is checked at once by the chained ThrowIfError.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputLineWidthInScreenPixels(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets input image variable.
        /// </summary>
        /// <value>Input image variable.</value>
        public override MivaNix.IImage InputImage
        {
            // Reads the input image as native object data and turns it into an IImage through
            // Conversion.GetObject.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Object results arrive as InstanceData, not IntPtr, and need GetObject to become
                // a managed object.
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_InputImage(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // GetObject runs only after the status check, so it never converts the data of a
                // failed call.
                _cresult_.ThrowIfError();
                // The returned object is whatever GetObject produces for the native data; this
                // class keeps no reference to it.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
            }
            // The setter passes only a native pointer for the image, obtained with
            // Conversion.ToHandle(value). What native does with that pointer is outside this
            // class.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Both the tool and the image are turned into pointers in the same call, first
                // this and then value.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_InputImage(Cognex.Rbbt.Interop.
                                                                                                    Conversion.ToHandle
                                                                                                    (this),
                                                                                                Cognex.Rbbt.Interop.
                                                                                                    Conversion.ToHandle
                                                                                                    (value)).
                    ThrowIfError();
            }
        }

        /// <summary>
        /// Gets and sets whether to fail or not if data binding is invalid.
        /// </summary>
        /// <value>Whether to fail or not if data binding is invalid.</value>
        public override bool FailOnInvalidDataBinding
        {
            // Reads the fail-on-invalid-binding flag; the import marshals it as a single byte.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                bool _OutResult_;
                // The bool out parameter is filled by native through the I1 marshaling declared on
                // the import.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_FailOnInvalidDataBinding(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // Checked before the flag is returned.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }
            // Writes the flag as one byte; true and false are the only values a C# bool can carry
            // here.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The native status of the write is checked inline on the call's result.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_FailOnInvalidDataBinding(Cognex.
                                                                                                                 Rbbt.
                                                                                                                 Interop
                                                                                                                 .
                                                                                                                 Conversion
                                                                                                                 .
                                                                                                                 ToHandle
                                                                                                                 (this),
                                                                                                             value).
                    ThrowIfError();
            }
        }

        /// <summary>
        /// Gets input tool pins predefined by specific tool type.
        /// </summary>
        /// <value>Input tool pins predefined by specific tool type.</value>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            // Inputs has no setter. Each read makes a new native call and converts the result with
            // GetObject<ToolPinTrackingCollection>.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // The collection arrives as InstanceData like other object results.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_Inputs(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // The status is checked before the collection data is converted.
                _cresult_.ThrowIfError();
                // The conversion target is the concrete ToolPinTrackingCollection type from
                // MivaNix.Implementation.
                return
                    Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.
                        ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Gets and sets name of this tool.
        /// </summary>
        /// <value>Name of this tool.</value>
        public override string Name
        {
            // Reads the name as a native string pointer and converts it with Conversion.GetString.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The out value is a raw IntPtr; no string marshaling happens in the import
                // itself.
                System.IntPtr _OutResult_;
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_Name(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // The pointer is used only after the status check, so GetString never sees the
                // pointer of a failed call.
                _cresult_.ThrowIfError();
                // GetString turns the native pointer into a managed string on every read; nothing
                // is cached.
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            // The setter hands the managed string to an import declared with LPUTF8Str, so the
            // marshaler passes a UTF-8 copy for the duration of the call.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The status of the native rename is checked immediately on return.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_Name(Cognex.Rbbt.Interop.
                                                                                              Conversion.ToHandle(this),
                                                                                          value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets output tool pins predefined by specific tool type.
        /// </summary>
        /// <value>Output tool pins predefined by specific tool type.</value>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            // Outputs is read-only and follows the same path as Inputs through its own entry
            // point.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // The instance pointer goes in, the status comes back as the return value, and the
                // collection data comes back through out.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_Outputs(Cognex.Rbbt.Interop.
                                                                                                    Conversion.ToHandle
                                                                                                    (this),
                                                                                                out _OutResult_);
                // Checked before the conversion.
                _cresult_.ThrowIfError();
                // A ToolPinTrackingCollection is built from the native data on every read.
                return
                    Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.
                        ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Gets run status of this tool.
        /// </summary>
        /// <value>Run status of this tool.</value>
        public override MivaNix.IRunStatus RunStatus
        {
            // RunStatus is read-only and converted to the IRunStatus interface type.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // Native object data for the status arrives through the out parameter.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_RunStatus(Cognex.Rbbt.
                                                                                                       Interop.
                                                                                                       Conversion.
                                                                                                       ToHandle(this),
                                                                                                   out _OutResult_);
                // The status of the call itself is checked before the run-status object is built.
                _cresult_.ThrowIfError();
                // GetObject returns the interface type; the concrete class behind it is not fixed
                // by this code.
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// Gets and sets whether this tool is enabled or not.
        /// </summary>
        /// <value>Whether this tool is enabled or not.</value>
        public override bool Enabled
        {
            // Enabled is a bool read with one-byte marshaling, like FailOnInvalidDataBinding.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                bool _OutResult_;
                // The same instance pointer, status and out pattern as the other bool getters.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_Enabled(Cognex.Rbbt.Interop.
                                                                                                    Conversion.ToHandle(
                                                                                                        this),
                                                                                                out _OutResult_);
                // The flag is returned only after the status check.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }
            // The enable flag goes to native as one byte.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // The native status of the write is checked inline.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_Enabled(Cognex.Rbbt.Interop.
                                                                                                 Conversion.ToHandle(this),
                                                                                             value)
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets the ID of this tool.
        /// </summary>
        /// <value>The ID of this tool.</value>
        public override string ID
        {
            // ID is read-only and comes back as a native string pointer converted by GetString.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                System.IntPtr _OutResult_;
                // Like Name, the import returns an IntPtr rather than a marshaled string.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_ID(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // Checked before the pointer is read.
                _cresult_.ThrowIfError();
                // A new managed string is made from the native pointer on every access.
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// Gets and sets the parent of this tool.
        /// </summary>
        /// <value>The parent of this tool.</value>
        public override Cognex.Rbbt.IObject Parent
        {
            // Parent is read as native object data and exposed as the IObject interface.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                Cognex.Rbbt.Interop.InstanceData _OutResult_;
                // The instance pointer goes in and the parent's data comes back through out.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_Parent(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // The conversion runs only for a call whose status passed.
                _cresult_.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            // Setting the parent sends the native pointer of value along with this tool's pointer;
            // how native treats a null value is decided outside this class.
            set
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                // Two conversions happen in one call: this becomes the instance pointer and value
                // becomes the new parent pointer.
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Set_Parent(Cognex.Rbbt.Interop.
                                                                                                Conversion.ToHandle(this),
                                                                                            Cognex.Rbbt.Interop.
                                                                                                Conversion.ToHandle(value))
                    .ThrowIfError();
            }
        }

        /// <summary>
        /// Gets ChangedEvent suspension count.
        /// </summary>
        /// <value> A value greater than 0 means that ChangedEvent is currently suspended. </value>
        public override int ChangedEventSuspended
        {
            // A read-only Int32 count fetched from native on each access.
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");
                int _OutResult_;
                // The count is written into the out local by native code.
                var _cresult_ =
                    InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Get_ChangedEventSuspended(
                        Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                // Checked before the count is returned, so a failed read throws rather than
                // returning an unchecked number.
                _cresult_.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets actual output line relative to computed input line by applying all of graph settings.
        /// </summary>
        /// <returns>Output line.</returns>
        public MivaNix.Line GetOutputLine()
        {
            // GetOutputLine is a plain method call with no parameters besides the instance
            // pointer; the line comes back as native object data.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The native result is carried in InstanceData and later converted to MivaNix.Line.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_GetOutputLine_const_(Cognex.Rbbt.
                                                                                                          Interop.
                                                                                                          Conversion.
                                                                                                          ToHandle(this),
                                                                                                      out _OutResult_);
            // The status check comes before any conversion of the line data.
            _cresult_.ThrowIfError();
            // A new managed Line is obtained through GetObject on every call.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Line>(_OutResult_);
        }

        /// <summary>
        /// Creates current status record of this tool.
        /// </summary>
        /// <returns>Current status record.</returns>
        public override MivaNix.Record CreateCurrentRecord()
        {
            // Asks native to create a record of the tool's current state on each call; nothing is
            // reused between calls on the managed side.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The record arrives as native object data through the out argument.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_CreateCurrentRecord_(Cognex.Rbbt.
                                                                                                          Interop.
                                                                                                          Conversion.
                                                                                                          ToHandle(this),
                                                                                                      out _OutResult_);
            // A failed record creation throws here before any conversion.
            _cresult_.ThrowIfError();
            // The record is turned into a MivaNix.Record by GetObject.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }

        /// <summary>
        /// Creates last run status record of this tool.
        /// </summary>
        /// <returns>Last run record.</returns>
        public override MivaNix.Record CreateLastRunRecord()
        {
            // Same flow as CreateCurrentRecord, but through the last-run record entry point.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Instance pointer in, status returned, record data out.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_CreateLastRunRecord_(Cognex.Rbbt.
                                                                                                          Interop.
                                                                                                          Conversion.
                                                                                                          ToHandle(this),
                                                                                                      out _OutResult_);
            // Checked before the record data is used.
            _cresult_.ThrowIfError();
            // Converted with GetObject<MivaNix.Record>, the same target type as the current
            // record.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }

        /// <summary>
        /// Runs this tool.
        /// </summary>
        public override void Run()
        {
            // Run passes nothing but the instance pointer; the only result it reports back is the
            // status.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Any failure during the native run reaches the caller only through the chained
            // ThrowIfError.
            InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_Run_(Cognex.Rbbt.Interop.Conversion.
                                                                                      ToHandle(this))
                .ThrowIfError();
        }

        /// <summary>
        /// Copies this tool.
        /// </summary>
        /// <param name="copyMode">How to copy this tool.</param>
        /// <returns>Copied tool.</returns>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            // Copies the tool on the native side; the copyMode enum is passed by value as its
            // underlying integer.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The instance pointer and copyMode go in, and the copy's native data comes back
            // through out.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_
                                  (Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
            // A failed copy throws before any wrapper is made.
            _cresult_.ThrowIfError();
            // The copy is returned typed as ITool; its concrete wrapper class is whatever
            // GetObject produces for that native object.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        }

        /// <summary>
        /// Gets container of this tool as ILinkManager object.
        /// </summary>
        /// <returns>Container as ILinkManager object.</returns>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            // Fetches this tool's container and exposes it as ILinkManager.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The container arrives as native object data.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_GetContainerAsILinkManager_const_(
                    Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            // Checked before the container data is converted.
            _cresult_.ThrowIfError();
            // The conversion targets the ILinkManager interface from MivaNix.Implementation.
            return
                Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }

        /// <summary>
        /// Checks run conditions for self owner.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            // Has no return value, so a failed condition check can reach the caller only as the
            // exception from ThrowIfError.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Only the instance pointer is passed; no conditions are evaluated on the managed
            // side.
            InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_CheckRunConditionsSelf_const_(
                Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Checks whether CheckRunConditions is delegated to owner or not.
        /// </summary>
        /// <returns>Whether it is delegated to owner or not.</returns>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            // Asks native whether the run-condition check is delegated to the owner, returned as a
            // one-byte bool.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            bool _OutResult_;
            // The bool out parameter uses the I1 marshaling declared on the import.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_IsCheckRunConditionsDelegateToOwner_const_
                    (Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            // The answer is used only after the status check passes.
            _cresult_.ThrowIfError();
            // A false result means the flag is false, not that the call failed; a failure would
            // have thrown above.
            return _OutResult_;
        }

        /// <summary>
        /// Resumes ChangedEvent and raises ChangedEvent once for serially-linked tools.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            // Intended to close a SuspendChangedEvent call; ChangedEventSuspended shows whether
            // suspension is still in effect.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Takes only the instance pointer, and its status is checked on return.
            InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.
                                                                                                            Interop.
                                                                                                            Conversion.
                                                                                                            ToHandle(
                                                                                                                this))
                .ThrowIfError();
        }

        /// <summary>
        /// Suspends ChangedEvent for serially-linked tools when using property-set method.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            // Call this before a batch of property sets and follow it with
            // ResumeAndRaiseChangedEvent; the count in ChangedEventSuspended tracks the pairing.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            // Only the status is returned, and it is checked at once.
            InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.
                                                                                                      Conversion.
                                                                                                      ToHandle(this))
                .ThrowIfError();
        }

        /// <summary>
        /// Gets the type meta object for this specific tool type.
        /// </summary>
        /// <returns>Type meta object.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            // Returns the type metadata for this tool as a TypeMeta object built from native data.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Instance pointer in, status returned, metadata out.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.
                                                                                                        Conversion.
                                                                                                        ToHandle(this),
                                                                                                    out _OutResult_);
            // The status is checked before the metadata is converted.
            _cresult_.ThrowIfError();
            // A TypeMeta wrapper is produced by GetObject on each call.
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        /// <summary>
        /// Gets a human-readable representation of this Object.
        /// </summary>
        /// <returns>A human-readable representation of this Object.</returns>
        public override string ToString()
        {
            // Unlike the usual ToString, this one makes a native call and throws
            // ObjectDisposedException when the handle is null, so a debugger view of such an
            // instance shows the exception.
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");
            System.IntPtr _OutResult_;
            // The text comes back as a native string pointer.
            var _cresult_ =
                InteropSupport.MivaNix_Geometry_CreateLineBisectPointsTool_ToString_(Cognex.Rbbt.Interop.
                                                                                               Conversion.ToHandle(this),
                                                                                           out _OutResult_);
            // Checked before the pointer is read.
            _cresult_.ThrowIfError();
            // The native text is converted to a managed string by GetString.
            return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        ///<internalonly/>
        /// <summary>Provides a hash code for an instance of this object.</summary>
        /// <returns>A hash code value for this instance.</returns>
        public override int GetHashCode()
        {
            // Uses Handle rather than the field, but both read the same reference; a null handle
            // throws instead of returning a hash.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            // Hashing the native address keeps GetHashCode in line with Equals. Two wrappers
            // around the same native object give the same hash, so changing one of these methods
            // means changing the other as well.
            return Handle.Address.GetHashCode();
        }

        ///<internalonly/>
        /// <summary>Determines whether or not a given object is the same as an instance of this type.</summary>
        /// <param name="obj">The object to compare to an instance of this type.</param>
        /// <returns><list type="bullet">
        /// <item>True if the given object refers to the same object as this instance.</item>
        /// <item>False otherwise.</item>
        /// </list></returns>
        public override bool Equals(object obj)
        {
            // Two objects count as equal here when both are tools of this type that wrap the same
            // native address.
            if (obj == null) return false;
            // The null check on obj comes first, so x.Equals(null) is false even when x has a null
            // handle, while a non-null obj throws in that case.
            if (Handle == null) throw new ObjectDisposedException("Handle");
            // The as cast gives null for any other type, so a different class wrapping the same
            // native address still compares unequal.
            var other = obj as CreateLineBisectPointsTool;
            // The cast to object compares the reference directly instead of going through the
            // overloaded == operator of this class.
            if ((object)other == null) return false;
            // A non-null other with a null handle throws instead of giving false.
            if (other.Handle == null) throw new ObjectDisposedException("Handle");
            // Equal addresses mean equal wrappers. For example, two instances built by the
            // internal constructor from handles with the same Address compare equal, and a == b is
            // true for them too.
            return Handle.Address.Equals(other.Handle.Address);
        }

        /// <internalonly/>
        public static bool operator ==(CreateLineBisectPointsTool a, CreateLineBisectPointsTool b)
        {
            // The cast to object keeps this check from calling this operator again, which would
            // recurse without end. Two nulls compare equal, and null against a non-null wrapper is
            // false.
            if ((object)a == null) return (object)b == null;
            // For a non-null a this is Equals. A comparison with null b is false even if a has a
            // null handle, but a non-null b throws when either handle is null.
            return a.Equals((object)b);
        }

        /// <internalonly/>
        public static bool operator !=(CreateLineBisectPointsTool a, CreateLineBisectPointsTool b)
        {
            // Negates ==, so it throws in the same cases.
            return !(a == b);
        }

        /// <internalonly/>
        private class InteropSupport
        {
            /// <summary>
            /// Every import here binds lazily: the DLL is loaded and the EntryPoint is looked up on
            /// first call, so a misspelled EntryPoint fails with EntryPointNotFoundException only
            /// when that member is first used. The EntryPoint string, not the C# method name, is
            /// what native code must export.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Construct_(out Cognex.Rbbt.Interop.InstanceData
                                                                                 _OutResult_);

            /// <summary>
            /// The out parameter is typed as the enum itself, so the marshaler copies the native
            /// integer straight into it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_CurrentRecordEnable(System.IntPtr instance,
                                                                                          out
                                                                                              MivaNix.Geometry.
                                                                                              CreateLineBisectPointsCurrentRecordConstants
                                                                                              _OutResult_);

            /// <summary>
            /// Same shape as the CurrentRecordEnable import, but with the diagnostic-record enum as
            /// the out type.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_LastRunRecordDiagEnable(System.IntPtr instance,
                                                                                              out
                                                                                                  MivaNix.
                                                                                                  Geometry.
                                                                                                  CreateLineBisectPointsLastRunRecordDiagConstants
                                                                                                  _OutResult_);

            /// <summary>
            /// Last of the three enum getters; the out type must match the width native code
            /// writes.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_LastRunRecordEnable(System.IntPtr instance, out
                                                                                                                       MivaNix
                                                                                                                           .
                                                                                                                           Geometry
                                                                                                                           .
                                                                                                                           CreateLineBisectPointsLastRunRecordConstants
                                                                                                                           _OutResult_
                    );

            /// <summary>
            /// The double out parameter is filled directly by native with no conversion.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_EndX")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_EndX(System.IntPtr instance,
                                                                           out System.Double _OutResult_);

            /// <summary>
            /// EndY import, with the same eight-byte out value as EndX.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_EndY")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_EndY(System.IntPtr instance,
                                                                           out System.Double _OutResult_);

            /// <summary>
            /// StartX import, matching the other coordinate getters.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_StartX")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_StartX(System.IntPtr instance,
                                                                             out System.Double _OutResult_);

            /// <summary>
            /// StartY import, completing the four coordinate reads.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_StartY")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_StartY(System.IntPtr instance,
                                                                             out System.Double _OutResult_);

            /// <summary>
            /// Color32 is marshaled as a struct out parameter; its managed layout has to match
            /// native's.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputColor")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputColor(System.IntPtr instance, out
                                                                                                               MivaNix.
                                                                                                               Color32
                                                                                                               _OutResult_
                    );

            /// <summary>
            /// The line-style enum is read back as its underlying integer.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputLineStyle")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputLineStyle(System.IntPtr instance, out
                                                                                                                   MivaNix
                                                                                                                       .
                                                                                                                       GraphicLineStyleConstants
                                                                                                                       _OutResult_
                    );

            /// <summary>
            /// Int32 out value for the line width, four bytes on both sides.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputLineWidthInScreenPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_OutputLineWidthInScreenPixels(System.IntPtr
                                                                                                       instance, out
                                                                                                                  System
                                                                                                                  .
                                                                                                                  Int32
                                                                                                                  _OutResult_
                    );

            /// <summary>
            /// Object results come back as InstanceData in the out slot, separate from the status
            /// return.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_InputImage(System.IntPtr instance,
                                                                                 out
                                                                                     Cognex.Rbbt.Interop.InstanceData
                                                                                     _OutResult_);

            /// <summary>
            /// MarshalAs I1 makes the bool one byte instead of the default four-byte form, so the
            /// out value matches a single-byte native bool.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_FailOnInvalidDataBinding(System.IntPtr instance,
                                                                                               [
                                                                                                   MarshalAs(
                                                                                                       UnmanagedType.I1)
                                                                                               ] out
                                                                                                   System.Boolean
                                                                                                   _OutResult_);

            /// <summary>
            /// Returns the native data for the inputs collection.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_Inputs(System.IntPtr instance,
                                                                             out
                                                                                 Cognex.Rbbt.Interop.InstanceData
                                                                                 _OutResult_);

            /// <summary>
            /// The name is returned as a raw pointer; the managed getter does the string
            /// conversion.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_Name(System.IntPtr instance,
                                                                           out System.IntPtr _OutResult_);

            /// <summary>
            /// Returns the native data for the outputs collection.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_Outputs(System.IntPtr instance,
                                                                              out
                                                                                  Cognex.Rbbt.Interop.InstanceData
                                                                                  _OutResult_);

            /// <summary>
            /// Returns the native data for the run-status object.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_RunStatus(System.IntPtr instance,
                                                                                out
                                                                                    Cognex.Rbbt.Interop.InstanceData
                                                                                    _OutResult_);

            /// <summary>
            /// One-byte bool marshaling again, for the enable flag.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_Enabled(System.IntPtr instance, [
                    MarshalAs(UnmanagedType.I1)
                                                                              ] out System.Boolean _OutResult_);

            /// <summary>
            /// The ID comes back as a raw pointer, converted later by GetString.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_ID(System.IntPtr instance,
                                                                         out System.IntPtr _OutResult_);

            /// <summary>
            /// Returns the native data for the parent object.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_Parent(System.IntPtr instance,
                                                                             out
                                                                                 Cognex.Rbbt.Interop.InstanceData
                                                                                 _OutResult_);

            /// <summary>
            /// Int32 out value for the suspension count.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Get_ChangedEventSuspended(System.IntPtr instance,
                                                                                            out
                                                                                                System.Int32
                                                                                                _OutResult_);

            /// <summary>
            /// Setters take the new value by value as newVal and return only a status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix
                                                                                                                      .
                                                                                                                      Geometry
                                                                                                                      .
                                                                                                                      CreateLineBisectPointsCurrentRecordConstants
                                                                                                                      newVal
                    );

            /// <summary>
            /// Diagnostic-record setter, passing the enum by value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_LastRunRecordDiagEnable(System.IntPtr instance,
                                                                                              MivaNix.Geometry
                                                                                              .
                                                                                              CreateLineBisectPointsLastRunRecordDiagConstants
                                                                                              newVal);

            /// <summary>
            /// Last-run record setter, passing the enum by value.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix
                                                                                                                      .
                                                                                                                      Geometry
                                                                                                                      .
                                                                                                                      CreateLineBisectPointsLastRunRecordConstants
                                                                                                                      newVal
                    );

            /// <summary>
            /// Doubles are passed by value as eight bytes.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_EndX")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_EndX(System.IntPtr instance, System.Double newVal);

            /// <summary>
            /// EndY setter, same signature as EndX.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_EndY")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_EndY(System.IntPtr instance, System.Double newVal);

            /// <summary>
            /// StartX setter, same signature as the other coordinate setters.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_StartX")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_StartX(System.IntPtr instance,
                                                                             System.Double newVal);

            /// <summary>
            /// StartY setter, the last of the four coordinate writes.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_StartY")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_StartY(System.IntPtr instance,
                                                                             System.Double newVal);

            /// <summary>
            /// Color32 is passed by value, so native receives a copy of the struct.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputColor")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputColor(System.IntPtr instance, MivaNix.
                                                                                                               Color32
                                                                                                               newVal);

            /// <summary>
            /// The line style is passed as its underlying integer.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputLineStyle")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputLineStyle(System.IntPtr instance, MivaNix.
                                                                                                                  GraphicLineStyleConstants
                                                                                                                  newVal
                    );

            /// <summary>
            /// Int32 width passed by value with no managed range check.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputLineWidthInScreenPixels")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_OutputLineWidthInScreenPixels(System.IntPtr
                                                                                                       instance,
                                                                                                   System.Int32
                                                                                                       newVal);

            /// <summary>
            /// The image arrives as a raw pointer produced by Conversion.ToHandle on the managed
            /// side.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_InputImage(System.IntPtr instance,
                                                                                 System.IntPtr newVal);

            /// <summary>
            /// The parameter here is named value rather than newVal, but it is marshaled the same
            /// way, as a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_FailOnInvalidDataBinding(System.IntPtr instance,
                                                                                               [
                                                                                                   MarshalAs(
                                                                                                       UnmanagedType.I1)
                                                                                               ] System.Boolean value);

            /// <summary>
            /// LPUTF8Str makes the marshaler pass a temporary null-terminated UTF-8 copy that lasts
            /// only for the call, so native code must copy the text if it keeps it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_Name(System.IntPtr instance,
                                                                           [MarshalAs(UnmanagedType.LPUTF8Str)] System.
                                                                                                                 String
                                                                                                                 value);

            /// <summary>
            /// One-byte bool for the enable flag, matching the getter's marshaling.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_Enabled(System.IntPtr instance, [
                    MarshalAs(UnmanagedType.I1)
                                                                              ] System.Boolean value);

            /// <summary>
            /// The new parent is passed as a raw native pointer.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Set_Parent(System.IntPtr instance,
                                                                             System.IntPtr value);

            /// <summary>
            /// Returns the native data for the output line through out.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_GetOutputLine_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_GetOutputLine_const_(System.IntPtr instance,
                                                                                       out
                                                                                           Cognex.Rbbt.Interop.
                                                                                           InstanceData _OutResult_);

            /// <summary>
            /// Creates the current record natively and returns its data through out.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_CreateCurrentRecord_(System.IntPtr instance, out
                                                                                                                    Cognex
                                                                                                                        .
                                                                                                                        Rbbt
                                                                                                                        .
                                                                                                                        Interop
                                                                                                                        .
                                                                                                                        InstanceData
                                                                                                                        _OutResult_
                    );

            /// <summary>
            /// Creates the last-run record natively and returns its data through out.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_CreateLastRunRecord_(System.IntPtr instance, out
                                                                                                                  Cognex
                                                                                                                      .
                                                                                                                      Rbbt
                                                                                                                      .
                                                                                                                      Interop
                                                                                                                      .
                                                                                                                      InstanceData
                                                                                                                      _OutResult_
                    );

            /// <summary>
            /// Takes only the instance pointer and returns the status.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Run_(System.IntPtr instance);

            /// <summary>
            /// The EntryPoint is long, but it is still matched character for character against the
            /// native export name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")
            ]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_
                    (System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode,
                     out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns the native data for the container.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_GetContainerAsILinkManager_const_(System.IntPtr
                                                                                                        instance,
                                                                                                    out
                                                                                                        Cognex.Rbbt.
                                                                                                        Interop.
                                                                                                        InstanceData
                                                                                                        _OutResult_);

            /// <summary>
            /// Status-only call with just the instance pointer.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_CheckRunConditionsSelf_const_(System.IntPtr instance);

            /// <summary>
            /// One-byte bool out value for the delegation flag.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_IsCheckRunConditionsDelegateToOwner_const_(System.
                                                                                                                 IntPtr
                                                                                                                 instance
                    , [MarshalAs(UnmanagedType.I1)] out System.Boolean _OutResult_);

            /// <summary>
            /// Status-only call that resumes the changed notification.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            /// <summary>
            /// Status-only call that suspends the changed notification.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_SuspendChangedEvent_(System.IntPtr instance);

            /// <summary>
            /// Returns the native data for the type metadata.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_GetTypeMeta_const_(System.IntPtr instance, out
                                                                                                              Cognex.
                                                                                                              Rbbt.
                                                                                                              Interop.
                                                                                                              InstanceData
                                                                                                              _OutResult_
                    );

            /// <summary>
            /// The text comes back as a raw pointer for GetString to convert.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_ToString_(System.IntPtr instance,
                                                                            out System.IntPtr _OutResult_);

            /// <summary>
            /// The Member_Get imports take no instance pointer, so they read one per-type Int64
            /// from native. The const fields of the same name are compiled into callers, while
            /// these read their value at call time.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfLastRunRecordEnable(
                out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfLastRunRecordDiagEnable name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfLastRunRecordDiagEnable(
                out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfCurrentRecordEnable name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfCurrentRecordEnable(
                out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfStartX name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfStartX")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfStartX(out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfStartY name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfStartY")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfStartY(out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfEndX name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfEndX")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfEndX(out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfEndY name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfEndY")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfEndY(out System.Int64 _OutResult_);

            /// <summary>
            /// Per-type Int64 read for the SfGetOutputLine name.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfGetOutputLine")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_Member_Get_SfGetOutputLine(
                out System.Int64 _OutResult_);

            /// <summary>
            /// Registers a callback for one subscriber id. The delegate is marshaled to a function
            /// pointer, and releaseGCHandle is passed as a raw pointer beside it.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_ChangedEvent_Subscribe(System.IntPtr instance,
                                                                                         System.Int64 subscriberId,
                                                                                         CreateLineBisectPointsToolChangedEventCallback
                                                                                             callback,
                                                                                         System.IntPtr
                                                                                             releaseGCHandle);

            /// <summary>
            /// Unsubscribe needs only the instance and the subscriber id, not the callback.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_ChangedEvent_Unsubscribe(System.IntPtr instance,
                                                                                           System.Int64 subscriberId);

            /// <summary>
            /// Ran registration; its callback type takes only a sender.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_RanEvent_Subscribe(System.IntPtr instance,
                                                                                     System.Int64 subscriberId,
                                                                                     CreateLineBisectPointsToolRanEventCallback
                                                                                         callback,
                                                                                     System.IntPtr releaseGCHandle);

            /// <summary>
            /// Ran removal by subscriber id.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_RanEvent_Unsubscribe(System.IntPtr instance,
                                                                                       System.Int64 subscriberId);

            /// <summary>
            /// Running registration, same shape as Ran.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_RunningEvent_Subscribe(System.IntPtr instance,
                                                                                         System.Int64 subscriberId,
                                                                                         CreateLineBisectPointsToolRunningEventCallback
                                                                                             callback,
                                                                                         System.IntPtr
                                                                                             releaseGCHandle);

            /// <summary>
            /// Running removal by subscriber id.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_RunningEvent_Unsubscribe(System.IntPtr instance,
                                                                                           System.Int64 subscriberId);

            /// <summary>
            /// NameChanging registration; its callback type takes a sender and an argument.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_NameChangingEvent_Subscribe(System.IntPtr instance,
                                                                                              System.Int64 subscriberId
                                                                                              ,
                                                                                              CreateLineBisectPointsToolNameChangingEventCallback
                                                                                                  callback,
                                                                                              System.IntPtr
                                                                                                  releaseGCHandle);

            /// <summary>
            /// NameChanging removal by subscriber id.
            /// </summary>
            [DllImport("MivaNix.Geometry.ffi.dll", EntryPoint =
                "MivaNix_Geometry_CreateLineBisectPointsTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData
                MivaNix_Geometry_CreateLineBisectPointsTool_NameChangingEvent_Unsubscribe(System.IntPtr instance,
                                                                                                System.Int64
                                                                                                    subscriberId);

            /// <summary>
            /// Bridges native Changed callbacks to .NET handlers by overriding the base's Subscribe
            /// and Unsubscribe hooks and calling base.Raise from its callback.
            /// </summary>
            public class ChangedEvent
                : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable as long as this handler
                /// object is, which matters because native code keeps only the function pointer
                /// made from it.
                /// </summary>
                private CreateLineBisectPointsToolChangedEventCallback callback;

                /// <summary>
                /// The callback is built once per handler instance, so every Subscribe call from
                /// this instance passes the same delegate.
                /// </summary>
                public ChangedEvent()
                {
                    // Converts the native sender to an object and arg0 to ChangedEventArgs with
                    // GetObject, then raises the event through the base class.
                    callback =
                        (sender, arg0) =>
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.
                                                                                                 Conversion.
                                                                                                 GetObject
                                                                                                 <MivaNix.
                                      ChangedEventArgs>(arg0));
                }

                /// <summary>
                /// Forwards the event source, the subscriber id, the stored callback and
                /// releaseGCHandleFP unchanged to the native subscribe entry point.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _cresult_ = InteropSupport.
                        MivaNix_Geometry_CreateLineBisectPointsTool_ChangedEvent_Subscribe(eventSource,
                                                                                                 subscriberId, callback,
                                                                                                 releaseGCHandleFP);
                    // A native refusal to subscribe throws here, inside the event's add accessor.
                    _cresult_.ThrowIfError();
                }

                /// <summary>
                /// Removal passes only the owner pointer and the subscriber id.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    var _cresult_ =
                        InteropSupport.
                            MivaNix_Geometry_CreateLineBisectPointsTool_ChangedEvent_Unsubscribe(eventOwner,
                                                                                                       subscriberId);
                    // A failed native unsubscribe throws from the remove accessor.
                    _cresult_.ThrowIfError();
                }
            }

            /// <summary>
            /// Same bridge as ChangedEvent, for the Ran event, with System.EventArgs as the args
            /// type.
            /// </summary>
            public class RanEvent
                : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Kept in a field for the same reason as ChangedEvent's callback.
                /// </summary>
                private CreateLineBisectPointsToolRanEventCallback callback;

                public RanEvent()
                {
                    // The native callback has only a sender, so EventArgs.Empty is raised in place
                    // of an argument object.
                    callback =
                        sender =>
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                   System.EventArgs.Empty);
                }

                /// <summary>
                /// Uses the Ran subscribe entry point; otherwise identical to
                /// ChangedEvent.Subscribe.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _cresult_ =
                        InteropSupport.
                            MivaNix_Geometry_CreateLineBisectPointsTool_RanEvent_Subscribe(eventSource,
                                                                                                 subscriberId, callback,
                                                                                                 releaseGCHandleFP);
                    // Subscription failures surface from the Ran add accessor.
                    _cresult_.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Ran removal by owner pointer and subscriber id.
                    var _cresult_ =
                        InteropSupport.
                            MivaNix_Geometry_CreateLineBisectPointsTool_RanEvent_Unsubscribe(eventOwner,
                                                                                                   subscriberId);
                    // A failed removal throws from the Ran remove accessor.
                    _cresult_.ThrowIfError();
                }
            }

            /// <summary>
            /// Bridge for the Running event, identical in shape to RanEvent.
            /// </summary>
            public class RunningEvent
                : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                /// <summary>
                /// Field-held delegate, kept reachable for the lifetime of this handler object.
                /// </summary>
                private CreateLineBisectPointsToolRunningEventCallback callback;

                public RunningEvent()
                {
                    // Raises with EventArgs.Empty, since the native Running callback has only a
                    // sender.
                    callback =
                        sender =>
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
                                   System.EventArgs.Empty);
                }

                /// <summary>
                /// Uses the Running subscribe entry point with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _cresult_ =
                        InteropSupport.
                            MivaNix_Geometry_CreateLineBisectPointsTool_RunningEvent_Subscribe(eventSource,
                                                                                                     subscriberId,
                                                                                                     callback,
                                                                                                     releaseGCHandleFP);
                    // Subscription failures surface from the Running add accessor.
                    _cresult_.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // Running removal by owner pointer and subscriber id.
                    var _cresult_ =
                        InteropSupport.
                            MivaNix_Geometry_CreateLineBisectPointsTool_RunningEvent_Unsubscribe(eventOwner,
                                                                                                       subscriberId);
                    // A failed removal throws from the Running remove accessor.
                    _cresult_.ThrowIfError();
                }
            }

            /// <summary>
            /// Bridge for NameChanging; the args type is CancelChangingStringEventArgs.
            /// </summary>
            public class
                NameChangingEvent
                : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
                /// <summary>
                /// Field-held delegate for the two-argument NameChanging callback.
                /// </summary>
                private CreateLineBisectPointsToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    // Converts arg0 to CancelChangingStringEventArgs with GetObject before
                    // raising, as ChangedEvent does for its args type.
                    callback =
                        (sender, arg0) =>
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.
                                                                                                 Conversion.
                                                                                                 GetObject
                                                                                                 <MivaNix.
                                      CancelChangingStringEventArgs>(arg0));
                }

                /// <summary>
                /// Uses the NameChanging subscribe entry point with the stored callback.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    var _cresult_ = InteropSupport.
                        MivaNix_Geometry_CreateLineBisectPointsTool_NameChangingEvent_Subscribe(eventSource,
                                                                                                      subscriberId,
                                                                                                      callback,
                                                                                                      releaseGCHandleFP)
                        ;
                    // Subscription failures surface from the NameChanging add accessor.
                    _cresult_.ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    // NameChanging removal by owner pointer and subscriber id.
                    var _cresult_ =
                        InteropSupport.
                            MivaNix_Geometry_CreateLineBisectPointsTool_NameChangingEvent_Unsubscribe(eventOwner,
                                                                                                            subscriberId);
                    // A failed removal throws from the NameChanging remove accessor.
                    _cresult_.ThrowIfError();
                }
            }

            /// <summary>
            /// These delegate signatures must match the native callbacks exactly. With no
            /// UnmanagedFunctionPointer attribute, the default platform calling convention applies
            /// when they are marshaled to function pointers.
            /// </summary>
            public delegate void CreateLineBisectPointsToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender,
                                                                                [Out] Cognex.Rbbt.Interop.
                                                                                          InstanceData arg0);

            /// <summary>
            /// Same two-parameter shape as the Changed callback, with arg0 marked Out.
            /// </summary>
            public delegate void CreateLineBisectPointsToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData
                                                                                         sender,
                                                                                     [Out] Cognex.Rbbt.Interop.
                                                                                               InstanceData arg0);

            /// <summary>
            /// The Ran callback takes only the sender's native data.
            /// </summary>
            public delegate void CreateLineBisectPointsToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// The Running callback takes only the sender's native data, like Ran.
            /// </summary>
            public delegate void CreateLineBisectPointsToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
        }
    }
}
