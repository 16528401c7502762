/*
 * Wraps a native tool object, reached through P/Invoke calls into a native library, behind the
 * managed ToolBase API. The public constructor asks the native side to construct an instance and
 * keeps the returned handle. The properties and methods follow one path: check the handle, turn
 * this object into a native pointer with Conversion.ToHandle, call the matching extern, call
 * ThrowIfError on the returned InstanceData, and only then convert the out value with
 * Conversion.GetObject or Conversion.GetString. Events go through EventManager with a fixed slot
 * number and a nested bridge class that subscribes a native callback and raises the managed event.
 * Equality and hashing use the native object's address.
 */
using Rbbt = Cognex.Rbbt;
using System;
using System.Text;

namespace MivaNix.ImageProcessing
{
	/// <summary>
	/// Sealed, so these overrides of ToolBase are final. Two wrappers count as equal when they wrap
	/// the same native address, even if they are different managed instances.
	/// </summary>
	sealed public class SobelEdgeTool : MivaNix.Implementation.ToolBase, Rbbt.IObject
	{
		/// <summary>
		/// This is the only managed state. Each guarded member treats null as a disposed object and
		/// throws ObjectDisposedException. It is assigned only in the two constructors.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// The seven constants run from 128 to 8192, and each one is a distinct power of two, so
		/// each occupies a single bit and they can be OR-combined without overlap. For example,
		/// SfInputImage | SfRegion = 1024 + 2048 = 3072, and (3072 &amp; SfRegion) != 0 recovers
		/// the region bit while (3072 &amp; SfResult) is 0.
		/// </summary>
		public const long SfLastRunRecordEnable = 128L;
		public const long SfLastRunRecordDiagEnable = 256L;
		public const long SfCurrentRecordEnable = 512L;
		public const long SfInputImage = 1024L;
		public const long SfRegion = 2048L;
		public const long SfRunParams = 4096L;
		public const long SfResult = 8192L;

		/// <summary>
		/// Holds the extern declarations and the event bridge classes. Every extern returns an
		/// InstanceData that carries the call's status. A real result, where one exists, comes back
		/// through an out parameter, and callers must check the status before reading it.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// Takes no instance pointer because no native object exists yet. The new instance's
			/// data arrives in the out parameter, separately from the status in the return value.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Construct_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Construct_(out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// Enum-typed out parameters marshal as the enum's underlying integer. The getters can
			/// therefore return the value directly, with no conversion helper.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_CurrentRecordEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_CurrentRecordEnable(global::System.IntPtr instance, out MivaNix.ImageProcessing.SobelEdgeCurrentRecordConstants _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_LastRunRecordDiagEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_LastRunRecordDiagEnable(global::System.IntPtr instance, out MivaNix.ImageProcessing.SobelEdgeLastRunRecordDiagConstants _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_LastRunRecordEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_LastRunRecordEnable(global::System.IntPtr instance, out MivaNix.ImageProcessing.SobelEdgeLastRunRecordConstants _OutResult_);

			/// <summary>
			/// Object-valued getters like this one return another InstanceData through the out
			/// parameter. The property then converts it to a managed wrapper with
			/// Conversion.GetObject.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_InputImage")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_InputImage(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Region")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Region(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_RunParams")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_RunParams(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Result")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Result(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// MarshalAs I1 makes the bool a single byte instead of the default four-byte Win32
			/// BOOL, so the width matches a one-byte native boolean. The other bool externs use the
			/// same attribute.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_FailOnInvalidDataBinding")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_FailOnInvalidDataBinding(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Inputs")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Inputs(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The name comes back as a raw pointer. The Name getter turns it into a managed string
			/// with Conversion.GetString. ID and ToString use the same pattern.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Name")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Name(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Outputs")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Outputs(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_RunStatus")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_RunStatus(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Enabled")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Enabled(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_ID")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_ID(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_Parent")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_Parent(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The out value is a plain int count, which ChangedEventSuspended returns unchanged.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Get_ChangedEventSuspended")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Get_ChangedEventSuspended(global::System.IntPtr instance, out int _OutResult_);

