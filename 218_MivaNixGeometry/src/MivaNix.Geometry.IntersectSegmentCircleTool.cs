/*
 * Wraps a native tool object, reached through P/Invoke, whose settable inputs are a LineSegment, a
 * Circle and an image, and whose read-only results include a Boolean Intersects, an integer
 * NumPoints and the doubles X0, Y0, X1 and Y1. Each public member first checks that the wrapper
 * still holds its interop handle. It then calls the matching exported function in the nested
 * InteropSupport class and passes the handle. The returned status goes through ThrowIfError before
 * any out value is read, and native objects that come back are turned into managed wrappers
 * through Conversion. Events are bridged by small handler classes that keep a native callback
 * delegate and raise the managed event when the native side calls back. EventManager keys each
 * subscription by handle and a fixed numeric event id, and equality rests on the native address
 * rather than on managed identity.
 */
namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;
	using System.Runtime.InteropServices;
	using MivaNix.Geometry;
	using System;
	
	/// <summary>
	/// A Bundling class for any one of a set of geometrical functions.
	/// </summary>
	public sealed class IntersectSegmentCircleTool : MivaNix.Geometry.Implementation.GeometryToolBase, Cognex.Rbbt.IObject
	{

		/// <summary>
		/// Holds every native entry point and event bridge for this wrapper. Each imported function
		/// returns an InstanceData status that the caller must check with ThrowIfError, and returns
		/// any real result through an out parameter.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// The native side calls these delegate shapes back: the two-argument forms carry an
			/// extra instance-data payload that becomes the event arguments, and the one-argument
			/// forms carry only the sender.
			/// </summary>
			public delegate void IntersectSegmentCircleToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			public delegate void IntersectSegmentCircleToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
			public delegate void IntersectSegmentCircleToolRanEventCallback(InstanceData sender);
			public delegate void IntersectSegmentCircleToolRunningEventCallback(InstanceData sender);
			/// <summary>
			/// Bridges the native changed notification to the managed Changed event. The
			/// constructor builds the callback once, and Subscribe hands that same delegate to the
			/// native library.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// The delegate lives in a field so that it stays reachable for as long as this
				/// handler object lives. If only a temporary were passed to native code, the
				/// garbage collector could reclaim a delegate the native side may still call.
				/// </summary>
				IntersectSegmentCircleToolChangedEventCallback callback;
				public ChangedEvent()
				{
					callback = new IntersectSegmentCircleToolChangedEventCallback((sender, arg0) =>
					{
						// Both the sender and the payload arrive as native instance data and are
						// converted to managed objects before Raise forwards them to the
						// subscribed handlers.
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
					});
				}

				/// <summary>
				/// The base handler calls this when a subscriber is attached. The subscriber id and
				/// the release pointer it receives are passed straight through, and a failed native
				/// status is turned into an exception.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				/// <summary>
				/// Detaching uses the same subscriber id that Subscribe registered, so the native
				/// side can find and drop that one registration.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Same bridge pattern as ChangedEvent, but the native callback carries no payload, so
			/// subscribers always get EventArgs.Empty.
			/// </summary>
			public class RanEvent : InteropEventHandler<EventArgs>
			{
				IntersectSegmentCircleToolRanEventCallback callback;
				public RanEvent()
				{
					callback = new IntersectSegmentCircleToolRanEventCallback((sender) =>
					{
						// No argument object is built from native data here; the shared empty
						// instance is passed on every raise.
						Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
					});
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Bridges the native running notification in the same way RanEvent does, with a sender
			/// only and EventArgs.Empty as arguments.
			/// </summary>
			public class RunningEvent : InteropEventHandler<EventArgs>
			{
				IntersectSegmentCircleToolRunningEventCallback callback;
				public RunningEvent()
				{
					callback = new IntersectSegmentCircleToolRunningEventCallback((sender) =>
					{
						Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
					});
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// Bridges the native name-changing notification. The payload is converted to
			/// CancelChangingStringEventArgs, so handlers receive the argument type whose name
			/// suggests they can cancel the rename.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<MivaNix.CancelChangingStringEventArgs>
			{
				IntersectSegmentCircleToolNameChangingEventCallback callback;
				public NameChangingEvent()
				{
					callback = new IntersectSegmentCircleToolNameChangingEventCallback((sender, arg0) =>
					{
						// Like ChangedEvent, the second native argument is converted to the typed
						// argument object rather than being dropped.
						Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));
					});
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			/// <summary>
			/// The native construct call returns its status and the new object's instance data
			/// separately. The caller must check the status before it uses the out value.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Construct_(out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_CurrentRecordEnable(IntPtr instance, out MivaNix.Geometry.IntersectSegmentCircleCurrentRecordConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_InputCircle(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The I1 marshaling makes the native Boolean a single byte instead of the default
			/// four-byte Win32 BOOL. The same attribute appears on every bool in this class and
			/// must match the native signature.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Intersects(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_LastRunRecordDiagEnable(IntPtr instance, out MivaNix.Geometry.IntersectSegmentCircleLastRunRecordDiagConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_LastRunRecordEnable(IntPtr instance, out MivaNix.Geometry.IntersectSegmentCircleLastRunRecordConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_NumPoints(IntPtr instance, out int _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Segment(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_X0(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_X1(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Y0(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Y1(IntPtr instance, out double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Strings come back as raw pointers rather than as marshaled strings, and callers
			/// convert them with Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The suspension state crosses the boundary as a plain int, not a Boolean.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_CurrentRecordEnable(IntPtr instance, MivaNix.Geometry.IntersectSegmentCircleCurrentRecordConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_InputCircle(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_LastRunRecordDiagEnable(IntPtr instance, MivaNix.Geometry.IntersectSegmentCircleLastRunRecordDiagConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_LastRunRecordEnable(IntPtr instance, MivaNix.Geometry.IntersectSegmentCircleLastRunRecordConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_Segment(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_InputImage(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			/// <summary>
			/// The name is marshaled as a UTF-16 wide string, which CharSet.Unicode and LPWStr both
			/// set. A native side that expects another encoding would read it wrong.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll", CharSet = CharSet.Unicode)]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPWStr)] string value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Set_Parent(IntPtr instance, IntPtr value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Run_(IntPtr instance);

			/// <summary>
			/// The copy mode goes across as the enum value itself, and the copy comes back as
			/// instance data that the caller wraps as an ITool.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, MivaNix.ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_CheckRunConditionsSelf_const_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// These static getters take no instance pointer. They return per-type long values
			/// through the out parameter.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfSegment(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfInputCircle(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfNumPoints(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfX0(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfY0(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfX1(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfY1(out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_Member_Get_SfIntersects(out long _OutResult_);

			/// <summary>
			/// Each event has a Subscribe and Unsubscribe pair. Subscribe takes the managed
			/// callback delegate and a release pointer, and Unsubscribe needs only the instance and
			/// subscriber id.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentCircleToolChangedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentCircleToolRanEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentCircleToolRunningEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, IntersectSegmentCircleToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_IntersectSegmentCircleTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
		}
		/// <summary>
		/// Default Constructor
		/// </summary>
		public IntersectSegmentCircleTool() : base()
		{
			// Builds a brand-new native object. The status returned by Construct_ is checked
			// first, so if construction fails an exception is thrown and no handle is ever
			// wrapped.
			InstanceData _OutResult_;
			InstanceData __ret = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Construct_(out _OutResult_);
			__ret.ThrowIfError();
			// The wrapper owns the new native object through this handle, and every later member
			// call passes it back to the native library.
			_interopHandle = new InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Wraps an existing native object without constructing one, which is the path for objects
		/// that arrive from native code. A null handle here makes every later member throw
		/// ObjectDisposedException.
		/// </summary>
		internal IntersectSegmentCircleTool(InteropHandle handle) : base()
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// Exposes the stored handle through the interface type. Event accessors and GetHashCode
		/// use this property rather than the field.
		/// </summary>
		public override IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		/// <summary>
		/// A null value is treated as disposed: every member checks it and throws
		/// ObjectDisposedException("Handle") before calling native code.
		/// </summary>
		InteropHandle _interopHandle;

		/// <summary>
		/// The add and remove accessors route through EventManager under event id 0. The native
		/// subscription is made by the nested ChangedEvent handler type passed as the second type
		/// argument.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The id passed here must match the one used in remove. If the two differed,
				// removing a handler would not find the subscription that add created.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}
		/// <summary>
		/// Uses event id 1 with the RanEvent bridge. Each of the four events has its own id
		/// (Changed 0, Ran 1, Running 2, NameChanging 3), so subscriptions on the same handle do
		/// not collide.
		/// </summary>
		public override event EventHandler<EventArgs> Ran
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
			}
		}
		/// <summary>
		/// Uses event id 2 with the RunningEvent bridge. Like Ran, it delivers only a sender and
		/// empty arguments.
		/// </summary>
		public override event EventHandler<EventArgs> Running
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
			}
		}
		/// <summary>
		/// Uses event id 3 with the NameChangingEvent bridge, and handlers receive
		/// CancelChangingStringEventArgs.
		/// </summary>
		public override event EventHandler<MivaNix.CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<MivaNix.CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
			}
			remove
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<MivaNix.CancelChangingStringEventArgs>(Handle, 3, value);
			}
		}

		/// <summary>
		/// Every read and write goes to the native object and nothing is cached on the managed
		/// side, so each access is a native call and always reflects the current native state.
		/// </summary>
		public IntersectSegmentCircleCurrentRecordConstants CurrentRecordEnable
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				MivaNix.Geometry.IntersectSegmentCircleCurrentRecordConstants _OutResult_;
				// Conversion.ToHandle(this) gives the native pointer for this wrapper. The enum
				// result is written straight into the out variable.
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out _OutResult_);
				// The status is checked before the out value is returned, so a failed native call
				// throws instead of returning a default enum value.
				_result.ThrowIfError();

				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Reads return a managed wrapper converted from native instance data, and writes pass the
		/// native handle of the given circle instead of a copy of its fields.
		/// </summary>
		public MivaNix.Circle InputCircle
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_InputCircle(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				// Conversion.GetObject turns the returned instance data into a Circle wrapper.
				// Whether repeated reads give the same managed instance depends on Conversion.
				return Conversion.GetObject<MivaNix.Circle>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The circle is passed as its native handle, and any rejection by the native side
				// comes back as a failed status, which ThrowIfError turns into an exception.
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_InputCircle(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only: there is no setter, and the value comes from the native object on every read.
		/// </summary>
		public bool Intersects
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				bool _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Intersects(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		public IntersectSegmentCircleLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				MivaNix.Geometry.IntersectSegmentCircleLastRunRecordDiagConstants _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		public IntersectSegmentCircleLastRunRecordConstants LastRunRecordEnable
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				MivaNix.Geometry.IntersectSegmentCircleLastRunRecordConstants _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only integer obtained from the native object. The wrapper neither checks nor limits
		/// the range of the value it returns.
		/// </summary>
		public int NumPoints
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				int _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_NumPoints(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>
		/// Same handle-passing pattern as InputCircle: the segment is handed over as a native
		/// handle and is read back as a LineSegment wrapper.
		/// </summary>
		public LineSegment Segment
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Segment(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetObject<LineSegment>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// Conversion.ToHandle(value) supplies the segment's native pointer. How a null
				// segment is handled is left to Conversion and the native side.
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_Segment(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		/// <summary>
		/// X0, X1, Y0 and Y1 are all read-only doubles, each fetched from the native object through
		/// its own exported getter.
		/// </summary>
		public double X0
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_X0(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		public double X1
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_X1(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		public double Y0
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Y0(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		public double Y1
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				double _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Y1(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>
		/// Overrides the base tool's InputImage and uses the same handle-passing pattern as the
		/// other object-valued inputs.
		/// </summary>
		public override MivaNix.IImage InputImage
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_InputImage(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetObject<MivaNix.IImage>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// The image is passed as its native handle, so the native tool refers to the image
				// object itself.
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		/// <summary>
		/// Boolean flag stored natively, with getter and setter using single-byte Boolean
		/// marshaling.
		/// </summary>
		public override bool FailOnInvalidDataBinding
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				bool _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only. It returns the native pin collection wrapped as a ToolPinTrackingCollection,
		/// and Outputs follows the same pattern.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Inputs(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// The getter turns a native string pointer into a managed string. The setter passes the
		/// managed string as UTF-16.
		/// </summary>
		public override string Name
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				IntPtr _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Name(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				// GetString builds the managed string from the pointer the native getter returned.
				return Conversion.GetString(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// A rename goes through the native setter, and the native side is where
				// NameChanging subscribers get their chance to react.
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only collection of output pins, wrapped from native instance data in the same way
		/// as Inputs.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Outputs(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// Read-only. It returns the native run status as an IRunStatus, and each read makes a
		/// fresh native call.
		/// </summary>
		public override IRunStatus RunStatus
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_RunStatus(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetObject<IRunStatus>(_OutResult_);
			}
		}

		public override bool Enabled
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				bool _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Enabled(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only string fetched through a native pointer and converted with GetString, like
		/// Name.
		/// </summary>
		public override string ID
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				IntPtr _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_ID(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetString(_OutResult_);
			}
		}

		/// <summary>
		/// The parent is exchanged as a native handle in both directions: reads wrap it as IObject,
		/// and writes pass the native pointer of the given object.
		/// </summary>
		public override Cognex.Rbbt.IObject Parent
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				InstanceData _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_Parent(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
			}
			set
			{
				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				// Setting the parent passes only the handle of the new parent. Any links between
				// the objects are kept on the native side.
				InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only int reported by the native object. It is changed only through the native
		/// SuspendChangedEvent and ResumeAndRaiseChangedEvent calls, not through a setter.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{

				if (_interopHandle == null)
					throw new ObjectDisposedException("Handle");
				int _OutResult_;
				InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
				_result.ThrowIfError();

				return _OutResult_;
			}
		}

		/// <summary>
		/// Asks the native tool to build a record and wraps the returned instance data as a Record.
		/// CreateLastRunRecord follows the same pattern.
		/// </summary>
		public override MivaNix.Record CreateCurrentRecord()
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_CreateCurrentRecord_(Conversion.ToHandle(this), out _OutResult_);
			_result.ThrowIfError();

			return Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}

		/// <summary>
		/// Uses its own native entry point. Its result is wrapped as a Record in the same way as
		/// CreateCurrentRecord.
		/// </summary>
		public override MivaNix.Record CreateLastRunRecord()
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_CreateLastRunRecord_(Conversion.ToHandle(this), out _OutResult_);
			_result.ThrowIfError();

			return Conversion.GetObject<MivaNix.Record>(_OutResult_);
		}

		/// <summary>
		/// Runs the tool natively. The call returns no value; success or failure shows only through
		/// the status that ThrowIfError checks, and results are then read through the output
		/// properties.
		/// </summary>
		public override void Run()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// The copy mode is forwarded unchanged, and the new native tool comes back wrapped as an
		/// ITool rather than as this concrete type.
		/// </summary>
		public override ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out _OutResult_);
			_result.ThrowIfError();

			return Conversion.GetObject<ITool>(_OutResult_);
		}

		/// <summary>
		/// Returns the native container viewed as an ILinkManager, wrapped through Conversion.
		/// </summary>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out _OutResult_);
			_result.ThrowIfError();

			return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
		}

		/// <summary>
		/// Check to see if the tool has enough information to run.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Returns the native answer as a single-byte Boolean, after checking the status like every
		/// other getter.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			bool _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out _OutResult_);
			_result.ThrowIfError();

			return _OutResult_;
		}

		/// <summary>
		/// Resume notifying the changed event of the object, and raise a change event.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Temporarily disable notification of the changed event of the object.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Fetches the type metadata from the native object on each call and wraps it as a
		/// TypeMeta.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			InstanceData _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
			_result.ThrowIfError();

			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}

		/// <summary>
		/// Even the string form comes from native code, so calling ToString on a wrapper whose
		/// handle is null throws ObjectDisposedException instead of returning a default text.
		/// </summary>
		public override string ToString()
		{

			if (_interopHandle == null)
				throw new ObjectDisposedException("Handle");
			IntPtr _OutResult_;
			InstanceData _result = InteropSupport.MivaNix_Geometry_IntersectSegmentCircleTool_ToString_(Conversion.ToHandle(this), out _OutResult_);
			_result.ThrowIfError();

			return Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// The hash comes from the native address, so two wrappers around the same native object
		/// hash the same. A null handle throws instead of yielding a hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
				throw new ObjectDisposedException("Handle");
			return Handle.Address.GetHashCode();
		}
		/// <summary>
		/// Equality compares hash codes, which come from the native handle address, and the
		/// addresses. Two wrappers around the same native object are equal even if they are
		/// distinct managed instances.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Objects of any other type, and null, fail the pattern test and give false.
			if (!(obj is IntersectSegmentCircleTool other))
				return false;
			// Both sides' GetHashCode run first, so a wrapper whose handle is null throws
			// ObjectDisposedException instead of comparing as unequal.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}
		/// <summary>
		/// Casting to object makes the null checks use reference comparison rather than calling
		/// this operator again.
		/// </summary>
		public static bool operator ==(IntersectSegmentCircleTool a, IntersectSegmentCircleTool b)
		{
			// Two null references are equal, and a null left side with a non-null right side is
			// unequal.
			if ((object)a == null)
				return (object)b == null;
			// With a non-null left side the result comes from Equals, which returns false when the
			// right side is null.
			return a.Equals(b);
		}
		/// <summary>
		/// Defined as the exact negation of ==, so the two operators can never disagree.
		/// </summary>
		public static bool operator !=(IntersectSegmentCircleTool a, IntersectSegmentCircleTool b)
		{
			return !(a == b);
		}
		/// <summary>
		/// Each of these constants is a distinct power of two, from 256 (2 to the 8th) up to 262144
		/// (2 to the 18th), so any set of them can be combined with bitwise OR and tested with AND
		/// without overlap. For example, 2048 | 4096 = 6144.
		/// </summary>
		public const long SfLastRunRecordEnable = 256;
		public const long SfLastRunRecordDiagEnable = 512;
		public const long SfCurrentRecordEnable = 1024;
		public const long SfSegment = 2048;
		public const long SfInputCircle = 4096;
		public const long SfNumPoints = 8192;
		public const long SfX0 = 16384;
		public const long SfY0 = 32768;
		public const long SfX1 = 65536;
		public const long SfY1 = 131072;
		/// <summary>
		/// The highest bit in the set. A new constant added after it would need to be 524288 to
		/// keep each value a single distinct bit.
		/// </summary>
		public const long SfIntersects = 262144;
	}
}
