#pragma warning disable CS0108
#pragma warning disable CS1591
namespace MivaNix.Geometry
{
    #region Namespaces

using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix;
using MivaNix.Geometry;
using MivaNix.Geometry.Implementation;
using MivaNix.Implementation;
    #endregion

    #region Class IntersectCircleCircleTool

    /// <summary>
    /// Sealed, so no subclass can override the marshaling in these members. All behaviour is
    /// forwarded to the native object named by the handle, and the base class and IObject contracts
    /// are met only through the overrides below.
    /// </summary>
    public sealed class IntersectCircleCircleTool: GeometryToolBase, IObject
    {
        #region Members
        /// <summary>
        /// The only instance state. Each member except the constructors, the Handle getter and the
        /// equality operators treats a null value here as a disposed object and throws
        /// ObjectDisposedException instead of handing a null pointer to native code.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Hands out the stored handle unchanged with no null check, so callers can test for null
        /// here without triggering the disposed-object exception that the other members throw.
        /// </summary>
        public override IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        #endregion

        #region Class Constructor(s)
        /// <summary>
        /// Creates a new native object. If the native constructor reports failure, the exception
        /// comes from ThrowIfError before any handle is stored, so no half-built wrapper gets a
        /// handle.
        /// </summary>
        public IntersectCircleCircleTool()
        {
            // The native constructor returns a status and hands the new instance data back through
            // an out parameter; the two are separate values, and only the out value names the
            // object.
            var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Construct_(out var _OutResult_);
            result.ThrowIfError();
            // Wrapping the raw instance data in an InteropHandle is what the rest of the class
            // relies on: Conversion.ToHandle(this) and Handle.Address both read it.
            this._interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Adopts a handle that already exists and makes no native call, so it builds no new native
        /// object; a null handle passed here leaves the wrapper acting as disposed from the start.
        /// </summary>
        internal IntersectCircleCircleTool(InteropHandle handle)
        {
            this._interopHandle = handle;
        }
        #endregion

        #region Event functions
        /// <summary>
        /// Event key 0 is used by both add and remove, and EventManager matches the two calls by
        /// that key together with the handle. A different key on one side would leave the handler
        /// registered for good.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The check comes before EventManager is reached, so subscribing to a disposed
                // wrapper fails here and never passes a null handle on to the event plumbing.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The second type argument names the nested handler class that knows how to
                // register the native callback, and the first is the argument type subscribers
                // receive. EventManager is given the handle rather than the wrapper itself.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Unsubscribing gives only the handle, the key and the delegate; the handler class
                // is not named, so EventManager has to find the earlier registration from those
                // three values.
                EventManager.Unsubscribe(this.Handle, 0L, value);
            }
        }
        /// <summary>
        /// Uses key 1 and the RanEvent handler class, whose callback carries no argument object, so
        /// subscribers always receive EventArgs.Empty.
        /// </summary>
        public override event EventHandler<System.EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The pair of the RanEvent handler class and key 1 must stay in step with the
                // Unsubscribe call in the remove accessor below.
                EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe(this.Handle, 1L, value);
            }
        }
        /// <summary>
        /// Uses key 2 and the RunningEvent handler class. Like Ran, the native side supplies only
        /// the sender, so the arguments are always EventArgs.Empty.
        /// </summary>
        public override event EventHandler<System.EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Key 2 keeps Running apart from Ran; both events use the same EventArgs type, so
                // the numeric key is what tells them apart.
                EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe(this.Handle, 2L, value);
            }
        }
        /// <summary>
        /// Uses key 3 and the NameChangingEvent handler class. The arguments are a
        /// CancelChangingStringEventArgs built from the native argument data, so subscribers get an
        /// object of that type and not an empty one.
        /// </summary>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Keys run 0 to 3 in the order the four events are declared; a new event added to
                // this class would need a key not already in use here.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                EventManager.Unsubscribe(this.Handle, 3L, value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The Sf constants here are distinct single bits, 2 to the power 8 through 18 (256 up to
        /// 262144), so any set of them can be combined with bitwise OR and tested again one by one.
        /// For example, SfCircleA OR SfCircleB gives 2048 + 4096 = 6144.
        /// </summary>
        public const System.Int64 SfCurrentRecordEnable = 1024;
        /// <summary>
        /// Read-write and typed as an enum, which passes through the interop boundary as its
        /// underlying value with no conversion step, unlike the object-valued properties that go
        /// through Conversion.
        /// </summary>
        public IntersectCircleCircleCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The getter returns the out value only after ThrowIfError has seen the status, so
                // a failed native read never hands back an unset enum value.
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The setter sends the enum value directly; nothing checks it on the managed side,
                // so any range rules are left to the native call and its returned status.
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// The value 2048 is bit 11, one bit above SfCircleB's neighbour below it,
        /// SfCurrentRecordEnable at 1024.
        /// </summary>
        public const System.Int64 SfCircleA = 2048;
        /// <summary>
        /// The getter turns the native instance data into a Circle with Conversion.GetObject, and
        /// the setter sends Conversion.ToHandle(value). Only the handle crosses the boundary, not
        /// the circle's data.
        /// </summary>
        public Circle CircleA
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_CircleA(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                // Conversion.GetObject maps the instance data returned by the native call to a
                // managed Circle. Whether a null native object comes back as null depends on
                // Conversion, not on this getter.
                return Conversion.GetObject<Circle>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // A null value is passed to Conversion.ToHandle as it is; nothing here rejects it,
                // so the outcome of clearing CircleA is up to Conversion and the native setter.
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_CircleA(Conversion.ToHandle(this), Conversion.ToHandle(value));
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// The value 4096 is bit 12, right after SfCircleA.
        /// </summary>
        public const System.Int64 SfCircleB = 4096;
        /// <summary>
        /// Works exactly like CircleA but uses its own pair of native entry points, so the two
        /// inputs are stored apart on the native object.
        /// </summary>
        public Circle CircleB
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_CircleB(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return Conversion.GetObject<Circle>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_CircleB(Conversion.ToHandle(this), Conversion.ToHandle(value));
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// The value 262144 is bit 18, the highest of these bits and the one right above SfY1 at
        /// 131072.
        /// </summary>
        public const System.Int64 SfIntersects = 262144;
        /// <summary>
        /// Read-only: there is no setter, so the value can change only on the native side. Every
        /// read calls the native getter again, so two reads may differ if the native object changed
        /// between them.
        /// </summary>
        public bool Intersects
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Intersects(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The value 512 is bit 9; SfLastRunRecordEnable at 256 is the only smaller constant here.
        /// </summary>
        public const System.Int64 SfLastRunRecordDiagEnable = 512;
        /// <summary>
        /// Read-write enum, handled like CurrentRecordEnable but with its own enum type and its own
        /// pair of native entry points.
        /// </summary>
        public IntersectCircleCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// The value 256 is bit 8, the smallest of these constants.
        /// </summary>
        public const System.Int64 SfLastRunRecordEnable = 256;
        /// <summary>
        /// Read-write enum with its own enum type; the getter and setter go to the matching
        /// LastRunRecordEnable entry points.
        /// </summary>
        public IntersectCircleCircleLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// The value 8192 is bit 13.
        /// </summary>
        public const System.Int64 SfNumPoints = 8192;
        /// <summary>
        /// Read-only Int32 read straight from the native object; it is not cached, so each access
        /// is a separate native call.
        /// </summary>
        public Int32 NumPoints
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_NumPoints(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The value 16384 is bit 14. The coordinate bits do not follow declaration order: X0 is
        /// 16384, Y0 32768, X1 65536 and Y1 131072, so each X/Y pair takes two adjacent bits.
        /// </summary>
        public const System.Int64 SfX0 = 16384;
        /// <summary>
        /// Read-only double, marshaled as a plain 8-byte value, so no conversion step comes after
        /// the native call.
        /// </summary>
        public Double X0
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_X0(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The value 65536 is bit 16, placed after SfY0 (bit 15) even though it is declared before
        /// it.
        /// </summary>
        public const System.Int64 SfX1 = 65536;
        /// <summary>
        /// Read-only double from its own native getter; it shares nothing with X0 on the managed
        /// side.
        /// </summary>
        public Double X1
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_X1(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The value 32768 is bit 15, between SfX0 and SfX1.
        /// </summary>
        public const System.Int64 SfY0 = 32768;
        /// <summary>
        /// Read-only double read afresh from the native object on each access.
        /// </summary>
        public Double Y0
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Y0(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// The value 131072 is bit 17, which pairs it with SfX1 at bit 16.
        /// </summary>
        public const System.Int64 SfY1 = 131072;
        /// <summary>
        /// Read-only double with the same null check, native call and status check as the other
        /// coordinates.
        /// </summary>
        public Double Y1
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Y1(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }


        /// <summary>
        /// Overrides the base image property. The getter turns the native result into an IImage
        /// with Conversion, and the setter sends only the handle of the image it is given.
        /// </summary>
        public override IImage InputImage
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_InputImage(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                // The conversion targets the IImage interface rather than a concrete class, so
                // callers get whatever implementation Conversion creates for the native object.
                return Conversion.GetObject<IImage>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // As with the circle setters, a null image is handed to Conversion.ToHandle with
                // no managed-side check.
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value));
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Both directions marshal the bool as UnmanagedType.I1, a single byte, not the 4-byte
        /// default for bool in platform invoke, so the native side sees a one-byte flag.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only collection obtained from the native object on each access. The getter asks
        /// Conversion for the concrete ToolPinTrackingCollection type even though the property
        /// declares that type without a namespace.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Inputs(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                // The fully qualified type argument names the same collection type that Outputs
                // uses, so Inputs and Outputs come back as the same managed type.
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// The getter gets a native string pointer and copies it into a managed string through
        /// Conversion.GetString. The setter marshals the managed string as null-terminated UTF-8
        /// (LPUTF8Str).
        /// </summary>
        public override string Name
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Name(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                // The pointer goes to Conversion.GetString and is not kept past this call, so the
                // wrapper never holds on to native string memory.
                return Conversion.GetString(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // A rename goes through the native setter; the NameChanging event uses
                // CancelChangingStringEventArgs, but only the native side decides whether a rename
                // is cancelled.
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_Name(Conversion.ToHandle(this), value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only and built like Inputs, but through the Outputs native getter.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Outputs(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
        }

        /// <summary>
        /// Read-only status object turned into an IRunStatus by Conversion. Each access asks the
        /// native side again, so do not assume two reads return the same managed instance.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_RunStatus(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(_OutResult_);
            }
        }

        /// <summary>
        /// A one-byte bool in both directions, like FailOnInvalidDataBinding; the setter forwards
        /// the value with no managed-side effect.
        /// </summary>
        public override System.Boolean Enabled
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_Enabled(Conversion.ToHandle(this), value);
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only string copied from a native pointer with Conversion.GetString. There is no
        /// setter, so the identifier cannot be changed through this wrapper.
        /// </summary>
        public override System.String ID
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_ID(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// The parent is typed as the base IObject interface. The setter sends
        /// Conversion.ToHandle(value), so a parent must be something Conversion can turn into a
        /// handle.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_Parent(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                // GetObject is asked for the interface type, so the parent comes back as whatever
                // managed wrapper Conversion picks for that native object.
                return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Nothing on the managed side checks whether the new parent is valid; any error
                // shows up only through the native status passed to ThrowIfError.
                var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value));
                result.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only Int32 reported by the native object; the managed side neither counts nor
        /// stores it, so SuspendChangedEvent and ResumeAndRaiseChangedEvent below change it only
        /// through native calls.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (this._interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_));
                result.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Asks the native object to build a record and wraps the result as MivaNix.Record. The
        /// native side produces a new record on each call, and nothing here caches it.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var _OutResult_));
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }
        /// <summary>
        /// Same flow as CreateCurrentRecord, but through the last-run entry point.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var _OutResult_));
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }
        /// <summary>
        /// Runs the tool on the native side. No value comes back; any failure arrives only as the
        /// status passed to ThrowIfError, and results are then read through the read-only
        /// properties.
        /// </summary>
        public override void Run()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_Run_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// Passes the copy mode enum straight to native code and wraps the returned instance data
        /// as an ITool. The copy is a separate native object reached through its own wrapper.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var _OutResult_));
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        }
        /// <summary>
        /// Forwards to a native const entry point and returns the container as an ILinkManager
        /// through Conversion.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var _OutResult_));
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }
        /// <summary>
        /// Returns nothing; a failed check can reach the caller only as the exception from
        /// ThrowIfError.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// Returns a one-byte native bool, read through the same status-then-value flow as the bool
        /// properties.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var _OutResult_));
            result.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// Forwards to native code with no managed bookkeeping; any Changed event this raises
        /// reaches subscribers through the callback set up by ChangedEvent.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// Forwards to native code; the wrapper keeps no count of its own, so ChangedEventSuspended
        /// is the only place to read the current state.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_SuspendChangedEvent_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// Returns the type description from a native const entry point, converted to
        /// MivaNix.Meta.TypeMeta.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_));
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// Overrides object.ToString with a native call, so unlike the default ToString it throws
        /// ObjectDisposedException once the handle is null and can throw whatever ThrowIfError
        /// raises.
        /// </summary>
        public override string ToString()
        {
            if (this._interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            var result = (InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_ToString_(Conversion.ToHandle(this), out var _OutResult_));
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
        #endregion
        #region Members functions

        /// <summary>
        /// The hash depends only on the native address, so two wrappers around the same native
        /// object hash the same. It throws on a disposed wrapper rather than returning a fallback
        /// value.
        /// </summary>
        public override int GetHashCode()
        {
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // Address identifies the native object, so hashing it keeps GetHashCode in step with
            // Equals below.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Equality is decided by comparing GetHashCode results and addresses, with null never
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The pattern test fails for null and for any other type, so a tool of another class
            // never equals this one even if it shares the address.
            if (!(obj is IntersectCircleCircleTool other))
            {
                return false;
            }
            // Equal addresses always give equal hashes, so the hash test only filters early and
            // the address test decides. Because GetHashCode throws on a null handle, comparing
            // with a disposed wrapper throws instead of returning false.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// The object casts compare references without calling this operator again, which would
        /// recurse.
        /// </summary>
        public static bool operator == (IntersectCircleCircleTool a, IntersectCircleCircleTool b)
        {
            // Two nulls compare equal and a null against a non-null compares unequal; Equals is
            // never called with a null receiver.
            if ((object)a == null)
            {
                return ((object)b == null);
            }
            // With a non-null a, a null b falls to the pattern test in Equals and gives false.
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null handling and the address rule match it.
        /// </summary>
        public static bool operator != (IntersectCircleCircleTool a, IntersectCircleCircleTool b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Holds the raw native entry points and the event handler classes. Each entry point
        /// returns InstanceData as a status, and object results come back through out parameters,
        /// which the wrapper members check and convert.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Each native function is found by its EntryPoint string in the native library named
            /// here, so renaming a managed method leaves the binding as it was, but changing an
            /// EntryPoint string breaks it.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Enum out parameters are filled by native code as their underlying value, so the
            /// managed and native enum layouts must match.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_CurrentRecordEnable(System.IntPtr instance, out MivaNix.Geometry.IntersectCircleCircleCurrentRecordConstants _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_CircleA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_CircleA(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_CircleB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_CircleB(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// The I1 marshaling on this out bool must match the single-byte flag written by native
            /// code; without it the default 4-byte bool would read extra bytes.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Intersects")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Intersects(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out MivaNix.Geometry.IntersectCircleCircleLastRunRecordDiagConstants _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_LastRunRecordEnable(System.IntPtr instance, out MivaNix.Geometry.IntersectCircleCircleLastRunRecordConstants _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_NumPoints")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_NumPoints(System.IntPtr instance, out System.Int32 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_X0")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_X0(System.IntPtr instance, out System.Double _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_X1")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_X1(System.IntPtr instance, out System.Double _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Y0")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Y0(System.IntPtr instance, out System.Double _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Y1")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Y1(System.IntPtr instance, out System.Double _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_InputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Strings come back as a raw IntPtr, not as a marshaled string, so the wrapper copies
            /// them with Conversion.GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Geometry.IntersectCircleCircleCurrentRecordConstants newVal);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_CircleA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_CircleA(System.IntPtr instance, System.IntPtr newVal);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_CircleB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_CircleB(System.IntPtr instance, System.IntPtr newVal);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Geometry.IntersectCircleCircleLastRunRecordDiagConstants newVal);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Geometry.IntersectCircleCircleLastRunRecordConstants newVal);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);

            /// <summary>
            /// Inbound bools use the same single-byte I1 marshaling as the out bools.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

            /// <summary>
            /// LPUTF8Str makes the marshaler build a null-terminated UTF-8 copy of the string for
            /// the length of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Set_Parent(System.IntPtr instance, System.IntPtr value);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            /// <summary>
            /// Returns only a status; no out parameter follows, matching the void Run wrapper.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Run_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_CheckRunConditionsSelf_const_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out System.Boolean _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_SuspendChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);

            /// <summary>
            /// These member getters take no instance pointer, only an out Int64, unlike the
            /// per-instance entry points above.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfLastRunRecordEnable(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfLastRunRecordDiagEnable(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfCurrentRecordEnable(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfCircleA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfCircleA(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfCircleB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfCircleB(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfNumPoints")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfNumPoints(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfX0")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfX0(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfY0")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfY0(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfX1")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfX1(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfY1")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfY1(out System.Int64 _OutResult_);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfIntersects")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_Member_Get_SfIntersects(out System.Int64 _OutResult_);
            /// <summary>
            /// Each Subscribe entry point takes the instance, a subscriber id, the managed callback
            /// and a releaseGCHandle pointer; Unsubscribe takes only the instance and the id, so
            /// the id alone names the registration being removed.
            /// </summary>
            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, ChangedEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_RanEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, RanEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_RanEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_RunningEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, RunningEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_RunningEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_NameChangingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, NameChangingEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImportAttribute("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_IntersectCircleCircleTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectCircleCircleTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);
            /// <summary>
            /// Bridges the native Changed callback to managed subscribers. The base class supplies
            /// the subscriber id and the releaseGCHandle pointer, and this class supplies the
            /// callback and the two native entry points.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
            {
                /// <summary>
                /// Keeping the delegate in a field keeps it reachable for as long as this handler
                /// object lives, which matters because native code calls it through a function
                /// pointer that the garbage collector does not track.
                /// </summary>
                private ChangedEventCallback callback;

                public ChangedEvent()
                    : base()
                {
                    // The lambda is created once per handler instance and captures this, so Raise
                    // goes to the handler that registered it.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Passes the releaseGCHandleFP pointer it received through unchanged beside the
                /// stored callback; a failed registration throws through ThrowIfError.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removes the registration by subscriber id only; the callback is not passed back.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// arg0 is passed as native instance data and turned into ChangedEventArgs by the
            /// callback above.
            /// </summary>
            public delegate void ChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Same pattern as ChangedEvent, for a callback that carries only the sender.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private RanEventCallback callback;

                public RanEvent()
                    : base()
                {
                    // The native side passes no argument object, so the lambda has a single
                    // parameter to match RanEventCallback.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                    {
                        // EventArgs.Empty is shared, so no argument object is created per raise.
                        this.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Signature with sender only; it must stay in step with the native RanEvent_Subscribe
            /// declaration that takes this delegate type.
            /// </summary>
            public delegate void RanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private RunningEventCallback callback;

                public RunningEvent()
                    : base()
                {
                    callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                    {
                        this.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public delegate void RunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Same pattern as ChangedEvent, with the argument converted to
            /// CancelChangingStringEventArgs.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
            {
                private NameChangingEventCallback callback;

                public NameChangingEvent()
                    : base()
                {
                    // The argument object is built from the native data on each call through
                    // Conversion.GetObject.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        this.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                {
                    IntersectCircleCircleTool.InteropSupport.MivaNix_Geometry_IntersectCircleCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Same two-parameter shape as ChangedEventCallback, with arg0 turned into
            /// CancelChangingStringEventArgs by the lambda above.
            /// </summary>
            public delegate void NameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        }
        #endregion
    }
    #endregion
}
#pragma warning restore CS0108
#pragma warning restore CS1591