			/// <summary>
			/// Setters take the new value by value and return only a status, with no out parameter.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_CurrentRecordEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_CurrentRecordEnable(global::System.IntPtr instance, global::MivaNix.ImageProcessing.SobelEdgeCurrentRecordConstants newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_LastRunRecordDiagEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_LastRunRecordDiagEnable(global::System.IntPtr instance, global::MivaNix.ImageProcessing.SobelEdgeLastRunRecordDiagConstants newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_LastRunRecordEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_LastRunRecordEnable(global::System.IntPtr instance, global::MivaNix.ImageProcessing.SobelEdgeLastRunRecordConstants newVal);

			/// <summary>
			/// Setters for object-valued properties take a native pointer. The managed value is
			/// turned into one with Conversion.ToHandle before the call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_InputImage")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_InputImage(global::System.IntPtr instance, global::System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_Region")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_Region(global::System.IntPtr instance, global::System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_RunParams")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_RunParams(global::System.IntPtr instance, global::System.IntPtr newVal);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_FailOnInvalidDataBinding")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_FailOnInvalidDataBinding(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

			/// <summary>
			/// LPUTF8Str makes the marshaler pass the managed string to native code as a
			/// null-terminated UTF-8 buffer for the duration of the call.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_Name")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_Name(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string value);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_Enabled")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_Enabled(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool value);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Set_Parent")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Set_Parent(global::System.IntPtr instance, global::System.IntPtr value);

			/// <summary>
			/// Both record creators return a new record's instance data through the out parameter.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_CreateCurrentRecord_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_CreateCurrentRecord_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_CreateLastRunRecord_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_CreateLastRunRecord_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// Run_ has no out parameter, so a failed run is reported only through the returned
			/// status.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Run_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Run_(global::System.IntPtr instance);

			/// <summary>
			/// The copy mode enum is passed by value, and the copy comes back through the out
			/// parameter as instance data.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(global::System.IntPtr instance, global::MivaNix.ToolCopyModeConstants copyMode, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_GetContainerAsILinkManager_const_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_GetContainerAsILinkManager_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			/// <summary>
			/// The run-condition check returns nothing but a status. A failing check therefore
			/// appears only as an error in the returned InstanceData.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_CheckRunConditionsSelf_const_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_CheckRunConditionsSelf_const_(global::System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_IsCheckRunConditionsDelegateToOwner_const_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_IsCheckRunConditionsDelegateToOwner_const_(global::System.IntPtr instance, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_ResumeAndRaiseChangedEvent_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_ResumeAndRaiseChangedEvent_(global::System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_SuspendChangedEvent_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_SuspendChangedEvent_(global::System.IntPtr instance);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_GetTypeMeta_const_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_GetTypeMeta_const_(global::System.IntPtr instance, out global::Cognex.Rbbt.Interop.InstanceData _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_ToString_")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_ToString_(global::System.IntPtr instance, out global::System.IntPtr _OutResult_);

			/// <summary>
			/// These static getters take no instance pointer, so they read values that belong to
			/// the type rather than to one native object.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfLastRunRecordEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfLastRunRecordDiagEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfCurrentRecordEnable")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfInputImage")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfInputImage(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfRegion")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfRegion(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfRunParams")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfRunParams(out long _OutResult_);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfResult")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_Member_Get_SfResult(out long _OutResult_);

			/// <summary>
			/// Subscribe hands native code the subscriber id, a managed delegate marshaled as a
			/// function pointer, and the releaseGCHandle pointer supplied by the base handler,
			/// which is passed through unchanged.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_ChangedEvent_Subscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_ChangedEvent_Subscribe(global::System.IntPtr instance, long subscriberId, SobelEdgeToolChangedEventCallback callback, global::System.IntPtr releaseGCHandle);

