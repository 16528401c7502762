/*
 * Wraps a native composite color match tool object in a managed class. The public constructor asks
 * the native library for a new instance and keeps its handle in _interopHandle. Most properties
 * and methods then forward to a matching exported function, passing that handle as the first
 * argument. Each native call returns an InstanceData status, and ThrowIfError checks it before any
 * out value is turned into a managed string or wrapper object. The nested InteropSupport class
 * holds the DllImport declarations and four event handler classes that turn native callbacks into
 * managed event raises. Hashing, equality and the == operator all follow the native address held
 * by the handle, not the managed reference.
 */
namespace MivaNix.Color {
    public sealed class CompositeColorMatchTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject {
        /// <summary>
        /// Native handle for this wrapper. Every member that reaches the native side first tests it
        /// for null and throws ObjectDisposedException, so a null value stands for a wrapper with
        /// no usable native object.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// The eight Sf constants are distinct single bits, from 2^7 (128) up to 2^14 (16384), so
        /// they combine with bitwise OR and test with AND without overlapping. For example,
        /// SfPattern | SfRegion is 1024 + 8192 = 9216, and 9216 &amp; SfRunParams is 0 because bit
        /// 2048 is not set.
        /// </summary>
        public const long SfLastRunRecordEnable = 128;

        public const long SfLastRunRecordDiagEnable = 256;

        public const long SfCurrentRecordEnable = 512;

        public const long SfPattern = 1024;

        public const long SfRunParams = 2048;

        public const long SfInputImage = 4096;

        public const long SfRegion = 8192;

        /// <summary>
        /// 16384 is the highest bit in the set, so OR-ing all eight constants gives 32640, which is
        /// 32768 - 128.
        /// </summary>
        public const long SfResult = 16384;

        /// <summary>
        /// Exposes the stored handle as the interface type the base class declares. GetHashCode and
        /// Equals read its Address. It returns null rather than throwing when the wrapper has no
        /// handle.
        /// </summary>
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// Creates a new native instance. The construct export writes the new instance data to
        /// _outResult and reports success or failure in its return value. ThrowIfError runs before
        /// the handle is built, so on failure the constructor throws and no wrapper is produced.
        /// </summary>
        public CompositeColorMatchTool() {
            Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Construct_(out _outResult);
            _remote_result.ThrowIfError();
            _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_outResult);
        }

        /// <summary>
        /// Wraps an instance that already exists on the native side, without constructing a new
        /// one. The handle is stored as given with no null check, so passing null yields an object
        /// whose members throw ObjectDisposedException.
        /// </summary>
        internal CompositeColorMatchTool(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }

