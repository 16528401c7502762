/*
 * Exposes a native line-fitting tool to managed code through a sealed wrapper that holds a single
 * interop handle and forwards every property, method and event to flat native entry points. Each
 * member follows the same path: it rejects a null handle with ObjectDisposedException, turns the
 * wrapper and any object arguments into native pointers, calls the matching entry point in the
 * nested InteropSupport class, and turns a failing status into an exception with ThrowIfError.
 * Only after that check does it convert the out value back into a managed object or string. Events
 * are bridged by small handler classes that own a callback delegate and translate native arguments
 * before raising the managed event. Equality and hashing go by the native address, so two wrappers
 * over one native object compare equal.
 */
namespace MivaNix.Geometry
{
	using System;

	/// <summary>
	///  The FitLineTool fits a line and reports the result.
	/// </summary>
	public sealed class FitLineTool :
		MivaNix.Geometry.Implementation.FitToolBase, 
		Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Wraps a native instance that already exists instead of creating one, and stores the
		/// handle exactly as given. If a caller passes null, it gets a wrapper on which every
		/// member below throws ObjectDisposedException at its first line.
		/// </summary>
		internal FitLineTool(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// Constructs and initializes a new instance of the FitLineTool class.
		/// </summary>
		public FitLineTool() : base()
		{
			Cognex.Rbbt.Interop.InstanceData InstanceResult;
			Cognex.Rbbt.Interop.InstanceData ret;
			// The native constructor returns a status and writes the new instance into the out
			// argument. The status is checked before the handle is built, so a failed construction
			// throws out of the constructor and the caller never receives a wrapper over an
			// instance that failed to construct.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Construct_(out InstanceResult);
			ret.ThrowIfError();

			// From this point the handle field is non-null, which is the condition every member
			// below tests before it touches native code.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(InstanceResult);			
		}	

		/// <summary>
		/// Subscriptions go through the shared EventManager and are keyed by this handle and the
		/// number 0. The remove accessor passes the same number and must keep doing so, or a later
		/// unsubscribe will not pair with the earlier subscribe.
		/// </summary>
		public override event EventHandler<MivaNix.ChangedEventArgs> Changed
		{
			add
			{
				// A null handle field is treated as a disposed object. This test opens every
				// member that reaches native state, so no native call is ever made with a missing
				// instance.
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				// The second type argument names the handler class in InteropSupport that owns the
				// native callback for Changed and converts its arguments before raising.
				Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, MivaNix.Geometry.FitLineTool.InteropSupport.ChangedEvent>(this.Handle, 0, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				// Only the event-args type is needed to unsubscribe, because the handle, the
				// number 0 and the delegate identify the subscription made by the add accessor.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(this.Handle, 0, value);
			}
		}

		/// <summary>
		/// Uses the number 1 in both accessors. The native callback for this event carries only a
		/// sender, so handlers always receive EventArgs.Empty as their arguments.
		/// </summary>
		public override event EventHandler<System.EventArgs> Ran
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				// RanEvent is the bridge whose callback is registered natively when the first
				// handler arrives through this call.
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Geometry.FitLineTool.InteropSupport.RanEvent>(this.Handle, 1, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
			}
		}

		/// <summary>
		/// Uses the number 2 in both accessors. Like Ran, the native callback has no argument
		/// object, so subscribers receive EventArgs.Empty.
		/// </summary>
		public override event EventHandler<System.EventArgs> Running
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, MivaNix.Geometry.FitLineTool.InteropSupport.RunningEvent>(this.Handle, 2, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
			}
		}

