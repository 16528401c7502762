/*
 * Declares the native entry points behind PolarUnwrapTool, a set of bit-flag constants, and the
 * handler classes that route native event callbacks into managed events. Every native export
 * returns instance data used as a status for ThrowIfError, while real results come back through
 * out parameters. Object values pass as pointers or instance data, strings as pointers on the way
 * out and UTF-8 on the way in, and booleans as single bytes. Each event handler class keeps its
 * own callback delegate, registers it with the native side under a subscriber id, and raises the
 * managed event by converting the sender and arguments it receives. The four public events pass
 * distinct constant ids to EventManager.
 */
namespace MivaNix.ImageProcessing {
	using System;
	using System.Runtime.InteropServices;
	using Cognex.Rbbt;
	using Cognex.Rbbt.Interop;

	public sealed partial class PolarUnwrapTool {
		/// <summary>
		/// Each flag is a distinct single bit, so flags combine with bitwise OR without colliding;
		/// for example SfInputImage | SfOutputImage gives 0xC00, and testing that value against
		/// SfRegion with AND gives zero.
		/// </summary>
		public const long SfLastRunRecordEnable = 0X0000000000000080;
		public const long SfLastRunRecordDiagEnable = 0X0000000000000100;
		public const long SfCurrentRecordEnable = 0X0000000000000200;
		public const long SfInputImage = 0X0000000000000400;
		public const long SfOutputImage = 0X0000000000000800;
		public const long SfRunParams = 0X0000000000001000;
		public const long SfRegion = 0X0000000000002000;

		/// <summary>
		/// Private nested class, so the raw exports and handler types are reachable only from
		/// inside PolarUnwrapTool.
		/// </summary>
		private class InteropSupport {
			/// <summary>
			/// All imports share one library name and the default marshalling, apart from the
			/// explicit MarshalAs attributes on booleans and strings.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Construct_(out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_CurrentRecordEnable(IntPtr instance , out PolarUnwrapCurrentRecordConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_InputImage(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_LastRunRecordDiagEnable(IntPtr instance , out PolarUnwrapLastRunRecordDiagConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_LastRunRecordEnable(IntPtr instance , out PolarUnwrapLastRunRecordConstants _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_Region(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_OutputImage(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_RunParams(IntPtr instance , out InstanceData _OutResult_);

			/// <summary>
			/// MarshalAs I1 marshals the boolean as one byte instead of the four-byte default for
			/// bool in platform invoke.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_FailOnInvalidDataBinding(IntPtr instance , [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_Inputs(IntPtr instance , out InstanceData _OutResult_);

			/// <summary>
			/// The name comes back as a raw pointer, which the wrapper passes to
			/// Conversion.GetString rather than letting the marshaller build a string.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_Name(IntPtr instance , out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_Outputs(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_RunStatus(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_Enabled(IntPtr instance , [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_ID(IntPtr instance , out IntPtr _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_Parent(IntPtr instance , out InstanceData _OutResult_);

			/// <summary>
			/// A plain int out parameter needs no conversion, so the wrapper returns it unchanged.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Get_ChangedEventSuspended(IntPtr instance , out int _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_CurrentRecordEnable(IntPtr instance , PolarUnwrapCurrentRecordConstants newVal);

			/// <summary>
			/// Object-typed setters take a bare pointer, which the wrapper gets from
			/// Conversion.ToHandle on the assigned object.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_InputImage(IntPtr instance , IntPtr newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_LastRunRecordDiagEnable(IntPtr instance , PolarUnwrapLastRunRecordDiagConstants newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_LastRunRecordEnable(IntPtr instance , PolarUnwrapLastRunRecordConstants newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_Region(IntPtr instance , IntPtr newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_RunParams(IntPtr instance , IntPtr newVal);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_FailOnInvalidDataBinding(IntPtr instance , [MarshalAs(UnmanagedType.I1)] bool value);

			/// <summary>
			/// LPUTF8Str makes the marshaller send the managed string as null-terminated UTF-8.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_Name(IntPtr instance , [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_Enabled(IntPtr instance , [MarshalAs(UnmanagedType.I1)] bool value);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Set_Parent(IntPtr instance , IntPtr value);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_CreateCurrentRecord_(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_CreateLastRunRecord_(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Run_(IntPtr instance );

			/// <summary>
			/// The copy mode enum is passed by value ahead of the out parameter, matching the
			/// argument order used by CopyBase.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance , ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_GetContainerAsILinkManager_const_(IntPtr instance , out InstanceData _OutResult_);

