/*
 * Wraps a native mask-creator tool instance held in _interopHandle and forwards its tool
 * properties, methods and events to entry points declared in the nested InteropSupport class. Most
 * members follow one path. They throw ObjectDisposedException when no handle is held, then pass
 * Conversion.ToHandle(this) and any argument to the native call. The returned status goes through
 * ThrowIfError, and the out value is then converted with Conversion.GetObject or
 * Conversion.GetString. Events run the other way: EventManager pairs each event with an index and
 * a nested handler type whose native callback raises the managed event. Equality compares native
 * addresses rather than wrapper instances.
 */
#pragma warning disable 109
namespace MivaNix.ImageProcessing
{
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;
	using MivaNix;
	using MivaNix.Implementation;
	using MivaNix.Meta;
	using System;
	using System.Runtime.InteropServices;
	
	  
	/// <summary>
	/// Sealed, and implements IObject, so instances can be passed to Conversion.ToHandle as
	/// IObject. Because Equals and GetHashCode work on the native address, two separate instances
	/// that wrap the same native object compare equal and hash alike.
	/// </summary>
	public sealed class MaskCreatorTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Assigned only in the two constructors. Almost every member checks it for null and throws
		/// ObjectDisposedException named "Handle" before any native call is made.
		/// </summary>
		private InteropHandle _interopHandle;
		
		/// <summary>
		/// The six Sf constants are distinct powers of two, from 128 (bit 7) up to 4096 (bit 12),
		/// so they combine with bitwise OR and can be tested with AND. For example, SfInputImage |
		/// SfRunParams is 1024 + 2048 = 3072, and 3072 &amp; SfResult is 0.
		/// </summary>
		public const long SfLastRunRecordEnable = 128L;
		
		public const long SfLastRunRecordDiagEnable = 256L;
		
		public const long SfCurrentRecordEnable = 512L;
		
		public const long SfInputImage = 1024L;
		
		public const long SfRunParams = 2048L;
		
		public const long SfResult = 4096L;
		
		/// <summary>
		/// Returns the same object as _interopHandle. EventManager calls and GetHashCode read the
		/// handle through this property rather than through the field.
		/// </summary>
		public override IInteropHandle Handle { get { return _interopHandle; } }
		
		public MaskCreatorTool()
		{
			
			// The native constructor reports through two channels: the new instance arrives in
			// this out value, and a separate status value is returned.
			InstanceData _OutResult_;
			InstanceData _result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Construct_(out _OutResult_);
			// The status is checked before the out value is wrapped, so _interopHandle is assigned
			// only after ThrowIfError has returned.
			_result_.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}
		
		/// <summary>
		/// Adopts a handle that code in this assembly already holds, with no native call. Nothing
		/// checks for null here, so a null handle yields an object whose guarded members throw
		/// ObjectDisposedException and whose Handle property returns null.
		/// </summary>
		internal MaskCreatorTool(InteropHandle handle)
		{
			 _interopHandle = handle;
		}
		
