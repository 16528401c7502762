/*
 * Wraps a native tool object, reached through an InteropHandle, as a managed GeometryToolBase, so
 * each property and method forwards to one exported function of the library named in
 * InteropSupport. Each member first treats a null handle as disposed, then passes the native
 * address and any argument, checks the returned InstanceData with ThrowIfError, and converts the
 * out value through Conversion. Events are bridged by small handler classes that register a
 * callback with the native side and raise the managed event when it fires, each kind keyed by its
 * own subscriber id through EventManager. Equality and hashing follow the native address, so two
 * wrappers around one native object compare equal.
 */
namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
	using System;
	using System.Runtime.InteropServices;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;
	using MivaNix;
	using MivaNix.Implementation;
	using MivaNix.Geometry.Implementation;
	using MivaNix.Meta;
	
	public sealed class IntersectLineEllipseTool : GeometryToolBase, IObject
	{
		/// <summary>
		/// The wrapper's only state. It is set once by a constructor and never reassigned in this
		/// class. Every member treats null as disposed and throws ObjectDisposedException, so a
		/// wrapper built from a null handle is unusable from the start.
		/// </summary>
		InteropHandle _interopHandle;
		
		/// <summary>
		/// Holds the P/Invoke entry points and the event bridges. Every extern returns an
		/// InstanceData first and delivers its real result through an out parameter, so callers
		/// check the return value before they use the out value.
		/// </summary>
		class InteropSupport
		{
			/// <summary>
			/// DllImport resolves this library lazily, on the first call of any extern below. If it
			/// cannot be loaded, that first call throws DllNotFoundException; constructing a
			/// wrapper from an existing handle does not touch the library.
			/// </summary>
			const string FfiDllName = "MivaNix.Geometry.ffi.dll";
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Construct_([Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_CurrentRecordEnable(nint instance, [Out] out IntersectLineEllipseCurrentRecordConstants _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Ellipse(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Intersects(nint instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_LastRunRecordDiagEnable(nint instance, [Out] out IntersectLineEllipseLastRunRecordDiagConstants _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_LastRunRecordEnable(nint instance, [Out] out IntersectLineEllipseLastRunRecordConstants _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Line(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_NumPoints(nint instance, [Out] out int _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_X0(nint instance, [Out] out double _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_X1(nint instance, [Out] out double _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Y0(nint instance, [Out] out double _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Y1(nint instance, [Out] out double _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_InputImage(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_FailOnInvalidDataBinding(nint instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Inputs(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Name(nint instance, [Out] out nint _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Outputs(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_RunStatus(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Enabled(nint instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_ID(nint instance, [Out] out nint _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_Parent(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Get_ChangedEventSuspended(nint instance, [Out] out int _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_CurrentRecordEnable(nint instance, IntersectLineEllipseCurrentRecordConstants newVal);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_Ellipse(nint instance, nint newVal);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_LastRunRecordDiagEnable(nint instance, IntersectLineEllipseLastRunRecordDiagConstants newVal);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_LastRunRecordEnable(nint instance, IntersectLineEllipseLastRunRecordConstants newVal);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_Line(nint instance, nint newVal);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_InputImage(nint instance, nint newVal);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_FailOnInvalidDataBinding(nint instance, [MarshalAs(UnmanagedType.I1)] bool value);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_Name(nint instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_Enabled(nint instance, [MarshalAs(UnmanagedType.I1)] bool value);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Set_Parent(nint instance, nint value);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_CreateCurrentRecord_(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_CreateLastRunRecord_(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Run_(nint instance);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(nint instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_GetContainerAsILinkManager_const_(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_CheckRunConditionsSelf_const_(nint instance);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(nint instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_ResumeAndRaiseChangedEvent_(nint instance);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_SuspendChangedEvent_(nint instance);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_GetTypeMeta_const_(nint instance, [Out] out InstanceData _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_ToString_(nint instance, [Out] out nint _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfLine([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfEllipse([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfNumPoints([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfX0([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfY0([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfX1([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfY1([Out] out long _OutResult_);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_Member_Get_SfIntersects([Out] out long _OutResult_);
			/// <summary>
			/// The native side calls this back with raw InstanceData for both sender and argument.
			/// The handler class below turns them into managed objects before raising the event.
			/// </summary>
			public delegate void IntersectLineEllipseToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_ChangedEvent_Subscribe(nint instance, long subscriberId, IntersectLineEllipseToolChangedEventCallback callback, nint releaseGCHandle);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_ChangedEvent_Unsubscribe(nint instance, long subscriberId);
			public delegate void IntersectLineEllipseToolRanEventCallback(InstanceData sender);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_RanEvent_Subscribe(nint instance, long subscriberId, IntersectLineEllipseToolRanEventCallback callback, nint releaseGCHandle);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_RanEvent_Unsubscribe(nint instance, long subscriberId);
			public delegate void IntersectLineEllipseToolRunningEventCallback(InstanceData sender);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_RunningEvent_Subscribe(nint instance, long subscriberId, IntersectLineEllipseToolRunningEventCallback callback, nint releaseGCHandle);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_RunningEvent_Unsubscribe(nint instance, long subscriberId);
			public delegate void IntersectLineEllipseToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_NameChangingEvent_Subscribe(nint instance, long subscriberId, IntersectLineEllipseToolNameChangingEventCallback callback, nint releaseGCHandle);
			[DllImport(FfiDllName)]
			public static extern InstanceData MivaNix_Geometry_IntersectLineEllipseTool_NameChangingEvent_Unsubscribe(nint instance, long subscriberId);
			
			/// <summary>
			/// Bridges the native changed notification to a managed EventHandler. EventManager
			/// creates this type, through its generic argument, when the first handler for id 0 is
			/// added.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Holding the delegate in a field keeps it reachable for as long as this handler
				/// object lives. Native code may call its function pointer at any later time, and a
				/// collected delegate would leave that pointer dangling.
				/// </summary>
				IntersectLineEllipseToolChangedEventCallback callback;
				public ChangedEvent()
				{
					// Each native callback converts the sender to a plain object and the argument
					// to ChangedEventArgs through Conversion, then passes both to the base Raise.
					this.callback = callback = new IntersectLineEllipseToolChangedEventCallback((InstanceData sender, InstanceData arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)));
				}
				
				protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
				{
					// ThrowIfError makes a failed registration surface immediately as an
					// exception. Otherwise the subscription would silently never fire.
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(nint eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			
			/// <summary>
			/// Same bridge shape as ChangedEvent, but the native callback carries no argument.
			/// EventArgs.Empty is reused for every raise instead of allocating new args.
			/// </summary>
			public class RanEvent : InteropEventHandler<EventArgs>
			{
				IntersectLineEllipseToolRanEventCallback callback;
				public RanEvent()
				{
					this.callback = callback = new IntersectLineEllipseToolRanEventCallback((InstanceData sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty));
				}
				
				protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(nint eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			
			/// <summary>
			/// Identical in shape to RanEvent, with one-argument callbacks and EventArgs.Empty.
			/// Only the native subscribe and unsubscribe functions differ.
			/// </summary>
			public class RunningEvent : InteropEventHandler<EventArgs>
			{
				IntersectLineEllipseToolRunningEventCallback callback;
				public RunningEvent()
				{
					this.callback = callback = new IntersectLineEllipseToolRunningEventCallback((InstanceData sender) => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty));
				}
				
				protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(nint eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			
			/// <summary>
			/// Uses the two-argument callback shape like ChangedEvent. The native argument is
			/// converted to CancelChangingStringEventArgs before Raise.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
			{
				IntersectLineEllipseToolNameChangingEventCallback callback;
				public NameChangingEvent()
				{
					this.callback = callback = new IntersectLineEllipseToolNameChangingEventCallback((InstanceData sender, InstanceData arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0)));
				}
				
				protected override void Subscribe(nint eventSource, long subscriberId, nint releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				
				protected override void Unsubscribe(nint eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
		}
		
		/// <summary>
		/// Each constant is a distinct power of two, from 0x100 up to 0x40000, so any set of them
		/// can be combined with bitwise OR and tested apart again. For example, SfLine | SfEllipse
		/// is 0x800 | 0x1000 = 0x1800, and 0x1800 &amp; SfEllipse is non-zero.
		/// </summary>
		public const long SfLastRunRecordEnable = 0x100L;
		public const long SfLastRunRecordDiagEnable = 0x200L;
		public const long SfCurrentRecordEnable = 0x400L;
		public const long SfLine = 0x800L;
		public const long SfEllipse = 0x1000L;
		public const long SfNumPoints = 0x2000L;
		public const long SfX0 = 0x4000L;
		public const long SfY0 = 0x8000L;
		public const long SfX1 = 0x10000L;
		public const long SfY1 = 0x20000L;
		public const long SfIntersects = 0x40000L;
		
		/// <summary>
		/// Exposes the same object as _interopHandle through the IInteropHandle interface.
		/// GetHashCode and Equals test this property for null, which matches the _interopHandle
		/// checks elsewhere.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return _interopHandle; }
		}
		/// <summary>
		/// Creates a fresh native object and takes ownership of it through a new InteropHandle.
		/// ThrowIfError runs before the handle is built, so a failed construction never produces a
		/// half-initialised wrapper.
		/// </summary>
		public IntersectLineEllipseTool() 
		{
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Construct_(out var _OutResult_).ThrowIfError();
			this._interopHandle = new InteropHandle(_OutResult_);
		}
		
		/// <summary>
		/// Adopts an existing native object without calling Construct_. It is used where a handle
		/// already exists; the handle is stored as given, with no null check.
		/// </summary>
		internal IntersectLineEllipseTool(InteropHandle handle) 
		{
			this._interopHandle = handle;
		}
		
		public override event EventHandler<ChangedEventArgs> Changed
		{
			// The disposal check comes first so that subscribing on a disposed wrapper fails
			// before EventManager is reached.
			add {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Id 0 marks the changed event on this handle, and the second generic argument
				// tells EventManager which bridge class to instantiate. The ids 0 to 3 used by the
				// four events must stay distinct, or two event kinds would share one subscription.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Removal must use the same id as add. If the two drift apart, a handler would be
				// looked up under the wrong event kind.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}
		
		public override event EventHandler<EventArgs> Ran
		{
			add {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Id 1 marks the ran event. It is paired with RanEvent, whose callback carries no
				// argument.
				EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
			}
			remove {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<EventArgs>(Handle, 1L, value);
			}
		}
		
		public override event EventHandler<EventArgs> Running
		{
			add {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Id 2 marks the running event, bridged by RunningEvent.
				EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
			}
			remove {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<EventArgs>(Handle, 2L, value);
			}
		}
		
		public override event EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			add {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Id 3 marks the name-changing event. Its handlers receive
				// CancelChangingStringEventArgs converted from the native argument.
				EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
			}
			remove {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
			}
		}
		
		public IntersectLineEllipseCurrentRecordConstants CurrentRecordEnable
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Enum values cross the boundary as their underlying integers in both directions.
				// The getter returns whatever the native side reports, even a value with no named
				// member.
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_CurrentRecordEnable(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_CurrentRecordEnable(this.ToHandle(), value).ThrowIfError();
			}
		}
		public Ellipse Ellipse
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Ellipse(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// The native result is an InstanceData, which Conversion.GetObject turns into a
				// managed Ellipse.
				return Conversion.GetObject<MivaNix.Ellipse>(_OutResult_);
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// The setter passes the address of the given Ellipse's handle. No managed copy is
				// kept here, so later reads always go back to the native object.
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_Ellipse(this.ToHandle(), value.ToHandle()).ThrowIfError();
			}
		}
		/// <summary>
		/// Has no setter. The value can only change inside the native object, and every read is a
		/// fresh native call.
		/// </summary>
		public bool Intersects
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Intersects(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		public IntersectLineEllipseLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_LastRunRecordDiagEnable(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_LastRunRecordDiagEnable(this.ToHandle(), value).ThrowIfError();
			}
		}
		public IntersectLineEllipseLastRunRecordConstants LastRunRecordEnable
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_LastRunRecordEnable(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_LastRunRecordEnable(this.ToHandle(), value).ThrowIfError();
			}
		}
		public Line Line
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Line(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// The getter mirrors the Ellipse property: the native result is converted with
				// Conversion.GetObject into a managed Line.
				return Conversion.GetObject<MivaNix.Line>(_OutResult_);
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// The setter passes the native address of the value's handle, as with Ellipse.
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_Line(this.ToHandle(), value.ToHandle()).ThrowIfError();
			}
		}
		/// <summary>
		/// Read-only and fetched fresh on each access. Nothing is cached in the wrapper, so
		/// repeated reads reflect the current native state.
		/// </summary>
		public int NumPoints
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_NumPoints(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		/// <summary>
		/// X0, X1, Y0 and Y1 are each read by a separate native call. Reading all four takes four
		/// calls, so if the native object changes between them, for example from another thread,
		/// the values can come from different states.
		/// </summary>
		public double X0
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_X0(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		public double X1
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_X1(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		public double Y0
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Y0(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		public double Y1
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Y1(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		public override IImage InputImage
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_InputImage(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// This override returns the input image as an IImage converted from the native
				// result. The setter forwards the value's handle address.
				return Conversion.GetObject<MivaNix.IImage>(_OutResult_);
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_InputImage(this.ToHandle(), value.ToHandle()).ThrowIfError();
			}
		}
		public override bool FailOnInvalidDataBinding
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// The bool crosses as a single byte in both directions because of the I1
				// marshalling on both externs.
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_FailOnInvalidDataBinding(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_FailOnInvalidDataBinding(this.ToHandle(), value).ThrowIfError();
			}
		}
		public override ToolPinTrackingCollection Inputs
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Inputs(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// Read-only. The returned collection wrapper is built from native data on each
				// access, and pins are changed through the collection itself.
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}
		public override string Name
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Name(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// The native pointer is converted with Conversion.GetString. The setter sends the
				// value as UTF-8 through the LPUTF8Str marshalling.
				return Conversion.GetString(_OutResult_);
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_Name(this.ToHandle(), value).ThrowIfError();
			}
		}
		public override ToolPinTrackingCollection Outputs
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Outputs(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// Like Inputs, this is read-only and rebuilt from the native result on every read.
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}
		public override IRunStatus RunStatus
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_RunStatus(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// Read-only view of the status the native object holds, converted to an IRunStatus
				// on each read.
				return Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
			}
		}
		public override bool Enabled
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Enabled(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Forwarded as a one-byte bool. The wrapper keeps no copy, so the getter always
				// reports the native value.
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_Enabled(this.ToHandle(), value).ThrowIfError();
			}
		}
		public override string ID
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_ID(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// Read-only; the id is produced on the native side and converted from a raw
				// pointer with Conversion.GetString.
				return Conversion.GetString(_OutResult_);
			}
		}
		public override IObject Parent
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_Parent(this.ToHandle(), out var _OutResult_).ThrowIfError();
				// The getter converts the result to an IObject. The setter passes the new parent's
				// handle address to the native object.
				return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
			}
			set {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Set_Parent(this.ToHandle(), value.ToHandle()).ThrowIfError();
			}
		}
		public override int ChangedEventSuspended
		{
			get {
				if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
				// Only the native side tracks this value. SuspendChangedEvent and
				// ResumeAndRaiseChangedEvent keep no counter in the wrapper, so this getter is the
				// only way to read that state.
				InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Get_ChangedEventSuspended(this.ToHandle(), out var _OutResult_).ThrowIfError();
				return _OutResult_;
			}
		}
		public override Record CreateCurrentRecord()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Each call asks the native object for a new Record and converts the result.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_CreateCurrentRecord_(this.ToHandle(), out var _OutResult_).ThrowIfError();
			return Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}
		public override Record CreateLastRunRecord()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Works like CreateCurrentRecord but calls the last-run record function. The two
			// differ only in which native export they call.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_CreateLastRunRecord_(this.ToHandle(), out var _OutResult_).ThrowIfError();
			return Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}
		public override void Run()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Returns nothing. Any failure reaches the caller only through ThrowIfError, and
			// results are read back through the getters.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_Run_(this.ToHandle()).ThrowIfError();
		}
		public override ITool CopyBase(ToolCopyModeConstants copyMode)
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// The copy mode is passed by value. The result is converted as an ITool, so the
			// concrete type is whatever the native side reports.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(this.ToHandle(), copyMode, out var _OutResult_).ThrowIfError();
			return Conversion.GetObject<ITool>(_OutResult_);
		}
		public override ILinkManager GetContainerAsILinkManager()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// The native container comes back as InstanceData and is converted to an ILinkManager.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_GetContainerAsILinkManager_const_(this.ToHandle(), out var _OutResult_).ThrowIfError();
			return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
		}
		public override void CheckRunConditionsSelf()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Produces no value. The only outcome visible here is whether ThrowIfError throws.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_CheckRunConditionsSelf_const_(this.ToHandle()).ThrowIfError();
		}
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// The answer comes back as a one-byte bool from the native object.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_IsCheckRunConditionsDelegateToOwner_const_(this.ToHandle(), out var _OutResult_).ThrowIfError();
			return _OutResult_;
		}
		public override void ResumeAndRaiseChangedEvent()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Forwarded as is. The wrapper checks nothing about suspension state before calling.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_ResumeAndRaiseChangedEvent_(this.ToHandle()).ThrowIfError();
		}
		public override void SuspendChangedEvent()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Forwarded directly, like ResumeAndRaiseChangedEvent. Pairing the two calls is left
			// to the caller and the native side.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_SuspendChangedEvent_(this.ToHandle()).ThrowIfError();
		}
		public override TypeMeta GetTypeMeta()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Metadata is fetched from the native object on each call and converted to a TypeMeta.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_GetTypeMeta_const_(this.ToHandle(), out var _OutResult_).ThrowIfError();
			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}
		public override string ToString()
		{
			if (this._interopHandle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Unlike the default object.ToString, this throws ObjectDisposedException on a
			// disposed wrapper, so string interpolation or logging of such an instance throws as
			// well.
			InteropSupport.MivaNix_Geometry_IntersectLineEllipseTool_ToString_(this.ToHandle(), out var _OutResult_).ThrowIfError();
			return Conversion.GetString(_OutResult_);
		}
		public override int GetHashCode()
		{
			if (this.Handle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// The hash is taken from the native address, so it agrees with Equals. A disposed
			// wrapper throws here and can no longer be looked up in a dictionary or set.
			return this.Handle.Address.GetHashCode();
		}
		
		public override bool Equals(object obj)
		{
			// The type test comes first, so null or an object of another type returns false
			// without the disposal check being reached.
			if (!(obj is IntersectLineEllipseTool other))
				return false;
			if (this.Handle == null || other.Handle == null) throw new System.ObjectDisposedException(nameof(Handle));
			// Two wrappers are equal when they point at the same native address, even if they are
			// different managed objects.
			return this.Handle.Address.Equals(other.Handle.Address);
		}
		
		public static bool operator==(IntersectLineEllipseTool a, IntersectLineEllipseTool b)
		{
			// Trace: a and b both null gives true. A null a with a non-null b gives false. A
			// non-null a with a null b goes to Equals(null), which fails the type test and returns
			// false.
			if ((object)a == null) return (object)b == null;
			return a.Equals(b);
		}
		
		public static bool operator!=(IntersectLineEllipseTool a, IntersectLineEllipseTool b)
		{
			// Defined as the negation of operator== so that both operators always agree, including
			// in the null cases.
			return !(a == b);
		}
	}
}