			/// <summary>
			/// Exports with no out parameter report only a status, which callers must pass to
			/// ThrowIfError to see a failure.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_CheckRunConditionsSelf_const_(IntPtr instance );

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance , [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_ResumeAndRaiseChangedEvent_(IntPtr instance );

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_SuspendChangedEvent_(IntPtr instance );

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_GetTypeMeta_const_(IntPtr instance , out InstanceData _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_ToString_(IntPtr instance , out IntPtr _OutResult_);

			/// <summary>
			/// These exports take no instance pointer and each reports one flag value as a long
			/// through its out parameter.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfInputImage(out long _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfOutputImage(out long _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfRunParams(out long _OutResult_);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_Member_Get_SfRegion(out long _OutResult_);

			/// <summary>
			/// Subscription passes the managed callback, the subscriber id that later identifies it
			/// for removal, and a function pointer handed in by the base handler.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_ChangedEvent_Subscribe(IntPtr instance , long subscriberId, PolarUnwrapToolChangedEventCallback callback, IntPtr releaseGCHandle);

			/// <summary>
			/// Removal needs only the instance and the subscriber id, so the id given here must
			/// match the one used when subscribing.
			/// </summary>
			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_ChangedEvent_Unsubscribe(IntPtr instance , long subscriberId);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_RanEvent_Subscribe(IntPtr instance , long subscriberId, PolarUnwrapToolRanEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_RanEvent_Unsubscribe(IntPtr instance , long subscriberId);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_RunningEvent_Subscribe(IntPtr instance , long subscriberId, PolarUnwrapToolRunningEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_RunningEvent_Unsubscribe(IntPtr instance , long subscriberId);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_NameChangingEvent_Subscribe(IntPtr instance , long subscriberId, PolarUnwrapToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

			[DllImport("MivaNix.ImageProcessing.ffi.dll")]
			public static extern InstanceData MivaNix_ImageProcessing_PolarUnwrapTool_NameChangingEvent_Unsubscribe(IntPtr instance , long subscriberId);

			#region CLI Support Types
			/// <summary>
			/// The delegate receives the sender and event arguments as instance data, which the
			/// handler converts before raising the managed event.
			/// </summary>
			public delegate void PolarUnwrapToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);

			/// <summary>
			/// Bridges the native changed notification to a managed event carrying
			/// ChangedEventArgs, through the Subscribe and Unsubscribe overrides of the base
			/// handler.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<ChangedEventArgs> {
				/// <summary>
				/// Holding the delegate in a readonly field keeps it reachable for as long as this
				/// handler object lives, which matters because native code calls through it after
				/// Subscribe returns.
				/// </summary>
				private readonly PolarUnwrapToolChangedEventCallback callback;

				public ChangedEvent() {
					// The lambda converts both native values into managed objects before raising,
					// so subscribers never see raw instance data.
					this.callback = (sender, arg0) => { Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0)); };
				}

				/// <summary>
				/// The stored delegate, not a new lambda, is passed here, so the marshalled
				/// function pointer refers to the object kept alive by the field.
				/// </summary>
				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }

				/// <summary>
				/// Any native failure while unsubscribing surfaces as an exception through
				/// ThrowIfError.
				/// </summary>
				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}

			/// <summary>
			/// Carries only the sender; the handler supplies empty event arguments itself.
			/// </summary>
			public delegate void PolarUnwrapToolRanEventCallback(InstanceData sender);

			/// <summary>
			/// Bridges the native ran notification into a managed event with plain EventArgs.
			/// </summary>
			public class RanEvent : InteropEventHandler<System.EventArgs> {
				private readonly PolarUnwrapToolRanEventCallback callback;

				public RanEvent() {
					// The sender is converted to a managed object, and EventArgs.Empty is raised
					// since the native callback provides no arguments.
					this.callback = (sender) => { Raise(Conversion.GetObject<object>(sender), EventArgs.Empty); };
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}

			public delegate void PolarUnwrapToolRunningEventCallback(InstanceData sender);

			/// <summary>
			/// Same shape as RanEvent, bound to the running notification exports instead.
			/// </summary>
			public class RunningEvent : InteropEventHandler<System.EventArgs> {
				private readonly PolarUnwrapToolRunningEventCallback callback;

				public RunningEvent() {
					this.callback = (sender) => { Raise(Conversion.GetObject<object>(sender), EventArgs.Empty); };
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}

			/// <summary>
			/// Its argument is instance data that the handler turns into
			/// CancelChangingStringEventArgs.
			/// </summary>
			public delegate void PolarUnwrapToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);

			/// <summary>
			/// Bridges the native name-changing notification, raising it with arguments typed as
			/// CancelChangingStringEventArgs.
			/// </summary>
			public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs> {
				private readonly PolarUnwrapToolNameChangingEventCallback callback;

				public NameChangingEvent() {
					// Converts the native argument into CancelChangingStringEventArgs before
					// raising, so subscribers receive the managed argument object.
					this.callback = (sender, arg0) => { Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0)); };
				}

				protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError(); }

				protected override void Unsubscribe(IntPtr eventOwner, long subscriberId) { InteropSupport.MivaNix_ImageProcessing_PolarUnwrapTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError(); }
			}

			#endregion

		}

		/// <summary>
		/// The four events use subscriber ids 0, 1, 2 and 3, and each add and its matching remove
		/// pass the same id.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed {
			add {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				// The handler class given as the second type argument is the one that owns the
				// native callback for this event.
				EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0L, value);
			}

			remove {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				// Removal goes through the same handle and id 0 used in add, so a handler is
				// removed only from the Changed subscription.
				EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0L, value);
			}
		}

		public override event System.EventHandler<System.EventArgs> Ran {
			add {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				// Uses id 1 and the RanEvent handler class; remove below repeats id 1 so both
				// sides refer to one subscription.
				EventManager.Subscribe<System.EventArgs, InteropSupport.RanEvent>(Handle, 1L, value);
			}

			remove {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<System.EventArgs>(Handle, 1L, value);
			}
		}

		public override event System.EventHandler<System.EventArgs> Running {
			add {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				// Uses id 2 and the RunningEvent handler class, kept apart from Ran by its
				// distinct id.
				EventManager.Subscribe<System.EventArgs, InteropSupport.RunningEvent>(Handle, 2L, value);
			}

			remove {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<System.EventArgs>(Handle, 2L, value);
			}
		}

		public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging {
			add {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				// Uses id 3 and the NameChangingEvent handler class, whose arguments arrive as
				// CancelChangingStringEventArgs.
				EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3L, value);
			}

			remove {
				if(Handle == null) throw new ObjectDisposedException("Handle");
				EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3L, value);
			}
		}
	}
}
