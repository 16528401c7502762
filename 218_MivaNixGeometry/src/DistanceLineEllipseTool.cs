/*
 * Exposes one native geometry tool as a managed object whose inputs are a line, an ellipse and an
 * image, and whose outputs include a distance and X and Y values for the line and the ellipse.
 * Each property, method and event forwards through the P/Invoke declarations in the nested
 * InteropSupport class, passing this object's native pointer. Every call first checks that the
 * wrapper holds a handle. The native function then returns an InstanceData status, and
 * ThrowIfError turns a failure into an exception before any out value is read. Native events reach
 * managed subscribers through small handler classes that own the callback delegates. Equality and
 * hashing follow the native address, so separate wrappers over one native object compare equal.
 */
using System;
using System.Runtime.InteropServices;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Geometry
{
	/// <summary>
	/// Sealed wrapper whose only managed state is the interop handle. Every value, record and event
	/// subscription lives on the native object, so two wrappers over the same native tool see the
	/// same data and the same changes.
	/// </summary>
	public sealed class DistanceLineEllipseTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject
	{
		/// <summary>
		/// Private and assigned only in the two constructors, so it can be null only when the
		/// internal constructor was given null. Every member tests it first and throws
		/// ObjectDisposedException("Handle") instead of passing a null pointer across the native
		/// boundary.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
	    /// <summary>
	    /// Each of these ten constants is a single bit, doubling from 256 up to 131072, so any set
	    /// of them can be OR-ed into one long and tested again with AND without overlap. For
	    /// example, SfLine | SfDistance is 2048 + 131072 = 133120, and 133120 &amp; SfEllipse is 0
	    /// because the 4096 bit is not set.
	    /// </summary>
	    public const long SfLastRunRecordEnable = 256L;
	    public const long SfLastRunRecordDiagEnable = 512L;
	    public const long SfCurrentRecordEnable = 1024L;
	    public const long SfLine = 2048L;
	    public const long SfEllipse = 4096L;
	    public const long SfEllipseX = 8192L;
	    public const long SfEllipseY = 16384L;
	    public const long SfLineX = 32768L;
	    public const long SfLineY = 65536L;
	    public const long SfDistance = 131072L;
	
		/// <summary>
		/// Returns the concrete handle through the IInteropHandle interface. GetHashCode and Equals
		/// read its Address directly, while the other members hand `this` to Conversion.ToHandle to
		/// get the pointer the externs expect.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
          get { return _interopHandle; }
        }
        
        /// <summary>
        /// Creates a fresh native tool and binds this wrapper to it. Unlike the internal
        /// constructor, this one always makes a native call.
        /// </summary>
        public DistanceLineEllipseTool()
        {
			Cognex.Rbbt.Interop.InstanceData _E;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
	
			// The native constructor takes no instance pointer; it reports success or failure in
			// the return value and delivers the new object's data through the out parameter.
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Construct_(out _OutResult_);
			// Checking before wrapping means a failed native construction throws out of the
			// constructor with _interopHandle never assigned, so no wrapper over an invalid object
			// is handed to the caller.
			_E.ThrowIfError();
		
			// From here on, every member reaches the native object through this handle.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
        }
		
        /// <summary>
        /// Adopts a handle that already refers to a native tool, with no native call. If the handle
        /// is null, every member afterwards throws ObjectDisposedException, because nothing else in
        /// the class assigns the field.
        /// </summary>
        internal DistanceLineEllipseTool(Cognex.Rbbt.Interop.InteropHandle handle)
        {
          _interopHandle = handle;
        }
	    
		/// <summary>
		/// Custom add and remove accessors register handlers with the native object through
		/// EventManager instead of keeping a managed delegate field. The id 0L identifies this
		/// event, and add and remove must pass the same id or the removal will not match the
		/// subscription.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed
		{
			add
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				// The second type argument names the handler class whose Subscribe makes the
				// native subscription call for this event. The other events each pass their own
				// handler class and a different id.
				Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, DistanceLineEllipseTool.InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
            remove
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				// Unsubscribing needs only the event-args type, the handle and the id; no handler
				// class is given, unlike Subscribe.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
            }
		}
	    
		/// <summary>
		/// Uses id 1L and the RanEvent handler. The native callback carries only the sender, so
		/// subscribers receive EventArgs.Empty.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Ran
		{
			add
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, DistanceLineEllipseTool.InteropSupport.RanEvent>(Handle, 1L, value);
			}
            remove
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
            }
		}
	    
		/// <summary>
		/// Uses id 2L and the RunningEvent handler, following the same accessor pattern as Ran.
		/// Subscribers receive EventArgs.Empty, because the native callback supplies no argument
		/// object.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Running
		{
			add
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, DistanceLineEllipseTool.InteropSupport.RunningEvent>(Handle, 2L, value);
			}
            remove
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
            }
		}
	    
		/// <summary>
		/// Uses id 3L. Subscribers receive CancelChangingStringEventArgs that NameChangingEvent
		/// converts from the native callback's second argument.
		/// </summary>
		public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			add
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, DistanceLineEllipseTool.InteropSupport.NameChangingEvent>(Handle, 3L, value);
			}
            remove
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
			
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
            }
		}
		
		/// <summary>
		/// The enum value crosses the boundary by value as its underlying integer in both
		/// directions. The wrapper does no range check, so any value the enum type can hold is
		/// passed to the native setter.
		/// </summary>
		public DistanceLineEllipseCurrentRecordConstants CurrentRecordEnable
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				DistanceLineEllipseCurrentRecordConstants _OutResult_;

				// Conversion.ToHandle(this) produces the IntPtr the extern takes as `instance`.
				// The out value is read only after ThrowIfError has passed.
				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				// The setter chains ThrowIfError directly onto the call because there is no result
				// to return. A value rejected by the native side surfaces as an exception, and the
				// wrapper keeps no copy of it.
				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only; the value comes from the native tool each time it is read, and nothing is
		/// cached on the managed side.
		/// </summary>
		public double Distance
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				double _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Distance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
 		}
 		
		/// <summary>
		/// Same get and set pattern as CurrentRecordEnable, using its own enum type for the
		/// diagnostic flags.
		/// </summary>
		public DistanceLineEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				DistanceLineEllipseLastRunRecordDiagConstants _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Same get and set pattern as CurrentRecordEnable, with the LastRunRecord enum type.
		/// </summary>
		public DistanceLineEllipseLastRunRecordConstants LastRunRecordEnable
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				DistanceLineEllipseLastRunRecordConstants _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Object-valued property: the getter receives InstanceData for the native ellipse and
		/// wraps it, and the setter passes the native pointer of the given ellipse wrapper.
		/// </summary>
		public MivaNix.Ellipse Ellipse
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Ellipse(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				// GetObject<T> turns the returned InstanceData into a managed wrapper typed as T,
				// so the caller receives an Ellipse rather than a raw pointer.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Ellipse>(_OutResult_);
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				// Both the tool and the new value are converted with Conversion.ToHandle, so the
				// native setter receives two IntPtrs.
				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_Ellipse(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only double produced by the native tool; no setter exists on either side of the
		/// boundary.
		/// </summary>
		public double EllipseX
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				double _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_EllipseX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
 		}
 		
		/// <summary>
		/// Read-only companion to EllipseX, fetched through its own native getter.
		/// </summary>
		public double EllipseY
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				double _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_EllipseY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
 		}
 		
		/// <summary>
		/// Same object-valued pattern as Ellipse: the getter wraps the native line, and the setter
		/// sends the line's native pointer.
		/// </summary>
		public MivaNix.Line Line
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Line>(_OutResult_);
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_Line(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only double from the native tool, paired with LineY.
		/// </summary>
		public double LineX
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				double _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_LineX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
 		}
 		
		/// <summary>
		/// Read-only companion to LineX.
		/// </summary>
		public double LineY
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				double _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_LineY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
 		}

		/// <summary>
		/// Typed as the IImage interface, so the setter takes any image wrapper that
		/// Conversion.ToHandle can reduce to a native pointer.
		/// </summary>
		public override IImage InputImage
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return global::Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_OutResult_);
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// The bool crosses the boundary as a single byte in both directions, matching the
		/// MarshalAs(UnmanagedType.I1) declarations in InteropSupport.
		/// </summary>
		public override bool FailOnInvalidDataBinding
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				bool _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only. Each read returns a collection wrapper freshly converted from the native
		/// result.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
 		}
 		
		/// <summary>
		/// Strings cross as UTF-8. The getter receives a native pointer that Conversion.GetString
		/// turns into a managed string, and the setter lets the marshaler encode the value.
		/// </summary>
		public override string Name
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				IntPtr  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				// Conversion.GetString builds the managed string from the pointer returned by the
				// native getter.
				return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);

            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				// The extern's LPUTF8Str marshaling converts the managed string to a UTF-8 buffer
				// for the duration of the call.
				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only collection, wrapped the same way as Inputs.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
            }
 		}
 		
		/// <summary>
		/// Read-only. The native run status is wrapped as IRunStatus on each read.
		/// </summary>
		public override MivaNix.IRunStatus RunStatus
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
            }
 		}
 		
		/// <summary>
		/// One-byte bool in both directions, like FailOnInvalidDataBinding.
		/// </summary>
		public override bool Enabled
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				bool _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only string, converted through Conversion.GetString like Name.
		/// </summary>
		public override string ID
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				IntPtr  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
 		}
 		
		/// <summary>
		/// Typed as IObject, so any wrapper convertible by ToHandle can be set as the parent. The
		/// getter wraps whatever object the native side reports.
		/// </summary>
		public override Cognex.Rbbt.IObject Parent
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				Cognex.Rbbt.Interop.InstanceData  _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return global::Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set
            {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value)).ThrowIfError();
            }
 		}
 		
		/// <summary>
		/// Read-only int reported by the native object. It pairs with SuspendChangedEvent and
		/// ResumeAndRaiseChangedEvent, which change that state on the native side.
		/// </summary>
		public override int ChangedEventSuspended
 		{
		    get
		    {
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData _E;
				int _OutResult_;

				_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
				_E.ThrowIfError();

				return _OutResult_;
            }
 		}
 		
		/// <summary>
		/// The native side builds the record, and the result is wrapped as Record; the record's
		/// contents are decided entirely by the native tool.
		/// </summary>
		public override MivaNix.Record CreateCurrentRecord()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_E.ThrowIfError();

			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}
		
		/// <summary>
		/// Same shape as CreateCurrentRecord, calling the last-run entry point instead.
		/// </summary>
		public override MivaNix.Record CreateLastRunRecord()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_E.ThrowIfError();

			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}
		
		/// <summary>
		/// Returns nothing: a failed run surfaces only as an exception from ThrowIfError. Outputs
		/// are read back afterwards through Distance, LineX, LineY, EllipseX, EllipseY and the
		/// record methods.
		/// </summary>
		public override void Run()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// copyMode is passed by value, and the result is a new ITool wrapper; what gets copied is
		/// decided by the native side according to that mode.
		/// </summary>
		public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out _OutResult_);
			_E.ThrowIfError();

			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_OutResult_);
		}
		
		/// <summary>
		/// Wraps the native container as ILinkManager; the entry point's const_ suffix marks a
		/// read-only native call.
		/// </summary>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_E.ThrowIfError();

			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
		}
		
		/// <summary>
		/// A void check: when run conditions are not met, the only signal is the exception raised
		/// by ThrowIfError.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// Returns the native flag, marshaled as a one-byte bool, after the error check.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			bool _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_E.ThrowIfError();

			return _OutResult_;
		}
		
		/// <summary>
		/// The counterpart of SuspendChangedEvent; call it after a batch of changes made while
		/// Changed was suspended.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// Suspends the native Changed event until ResumeAndRaiseChangedEvent is called;
		/// ChangedEventSuspended reports the current state.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
		}
		
		/// <summary>
		/// Wraps the native type metadata object as TypeMeta.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_E.ThrowIfError();

			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}
		
		/// <summary>
		/// The text comes from the native object. Without a handle, this throws
		/// ObjectDisposedException rather than falling back to the default object text.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}

			Cognex.Rbbt.Interop.InstanceData _E;
			IntPtr _OutResult_;
			
			_E = InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
			_E.ThrowIfError();

			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}
		
		/// <summary>
		/// Hashing the native address keeps the hash consistent with Equals, which also compares
		/// addresses. It reads the Handle property, which returns the same field the other members
		/// check.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			
			//We want all instance wrapper objects pointing to the same native object to be considered equal.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equality here is decided by comparing native addresses. Another DistanceLineEllipseTool
		/// wrapper over the same native object compares equal.
		/// </summary>
		public override bool Equals(Object obj)
		{
			// `as` yields null both for a null obj and for an object of another type, so each of
			// those cases returns false at the next check.
			DistanceLineEllipseTool other = obj as DistanceLineEllipseTool;
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			
			// Comparing hash codes first is a quick reject, and the address comparison decides. If
			// either wrapper has no handle, GetHashCode throws ObjectDisposedException, so Equals
			// throws instead of returning false.
			return (GetHashCode() == other.GetHashCode()) && Handle.Address.Equals(other.Handle.Address);
		}

		/// <summary>
		/// Handles null on the left here, because calling a.Equals on a null a would throw
		/// NullReferenceException.
		/// </summary>
		public static bool operator == (DistanceLineEllipseTool a, DistanceLineEllipseTool b)
		{
			if (object.ReferenceEquals(a, null))
			{
				// Both null gives true; a null a with a non-null b gives false.
				return object.ReferenceEquals(b, null);
			}
			
			// With a non-null a, Equals returns false for a null b, so the operator never
			// dereferences b.
			return a.Equals(b);
		}

		/// <summary>
		/// Defined through == so that null handling and address comparison stay identical for both
		/// operators.
		/// </summary>
		public static bool operator != (DistanceLineEllipseTool a, DistanceLineEllipseTool b)
		{
			return !(a == b);
		}
		
        /// <summary>
        /// Holds the P/Invoke declarations and event handler classes. Each extern returns an
        /// InstanceData status, and each EntryPoint string and parameter list must match the native
        /// export exactly, or the call fails at load time or mis-marshals its arguments.
        /// </summary>
        private class InteropSupport 
		{
			/// <summary>
			/// The runtime resolves this library through its normal DllImport search the first time
			/// any extern here is called.
			/// </summary>
			private const string LibraryFileName = "MivaNix.Geometry.ffi.dll";
						
			/// <summary>
			/// The only extern without an instance pointer besides the static member getters, since
			/// it creates the object the pointer would refer to.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Construct_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			/// <summary>
			/// Value getters take the instance pointer from Conversion.ToHandle and return the
			/// value through an out parameter of the matching blittable or enum type.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_CurrentRecordEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_CurrentRecordEnable(IntPtr instance, out DistanceLineEllipseCurrentRecordConstants _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Distance")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Distance(IntPtr instance, out double _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_LastRunRecordDiagEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_LastRunRecordDiagEnable(IntPtr instance, out DistanceLineEllipseLastRunRecordDiagConstants _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_LastRunRecordEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_LastRunRecordEnable(IntPtr instance, out DistanceLineEllipseLastRunRecordConstants _OutResult_);
		
			/// <summary>
			/// Object-valued getters return InstanceData rather than a raw pointer, so the caller
			/// converts it with Conversion.GetObject.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Ellipse")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Ellipse(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_EllipseX")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_EllipseX(IntPtr instance, out double _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_EllipseY")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_EllipseY(IntPtr instance, out double _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Line")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Line(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_LineX")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_LineX(IntPtr instance, out double _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_LineY")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_LineY(IntPtr instance, out double _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_InputImage")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_InputImage(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			/// <summary>
			/// UnmanagedType.I1 marshals the bool as one byte. Without it, P/Invoke uses the
			/// four-byte Win32 BOOL, which would not match a one-byte native bool.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_FailOnInvalidDataBinding")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Inputs")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Inputs(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			/// <summary>
			/// String getters return a raw IntPtr, and the calling property converts it with
			/// Conversion.GetString.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Name")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Name(IntPtr instance, out IntPtr  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Outputs")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Outputs(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_RunStatus")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_RunStatus(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Enabled")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_ID")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_ID(IntPtr instance, out IntPtr  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_Parent")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_Parent(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData  _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Get_ChangedEventSuspended")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
		
		
			/// <summary>
			/// Setters take the new value as a plain argument and have no out parameter, so the
			/// returned status is their only result.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_CurrentRecordEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_CurrentRecordEnable(IntPtr instance, DistanceLineEllipseCurrentRecordConstants newVal);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_LastRunRecordDiagEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_LastRunRecordDiagEnable(IntPtr instance, DistanceLineEllipseLastRunRecordDiagConstants newVal);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_LastRunRecordEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_LastRunRecordEnable(IntPtr instance, DistanceLineEllipseLastRunRecordConstants newVal);
			
			/// <summary>
			/// Object setters take the value's native pointer, produced by Conversion.ToHandle in
			/// the property setter.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_Ellipse")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_Ellipse(IntPtr instance, IntPtr newVal);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_Line")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_Line(IntPtr instance, IntPtr newVal);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_InputImage")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_InputImage(IntPtr instance, IntPtr newVal);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_FailOnInvalidDataBinding")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
			
			/// <summary>
			/// LPUTF8Str has the marshaler encode the managed string as UTF-8 for the native call.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_Name")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_Enabled")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Set_Parent")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Set_Parent(IntPtr instance, IntPtr value);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_CreateCurrentRecord_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_CreateCurrentRecord_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_CreateLastRunRecord_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_CreateLastRunRecord_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			/// <summary>
			/// Run takes only the instance pointer; its outcome is reported solely through the
			/// returned status.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Run_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Run_(IntPtr instance);

			/// <summary>
			/// The entry point name encodes the parameter type and constness, so it must be copied
			/// exactly when the native signature changes.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_GetContainerAsILinkManager_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_GetContainerAsILinkManager_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_CheckRunConditionsSelf_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_CheckRunConditionsSelf_const_(IntPtr instance);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_IsCheckRunConditionsDelegateToOwner_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_ResumeAndRaiseChangedEvent_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_ResumeAndRaiseChangedEvent_(IntPtr instance);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_SuspendChangedEvent_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_SuspendChangedEvent_(IntPtr instance);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_GetTypeMeta_const_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
		
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_ToString_")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_ToString_(IntPtr instance, out IntPtr _OutResult_);
		
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLastRunRecordEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLastRunRecordDiagEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfCurrentRecordEnable")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLine")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLine(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfEllipse")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfEllipse(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfEllipseX")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfEllipseX(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfEllipseY")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfEllipseY(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLineX")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLineX(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLineY")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfLineY(out long _OutResult_);
			
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfDistance")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_Member_Get_SfDistance(out long _OutResult_);
			

			/// <summary>
			/// Each subscribe extern takes the event source, the subscriber id, a callback delegate
			/// marshaled as a function pointer, and the releaseGCHandle pointer that the handler's
			/// Subscribe receives from its base class.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_ChangedEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, DistanceLineEllipseToolChangedEventCallback callback, IntPtr releaseGCHandle);

			/// <summary>
			/// Unsubscribe externs identify the subscription by source and subscriber id alone,
			/// without the callback.
			/// </summary>
			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_ChangedEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_RanEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, DistanceLineEllipseToolRanEventCallback callback, IntPtr releaseGCHandle);

			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_RanEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_RunningEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, DistanceLineEllipseToolRunningEventCallback callback, IntPtr releaseGCHandle);

			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_RunningEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_NameChangingEvent_Subscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, DistanceLineEllipseToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport(LibraryFileName, EntryPoint="MivaNix_Geometry_DistanceLineEllipseTool_NameChangingEvent_Unsubscribe")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceLineEllipseTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

			/// <summary>
			/// Bridges the native Changed notification to managed handlers. It is named as the type
			/// argument in the Changed add accessor, and its base class calls the Subscribe and
			/// Unsubscribe overrides below.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable while this handler object
				/// lives. The runtime does not track delegates handed to native code, so a
				/// collected delegate would leave the native side calling a dead function pointer.
				/// </summary>
				private DistanceLineEllipseToolChangedEventCallback callback;
	
				public ChangedEvent()
				{
					// The lambda converts the native sender and argument into managed objects and
					// hands them to the base class's Raise, which reaches the managed subscribers.
					callback = new DistanceLineEllipseToolChangedEventCallback(
						(sender, arg0) => {
							this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
						});
				}
			  
				/// <summary>
				/// Passes the stored field instead of a new delegate, so the function pointer the
				/// native side keeps is the one this object holds alive. releaseGCHandleFP is
				/// passed through unchanged.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_ChangedEvent_Subscribe(
						eventSource, subscriberId, this.callback, releaseGCHandleFP);
			
					_E.ThrowIfError();
				}
				
				/// <summary>
				/// Needs only the owner pointer and subscriber id; the callback field stays alive
				/// with this object regardless.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_ChangedEvent_Unsubscribe(
						eventOwner, subscriberId);
			
					_E.ThrowIfError();
				}
			}
						
			/// <summary>
			/// Must match the native callback's signature. arg0 carries the data converted into
			/// ChangedEventArgs.
			/// </summary>
			public delegate void DistanceLineEllipseToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);


			/// <summary>
			/// Native Ran notifications carry only the sender, so Raise always receives
			/// EventArgs.Empty.
			/// </summary>
			public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				/// <summary>
				/// Held for the same reason as ChangedEvent.callback: the native side keeps a
				/// function pointer to it.
				/// </summary>
				private DistanceLineEllipseToolRanEventCallback callback;
	
				public RanEvent()
				{
					callback = new DistanceLineEllipseToolRanEventCallback(
						(sender) => {
							this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);
						});
				}
			  
				/// <summary>
				/// Same pattern as ChangedEvent.Subscribe, using the Ran entry point.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_RanEvent_Subscribe(
						eventSource, subscriberId, this.callback, releaseGCHandleFP);
			
					_E.ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_RanEvent_Unsubscribe(
						eventOwner, subscriberId);
			
					_E.ThrowIfError();
				}
			}
						
			/// <summary>
			/// Single-argument signature: the native side sends only the sender.
			/// </summary>
			public delegate void DistanceLineEllipseToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);


			/// <summary>
			/// Mirrors RanEvent for the Running notification, again raising with EventArgs.Empty.
			/// </summary>
			public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
			{
				private DistanceLineEllipseToolRunningEventCallback callback;
	
				public RunningEvent()
				{
					callback = new DistanceLineEllipseToolRunningEventCallback(
						(sender) => {
							this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), System.EventArgs.Empty);
						});
				}
			  
				/// <summary>
				/// Same pattern as the other Subscribe overrides, using the Running entry point.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_RunningEvent_Subscribe(
						eventSource, subscriberId, this.callback, releaseGCHandleFP);
			
					_E.ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_RunningEvent_Unsubscribe(
						eventOwner, subscriberId);
			
					_E.ThrowIfError();
				}
			}
						
			/// <summary>
			/// Single-argument signature, like the Ran callback.
			/// </summary>
			public delegate void DistanceLineEllipseToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);


			/// <summary>
			/// Converts the native argument into CancelChangingStringEventArgs before raising,
			/// following the ChangedEvent pattern.
			/// </summary>
			public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
			{
				private DistanceLineEllipseToolNameChangingEventCallback callback;
	
				public NameChangingEvent()
				{
					callback = new DistanceLineEllipseToolNameChangingEventCallback(
						(sender, arg0) => {
							this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<System.Object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
						});
				}
			  
				/// <summary>
				/// Same pattern as ChangedEvent.Subscribe, using the NameChanging entry point.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_NameChangingEvent_Subscribe(
						eventSource, subscriberId, this.callback, releaseGCHandleFP);
			
					_E.ThrowIfError();
				}
				
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					Cognex.Rbbt.Interop.InstanceData _E = DistanceLineEllipseTool.InteropSupport.MivaNix_Geometry_DistanceLineEllipseTool_NameChangingEvent_Unsubscribe(
						eventOwner, subscriberId);
			
					_E.ThrowIfError();
				}
			}
						
			/// <summary>
			/// Two-argument signature like the Changed callback; arg0 is converted into
			/// CancelChangingStringEventArgs.
			/// </summary>
			public delegate void DistanceLineEllipseToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
		}
	}
}