		/// <summary>
		/// Each event's add and remove accessors hand EventManager the same index, which is 0 for
		/// Changed. Unsubscribe receives only the handle, this index and the delegate, so the index
		/// must stay identical to the one used on add.
		/// </summary>
		public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
											 {
															add
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									// Besides the index, Subscribe receives
									// InteropSupport.ChangedEvent as a type argument. That type
									// supplies the native subscribe call and the callback that
									// builds ChangedEventArgs from the native argument.
									EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
								}
																										remove
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0L, value);
								}
																									  }
				
		/// <summary>
		/// Uses index 1 paired with RanEvent, whose callback raises with EventArgs.Empty because
		/// the native Ran callback carries only the sender.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Ran
											 {
															add
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
								}
																										remove
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
								}
																									  }
				
		/// <summary>
		/// Uses index 2 paired with RunningEvent. As with Ran, the native callback passes only the
		/// sender, so handlers always receive EventArgs.Empty.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Running
											 {
															add
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
								}
																										remove
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
								}
																									  }
				
		/// <summary>
		/// Uses index 3 paired with NameChangingEvent, whose callback converts the native argument
		/// into CancelChangingStringEventArgs before raising.
		/// </summary>
		public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
											 {
															add
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
								}
																										remove
								{
									if (_interopHandle == null)
									{
										throw new System.ObjectDisposedException("Handle");
									}
									
									EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3L, value);
								}
																									  }
				
		/// <summary>
		/// The enum crosses to native code by value in both directions. The getter receives it
		/// through an out parameter typed as the enum, and the setter passes it straight through
		/// with no managed range check, so any integer cast to the enum reaches the native setter.
		/// </summary>
		public @MaskCreatorCurrentRecordConstants CurrentRecordEnable { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			MaskCreatorCurrentRecordConstants _OutResult_;
			
			// Conversion.ToHandle(this) supplies the native pointer for this wrapper. Every
			// instance entry point called from this class's members takes it as the first
			// argument.
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Same pattern as CurrentRecordEnable, using MaskCreatorLastRunRecordDiagConstants for
		/// both the out value and the setter argument.
		/// </summary>
		public @MaskCreatorLastRunRecordDiagConstants LastRunRecordDiagEnable { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			MaskCreatorLastRunRecordDiagConstants _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Same pattern again, with MaskCreatorLastRunRecordConstants as the enum that is read and
		/// written.
		/// </summary>
		public @MaskCreatorLastRunRecordConstants LastRunRecordEnable { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			MaskCreatorLastRunRecordConstants _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
		}
		
		/// <summary>
		/// The native getter writes an InstanceData rather than a pointer, and Conversion.GetObject
		/// turns it into an IImage wrapper.
		/// </summary>
		public MivaNix.IImage InputImage { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				// The explicit cast to IObject compiles for any IImage but throws
				// InvalidCastException at run time if the assigned object does not implement
				// IObject. Only the resulting handle is passed to the native setter.
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle((IObject) value)).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Neither accessor copies anything on the managed side. The getter wraps whatever the
		/// native side returns as MaskCreator, and the setter passes the handle of the given object
		/// after the same IObject cast used by InputImage.
		/// </summary>
		public @MaskCreator RunParams { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.MaskCreator>(_OutResult_);
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle((IObject) value)).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Read-only: InteropSupport declares a Get_Result entry but no setter for it. The out
		/// value is converted to MaskCreatorResult.
		/// </summary>
		public @MaskCreatorResult Result { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_Result(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.MaskCreatorResult>(_OutResult_);
		}
		}
		
		/// <summary>
		/// The boolean travels as a single byte in both directions, because the matching
		/// declarations in InteropSupport use UnmanagedType.I1.
		/// </summary>
		public override bool FailOnInvalidDataBinding { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			bool _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Read-only. The native getter returns an InstanceData that is wrapped as a
		/// ToolPinTrackingCollection.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
		}
		}
		
		/// <summary>
		/// The native getter writes a raw pointer rather than an InstanceData, and
		/// Conversion.GetString turns that pointer into the managed string.
		/// </summary>
		public override string Name { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			System.IntPtr _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				// The string is marshalled as UTF-8 (LPUTF8Str on Set_Name), while reading goes
				// through the pointer and Conversion.GetString path shown in the getter.
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Read-only, following the same conversion path as Inputs but through the Get_Outputs
		/// entry.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
		}
		}
		
		/// <summary>
		/// Read-only. The out InstanceData is wrapped as an IRunStatus.
		/// </summary>
		public override MivaNix.IRunStatus RunStatus { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
		}
		}
		
		/// <summary>
		/// Read and write use the single-byte I1 boolean marshalling declared in InteropSupport.
		/// </summary>
		public override bool Enabled { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			bool _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Read-only string that takes the same pointer and GetString path as the Name getter.
		/// </summary>
		public override string ID { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			System.IntPtr _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
		}
		
		/// <summary>
		/// The getter wraps the native result as a plain IObject. The setter casts the value to
		/// IObject first, so any object that does not implement it throws InvalidCastException
		/// before the native call.
		/// </summary>
		public override Cognex.Rbbt.IObject Parent { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
		}
			set			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				
				InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle((IObject) value)).ThrowIfError();
		}
		}
		
		/// <summary>
		/// Read-only int, returned exactly as the native getter writes it. It is the only property
		/// in this class whose out value needs no conversion call other than the status check.
		/// </summary>
		public override int ChangedEventSuspended { get {
			
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			int _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
		}
		
		/// <summary>
		/// The native call writes the record as InstanceData, which is wrapped as a Record.
		/// </summary>
		public override MivaNix.Record CreateCurrentRecord()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}
		
		/// <summary>
		/// Same shape as CreateCurrentRecord, through the CreateLastRunRecord_ entry point.
		/// </summary>
		public override MivaNix.Record CreateLastRunRecord()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}
		
		/// <summary>
		/// Nothing is returned, so a failed run can only surface through ThrowIfError on the status
		/// value.
		/// </summary>
		public override void Run()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// copyMode is forwarded unchanged as the enum. The object the native side writes back is
		/// wrapped as an ITool.
		/// </summary>
		public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
		}
		
		/// <summary>
		/// The native result is wrapped as an ILinkManager through the same InstanceData path as
		/// the other object getters.
		/// </summary>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
		}
		
		/// <summary>
		/// Like Run, this produces no value of its own. Any failed condition can reach the caller
		/// only through the status passed to ThrowIfError.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// The answer comes back through a single-byte I1 boolean out parameter.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			bool _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return _OutResult_;
		}
		
		/// <summary>
		/// Takes only the instance handle. Its effect shows up solely in the status passed to
		/// ThrowIfError.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// Like ResumeAndRaiseChangedEvent, this sends only the instance handle and checks the
		/// returned status.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// The native call writes an InstanceData, which is wrapped as a TypeMeta.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			InstanceData _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}
		
		/// <summary>
		/// Unlike the default object.ToString, this throws ObjectDisposedException when no handle
		/// is held and may throw from ThrowIfError. That matters for string interpolation, logging
		/// and debugger displays.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			InstanceData _result_;
			System.IntPtr _OutResult_;
			
			_result_ = InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
		
		/// <summary>
		/// The hash comes from the native address rather than the wrapper instance. For example,
		/// two wrappers built by the internal constructor around the same address get the same
		/// hash. A null handle throws, so a wrapper without a handle cannot be used as a dictionary
		/// key.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			return Handle.Address.GetHashCode();
		}
		
		/// <summary>
		/// Returns false for null or any other type, because the type pattern does not match null.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is MaskCreatorTool other))
			{
				return false;
			}
			
			// other.GetHashCode() runs first, so if other holds no handle it throws
			// ObjectDisposedException before this instance is checked. Comparing hashes is a quick
			// reject, and comparing addresses decides the result.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}
		
		/// <summary>
		/// The casts to object compare references and keep this operator from calling itself. Two
		/// nulls give true, a null on one side only gives false, and otherwise Equals decides,
		/// which returns false when b is null.
		/// </summary>
		public static bool operator==(ImageProcessing.MaskCreatorTool a, ImageProcessing.MaskCreatorTool b)
		{
			if ((object)a == null)
			{
				return (object)b == null;
			}
			return a.Equals(b);
		}
		
		/// <summary>
		/// Defined as the exact negation of ==, so the null handling and the address comparison are
		/// the same.
		/// </summary>
		public static bool operator!=(ImageProcessing.MaskCreatorTool a, ImageProcessing.MaskCreatorTool b)
		{
			 return !(a == b);
		}

		
		/// <summary>
		/// Holds the native declarations, the callback delegate types and the event handler types.
		/// Each native function returns an InstanceData status that callers pass to ThrowIfError.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// The only constructor-style entry: it takes no instance pointer, only the out slot
			/// for the new instance.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Construct_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Construct_([Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_CurrentRecordEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_CurrentRecordEnable([In] System.IntPtr instance, [Out] out MaskCreatorCurrentRecordConstants _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_LastRunRecordDiagEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_LastRunRecordDiagEnable([In] System.IntPtr instance, [Out] out MaskCreatorLastRunRecordDiagConstants _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_LastRunRecordEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_LastRunRecordEnable([In] System.IntPtr instance, [Out] out MaskCreatorLastRunRecordConstants _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_InputImage")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_InputImage([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_RunParams")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_RunParams([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_Result")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_Result([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			/// <summary>
			/// UnmanagedType.I1 marshals the bool as one byte instead of the four-byte default used
			/// for P/Invoke booleans. Every bool parameter in this class carries it.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_FailOnInvalidDataBinding")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_FailOnInvalidDataBinding([In] System.IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_Inputs")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_Inputs([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_Name")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_Name([In] System.IntPtr instance, [Out] out System.IntPtr _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_Outputs")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_Outputs([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_RunStatus")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_RunStatus([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_Enabled")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_Enabled([In] System.IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_ID")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_ID([In] System.IntPtr instance, [Out] out System.IntPtr _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_Parent")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_Parent([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Get_ChangedEventSuspended")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Get_ChangedEventSuspended([In] System.IntPtr instance, [Out] out int _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_CurrentRecordEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_CurrentRecordEnable([In] System.IntPtr instance, MaskCreatorCurrentRecordConstants newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_LastRunRecordDiagEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_LastRunRecordDiagEnable([In] System.IntPtr instance, MaskCreatorLastRunRecordDiagConstants newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_LastRunRecordEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_LastRunRecordEnable([In] System.IntPtr instance, MaskCreatorLastRunRecordConstants newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_InputImage")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_InputImage([In] System.IntPtr instance, System.IntPtr newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_RunParams")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_RunParams([In] System.IntPtr instance, System.IntPtr newVal);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_FailOnInvalidDataBinding")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_FailOnInvalidDataBinding([In] System.IntPtr instance, [In, MarshalAs(UnmanagedType.I1)] bool value);
			
			/// <summary>
			/// LPUTF8Str marshals the managed string as UTF-8 bytes for the native setter.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_Name")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_Name([In] System.IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] string value);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_Enabled")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_Enabled([In] System.IntPtr instance, [In, MarshalAs(UnmanagedType.I1)] bool value);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Set_Parent")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Set_Parent([In] System.IntPtr instance, System.IntPtr value);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_CreateCurrentRecord_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_CreateCurrentRecord_([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_CreateLastRunRecord_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_CreateLastRunRecord_([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Run_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Run_([In] System.IntPtr instance);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_([In] System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_GetContainerAsILinkManager_const_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_GetContainerAsILinkManager_const_([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_CheckRunConditionsSelf_const_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_CheckRunConditionsSelf_const_([In] System.IntPtr instance);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_IsCheckRunConditionsDelegateToOwner_const_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_IsCheckRunConditionsDelegateToOwner_const_([In] System.IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_ResumeAndRaiseChangedEvent_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_ResumeAndRaiseChangedEvent_([In] System.IntPtr instance);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_SuspendChangedEvent_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_SuspendChangedEvent_([In] System.IntPtr instance);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_GetTypeMeta_const_([In] System.IntPtr instance, [Out] out InstanceData _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_ToString_")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_ToString_([In] System.IntPtr instance, [Out] out System.IntPtr _OutResult_);
			
			/// <summary>
			/// The Member_Get entries take no instance and write a long, the same type as the Sf
			/// constants declared on the class.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfLastRunRecordEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfLastRunRecordDiagEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfCurrentRecordEnable")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfInputImage")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfInputImage([Out] out long _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfRunParams")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfRunParams([Out] out long _OutResult_);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfResult")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_Member_Get_SfResult([Out] out long _OutResult_);
			
			/// <summary>
			/// The callback delegate is marshalled to a native function pointer. subscriberId and
			/// the releaseGCHandle pointer come from the handler's Subscribe override, which
			/// receives them from its base class.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_ChangedEvent_Subscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_ChangedEvent_Subscribe([In] System.IntPtr instance, long subscriberId, MaskCreatorToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
			
			/// <summary>
			/// Unsubscribe needs only the instance and subscriberId, so the subscriber id is what
			/// links a removal to an earlier subscription.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_ChangedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_ChangedEvent_Unsubscribe([In] System.IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_RanEvent_Subscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_RanEvent_Subscribe([In] System.IntPtr instance, long subscriberId, MaskCreatorToolRanEventCallback callback, System.IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_RanEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_RanEvent_Unsubscribe([In] System.IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_RunningEvent_Subscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_RunningEvent_Subscribe([In] System.IntPtr instance, long subscriberId, MaskCreatorToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_RunningEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_RunningEvent_Unsubscribe([In] System.IntPtr instance, long subscriberId);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_NameChangingEvent_Subscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_NameChangingEvent_Subscribe([In] System.IntPtr instance, long subscriberId, MaskCreatorToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
			
			[DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint="MivaNix_ImageProcessing_MaskCreatorTool_NameChangingEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_ImageProcessing_MaskCreatorTool_NameChangingEvent_Unsubscribe([In] System.IntPtr instance, long subscriberId);
			
			/// <summary>
			/// Changed and NameChanging callbacks carry a sender and an argument. The Ran and
			/// Running delegates below carry only the sender.
			/// </summary>
			public delegate void MaskCreatorToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			public delegate void MaskCreatorToolRanEventCallback(InstanceData sender);
			public delegate void MaskCreatorToolRunningEventCallback(InstanceData sender);
			public delegate void MaskCreatorToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
			
			/// <summary>
			/// Bridges the native Changed callback to the managed event. Subscribe and Unsubscribe
			/// are the overrides through which the base handler reaches the native subscribe and
			/// unsubscribe calls.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable for as long as this handler
				/// object is, which the native function pointer made from it depends on.
				/// </summary>
				private MaskCreatorToolChangedEventCallback callback;
				public ChangedEvent() : base()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						// Both native values are wrapped with Conversion.GetObject, the sender as
						// a plain object and the argument as ChangedEventArgs, before base.Raise
						// passes them to managed handlers.
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));

					};
				}
				
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					// Forwards the source pointer, subscriber id and release pointer exactly as
					// received, adding only the stored callback.
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					// Removes the native subscription identified by the owner pointer and
					// subscriber id, then checks the status.
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			
			/// <summary>
			/// Same structure as ChangedEvent, but for the Ran callback, which carries only the
			/// sender.
			/// </summary>
			public class RanEvent : InteropEventHandler<System.EventArgs>
			{
				private MaskCreatorToolRanEventCallback callback;
				public RanEvent() : base()
				{
					callback = delegate(InstanceData sender)
					{
						// With no native argument to convert, handlers receive EventArgs.Empty,
						// and only the sender is wrapped.
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);

					};
				}
				
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					// Passes the stored callback to RanEvent_Subscribe together with the pointers
					// supplied by the base class.
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			
			/// <summary>
			/// Same structure as RanEvent, bound to the RunningEvent native entries.
			/// </summary>
			public class RunningEvent : InteropEventHandler<System.EventArgs>
			{
				private MaskCreatorToolRunningEventCallback callback;
				public RunningEvent() : base()
				{
					callback = delegate(InstanceData sender)
					{
						// Like the Ran callback, this raises with EventArgs.Empty after wrapping
						// only the sender.
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);

					};
				}
				
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			
			/// <summary>
			/// Same structure as ChangedEvent, but the argument is converted to
			/// CancelChangingStringEventArgs.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
			{
				private MaskCreatorToolNameChangingEventCallback callback;
				public NameChangingEvent() : base()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						// Both the sender and the argument are wrapped on each callback before
						// base.Raise runs.
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));

					};
				}
				
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					// Passes the stored callback to NameChangingEvent_Subscribe with the pointers
					// supplied by the base class.
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_MaskCreatorTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
	}
}
#pragma warning restore 109