			/// <summary>
			/// Unsubscribe identifies the subscription only by instance and subscriberId, so the id
			/// used at subscription time must be reused here.
			/// </summary>
			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_ChangedEvent_Unsubscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_ChangedEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_RanEvent_Subscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_RanEvent_Subscribe(global::System.IntPtr instance, long subscriberId, SobelEdgeToolRanEventCallback callback, global::System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_RanEvent_Unsubscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_RanEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_RunningEvent_Subscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_RunningEvent_Subscribe(global::System.IntPtr instance, long subscriberId, SobelEdgeToolRunningEventCallback callback, global::System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_RunningEvent_Unsubscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_RunningEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_NameChangingEvent_Subscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_NameChangingEvent_Subscribe(global::System.IntPtr instance, long subscriberId, SobelEdgeToolNameChangingEventCallback callback, global::System.IntPtr releaseGCHandle);

			[System.Runtime.InteropServices.DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_SobelEdgeTool_NameChangingEvent_Unsubscribe")]
			static public extern Cognex.Rbbt.Interop.InstanceData MivaNix_ImageProcessing_SobelEdgeTool_NameChangingEvent_Unsubscribe(global::System.IntPtr instance, long subscriberId);

			/// <summary>
			/// Matches the native callback signature for the Changed event. arg0 carries the event
			/// arguments as instance data, which the bridge converts before raising.
			/// </summary>
			public delegate void SobelEdgeToolChangedEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

			/// <summary>
			/// Bridges the native Changed event to managed handlers. The InteropEventHandler base
			/// decides when to call Subscribe and Unsubscribe, and the callback forwards each
			/// native notification to base.Raise.
			/// </summary>
			public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<ChangedEventArgs>
			{
				/// <summary>
				/// Keeping the delegate in a field keeps it reachable for as long as this handler
				/// object lives. If the garbage collector reclaimed a delegate whose function
				/// pointer native code still holds, the next callback would jump into freed memory.
				/// </summary>
				private SobelEdgeTool.InteropSupport.SobelEdgeToolChangedEventCallback callback;

				public ChangedEvent()
				{
					// Built once per handler, so every native subscription made by this handler
					// shares one delegate instance and one function pointer.
					callback = (global::Cognex.Rbbt.Interop.InstanceData sender, global::Cognex.Rbbt.Interop.InstanceData arg0) =>
					{
						// Both native values are converted to managed objects before Raise, so
						// managed handlers never see raw InstanceData.
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// Uses the cached callback rather than a fresh lambda, which keeps the pointer
				/// given to native code tied to the field that keeps it alive.
				/// </summary>
				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					// A rejected subscription throws here, so the failure reaches the code that
					// added the managed handler.
					instanceDataResult.ThrowIfError();
				}

				/// <summary>
				/// Takes only the owner pointer and the id, matching the native unsubscribe that
				/// needs no delegate.
				/// </summary>
				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId);
					instanceDataResult.ThrowIfError();
				}
			}

			/// <summary>
			/// The Ran callback carries only the sender, so the bridge raises with EventArgs.Empty.
			/// </summary>
			public delegate void SobelEdgeToolRanEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);

			/// <summary>
			/// Works the same way as ChangedEvent but has no argument payload to convert.
			/// </summary>
			public class RanEvent : Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
			{
				private SobelEdgeTool.InteropSupport.SobelEdgeToolRanEventCallback callback;

				public RanEvent()
				{
					callback = (global::Cognex.Rbbt.Interop.InstanceData sender) =>
					{
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instanceDataResult.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_RanEvent_Unsubscribe(eventOwner, subscriberId);
					instanceDataResult.ThrowIfError();
				}
			}

			/// <summary>
			/// Same one-argument shape as the Ran callback. Only the event id and the native entry
			/// points differ.
			/// </summary>
			public delegate void SobelEdgeToolRunningEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender);

			/// <summary>
			/// Works the same way as RanEvent and raises with EventArgs.Empty.
			/// </summary>
			public class RunningEvent : Cognex.Rbbt.Interop.InteropEventHandler<global::System.EventArgs>
			{
				private SobelEdgeTool.InteropSupport.SobelEdgeToolRunningEventCallback callback;

				public RunningEvent()
				{
					callback = (global::Cognex.Rbbt.Interop.InstanceData sender) =>
					{
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty);
					};
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instanceDataResult.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_RunningEvent_Unsubscribe(eventOwner, subscriberId);
					instanceDataResult.ThrowIfError();
				}
			}

			/// <summary>
			/// Same two-argument shape as the Changed callback. Here arg0 becomes a
			/// CancelChangingStringEventArgs.
			/// </summary>
			public delegate void SobelEdgeToolNameChangingEventCallback(global::Cognex.Rbbt.Interop.InstanceData sender, [global::System.Runtime.InteropServices.Out] global::Cognex.Rbbt.Interop.InstanceData arg0);

