/*
 * Wraps a native histogram tool behind the ToolBase API, forwarding every property, method and
 * event through P/Invoke to the native library named in the DllImport attributes. The public
 * constructor has native code build an instance and keeps the returned handle in _interopHandle.
 * Each later member checks that field, turns this into a raw pointer with Conversion.ToHandle and
 * calls the matching import in InteropSupport. ThrowIfError turns a failed status into an
 * exception before any out value is used; object results are wrapped with Conversion.GetObject and
 * string results are read with Conversion.GetString. Events register with EventManager under a
 * fixed subscriber id, and nested handler classes give native code a managed callback that
 * re-raises the event. Equality and hashing follow the native address, not the wrapper reference.
 */
using System;
using System.Runtime.InteropServices;
using MivaNix;
using MivaNix.Implementation;
using MivaNix.Meta;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.ImageProcessing
{
	public  sealed class HistogramTool : MivaNix.Implementation.ToolBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Holds the only link to the native instance. It is private and assigned only in the two
		/// constructors, so it can be null only when the internal constructor was given null. Every
		/// member below checks it first and then throws ObjectDisposedException named "Handle".
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle = null;
		/// <summary>
		/// Exposes the same object as the field, so the null guard on the field also covers Handle.
		/// GetHashCode and Equals read Handle.Address, so they need it non-null.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle { get { return _interopHandle; } }

		/// <summary>
		/// Builds a new native tool. This wrapper owns the handle from the start, with no setup
		/// step left for the caller.
		/// </summary>
		public HistogramTool()
		{
			Cognex.Rbbt.Interop.InstanceData status;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The return value is only a status, and the new instance arrives through the out
			// parameter. That out value means something only when the status reports success.
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Construct_(out _OutResult_);
			// A failed native construction throws here, so new fails as a whole instead of
			// yielding a wrapper around an instance that was never built.
			status.ThrowIfError();
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Wraps an existing native instance without constructing a new one, and nothing checks
		/// handle. Two wrappers built on the same native address compare equal through Equals and
		/// share a hash code.
		/// </summary>
		internal HistogramTool( Cognex.Rbbt.Interop.InteropHandle handle )
		{
			_interopHandle = handle;
		}


		// event ChangedEventHandler Changed
		/// <summary>
		///    Changed event.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed
		{
			// Adds value under subscriber id 0 on this handle. The second type argument names the
			// nested ChangedEvent class, whose callback native code calls to reach the managed
			// handlers.
			add
			{
				 // The same guard appears in every accessor and member. A wrapper holding a null
				 // handle fails here with ObjectDisposedException before reaching EventManager.
				 if (System.Object.ReferenceEquals( _interopHandle, null ))
				 {
				    throw new System.ObjectDisposedException( "Handle" );
				 }
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, HistogramTool.InteropSupport.ChangedEvent>( Handle, 0L, value );
			}
			// Removal passes the same id 0 that add used, together with the delegate being
			// removed. Ids 0 to 3 are what tell this handle's four events apart in both calls.
			remove
			{
				if (System.Object.ReferenceEquals( _interopHandle, null ))
				{
				   throw new System.ObjectDisposedException( "Handle" );
				}
				EventManager.Unsubscribe<ChangedEventArgs>( Handle, 0L, value );
			}
		}

		// event EventHandler Ran
		/// <summary>
		///    Ran event.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Ran
		{
			// Ran uses id 1 and the RanEvent handler. Its native callback carries only the sender,
			// so handlers always receive EventArgs.Empty.
			add
			{
				 if (System.Object.ReferenceEquals( _interopHandle, null ))
				 {
				    throw new System.ObjectDisposedException( "Handle" );
				 }
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, HistogramTool.InteropSupport.RanEvent>( Handle, 1L, value );
			}
			// Uses id 1 to match the add accessor above. Pairing it with another event's id would
			// remove from the wrong event.
			remove
			{
				if (System.Object.ReferenceEquals( _interopHandle, null ))
				{
				   throw new System.ObjectDisposedException( "Handle" );
				}
				EventManager.Unsubscribe<System.EventArgs>( Handle, 1L, value );
			}
		}

		// event EventHandler Running
		/// <summary>
		///    Running event.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Running
		{
			// Running uses id 2 and mirrors Ran: its callback carries only the sender, and
			// handlers get EventArgs.Empty.
			add
			{
				 if (System.Object.ReferenceEquals( _interopHandle, null ))
				 {
				    throw new System.ObjectDisposedException( "Handle" );
				 }
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, HistogramTool.InteropSupport.RunningEvent>( Handle, 2L, value );
			}
			// Uses id 2 to match the add accessor of Running.
			remove
			{
				if (System.Object.ReferenceEquals( _interopHandle, null ))
				{
				   throw new System.ObjectDisposedException( "Handle" );
				}
				EventManager.Unsubscribe<System.EventArgs>( Handle, 2L, value );
			}
		}

		// event CognexChangingEventHandler<String> NameChanging
		/// <summary>
		///    NameChanging event.
		/// </summary>
		public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			// NameChanging uses id 3. Its callback passes an argument object, which is converted
			// to CancelChangingStringEventArgs before handlers see it.
			add
			{
				 if (System.Object.ReferenceEquals( _interopHandle, null ))
				 {
				    throw new System.ObjectDisposedException( "Handle" );
				 }
				Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, HistogramTool.InteropSupport.NameChangingEvent>( Handle, 3L, value );
			}
			// Uses id 3 to match the add accessor of NameChanging.
			remove
			{
				if (System.Object.ReferenceEquals( _interopHandle, null ))
				{
				   throw new System.ObjectDisposedException( "Handle" );
				}
				EventManager.Unsubscribe<CancelChangingStringEventArgs>( Handle, 3L, value );
			}
		}

		/// <summary>
		/// Each Sf value is one bit, from 1&lt;&lt;7 (128) up to 1&lt;&lt;13 (8192), so the values
		/// never overlap when OR-ed. For example, SfInputImage | SfRegion is 1024 + 8192 = 9216,
		/// and masking 9216 with SfRegion gives 8192 back.
		/// </summary>
		public const System.Int64 SfLastRunRecordEnable = 128;
		public const System.Int64 SfLastRunRecordDiagEnable = 256;
		public const System.Int64 SfCurrentRecordEnable = 512;
		public const System.Int64 SfInputImage = 1024;
		public const System.Int64 SfResult = 2048;
		public const System.Int64 SfRunParams = 4096;
		/// <summary>
		/// SfRegion, 1&lt;&lt;13, is the highest bit in this set. No constant here uses bits 0 to
		/// 6, the values 1 to 64.
		/// </summary>
		public const System.Int64 SfRegion = 8192;

		/// <summary>
		///    Determines which current run parameters are recorded by VRecord.
		/// </summary>
		public MivaNix.ImageProcessing.HistogramCurrentRecordConstants CurrentRecordEnable
		{
			// The enum comes straight back through the out parameter as its underlying integral
			// value. Unlike the object-valued properties, it needs no conversion helper.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				MivaNix.ImageProcessing.HistogramCurrentRecordConstants _OutResult_;
				// Conversion.ToHandle(this) gives the raw pointer the import takes as instance.
				// This pattern of a status return plus an out value repeats in every getter below.
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				// Runs before the return, so a failed native call never hands back the default
				// enum value left in _OutResult_.
				status.ThrowIfError();
				return _OutResult_;
			}
			// The setter keeps no managed copy, so each later get asks native code again for the
			// current value.
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_CurrentRecordEnable( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), value).ThrowIfError();
			}
		}

		public MivaNix.IImage InputImage
		{
			// Native code returns instance data rather than a pointer.
			// Conversion.GetObject<IImage> turns it into a managed object typed as the interface.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>( _OutResult_ );
			}
			// Only the raw handle from Conversion.ToHandle(value) crosses the boundary. This
			// wrapper does not store the managed image object itself.
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_InputImage( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), Cognex.Rbbt.Interop.Conversion.ToHandle( value )).ThrowIfError();
			}
		}

		/// <summary>
		///    Determines which last run diagnostic parameters are recorded by VRecord.
		/// </summary>
		public MivaNix.ImageProcessing.HistogramLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			// Follows the same enum pattern as CurrentRecordEnable, using the diagnostic constants
			// type.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				MivaNix.ImageProcessing.HistogramLastRunRecordDiagConstants _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_LastRunRecordDiagEnable( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), value).ThrowIfError();
			}
		}

		/// <summary>
		///    Determines which last run parameters are recorded by VRecord.
		/// </summary>
		public MivaNix.ImageProcessing.HistogramLastRunRecordConstants LastRunRecordEnable
		{
			// Follows the same enum pattern, using the non-diagnostic last-run constants. It is a
			// separate native value from LastRunRecordDiagEnable.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				MivaNix.ImageProcessing.HistogramLastRunRecordConstants _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_LastRunRecordEnable( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Specifies the MivaNix.IRegion inside which the tool runs.
		/// </summary>
		public MivaNix.IRegion Region
		{
			// Object-valued like InputImage: the region comes back as instance data and is wrapped
			// as IRegion.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Region(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRegion>( _OutResult_ );
			}
			// Sends only the raw handle of value to native code, as the InputImage setter does.
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_Region( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), Cognex.Rbbt.Interop.Conversion.ToHandle( value )).ThrowIfError();
			}
		}

		/// <summary>
		///    Gets histogram results.
		/// </summary>
		public MivaNix.ImageProcessing.HistogramResult Result
		{
			// Read-only, with no setter. Each read calls native code again, and this wrapper holds
			// no copy of the result between reads.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Result(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.HistogramResult>( _OutResult_ );
			}
		}

		/// <summary>
		/// The run parameters come back as instance data and are wrapped as the Histogram type.
		/// </summary>
		public MivaNix.ImageProcessing.Histogram RunParams
		{
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_RunParams(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.Histogram>( _OutResult_ );
			}
			// Replaces the native run parameters by passing the raw handle of value.
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_RunParams( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), Cognex.Rbbt.Interop.Conversion.ToHandle( value )).ThrowIfError();
			}
		}

		/// <inheritdoc />
		public override System.Boolean FailOnInvalidDataBinding
		{
			// The import declares the out bool as UnmanagedType.I1, so it is read as one byte.
			// Without that attribute, default bool marshalling would use a four-byte value.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				System.Boolean _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return _OutResult_;
			}
			// The import also marshals the input bool as a single byte through UnmanagedType.I1.
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_FailOnInvalidDataBinding( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), value).ThrowIfError();
			}
		}

		/// <inheritdoc />
		/// <remarks>
		///    
		///       <para>Valid Tool inputs that a user can select will be:</para>
		///       <para>MivaNix.ImageProcessing.HistogramTool.InputImage</para>
		///       <para>MivaNix.ImageProcessing.HistogramTool.Region</para>
		///    
		/// </remarks>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			// Read-only. The collection comes back as instance data and is wrapped as
			// ToolPinTrackingCollection.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>( _OutResult_ );
			}
		}

		/// <inheritdoc />
		public override System.String Name
		{
			// The name arrives as a pointer to native string data, which Conversion.GetString
			// reads into a managed string.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				IntPtr _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString( _OutResult_);
			}
			// The Set_Name import marshals value with UnmanagedType.LPUTF8Str, so the name reaches
			// native code as UTF-8.
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_Name( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), value).ThrowIfError();
			}
		}

		/// <inheritdoc />
		/// <remarks>
		///    
		///       <para>Valid Tool outputs that a user can select will be:</para>
		///       <para>MivaNix.ImageProcessing.HistogramTool.Result</para>
		///       <para>MivaNix.ImageProcessing.HistogramTool.UsedRegion</para>
		///    
		/// </remarks>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			// Read-only. It is wrapped the same way as Inputs, through Conversion.GetObject.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>( _OutResult_ );
			}
		}

		/// <inheritdoc />
		public override MivaNix.IRunStatus RunStatus
		{
			// Read-only. Each read fetches the status object from native code and wraps it as
			// IRunStatus.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>( _OutResult_ );
			}
		}

		/// <inheritdoc />
		public override System.Boolean Enabled
		{
			// Both directions use the one-byte I1 bool marshalling declared on the imports.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				System.Boolean _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_Enabled( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), value).ThrowIfError();
			}
		}

		/// <inheritdoc />
		public override System.String ID
		{
			// Read-only string, read through Conversion.GetString like Name.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				IntPtr _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString( _OutResult_);
			}
		}

		/// <inheritdoc />
		public override Cognex.Rbbt.IObject Parent
		{
			// The parent is wrapped as the general IObject interface, so callers must cast to
			// reach a specific type.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>( _OutResult_ );
			}
			// Sets the parent by its raw handle through Conversion.ToHandle(value).
			set
			{
				if( object.ReferenceEquals( _interopHandle, null ) )
				{
					throw new System.ObjectDisposedException( "Handle" );
				}
				InteropSupport.MivaNix_ImageProcessing_HistogramTool_Set_Parent( Cognex.Rbbt.Interop.Conversion.ToHandle( this ), Cognex.Rbbt.Interop.Conversion.ToHandle( value )).ThrowIfError();
			}
		}

		/// <inheritdoc />
		public override System.Int32 ChangedEventSuspended
		{
			// Read-only. The value comes from native code through an out Int32, and this wrapper
			// keeps no counter of its own.
			get
			{
			    if( object.ReferenceEquals( _interopHandle, null ) )
			    {
			          throw new System.ObjectDisposedException( "Handle" );
			    }
				Cognex.Rbbt.Interop.InstanceData status;
				System.Int32 _OutResult_;
				status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
				status.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <inheritdoc />
		public override MivaNix.Record CreateCurrentRecord()
		{
			// The native side builds the record, and it returns as instance data wrapped as
			// Record.
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
			status.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>( _OutResult_ );
		}

		/// <inheritdoc />
		public override MivaNix.Record CreateLastRunRecord()
		{
			// Works like CreateCurrentRecord but calls the last-run import.
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
			status.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>( _OutResult_ );
		}

		/// <inheritdoc />
		public override void Run()
		{
			// Forwards synchronously and returns once the native call returns. A failure status is
			// thrown from this method. RunStatus is a separate getter that this method does not
			// read.
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ));
			status.ThrowIfError();
			return ;
		}

		/// <summary>
		/// copyMode goes to native code as its enum value. The copy returns typed as ITool, so a
		/// caller who needs HistogramTool members must cast.
		/// </summary>
		public override MivaNix.ITool CopyBase( MivaNix.ToolCopyModeConstants copyMode )
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), copyMode, out _OutResult_);
			status.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>( _OutResult_ );
		}

		/// <summary>
		/// The import is const on the native side, and the result is wrapped as ILinkManager.
		/// </summary>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
			status.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>( _OutResult_ );
		}

		/// <summary>
		/// Has no return value, so an unmet condition can reach the caller only as the exception
		/// from ThrowIfError.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ));
			status.ThrowIfError();
			return ;
		}

		/// <summary>
		/// The out bool uses I1 marshalling, as the other bool imports do.
		/// </summary>
		public override System.Boolean IsCheckRunConditionsDelegateToOwner()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			System.Boolean _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
			status.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Only forwards to native code. The wrapper keeps no record of earlier SuspendChangedEvent
		/// calls; ChangedEventSuspended reads the native value.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ));
			status.ThrowIfError();
			return ;
		}

		/// <summary>
		/// Only forwards to native code, with no managed state. Pairing it with
		/// ResumeAndRaiseChangedEvent is left to the caller.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ));
			status.ThrowIfError();
			return ;
		}

		/// <summary>
		/// The type metadata comes from native code and is wrapped as TypeMeta.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
			status.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>( _OutResult_ );
		}

		/// <summary>
		/// Returns the native string instead of the type name, so it also throws
		/// ObjectDisposedException when the handle is null.
		/// </summary>
		public override String ToString()
		{
			if( object.ReferenceEquals( _interopHandle, null ) )
			{
				throw new System.ObjectDisposedException( "Handle" );
			}
			Cognex.Rbbt.Interop.InstanceData status;
			IntPtr _OutResult_;
			status = InteropSupport.MivaNix_ImageProcessing_HistogramTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle( this ), out _OutResult_);
			status.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString( _OutResult_);
		}

		/// <summary>
		/// Holds the P/Invoke declarations. Every import returns InstanceData as its status and
		/// passes results through out parameters; instance imports take the raw pointer as their
		/// first argument.
		/// </summary>
		class InteropSupport
		{
			#region pinvoke
			/// <summary>
			/// Takes no instance pointer, since no native instance exists before this call.
			/// </summary>
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_CurrentRecordEnable( System.IntPtr instance, out MivaNix.ImageProcessing.HistogramCurrentRecordConstants _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_InputImage( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_LastRunRecordDiagEnable( System.IntPtr instance, out MivaNix.ImageProcessing.HistogramLastRunRecordDiagConstants _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_LastRunRecordEnable( System.IntPtr instance, out MivaNix.ImageProcessing.HistogramLastRunRecordConstants _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Region( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Result( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_RunParams( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			/// <summary>
			/// The I1 attribute matches a one-byte native bool. The other bool imports below use
			/// the same attribute.
			/// </summary>
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_FailOnInvalidDataBinding( System.IntPtr instance, [MarshalAs( UnmanagedType.I1 )] out bool _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Inputs( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Name( System.IntPtr instance, out System.IntPtr _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Outputs( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_RunStatus( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Enabled( System.IntPtr instance, [MarshalAs( UnmanagedType.I1 )] out bool _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_ID( System.IntPtr instance, out System.IntPtr _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_Parent( System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Get_ChangedEventSuspended( System.IntPtr instance, out System.Int32 _OutResult_ );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_CurrentRecordEnable( System.IntPtr instance, MivaNix.ImageProcessing.HistogramCurrentRecordConstants newVal );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_InputImage( System.IntPtr instance, System.IntPtr newVal );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_LastRunRecordDiagEnable( System.IntPtr instance, MivaNix.ImageProcessing.HistogramLastRunRecordDiagConstants newVal );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_LastRunRecordEnable( System.IntPtr instance, MivaNix.ImageProcessing.HistogramLastRunRecordConstants newVal );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_Region( System.IntPtr instance, System.IntPtr newVal );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_RunParams( System.IntPtr instance, System.IntPtr newVal );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_FailOnInvalidDataBinding( System.IntPtr instance, [MarshalAs( UnmanagedType.I1 )] System.Boolean value );
			/// <summary>
			/// LPUTF8Str makes the runtime convert the managed string to a UTF-8 buffer for the
			/// length of the call.
			/// </summary>
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_Name( System.IntPtr instance, [MarshalAs( UnmanagedType.LPUTF8Str )] System.String value );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_Enabled( System.IntPtr instance, [MarshalAs( UnmanagedType.I1 )] System.Boolean value );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Set_Parent( System.IntPtr instance, System.IntPtr value );
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Run_(System.IntPtr instance);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_CheckRunConditionsSelf_const_(System.IntPtr instance);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [MarshalAs( UnmanagedType.I1 )] out System.Boolean _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_SuspendChangedEvent_(System.IntPtr instance);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
			/// <summary>
			/// These static imports take no instance and report each Sf value through an out long.
			/// </summary>
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfLastRunRecordEnable( out long _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfLastRunRecordDiagEnable( out long _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfCurrentRecordEnable( out long _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfInputImage( out long _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfResult( out long _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfRunParams( out long _OutResult_);
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_Member_Get_SfRegion( out long _OutResult_);
			/// <summary>
			/// Has the shape native code calls for Changed: the sender plus one argument, both as
			/// instance data.
			/// </summary>
			public delegate void HistogramToolChangedEventCallback( Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0 );

			/// <summary>
			/// The handler base class supplies releaseGCHandle as an IntPtr, which is passed
			/// unchanged alongside the callback delegate.
			/// </summary>
			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_ChangedEvent_Subscribe( IntPtr instance,
			                                     System.Int64 subscriberId,
			                                     HistogramTool.InteropSupport.HistogramToolChangedEventCallback callback,
			                                     System.IntPtr releaseGCHandle );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_ChangedEvent_Unsubscribe( IntPtr instance,
			                                     System.Int64 subscriberId );

			/// <summary>
			/// Bridges the native Changed callback to managed handlers. EventManager picks this
			/// class through the type argument in the add accessor.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable while the handler object
				/// lives. A delegate passed to native code can be collected once nothing managed
				/// refers to it.
				/// </summary>
				private HistogramToolChangedEventCallback callback;
				public ChangedEvent()
				{
					// Converts the sender to object and the argument to ChangedEventArgs before
					// Raise, so handlers never see raw instance data.
					callback = ( Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0 ) =>
					{
						Raise( Cognex.Rbbt.Interop.Conversion.GetObject<object>( sender ), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>( arg0 ) );
					};
				}

				/// <summary>
				/// Hands the stored callback, not a new lambda, to native code, so the delegate it
				/// holds is the one the field keeps alive.
				/// </summary>
				protected override void Subscribe( IntPtr eventSource, System.Int64 subscriberId, IntPtr releaseGCHandleFP )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_ChangedEvent_Subscribe( eventSource, subscriberId, callback, releaseGCHandleFP ).ThrowIfError();
				}

				/// <summary>
				/// Removes the native subscription for subscriberId on eventOwner. A failure status
				/// throws here.
				/// </summary>
				protected override void Unsubscribe( IntPtr eventOwner, System.Int64 subscriberId )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_ChangedEvent_Unsubscribe( eventOwner, subscriberId ).ThrowIfError();
				}
			}
			/// <summary>
			/// The Ran callback carries only the sender, with no argument object.
			/// </summary>
			public delegate void HistogramToolRanEventCallback( Cognex.Rbbt.Interop.InstanceData sender );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_RanEvent_Subscribe( IntPtr instance,
			                                     System.Int64 subscriberId,
			                                     HistogramTool.InteropSupport.HistogramToolRanEventCallback callback,
			                                     System.IntPtr releaseGCHandle );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_RanEvent_Unsubscribe( IntPtr instance,
			                                     System.Int64 subscriberId );

			/// <summary>
			/// Same bridge as ChangedEvent for Ran, except that handlers receive EventArgs.Empty.
			/// </summary>
			public class RanEvent : InteropEventHandler<System.EventArgs>
			{
				/// <summary>
				/// Kept in a field for the same reason as ChangedEvent's callback: to keep the
				/// delegate reachable.
				/// </summary>
				private HistogramToolRanEventCallback callback;
				public RanEvent()
				{
					// The only conversion is for sender, since the event has no native argument.
					callback = ( Cognex.Rbbt.Interop.InstanceData sender ) =>
					{
						Raise( Cognex.Rbbt.Interop.Conversion.GetObject<object>( sender ), System.EventArgs.Empty );
					};
				}

				/// <summary>
				/// Passes the stored delegate and the base-supplied release pointer to the Ran
				/// subscribe import.
				/// </summary>
				protected override void Subscribe( IntPtr eventSource, System.Int64 subscriberId, IntPtr releaseGCHandleFP )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_RanEvent_Subscribe( eventSource, subscriberId, callback, releaseGCHandleFP ).ThrowIfError();
				}

				/// <summary>
				/// Cancels the Ran subscription for subscriberId, throwing on a failure status.
				/// </summary>
				protected override void Unsubscribe( IntPtr eventOwner, System.Int64 subscriberId )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_RanEvent_Unsubscribe( eventOwner, subscriberId ).ThrowIfError();
				}
			}
			/// <summary>
			/// The Running callback also carries only the sender.
			/// </summary>
			public delegate void HistogramToolRunningEventCallback( Cognex.Rbbt.Interop.InstanceData sender );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_RunningEvent_Subscribe( IntPtr instance,
			                                     System.Int64 subscriberId,
			                                     HistogramTool.InteropSupport.HistogramToolRunningEventCallback callback,
			                                     System.IntPtr releaseGCHandle );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_RunningEvent_Unsubscribe( IntPtr instance,
			                                     System.Int64 subscriberId );

			/// <summary>
			/// Same bridge for Running, again with EventArgs.Empty as the arguments.
			/// </summary>
			public class RunningEvent : InteropEventHandler<System.EventArgs>
			{
				private HistogramToolRunningEventCallback callback;
				public RunningEvent()
				{
					callback = ( Cognex.Rbbt.Interop.InstanceData sender ) =>
					{
						Raise( Cognex.Rbbt.Interop.Conversion.GetObject<object>( sender ), System.EventArgs.Empty );
					};
				}

				/// <summary>
				/// Passes the stored delegate to the Running subscribe import.
				/// </summary>
				protected override void Subscribe( IntPtr eventSource, System.Int64 subscriberId, IntPtr releaseGCHandleFP )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_RunningEvent_Subscribe( eventSource, subscriberId, callback, releaseGCHandleFP ).ThrowIfError();
				}

				/// <summary>
				/// Cancels the Running subscription for subscriberId, throwing on a failure status.
				/// </summary>
				protected override void Unsubscribe( IntPtr eventOwner, System.Int64 subscriberId )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_RunningEvent_Unsubscribe( eventOwner, subscriberId ).ThrowIfError();
				}
			}
			/// <summary>
			/// The NameChanging callback carries the sender plus an argument object marked [Out].
			/// </summary>
			public delegate void HistogramToolNameChangingEventCallback( Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0 );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_NameChangingEvent_Subscribe( IntPtr instance,
			                                     System.Int64 subscriberId,
			                                     HistogramTool.InteropSupport.HistogramToolNameChangingEventCallback callback,
			                                     System.IntPtr releaseGCHandle );

			[DllImport( "MivaNix.ImageProcessing.ffi.dll" )]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_HistogramTool_NameChangingEvent_Unsubscribe( IntPtr instance,
			                                     System.Int64 subscriberId );

			/// <summary>
			/// Bridges NameChanging, converting its argument to CancelChangingStringEventArgs.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
			{
				private HistogramToolNameChangingEventCallback callback;
				public NameChangingEvent()
				{
					// The argument is wrapped through Conversion.GetObject before Raise, the same
					// as in ChangedEvent.
					callback = ( Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0 ) =>
					{
						Raise( Cognex.Rbbt.Interop.Conversion.GetObject<object>( sender ), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>( arg0 ) );
					};
				}

				/// <summary>
				/// Passes the stored delegate to the NameChanging subscribe import.
				/// </summary>
				protected override void Subscribe( IntPtr eventSource, System.Int64 subscriberId, IntPtr releaseGCHandleFP )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_NameChangingEvent_Subscribe( eventSource, subscriberId, callback, releaseGCHandleFP ).ThrowIfError();
				}

				/// <summary>
				/// Cancels the NameChanging subscription for subscriberId, throwing on a failure
				/// status.
				/// </summary>
				protected override void Unsubscribe( IntPtr eventOwner, System.Int64 subscriberId )
				{
					HistogramTool.InteropSupport.MivaNix_ImageProcessing_HistogramTool_NameChangingEvent_Unsubscribe( eventOwner, subscriberId ).ThrowIfError();
				}
			}
			#endregion
			#pragma warning disable 169
		}
		#pragma warning restore 169

		/// <summary>
		/// Traced cases: two nulls give true; a null on the left with a wrapper on the right gives
		/// false. A wrapper on the left with null on the right goes to Equals, which returns false
		/// at its type test before any handle is read.
		/// </summary>
		public static bool operator == (HistogramTool a, HistogramTool b) 
		    { 
		        if(System.Object.ReferenceEquals(a, null)) { 
		            return System.Object.ReferenceEquals(b, null); 
		        } 
		        return a.Equals(b); 
		    } 

		    /// <summary>
		    /// Defined as the negation of ==, so it follows the same null cases.
		    /// </summary>
		    public static bool operator != (HistogramTool a, HistogramTool b) 
		    { 
		        return !(a == b); 
		    } 

		    /// <summary>
		    /// Hashes the native address, so two wrappers over one native instance get the same
		    /// hash code, and the tool can be used as a dictionary key by native identity.
		    /// </summary>
		    public override int GetHashCode() 
		    { 
		        if(System.Object.ReferenceEquals(Handle, null)) {
		           	throw new System.ObjectDisposedException( "Handle" );
		        } 
		        return Handle.Address.GetHashCode(); 
		    } 

		    /// <summary>
		    /// Equality is decided by comparing the GetHashCode values and addresses of both sides.
		    /// Because of this, a wrapper without a handle on either side throws
		    /// ObjectDisposedException rather than returning false.
		    /// </summary>
		    public override bool Equals(object obj) 
		    { 
		        if(!(obj is HistogramTool other)) { 
		            return false; 
		        } 
		        // Comparing hash codes first rejects most different instances quickly. The address
		        // comparison then settles the rare case where two addresses share a hash code.
		        return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address)); 
		    } 
	}
}
