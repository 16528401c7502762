/*
 * Exposes a native tool object to managed code through one sealed wrapper class that holds nothing
 * but the native handle. Each property, method and event accessor that reaches native code first
 * checks that the handle is present and passes the native pointer from Conversion.ToHandle to a
 * matching entry point in the nested InteropSupport class. It then calls ThrowIfError on the
 * returned status and only afterwards converts the out value to a managed type. No value is cached
 * in managed fields, so every read is a fresh native call. Events go through EventManager with a
 * fixed slot per event, and equality and hashing both rest on the native handle address.
 */
using Cognex.Rbbt.Interop;
using Cognex.Rbbt;
using System;
namespace MivaNix.Geometry {
    /// <summary>
    /// The class derives from GeometryToolBase and overrides its members, so code that holds the
    /// base type ends up in these native forwards. Being sealed, the address-based Equals below
    /// cannot be changed by a subclass.
    /// </summary>
    public sealed class IntersectSegmentLineTool : MivaNix.Geometry.Implementation.GeometryToolBase, IObject {
        /// <summary>
        /// The only instance state. It is set once by one of the two constructors, and nothing
        /// shown here reassigns it. Every null check in this class tests this field, and the Handle
        /// property returns it unchanged.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Returns the field without a null check, unlike the other members. GetHashCode and Equals
        /// read the address through this property.
        /// </summary>
        public override IInteropHandle Handle { get {
            return _interopHandle;
        } }
        /// <summary>
        /// These are fixed local values from 2^8 up to 2^16, each double the one before, so each is
        /// a single distinct bit. Combining them with a bitwise OR never overlaps: SfSegment |
        /// SfLine gives 2048 + 4096 = 6144, and each part can be tested back out with AND. They do
        /// not call the native Member_Get_Sf entry points declared below.
        /// </summary>
        public const long SfLastRunRecordEnable = 256L;
        public const long SfLastRunRecordDiagEnable = 512L;
        public const long SfCurrentRecordEnable = 1024L;
        public const long SfSegment = 2048L;
        public const long SfLine = 4096L;
        public const long SfNumPoints = 8192L;
        public const long SfX = 16384L;
        public const long SfY = 32768L;
        public const long SfIntersects = 65536L;
        /// <summary>
        /// Creates a fresh native instance. If the native constructor reports an error,
        /// ThrowIfError runs before the handle is wrapped, so no half-built wrapper is left holding
        /// an invalid handle.
        /// </summary>
        public IntersectSegmentLineTool() {
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Construct_(out var _OutResult_);
            result.ThrowIfError();
            // The out value from the native constructor becomes the handle that all later calls
            // pass back through Conversion.ToHandle(this).
            _interopHandle = new InteropHandle(_OutResult_);
        }
        /// <summary>
        /// Wraps a handle that already exists, with no native construct call. Two wrappers built
        /// over the same handle compare equal and share native state, because Equals and
        /// GetHashCode use only the address.
        /// </summary>
        internal IntersectSegmentLineTool(InteropHandle handle) {
            _interopHandle = handle;
        }
        /// <summary>
        /// Each event accessor forwards to EventManager with this tool's handle and a slot number.
        /// Changed uses slot 0, Ran uses 1, Running uses 2 and NameChanging uses 3. The add and
        /// remove paths must use the same slot, or a handler added under one slot would not be
        /// found on removal.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed { add {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            // The second type argument names the nested handler class that EventManager uses to
            // bridge the native callback for this event.
            EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0, value);
        } remove {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
        } }
        /// <summary>
        /// Slot 1. The handler class RanEvent raises with EventArgs.Empty, because the native
        /// callback carries only a sender.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran { add {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1, value);
        } remove {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
        } }
        /// <summary>
        /// Slot 2. It follows the same pattern as Ran, with its own native subscribe and
        /// unsubscribe pair reached through RunningEvent.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running { add {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2, value);
        } remove {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
        } }
        /// <summary>
        /// Slot 3. The event data is a CancelChangingStringEventArgs that is converted from the
        /// native argument on each callback.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging { add {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3, value);
        } remove {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3, value);
        } }
        /// <summary>
        /// The enum value crosses the native boundary as-is in both directions, with no conversion
        /// step. Whatever range checking exists happens in native code, and it shows up here only
        /// as a ThrowIfError exception from the setter.
        /// </summary>
        public IntersectSegmentLineCurrentRecordConstants CurrentRecordEnable { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value);
            result.ThrowIfError();
        } }
        /// <summary>
        /// This is a read-only result with no managed setter. The bool is marshaled as a single
        /// byte (I1) to match the native declaration, so each read reflects the current native
        /// state.
        /// </summary>
        public bool Intersects { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Intersects(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } }
        /// <summary>
        /// This has the same get and set shape as CurrentRecordEnable, using its own enum type.
        /// </summary>
        public IntersectSegmentLineLastRunRecordDiagConstants LastRunRecordDiagEnable { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value);
            result.ThrowIfError();
        } }
        /// <summary>
        /// This has the same get and set shape as CurrentRecordEnable, using its own enum type.
        /// </summary>
        public IntersectSegmentLineLastRunRecordConstants LastRunRecordEnable { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value);
            result.ThrowIfError();
        } }
        /// <summary>
        /// This is a read-only native int. The wrapper does not relate it to X or Y, so any link
        /// between the count and whether those coordinates are meaningful is kept natively.
        /// </summary>
        public int NumPoints { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_NumPoints(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } }
        /// <summary>
        /// This is an object-valued property, unlike the plain values above. The getter receives
        /// native instance data and wraps it as a LineSegment, and the setter hands over the native
        /// pointer of the given object.
        /// </summary>
        public LineSegment Segment { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Segment(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            // Conversion.GetObject builds the managed view from the instance data. What it yields
            // for a native null is up to Conversion, not this getter.
            return Conversion.GetObject<LineSegment>(_OutResult_);
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            // The setter checks only this tool's handle, not the value's. What reaches native code
            // when the value is null depends on Conversion.ToHandle.
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_Segment(Conversion.ToHandle(this), Conversion.ToHandle(value));
            result.ThrowIfError();
        } }
        /// <summary>
        /// This mirrors Segment for a Line value, with the same handle passing in both directions.
        /// </summary>
        public MivaNix.Line Line { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Line(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<Line>(_OutResult_);
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_Line(Conversion.ToHandle(this), Conversion.ToHandle(value));
            result.ThrowIfError();
        } }
        /// <summary>
        /// This is a read-only double read straight from native state on each access. Reading X and
        /// then Y makes two separate native calls, so a run between them could mix values from
        /// different runs.
        /// </summary>
        public double X { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_X(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } }
        /// <summary>
        /// This is the partner of X, read the same way in its own call.
        /// </summary>
        public double Y { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Y(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } }
        /// <summary>
        /// This overrides the base image property. Any IImage is passed by its native pointer, and
        /// the getter returns a fresh wrapper from Conversion.GetObject.
        /// </summary>
        public override IImage InputImage { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_InputImage(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<IImage>(_OutResult_);
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value));
            result.ThrowIfError();
        } }
        /// <summary>
        /// The bool is marshaled as a single byte in both directions. The flag is only stored and
        /// read here, and any effect it has happens natively.
        /// </summary>
        public override bool FailOnInvalidDataBinding { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value);
            result.ThrowIfError();
        } }
        /// <summary>
        /// This is read-only and returns a collection wrapper over native data. Changes made
        /// through the returned collection act on native state, not on a managed copy.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Inputs(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
        } }
        /// <summary>
        /// The getter receives a native pointer and decodes it with Conversion.GetString. The
        /// setter marshals the managed string as UTF-8.
        /// </summary>
        public override string Name { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Name(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            // The native side returns an IntPtr rather than a string, so the decoding rule lives
            // in Conversion.GetString.
            return Conversion.GetString(_OutResult_);
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            // The NameChanging handlers in slot 3 are raised by native code. This setter does not
            // raise them itself.
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_Name(Conversion.ToHandle(this), value);
            result.ThrowIfError();
        } }
        /// <summary>
        /// This is the read-only partner of Inputs, wrapped the same way.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Outputs(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
        } }
        /// <summary>
        /// This wraps the native run status object as IRunStatus. It is a fresh wrapper on each
        /// read, with no caching.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_RunStatus(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<IRunStatus>(_OutResult_);
        } }
        /// <summary>
        /// The bool is marshaled as a single byte. Whether a disabled tool skips its work inside
        /// Run is decided natively.
        /// </summary>
        public override bool Enabled { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_Enabled(Conversion.ToHandle(this), value);
            result.ThrowIfError();
        } }
        /// <summary>
        /// This is read-only and decoded from a native pointer like Name, with no managed setter.
        /// </summary>
        public override string ID { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_ID(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        } }
        /// <summary>
        /// The setter sends the pointer of any IObject. The getter wraps whatever native object
        /// comes back as IObject.
        /// </summary>
        public override IObject Parent { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_Parent(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<IObject>(_OutResult_);
        } set {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value));
            result.ThrowIfError();
        } }
        /// <summary>
        /// This reads a native int, and no managed field tracks it. Any pairing between
        /// SuspendChangedEvent and ResumeAndRaiseChangedEvent is counted natively.
        /// </summary>
        public override int ChangedEventSuspended { get {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        } }
        /// <summary>
        /// This asks native code for a Record and wraps the result. Each call is a separate native
        /// create.
        /// </summary>
        public override Record CreateCurrentRecord() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<Record>(_OutResult_);
        }
        /// <summary>
        /// This is the last-run counterpart of CreateCurrentRecord, with the same wrapping.
        /// </summary>
        public override Record CreateLastRunRecord() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<Record>(_OutResult_);
        }
        /// <summary>
        /// This has no out value, so the only managed sign of failure is the exception from
        /// ThrowIfError.
        /// </summary>
        public override void Run() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_Run_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// The copy mode enum passes straight through. The returned ITool is whatever native object
        /// comes back, wrapped by Conversion.GetObject.
        /// </summary>
        public override ITool CopyBase(ToolCopyModeConstants copyMode) {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<ITool>(_OutResult_);
        }
        /// <summary>
        /// This returns the container as an ILinkManager wrapper. What comes back when there is no
        /// container depends on the native call and Conversion.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }
        /// <summary>
        /// The return is void, so a failed run condition reaches the caller only as a ThrowIfError
        /// exception.
        /// </summary>
        public override void CheckRunConditionsSelf() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// This reads a single-byte bool from native code, like the other flag getters.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return _OutResult_;
        }
        /// <summary>
        /// This calls native code with no arguments beyond the handle. Changed handlers in slot 0
        /// are reached through native callbacks, not from managed code here.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// This is the other half of ResumeAndRaiseChangedEvent. The suspended state it changes can
        /// be read through ChangedEventSuspended.
        /// </summary>
        public override void SuspendChangedEvent() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_SuspendChangedEvent_(Conversion.ToHandle(this));
            result.ThrowIfError();
        }
        /// <summary>
        /// This wraps native type metadata.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }
        /// <summary>
        /// The text comes from native code and is decoded like Name. On a wrapper without a handle
        /// this throws instead of falling back to the default object text.
        /// </summary>
        public override string ToString() {
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_ToString_(Conversion.ToHandle(this), out var _OutResult_);
            result.ThrowIfError();
            return Conversion.GetString(_OutResult_);
        }
        /// <summary>
        /// The hash uses only the handle address, which matches Equals. Two wrappers over one
        /// native object get equal hashes and land in the same hash bucket.
        /// </summary>
        public override int GetHashCode() {
            if(this.Handle == null) throw new System.ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }
        /// <summary>
        /// Two objects count as equal when both are tools of this type over the same native
        /// handle address.
        /// </summary>
        public override bool Equals(object obj) {
            // The null test comes before the handle check. So Equals(null) returns false even on a
            // wrapper whose handle is missing, while any other argument makes such a wrapper
            // throw.
            if(obj == null) return false;
            if(this._interopHandle == null) throw new System.ObjectDisposedException("Handle");
            var other = obj as IntersectSegmentLineTool;
            // A different type, or a wrapper of this type with no handle, gives false instead of
            // an exception.
            if((object)other == null || other._interopHandle == null) return false;
            return this.Handle.Address.Equals(other.Handle.Address);
        }
        /// <summary>
        /// If both sides are null, the result is true. If only a is null, the result is false.
        /// Otherwise the work goes to a.Equals. For example, a non-null a with a missing handle
        /// compared against any non-null b throws ObjectDisposedException from Equals.
        /// </summary>
        public static bool operator==(IntersectSegmentLineTool a, IntersectSegmentLineTool b) {
            if((object)a == null) return (object)b == null;
            return a.Equals((object)b);
        }
        /// <summary>
        /// This is defined as the negation of ==, so it has the same null handling and can throw in
        /// the same way.
        /// </summary>
        public static bool operator!=(IntersectSegmentLineTool a, IntersectSegmentLineTool b) {
            return !(a == b);
        }
        /// <summary>
        /// This holds every native entry point for the class together with the event bridge types.
        /// Each import returns an instance data status that the callers check with ThrowIfError
        /// before using any out value.
        /// </summary>
        private class InteropSupport {
            /// <summary>
            /// The constructor import takes no instance and returns the new native instance through
            /// its out parameter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Construct_([System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_CurrentRecordEnable(IntPtr instance, [System.Runtime.InteropServices.Out] out IntersectSegmentLineCurrentRecordConstants _OutResult_);
            /// <summary>
            /// The I1 marshaling makes the bool one byte wide. This is used on each bool import
            /// here, both as an out value and as an input.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Intersects(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_LastRunRecordDiagEnable(IntPtr instance, [System.Runtime.InteropServices.Out] out IntersectSegmentLineLastRunRecordDiagConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_LastRunRecordEnable(IntPtr instance, [System.Runtime.InteropServices.Out] out IntersectSegmentLineLastRunRecordConstants _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_NumPoints(IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Segment(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Line(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_X(IntPtr instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Y(IntPtr instance, [System.Runtime.InteropServices.Out] out double _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_InputImage(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_FailOnInvalidDataBinding(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Inputs(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            /// <summary>
            /// Name, ID and ToString come back as raw IntPtr values. Decoding them is left to
            /// Conversion.GetString in the callers.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Name(IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Outputs(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_RunStatus(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Enabled(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_ID(IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_Parent(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Get_ChangedEventSuspended(IntPtr instance, [System.Runtime.InteropServices.Out] out int _OutResult_);
            /// <summary>
            /// The setters for enums pass the value by value. The object setters below take a plain
            /// IntPtr produced by Conversion.ToHandle.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_CurrentRecordEnable(IntPtr instance, IntersectSegmentLineCurrentRecordConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_LastRunRecordDiagEnable(IntPtr instance, IntersectSegmentLineLastRunRecordDiagConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_LastRunRecordEnable(IntPtr instance, IntersectSegmentLineLastRunRecordConstants newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_Segment(IntPtr instance, IntPtr newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_Line(IntPtr instance, IntPtr newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_InputImage(IntPtr instance, IntPtr newVal);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_FailOnInvalidDataBinding(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.In] bool value);
            /// <summary>
            /// LPUTF8Str makes the marshaler convert the managed string to a UTF-8 native string
            /// for the length of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_Name(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] [System.Runtime.InteropServices.In] string value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_Enabled(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.In] bool value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Set_Parent(IntPtr instance, IntPtr value);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_CreateCurrentRecord_(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_CreateLastRunRecord_(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Run_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, [System.Runtime.InteropServices.In] ToolCopyModeConstants copyMode, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_GetContainerAsILinkManager_const_(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_CheckRunConditionsSelf_const_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [System.Runtime.InteropServices.Out] out bool _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_SuspendChangedEvent_(IntPtr instance);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_GetTypeMeta_const_(IntPtr instance, [System.Runtime.InteropServices.Out] out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_ToString_(IntPtr instance, [System.Runtime.InteropServices.Out] out IntPtr _OutResult_);
            /// <summary>
            /// These getters take no instance argument and read their values into a long.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfLastRunRecordDiagEnable([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfCurrentRecordEnable([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfSegment([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfLine([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfNumPoints([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfX([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfY([System.Runtime.InteropServices.Out] out long _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_Member_Get_SfIntersects([System.Runtime.InteropServices.Out] out long _OutResult_);
            /// <summary>
            /// Each subscribe import takes the owning instance, a subscriber id, the managed
            /// callback and a pointer named releaseGCHandle. The handler classes below forward that
            /// pointer unchanged.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentLineToolChangedEventCallback callback, IntPtr releaseGCHandle);
            /// <summary>
            /// Unsubscribe needs only the instance and the subscriber id, so the id must match the
            /// one used at subscribe time.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentLineToolRanEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentLineToolRunningEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentLineToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
            [System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_IntersectSegmentLineTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
            /// <summary>
            /// This bridges the native Changed callback to managed handlers. It is built by
            /// EventManager through the type argument in the Changed accessors.
            /// </summary>
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
                /// <summary>
                /// Holding the delegate in a field keeps it reachable for as long as this handler
                /// object lives. A delegate marshaled to native code must not be collected while
                /// native code may still call it.
                /// </summary>
                private IntersectSegmentLineToolChangedEventCallback callback;
                public ChangedEvent() {
                    // This converts both native arguments to managed objects with
                    // Conversion.GetObject, then calls Raise from the base class. Raise delivers
                    // the event to the subscribed managed handlers.
                    callback = (sender, arg0) => {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }
                /// <summary>
                /// This passes the stored callback field, not a new lambda, so native code holds
                /// the same delegate instance that the field keeps alive.
                /// </summary>
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    result.ThrowIfError();
                }
                /// <summary>
                /// The status is checked here just as in Subscribe, so a failed native unsubscribe
                /// surfaces as an exception.
                /// </summary>
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
                    result.ThrowIfError();
                }
            }
            /// <summary>
            /// This follows the same bridge pattern as ChangedEvent, using the Ran entry points.
            /// </summary>
            public class RanEvent : InteropEventHandler<System.EventArgs> {
                private IntersectSegmentLineToolRanEventCallback callback;
                public RanEvent() {
                    callback = (sender) => {
                        // No event data crosses the boundary, so the shared EventArgs.Empty is
                        // used on every raise.
                        Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    result.ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
                    result.ThrowIfError();
                }
            }
            /// <summary>
            /// This follows the same bridge pattern as RanEvent, using the Running entry points and
            /// raising with EventArgs.Empty.
            /// </summary>
            public class RunningEvent : InteropEventHandler<System.EventArgs> {
                private IntersectSegmentLineToolRunningEventCallback callback;
                public RunningEvent() {
                    callback = (sender) => {
                        Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    result.ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
                    result.ThrowIfError();
                }
            }
            /// <summary>
            /// This follows the same bridge pattern as ChangedEvent. The second argument is
            /// converted to CancelChangingStringEventArgs before Raise.
            /// </summary>
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs> {
                private IntersectSegmentLineToolNameChangingEventCallback callback;
                public NameChangingEvent() {
                    callback = (sender, arg0) => {
                        Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }
                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
                    result.ThrowIfError();
                }
                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
                    var result = InteropSupport.MivaNix_Geometry_IntersectSegmentLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
                    result.ThrowIfError();
                }
            }
            /// <summary>
            /// The Changed and NameChanging callbacks mark their second argument as Out. Ran and
            /// Running take only the sender.
            /// </summary>
            public delegate void IntersectSegmentLineToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
            public delegate void IntersectSegmentLineToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            public delegate void IntersectSegmentLineToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
            public delegate void IntersectSegmentLineToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
        }
    }
}