			/// <summary>
			/// Works the same way as ChangedEvent except for the argument type given to Raise.
			/// </summary>
			public class NameChangingEvent : Cognex.Rbbt.Interop.InteropEventHandler<CancelChangingStringEventArgs>
			{
				private SobelEdgeTool.InteropSupport.SobelEdgeToolNameChangingEventCallback callback;

				public NameChangingEvent()
				{
					callback = (global::Cognex.Rbbt.Interop.InstanceData sender, global::Cognex.Rbbt.Interop.InstanceData arg0) =>
					{
						// The converted args object is what managed handlers receive. Only what
						// the conversion returns determines whether a handler's change to it
						// reaches the native side.
						base.Raise(global::Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), global::Cognex.Rbbt.Interop.Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
					};
				}

				protected override void Subscribe(global::System.IntPtr eventSource, long subscriberId, global::System.IntPtr releaseGCHandleFP)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP);
					instanceDataResult.ThrowIfError();
				}

				protected override void Unsubscribe(global::System.IntPtr eventOwner, long subscriberId)
				{
					global::Cognex.Rbbt.Interop.InstanceData instanceDataResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId);
					instanceDataResult.ThrowIfError();
				}
			}
		}

		/// <summary>
		/// Gets the handle of the underlying native object.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			// Returns the field directly, so the Handle == null checks in the events and in
			// equality are equivalent to the field checks elsewhere.
			get
			{
				return _interopHandle;
			}
		}

		/// <summary>
		/// Creates a new native object and takes ownership of its handle.
		/// </summary>
		public SobelEdgeTool()
		{
			Cognex.Rbbt.Interop.InstanceData createResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Construct_(out var outResult);
			// Throws before _interopHandle is assigned, so a failed native construction aborts the
			// constructor instead of leaving a wrapper with a partial handle.
			createResult.ThrowIfError();

			// Wraps the returned instance data in an InteropHandle. From here on,
			// Conversion.ToHandle(this) and Handle.Address refer to this object.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(outResult);
		} // .ctor

		/// <summary>
		/// Adopts an existing handle without creating a native object, and is visible only inside
		/// this assembly. If handle is null, every guarded member throws ObjectDisposedException.
		/// </summary>
		internal SobelEdgeTool(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		} // .ctor

		#region Events
		/// <summary>
		/// The Changed event uses slot 0. The add and remove accessors must use the same slot and
		/// event argument type, or removal will not find the subscription.
		/// </summary>
		public override event System.EventHandler<ChangedEventArgs> Changed
		{
			add
			{
				// Rejects subscription once the handle is null, before EventManager is touched.
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// Passes the handle, slot, managed delegate and the bridge type. EventManager uses
				// the bridge type to create the native-facing handler.
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<ChangedEventArgs, SobelEdgeTool.InteropSupport.ChangedEvent>(this.Handle, 0, value);
			}
			remove
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// Unsubscribe takes no bridge type and looks the subscription up by handle, slot
				// and delegate.
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
			}
		}
		/// <summary>
		/// The Ran event uses slot 1, which is distinct from the other three events so their
		/// subscriptions stay separate.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Ran
		{
			add
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The RanEvent bridge supplies the native subscribe and unsubscribe calls for this
				// slot.
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, SobelEdgeTool.InteropSupport.RanEvent>(this.Handle, 1, value);
			}
			remove
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(this.Handle, 1, value);
			}
		}
		/// <summary>
		/// The Running event uses slot 2.
		/// </summary>
		public override event System.EventHandler<System.EventArgs> Running
		{
			add
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The RunningEvent bridge handles slot 2.
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<global::System.EventArgs, SobelEdgeTool.InteropSupport.RunningEvent>(this.Handle, 2, value);
			}
			remove
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<global::System.EventArgs>(this.Handle, 2, value);
			}
		}
		/// <summary>
		/// The NameChanging event uses slot 3. Its handlers receive CancelChangingStringEventArgs.
		/// </summary>
		public override event System.EventHandler<CancelChangingStringEventArgs> NameChanging
		{
			add
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				// The NameChangingEvent bridge converts the native argument before raising.
				global::Cognex.Rbbt.Interop.EventManager.Subscribe<CancelChangingStringEventArgs, SobelEdgeTool.InteropSupport.NameChangingEvent>(this.Handle, 3, value);
			}
			remove
			{
				if (Handle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}
				global::Cognex.Rbbt.Interop.EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3, value);
			}
		}
		#endregion

		#region Member Access
		/// <summary>
		/// Gets or sets the flags that select what the tool's CurrentRecord contains.
		/// </summary>
		public MivaNix.ImageProcessing.SobelEdgeCurrentRecordConstants CurrentRecordEnable
		{
			// Like every guarded accessor here, this getter throws ObjectDisposedException when
			// the handle is null instead of passing a null pointer to native code.
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// Conversion.ToHandle(this) supplies the native pointer of this wrapper. outResult
				// is only meaningful when the call succeeded.
				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_CurrentRecordEnable(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				// The status is checked before outResult is returned, so a native failure never
				// yields an uninitialised enum value.
				getResult.ThrowIfError();
				return outResult;
			}
			// The enum value is passed to native code as is. Any validation of the flags happens
			// on the native side, and a rejection comes back as a thrown error.
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_CurrentRecordEnable(Rbbt.Interop.Conversion.ToHandle(this), value);
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets or sets the flags that select which diagnostic items the tool's LastRunRecord contains.
		/// </summary>
		public MivaNix.ImageProcessing.SobelEdgeLastRunRecordDiagConstants LastRunRecordDiagEnable
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// Same guard, call, check and return sequence as CurrentRecordEnable, using the
				// diagnostic flags enum.
				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_LastRunRecordDiagEnable(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return outResult;
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_LastRunRecordDiagEnable(Rbbt.Interop.Conversion.ToHandle(this), value);
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets or sets the flags that select what the tool's LastRunRecord contains.
		/// </summary>
		public MivaNix.ImageProcessing.SobelEdgeLastRunRecordConstants LastRunRecordEnable
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// Same sequence as the other flag getters, using the LastRunRecord flags enum.
				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_LastRunRecordEnable(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return outResult;
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_LastRunRecordEnable(Rbbt.Interop.Conversion.ToHandle(this), value);
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets or sets the input image.
		/// </summary>
		public Image8Grey InputImage
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// The image comes back as instance data, not as a managed object.
				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_InputImage(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// GetObject turns the native instance into an Image8Grey wrapper. Conversion
				// decides whether that is a new wrapper or an existing one, but equality compares
				// native addresses either way.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<Image8Grey>(outResult);
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// The image is passed by its native pointer from Conversion.ToHandle, so the
				// native tool refers to the same native image as the caller.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_InputImage(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value));
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets or sets the input region.
		/// </summary>
		public IRegion Region
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Region(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// The result is typed as the IRegion interface, so the concrete wrapper type is
				// chosen by Conversion.GetObject.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<IRegion>(outResult);
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// The region is handed over by native pointer in the same way as InputImage.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_Region(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value));
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets or sets the SobelEdge parameters.
		/// </summary>
		public MivaNix.ImageProcessing.SobelEdge RunParams
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_RunParams(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// Returns the parameter object as a SobelEdge wrapper.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.SobelEdge>(outResult);
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// Replaces the parameter object by passing the native pointer of value.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_RunParams(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value));
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets the tool's last result.
		/// </summary>
		public MivaNix.ImageProcessing.SobelEdgeResult Result
		{
			// Read-only here because there is no setter extern for Result. It reflects whatever
			// the native object currently holds.
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Result(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// Converted like the other object getters, typed as SobelEdgeResult.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ImageProcessing.SobelEdgeResult>(outResult);
			}
		}

		/// <summary>
		/// Returns or sets a value that tells whether the tool will treat a null input or unrunnable input tool as a fatal error.
		/// </summary>
		public override bool FailOnInvalidDataBinding
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_FailOnInvalidDataBinding(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// The bool was marshaled as one byte and is returned unchanged.
				return outResult;
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// The value is marshaled as a single byte to match the I1 extern declaration.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_FailOnInvalidDataBinding(Rbbt.Interop.Conversion.ToHandle(this), value);
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Contains and returns a link to a ToolPinTrackingCollection object that contains all of the tool's Input properties.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Inputs
		{
			// Read-only. The collection is obtained from native code on every get rather than
			// cached in this wrapper.
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Inputs(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(outResult);
			}
		}

		/// <summary>
		/// Gets or sets the name of the tool.
		/// </summary>
		public override string Name
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Name(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// GetString converts the returned native pointer into a managed string.
				return Cognex.Rbbt.Interop.Conversion.GetString(outResult);
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// The managed string is passed to native code as UTF-8 through the extern's
				// LPUTF8Str marshaling.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_Name(Rbbt.Interop.Conversion.ToHandle(this), value);
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Contains and returns a link to a ToolPinTrackingCollection object that contains all of the tool's Output properties.
		/// </summary>
		public override MivaNix.Implementation.ToolPinTrackingCollection Outputs
		{
			// Read-only and fetched from native code on each access, like Inputs.
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Outputs(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ToolPinTrackingCollection>(outResult);
			}
		}

		/// <summary>
		/// Gets the tool's run status.
		/// </summary>
		public override IRunStatus RunStatus
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_RunStatus(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// The status object is typed as the IRunStatus interface and resolved by
				// Conversion.GetObject.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<IRunStatus>(outResult);
			}
		}

		/// <summary>
		/// Gets or sets whether the tool is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Enabled(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return outResult;
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// Forwards the flag as a one-byte bool.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_Enabled(Rbbt.Interop.Conversion.ToHandle(this), value);
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets the tool's unique identifier used for serialization.
		/// </summary>
		public override string ID
		{
			// Read-only. The identifier string is produced natively and converted with GetString.
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_ID(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString(outResult);
			}
		}

		/// <summary>
		/// Gets or sets the parent object of the tool.
		/// </summary>
		public override Cognex.Rbbt.IObject Parent
		{
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_Parent(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				// Returned as the general IObject interface, so callers must cast to reach a
				// specific parent type.
				return global::Cognex.Rbbt.Interop.Conversion.GetObject<Cognex.Rbbt.IObject>(outResult);
			}
			set
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				// The parent is passed by its native pointer from Conversion.ToHandle.
				Cognex.Rbbt.Interop.InstanceData setResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Set_Parent(Rbbt.Interop.Conversion.ToHandle(this), Rbbt.Interop.Conversion.ToHandle(value));
				setResult.ThrowIfError();
			}
		}

		/// <summary>
		/// Gets the count of suspensions placed on the Changed event.
		/// </summary>
		public override int ChangedEventSuspended
		{
			// Read-only. Returns the native int as is, so its current value is whatever native
			// code reports.
			get
			{
				if(_interopHandle == null)
				{
					throw new global::System.ObjectDisposedException("Handle");
				}

				Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Get_ChangedEventSuspended(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
				getResult.ThrowIfError();
				return outResult;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates a Record object that represents the tool's CurrentRecord tree.
		/// </summary>
		override public Record CreateCurrentRecord()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Each call asks native code for a record and wraps it with GetObject. Nothing is
			// cached here, so repeated calls make repeated native calls.
			Cognex.Rbbt.Interop.InstanceData createResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_CreateCurrentRecord_(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
			createResult.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<Record>(outResult);
		}
		/// <summary>
		/// Creates a Record object that represents the tool's LastRunRecord tree.
		/// </summary>
		override public Record CreateLastRunRecord()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Same sequence as CreateCurrentRecord, using the LastRunRecord creator.
			Cognex.Rbbt.Interop.InstanceData createResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_CreateLastRunRecord_(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
			createResult.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<Record>(outResult);
		}

		/// <summary>
		/// Runs the Sobel Edge Tool.
		/// </summary>
		override public void Run()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Blocks until the native run returns. Any failure the native side reports becomes an
			// exception from ThrowIfError, and on success nothing is returned.
			Cognex.Rbbt.Interop.InstanceData invokeResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_Run_(Rbbt.Interop.Conversion.ToHandle(this));
			invokeResult.ThrowIfError();
		}
		/// <summary>
		/// Creates a copy of this Tool object.
		/// </summary>
		override public ITool CopyBase(MivaNix.ToolCopyModeConstants copyMode)
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// copyMode is forwarded unchanged, and the copy is returned typed as ITool.
			Cognex.Rbbt.Interop.InstanceData createResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Rbbt.Interop.Conversion.ToHandle(this), copyMode, out var outResult);
			createResult.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<ITool>(outResult);
		}
		/// <summary>
		/// Gets the container of the tool as an interface object.
		/// </summary>
		override public MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Converted to the ILinkManager interface with GetObject.
			Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_GetContainerAsILinkManager_const_(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
			getResult.ThrowIfError();
			return global::Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Implementation.ILinkManager>(outResult);
		}

		/// <summary>
		/// Checks whether the tool can run.
		/// </summary>
		override public void CheckRunConditionsSelf()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Returns normally when the native check passes. A failed condition appears only as
			// the exception thrown by ThrowIfError.
			Cognex.Rbbt.Interop.InstanceData invokeResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_CheckRunConditionsSelf_const_(Rbbt.Interop.Conversion.ToHandle(this));
			invokeResult.ThrowIfError();
		}
		/// <summary>
		/// Returns a Boolean value that tells whether the method CheckRunConditions on this tool will be called by its parent's CheckRunConditions.
		/// </summary>
		override public bool IsCheckRunConditionsDelegateToOwner()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// The one-byte bool result is returned after the status check.
			Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_IsCheckRunConditionsDelegateToOwner_const_(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
			getResult.ThrowIfError();
			return outResult;
		}
		/// <summary>
		/// Re-enables the Changed event.
		/// </summary>
		override public void ResumeAndRaiseChangedEvent()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Forwards to native code. Any effect on ChangedEventSuspended and any raising of
			// Changed happen there.
			Cognex.Rbbt.Interop.InstanceData invokeResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_ResumeAndRaiseChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this));
			invokeResult.ThrowIfError();
		}
		/// <summary>
		/// Delays the calling of the Changed event.
		/// </summary>
		override public void SuspendChangedEvent()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Forwards to native code with the same status check. The Changed event's behaviour
			// while suspended is decided natively.
			Cognex.Rbbt.Interop.InstanceData invokeResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_SuspendChangedEvent_(Rbbt.Interop.Conversion.ToHandle(this));
			invokeResult.ThrowIfError();
		}

		/// <summary>
		/// Returns the TypeMeta object that describes the details of an object.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Describes the native object's type, returned as a TypeMeta wrapper.
			Cognex.Rbbt.Interop.InstanceData getResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_GetTypeMeta_const_(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
			getResult.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(outResult);
		}
		#endregion

		#region Class
		#region ToString
		/// <summary>
		/// Returns the object converted to a string.
		/// </summary>
		public override string ToString()
		{
			if(_interopHandle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// Returns the native object's own text form, not the default managed type name.
			Cognex.Rbbt.Interop.InstanceData invokeResult = SobelEdgeTool.InteropSupport.MivaNix_ImageProcessing_SobelEdgeTool_ToString_(Rbbt.Interop.Conversion.ToHandle(this), out var outResult);
			invokeResult.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(outResult);
		}
		#endregion

		#region Equality
		/// <summary>
		/// Returns a hash code derived from the address of the native object.
		/// </summary>
		public override int GetHashCode()
		{
			// Hashing a wrapper whose handle is null throws, so such an instance cannot be used as
			// a dictionary key or set member.
			if(Handle == null)
			{
				throw new global::System.ObjectDisposedException("Handle");
			}

			// The hash depends only on the native address, so two wrappers around one native
			// object hash alike.
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Returns whether the given object refers to the same native object.
		/// </summary>
		public override bool Equals(object obj)
		{
			// Returns false for null and for objects of other types without touching either
			// handle.
			if(!(obj is SobelEdgeTool other))
			{
				return false;
			}

			// Compares hashes first and then the addresses themselves. Because other.GetHashCode()
			// runs first, comparing against a wrapper with a null handle throws
			// ObjectDisposedException.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Defined so that == compares native identity rather than managed references.
		/// </summary>
		public static bool operator ==(SobelEdgeTool a, SobelEdgeTool b)
		{
			// Handles null on the left: two nulls are equal, and a null compared with a non-null
			// wrapper is not.
			if(object.ReferenceEquals(a, null))
			{
				return object.ReferenceEquals(b, null);
			}

			// When b is null, Equals returns false through the failed type pattern, so a non-null
			// wrapper never equals null.
			return a.Equals(b);
		}

		public static bool operator !=(SobelEdgeTool a, SobelEdgeTool b)
		{
			// Defined as the exact negation of ==, so the null rules and the address comparison
			// apply the same way.
			return !(a == b);
		}
		#endregion

		#endregion
	} // class SobelEdgeTool
} // namespace MivaNix.ImageProcessing
