/*
 * Wraps a native segment-creation tool object exported by MivaNix.Geometry.ffi.dll and forwards
 * its properties, methods and events to exported functions declared in the nested InteropSupport
 * class. Nearly every member first checks that the wrapper still holds an interop handle, throwing
 * ObjectDisposedException if not. It then passes the handle from Conversion.ToHandle(this) to a
 * P/Invoke entry, turns the returned InstanceData status into an exception with ThrowIfError, and
 * only then converts the out value through Conversion. Events are bridged through EventManager,
 * which pairs each .NET event with an InteropSupport handler class and a numeric id. Equality and
 * hashing use the native address, so two wrappers around one native object compare equal.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System.Runtime.InteropServices;
namespace MivaNix.Geometry
{
    using EventArgs = System.EventArgs;
	/// <remarks>
	/// CreateSegmentTool represents a segment creation tool used to construct a line segment.
	/// </remarks>
	public sealed class CreateSegmentTool : Implementation.GeometryToolBaseOutputStyle, IObject
	{
		/// <summary>
		/// Holds the raw native entry points and the per-event bridge classes. It is private, so
		/// only this class calls the native library through it.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// These delegate types fix the callback signatures that the native subscribe functions
			/// receive as function pointers. The sender and any event argument arrive as
			/// InstanceData and are turned into managed objects by the handler classes below.
			/// </summary>
			public delegate void CreateSegmentToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

			public delegate void CreateSegmentToolRanEventCallback(InstanceData sender);

			public delegate void CreateSegmentToolRunningEventCallback(InstanceData sender);

			public delegate void CreateSegmentToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);

			/// <summary>
			/// Bridges the native Changed notification to EventHandler&lt;ChangedEventArgs&gt;. It
			/// is named as a type argument in the Changed event's add accessor, and the
			/// InteropEventHandler base calls Subscribe and Unsubscribe.
			/// </summary>
			public class ChangedEvent: InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Storing the delegate in a field keeps it reachable for as long as this handler
				/// object lives. A delegate handed to native code as a function pointer must not be
				/// collected while native code can still call it.
				/// </summary>
				private CreateSegmentToolChangedEventCallback callback;

				public ChangedEvent()
				{
					// Converts both native values before raising, so subscribers see the managed
					// sender object and a ChangedEventArgs instead of raw InstanceData.
					callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
				}

				/// <summary>
				/// Passes the stored callback and the releaseGCHandleFP pointer unchanged to the
				/// native subscribe call. A failure status becomes an exception, so the
				/// subscription either succeeds or throws.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Geometry_CreateSegmentTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				/// <summary>
				/// Removes the native registration by subscriberId alone, so the id must match the
				/// one used in Subscribe.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_Geometry_CreateSegmentTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges the native Ran notification. The native callback carries only the sender, so
			/// there is no argument to convert.
			/// </summary>
			public class RanEvent: InteropEventHandler<EventArgs>
			{
				private CreateSegmentToolRanEventCallback callback;

				public RanEvent()
				{
					// The native callback has no payload, so every raise passes EventArgs.Empty.
					callback = sender => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Geometry_CreateSegmentTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_Geometry_CreateSegmentTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			public class RunningEvent: InteropEventHandler<EventArgs>
			{
				private CreateSegmentToolRunningEventCallback callback;

				public RunningEvent()
				{
					// Same shape as RanEvent. Only the native subscribe and unsubscribe entry
					// points differ.
					callback = sender => Raise(Conversion.GetObject<object>(sender), EventArgs.Empty);
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Geometry_CreateSegmentTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_Geometry_CreateSegmentTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Bridges NameChanging. Its argument is converted to CancelChangingStringEventArgs,
			/// the same way ChangedEvent converts its argument.
			/// </summary>
			public class NameChangingEvent: InteropEventHandler<CancelChangingStringEventArgs>
			{
				private CreateSegmentToolNameChangingEventCallback callback;

				public NameChangingEvent()
				{
					callback = (sender, arg0) => Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Geometry_CreateSegmentTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
				{
					MivaNix_Geometry_CreateSegmentTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Every entry point below returns an InstanceData status that callers pass to
			/// ThrowIfError. Values come back through out parameters, so a result is only read
			/// after its status has been checked.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Construct_([Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out CreateSegmentCurrentRecordConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out CreateSegmentLastRunRecordDiagConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out CreateSegmentLastRunRecordConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_Segment(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_OutputColor(IntPtr instance, [Out] out Color32 _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_OutputLineStyle(IntPtr instance, [Out] out GraphicLineStyleConstants _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_OutputLineWidthInScreenPixels(IntPtr instance, [Out] out int _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_InputImage(IntPtr instance, [Out] out InstanceData _OutResult_);

			/// <summary>
			/// Booleans are marshaled as one byte (I1) in both directions. Without this, P/Invoke
			/// would use its default four-byte BOOL and the sizes would not match a one-byte native
			/// bool.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_FailOnInvalidDataBinding(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);

			/// <summary>
			/// The name arrives as a raw pointer and Conversion.GetString turns it into a managed
			/// string. The same applies to the ID and ToString entries.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_Enabled(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out int _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_CurrentRecordEnable(IntPtr instance, CreateSegmentCurrentRecordConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_LastRunRecordDiagEnable(IntPtr instance, CreateSegmentLastRunRecordDiagConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_LastRunRecordEnable(IntPtr instance, CreateSegmentLastRunRecordConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_Segment(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_OutputColor(IntPtr instance, Color32 newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_OutputLineStyle(IntPtr instance, GraphicLineStyleConstants newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_OutputLineWidthInScreenPixels(IntPtr instance, int newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_InputImage(IntPtr instance, IntPtr newVal);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			/// <summary>
			/// The managed string is marshaled as a null-terminated UTF-8 buffer for the duration
			/// of the call.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Set_Parent(IntPtr instance, IntPtr value);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_GetOutputSegment_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Run_(IntPtr instance);

			/// <summary>
			/// The copy mode is passed by value, and the new tool comes back as InstanceData
			/// through the out parameter.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_CheckRunConditionsSelf_const_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [Out][MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_SuspendChangedEvent_(IntPtr instance);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

			/// <summary>
			/// These five entries take no instance and return a long through the out parameter.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Member_Get_SfSegment([Out] out long _OutResult_);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_Member_Get_SfGetOutputSegment([Out] out long _OutResult_);

			/// <summary>
			/// Each subscribe entry takes the managed delegate, which the marshaler turns into a
			/// function pointer for native code to call.
			/// </summary>
			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, CreateSegmentToolChangedEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, CreateSegmentToolRanEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, CreateSegmentToolRunningEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, CreateSegmentToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.Geometry.ffi.dll")]
			public static extern InstanceData MivaNix_Geometry_CreateSegmentTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);
		}

		/// <summary>
		/// The only state this wrapper holds. It is assigned only in the constructors, and every
		/// forwarding member treats a null value as a disposed object.
		/// </summary>
		private InteropHandle _interopHandle;

		public CreateSegmentLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				// Casting to object forces a reference comparison, so any == operator that
				// InteropHandle might define is bypassed.
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// The status is thrown before the out value is returned, so a failed native read
				// never reaches the caller as a value.
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// The setter discards nothing but the status. A native rejection of the value
				// surfaces as an exception from ThrowIfError.
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		public CreateSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		public CreateSegmentCurrentRecordConstants CurrentRecordEnable
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The five Sf constants are distinct powers of two: 2048 is 2^11, 4096 is 2^12, 8192 is
		/// 2^13, 16384 is 2^14 and 32768 is 2^15. No two share a bit, so they stay separable when
		/// OR-ed; for example, 2048 | 8192 = 10240, and either flag can be tested with &amp;.
		/// </summary>
		public const long SfLastRunRecordEnable = 2048L;

		public const long SfLastRunRecordDiagEnable = 4096L;

		public const long SfCurrentRecordEnable = 8192L;

		/// <summary>
		/// The getter wraps the native result as a LineSegment through Conversion.GetObject. The
		/// setter passes the native handle of the given segment rather than the managed object.
		/// </summary>
		public LineSegment Segment
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_Segment(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetObject<LineSegment>(_OutResult_);
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_Segment(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		public const long SfSegment = 16384L;

		/// <summary>
		/// Gets the output segment.
		/// </summary>
		public LineSegment GetOutputSegment()
		{
			// Reads through a separate native entry from the Segment getter, so the segment
			// returned here is not necessarily the one assigned through Segment.
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_GetOutputSegment_const_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<LineSegment>(_OutResult_);
		}

		public const long SfGetOutputSegment = 32768L;

		/// <summary>
		/// Returns whatever Record the native call produces, converted through
		/// Conversion.GetObject&lt;Record&gt;.
		/// </summary>
		public override Record CreateCurrentRecord()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_CreateCurrentRecord_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<Record>(_OutResult_);
		}

		/// <summary>
		/// Mirrors CreateCurrentRecord but calls the last-run native entry.
		/// </summary>
		public override Record CreateLastRunRecord()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_CreateLastRunRecord_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<Record>(_OutResult_);
		}

		/// <summary>
		/// Run returns nothing. Any failure the native call reports arrives as an exception, and
		/// any state after the run can only be read through other members.
		/// </summary>
		public override void Run()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_Geometry_CreateSegmentTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Color32 crosses the boundary by value in both directions. There is no handle conversion
		/// as there is for object-typed properties.
		/// </summary>
		public override Color32 OutputColor
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_OutputColor(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_OutputColor(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		public override GraphicLineStyleConstants OutputLineStyle
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_OutputLineStyle(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_OutputLineStyle(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// No managed range check is done, so any int, including zero or a negative number, is
		/// handed to the native side to accept or reject.
		/// </summary>
		public override int OutputLineWidthInScreenPixels
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_OutputLineWidthInScreenPixels(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_OutputLineWidthInScreenPixels(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// The image travels as a native handle. The getter converts the result back to the IImage
		/// interface, not to a concrete type.
		/// </summary>
		public override IImage InputImage
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_InputImage(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetObject<IImage>(_OutResult_);
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only. The collection object comes from the native side through
		/// Conversion.GetObject.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_Inputs(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// The getter reads a native string pointer. The setter sends the managed string as UTF-8,
		/// as declared on Set_Name.
		/// </summary>
		public override string Name
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_Name(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetString(_OutResult_);
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Same pattern as Inputs, but reads through the Outputs native entry.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_Outputs(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// Read-only status object, converted to IRunStatus.
		/// </summary>
		public override IRunStatus RunStatus
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_RunStatus(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetObject<IRunStatus>(_OutResult_);
			}
		}

		public override bool Enabled
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_Enabled(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
			}
		}

		/// <summary>
		/// Read-only. There is no setter and no native Set_ID entry.
		/// </summary>
		public override string ID
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_ID(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetString(_OutResult_);
			}
		}

		/// <summary>
		/// The setter passes the native handle of the given parent. The getter converts the result
		/// back to IObject.
		/// </summary>
		public override IObject Parent
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_Parent(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return Conversion.GetObject<IObject>(_OutResult_);
			}
			set
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InteropSupport.MivaNix_Geometry_CreateSegmentTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
			}
		}

		/// <summary>
		/// Reported as an int rather than a bool, exactly as the native getter returns it.
		/// </summary>
		public override int ChangedEventSuspended
		{
			get
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out var _OutResult_);
				instanceData.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// Only forwards to native code. Whether suspensions nest is decided there, and the current
		/// value is visible through ChangedEventSuspended.
		/// </summary>
		public override void ResumeAndRaiseChangedEvent()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_Geometry_CreateSegmentTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Only forwards to native code. Pairing this call with ResumeAndRaiseChangedEvent is left
		/// to the caller.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_Geometry_CreateSegmentTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// Accessor for base interface ITool.
		/// </summary>
		public override ITool CopyBase(ToolCopyModeConstants copyMode)
		{
			// The copy mode passes through unchanged, and the result is returned as an ITool.
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<ITool>(_OutResult_);
		}

		/// <summary>
		/// Converts the native container result to ILinkManager. No null check is made on the
		/// result in managed code.
		/// </summary>
		public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_OutResult_);
		}

		/// <summary>
		/// Returns nothing. A run-condition problem reported by the native call is visible only as
		/// an exception thrown by ThrowIfError.
		/// </summary>
		public override void CheckRunConditionsSelf()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InteropSupport.MivaNix_Geometry_CreateSegmentTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
		}

		/// <summary>
		/// The bool is read through a one-byte out parameter, as declared on the extern.
		/// </summary>
		public override bool IsCheckRunConditionsDelegateToOwner()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// Returns the native type metadata converted to Meta.TypeMeta.
		/// </summary>
		public override Meta.TypeMeta GetTypeMeta()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetObject<Meta.TypeMeta>(_OutResult_);
		}

		/// <summary>
		/// Unlike the other members, this does no null check and returns null once the handle is
		/// gone. GetHashCode relies on that to detect a disposed wrapper.
		/// </summary>
		public override IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		/// <summary>
		/// Returns text produced by native code instead of Object.ToString's type name. It throws
		/// on a null handle, where Object.ToString would not.
		/// </summary>
		public override string ToString()
		{
			if ((object)_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			InstanceData instanceData = InteropSupport.MivaNix_Geometry_CreateSegmentTool_ToString_(Conversion.ToHandle(this), out var _OutResult_);
			instanceData.ThrowIfError();
			return Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// The native object is constructed first. If ThrowIfError throws, the constructor fails
		/// before _interopHandle is assigned, so no half-built wrapper is returned.
		/// </summary>
		public CreateSegmentTool()
		{
			InstanceData _OutResult_;
			InstanceData instanceData2 = InteropSupport.MivaNix_Geometry_CreateSegmentTool_Construct_(out _OutResult_);
			instanceData2.ThrowIfError();
			_interopHandle = new InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Wraps an existing handle without validation. If the handle is null, every forwarding
		/// member of the resulting wrapper throws ObjectDisposedException.
		/// </summary>
		internal CreateSegmentTool(InteropHandle handle)
		{
			_interopHandle = handle;
		}

		/// <summary>
		/// Checks Handle rather than _interopHandle. Both hold the same reference, so a wrapper
		/// without a handle throws here too.
		/// </summary>
		public override int GetHashCode()
		{
			if ((object)Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			// Hashing the native address gives the same hash to every wrapper that shares one
			// native object, which keeps GetHashCode consistent with Equals.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Returns false for null or any object that is not a CreateSegmentTool, before touching
		/// either handle.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is CreateSegmentTool other))
			{
				return false;
			}
			// The hash comparison is a quick reject before the full address comparison. For
			// example, two separate wrappers built from handles with the same Address compare
			// equal. If either wrapper has no handle, GetHashCode throws ObjectDisposedException
			// instead of returning false.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Casting to object avoids calling this operator recursively. Both null gives true, and
		/// only a null gives false.
		/// </summary>
		public static bool operator ==(CreateSegmentTool a, CreateSegmentTool b)
		{
			if ((object)a == null)
			{
				return (object)b == null;
			}
			// When b is null, Equals returns false through its type test, so a non-null a never
			// equals null.
			return a.Equals(b);
		}

		/// <summary>
		/// Defined as the negation of == so the two operators cannot disagree.
		/// </summary>
		public static bool operator !=(CreateSegmentTool a, CreateSegmentTool b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Each event uses a fixed id (Changed 0, Ran 1, Running 2, NameChanging 3). The add and
		/// remove accessors of one event must pass the same id, or removal will not find the
		/// subscription.
		/// </summary>
		public override event EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// The second type argument names the InteropSupport bridge class for this event,
				// so EventManager can create the native subscription.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}
			remove
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// Unsubscribes by handle, id and handler only. The bridge type is not needed here.
				EventManager.Unsubscribe(Handle, 0L, value);
			}
		}

		public override event EventHandler<EventArgs> Ran
		{
			add
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// Id 1, matching the remove accessor below.
				EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
			}
			remove
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe(Handle, 1L, value);
			}
		}

		public override event EventHandler<EventArgs> Running
		{
			add
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// Id 2, matching the remove accessor below.
				EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
			}
			remove
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe(Handle, 2L, value);
			}
		}

		public override event EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// Id 3 pairs NameChanging with its bridge class, which converts the native
				// argument to CancelChangingStringEventArgs.
				EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
			}
			remove
			{
				if ((object)_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				EventManager.Unsubscribe(Handle, 3L, value);
			}
		}
	}
}
