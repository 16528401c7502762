#pragma warning disable 1591

namespace MivaNix.Acquisition
{
    using EventArgs = System.EventArgs;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;
	using System;
	using System.Runtime.InteropServices;
	
	public sealed class AcqFifoTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// The only state this wrapper owns is this handle; every member reads it, and a null value
		/// is what each guard below treats as disposed.
		/// </summary>
		InteropHandle _interopHandle;
		
		/// <summary>
		/// Base classes and Conversion reach the native object through this property, and the
		/// equality members below compare its Address.
		/// </summary>
		public override IInteropHandle Handle { get { return _interopHandle; } }
		
		/// <summary>
		/// Creates a new native object; the native status is checked before the handle is wrapped,
		/// so a failed construction throws and leaves no wrapper around an invalid handle.
		/// </summary>
		public AcqFifoTool()
		{
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Construct_(out InstanceData _OutResult__);
			_OutResult_.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult__);
		}
		
		/// <summary>
		/// Wraps an existing native handle without calling the native constructor, so no second
		/// native object is created; the caller supplies a handle that already refers to one.
		/// </summary>
		internal AcqFifoTool(InteropHandle handle) { this._interopHandle = handle; }
		
		/// <summary>
		/// Each of the four events passes the handle plus its own key (0 for Changed, 1 for Ran, 2
		/// for Running, 3 for NameChanging), so subscriptions on the same object are kept apart by
		/// key; the second type argument names the nested handler class that does the native
		/// registration.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			// The null check runs before the subscription so that adding a handler to a disposed
			// wrapper throws ObjectDisposedException instead of passing a null handle to
			// EventManager.
			add { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value); }
			// Removal must use the same handle and key (0) as the add accessor, or the handler
			// would not be found.
			remove { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value); }
		}
		
		public override event EventHandler<EventArgs> Ran
		{
			// Uses key 1 and RanEvent; the handler type is EventArgs because the native callback
			// carries only the sender.
			add { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value); }
			remove { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Unsubscribe<EventArgs>(Handle, 1L, value); }
		}
		
		public override event EventHandler<EventArgs> Running
		{
			// Uses key 2 and RunningEvent, with the same EventArgs-only shape as Ran.
			add { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value); }
			remove { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Unsubscribe<EventArgs>(Handle, 2L, value); }
		}
		
		public override event EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			// Uses key 3 and NameChangingEvent; its arguments arrive as
			// CancelChangingStringEventArgs converted from the native callback's second parameter.
			add { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value); }
			remove { if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); } EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value); }
		}
		
		/// <summary>
		/// The six constants are the powers of two 2^7 to 2^12, so no two share a bit and any
		/// combination made by bitwise OR can be split back apart; for example SfOutputImage |
		/// SfOperator is 1024 + 2048 = 3072.
		/// </summary>
		public const long SfLastRunRecordEnable = (long)128;
		public const long SfLastRunRecordDiagEnable = (long)256;
		public const long SfCurrentRecordEnable = (long)512;
		public const long SfOutputImage = (long)1024;
		public const long SfOperator = (long)2048;
		public const long SfInvokeStartInSemiMode = (long)4096;
		/// <summary>
		/// Read and written directly on the native object through the Get and Set exports, so the
		/// value lives natively and is never cached in this wrapper.
		/// </summary>
		public MivaNix.Acquisition.AcqFifoCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				// The same null-handle guard opens every accessor and method below; it has to come
				// first because Conversion.ToHandle(this) would otherwise be called on a wrapper
				// with no handle.
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				// Native getters return a status object and deliver the value through the out
				// parameter; the value is only trusted after ThrowIfError on the next line passes.
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out MivaNix.Acquisition.AcqFifoCurrentRecordConstants CurrentRecordEnable__);
				_OutResult_.ThrowIfError();
				return CurrentRecordEnable__;
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				// Setters have no out value, so the returned status is checked inline; a rejected
				// value surfaces as an exception from ThrowIfError.
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		/// <summary>
		/// The bool is marshalled as a single byte (UnmanagedType.I1) in both directions, matching
		/// the import declarations in InteropSupport.
		/// </summary>
		public bool InvokeStartInSemiMode
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_InvokeStartInSemiMode(Conversion.ToHandle(this), out bool InvokeStartInSemiMode__);
				_OutResult_.ThrowIfError();
				return InvokeStartInSemiMode__;
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_InvokeStartInSemiMode(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		/// <summary>
		/// Follows the same get/set pattern as CurrentRecordEnable, but with its own enum type
		/// passed across the boundary by value.
		/// </summary>
		public MivaNix.Acquisition.AcqFifoLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out MivaNix.Acquisition.AcqFifoLastRunRecordDiagConstants LastRunRecordDiagEnable__);
				_OutResult_.ThrowIfError();
				return LastRunRecordDiagEnable__;
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		public MivaNix.Acquisition.AcqFifoLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out MivaNix.Acquisition.AcqFifoLastRunRecordConstants LastRunRecordEnable__);
				_OutResult_.ThrowIfError();
				return LastRunRecordEnable__;
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		/// <summary>
		/// The getter receives native instance data and turns it into an IAcqFifo with
		/// Conversion.GetObject; the setter passes the other object's native pointer from
		/// Conversion.ToHandle(value), so only objects that carry a native handle can be assigned.
		/// </summary>
		public MivaNix.Acquisition.IAcqFifo Operator
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_Operator(Conversion.ToHandle(this), out InstanceData Operator__);
				_OutResult_.ThrowIfError();
				return Conversion.GetObject<MivaNix.Acquisition.IAcqFifo>(Operator__);
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_Operator(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}
		
		/// <summary>
		/// Read-only: there is no Set export for OutputImage, so the image can only be obtained
		/// from the native side, never assigned through this wrapper.
		/// </summary>
		public IImage OutputImage
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_OutputImage(Conversion.ToHandle(this), out InstanceData OutputImage__);
				_OutResult_.ThrowIfError();
				return Conversion.GetObject<IImage>(OutputImage__);
			}
		}
		
		/// <summary>
		/// Overrides the base tool property by forwarding to the native object, so its value is
		/// shared with any other wrapper around the same handle.
		/// </summary>
		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out bool FailOnInvalidDataBinding__);
				_OutResult_.ThrowIfError();
				return FailOnInvalidDataBinding__;
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		/// <summary>
		/// Read-only; each read asks the native side for the collection and converts it with
		/// Conversion.GetObject.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_Inputs(Conversion.ToHandle(this), out InstanceData Inputs__);
				_OutResult_.ThrowIfError();
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(Inputs__);
			}
		}
		
		/// <summary>
		/// The getter receives a native string pointer and decodes it with Conversion.GetString;
		/// the setter marshals the managed string as UTF-8 (LPUTF8Str) on the way in.
		/// </summary>
		public override string Name
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_Name(Conversion.ToHandle(this), out IntPtr Name__);
				_OutResult_.ThrowIfError();
				return Conversion.GetString(Name__);
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		/// <summary>
		/// Read-only, built the same way as Inputs from the native collection data.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_Outputs(Conversion.ToHandle(this), out InstanceData Outputs__);
				_OutResult_.ThrowIfError();
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(Outputs__);
			}
		}
		
		/// <summary>
		/// Read-only; the run status object comes from the native side on each read.
		/// </summary>
		public override IRunStatus RunStatus
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_RunStatus(Conversion.ToHandle(this), out InstanceData RunStatus__);
				_OutResult_.ThrowIfError();
				return Conversion.GetObject<IRunStatus>(RunStatus__);
			}
		}
		
		/// <summary>
		/// Forwards to the native Enabled flag, marshalled as a one-byte bool like the other flags.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_Enabled(Conversion.ToHandle(this), out bool Enabled__);
				_OutResult_.ThrowIfError();
				return Enabled__;
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}
		
		/// <summary>
		/// Read-only; the identifier string is decoded from a native pointer on each read, and no
		/// setter exists.
		/// </summary>
		public override string ID
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_ID(Conversion.ToHandle(this), out IntPtr ID__);
				_OutResult_.ThrowIfError();
				return Conversion.GetString(ID__);
			}
		}
		
		/// <summary>
		/// The parent crosses the boundary as a native pointer in both directions: the getter
		/// converts instance data to an IObject, the setter passes Conversion.ToHandle(value).
		/// </summary>
		public override Cognex.Rbbt.IObject Parent
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_Parent(Conversion.ToHandle(this), out InstanceData Parent__);
				_OutResult_.ThrowIfError();
				return Conversion.GetObject<Cognex.Rbbt.IObject>(Parent__);
			}
			set
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				InteropSupport.MivaNix_Acquisition_AcqFifoTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}
		
		/// <summary>
		/// Read-only int taken straight from the native side; it pairs with SuspendChangedEvent and
		/// ResumeAndRaiseChangedEvent below, which change the native state this getter reports.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
				var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int ChangedEventSuspended__);
				_OutResult_.ThrowIfError();
				return ChangedEventSuspended__;
			}
		}
		
		/// <summary>
		/// Asks the native object to build a record and wraps the returned instance data as a
		/// Record.
		/// </summary>
		public override Record CreateCurrentRecord()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_CreateCurrentRecord_(Conversion.ToHandle(this), out InstanceData _OutResult__);
			_OutResult_.ThrowIfError();
			return Conversion.GetObject<Record>(_OutResult__);
		}
		/// <summary>
		/// Same shape as CreateCurrentRecord but calls the last-run export, so the two records come
		/// from different native functions.
		/// </summary>
		public override Record CreateLastRunRecord()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_CreateLastRunRecord_(Conversion.ToHandle(this), out InstanceData _OutResult__);
			_OutResult_.ThrowIfError();
			return Conversion.GetObject<Record>(_OutResult__);
		}
		/// <summary>
		/// Runs the tool on the native side and returns only after the native call's status has
		/// been checked, so a failed run surfaces as an exception.
		/// </summary>
		public override void Run()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_Acquisition_AcqFifoTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// The copy is made natively with the given copy mode and comes back as instance data
		/// converted to ITool.
		/// </summary>
		public override ITool CopyBase(ToolCopyModeConstants copyMode)
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out InstanceData _OutResult__);
			_OutResult_.ThrowIfError();
			return Conversion.GetObject<ITool>(_OutResult__);
		}
		/// <summary>
		/// Returns the native container, converted to an ILinkManager by Conversion.GetObject.
		/// </summary>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out InstanceData _OutResult__);
			_OutResult_.ThrowIfError();
			return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult__);
		}
		/// <summary>
		/// Has no return value; any condition the native side rejects can only reach the caller as
		/// the exception thrown by ThrowIfError.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_Acquisition_AcqFifoTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// The answer comes back through a one-byte bool out parameter and is returned only after
		/// the status check passes.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out bool _OutResult__);
			_OutResult_.ThrowIfError();
			return _OutResult__;
		}
		/// <summary>
		/// Pairs with SuspendChangedEvent; both only forward to native functions, so the suspended
		/// state is kept on the native object and not in this wrapper.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_Acquisition_AcqFifoTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}
		public override void SuspendChangedEvent()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			InteropSupport.MivaNix_Acquisition_AcqFifoTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}
		/// <summary>
		/// Type metadata is obtained from the native object rather than from .NET reflection.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _OutResult__);
			_OutResult_.ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult__);
		}
		/// <summary>
		/// Overrides ToString with the native object's text, decoded from a native string pointer,
		/// so calling it on a wrapper with a null handle throws instead of falling back to the type
		/// name.
		/// </summary>
		public override string ToString()
		{
			if (ReferenceEquals(_interopHandle, null)) { throw new ObjectDisposedException("Handle"); }
			var _OutResult_ = InteropSupport.MivaNix_Acquisition_AcqFifoTool_ToString_(Conversion.ToHandle(this), out IntPtr _OutResult__);
			_OutResult_.ThrowIfError();
			return Conversion.GetString(_OutResult__);
		}
		/// <summary>
		/// Hashes the native address, so two wrappers around the same native object hash the same;
		/// with a null handle this throws rather than returning a value.
		/// </summary>
		public override int GetHashCode()
		{
			if (ReferenceEquals(Handle, null)) { throw new ObjectDisposedException("Handle"); }
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Two distinct wrapper objects are equal when they refer to the same native address; for
		/// example, two wrappers built around the same native object give equal hash codes and
		/// equal addresses, so Equals returns true.
		/// </summary>
		public override bool Equals(object obj)
		{
			// A null obj or any other type fails the pattern match and returns false without
			// touching either handle.
			if (!(obj is AcqFifoTool other)) { return false; }
			// The hash comparison runs first and short-circuits; the address comparison decides
			// the result when the hashes match. Because GetHashCode is called on both sides, a
			// wrapper with a null handle on either side throws ObjectDisposedException.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>
		/// Handles nulls before calling Equals: two nulls are equal, a null left side with a
		/// non-null right side is not, and a non-null left side with a null right side returns
		/// false through the pattern match in Equals.
		/// </summary>
		public static bool operator == (AcqFifoTool a, AcqFifoTool b) { if (ReferenceEquals(a, null)) { return ReferenceEquals(b, null); } return a.Equals(b); }
		/// <summary>
		/// Defined as the negation of == so the two operators can never disagree.
		/// </summary>
		public static bool operator != (AcqFifoTool a, AcqFifoTool b) { return !(a == b); }
		
		/// <summary>
		/// Holds the P/Invoke declarations and event handler classes; each native function returns
		/// InstanceData as a status that callers check with ThrowIfError, and results come back
		/// through out parameters.
		/// </summary>
		class InteropSupport
		{
			/// <summary>
			/// Construction takes no instance pointer; the new object's instance data is delivered
			/// through the out parameter.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Construct_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Construct_([Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_CurrentRecordEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out AcqFifoCurrentRecordConstants _OutResult_);
			/// <summary>
			/// The MarshalAs(I1) attribute on bool out parameters and arguments fixes the native
			/// size at one byte instead of the default four-byte Win32 BOOL.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_InvokeStartInSemiMode")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_InvokeStartInSemiMode(IntPtr instance, [Out] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_LastRunRecordDiagEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out AcqFifoLastRunRecordDiagConstants _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_LastRunRecordEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out AcqFifoLastRunRecordConstants _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_Operator")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_Operator(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_OutputImage")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_OutputImage(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_FailOnInvalidDataBinding")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_FailOnInvalidDataBinding(IntPtr instance, [Out] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_Inputs")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);
			/// <summary>
			/// Strings are returned as raw IntPtr and decoded by Conversion.GetString in the
			/// accessors, not marshalled automatically here.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_Name")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_Outputs")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_RunStatus")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_Enabled")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_Enabled(IntPtr instance, [Out] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_ID")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_Parent")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Get_ChangedEventSuspended")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_CurrentRecordEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_CurrentRecordEnable(IntPtr instance, AcqFifoCurrentRecordConstants newVal);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_InvokeStartInSemiMode")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_InvokeStartInSemiMode(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newVal);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_LastRunRecordDiagEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_LastRunRecordDiagEnable(IntPtr instance, AcqFifoLastRunRecordDiagConstants newVal);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_LastRunRecordEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_LastRunRecordEnable(IntPtr instance, AcqFifoLastRunRecordConstants newVal);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_Operator")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_Operator(IntPtr instance, IntPtr newVal);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_FailOnInvalidDataBinding")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
			/// <summary>
			/// The Name setter is the one import taking a managed string, marshalled as UTF-8.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_Name")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_Enabled")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Set_Parent")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Set_Parent(IntPtr instance, IntPtr value);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_CreateCurrentRecord_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_CreateLastRunRecord_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Run_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Run_(IntPtr instance);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_GetContainerAsILinkManager_const_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_CheckRunConditionsSelf_const_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_CheckRunConditionsSelf_const_(IntPtr instance);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_IsCheckRunConditionsDelegateToOwner_const_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [Out] [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_ResumeAndRaiseChangedEvent_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_SuspendChangedEvent_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_SuspendChangedEvent_(IntPtr instance);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_GetTypeMeta_const_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_ToString_")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Member_Get_SfLastRunRecordEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Member_Get_SfLastRunRecordDiagEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Member_Get_SfCurrentRecordEnable")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Member_Get_SfOutputImage")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Member_Get_SfOutputImage([Out] out long _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Member_Get_SfOperator")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Member_Get_SfOperator([Out] out long _OutResult_);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_Member_Get_SfInvokeStartInSemiMode")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_Member_Get_SfInvokeStartInSemiMode([Out] out long _OutResult_);
			/// <summary>
			/// The native side calls this delegate with the sender's instance data and the event
			/// argument data; ChangedEvent converts both into managed objects.
			/// </summary>
			public delegate void AcqFifoToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			/// <summary>
			/// Subscription passes the subscriber id, the callback and a release function pointer,
			/// so the native side can tell subscriptions apart and call back into managed code.
			/// </summary>
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_ChangedEvent_Subscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoToolChangedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_ChangedEvent_Unsubscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);
			/// <summary>
			/// Bridges native Changed callbacks to the managed event by turning the sender and
			/// argument data into objects and handing them to the base class Raise.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field ties its lifetime to this handler object, so it
				/// stays alive for as long as the handler does.
				/// </summary>
				AcqFifoToolChangedEventCallback callback;
				/// <summary>
				/// The lambda is built once in the constructor, so the same delegate instance is
				/// passed to every Subscribe call made by this handler.
				/// </summary>
				public ChangedEvent() { callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); }
				/// <summary>
				/// The release function pointer supplied by the base class goes straight to the
				/// native subscribe call; this class does not use it itself.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }
				/// <summary>
				/// Unsubscribe takes only the owner and the id, so the id must match the one used
				/// when subscribing.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}
			/// <summary>
			/// Ran callbacks carry only the sender, which is why RanEvent raises with
			/// EventArgs.Empty.
			/// </summary>
			public delegate void AcqFifoToolRanEventCallback(InstanceData sender);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_RanEvent_Subscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoToolRanEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_RanEvent_Unsubscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);
			public class RanEvent : InteropEventHandler<EventArgs>
			{
				AcqFifoToolRanEventCallback callback;
				/// <summary>
				/// With no argument data from the native side, EventArgs.Empty stands in for the
				/// event arguments.
				/// </summary>
				public RanEvent() { callback = (sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty); }
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}
			public delegate void AcqFifoToolRunningEventCallback(InstanceData sender);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_RunningEvent_Subscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoToolRunningEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_RunningEvent_Unsubscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);
			public class RunningEvent : InteropEventHandler<EventArgs>
			{
				AcqFifoToolRunningEventCallback callback;
				/// <summary>
				/// Raised the same way as Ran, with EventArgs.Empty, because the native callback
				/// supplies only the sender.
				/// </summary>
				public RunningEvent() { callback = (sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty); }
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}
			/// <summary>
			/// NameChanging callbacks carry argument data like Changed; it becomes
			/// CancelChangingStringEventArgs in NameChangingEvent.
			/// </summary>
			public delegate void AcqFifoToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_NameChangingEvent_Subscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, AcqFifoToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Acquisition.ffi.dll", EntryPoint = "MivaNix_Acquisition_AcqFifoTool_NameChangingEvent_Unsubscribe")] public static extern InstanceData MivaNix_Acquisition_AcqFifoTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
			public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
			{
				AcqFifoToolNameChangingEventCallback callback;
				/// <summary>
				/// The argument object comes from the native data through Conversion.GetObject, so
				/// handlers receive the same CancelChangingStringEventArgs that wraps that data.
				/// </summary>
				public NameChangingEvent() { callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0)); }
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_Acquisition_AcqFifoTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}
		}

	}
}
#pragma warning restore 1591