        /// <summary>
        /// The add and remove accessors both pass slot 0, and each of the four events uses its own
        /// slot from 0 to 3. Changing the number on one side alone would make add and remove refer
        /// to different events.
        /// </summary>
        public override event System.EventHandler<ChangedEventArgs> Changed {
            // The disposed check sits inside each accessor, so subscribing to a wrapper without a
            // handle fails in managed code before EventManager is reached.
            add {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                // The generic arguments name the managed argument type and the handler class
                // EventManager uses for this event; value is the delegate being added.
                Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        }

        /// <summary>
        /// Ran uses slot 1 and the RanEvent handler. Its handlers receive EventArgs.Empty, because
        /// the native callback for this event carries only the sender.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Ran {
            add {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1, value);
            }
        }

        /// <summary>
        /// Running uses slot 2 and RunningEvent. As with Ran, the native callback supplies only a
        /// sender, so handlers get EventArgs.Empty.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Running {
            add {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2, value);
            }
        }

        /// <summary>
        /// NameChanging uses slot 3 and NameChangingEvent, whose callback converts the second
        /// native argument into a CancelChangingStringEventArgs before handlers are invoked.
        /// </summary>
        public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
            add {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        }

        /// <summary>
        /// Reading Region asks the native tool for its region and turns the returned instance data
        /// into an IRegion through Conversion.GetObject. Writing passes the handle of the given
        /// region, obtained with Conversion.ToHandle. Any native error surfaces as an exception
        /// from ThrowIfError.
        /// </summary>
        public MivaNix.IRegion Region {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                // ToHandle(this) supplies this wrapper's native pointer. The status is checked
                // before _outResult is converted, so a failed call throws instead of returning a
                // converted value.
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRegion>(_outResult);
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                // ToHandle(value) passes the region's handle, and ThrowIfError is chained on the
                // returned status so the setter throws on a native error.
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_Region(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Enum-valued properties like this one need no Conversion call. The native getter writes
        /// the enum straight into _outResult, unlike the object-valued properties, which return
        /// instance data to convert.
        /// </summary>
        public CompositeColorMatchCurrentRecordConstants CurrentRecordEnable {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                CompositeColorMatchCurrentRecordConstants _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return _outResult;
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Same shape as CurrentRecordEnable, using CompositeColorMatchLastRunRecordDiagConstants.
        /// The value is read from and written to the native tool on every access, so nothing is
        /// cached in this wrapper.
        /// </summary>
        public CompositeColorMatchLastRunRecordDiagConstants LastRunRecordDiagEnable {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                CompositeColorMatchLastRunRecordDiagConstants _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return _outResult;
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Follows the same enum pattern with CompositeColorMatchLastRunRecordConstants. Each read
        /// calls the native getter again, so it reports what the native tool holds at that moment.
        /// </summary>
        public CompositeColorMatchLastRunRecordConstants LastRunRecordEnable {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                CompositeColorMatchLastRunRecordConstants _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return _outResult;
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// RunParams, Pattern and InputImage all follow the object-valued pattern. The getter
        /// converts the returned instance data with GetObject of the declared type, and the setter
        /// hands the native side only the handle of the given object.
        /// </summary>
        public CompositeColorMatchRunParams RunParams {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.CompositeColorMatchRunParams>(_outResult);
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// The getter converts the native result to CompositeColorMatchPattern. The setter passes
        /// Conversion.ToHandle(value), so the native tool receives the value's handle rather than
        /// the managed object.
        /// </summary>
        public CompositeColorMatchPattern Pattern {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Pattern(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.CompositeColorMatchPattern>(_outResult);
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_Pattern(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// InputImage is typed as Image24PlanarColor in both directions, and its getter uses the
        /// same GetObject path as the other object properties.
        /// </summary>
        public Image24PlanarColor InputImage {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Image24PlanarColor>(_outResult);
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Result has only a getter, so the result set can be read through this wrapper but not
        /// replaced. It is converted to CompositeColorMatchResultSet on each read.
        /// </summary>
        public CompositeColorMatchResultSet Result {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Result(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Color.CompositeColorMatchResultSet>(_outResult);
            }
        }

        /// <summary>
        /// ExternalData is read-only as well and returns a RecordCollection converted from the
        /// native instance data.
        /// </summary>
        public MivaNix.RecordCollection ExternalData {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_ExternalData(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.RecordCollection>(_outResult);
            }
        }

        /// <summary>
        /// Overrides the base class flag. The bool crosses the boundary as a single byte in both
        /// the getter and the setter, following the I1 marshaling on the matching imports.
        /// </summary>
        public override bool FailOnInvalidDataBinding {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                bool _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return _outResult;
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Inputs and Outputs are both read-only and both return a ToolPinTrackingCollection, each
        /// fetched from its own native export.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult);
            }
        }

        /// <summary>
        /// The native getter hands back a pointer to string data, which Conversion.GetString turns
        /// into a managed string. The setter marshals the string as UTF-8, per the LPUTF8Str
        /// attribute on its import.
        /// </summary>
        public override string Name {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                System.IntPtr _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult);
            }
        }

        /// <summary>
        /// RunStatus is read-only and is returned through the IRunStatus interface type after
        /// conversion.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_outResult);
            }
        }

        /// <summary>
        /// Enabled is a plain bool forwarded in both directions with one-byte marshaling and no
        /// managed copy.
        /// </summary>
        public override bool Enabled {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                bool _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return _outResult;
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// ID is read-only and, like Name, comes back as a native string pointer converted by
        /// GetString.
        /// </summary>
        public override string ID {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                System.IntPtr _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
            }
        }

        /// <summary>
        /// Parent is typed as the base IObject interface. The setter passes the handle of whatever
        /// object is given.
        /// </summary>
        public override Cognex.Rbbt.IObject Parent {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_outResult);
            }
            set {if (_interopHandle == null) { throw new System.ObjectDisposedException("Handle");}
                InteropSupport.MivaNix_Color_CompositeColorMatchTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only int fetched from the native tool on each access. Nothing in this wrapper
        /// stores it, so it reflects the native state after any SuspendChangedEvent or
        /// ResumeAndRaiseChangedEvent call.
        /// </summary>
        public override int ChangedEventSuspended {
            get {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
                Cognex.Rbbt.Interop.InstanceData _remote_result;
                int _outResult;
                _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
                _remote_result.ThrowIfError();
                return _outResult;
            }
        }

        /// <summary>
        /// Builds a Record through the CreateCurrentRecord export and converts the returned
        /// instance data. Each call goes to the native side again.
        /// </summary>
        public override MivaNix.Record CreateCurrentRecord() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            _remote_result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_outResult);
        }

        /// <summary>
        /// Same as CreateCurrentRecord but through the CreateLastRunRecord export, again returning
        /// a freshly converted Record.
        /// </summary>
        public override MivaNix.Record CreateLastRunRecord() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            _remote_result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_outResult);
        }

        /// <summary>
        /// Run has no return value. A native failure is reported only through the status, which
        /// ThrowIfError turns into an exception, so a normal return means the native call reported
        /// success.
        /// </summary>
        public override void Run() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            InteropSupport.MivaNix_Color_CompositeColorMatchTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Copies through the native side, passing copyMode straight through as an enum. The copy
        /// is returned as ITool, converted from the native result.
        /// </summary>
        public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode) {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _outResult);
            _remote_result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_outResult);
        }

        /// <summary>
        /// Returns the container as an ILinkManager converted from the native result. The _const_
        /// suffix is part of the exported name and must match the EntryPoint exactly.
        /// </summary>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            _remote_result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_outResult);
        }

        /// <summary>
        /// Returns nothing, so a native status error, thrown by ThrowIfError, is the only way this
        /// call reports a problem.
        /// </summary>
        public override void CheckRunConditionsSelf() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            InteropSupport.MivaNix_Color_CompositeColorMatchTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// The bool result is marshaled as one byte and returned only after the status check
        /// passes.
        /// </summary>
        public override bool IsCheckRunConditionsDelegateToOwner() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result;
            bool _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            _remote_result.ThrowIfError();
            return _outResult;
        }

        /// <summary>
        /// Paired with SuspendChangedEvent. Both forward only the instance handle and keep no
        /// managed state, so the suspended state lives on the native side and is visible through
        /// ChangedEventSuspended.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            InteropSupport.MivaNix_Color_CompositeColorMatchTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        public override void SuspendChangedEvent() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            InteropSupport.MivaNix_Color_CompositeColorMatchTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Returns type metadata converted to TypeMeta from the native result.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result, _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            _remote_result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outResult);
        }

        /// <summary>
        /// The string comes from the native tool rather than from object.ToString, so even printing
        /// the wrapper throws ObjectDisposedException when the handle is null.
        /// </summary>
        public override string ToString() {if (_interopHandle == null) {throw new System.ObjectDisposedException("Handle");}
            Cognex.Rbbt.Interop.InstanceData _remote_result;
            System.IntPtr _outResult;
            _remote_result = InteropSupport.MivaNix_Color_CompositeColorMatchTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _outResult);
            _remote_result.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
        }

        /// <summary>
        /// Hashes the native address, so two wrappers around the same address hash alike. With no
        /// handle it throws rather than returning a value.
        /// </summary>
        public override int GetHashCode() {
            if (Handle == null) { throw new System.ObjectDisposedException("Handle"); }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Two wrappers are equal when they wrap the same native address. The hash comparison is a
        /// quick first test, and the Address comparison settles it. GetHashCode throws on a missing
        /// handle, so comparing with a wrapper that has no handle throws ObjectDisposedException
        /// instead of returning false. Null and objects of other types return false before any
        /// handle is read.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj == null) { return false; }
            CompositeColorMatchTool other = obj as CompositeColorMatchTool;
            if ((object)other == null) { return false; }
            return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
        }

        /// <summary>
        /// Casting to object makes these null tests reference checks instead of calling this
        /// operator again. null == null is true and null == x is false. Otherwise Equals decides,
        /// and it also returns false when b is null.
        /// </summary>
        public static bool operator ==(CompositeColorMatchTool a, CompositeColorMatchTool b) {
            if ((object)a == null) { return (object)b == null; }
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(CompositeColorMatchTool a, CompositeColorMatchTool b) {
            return !(a == b);
        }

        /// <summary>
        /// Holds the native imports and the event plumbing. Every import returns an InstanceData
        /// status, and each EntryPoint repeats the method name, so the managed name and the
        /// exported symbol are identical.
        /// </summary>
        private class InteropSupport {
            /// <summary>
            /// Takes no instance argument because it creates the native object. The new instance
            /// data comes back in _outResult.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Construct_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _outResult);

            /// <summary>
            /// Object getters use an out InstanceData, which Conversion.GetObject later turns into
            /// a managed wrapper. The instance argument is the IntPtr produced by
            /// Conversion.ToHandle(this).
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Region")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Region(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            /// <summary>
            /// Enum getters declare the out parameter with the enum type itself, so the value is
            /// marshaled as the enum's underlying integer.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_CurrentRecordEnable(System.IntPtr instance, out MivaNix.Color.CompositeColorMatchCurrentRecordConstants _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out MivaNix.Color.CompositeColorMatchLastRunRecordDiagConstants _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_LastRunRecordEnable(System.IntPtr instance, out MivaNix.Color.CompositeColorMatchLastRunRecordConstants _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_RunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_RunParams(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Pattern")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Pattern(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_InputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Result")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Result(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_ExternalData")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_ExternalData(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            /// <summary>
            /// UnmanagedType.I1 marshals bool as one byte. Without it, the default four-byte BOOL
            /// would be used, and the two sides would disagree on the width.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Inputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            /// <summary>
            /// String results come back as a raw IntPtr rather than a managed string, leaving the
            /// conversion to Conversion.GetString in the Name getter.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Name(System.IntPtr instance, out System.IntPtr _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Outputs")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_RunStatus")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_ID")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_ID(System.IntPtr instance, out System.IntPtr _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Get_ChangedEventSuspended")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Get_ChangedEventSuspended(System.IntPtr instance, out int _outResult);

            /// <summary>
            /// Setters take the value as an IntPtr handle and return only a status, which the
            /// property setters check immediately.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_Region")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_Region(System.IntPtr instance, System.IntPtr region);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_CurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Color.CompositeColorMatchCurrentRecordConstants newValue);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_LastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Color.CompositeColorMatchLastRunRecordDiagConstants newValue);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_LastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Color.CompositeColorMatchLastRunRecordConstants newValue);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_RunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_RunParams(System.IntPtr instance, System.IntPtr runParams);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_Pattern")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_Pattern(System.IntPtr instance, System.IntPtr pattern);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_InputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_InputImage(System.IntPtr instance, System.IntPtr image);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_FailOnInvalidDataBinding")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            /// <summary>
            /// LPUTF8Str makes the marshaler convert the managed string to a null-terminated UTF-8
            /// buffer for the duration of the call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_Name")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_Enabled")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Set_Parent")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Set_Parent(System.IntPtr instance, System.IntPtr value);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_CreateCurrentRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_CreateLastRunRecord_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            /// <summary>
            /// Run takes only the instance and reports its outcome solely through the returned
            /// status.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Run_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Run_(System.IntPtr instance);

            /// <summary>
            /// The copy mode is passed by value as the enum's integer, and the copied tool comes
            /// back in _outResult.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_GetContainerAsILinkManager_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_CheckRunConditionsSelf_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_CheckRunConditionsSelf_const_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_IsCheckRunConditionsDelegateToOwner_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_ResumeAndRaiseChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_SuspendChangedEvent_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_SuspendChangedEvent_(System.IntPtr instance);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_ToString_(System.IntPtr instance, out System.IntPtr _outResult);


            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfLastRunRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfLastRunRecordEnable(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfLastRunRecordDiagEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfLastRunRecordDiagEnable(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfCurrentRecordEnable")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfCurrentRecordEnable(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfPattern")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfPattern(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfRunParams")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfRunParams(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfInputImage")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfInputImage(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfRegion")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfRegion(out long _outResult);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_Member_Get_SfResult")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_Member_Get_SfResult(out long _outResult);

            /// <summary>
            /// Passes the subscriber id, the managed callback delegate and the releaseGCHandle
            /// pointer through to the native side. The delegate is marshaled as a function pointer
            /// for the native code to call.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_ChangedEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, InteropSupport.CompositeColorMatchToolChangedEventCallback callback, System.IntPtr releaseGCHandle);

            /// <summary>
            /// Identifies the subscription only by instance and subscriber id, so the id given here
            /// must be the one used when subscribing.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_ChangedEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_RanEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, InteropSupport.CompositeColorMatchToolRanEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_RanEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_RunningEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, InteropSupport.CompositeColorMatchToolRunningEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_RunningEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_NameChangingEvent_Subscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, InteropSupport.CompositeColorMatchToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);

            [System.Runtime.InteropServices.DllImport("MivaNix.Color.ffi.dll", EntryPoint = "MivaNix_Color_CompositeColorMatchTool_NameChangingEvent_Unsubscribe")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Color_CompositeColorMatchTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);


            /// <summary>
            /// Callback shape for Changed. The native side passes the sender and the event
            /// arguments as InstanceData values, and the handler below converts both.
            /// </summary>
            public delegate void CompositeColorMatchToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Bridges native Changed notifications into InteropEventHandler. It builds one
            /// callback delegate per handler object and hands that same delegate to the native
            /// subscribe call.
            /// </summary>
            public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {
                /// <summary>
                /// Kept in a field so the delegate stays reachable as long as this handler object
                /// is. A delegate passed only to native code can be collected while the native side
                /// still holds its function pointer.
                /// </summary>
                private InteropSupport.CompositeColorMatchToolChangedEventCallback callback;

                public ChangedEvent() {
                    // Converts sender to object and arg0 to ChangedEventArgs, then calls
                    // base.Raise, which invokes the managed subscribers.
                    this.callback =(Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Called by the InteropEventHandler base with the event source pointer, the
                /// subscriber id and the release pointer. All three are passed through unchanged,
                /// along with the stored callback.
                /// </summary>
                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {                    
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                /// <summary>
                /// Removes the native subscription for this subscriber id and throws on an error
                /// status.
                /// </summary>
                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The Ran callback carries only the sender, which is why its handler raises
            /// EventArgs.Empty.
            /// </summary>
            public delegate void CompositeColorMatchToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Same structure as ChangedEvent, wired to the Ran subscribe and unsubscribe exports.
            /// </summary>
            public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
                private InteropSupport.CompositeColorMatchToolRanEventCallback callback;

                public RanEvent() {
                    this.callback =(Cognex.Rbbt.Interop.InstanceData sender) => {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {                    
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Running's callback likewise carries only the sender.
            /// </summary>
            public delegate void CompositeColorMatchToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);

            /// <summary>
            /// Same structure as RanEvent, wired to the Running exports, and it also raises
            /// EventArgs.Empty.
            /// </summary>
            public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {
                private InteropSupport.CompositeColorMatchToolRunningEventCallback callback;

                public RunningEvent() {
                    this.callback =(Cognex.Rbbt.Interop.InstanceData sender) => {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {                    
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// The NameChanging callback has the same two-argument shape as Changed, but its second
            /// argument becomes a CancelChangingStringEventArgs.
            /// </summary>
            public delegate void CompositeColorMatchToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);

            /// <summary>
            /// Same structure as ChangedEvent, wired to the NameChanging subscribe and unsubscribe
            /// exports.
            /// </summary>
            public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs> {
                private InteropSupport.CompositeColorMatchToolNameChangingEventCallback callback;

                public NameChangingEvent() {
                    // The converted CancelChangingStringEventArgs is the object the managed
                    // handlers receive through base.Raise.
                    this.callback =(Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => {
                        base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
                    };
                }

                protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP) {                    
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId) {
                    InteropSupport.MivaNix_Color_CompositeColorMatchTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
        }
    }

}
