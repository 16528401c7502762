/*
 * Exposes a native tool that takes two LineSegment inputs, runs, and reports a Distance plus four
 * coordinate values, with all of its state held on the native side of a DLL boundary. Each
 * property, method and event accessor first checks Handle for null, then calls the matching entry
 * point in the nested InteropSupport class, passing the native pointer from
 * Conversion.ToHandle(this). It then calls ThrowIfError on the returned status before it uses any
 * out value. Object results come back as InstanceData and go through Conversion.GetObject, and
 * string results come back as pointers and go through Conversion.GetString. Equality and hashing
 * rest only on the native address held by the handle.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using MivaNix.Geometry.Implementation;
using MivaNix.Implementation;
using MivaNix.Meta;

namespace MivaNix.Geometry {
	/// <summary>
	/// The class keeps no tool data in managed fields; every read and write goes through the
	/// handle. Two wrappers built over the same native address therefore see the same values and
	/// compare equal.
	/// </summary>
	public sealed class DistanceSegmentSegmentTool : GeometryToolBase, IObject {

		/// <summary>
		/// Assigned by one of the two constructors and never reassigned in this class. Its Address
		/// drives GetHashCode and Equals, and a null value here makes every member throw
		/// ObjectDisposedException.
		/// </summary>
		global::Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// The ten Sf constants are consecutive powers of two, from 256 (bit 8) to 131072 (bit 17),
		/// so each takes its own bit and any set of them can be combined with OR and tested with
		/// AND. For example, SfSegmentA | SfSegmentB is 2048 + 4096 = 6144, and 6144 &amp;
		/// SfSegmentAX is 0. Because they are C# const fields, their values are compiled into
		/// callers, so a caller picks up a change here only when it is rebuilt.
		/// </summary>
		public const long SfLastRunRecordEnable = 256L;
		public const long SfLastRunRecordDiagEnable = 512L;
		public const long SfCurrentRecordEnable = 1024L;
		public const long SfSegmentA = 2048L;
		public const long SfSegmentB = 4096L;
		public const long SfSegmentAX = 8192L;
		public const long SfSegmentAY = 16384L;
		public const long SfSegmentBX = 32768L;
		public const long SfSegmentBY = 65536L;
		public const long SfDistance = 131072L;

		/// <summary>
		/// Returns the concrete field through the interface type. Every member below tests this for
		/// null before it touches native code.
		/// </summary>
		public override global::Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

		/// <summary>
		/// Constructs a new instance of the Distance Segment Segment Tool.
		/// </summary>
		public DistanceSegmentSegmentTool() {
			// The native constructor returns a status value, and the new instance arrives through
			// this out parameter.
			InstanceData _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Construct_(out _OutResult_);
			// The status is checked before the handle is built, so a wrapper is created only after
			// ThrowIfError returns. If it throws, construction does not complete and no object
			// reaches the caller.
			_exception_.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Wraps an existing native instance instead of creating one, and can be called only from
		/// this assembly. The handle is stored without any check, so a null handle yields an object
		/// whose every member throws ObjectDisposedException.
		/// </summary>
		internal DistanceSegmentSegmentTool(global::Cognex.Rbbt.Interop.InteropHandle handle) {
			_interopHandle = handle;
		}

		/// <summary>
		/// Each event forwards to EventManager with this tool's handle, a fixed numeric id and the
		/// caller's delegate: Changed uses 0, Ran 1, Running 2 and NameChanging 3. The add and
		/// remove of one event use the same id, so a handler removed with the right delegate is
		/// matched to the one that was added. The second type argument to Subscribe names the
		/// nested handler class that wires up the native callback.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed {
			add {
				// Both add and remove check for a missing handle, so a wrapper without a handle
				// fails in managed code rather than passing a null handle to EventManager.
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
			}
			remove {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				// Unsubscribe takes only the argument type, the id and the delegate; no handler
				// class is named on removal.
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
			}
		}

		/// <summary>
		/// Uses id 1 with RanEvent. Its native callback carries only the sender, so subscribers
		/// always receive EventArgs.Empty.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Ran {
			add {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
			}
			remove {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1L, value);
			}
		}

		/// <summary>
		/// Uses id 2 with RunningEvent, which has the same sender-only shape as Ran, so subscribers
		/// also receive EventArgs.Empty.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Running {
			add {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
			}
			remove {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2L, value);
			}
		}

		/// <summary>
		/// Uses id 3. Its arguments are CancelChangingStringEventArgs, which NameChangingEvent
		/// converts from the native argument before raising.
		/// </summary>
		public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
			add {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
			}
			remove {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3L, value);
			}
		}

		/// <summary>
		/// A read-write enum that crosses the boundary by value in both directions. This wrapper
		/// does no range check, so the setter passes the given value as it is.
		/// </summary>
		public DistanceSegmentSegmentCurrentRecordConstants CurrentRecordEnable {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				DistanceSegmentSegmentCurrentRecordConstants _OutResult_;
				// Conversion.ToHandle(this) supplies the native pointer on every call; the pointer
				// is not cached in a local field.
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				// The status is checked before _OutResult_ is returned, so the return is reached
				// only when ThrowIfError returns normally.
				_exception_.ThrowIfError();
				return _OutResult_;
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only, with no setter, so only the native side changes this value. Nothing is cached
		/// here, so each read is a separate native call and reflects whatever state the native tool
		/// holds at that moment.
		/// </summary>
		public double Distance {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				double _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Distance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Same get/set pattern as CurrentRecordEnable, but with its own enum type, so a value of
		/// one record-enable enum cannot be assigned to another without a cast.
		/// </summary>
		public DistanceSegmentSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				DistanceSegmentSegmentLastRunRecordDiagConstants _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Third record-enable switch, following the same pattern with its own enum type and its
		/// own pair of native entry points.
		/// </summary>
		public DistanceSegmentSegmentLastRunRecordConstants LastRunRecordEnable {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				DistanceSegmentSegmentLastRunRecordConstants _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// The getter converts native InstanceData to a LineSegment with Conversion.GetObject, and
		/// the setter passes the native pointer of the given segment from
		/// Conversion.ToHandle(value). This class keeps no reference to the assigned segment, so a
		/// later get converts whatever the native side returns.
		/// </summary>
		public LineSegment SegmentA {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(_OutResult_);
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_SegmentA(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// One of four read-only coordinate outputs (AX, AY, BX, BY). It is read straight from
		/// native code and is not computed from SegmentA in managed code.
		/// </summary>
		public double SegmentAX {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				double _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentAX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Read-only Y coordinate paired with SegmentAX, fetched through its own native getter on
		/// every read.
		/// </summary>
		public double SegmentAY {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				double _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentAY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Mirrors SegmentA, using the SegmentB entry points. The two segments are stored and
		/// converted independently.
		/// </summary>
		public LineSegment SegmentB {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(_OutResult_);
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_SegmentB(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only X coordinate for the B side, read fresh from native code on each access.
		/// </summary>
		public double SegmentBX {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				double _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentBX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Read-only Y coordinate for the B side, following the same pattern as SegmentBX.
		/// </summary>
		public double SegmentBY {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				double _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentBY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Overrides the base property. The getter converts through the IImage interface, so
		/// callers see only that interface, and the setter passes the native pointer of the image.
		/// </summary>
		public override IImage InputImage {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// A bool property whose native imports marshal the value as a single byte in both
		/// directions.
		/// </summary>
		public override bool FailOnInvalidDataBinding {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				bool _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only, with no setter. Each get converts the native result to a
		/// ToolPinTrackingCollection through Conversion.GetObject.
		/// </summary>
		public override ToolPinTrackingCollection Inputs {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// The getter receives a native string pointer and converts it with Conversion.GetString.
		/// The setter's import is marked LPUTF8Str, so the .NET string is sent as null-terminated
		/// UTF-8.
		/// </summary>
		public override string Name {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				IntPtr _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only counterpart of Inputs, converted in the same way from its own native getter.
		/// </summary>
		public override ToolPinTrackingCollection Outputs {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// Read-only. The native result is converted as the IRunStatus interface on every read.
		/// </summary>
		public override IRunStatus RunStatus {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(_OutResult_);
			}
		}

		/// <summary>
		/// Read-write bool with single-byte marshaling, matching FailOnInvalidDataBinding.
		/// </summary>
		public override bool Enabled {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				bool _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only string with no setter, converted from a native pointer like the Name getter.
		/// </summary>
		public override string ID {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				IntPtr _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
		}

		/// <summary>
		/// The getter converts through the fully qualified IObject type from the interop namespace.
		/// The setter passes the native pointer of the new parent from Conversion.ToHandle(value).
		/// </summary>
		public override IObject Parent {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				InstanceData _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::Cognex.Rbbt.IObject>(_OutResult_);
			}
			set {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_exception_.ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only count from native code. This wrapper keeps no counter of its own for
		/// SuspendChangedEvent and ResumeAndRaiseChangedEvent, so this value is the only record of
		/// the suspension state.
		/// </summary>
		public override int ChangedEventSuspended {
			get {
				if (Handle == null) {
					throw new System.ObjectDisposedException("Handle");
				}
				int _OutResult_;
				var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_exception_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Each call asks native code for a Record and converts it, with nothing cached, so two
		/// calls return the results of two separate native calls.
		/// </summary>
		public override Record CreateCurrentRecord() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_exception_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
		}

		/// <summary>
		/// Same pattern as CreateCurrentRecord, but with the last-run entry point.
		/// </summary>
		public override Record CreateLastRunRecord() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_exception_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<Record>(_OutResult_);
		}

		/// <summary>
		/// Takes no arguments and returns nothing. The native tool runs on the state already set
		/// through SegmentA, SegmentB, InputImage and the other setters, and results are read back
		/// afterwards through output properties such as Distance.
		/// </summary>
		public override void Run() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_exception_.ThrowIfError();
		}

		/// <summary>
		/// Passes copyMode through unchanged and converts the native result to ITool.
		/// </summary>
		public override ITool CopyBase(ToolCopyModeConstants copyMode) {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
			_exception_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(_OutResult_);
		}

		/// <summary>
		/// Returns the native container converted as ILinkManager, and does nothing else on the
		/// managed side.
		/// </summary>
		public override ILinkManager GetContainerAsILinkManager() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_exception_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<ILinkManager>(_OutResult_);
		}

		/// <summary>
		/// Returns no value, so the only outcome a caller can see is whether ThrowIfError throws.
		/// </summary>
		public override void CheckRunConditionsSelf() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_exception_.ThrowIfError();
		}

		/// <summary>
		/// Returns the native answer as a bool marshaled as a single byte. No decision is made in
		/// managed code.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			bool _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_exception_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Forwards straight to native code. The suspension state it acts on is the one that
		/// ChangedEventSuspended reads.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_exception_.ThrowIfError();
		}

		/// <summary>
		/// Forwards to native code without touching any managed state. Pair it with
		/// ResumeAndRaiseChangedEvent, because this wrapper does not track the pairing.
		/// </summary>
		public override void SuspendChangedEvent() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_exception_.ThrowIfError();
		}

		/// <summary>
		/// Converts the native result to TypeMeta; the type description comes from native code, not
		/// from reflection.
		/// </summary>
		public override TypeMeta GetTypeMeta() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			InstanceData _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_exception_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_OutResult_);
		}

		/// <summary>
		/// Replaces the default object.ToString with text from native code. Unlike the default, it
		/// throws ObjectDisposedException when Handle is null.
		/// </summary>
		public override string ToString() {
			if (Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			IntPtr _OutResult_;
			var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_exception_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// Computed from the native address rather than from the wrapper instance, so wrappers over
		/// the same native object hash alike, which is consistent with Equals. It throws when
		/// Handle is null, so a wrapper without a handle cannot be used as a dictionary or set key.
		/// </summary>
		public override int GetHashCode() {
			if (this.Handle == null) {
				throw new System.ObjectDisposedException("Handle");
			}
			return this.Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Trace: a null obj returns false. An obj of another type becomes null after the as cast
		/// and returns false. For the same type, the hash codes are compared first and then the
		/// addresses. If either wrapper has a null Handle, GetHashCode throws
		/// ObjectDisposedException instead of returning false.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null) {
				return false;
			}
			// Two tools compare equal only when the other object is also a
			// DistanceSegmentSegmentTool wrapping the same native address.
			var other = obj as DistanceSegmentSegmentTool;
			// Both hashes come from Address.GetHashCode, so different hashes prove different
			// addresses. Equal hashes still need the address comparison below, because different
			// addresses can share a hash.
			if (((object)other) == null || other.GetHashCode() != GetHashCode()) {
				return false;
			}
			return other.Handle.Address.Equals(this.Handle.Address);
		}

		/// <summary>
		/// The casts to object stop this operator from calling itself. Trace: if a and b are both
		/// null, the result is true. If only a is null, it is false. Otherwise the result is
		/// a.Equals(b), which is false when b is null.
		/// </summary>
		public static bool operator ==(DistanceSegmentSegmentTool a, DistanceSegmentSegmentTool b) {
			if (((object)a) == null) {
				return (((object)b) == null);
			}
			return a.Equals((object)b);
		}

		/// <summary>
		/// Defined as the negation of ==, so the two operators can never disagree.
		/// </summary>
		public static bool operator !=(DistanceSegmentSegmentTool a, DistanceSegmentSegmentTool b) {
			return !(a == b);
		}

		/// <summary>
		/// Holds the private P/Invoke surface. Every import returns an InstanceData that callers
		/// treat as a status and pass to ThrowIfError, and results arrive through out parameters.
		/// The instance argument is the native pointer produced by Conversion.ToHandle.
		/// </summary>
		private class InteropSupport {
			/// <summary>
			/// Takes no instance pointer, because it produces the instance; the new object arrives
			/// in _OutResult_.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Construct_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Construct_(out InstanceData _OutResult_);

			/// <summary>
			/// Enum parameters in these imports cross the boundary as their underlying integer
			/// values.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_CurrentRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_CurrentRecordEnable(IntPtr instance, out global::MivaNix.Geometry.DistanceSegmentSegmentCurrentRecordConstants _OutResult_);

			/// <summary>
			/// Returns a double by out parameter with no conversion step, unlike the object and
			/// string getters.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Distance")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Distance(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_LastRunRecordDiagEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_LastRunRecordDiagEnable(IntPtr instance, out global::MivaNix.Geometry.DistanceSegmentSegmentLastRunRecordDiagConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_LastRunRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_LastRunRecordEnable(IntPtr instance, out global::MivaNix.Geometry.DistanceSegmentSegmentLastRunRecordConstants _OutResult_);

			/// <summary>
			/// The segment comes back as InstanceData and is converted to LineSegment by the
			/// caller, not by the marshaler.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentA(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentAX")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentAX(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentAY")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentAY(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentB(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentBX")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentBX(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentBY")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_SegmentBY(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_InputImage")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// UnmanagedType.I1 marshals the bool as one byte instead of the default four-byte
			/// form. The same attribute sits on every bool parameter in this class, so reads and
			/// writes use one size.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_FailOnInvalidDataBinding")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Inputs")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Returns a raw pointer, not a string, so this import does no string marshaling on the
			/// way out; the caller converts the pointer with Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Name")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Outputs")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_RunStatus")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Enabled")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_ID")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Parent")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The count is returned as a plain int through an out parameter.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Get_ChangedEventSuspended")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_CurrentRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_CurrentRecordEnable(IntPtr instance, global::MivaNix.Geometry.DistanceSegmentSegmentCurrentRecordConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_LastRunRecordDiagEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_LastRunRecordDiagEnable(IntPtr instance, global::MivaNix.Geometry.DistanceSegmentSegmentLastRunRecordDiagConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_LastRunRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_LastRunRecordEnable(IntPtr instance, global::MivaNix.Geometry.DistanceSegmentSegmentLastRunRecordConstants newVal);

			/// <summary>
			/// newVal is the native pointer of a segment wrapper, not the managed object itself.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_SegmentA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_SegmentA(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_SegmentB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_SegmentB(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_InputImage")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_InputImage(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_FailOnInvalidDataBinding")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			/// <summary>
			/// LPUTF8Str makes the marshaler encode the string as null-terminated UTF-8 for the
			/// call.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Name")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Enabled")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Parent")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Set_Parent(IntPtr instance, IntPtr value);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_CreateCurrentRecord_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_CreateLastRunRecord_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Takes only the instance pointer and has no out result.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Run_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Run_(IntPtr instance);

			/// <summary>
			/// The entry point name encodes the parameter list. copyMode is passed by value as its
			/// enum's underlying integer.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, global::MivaNix.ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_GetContainerAsILinkManager_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_CheckRunConditionsSelf_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_CheckRunConditionsSelf_const_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_IsCheckRunConditionsDelegateToOwner_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_ResumeAndRaiseChangedEvent_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_SuspendChangedEvent_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_GetTypeMeta_const_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_ToString_")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// These are static getters with no instance pointer, one for each Sf constant, and
			/// each returns a long through an out parameter.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfLastRunRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfLastRunRecordDiagEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfCurrentRecordEnable")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentA")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentA(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentB")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentB(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentAX")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentAX(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentAY")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentAY(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentBX")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentBX(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentBY")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfSegmentBY(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfDistance")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_Member_Get_SfDistance(out long _OutResult_);

			/// <summary>
			/// Receives the managed callback delegate, which the marshaler turns into a native
			/// function pointer, along with the subscriber id and a release pointer. All three are
			/// forwarded from ChangedEvent.Subscribe.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_ChangedEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, DistanceSegmentSegmentTool.InteropSupport.DistanceSegmentSegmentToolChangedEventCallback callback, IntPtr releaseGCHandle);

			/// <summary>
			/// Removal is by subscriber id alone; no callback is passed.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_ChangedEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// Same subscribe shape as Changed, but its callback type carries only the sender.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_RanEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, DistanceSegmentSegmentTool.InteropSupport.DistanceSegmentSegmentToolRanEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_RanEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// Same subscribe shape as Ran, using the sender-only Running callback type.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_RunningEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, DistanceSegmentSegmentTool.InteropSupport.DistanceSegmentSegmentToolRunningEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_RunningEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// Same shape as Changed; the callback carries the sender and one argument.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_NameChangingEvent_Subscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, DistanceSegmentSegmentTool.InteropSupport.DistanceSegmentSegmentToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll", EntryPoint = "MivaNix_Geometry_DistanceSegmentSegmentTool_NameChangingEvent_Unsubscribe")]
			public static extern global::Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentSegmentTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// Bridges native Changed callbacks into InteropEventHandler. The constructor builds
			/// one delegate that converts the native sender and argument with Conversion.GetObject
			/// and calls base.Raise. Subscribe then hands that same delegate to native code.
			/// </summary>
			public class ChangedEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs> {

				/// <summary>
				/// Keeping the delegate in a field ties its lifetime to this handler object. A
				/// delegate passed only as a temporary could be collected while native code still
				/// holds the function pointer made from it.
				/// </summary>
				private DistanceSegmentSegmentToolChangedEventCallback callback;

				public ChangedEvent()
					: base() {
					// Built once per handler, so every Subscribe call on this instance registers
					// the same delegate.
					this.callback = (global::Cognex.Rbbt.Interop.InstanceData sender, global::Cognex.Rbbt.Interop.InstanceData arg0) => {
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// releaseGCHandleFP is forwarded unchanged; this class neither creates nor frees
				/// it.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					_exception_.ThrowIfError();
				}

				/// <summary>
				/// Only the owner pointer and subscriber id are sent, so the id must match the one
				/// used at subscribe time.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					_exception_.ThrowIfError();
				}

			}

			/// <summary>
			/// The native Ran callback passes only a sender, so the lambda raises with
			/// EventArgs.Empty and there is no argument to convert.
			/// </summary>
			public class RanEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {

				private DistanceSegmentSegmentToolRanEventCallback callback;

				public RanEvent()
					: base() {
					this.callback = (global::Cognex.Rbbt.Interop.InstanceData sender) => {
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}

				/// <summary>
				/// Registers the stored sender-only delegate under the given subscriber id.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					_exception_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
					_exception_.ThrowIfError();
				}

			}

			/// <summary>
			/// Same shape as RanEvent, but with the Running entry points and callback type.
			/// </summary>
			public class RunningEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs> {

				private DistanceSegmentSegmentToolRunningEventCallback callback;

				public RunningEvent()
					: base() {
					this.callback = (global::Cognex.Rbbt.Interop.InstanceData sender) => {
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}

				/// <summary>
				/// Registers the stored Running delegate; the release pointer is forwarded
				/// unchanged.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					_exception_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
					_exception_.ThrowIfError();
				}

			}

			/// <summary>
			/// Same shape as ChangedEvent, except the argument is converted to
			/// CancelChangingStringEventArgs before it is raised.
			/// </summary>
			public class NameChangingEvent : global::Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs> {

				private DistanceSegmentSegmentToolNameChangingEventCallback callback;

				public NameChangingEvent()
					: base() {
					// The sender becomes a plain object and the argument becomes
					// CancelChangingStringEventArgs, both through Conversion.GetObject.
					this.callback = (global::Cognex.Rbbt.Interop.InstanceData sender, global::Cognex.Rbbt.Interop.InstanceData arg0) => {
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
					};
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP);
					_exception_.ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) {
					var _exception_ = InteropSupport.MivaNix_Geometry_DistanceSegmentSegmentTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
					_exception_.ThrowIfError();
				}

			}

			/// <summary>
			/// These four signatures must match what native code calls: Changed and NameChanging
			/// pass a sender and one argument, while Ran and Running pass only a sender. Changing a
			/// parameter list here without the matching native change would mismatch the call at
			/// run time.
			/// </summary>
			public delegate void DistanceSegmentSegmentToolChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

			public delegate void DistanceSegmentSegmentToolNameChangingEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

			/// <summary>
			/// A sender-only callback, so RanEvent has no argument to convert.
			/// </summary>
			public delegate void DistanceSegmentSegmentToolRanEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);

			public delegate void DistanceSegmentSegmentToolRunningEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);

		}
	}
}
