/*
 * Wraps a native point-to-circle distance tool in a managed class: a constructor either creates a
 * native instance or adopts one, and each property, event and most methods forward to a P/Invoke
 * import in the nested InteropSupport class, using the handle held in _interopHandle. Each native
 * call returns an InstanceData status, and ThrowIfError is called on it before any out value is
 * converted or returned, so native failures reach callers as managed exceptions. The point X and
 * Y, InputCircle and InputImage can be set, while Distance, CircleX and CircleY can only be read.
 * Events are bridged by small handler classes that keep a native callback delegate and raise the
 * managed event through their base class. Equality and hashing compare the native handle address
 * rather than managed object identity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
	/// <summary>
	/// Implements a distance point to circle tool.
	/// </summary>
	public sealed class DistancePointCircleTool : 
		Implementation.GeometryToolBase, IObject
	{
		/// <summary>
		/// The only instance field declared here; it is assigned only in the two constructors, and
		/// the Handle property returns it to every member that talks to the native object.
		/// </summary>
		private InteropHandle _interopHandle;

		/// <summary>
		/// Initializes a new instance of the <see cref="DistancePointCircleTool" /> class from an existing handle.
		/// </summary>
		/// <param name="handle">The handle of the native object.</param>
		internal DistancePointCircleTool(
			InteropHandle handle)
		{
			// Wraps a native object that already exists, so unlike the public constructor this
			// makes no native Construct call; the handle is stored exactly as given.
			_interopHandle = handle;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="DistancePointCircleTool" /> class.
		/// </summary>
		public DistancePointCircleTool()
		{
			// _result_ receives the native status and _OutResult_ the new instance; both are
			// InstanceData because the imports use that type for statuses and for object
			// references alike.
			InstanceData _result_, _OutResult_;

			// Asks the native library for a fresh tool; the object comes back through the out
			// parameter, while the return value carries only the status.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Construct_(
				out _OutResult_);
			// Checked before wrapping, so when native construction fails the exception leaves the
			// constructor and no InteropHandle is built around an invalid result.
			_result_.ThrowIfError();

			// From here on every member reaches the native object through this handle by way of
			// the Handle property.
			_interopHandle = new InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Gets the unmanaged handle of the encapuslated native object.
		/// </summary>
		/// <remarks>This member supports the Cognex interop infrastructure and is not intended
		/// to be used directly from application code.</remarks>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{ 
			// Returns the stored field as IInteropHandle; the members below test this value for
			// null before each native call and throw ObjectDisposedException when it is null.
			get { return _interopHandle; }
		}


		/// <summary>
		/// Last Run Record Enable Flag
		/// </summary>
		public const long SfLastRunRecordEnable = 256;

		/// <summary>
		/// Last Run Record Diag Enalbe Flag
		/// </summary>
		public const long SfLastRunRecordDiagEnable = 512;

		/// <summary>
		/// Current Record Enable Flag
		/// </summary>
		public const long SfCurrentRecordEnable = 1024;

		/// <summary>
		/// X Flag
		/// </summary>
		public const long SfX = 2048;

		/// <summary>
		/// Y Flag
		/// </summary>
		public const long SfY = 4096;

		/// <summary>
		/// Input Circle Flag
		/// </summary>
		public const long SfInputCircle = 8192;

		/// <summary>
		/// Distance Flag
		/// </summary>
		public const long SfDistance = 16384;

		/// <summary>
		/// Circle X Flag
		/// </summary>
		public const long SfCircleX = 32768;

		/// <summary>
		/// Circle Y Flag
		/// </summary>
		public const long SfCircleY = 65536;

		#region Interop Handler (for internal use)
		/// <summary>
		/// Handles actual interop.
		/// </summary>
		/// <remarks>This class supports the Cognex interop infrastructure and is not intended
		/// to be used directly from application code.</remarks>
		private class InteropSupport
		{
			#region MemberSetup

			/// <summary>
			/// Each of these imports reads one Sf value from the native side as a 64-bit integer,
			/// the same type as the long constants above; those constants are distinct powers of
			/// two from 256 (2^8) to 65536 (2^16), so each occupies one bit and they can be
			/// combined with bitwise OR, for example SfX | SfY = 2048 + 4096 = 6144, and tested
			/// with &amp;.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfLastRunRecordEnable(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfLastRunRecordDiagEnable(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfCurrentRecordEnable(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfX(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfY(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfInputCircle(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfDistance(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfCircleX(
					out System.Int64 _OutResult_);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Member_Get_SfCircleY(
					out System.Int64 _OutResult_);
			#endregion

			#region Constructor interops
			/// <summary>
			/// Creates a native tool and reports it through the out InstanceData; in this class it
			/// is called only from the public constructor.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Construct_(
					out InstanceData _OutResult_);
			#endregion

			#region Api interops

			/// <summary>
			/// Getters in this region share one shape: the first argument is the raw tool pointer,
			/// the value comes back through an out parameter, and the returned InstanceData is the
			/// status the managed side checks.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_CurrentRecordEnable(
					IntPtr instance, out DistancePointCircleCurrentRecordConstants
					_OutResult_);

			/// <summary>
			/// Distance, CircleX, CircleY, X and Y cross as plain doubles, so the managed
			/// properties need no conversion beyond the status check.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Distance(
					IntPtr instance, out System.Double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_LastRunRecordDiagEnable(
					IntPtr instance, out DistancePointCircleLastRunRecordDiagConstants
					_OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_LastRunRecordEnable(
					IntPtr instance, out DistancePointCircleLastRunRecordConstants
					_OutResult_);

			/// <summary>
			/// Object-valued getters such as this one return an InstanceData reference, which the
			/// managed properties turn into wrapper objects with Conversion.GetObject.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_InputCircle(
					IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_CircleX(
					IntPtr instance, out System.Double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_CircleY(
					IntPtr instance, out System.Double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_X(
					IntPtr instance, out System.Double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Y(
					IntPtr instance, out System.Double _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_InputImage(
					IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// MarshalAs I1 makes the bool cross the boundary as a single byte instead of the
			/// runtime's default four-byte Win32 BOOL; the Enabled and
			/// IsCheckRunConditionsDelegateToOwner imports and the bool setters use the same
			/// marshalling.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_FailOnInvalidDataBinding(
					IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean
					_OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Inputs(
					IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Strings come back as a raw IntPtr rather than a marshalled string, and the Name, ID
			/// and ToString members turn that pointer into a managed string with
			/// Conversion.GetString.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Name(
					IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Outputs(
					IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_RunStatus(
					IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Enabled(
					IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean
					_OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_ID(
					IntPtr instance, out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_Parent(
					IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The suspension state arrives as a 32-bit integer, matching the Int32 type of the
			/// ChangedEventSuspended property, rather than as a bool.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Get_ChangedEventSuspended(
					IntPtr instance, out System.Int32 _OutResult_);

			/// <summary>
			/// Setters pass the new value directly and return only a status; enum parameters such
			/// as this one are marshalled as their underlying integer type.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_CurrentRecordEnable(
					IntPtr instance, DistancePointCircleCurrentRecordConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_LastRunRecordDiagEnable(
					IntPtr instance, DistancePointCircleLastRunRecordDiagConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_LastRunRecordEnable(
					IntPtr instance, DistancePointCircleLastRunRecordConstants newVal);

			/// <summary>
			/// Object-valued setters take the other object's raw pointer, which the managed
			/// properties obtain with Conversion.ToHandle.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_InputCircle(
					IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_X(
					IntPtr instance, System.Double newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_Y(
					IntPtr instance, System.Double newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_InputImage(
					IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_FailOnInvalidDataBinding(
					IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean value);

			/// <summary>
			/// LPUTF8Str marshals the managed string as a null-terminated UTF-8 buffer for the
			/// duration of the call.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_Name(
					IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] System.String
					value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_Enabled(
					IntPtr instance, [MarshalAs(UnmanagedType.I1)] System.Boolean value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Set_Parent(
					IntPtr instance, IntPtr value);

			/// <summary>
			/// Both record factories hand back a record object through the out parameter, which the
			/// managed methods wrap as Record.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_CreateCurrentRecord_(
					IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_CreateLastRunRecord_(
					IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Run takes only the tool pointer, so the outcome of a run can reach the caller only
			/// through the returned status.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_Run_(IntPtr instance);

			/// <summary>
			/// The copy mode enum is passed by value and the copied tool comes back as InstanceData
			/// for wrapping.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(
					IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData
					_OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_GetContainerAsILinkManager_const_(
					IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Nothing but a status is returned, so the result of the check can reach the caller
			/// only through that status, which CheckRunConditionsSelf passes to ThrowIfError.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_CheckRunConditionsSelf_const_(
					IntPtr instance);

			/// <summary>
			/// Returns the delegation answer through a one-byte bool out parameter alongside the
			/// usual status.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_IsCheckRunConditionsDelegateToOwner_const_(
					IntPtr instance, [MarshalAs(UnmanagedType.I1)] out System.Boolean
					_OutResult_);

			/// <summary>
			/// Resume and suspend take nothing beyond the tool pointer and return only a status.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_ResumeAndRaiseChangedEvent_(
					IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_SuspendChangedEvent_(
					IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_GetTypeMeta_const_(
					IntPtr instance, out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_ToString_(
					IntPtr instance, out IntPtr _OutResult_);

			#endregion

			#region Event interops

			#region ChangedEvent
			/// <summary>
			/// Bridges the native Changed notification to managed subscribers: it builds the native
			/// callback once and overrides Subscribe and Unsubscribe to register or remove it with
			/// the native side.
			/// </summary>
			public class ChangedEvent : 
									Cognex.Rbbt.Interop.InteropEventHandler<
										MivaNix.ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field holds a managed reference to it for as long as
				/// this handler object lives; a delegate passed to native code that the garbage
				/// collector reclaims would leave the native side calling code that no longer
				/// exists.
				/// </summary>
				private DistancePointCircleToolChangedEventCallback callback;

				public ChangedEvent()
				{
					// When the native side fires, the sender and the argument InstanceData are
					// converted to managed objects and handed to the base Raise method.
					callback = new DistancePointCircleToolChangedEventCallback((InstanceData sender, InstanceData arg0) => {  base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));  });
				}

				/// <summary>
				/// Registers the stored callback under the given subscriber ID and passes
				/// releaseGCHandleFP through unchanged; a failed registration throws.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				/// <summary>
				/// Removes the registration for this subscriber ID on the given owner; a failure
				/// throws like every other native call here.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			#endregion

			#region RanEvent
			/// <summary>
			/// Same pattern as ChangedEvent, but the native callback supplies only the sender.
			/// </summary>
			public class RanEvent : 
									Cognex.Rbbt.Interop.InteropEventHandler<
										System.EventArgs>
			{
				private DistancePointCircleToolRanEventCallback callback;

				public RanEvent()
				{
					// No argument arrives from native code, so subscribers always receive
					// EventArgs.Empty.
					callback = new DistancePointCircleToolRanEventCallback((InstanceData sender) => {  base.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);  });
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			#endregion

			#region RunningEvent
			/// <summary>
			/// Identical in shape to RanEvent: the callback carries only the sender and subscribers
			/// receive EventArgs.Empty.
			/// </summary>
			public class RunningEvent : 
									Cognex.Rbbt.Interop.InteropEventHandler<
										System.EventArgs>
			{
				private DistancePointCircleToolRunningEventCallback callback;

				public RunningEvent()
				{
					callback = new DistancePointCircleToolRunningEventCallback((InstanceData sender) => {  base.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);  });
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			#endregion

			#region NameChangingEvent
			/// <summary>
			/// Bridges the name-changing notification; the argument is delivered as
			/// CancelChangingStringEventArgs.
			/// </summary>
			public class NameChangingEvent : 
									Cognex.Rbbt.Interop.InteropEventHandler<
										MivaNix.CancelChangingStringEventArgs>
			{
				private DistancePointCircleToolNameChangingEventCallback callback;

				public NameChangingEvent()
				{
					// The native argument is converted with Conversion.GetObject before Raise,
					// just as in ChangedEvent.
					callback = new DistancePointCircleToolNameChangingEventCallback((InstanceData sender, InstanceData arg0) => {  base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<MivaNix.CancelChangingStringEventArgs>(arg0));  });
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					InteropSupport.MivaNix_Geometry_DistancePointCircleTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}
			#endregion

			#region
			/// <summary>
			/// The callback signatures differ by event: Changed and NameChanging pass the sender
			/// plus one argument, while Ran and Running pass only the sender.
			/// </summary>
			public delegate void DistancePointCircleToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
			/// <summary>
			/// Each Subscribe import takes the event source, a subscriber ID, the managed callback
			/// and a function pointer for releasing a GC handle; the matching Unsubscribe import
			/// needs only the source and the ID.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_ChangedEvent_Subscribe(
					IntPtr instance, long subscriberId, DistancePointCircleToolChangedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_ChangedEvent_Unsubscribe(
					IntPtr instance, long subscriberId);
			public delegate void DistancePointCircleToolRanEventCallback(InstanceData sender);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_RanEvent_Subscribe(
					IntPtr instance, long subscriberId, DistancePointCircleToolRanEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_RanEvent_Unsubscribe(
					IntPtr instance, long subscriberId);
			public delegate void DistancePointCircleToolRunningEventCallback(InstanceData sender);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_RunningEvent_Subscribe(
					IntPtr instance, long subscriberId, DistancePointCircleToolRunningEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_RunningEvent_Unsubscribe(
					IntPtr instance, long subscriberId);
			public delegate void DistancePointCircleToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_NameChangingEvent_Subscribe(
					IntPtr instance, long subscriberId, DistancePointCircleToolNameChangingEventCallback callback, IntPtr releaseGCHandle);
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData
				MivaNix_Geometry_DistancePointCircleTool_NameChangingEvent_Unsubscribe(
					IntPtr instance, long subscriberId);
			#endregion

			#endregion
		}
		#endregion

		#region Event definitions

        /// <summary>
        /// Occurs when the tool has changed.
        /// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			// Adding a handler goes through EventManager with the handle, the number 0 for this
			// event, and the InteropSupport.ChangedEvent type that supplies the native callback.
			add
			{
				// Guard shared by every member: a null Handle means there is no native object to
				// talk to, so ObjectDisposedException is thrown before anything else happens.
				if (Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Subscribe<ChangedEventArgs,InteropSupport.ChangedEvent>(Handle, 0, value);				
			}
			// Removal passes the same handle and number 0 as add, so both refer to the same event;
			// it needs no handler type.
			remove
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
			}
		}

        /// <summary>
        /// Occurs when the tool has ran.
        /// </summary>
		public override event EventHandler<EventArgs> Ran
		{
			add
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				// Ran uses number 1, Running 2 and NameChanging 3, so each of the four events
				// pairs the same handle with its own number; a new event would need a number not
				// already taken.
				EventManager.Subscribe<EventArgs,InteropSupport.RanEvent>(Handle, 1, value);				
			}
			remove
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
			}
		}

        /// <summary>
        /// Occurs before the tool runs.
        /// </summary>
		public override event EventHandler<EventArgs> Running
		{
			add
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				// Number 2 is paired with the RunningEvent handler type.
				EventManager.Subscribe<EventArgs,InteropSupport.RunningEvent>(Handle, 2, value);				
			}
			remove
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
			}
		}

        /// <summary>
        /// Occurs before the tool name changes.
        /// </summary>
		public override event EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				// Number 3 is paired with the NameChangingEvent handler type.
				EventManager.Subscribe<CancelChangingStringEventArgs,InteropSupport.NameChangingEvent>(Handle, 3, value);				
			}
			remove
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
			}
		}
		#endregion // Event definitions

        #region Properties

        /// <summary>
        /// Gets or sets a value that indicates how the tool records its status at runtime.
        /// </summary>
        public DistancePointCircleCurrentRecordConstants CurrentRecordEnable 
		{ 
			// Property getters follow one sequence: null guard, native call with
			// Conversion.ToHandle(this), ThrowIfError, then return; the out value is returned only
			// after the status passes.
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				DistancePointCircleCurrentRecordConstants _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
			set
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				// Setters skip the local status variable and call ThrowIfError directly on the
				// status the import returns.
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}  
		}

        /// <summary>
        /// Gets the distance 
        /// </summary>
        public Double Distance 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Double _OutResult_;

				// Distance has no setter, so its value can only be read back from the native
				// object.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Distance(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
		}


        /// <summary>
        /// Gets or sets a value that indicates how the tool records its status at runtime for diagnostic.
        /// </summary>
        public DistancePointCircleLastRunRecordDiagConstants LastRunRecordDiagEnable 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				DistancePointCircleLastRunRecordDiagConstants _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
			set
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}  
		}

        /// <summary>
        /// Gets or sets a value that indicates how the tool records its status at runtime.
        /// </summary>
        public DistancePointCircleLastRunRecordConstants LastRunRecordEnable 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				DistancePointCircleLastRunRecordConstants _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
			set
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}  
		}

        /// <summary>
        /// Gets or sets the input circle
        /// </summary>
        public Circle InputCircle 
		{ 
			// Returns a managed Circle built from the native object reference with
			// Conversion.GetObject.
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_InputCircle(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetObject<Circle>(_OutResult_);
			}  
			set
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				// The managed Circle is reduced to its raw pointer with Conversion.ToHandle before
				// crossing to the native side.
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_InputCircle(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}  
		}

        /// <summary>
        /// Gets the circle's X(center)
        /// </summary>
        public Double CircleX 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Double _OutResult_;

				// CircleX and CircleY are getter-only and read back from the native object like
				// Distance.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_CircleX(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
		}

        /// <summary>
        /// Gets the circle's Y(center)
        /// </summary>
        public Double CircleY 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Double _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_CircleY(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
		}

        /// <summary>
        /// Gets or sets the x of input point
        /// </summary>
        public Double X 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Double _OutResult_;

				// X and Y are readable and writable doubles passed straight through without
				// conversion.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_X(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
			set
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_X(Conversion.ToHandle(this), value).ThrowIfError();
			}  
		}

        /// <summary>
        /// Gets or sets the y of input point
        /// </summary>
        public Double Y 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Double _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Y(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
			set
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_Y(Conversion.ToHandle(this), value).ThrowIfError();
			}  
		}

        #region Overriden Properties


        /// <summary>
        ///  Gets or sets the input image for the Input image parameter, if it is unbound.
        /// </summary>
        public override IImage InputImage
        {
            get 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _OutResult_;

				// The native reference is wrapped as the IImage interface rather than as a
				// concrete image class.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_InputImage(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetObject<IImage>(_OutResult_);
            }
            set 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				// Like InputCircle, the image is passed to the native side as the raw pointer from
				// Conversion.ToHandle.
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }


        /// <summary>
        ///  Gets or sets a value determining whether bindings failing to connect cause tool to fail.
        /// </summary>
        public override bool FailOnInvalidDataBinding
        {
            get 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Boolean _OutResult_;

				// The value arrives as a one-byte bool because of the I1 marshalling on the
				// import.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
            }
            set 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        ///  List of all tool input parameters.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Inputs 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _OutResult_;

				// Inputs and Outputs are getter-only; the collection comes from the native side
				// and is wrapped with Conversion.GetObject.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Inputs(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}  
		}


        /// <summary>
        ///  Gets or sets the name of the tool.
        /// </summary>
        public override String Name
        {
            get 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				IntPtr _OutResult_;

				// The name comes back as an IntPtr to a native string, not as a managed string.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Name(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				// Conversion.GetString turns the native pointer into a managed string; ID and
				// ToString use the same conversion.
				return Conversion.GetString(_OutResult_);
            }
            set 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				// The managed string goes straight to the import, which marshals it as UTF-8.
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        ///  List of all tool output parameters.
        /// </summary>
        public override MivaNix.Implementation.ToolPinTrackingCollection Outputs 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _OutResult_;

				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Outputs(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}  
		}


        /// <summary>
        ///  Gets the run status.
        /// </summary>
        public override MivaNix.IRunStatus RunStatus 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _OutResult_;

				// The native run status is wrapped as the IRunStatus interface.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_RunStatus(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetObject<MivaNix.IRunStatus>(_OutResult_);
			}  
		}


        /// <summary>
        ///  Gets or sets a value determining whether the tool can run. If false, tool fails. If true, explicit rules for running the tool apply.
        /// </summary>
        public override bool Enabled
        {
            get 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				Boolean _OutResult_;

				// Enabled uses the same one-byte bool marshalling as FailOnInvalidDataBinding.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Enabled(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
            }
            set 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }


        /// <summary>
        ///  Gets the identifier of the tool.
        /// </summary>
        public override String ID 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				IntPtr _OutResult_;

				// ID is getter-only and is read as a native string pointer.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_ID(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetString(_OutResult_);
			}  
		}


        /// <summary>
        ///  Gets or sets the tools parent (an IToolGroup).
        /// </summary>
        public override Cognex.Rbbt.IObject Parent
        {
            get 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_, _OutResult_;

				// Parent is returned as the general IObject type, so callers that need a more
				// specific type must cast.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_Parent(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return Conversion.GetObject<Cognex.Rbbt.IObject>(_OutResult_);
            }
            set 
            {
	            if (Handle == null) throw new ObjectDisposedException("Handle");
				// The parent is passed by raw pointer, like InputCircle and InputImage.
				InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }


        /// <summary>
        ///  Gets the suspension state of the Changed event.
        /// </summary>
        public override Int32 ChangedEventSuspended 
		{ 
			get
			{
				if (Handle == null) throw new ObjectDisposedException("Handle");
				InstanceData _result_;
				System.Int32 _OutResult_;

				// Returned as the integer read from the native side, with no conversion to bool.
				_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out _OutResult_);
				_result_.ThrowIfError();

				return _OutResult_;
			}  
		}
        #endregion

		#endregion // Properties

        #region Methods

        /// <summary>
        /// Returns a current-status Record.
        /// </summary>
        /// <returns>Current record.</returns>
        public override MivaNix.Record CreateCurrentRecord()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _OutResult_;

			// Both record methods wrap the native result as Record after the status check.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_CreateCurrentRecord_(Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();

			return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }


        /// <summary>
        /// Returns a last-run Record.
        /// </summary>
        /// <returns>Last-run record.</returns>
        public override MivaNix.Record CreateLastRunRecord()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _OutResult_;

			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_CreateLastRunRecord_(Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();

			return Conversion.GetObject<MivaNix.Record>(_OutResult_);
        }


        /// <summary>
        ///  Runs this tool ignoring its Enabled state.
        /// </summary>
        public override void Run()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			// Only a status comes back, so a failed run throws instead of returning a value.
			InteropSupport.MivaNix_Geometry_DistancePointCircleTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }


        /// <summary>
        /// Copies this tool.
        /// </summary>
        /// <param name="copyMode">The copy mode.</param>
        /// <returns>A newly constructed tool.</returns>
        public override MivaNix.ITool CopyBase(ToolCopyModeConstants copyMode)
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _OutResult_;

			// The copy is returned as the general ITool interface rather than as
			// DistancePointCircleTool.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out _OutResult_);
			_result_.ThrowIfError();

			return Conversion.GetObject<MivaNix.ITool>(_OutResult_);
        }


        /// <summary>
        ///  Gets this tool's container as MivaNix.ILinkManager interface.
        /// </summary>
        /// <returns>Container ILinkManager, or null if tool is at the top level.</returns>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _OutResult_;

			// The native result is wrapped as ILinkManager with Conversion.GetObject.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();

			return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
        }


        /// <summary>
        ///  Checks whether this tool is ready to run. Non-virtual method -- does not check for container class overrides.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			// A normal return means the native status reported success; any other result leaves
			// this method as an exception from ThrowIfError.
			InteropSupport.MivaNix_Geometry_DistancePointCircleTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }


        /// <summary>
        /// Gets a value indicating whether checking the run conditions is delegated to the owner.
        /// </summary>
        /// <returns>true if the check is delegated to the owner; false otherwise.</returns>
        public override Boolean IsCheckRunConditionsDelegateToOwner()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			Boolean _OutResult_;

			// The answer is returned only after the status check passes.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();

			return _OutResult_;
        }


        /// <summary>
        ///  Resumes notification of Changed event for this tool and raises the event.
        /// </summary>
        public override void ResumeAndRaiseChangedEvent()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			// This and SuspendChangedEvent act on the same Changed notification, and
			// ChangedEventSuspended reads its current suspension state.
			InteropSupport.MivaNix_Geometry_DistancePointCircleTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }


        /// <summary>
        ///  Suspends the raising the Changed event for this tool.
        /// </summary>
        public override void SuspendChangedEvent()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			// Pairs with ResumeAndRaiseChangedEvent above, which both resumes the notification and
			// raises it.
			InteropSupport.MivaNix_Geometry_DistancePointCircleTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }


        /// <summary>
        /// Gets this tool's meta.
        /// </summary>
        /// <returns>This tool's meta.</returns>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
	        if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_, _OutResult_;

			// The type meta object is wrapped as TypeMeta from the native result.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();

			return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			if (Handle == null) throw new ObjectDisposedException("Handle");
			InstanceData _result_;
			IntPtr _OutResult_;

			// Replaces object.ToString with the native description, so ToString also throws
			// ObjectDisposedException when Handle is null.
			_result_ = InteropSupport.MivaNix_Geometry_DistancePointCircleTool_ToString_(Conversion.ToHandle(this), out _OutResult_);
			_result_.ThrowIfError();

			return Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			if (Handle == null) throw new ObjectDisposedException("Handle");
			// Hashes the native address to match Equals, so two wrappers around one native object
			// give the same hash code; it throws rather than hashing when Handle is null.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="obj">The object to compare with the current object. </param>
		public override bool Equals(object obj)
		{
			// A null argument or an argument of another type returns false.
			DistancePointCircleTool other = obj as DistancePointCircleTool;
			if ((object)other == null)
				return false;
			// Throws when either side has a null Handle, so comparing against such a wrapper
			// raises an exception instead of returning false.
			if (Handle == null || other.Handle == null) throw new ObjectDisposedException("Handle");
			
			// Equality compares the native handle addresses, so two wrappers around the same
			// native object compare equal even though they are different managed instances.
			return Handle.Address.Equals(other.Handle.Address);
		}

		/// <summary>
		/// Implements the operator ==.
		/// </summary>
		/// <param name="a">A.</param>
		/// <param name="b">The b.</param>
		/// <returns></returns>
		public static bool operator ==(DistancePointCircleTool a, DistancePointCircleTool b)
		{
			// If a is null, equal only when b is null too.
			if ((object)a == null)
			{
				return (object)b == null;
			}

			// With a non-null a, the result comes from Equals: a null b returns false and a null
			// Handle on either side throws.
			return a.Equals((object)b);
		}

		/// <summary>
		/// Implements the operator !=.
		/// </summary>
		/// <param name="a">A.</param>
		/// <param name="b">The b.</param>
		/// <returns></returns>
		public static bool operator !=(DistancePointCircleTool a, DistancePointCircleTool b)
		{
			// Defined as the negation of ==, so it keeps the same null handling and throws in the
			// same cases.
			return !(a == b);
		}
        #endregion // Methods
	}
}