		/// <summary>
		/// Uses the number 3 in both accessors. The arguments are converted from a native instance
		/// into CancelChangingStringEventArgs by the NameChangingEvent bridge before any handler
		/// sees them.
		/// </summary>
		public override event EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, MivaNix.Geometry.FitLineTool.InteropSupport.NameChangingEvent>(this.Handle, 3, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(this.Handle, 3, value);
			}
		}

		/// <summary>Sfs wrapper for FitLineTool::SfLastRunRecordEnable</summary>
		public const long SfLastRunRecordEnable = (long)512;

		/// <summary>Sfs wrapper for FitLineTool::SfLastRunRecordDiagEnable</summary>
		public const long SfLastRunRecordDiagEnable = (long)1024;

		/// <summary>Sfs wrapper for FitLineTool::SfCurrentRecordEnable</summary>
		public const long SfCurrentRecordEnable = (long)2048;

		/// <summary>Sfs wrapper for FitLineTool::SfRunParams</summary>
		public const long SfRunParams = (long)4096;

		/// <value>
		/// Specifies which parts of the tool are stored in the CurrentRecord. 
		/// See FitLineCurrentRecordConstants.
		/// </value>
		public FitLineCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				MivaNix.Geometry.FitLineCurrentRecordConstants _OutResult_;

				// The native getter writes the enum straight into the out variable, but that value
				// is returned only after the status check, so a failed call throws instead of
				// yielding a default value.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The enum is passed across as is, with no managed range check here, so an
				// out-of-range value can only be rejected by native code through the status.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Specifies which diagnostic parts of the result are stored in the LastRunRecord. 
		/// See FitLineLastRunRecordDiagConstants.
		/// </value>
		public FitLineLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				MivaNix.Geometry.FitLineLastRunRecordDiagConstants _OutResult_;

				// Reads the diagnostic selection; like the other enum getters, the result is
				// trusted only after ThrowIfError passes.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The diagnostic selection is forwarded without validation, so any refusal arrives
				// as an exception from ThrowIfError.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Specifies which parts of the result are stored in the LastRunRecord. 
		/// See FitLineLastRunRecordConstants.
		/// </value>
		public FitLineLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				MivaNix.Geometry.FitLineLastRunRecordConstants _OutResult_;

				// Same pattern as the diagnostic getter, but for the non-diagnostic selection held
				// in a separate native value.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// Writes the non-diagnostic selection; it does not touch LastRunRecordDiagEnable,
				// which is set through its own entry point.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets the result of the tool, a <see cref="FitLineResult"/>.
		/// </value>
		public FitLineResult Result 
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// The native side hands back an instance descriptor instead of a managed object,
				// and the status is checked before that descriptor is used.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_Result(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				// GetObject turns the descriptor into a FitLineResult wrapper. This property has
				// no setter, so callers cannot replace the result through it.
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Geometry.FitLineResult>(_OutResult_);
			}
		}

		/// <value>
		/// Gets and sets the FitLine that provides run-time parameters for this tool.
		/// </value>
		public FitLine RunParams
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// Each read goes to native code again, so the value reflects any change made
				// through another wrapper of the same native instance.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Geometry.FitLine>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The new run parameters cross the boundary as the native pointer taken from the
				// FitLine wrapper, not as a managed reference.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets or sets the input image for the tool.
		/// </value>
		public override MivaNix.IImage InputImage
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// The image comes back as a descriptor and is wrapped as the IImage interface, not
				// as a concrete image type.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// Only the native pointer of the image reaches native code; the managed wrapper
				// passed in is not stored by this class.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets and sets whether Run() should fail if there is invalid data binding.
		/// </value>
		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				bool _OutResult_;

				// The bool is marshalled as a single byte (UnmanagedType.I1) in both directions,
				// matching the declarations in InteropSupport.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The setter uses the same one-byte bool marshalling as the getter, so both sides
				// agree on the width of the value.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets the "inputs" provided to this object. Each input includes the object and a name.    
		/// </value>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// Returns a wrapper over whatever collection the native side reports. There is no
				// setter, so callers change inputs through the collection, not by replacing it.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <value>
		/// Gets and sets the name of the object.    
		/// </value>
		public override string Name
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				System.IntPtr _OutResult_;

				// The name comes back as a raw native pointer and is converted afterwards, not by
				// the marshaller.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				// GetString builds the managed string from that pointer only after the status
				// check, so a failed call never reaches the pointer.
				return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The managed string is marshalled to native code as UTF-8, as the LPUTF8Str
				// attribute on the entry point states.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets the "outputs" provided by this object. Each output includes the object and a name. 
		/// </value>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// Mirrors Inputs: a read-only property that wraps the native collection fresh on
				// each access.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <value>
		/// Gets the RunStatus that describes the result of the last Run of this tool.
		/// </value>
		public override MivaNix.IRunStatus RunStatus
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// The status is wrapped as the IRunStatus interface. It reflects the native
				// instance's state at the moment of the call, so it should be read after Run.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
			}
		}

		/// <value>
		/// Gets and sets whether the tool will execute during a Run.
		/// </value>
		public override bool Enabled
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				bool _OutResult_;

				// Uses the same one-byte bool marshalling as FailOnInvalidDataBinding.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The flag is stored natively; this wrapper keeps no copy of it and does not check
				// it before calling Run.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets the identifier of the tool.
		/// </value>
		public override string ID
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				System.IntPtr _OutResult_;

				// The identifier is read-only here and is converted from a native string pointer
				// in the same way as Name.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
		}

		/// <value>
		/// Gets or sets the Parent container object.      
		/// </value>
		public override Cognex.Rbbt.IObject Parent 
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;

				// The parent is wrapped as the general object interface, so callers needing a more
				// specific container type must cast.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;

				// The parent's native pointer is passed across; this wrapper keeps no reference to
				// the managed parent object.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				
				ret.ThrowIfError();
			}
		}

		/// <value>
		/// Gets the number of times the <see cref="Changed"/> event has been suspended.
		/// </value>
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");

				Cognex.Rbbt.Interop.InstanceData ret;
				int _OutResult_;

				// The count lives on the native side, so it reflects Suspend calls made through
				// any wrapper that shares this native instance.
				ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
				ret.ThrowIfError();
			
				return _OutResult_;
			}
		}

		/// <summary>
		/// Constructs the annotation part of the record for this object.
		/// </summary>
		/// <param name="record">The object used to contain the record data.</param>
		/// <param name="flags">The flags that select what is generated.</param>
		public override void ConstructAnnotation(MivaNix.Record record, int flags)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// Both the record's native pointer and the flags are passed through untouched. This
			// wrapper neither checks the flags nor inspects the record.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(record), flags);
				
			ret.ThrowIfError();
		}

		/// <summary>
		/// Constructs the content part of the record for this object.
		/// </summary>
		/// <param name="record">The object used to contain the record data.</param>
		/// <param name="flags">The flags that select what is generated.</param>
		public override void ConstructContent(MivaNix.Record record, int flags)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// Same pass-through as ConstructAnnotation; the flags integer reaches native code with
			// no managed interpretation.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(record), flags);
				
			ret.ThrowIfError();
		}

		/// <summary>
		/// Constructs the sub-record objects.
		/// </summary>
		/// <param name="record">The object used to contain the record data.</param>
		/// <param name="flags">The flags that select what is generated.</param>
		public override void ConstructSubRecords(MivaNix.Record record, int flags)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// Same pass-through as the other Construct methods. Any failure inside native code
			// comes back only as a status and then an exception.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(record), flags);
				
			ret.ThrowIfError();
		}

		/// <summary>
		/// Creates the current Record of this tool.
		/// </summary>
		/// <returns>A Record object.</returns>
		public override MivaNix.Record CreateCurrentRecord()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;

			// The record is created natively and returned as a descriptor. Which parts it holds is
			// decided natively; CurrentRecordEnable is the property documented as choosing them.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
			ret.ThrowIfError();
			
			// Each call wraps a newly returned native record; nothing here caches or reuses an
			// earlier one.
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}

		/// <summary>
		/// Creates the Record of the last run of this tool.
		/// </summary>
		/// <returns>A Record object.</returns>
		public override MivaNix.Record CreateLastRunRecord()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;

			// Like CreateCurrentRecord, but for the last run; LastRunRecordEnable and
			// LastRunRecordDiagEnable are the properties documented as choosing its contents.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
			ret.ThrowIfError();
			
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}

		/// <summary>
		/// Runs the tool.
		/// </summary>	
		/// <see cref="RunStatus"/>
		public override void Run()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// The wrapper keeps no result state of its own. Outcomes are read afterwards through
			// Result, RunStatus and CreateLastRunRecord, and an error status from the run is
			// raised here as an exception.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
				
			ret.ThrowIfError();
		}

		/// <summary>
		/// Generates a copy of the FitLineTool.
		/// </summary>
		/// <param name="copyMode">Determines what to do with the parameters of the tool.</param>
		/// <returns>A copy of the tool.</returns>
		public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;

			// copyMode is forwarded as is. The copy comes back typed as ITool, so callers that
			// need a FitLineTool must cast it.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
			
			ret.ThrowIfError();
			
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
		}

		/// <returns>The container as an ILinkManager.</returns>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;

			// The container is wrapped as ILinkManager from the native descriptor; this class
			// holds no link state of its own.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
			ret.ThrowIfError();
			
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
		}

		/// <summary>
		/// Verifies that the object has the right run parameters to run as a stand alone object.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// The check runs natively and signals failure only through the returned status, which
			// ThrowIfError turns into an exception; a passing check returns normally.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
				
			ret.ThrowIfError();
		}

		/// <summary>
		/// Determines whether the CheckRunConditionsSelf should be done by its owner instead.
		/// </summary>
		/// <returns>true if CheckRunConditions is delegated to its owner, false otherwise</returns>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			bool _OutResult_;

			// The answer is a one-byte bool written into the out variable and returned only after
			// the status check.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
			ret.ThrowIfError();
			
			return _OutResult_;
		}

		/// <summary>
		/// Resumes the Changed event and raises it.
		/// </summary>	
		/// <see cref="SuspendChangedEvent"/>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// Resuming and raising happen in one native call, so no managed code runs between the
			// resume and the raise.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
				
			ret.ThrowIfError();
		}

		/// <summary>
		/// Suspends the Changed event.
		/// </summary>	
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;

			// Pairs with ResumeAndRaiseChangedEvent; the suspension state is native, and its count
			// is read through ChangedEventSuspended.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
				
			ret.ThrowIfError();
		}

		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;

			// Type metadata is fetched from native code on every call and wrapped as a TypeMeta.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
			ret.ThrowIfError();
			
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}

		public override string ToString() 
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");

			Cognex.Rbbt.Interop.InstanceData ret;
			System.IntPtr _OutResult_;

			// The text is produced natively and converted from a string pointer, so it matches
			// what native code reports for this instance.
			ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			
			ret.ThrowIfError();
			
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		public override int GetHashCode()
		{
 			// Reads Handle, which returns the same field, and throws rather than returning a hash
 			// for a wrapper without a native instance.
 			if( this.Handle == null )
				throw new ObjectDisposedException("Handle");
 
			// Hashing the native address makes every wrapper over the same native instance hash
			// alike, which keeps GetHashCode consistent with Equals.
			return this.Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equality is decided by comparing native addresses. Comparing with a wrapper whose
		/// handle is null throws ObjectDisposedException rather than returning false.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Anything that is not a FitLineTool, null included, is unequal without touching any
			// handle.
			if(!(obj is FitLineTool other))
				return false;

			// The hash comparison rejects most different instances cheaply, and the address
			// comparison settles the rest. For two wrappers over one native address both parts
			// hold, so the result is true.
			return other.GetHashCode() == this.GetHashCode() && other.Handle.Address.Equals(this.Handle.Address);
		}

		public static bool operator==(FitLineTool a, FitLineTool b)
		{
 			// Casting to object avoids calling this operator recursively. Worked cases: both null
 			// gives true; left null and right non-null gives false; left non-null and right null
 			// reaches Equals(null), which returns false through the type test.
 			if( (object) a == null )
				return (object) b == null;
			
			return a.Equals(b);
		}

		public static bool operator!=(FitLineTool a, FitLineTool b)
		{
			// Defined through == so that both operators always agree, including in the null cases.
			return !(a == b);
		}

		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			// Returns the field with no null check, so callers such as GetHashCode test the result
			// themselves.
			get
			{ 
				return _interopHandle;
			}
		}

		/// <summary>
		/// The only state this wrapper holds; every other value lives on the native side and is
		/// fetched anew on each access.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// Holds the native entry points of MivaNix.Geometry.ffi.dll and the event bridges.
		/// Every entry point returns an InstanceData status that callers check with ThrowIfError.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// Takes only an out argument: the new instance comes back there, while the return
			/// value carries the status the constructor checks.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Construct_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			/// <summary>
			/// The enum out parameters are declared with the managed enum types, so the marshaller
			/// reads them at the size of each enum's underlying type.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_CurrentRecordEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_CurrentRecordEnable(System.IntPtr instance, out MivaNix.Geometry.FitLineCurrentRecordConstants _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_LastRunRecordDiagEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out MivaNix.Geometry.FitLineLastRunRecordDiagConstants _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_LastRunRecordEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_LastRunRecordEnable(System.IntPtr instance, out MivaNix.Geometry.FitLineLastRunRecordConstants _OutResult_);
				
			/// <summary>
			/// Object-valued getters all share this shape: an instance pointer in, a descriptor
			/// out, a status returned.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_Result")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_Result(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_RunParams")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_RunParams(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_InputImage")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_InputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			/// <summary>
			/// MarshalAs I1 fixes the bool at one byte, matching the getter and setter pairs that
			/// use it.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_FailOnInvalidDataBinding")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_Inputs")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			/// <summary>
			/// Strings come back as raw pointers, and the Name and ID properties convert them.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_Name")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_Outputs")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_RunStatus")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_Enabled")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_ID")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_Parent")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Get_ChangedEventSuspended")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Get_ChangedEventSuspended(System.IntPtr instance, out int _OutResult_);
				
			/// <summary>
			/// Setters take the instance pointer and the new value and return only a status.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_CurrentRecordEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Geometry.FitLineCurrentRecordConstants newVal);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_LastRunRecordDiagEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Geometry.FitLineLastRunRecordDiagConstants newVal);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_LastRunRecordEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Geometry.FitLineLastRunRecordConstants newVal);
				
			/// <summary>
			/// Object-valued setters take the new value as a plain native pointer produced by
			/// ToHandle in the property.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_RunParams")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_RunParams(System.IntPtr instance, System.IntPtr newVal);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_InputImage")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_FailOnInvalidDataBinding")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
				
			/// <summary>
			/// The string parameter is marshalled as UTF-8, so the Name setter needs no conversion
			/// of its own.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_Name")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_Enabled")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool value);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Set_Parent")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Set_Parent(System.IntPtr instance, System.IntPtr value);
				
			/// <summary>
			/// The Construct entry points take the record as a native pointer and the flags as a
			/// 32-bit int.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ConstructAnnotation_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, System.IntPtr record, int flags);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ConstructContent_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, System.IntPtr record, int flags);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ConstructSubRecords_0_MivaNix_Record_ref__1_int32_t(System.IntPtr instance, System.IntPtr record, int flags);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_CreateCurrentRecord_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_CreateLastRunRecord_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			/// <summary>
			/// Run takes only the instance pointer; all inputs are whatever is already set on the
			/// native instance.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Run_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Run_(System.IntPtr instance);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_GetContainerAsILinkManager_const_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_CheckRunConditionsSelf_const_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_IsCheckRunConditionsDelegateToOwner_const_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ResumeAndRaiseChangedEvent_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_SuspendChangedEvent_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_SuspendChangedEvent_(System.IntPtr instance);
				
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_GetTypeMeta_const_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ToString_")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
		
			/// <summary>
			/// These class-level getters take no instance pointer and read their value through an
			/// out long.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Member_Get_SfLastRunRecordEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Member_Get_SfLastRunRecordDiagEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Member_Get_SfCurrentRecordEnable")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_Member_Get_SfRunParams")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_Member_Get_SfRunParams(out long _OutResult_);
		
			/// <summary>
			/// Each event has a Subscribe taking a callback delegate and a release pointer, and an
			/// Unsubscribe taking only the instance and subscriber id; the id is what links the
			/// two.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ChangedEvent_Subscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ChangedEvent_Subscribe(System.IntPtr instance, long subscriberId, FitLineToolChangedEventCallback callback, System.IntPtr releaseGCHandle);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_ChangedEvent_Unsubscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_ChangedEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_RanEvent_Subscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_RanEvent_Subscribe(System.IntPtr instance, long subscriberId, FitLineToolRanEventCallback callback, System.IntPtr releaseGCHandle);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_RanEvent_Unsubscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_RanEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_RunningEvent_Subscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_RunningEvent_Subscribe(System.IntPtr instance, long subscriberId, FitLineToolRunningEventCallback callback, System.IntPtr releaseGCHandle);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_RunningEvent_Unsubscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_RunningEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_NameChangingEvent_Subscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_NameChangingEvent_Subscribe(System.IntPtr instance, long subscriberId, FitLineToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);
		
			[System.Runtime.InteropServices.DllImport("MivaNix.Geometry.ffi.dll", EntryPoint="MivaNix_Geometry_FitLineTool_NameChangingEvent_Unsubscribe")] public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_FitLineTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, long subscriberId);
		
			/// <summary>
			/// Bridges the native Changed callback. The constructor builds a delegate that converts
			/// the native sender and argument into managed objects and raises them through the base
			/// class, and the overrides hand that delegate to native code.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
			{
				public ChangedEvent() : base()
				{
					// The delegate is kept in a field so it stays reachable for as long as this
					// handler object. A delegate marshalled to native code must not be collected
					// while native code can still call it.
					callback = 
					(sender,
					 arg0) =>
					{	
						// The sender is converted as a plain object, and the argument is wrapped
						// as ChangedEventArgs before Raise dispatches it to managed handlers.
						Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
						Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					// Passes on the release pointer from the base class unchanged. A failing
					// status throws, so a subscription that did not register natively is reported
					// to the caller.
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					ret.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					// Only the subscriber id is needed to detach; the callback stays in the field
					// until this handler object is gone.
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					ret.ThrowIfError();
				}

				FitLineToolChangedEventCallback callback;
			}
			/// <summary>
			/// Same bridge shape as ChangedEvent, for a native callback that carries only a sender.
			/// </summary>
			public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				public RanEvent() : base()
				{
					callback = 
					(sender) =>
					{	
						// The native callback has no argument object, so EventArgs.Empty stands in
						// for one on every raise.
						Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
						System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					// Registers the same delegate instance that the constructor stored, so the
					// reference native code holds stays reachable.
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					ret.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
					ret.ThrowIfError();
				}

				FitLineToolRanEventCallback callback;
			}
			/// <summary>
			/// Identical in shape to RanEvent, but wired to the Running entry points.
			/// </summary>
			public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				public RunningEvent() : base()
				{
					callback = 
					(sender) =>
					{	
						// As with Ran, EventArgs.Empty is supplied because the native side passes
						// only the sender.
						Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
						System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					// Registers the stored delegate for Running and throws if the native side
					// refuses.
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					ret.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
					ret.ThrowIfError();
				}

				FitLineToolRunningEventCallback callback;
			}
			/// <summary>
			/// Bridges the cancellable name-change notification, converting its native argument
			/// into CancelChangingStringEventArgs.
			/// </summary>
			public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
			{
				public NameChangingEvent() : base()
				{
					callback = 
					(sender,
					 arg0) =>
					{	
						// The argument is wrapped before handlers run, so handlers work on a
						// managed wrapper of the native event data.
						Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender),
						Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					// Uses the NameChanging subscribe entry point with the stored delegate and the
					// release pointer passed through.
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					ret.ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					// Detaches by subscriber id, just as the other three bridges do.
					Cognex.Rbbt.Interop.InstanceData ret = MivaNix.Geometry.FitLineTool.InteropSupport.MivaNix_Geometry_FitLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
					ret.ThrowIfError();
				}

				FitLineToolNameChangingEventCallback callback;
			}
			/// <summary>
			/// These signatures must match what the native Subscribe entry points expect, since
			/// each delegate is marshalled to a function pointer. Changed and NameChanging pass a
			/// sender and an argument descriptor.
			/// </summary>
			public delegate void FitLineToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
		
			/// <summary>
			/// Ran and Running callbacks receive only the sender descriptor, which is why their
			/// bridges supply EventArgs.Empty.
			/// </summary>
			public delegate void FitLineToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
		
			public delegate void FitLineToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
		
			public delegate void FitLineToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
		}
	}
}
