/*
 * Wraps one native geometry tool object behind a managed class: the public constructor asks the
 * native library for a new instance, and every property, method and event then forwards to an
 * exported function through the nested InteropSupport class, passing the instance pointer taken
 * from the stored handle. Two LineSegment inputs, an input image and record settings are written
 * to the native side, and results such as Intersects, NumPoints, X and Y are read back fresh on
 * each access, with nothing cached in managed fields. Every native call returns a status value
 * that goes through ThrowIfError before any out value is used. Events are bridged by callback
 * classes that turn native callbacks into managed Raise calls, and equality and hashing follow the
 * native address rather than the managed reference.
 */
namespace MivaNix.Geometry
{
    /// <summary>
    /// Sealed, so the overrides below are the final word for this tool; the only state it adds to
    /// its base is the handle field, and every other value lives in the native object.
    /// </summary>
    public sealed class IntersectSegmentSegmentTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Holds the native instance for the life of the wrapper; a null value is treated as
        /// disposed, so every member checks it first and throws ObjectDisposedException rather than
        /// pass a null instance to native code.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// These Sf constants are distinct single powers of two, from 256 up to 65536, so they can
        /// be combined with bitwise OR without overlap; for example SfSegmentA | SfSegmentB is 2048
        /// + 4096 = 6144, and testing that value with &amp; SfSegmentB gives 4096, which is
        /// nonzero.
        /// </summary>
        public const long SfLastRunRecordEnable = 256L;
        public const long SfLastRunRecordDiagEnable = 512L;
        public const long SfCurrentRecordEnable = 1024L;
        /// <summary>
        /// SfSegmentA and SfSegmentB differ only in bit position, so code that tests one must not
        /// assume the other is set; the same holds for each remaining pair of flags in this list.
        /// </summary>
        public const long SfSegmentA = 2048L;
        public const long SfSegmentB = 4096L;
        public const long SfNumPoints = 8192L;
        public const long SfX = 16384L;
        public const long SfY = 32768L;
        public const long SfIntersects = 65536L;
        /// <summary>
        /// Exposes the same object held in the field, so Handle is null exactly when _interopHandle
        /// is null; GetHashCode relies on this property, while the other members check the field
        /// directly.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Creates a fresh native instance; the native result is checked before the handle is
        /// built, so if construction fails an exception leaves the constructor and no wrapper is
        /// ever returned to the caller.
        /// </summary>
        public IntersectSegmentSegmentTool()
        {
            Cognex.Rbbt.Interop.InstanceData loc_Result, MivaNix_Geometry_IntersectSegmentSegmentTool_Construct_instance;
            // Construct_ takes no instance pointer, because there is none yet; it reports its
            // status as the return value and hands the new instance back through the out
            // parameter.
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Construct_(out MivaNix_Geometry_IntersectSegmentSegmentTool_Construct_instance);
            // Must come before the handle is wrapped below, so an error status stops construction
            // instead of producing a handle around whatever the failed call left in the out
            // parameter.
            loc_Result.ThrowIfError();
            {
                // The inner braces only limit scope; this assignment is the single point where a
                // wrapper made by the public constructor gets its native instance.
                _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(MivaNix_Geometry_IntersectSegmentSegmentTool_Construct_instance);
            }
        }
        
