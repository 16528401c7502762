/*
 * Wraps a native distance tool that measures between a line segment and a circle, exposing it as a
 * managed tool object whose state lives entirely on the native side. The one piece of managed
 * state is the interop handle. Every property, method and event accessor first checks that handle
 * for null, then calls a matching native entry point with the handle for this object. It checks
 * the returned status with ThrowIfError and only then converts the out result into a managed value
 * or wrapper. Event subscriptions go through EventManager to nested handler classes that bridge
 * native callbacks into managed Raise calls. Equality and hashing both use the native handle
 * address.
 */
namespace MivaNix.Geometry
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;
	
	
	
	/// <summary>
	/// Sealed, so the set of native entry points reached from this type is fixed to those declared
	/// in InteropSupport below. It derives from a geometry tool base class whose members it
	/// overrides one for one with native-forwarding bodies.
	/// </summary>
	public sealed class DistanceSegmentCircleTool:MivaNix.Geometry.Implementation.GeometryToolBase,Cognex.Rbbt.IObject
	{
		
		/// <summary>
		/// The only field; every member reads it, and a null value is the state every member treats
		/// as disposed, throwing ObjectDisposedException before any native call. It is set once in
		/// either constructor and not reassigned anywhere in this class.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
		
		/// <summary>
		/// These ten public constants are distinct single bits, doubling from 256 (bit 8) to 131072
		/// (bit 17), so any of them can be combined with bitwise OR without overlap; for example
		/// SfSegment | SfDistance gives 2048 + 32768 = 34816, and testing (34816 &amp; SfSegmentX)
		/// gives 0. As compile-time constants their values are copied into callers at build time.
		/// </summary>
		public const long SfLastRunRecordEnable = 256L;

		public const long SfLastRunRecordDiagEnable = 512L;

		public const long SfCurrentRecordEnable = 1024L;

		public const long SfSegment = 2048L;

		public const long SfSegmentX = 4096L;

		public const long SfSegmentY = 8192L;

		public const long SfInputCircle = 16384L;

		public const long SfDistance = 32768L;

		public const long SfCircleX = 65536L;

		public const long SfCircleY = 131072L;

		///<inheritdoc />
		public override Cognex.Rbbt.Interop.IInteropHandle Handle {
			// Returns the same field that every member's null check reads, so a null Handle and a
			// disposed object are the same condition; GetHashCode and Equals below test through
			// this getter rather than the field.
			get {
				return _interopHandle;
			}
		}

		///<summary>Initializes a new instance of the <see cref="DistanceSegmentCircleTool"/> class</summary>
		public DistanceSegmentCircleTool()
		{
			// The native constructor reports its status as the return value and the new instance
			// through the out parameter, so the status is checked before the instance data is
			// wrapped.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Construct_(out var _ctorResult);
			_result.ThrowIfError();
			// The handle is created only after ThrowIfError has examined the status, so a failing
			// native construction never leaves this object holding a handle built from the out
			// value.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_ctorResult);
		}
		
		
		/// <summary>
		/// Wraps an existing native instance instead of creating one, for code in the same assembly
		/// that already holds a handle, for example when a native object is turned back into this
		/// managed type; no native call is made and the handle is stored as given.
		/// </summary>
		internal DistanceSegmentCircleTool(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		///<inheritdoc />
		public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
		{
			// Each of the four event accessors follows the same shape: a disposed check, then a
			// call into EventManager keyed by Handle and a small per-event number. The add and
			// remove for one event always pass the same number.
			add
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Id 0 tags the Changed event for this handle; the type argument
				// InteropSupport.ChangedEvent names the bridging class whose Subscribe and
				// Unsubscribe reach the native Changed entry points.
				Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, (long)0, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Unsubscribe uses the same handle and id 0 as the add accessor, so a maintainer
				// changing the id must change both together.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, (long)0, value);
			}
		}

		///<inheritdoc />
		public override event System.EventHandler<System.EventArgs> Ran
		{
			// The Ran event is routed exactly like Changed but with id 1 and the RanEvent bridge,
			// whose native callback carries no argument object.
			add
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Id 1 keeps Ran subscriptions apart from the other three events registered on the
				// same handle.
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

		///<inheritdoc />
		public override event System.EventHandler<System.EventArgs> Running
		{
			// Running is registered under id 2 with the RunningEvent bridge; like Ran it delivers
			// EventArgs.Empty to handlers.
			add
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The id here and in the matching remove must stay 2 so both accessors refer to
				// the same registration.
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

		///<inheritdoc />
		public override event System.EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
		{
			// NameChanging uses id 3 and the NameChangingEvent bridge, whose native callback
			// supplies an argument object converted to CancelChangingStringEventArgs.
			add
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The event-args type given to Subscribe must match the one given to Unsubscribe
				// below, as it does for each of the four events.
				Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, (long)3, value);
			}
			remove
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, (long)3, value);
			}
		}
		
		///<summary>Gets or sets a value indicating current record results or diagnostics.</summary>
		public DistanceSegmentCircleCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The getter pattern used throughout: pass the native pointer for this object,
				// receive the enum through an out parameter, check the status, then return the
				// value. Nothing is cached managed-side, so each read asks the native object
				// again.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The enum value is passed straight through as the native parameter type; no range
				// check is made here, so any value the enum type can hold reaches native code.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_CurrentRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
			}
		}
		
		///<summary>Gets the distance between <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Segment"/> and <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.InputCircle"/>, in pixels.</summary>
		public double Distance
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Read-only: there is no setter and no native Set entry point for this value. Each
				// access is a fresh native call, so two reads can differ if the native state
				// changes between them.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Distance(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
		}
		
		///<summary>Gets or sets a value indicating last run record results or diagnostic.</summary>
		public DistanceSegmentCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Same read pattern as CurrentRecordEnable but with the diagnostic enum type; the
				// managed and native declarations share that enum type, so they must change
				// together.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Forwards the new enum value with no managed-side validation; the status check is
				// the only place a rejected value would surface.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_LastRunRecordDiagEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
			}
		}
		
		///<summary>Gets or sets a value indicating last record results or diagnostic.</summary>
		public DistanceSegmentCircleLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Reads the last-run enum through its own native getter, separate from the
				// diagnostic one above even though the two names are similar.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Writes the last-run enum; like the other setters it leaves all storage to the
				// native object.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_LastRunRecordEnable(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
			}
		}

		///<summary>Gets or sets circle (classic vision).</summary>
		public Circle InputCircle
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The out result here is native instance data rather than a plain value; it is
				// turned into a managed object only after the status check succeeds.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_InputCircle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				// Conversion.GetObject builds or finds the managed Circle for the returned native
				// instance; the getter itself keeps no reference to it.
				return Cognex.Rbbt.Interop.Conversion.GetObject<Circle>(_outResult);
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Both this object and the incoming circle are converted to native pointers with
				// Conversion.ToHandle, and the native side receives only the pointer for the
				// circle.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_InputCircle(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_result.ThrowIfError();
			}
		}
		
		///<summary>Gets x center point of <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.InputCircle"/> circle used to compute <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Distance"/>.</summary>
		public double CircleX
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// CircleX and CircleY are separate native reads, so the two coordinates come from
				// two calls rather than one snapshot of the native object.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_CircleX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
		}
		
		///<summary>Gets y center point of <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.InputCircle"/> circle used to compute <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Distance"/>.</summary>
		public double CircleY
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// As with CircleX, there is no setter; this value is only reported by the native
				// object, not supplied by callers.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_CircleY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
		}

		///<summary>Gets or sets line segment (classic vision).</summary>
		public LineSegment Segment
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Same object-returning pattern as InputCircle, converting the native instance
				// data into a managed LineSegment.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Segment(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<LineSegment>(_outResult);
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Passes the segment as a native pointer obtained by ToHandle, mirroring the
				// InputCircle setter.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_Segment(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_result.ThrowIfError();
			}
		}
		
		///<summary>Gets x point of the <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Segment"/> line segment used to compute <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Distance"/> from the <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.InputCircle"/>.</summary>
		public double SegmentX
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// SegmentX and SegmentY are independent native reads with no setter, paired in the
				// same way as CircleX and CircleY.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_SegmentX(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
		}
		
		///<summary>Gets y point of the <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Segment"/> line segment used to compute <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.Distance"/> from the <see cref="MivaNix.Geometry.DistanceSegmentCircleTool.InputCircle"/>.</summary>
		public double SegmentY
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Reads the y coordinate through its own native call; nothing ties it to the x
				// read above.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_SegmentY(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
		}

		/// <summary>
		/// Overrides the base image property with the same forwarding pattern; it has no
		/// documentation comment of its own, unlike the other overrides here.
		/// </summary>
		public override IImage InputImage
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The image is returned as the IImage interface type, built by GetObject from the
				// native instance data.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_outResult);
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The image is handed to native code only as a pointer from ToHandle; the wrapper
				// keeps no managed copy or reference.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_InputImage(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_result.ThrowIfError();
			}
		}

		///<inheritdoc />
		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The bool out parameter is marshalled as a single byte (UnmanagedType.I1) in the
				// import, not the default four-byte Win32 BOOL, so the native getter must write
				// exactly one byte.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The setter's bool is also marshalled as one byte, matching the getter.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_FailOnInvalidDataBinding(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
			}
		}

		///<inheritdoc />
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Only a getter: the collection object comes from native code and is wrapped by
				// GetObject, so changes to the pins go through that collection rather than through
				// this property.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Inputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult);
			}
		}

		///<inheritdoc />
		public override string Name
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The name arrives as a raw native pointer, not a managed string;
				// Conversion.GetString turns it into a string after the status check.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				// The ID and ToString members read their strings the same way, so all three depend
				// on how GetString reads native text.
				return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The managed string is marshalled as a null-terminated UTF-8 buffer (LPUTF8Str in
				// the import), so non-ASCII names are sent as multibyte UTF-8 sequences.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_Name(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
			}
		}

		///<inheritdoc />
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Mirrors Inputs: a read-only property returning a native-backed pin collection.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Outputs(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_outResult);
			}
		}

		///<inheritdoc />
		public override MivaNix.IRunStatus RunStatus
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The status object comes back as the IRunStatus interface built by GetObject,
				// read freshly from native state on each access.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_RunStatus(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IRunStatus>(_outResult);
			}
		}

		///<inheritdoc />
		public override bool Enabled
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Uses the same one-byte bool marshalling as FailOnInvalidDataBinding for both get
				// and set.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// Writes the flag straight to the native object; this class has no managed-side
				// check on it anywhere.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
			}
		}

		///<inheritdoc />
		public override string ID
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// There is no setter and no native Set_ID import, so the identifier can only be
				// read here.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_ID(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
			}
		}

		///<inheritdoc />
		public override Cognex.Rbbt.IObject Parent
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The parent is returned as the general object interface, so callers must cast to
				// reach a more specific type.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(_outResult);
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The parent is passed as a native pointer from ToHandle, in the same way the
				// circle, segment and image are passed.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Set_Parent(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_result.ThrowIfError();
			}
		}

		///<inheritdoc />
		public override int ChangedEventSuspended
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new System.ObjectDisposedException("Handle");
				}
				// The count is a 32-bit integer read from native code; this wrapper keeps no
				// counter of its own between SuspendChangedEvent and ResumeAndRaiseChangedEvent
				// calls.
				var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
				_result.ThrowIfError();
				return _outResult;
			}
		}
		
		///<summary>The method creates a single current record and returns the object, based on the desired result type choices</summary>
		public override MivaNix.Record CreateCurrentRecord()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The record is created on the native side and only wrapped here, so which results it
			// holds depends on native state such as CurrentRecordEnable rather than on anything in
			// this method.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_CreateCurrentRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_outResult);
		}
		
		///<summary>Creates a last run record containing last run and current results or diagnostics.</summary>
		public override MivaNix.Record CreateLastRunRecord()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Same shape as CreateCurrentRecord but through the last-run native entry point; each
			// call returns a new wrapped record from native code.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_CreateLastRunRecord_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_outResult);
		}
		
		///<summary>Runs the tool.</summary>
		public override void Run()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Run has no out value; the status returned by the native run is the only outcome seen
			// here, and results are read afterwards through properties such as Distance.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_Run_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_result.ThrowIfError();
		}
		
		///<inheritdoc />
		public override MivaNix.ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The copy mode enum is passed through unchanged, and the native result is returned
			// through the ITool interface rather than as this concrete type.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), copyMode, out var _outResult);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITool>(_outResult);
		}
		
		///<inheritdoc />
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The returned container is wrapped as ILinkManager by GetObject; the const suffix in
			// the native name matches the other read-only calls.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_GetContainerAsILinkManager_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_outResult);
		}
		
		///<inheritdoc />
		public override void CheckRunConditionsSelf()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Returns nothing: the status check after the native call is how this method reports
			// its result.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_CheckRunConditionsSelf_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_result.ThrowIfError();
		}
		
		///<inheritdoc />
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The answer is a one-byte bool from native code, marshalled as I1 like the other bool
			// values.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
			_result.ThrowIfError();
			return _outResult;
		}
		
		///<inheritdoc />
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Resume and suspend each forward to native code with no managed bookkeeping, so any
			// pairing of the two calls is kept by the native object.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_result.ThrowIfError();
		}
		
		///<inheritdoc />
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// The matching suspend call; like resume it has no out value, only a status.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_result.ThrowIfError();
		}
		
		///<inheritdoc />
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Type metadata is fetched from native code on each call and wrapped by GetObject.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_outResult);
		}
		
		///<inheritdoc />
		public override string ToString()
		{
			if (_interopHandle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Unlike the default object ToString, this one throws ObjectDisposedException when the
			// handle is null, so calling it on a disposed tool, for example from a debugger
			// display or string formatting, raises that exception.
			var _result = InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out var _outResult);
			_result.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_outResult);
		}
		
		/// <summary>
		/// Private nested holder for every native import, callback delegate and event bridge used
		/// above; all native functions return status instance data and pass other results through
		/// out parameters.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// The library is named without a path, so the runtime's standard DllImport search
			/// decides which file is loaded; no CallingConvention is given, so the platform default
			/// applies to every import here.
			/// </summary>
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_CurrentRecordEnable(System.IntPtr instance, out MivaNix.Geometry.DistanceSegmentCircleCurrentRecordConstants _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Distance(System.IntPtr instance, out double _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_LastRunRecordDiagEnable(System.IntPtr instance, out MivaNix.Geometry.DistanceSegmentCircleLastRunRecordDiagConstants _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_LastRunRecordEnable(System.IntPtr instance, out MivaNix.Geometry.DistanceSegmentCircleLastRunRecordConstants _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_InputCircle(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_CircleX(System.IntPtr instance, out double _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_CircleY(System.IntPtr instance, out double _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Segment(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_SegmentX(System.IntPtr instance, out double _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_SegmentY(System.IntPtr instance, out double _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_InputImage(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The I1 marshalling attribute is placed on the out parameter, fixing the native bool
			/// as one byte for this import.
			/// </summary>
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Inputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The name comes back as a raw IntPtr rather than a marshalled string, which is why
			/// the Name getter converts it with GetString.
			/// </summary>
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Name(System.IntPtr instance, out System.IntPtr _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Outputs(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_RunStatus(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_ID(System.IntPtr instance, out System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_Parent(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Get_ChangedEventSuspended(System.IntPtr instance, out System.Int32 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_CurrentRecordEnable(System.IntPtr instance, MivaNix.Geometry.DistanceSegmentCircleCurrentRecordConstants newVal);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_LastRunRecordDiagEnable(System.IntPtr instance, MivaNix.Geometry.DistanceSegmentCircleLastRunRecordDiagConstants newVal);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_LastRunRecordEnable(System.IntPtr instance, MivaNix.Geometry.DistanceSegmentCircleLastRunRecordConstants newVal);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_InputCircle(System.IntPtr instance, System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_Segment(System.IntPtr instance, System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_InputImage(System.IntPtr instance, System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_FailOnInvalidDataBinding(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

			/// <summary>
			/// The LPUTF8Str attribute makes the runtime build a null-terminated UTF-8 copy of the
			/// string for the length of the call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_Name(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] System.String value);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_Enabled(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean value);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Set_Parent(System.IntPtr instance, System.IntPtr value);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_CreateCurrentRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_CreateLastRunRecord_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Run_(System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(System.IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_GetContainerAsILinkManager_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_CheckRunConditionsSelf_const_(System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_IsCheckRunConditionsDelegateToOwner_const_(System.IntPtr instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_ResumeAndRaiseChangedEvent_(System.IntPtr instance);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_SuspendChangedEvent_(System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_GetTypeMeta_const_(System.IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
	
			/// <summary>
			/// Ten parameterless native getters follow, one for each Sf constant name above; none
			/// takes an instance pointer, so they read values that are the same for every tool.
			/// </summary>
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfLastRunRecordEnable([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfLastRunRecordDiagEnable([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfCurrentRecordEnable([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfSegment([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfSegmentX([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfSegmentY([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfInputCircle([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfDistance([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfCircleX([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_Member_Get_SfCircleY([System.Runtime.InteropServices.Out] out System.Int64 _OutResult_);

			/// <summary>
			/// The callback delegate types match what the native subscribe functions expect;
			/// two-argument callbacks carry an argument object, one-argument callbacks carry only
			/// the sender.
			/// </summary>
			public delegate void DistanceSegmentCircleToolChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
	
			/// <summary>
			/// Besides the callback, each subscribe takes a subscriber id and a releaseGCHandle
			/// function pointer supplied by the EventManager base machinery.
			/// </summary>
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_ChangedEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistanceSegmentCircleToolChangedEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_ChangedEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public delegate void DistanceSegmentCircleToolRanEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_RanEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistanceSegmentCircleToolRanEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_RanEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public delegate void DistanceSegmentCircleToolRunningEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_RunningEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistanceSegmentCircleToolRunningEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_RunningEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			public delegate void DistanceSegmentCircleToolNameChangingEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [System.Runtime.InteropServices.Out] Cognex.Rbbt.Interop.InstanceData arg0);
	
			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_NameChangingEvent_Subscribe(System.IntPtr instance, System.Int64 subscriberId, DistanceSegmentCircleToolNameChangingEventCallback callback, System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport(@"MivaNix.Geometry.ffi.dll")]
			public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Geometry_DistanceSegmentCircleTool_NameChangingEvent_Unsubscribe(System.IntPtr instance, System.Int64 subscriberId);

			/// <summary>
			/// Bridges the native Changed callback to managed handlers: the constructor builds one
			/// delegate, and Subscribe and Unsubscribe pass this handler's native pointer and
			/// subscriber id to the paired native functions.
			/// </summary>
			public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Holding the delegate in a field keeps it reachable for as long as this handler
				/// object is, which a delegate passed to native code must be while native code can
				/// still call it.
				/// </summary>
				private DistanceSegmentCircleToolChangedEventCallback callback;

				public ChangedEvent()
				{
					// Both native arguments are converted with GetObject, the sender to a plain
					// object and arg0 to ChangedEventArgs, before Raise passes them to managed
					// handlers.
					callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => {
						this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// The status from the native subscribe is checked with ThrowIfError directly on
				/// the call, so the bridge itself keeps no record of which subscriptions exist.
				/// </summary>
				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// Unsubscribe needs only the owner pointer and subscriber id, so the id given at
				/// subscribe time identifies the registration being removed.
				/// </summary>
				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			public class RanEvent: InteropEventHandler<System.EventArgs>
			{
				private DistanceSegmentCircleToolRanEventCallback callback;

				public RanEvent()
				{
					callback = (Cognex.Rbbt.Interop.InstanceData sender) => {
						// The native Ran callback carries only the sender, so handlers always
						// receive EventArgs.Empty.
						this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			public class RunningEvent: InteropEventHandler<System.EventArgs>
			{
				private DistanceSegmentCircleToolRunningEventCallback callback;

				public RunningEvent()
				{
					callback = (Cognex.Rbbt.Interop.InstanceData sender) => {
						// Identical in shape to the Ran bridge, differing only in the native
						// subscribe and unsubscribe functions it calls.
						this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Like ChangedEvent, this bridge converts a native argument object, here to
			/// CancelChangingStringEventArgs, before raising.
			/// </summary>
			public class NameChangingEvent: InteropEventHandler<CancelChangingStringEventArgs>
			{
				private DistanceSegmentCircleToolNameChangingEventCallback callback;

				public NameChangingEvent()
				{
					callback = (Cognex.Rbbt.Interop.InstanceData sender, Cognex.Rbbt.Interop.InstanceData arg0) => {
						// The sender and argument are each converted with GetObject on every
						// callback, so handlers receive managed wrappers built at that moment.
						this.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
					};
				}

				protected override void Subscribe(System.IntPtr eventSource, long subscriberId, System.IntPtr releaseGCHandleFP)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(System.IntPtr eventOwner, long subscriberId)
				{
					MivaNix.Geometry.DistanceSegmentCircleTool.InteropSupport.MivaNix_Geometry_DistanceSegmentCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}

		///<summary>Returns a hash code based on the native handle address.</summary>
		public override int GetHashCode()
		{
			// Unlike Equals, which returns false for a missing handle, hashing a disposed object
			// throws ObjectDisposedException.
			if (Handle == null)
			{
				throw new System.ObjectDisposedException("Handle");
			}
			// Hashing the native address keeps this consistent with Equals: two wrappers around
			// the same native instance share an address and therefore a hash code.
			return Handle.Address.GetHashCode();
		}

		///<summary>Indicates whether the current object is equal to another object of the same type.</summary>
		public override bool Equals(object obj)
		{
			// A null argument is never equal, checked before the type test below.
			if (obj == null)
			{
				return false;
			}
			// Equality is decided by comparing native handle addresses, so wrappers around the same
			// native instance compare equal. An object of another type, or either one lacking a
			// handle, is not equal.
			var other = obj as DistanceSegmentCircleTool;
			// The cast to object forces a reference comparison, so this check does not recurse
			// into the overloaded == operator defined below.
			if ((object)other == null || Handle == null || other.Handle == null)
			{
				return false;
			}
			// Only the addresses are compared, never managed references; for example, a wrapper
			// from the internal constructor and one returned by a property getter are equal when
			// both hold the same native address.
			return Handle.Address.Equals(other.Handle.Address);
		}

		///<summary>Indicates whether two specified objects are equal.</summary>
		public static bool operator ==(DistanceSegmentCircleTool a, DistanceSegmentCircleTool b)
		{
			// Casting to object avoids calling this operator recursively; two nulls give true, and
			// null against a live tool gives false.
			if ((object)a == null)
			{
				return (object)b == null;
			}
			// With a non-null left side this defers to Equals, which returns false for a null
			// right side, so tool == null gives false without throwing.
			return a.Equals(b);
		}

		///<summary>Indicates whether two specified objects are NOT equal.</summary>
		public static bool operator !=(DistanceSegmentCircleTool a, DistanceSegmentCircleTool b)
		{
			// Defined as the exact negation of ==, so both operators handle nulls and disposed
			// handles in the same way.
			return !(a == b);
		}

	}
}