        /// <summary>
        /// Wraps a handle that already exists, with no native call and no status check, so the
        /// caller decides which native instance this wrapper stands for; passing null makes every
        /// member throw ObjectDisposedException at once.
        /// </summary>
        internal IntersectSegmentSegmentTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
            _interopHandle = handle;
        }
        /// <summary>
        /// Routes add and remove through the shared event manager keyed by this handle, so no
        /// managed delegate list is kept in this class; the numeric key 0 separates this event from
        /// the other three on the same handle.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // The check runs before subscribing, so adding a handler to a disposed tool fails
                // at once with ObjectDisposedException rather than reaching the event manager with
                // a null handle.
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The second type argument picks ChangedEvent as the bridge class, which decides
                // which native subscribe export is called; the id passed here must match the one
                // in remove, or the handler would not be found again.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, (long)0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Uses the same key 0 as add; the bridge type is not named here, so removal relies
                // on the event manager to find the entry that add registered under this handle and
                // key.
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, (long)0, value);
            }
        }
        
        /// <summary>
        /// Wired the same way as Changed but under key 1 and bridged by RanEvent, whose native
        /// callback carries only the sender, so handlers always receive EventArgs.Empty.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Key 1 together with RanEvent must stay paired with the key used in remove below;
                // swapping keys between events would send removals to the wrong subscription.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, (long)1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, (long)1, value);
            }
        }
        
        /// <summary>
        /// Wired like Ran under key 2 and bridged by RunningEvent; its handlers also receive
        /// EventArgs.Empty, because the native callback delivers no argument object.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // Key 2 is distinct from the keys of the other three events, so Running
                // subscriptions on one handle never collide with Ran subscriptions that share the
                // same argument type.
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, (long)2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, (long)2, value);
            }
        }
        
        /// <summary>
        /// Wired under key 3 and bridged by NameChangingEvent, whose native callback carries an
        /// argument object that is converted into CancelChangingStringEventArgs before handlers see
        /// it.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                // The argument type here must match the one NameChangingEvent derives from, since
                // the event manager is typed on both; changing one without the other would not
                // compile.
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, (long)3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, (long)3, value);
            }
        }
        /// <summary>
        /// Reads and writes an enum value straight through to native; the enum crosses the boundary
        /// as its underlying integer, so the native side must accept exactly the values this enum
        /// defines.
        /// </summary>
        public IntersectSegmentSegmentCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                IntersectSegmentSegmentCurrentRecordConstants loc_OutResult;
                // ToHandle(this) turns the wrapper into the raw instance pointer that every
                // instance export takes as its first argument.
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
            // The setter returns no value, so the only way a rejected value shows up on the
            // managed side is the exception thrown by ThrowIfError.
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only from managed code: there is no setter, so this value can only change on the
        /// native side, and each read makes a new native call.
        /// </summary>
        public bool Intersects
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                bool loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Intersects(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
        }
        /// <summary>
        /// Same get and set pattern as CurrentRecordEnable but with its own enum type, so values of
        /// one record enum cannot be assigned to the other without an explicit cast.
        /// </summary>
        public IntersectSegmentSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                IntersectSegmentSegmentLastRunRecordDiagConstants loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Another pass-through enum property; like the other two record properties, it is read
        /// from native each time rather than stored in the wrapper.
        /// </summary>
        public IntersectSegmentSegmentLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                IntersectSegmentSegmentLastRunRecordConstants loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only int fetched from native on each access; the wrapper does not limit its range,
        /// so callers see whatever count the native object reports.
        /// </summary>
        public int NumPoints
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                int loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_NumPoints(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
        }
        /// <summary>
        /// Returns a managed LineSegment built by GetObject from the instance data the native
        /// getter hands back; the setter sends only the raw pointer of the given segment.
        /// </summary>
        public MivaNix.LineSegment SegmentA
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_SegmentA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                // GetObject converts the native instance data into a LineSegment wrapper; it is
                // called only after the status check, so a failed read never yields a wrapper.
                return Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(loc_OutResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                // Both the tool and the new segment are passed as raw pointers from ToHandle; the
                // segment object itself is not stored in this wrapper.
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_SegmentA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Mirrors SegmentA with its own native getter and setter, so the two inputs are stored
        /// separately on the native object and setting one leaves the other as it was.
        /// </summary>
        public MivaNix.LineSegment SegmentB
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_SegmentB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(loc_OutResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_SegmentB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only double taken straight from native; the wrapper does not check the Intersects
        /// flag first, so this value can be read whatever Intersects reports.
        /// </summary>
        public double X
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                double loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_X(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
        }
        /// <summary>
        /// Read-only double read the same way as X; the two coordinates come from two separate
        /// native calls, so X and Y are not read together atomically.
        /// </summary>
        public double Y
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                double loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Y(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
        }
        /// <summary>
        /// Overrides the base image property; get wraps the returned instance as IImage through
        /// GetObject, and set forwards only the pointer of the image given.
        /// </summary>
        public override MivaNix.IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(loc_OutResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Boolean pass-through property; on the native side both directions use the one-byte bool
        /// layout declared in InteropSupport.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                bool loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Returns the native collection wrapped as ToolPinTrackingCollection; there is no setter,
        /// so callers change contents through the returned collection, not by replacing it.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(loc_OutResult);
            }
        }
        /// <summary>
        /// The getter receives a native string pointer and converts it with GetString; the setter
        /// sends the managed string marshalled as UTF-8 through the Utf8String constant below.
        /// </summary>
        public override string Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                System.IntPtr loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                // The pointer is converted only after the status check, so GetString never sees a
                // pointer from a failed call.
                return Cognex.Rbbt.Interop.Conversion.GetString(loc_OutResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                // The string goes through the Utf8String marshalling declared on Set_Name, so
                // characters outside ASCII reach native as multi-byte UTF-8 sequences.
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Same shape as Inputs: a read-only property that wraps the native collection through
        /// GetObject each time it is read.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(loc_OutResult);
            }
        }
        /// <summary>
        /// Wraps the native run status as IRunStatus on every read; there is no setter here, so its
        /// value changes only on the native side.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(loc_OutResult);
            }
        }
        /// <summary>
        /// Boolean pass-through like FailOnInvalidDataBinding; the wrapper applies no rule of its
        /// own, so its effect is decided wholly by native code.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                bool loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Read-only string built from a native pointer with GetString; there is no managed setter,
        /// so an ID can only come from the native side.
        /// </summary>
        public override string ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                System.IntPtr loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(loc_OutResult);
            }
        }
        /// <summary>
        /// Get wraps the native parent as the general object interface; set forwards the pointer of
        /// the given object, so the parent link is kept on the native side, not in this wrapper.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(loc_OutResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                // The value's pointer goes through ToHandle just like the instance, so any wrapper
                // that ToHandle accepts can be passed as a parent.
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
                loc_Result.ThrowIfError();
            }
        }
        /// <summary>
        /// Returns an int from native without interpreting it; it is read-only here, and
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent are the members that act on the
        /// native side.
        /// </summary>
        public override int ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData loc_Result;
                int loc_OutResult;
                loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
                loc_Result.ThrowIfError();
                return loc_OutResult;
            }
        }
        /// <summary>
        /// Asks native to build a record and wraps the result as Record; each call makes a new
        /// native call, so two calls can yield two separate record wrappers.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
            loc_Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(loc_OutResult);
        }
        /// <summary>
        /// Same as CreateCurrentRecord but through its own export; which data goes into the record
        /// is decided on the native side and is not visible here.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
            loc_Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<Record>(loc_OutResult);
        }
        /// <summary>
        /// A plain synchronous native call that returns nothing, so Run finishes only when the
        /// export returns, and any native failure surfaces as the exception from ThrowIfError.
        /// </summary>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            loc_Result.ThrowIfError();
        }
        /// <summary>
        /// Passes the copy mode enum by value to native and wraps the result as ITool through
        /// GetObject; the copy is made and owned on the native side.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out loc_OutResult);
            loc_Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(loc_OutResult);
        }
        /// <summary>
        /// The const suffix in the export name marks a native method that does not change the tool;
        /// the managed side only wraps the returned instance as ILinkManager.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
            loc_Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(loc_OutResult);
        }
        /// <summary>
        /// Returns nothing and only checks status, so the sole result a caller can see is whether
        /// ThrowIfError throws; no exception means the native check passed.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            loc_Result.ThrowIfError();
        }
        /// <summary>
        /// Reads a one-byte native bool through an out parameter; the value is returned only after
        /// the status check has passed.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result;
            bool loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
            loc_Result.ThrowIfError();
            return loc_OutResult;
        }
        /// <summary>
        /// Forwards straight to native with no managed state; whatever it raises reaches managed
        /// handlers only through the Changed bridge registered under key 0.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            loc_Result.ThrowIfError();
        }
        /// <summary>
        /// Forwards to native with no managed bookkeeping; any suspension is kept on the native
        /// side, which ChangedEventSuspended reads back.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            loc_Result.ThrowIfError();
        }
        /// <summary>
        /// Wraps the native type description as TypeMeta; like the other const exports it takes
        /// only the instance pointer and an out parameter.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result, loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
            loc_Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(loc_OutResult);
        }
        /// <summary>
        /// Overrides object.ToString with native text, so calling it on a disposed wrapper throws
        /// ObjectDisposedException instead of falling back to the base text.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData loc_Result;
            System.IntPtr loc_OutResult;
            loc_Result = InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out loc_OutResult);
            loc_Result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(loc_OutResult);
        }
        /// <summary>
        /// Hashes the native address, so two wrappers around the same native instance give the same
        /// hash, keeping it consistent with Equals below.
        /// </summary>
        public override int GetHashCode()
        {
            // Goes through the Handle property, which returns the same field the other members
            // check, so the disposed rule is the same here as elsewhere.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash is the address value's own hash; for a given native instance it stays fixed
            // while the handle holds that address.
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Equality is decided by comparing native addresses. Null gives false; a disposed
        /// argument or receiver throws from GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            // The pattern test also rejects null, because a null reference never matches a type
            // pattern, so Equals(null) returns false before any handle is touched.
            if (!(obj is IntersectSegmentSegmentTool other))
            {
                return false;
            }
            // The hash test runs first and can throw for a disposed side; only when the hashes
            // match are the two addresses compared, so wrappers with equal hashes but different
            // addresses stay unequal.
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }
        /// <summary>
        /// Casting to object makes the null tests use reference comparison instead of calling this
        /// operator again, which would recurse without end.
        /// </summary>
        public static bool operator ==(IntersectSegmentSegmentTool a, IntersectSegmentSegmentTool b)
        {
            // Traced: a null and b null gives true; a null and b not null gives false; neither
            // branch calls Equals, so no handle is checked.
            if (((object)a) == null)
            {
                return (((object)b) == null);
            }
            else
            {
                // When a is not null, Equals handles a null b by returning false, so a == null is
                // false for any wrapper a that is not null.
                return a.Equals(b);
            }
        }
        /// <summary>
        /// Defined as the negation of ==, so both operators share one set of null and address
        /// rules.
        /// </summary>
        public static bool operator !=(IntersectSegmentSegmentTool a, IntersectSegmentSegmentTool b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Gathers every native entry point and the event bridge classes; all imports point to the
        /// same native library and return a status value as their result.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// Value 48 of UnmanagedType is LPUTF8Str in .NET, so Set_Name passes its string as a
            /// null-terminated UTF-8 buffer.
            /// </summary>
            private const System.Runtime.InteropServices.UnmanagedType Utf8String = (System.Runtime.InteropServices.UnmanagedType)48;
            
            /// <summary>
            /// The only import with no instance pointer besides the Member_Get ones; its status
            /// comes back as the return value and the new instance through the out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Construct_([System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// The enum is marshalled as its underlying integer, so this signature and the native
            /// export must agree on that integer's size.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_CurrentRecordEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.Geometry.IntersectSegmentSegmentCurrentRecordConstants _OutResult_);
            
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte; without it the marshaller would use
            /// a four-byte value and read the wrong width from the native side.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Intersects")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Intersects(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.Geometry.IntersectSegmentSegmentLastRunRecordDiagConstants _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_LastRunRecordEnable(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out MivaNix.Geometry.IntersectSegmentSegmentLastRunRecordConstants _OutResult_);
            
            /// <summary>
            /// The int out parameter is a blittable 32-bit value, so it needs no marshalling
            /// attribute.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_NumPoints")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_NumPoints(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);
            
            /// <summary>
            /// Object results come back as instance data rather than a raw pointer, and GetObject
            /// on the managed side turns them into wrappers.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_SegmentA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_SegmentA(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_SegmentB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_SegmentB(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_X")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_X(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out double _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Y")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Y(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out double _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_InputImage(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Inputs(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// Strings come back as a raw IntPtr, not a string, so conversion is left to GetString
            /// in the caller instead of the marshaller.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Name(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Outputs(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_RunStatus(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_ID(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_Parent(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Get_ChangedEventSuspended(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out int _OutResult_);
            
            /// <summary>
            /// Setters take the enum by value with no out parameter, so their only feedback is the
            /// returned status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Geometry.IntersectSegmentSegmentCurrentRecordConstants newVal);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Geometry.IntersectSegmentSegmentLastRunRecordDiagConstants newVal);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Geometry.IntersectSegmentSegmentLastRunRecordConstants newVal);
            
            /// <summary>
            /// Object inputs are taken as raw pointers, which is why the managed setters convert
            /// the value with ToHandle before calling.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_SegmentA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_SegmentA(System.IntPtr instance, System.IntPtr newVal);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_SegmentB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_SegmentB(System.IntPtr instance, System.IntPtr newVal);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);
            
            /// <summary>
            /// The input bool uses the same one-byte I1 layout as the getters, so both directions
            /// agree on size.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            
            /// <summary>
            /// The attribute uses the Utf8String constant above, so this is the one import whose
            /// string argument is converted by the marshaller.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(Utf8String)] string value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_CreateCurrentRecord_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_CreateLastRunRecord_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            /// <summary>
            /// Takes only the instance pointer; the matching managed Run passes nothing else, so
            /// Run reads everything it needs from the native object.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Run_(System.IntPtr instance);
            
            /// <summary>
            /// The copy mode enum crosses by value between the instance pointer and the out result.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_GetContainerAsILinkManager_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_SuspendChangedEvent_(System.IntPtr instance);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_GetTypeMeta_const_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_ToString_(System.IntPtr instance, [System.Runtime.InteropServices.Out()] out System.IntPtr _OutResult_);
            
            /// <summary>
            /// Static per-type reads with no instance pointer, each returning a 64-bit flag value
            /// through an out long, the same width as the Sf constants above.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfLastRunRecordDiagEnable([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfCurrentRecordEnable([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfSegmentA")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfSegmentA([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfSegmentB")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfSegmentB([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfNumPoints")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfNumPoints([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfX")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfX([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfY")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfY([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfIntersects")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_Member_Get_SfIntersects([System.Runtime.InteropServices.Out()] out long _OutResult_);
            
            /// <summary>
            /// Subscribe exports take a subscriber id, the callback marshalled as a native function
            /// pointer, and a release function pointer that is forwarded unchanged from the bridge
            /// class.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] IntersectSegmentSegmentToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
            
            /// <summary>
            /// Unsubscribe needs only the instance and the subscriber id, so the id used at
            /// subscribe time is what identifies the entry to remove.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] IntersectSegmentSegmentToolRanEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] IntersectSegmentSegmentToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.FunctionPtr)] IntersectSegmentSegmentToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
            
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_IntersectSegmentSegmentTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentSegmentTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
            
            /// <summary>
            /// Empty public constructor; the class is used only through its static members and
            /// nested types.
            /// </summary>
            public InteropSupport()
            {
            }
            /// <summary>
            /// Callback shape for the Changed event: the native side passes the sender and one
            /// argument object, both as instance data.
            /// </summary>
            public delegate void IntersectSegmentSegmentToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges one native event to managed Raise; the base class supplies the subscriber id
            /// and release pointer, and this class supplies the callback and the two exports.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Held in a field so the delegate stays reachable while this bridge object lives;
                /// native code holding only the function pointer does not keep the delegate alive.
                /// </summary>
                private MivaNix.Geometry.IntersectSegmentSegmentTool.InteropSupport.IntersectSegmentSegmentToolChangedEventCallback callback;
                public ChangedEvent()
                {
                    // The lambda is made once in the constructor and reused for every subscribe,
                    // so the same delegate instance is passed to native each time.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        // Converts the sender to a plain object and the argument to
                        // ChangedEventArgs, then hands both to the base Raise, which delivers them
                        // to managed handlers.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// Passes the stored callback, never a new lambda, so the function pointer native
                /// holds matches the delegate kept in the field.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                /// <summary>
                /// Errors from native removal become exceptions through ThrowIfError, so a failed
                /// unsubscribe does not pass silently.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Ran callbacks carry only the sender, with no argument object from native.
            /// </summary>
            public delegate void IntersectSegmentSegmentToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Same structure as ChangedEvent but typed on EventArgs, with the Ran subscribe and
            /// unsubscribe exports.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private MivaNix.Geometry.IntersectSegmentSegmentTool.InteropSupport.IntersectSegmentSegmentToolRanEventCallback callback;
                public RanEvent()
                {
                    // Takes the single sender argument that matches the Ran callback delegate
                    // above.
                    callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                    {
                        // Since native supplies no argument object, the shared EventArgs.Empty
                        // instance is passed to every handler.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// Same one-argument shape as the Ran callback, kept as a separate delegate type for
            /// the Running exports.
            /// </summary>
            public delegate void IntersectSegmentSegmentToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            /// <summary>
            /// Mirrors RanEvent exactly except for the two exports it calls, so any change to one
            /// bridge should be matched in the other.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
            {
                private MivaNix.Geometry.IntersectSegmentSegmentTool.InteropSupport.IntersectSegmentSegmentToolRunningEventCallback callback;
                public RunningEvent()
                {
                    callback = (Cognex.Rbbt.Interop.InstanceData sender) =>
                    {
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <summary>
            /// NameChanging callbacks carry the sender and an argument object, the same shape as
            /// the Changed callback.
            /// </summary>
            public delegate void IntersectSegmentSegmentToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out()] Cognex.Rbbt.Interop.InstanceData arg0);
            /// <summary>
            /// Bridges the native NameChanging callback; its base is typed on
            /// CancelChangingStringEventArgs, matching the event declared on the tool.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
            {
                private MivaNix.Geometry.IntersectSegmentSegmentTool.InteropSupport.IntersectSegmentSegmentToolNameChangingEventCallback callback;
                public NameChangingEvent()
                {
                    callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) =>
                    {
                        // The argument is wrapped as CancelChangingStringEventArgs before Raise,
                        // so handlers receive the typed argument object rather than raw instance
                        // data.
                        Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// Like the other bridges, it passes the field-held callback and forwards the
                /// release pointer unchanged.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
                {
                    // Failures reach the caller as exceptions from ThrowIfError, the same as the
                    // other three bridges.
                    InteropSupport.MivaNix_Geometry_IntersectSegmentSegmentTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }
}
