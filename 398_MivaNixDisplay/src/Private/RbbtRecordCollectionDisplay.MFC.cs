/*
 * Wraps a native display object that shows a record collection, forwarding its properties, methods
 * and events to exported functions of the native library named by LibraryName. Most members follow
 * one path: check that _interopHandle is set, turn this wrapper into an IntPtr with
 * Conversion.ToHandle, call the matching static extern in InteropSupport, check the returned
 * InstanceData status with ThrowIfError, and only then convert any out value to a managed object
 * or string. Events go through EventManager with a fixed integer id per event, and the nested
 * handler classes in InteropSupport register a delegate with the native side and turn its
 * callbacks into Raise calls. The only managed state the class keeps is _interopHandle; every
 * setting is read from and written to the native object on each access.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display.Private
{
    /// <summary>
    /// Sealed wrapper that overrides most of RbbtDisplayBase. Subject, SelectedRecordKey,
    /// ShowRecordsDropDown and the RecordChange event are declared without override, so they are
    /// members this class declares itself rather than overrides of base members. Because nothing is
    /// cached here, two reads of the same property each make a native call, and a value written
    /// through one wrapper is seen through any other wrapper around the same native instance.
    /// </summary>
    public sealed class RbbtRecordCollectionDisplay : RbbtDisplayBase, Cognex.Rbbt.IObject
    {
		/// <summary>
		/// Set only by the two constructors; no shown code resets it. When it is null, almost every
		/// member throws ObjectDisposedException before touching native code, so a wrapper built
		/// from a null handle behaves like a disposed one for its whole life.
		/// </summary>
		private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

		/// <summary>
		/// Returns the field without a null check, so it can return null; GetHashCode relies on
		/// this to detect the disposed state. The concrete InteropHandle is exposed only through
		/// the IInteropHandle interface.
		/// </summary>
		public override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get
			{
				return _interopHandle;
			}
		}

		/// <summary>
		/// Creates a new native instance. The status is checked before the handle is wrapped, so
		/// when construction fails the exception leaves the constructor and no wrapper is ever
		/// returned to the caller.
		/// </summary>
		public RbbtRecordCollectionDisplay()
		{
			Cognex.Rbbt.Interop.InstanceData _Result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			// The construct entry point is the only extern that takes no instance pointer; it
			// returns the call status and hands the new instance back through the out parameter.
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Construct_(
				out _OutResult_);
			_Result_.ThrowIfError();
			// Wrapping the raw InstanceData in an InteropHandle is what lets later calls pass this
			// object through Conversion.ToHandle.
			_interopHandle = new Cognex.Rbbt.Interop.InteropHandle(_OutResult_);
		}

		/// <summary>
		/// Adopts an existing handle without calling the native constructor, so no new native
		/// instance is made here. The argument is not checked; passing null yields a wrapper whose
		/// members throw ObjectDisposedException.
		/// </summary>
		internal RbbtRecordCollectionDisplay(Cognex.Rbbt.Interop.InteropHandle handle)
		{
			_interopHandle = handle;
		}

		#region Private Interop

		/// <summary>
		/// Holds the P/Invoke declarations and the event handler classes. Every extern returns an
		/// InstanceData status and delivers any result through an out parameter, and all except the
		/// construct entry point take the native instance as their first IntPtr argument. The
		/// properties and methods of the outer class call these members directly.
		/// </summary>
		private class InteropSupport
		{
			/// <summary>
			/// P/Invoke loads this library on the first call to any of the externs below, not when
			/// the class loads. A library that cannot be found therefore shows up as
			/// DllNotFoundException at first use, often in the constructor, and an EntryPoint
			/// string that does not match an export shows up as EntryPointNotFoundException only
			/// when that particular member is first called.
			/// </summary>
			private const string LibraryName = "MivaNix.Display.MFC.ffi.dll";

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Construct_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Construct_(out InstanceData _OutResult_);

			/// <summary>
			/// Object-valued getters such as this one receive an InstanceData through the out
			/// parameter and leave its conversion to Conversion.GetObject in the property. String
			/// and raw handle results use an IntPtr out instead.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Subject")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Subject(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The key comes back as a raw IntPtr rather than being marshaled as a string, and the
			/// SelectedRecordKey getter turns it into a managed string with Conversion.GetString
			/// after the status check.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SelectedRecordKey")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SelectedRecordKey(IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// MarshalAs I1 marshals the bool as a single byte instead of the default four-byte
			/// form. Every bool parameter in this class carries the same attribute; removing it
			/// from one declaration would make the managed and native sides disagree about how many
			/// bytes are read or written.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ShowRecordsDropDown")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ShowRecordsDropDown(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Hwnd")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Hwnd(IntPtr instance, out IntPtr _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Image")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Image(IntPtr instance, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Graphics")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Graphics(IntPtr instance, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AutoFitWithGraphics")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AutoFitWithGraphics(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DrawingEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DrawingEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Enabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Enabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_GridEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_GridEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SubPixelGridEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SubPixelGridEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// Color32 values travel by value in both directions, through an out parameter here and
			/// as a plain argument in the matching setter.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_BackColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_BackColor(
				IntPtr instance,
				out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_GridColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_GridColor(
				IntPtr instance,
				out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SubPixelGridColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SubPixelGridColor(
				IntPtr instance,
				out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PopupMenu")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PopupMenu(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AutoFit")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AutoFit(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MaintainImageRegion")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MaintainImageRegion(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanX")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanX(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanY")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanY(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanXMax")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanXMax(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanXMin")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanXMin(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanYMax")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanYMax(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanYMin")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanYMin(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Zoom")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Zoom(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_HorizontalScrollBar")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_HorizontalScrollBar(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_VerticalScrollBar")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_VerticalScrollBar(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			/// <summary>
			/// Enum parameters marshal as their underlying integer type, so the managed enum values
			/// must match the native ones number for number. No conversion is done between the two
			/// sides.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ScalingMethod")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ScalingMethod(
				IntPtr instance, out DisplayScalingMethodConstants _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseMode")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseMode(
				IntPtr instance, out DisplayMouseModeConstants _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseWheelSensitivity")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseWheelSensitivity(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseWheelMode")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseWheelMode(
				IntPtr instance, out DisplayMouseWheelModeConstants _OutResult_);

			/// <summary>
			/// The cursor travels as a raw IntPtr in both directions. The wrapper neither creates
			/// nor releases it.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserDefinedMouseCursor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserDefinedMouseCursor(
				IntPtr instance, out IntPtr _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserDisplayTree")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserDisplayTree(IntPtr instance, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserPixelTree")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserPixelTree(IntPtr instance, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_InteractiveGraphicTipsEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_InteractiveGraphicTipsEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MultiSelectionEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MultiSelectionEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AttentionGraphic")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AttentionGraphic(IntPtr instance, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_IsAttentionGraphicHandle")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_IsAttentionGraphicHandle(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Selection")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Selection(IntPtr instance, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapPredefined")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapPredefined(
				IntPtr instance, out DisplayColorMapPredefinedConstants _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapLowerClipColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapLowerClipColor(
				IntPtr instance, out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapUpperClipColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapUpperClipColor(
				IntPtr instance, out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapLowerRoiLimit")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapLowerRoiLimit(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapUpperRoiLimit")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapUpperRoiLimit(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_TouchDistance")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_TouchDistance(
				IntPtr instance, out int _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DoubleTapZoomCycleLength")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DoubleTapZoomCycleLength(
				IntPtr instance, out int _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DoubleTapZoomSensitivity")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DoubleTapZoomSensitivity(
				IntPtr instance, out double _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarPixelValueEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarPixelValueEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarZoomEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarZoomEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarSpaceName")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarSpaceName(
				IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// The suspension state comes back as an int, not a bool, so the value can be a count
			/// and not just zero or one.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ChangedEventSuspended")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_LostAndFound")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_LostAndFound(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// The record is passed as the IntPtr produced by Conversion.ToHandle on the managed
			/// Record.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Subject")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Subject(IntPtr instance, IntPtr record);

			/// <summary>
			/// LPUTF8Str converts the managed string to a null-terminated UTF-8 buffer for the
			/// duration of the call, and a null string is passed as a null pointer. Characters
			/// outside ASCII take more than one byte, so the key "é" reaches the native side as two
			/// bytes followed by the terminator.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SelectedRecordKey")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SelectedRecordKey(
				IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string recordKey);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ShowRecordsDropDown")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ShowRecordsDropDown(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Image")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Image(IntPtr instance, IntPtr image);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_AutoFitWithGraphics")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_AutoFitWithGraphics(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DrawingEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DrawingEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Enabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Enabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_GridEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_GridEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SubPixelGridEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SubPixelGridEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_BackColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_BackColor(
				IntPtr instance, MivaNix.Color32 newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_GridColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_GridColor(
				IntPtr instance, MivaNix.Color32 newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SubPixelGridColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SubPixelGridColor(
				IntPtr instance, MivaNix.Color32 newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PopupMenu")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PopupMenu(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_AutoFit")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_AutoFit(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MaintainImageRegion")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MaintainImageRegion(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PanX")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PanX(
				IntPtr instance, double newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PanY")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PanY(
				IntPtr instance, double newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Zoom")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Zoom(
				IntPtr instance, double newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_HorizontalScrollBar")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_HorizontalScrollBar(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_VerticalScrollBar")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_VerticalScrollBar(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ScalingMethod")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ScalingMethod(
				IntPtr instance, DisplayScalingMethodConstants newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseMode")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseMode(
				IntPtr instance, DisplayMouseModeConstants newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseWheelSensitivity")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseWheelSensitivity(
				IntPtr instance, double newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseWheelMode")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseWheelMode(
				IntPtr instance, DisplayMouseWheelModeConstants newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_UserDefinedMouseCursor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_UserDefinedMouseCursor(
				IntPtr instance, IntPtr newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_InteractiveGraphicTipsEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_InteractiveGraphicTipsEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MultiSelectionEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MultiSelectionEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapPredefined")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapPredefined(
				IntPtr instance, DisplayColorMapPredefinedConstants predefinedColorMap);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapLowerClipColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapLowerClipColor(
				IntPtr instance, MivaNix.Color32 color);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapUpperClipColor")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapUpperClipColor(
				IntPtr instance, MivaNix.Color32 color);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapLowerRoiLimit")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapLowerRoiLimit(
				IntPtr instance, double limit);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapUpperRoiLimit")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapUpperRoiLimit(
				IntPtr instance, double limit);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_TouchDistance")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_TouchDistance(
				IntPtr instance, int newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DoubleTapZoomCycleLength")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DoubleTapZoomCycleLength(
				IntPtr instance, int newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DoubleTapZoomSensitivity")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DoubleTapZoomSensitivity(
				IntPtr instance, double newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarPixelValueEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarPixelValueEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarZoomEnabled")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarZoomEnabled(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarSpaceName")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarSpaceName(
				IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newValue);

			/// <summary>
			/// ToString is also forwarded, so the text comes from the native object rather than
			/// from the managed type name.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ToString_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ToString_(
				IntPtr instance, out IntPtr _OutResult_);

			/// <summary>
			/// Entry point names add the position and type of each parameter after the method name,
			/// for example _0_void_ptr_ for one pointer argument. This gives every overload its own
			/// exported symbol, so the EntryPoint strings must keep these suffixes exactly.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Create_0_void_ptr_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Create_0_void_ptr_(
				IntPtr instance, IntPtr parentHwnd);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Resize_0_int32_t_1_int32_t")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Resize_0_int32_t_1_int32_t(
				IntPtr instance, int width, int height);

			/// <summary>
			/// The four Fit overloads use four different exports: no argument, a bool, a fit-mode
			/// enum, and a graphic passed as a pointer. Managed overload resolution alone decides
			/// which native function runs.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_bool")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_bool(
				IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool graphicsToo);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_MivaNix_Display_DisplayFitModeConstants")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_MivaNix_Display_DisplayFitModeConstants(
				IntPtr instance, DisplayFitModeConstants fitMode);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_(
				IntPtr instance, IntPtr graphic);

			/// <summary>
			/// Both space names are sent as UTF-8 strings, in the order toSpace then fromSpace, and
			/// the transform comes back as an InstanceData.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetTransform_0_const_std_string_ref__1_const_std_string_ref_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetTransform_0_const_std_string_ref__1_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string toSpace, [MarshalAs(UnmanagedType.LPUTF8Str)] string fromSpace, out InstanceData _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(
				IntPtr instance, double x, double y, DisplayPanAnchorConstants method);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(
				IntPtr instance, double x, double y, DisplayPanAnchorConstants method);

			/// <summary>
			/// The anchor getters return three values through out parameters: the x and y
			/// coordinates and the anchor method.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(IntPtr instance, out double x, out double y, out DisplayPanAnchorConstants method);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(IntPtr instance, out double x, out double y, out DisplayPanAnchorConstants method);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_(
				IntPtr instance, MivaNix.StandardCursorConstants cursorConstant, out IntPtr _OutResult_);

			/// <summary>
			/// The bitmap comes back as a raw IntPtr. Nothing in this class frees it or wraps it in
			/// a managed type.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t(IntPtr instance, DisplayContentBitmapConstants content, int bitmapSize, out IntPtr _OutResult_);

			/// <summary>
			/// The rectangle is not marshaled as a struct; the caller's Rectangle is converted to a
			/// handle with Conversion.ToHandle and passed as an IntPtr.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t(IntPtr instance, DisplayContentBitmapConstants content, IntPtr contentRect, int bitmapSize, out IntPtr _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filePath, ImageFileFormatConstants format);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_OpenSaveImageDialog_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_OpenSaveImageDialog_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClearImage8GreyColorMap_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClearImage8GreyColorMap_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClearImage16GreyColorMap_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClearImage16GreyColorMap_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_LoadColorMap_0_const_std_string_ref_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_LoadColorMap_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filepath);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SaveColorMap_0_const_std_string_ref_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SaveColorMap_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filepath);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_OpenColorMapDialog_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_OpenColorMapDialog_(IntPtr instance);

			/// <summary>
			/// The index parameters are byte for the 8-bit table and ushort for the 16-bit table,
			/// so the parameter type itself limits the index to 0 through 255 or 0 through 65535.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImage8GreyColorMap_0_uint8_t")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImage8GreyColorMap_0_uint8_t(IntPtr instance, byte index, out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImage16GreyColorMap_0_uint16_t")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImage16GreyColorMap_0_uint16_t(IntPtr instance, ushort index, out MivaNix.Color32 _OutResult_);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32(IntPtr instance, MivaNix.Color32 lowerColor, MivaNix.Color32 upperColor);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetColorMapRoiLimits_0_double_1_double")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetColorMapRoiLimits_0_double_1_double(IntPtr instance, double lowerLimit, double upperLimit);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32(IntPtr instance, byte index, MivaNix.Color32 color);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32(IntPtr instance, ushort index, MivaNix.Color32 color);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_TuneColorMap_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_TuneColorMap_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_TuneColorMap_0_int32_t")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_TuneColorMap_0_int32_t(IntPtr instance, int colorMapSize);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ResumeAndRaiseChangedEvent_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ResumeAndRaiseChangedEvent_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_SuspendChangedEvent_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_SuspendChangedEvent_(IntPtr instance);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetTypeMeta_const_")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

			/// <summary>
			/// Each subscribe export takes the subscriber id, a managed delegate that the marshaler
			/// turns into a native function pointer, and a function pointer supplied by the handler
			/// base class. The native side can call the delegate long after this call returns, so
			/// the handler classes keep it in a field.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ChangedEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ChangedEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayChangedEventCallback callback, IntPtr releaseGCHandle);
			/// <summary>
			/// Unsubscribe is given only the instance and the subscriber id, so that id is the only
			/// way the native side can tell which registration to drop.
			/// </summary>
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ChangedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ChangedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClickEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClickEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayClickEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClickEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClickEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ContextMenuEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ContextMenuEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayContextMenuEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ContextMenuEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ContextMenuEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_DoubleClickEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_DoubleClickEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayDoubleClickEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_DoubleClickEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_DoubleClickEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseMoveEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseMoveEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayMouseMoveEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseMoveEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseMoveEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseDownEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseDownEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayMouseDownEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseDownEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseDownEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseUpEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseUpEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayMouseUpEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseUpEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseUpEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyDownEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyDownEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayKeyDownEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyDownEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyDownEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyUpEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyUpEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayKeyUpEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyUpEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyUpEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyPressEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyPressEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayKeyPressEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyPressEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyPressEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_DraggingStoppedEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_DraggingStoppedEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_DraggingStoppedEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_DraggingStoppedEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeClickEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeClickEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayShapeClickEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeClickEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeClickEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeDragStopEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeDragStopEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayShapeDragStopEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeDragStopEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeDragStopEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_RecordChangeEvent_Subscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_RecordChangeEvent_Subscribe(IntPtr instance, Int64 subscriberId, RbbtRecordCollectionDisplayRecordChangeEventCallback callback, IntPtr releaseGCHandle);
			[DllImport(LibraryName, EntryPoint = "MivaNix_Display_Private_RbbtRecordCollectionDisplay_RecordChangeEvent_Unsubscribe")]
			public static extern InstanceData MivaNix_Display_Private_RbbtRecordCollectionDisplay_RecordChangeEvent_Unsubscribe(IntPtr instance, Int64 subscriberId);

			#region Event Support

			/// <summary>
			/// Adapts the native Changed callback to a managed event. The constructor builds the
			/// callback delegate once; the base class calls Subscribe and Unsubscribe with the
			/// native instance pointer and a subscriber id. This class is nested in InteropSupport,
			/// so it calls the static externs without qualifying them.
			/// </summary>
			public class ChangedEvent : InteropEventHandler<MivaNix.ChangedEventArgs>
			{
				/// <summary>
				/// Holding the delegate in a field keeps it referenced as long as this handler
				/// object is reachable. Marshaled delegates that are no longer referenced can be
				/// collected while native code still holds their function pointer.
				/// </summary>
				private RbbtRecordCollectionDisplayChangedEventCallback callback;

				public ChangedEvent()
				{
					// Converts both native arguments before raising: the sender becomes a plain
					// object and arg0 becomes ChangedEventArgs, both through Conversion.GetObject.
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0));
					};
				}

				/// <summary>
				/// Passes releaseGCHandleFP through unchanged. The status is checked, so a failed
				/// native registration throws back into whoever added the handler.
				/// </summary>
				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					// Uses the same subscriber id that Subscribe registered, so the native side
					// removes exactly that registration.
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ChangedEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Callback shape for events with arguments: the sender and one argument, both as
			/// InstanceData. The argument is marked [Out].
			/// </summary>
			public delegate void RbbtRecordCollectionDisplayChangedEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Click callbacks carry only the sender, so handlers always receive EventArgs.Empty
			/// and get no click position or button.
			/// </summary>
			public class ClickEvent : InteropEventHandler<System.EventArgs>
			{
				private RbbtRecordCollectionDisplayClickEventCallback callback;

				public ClickEvent()
				{
					// A one-parameter delegate, unlike ChangedEvent; the native signature for
					// Click has no argument slot.
					callback = delegate(InstanceData sender)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					// The Subscribe override differs from the other handler classes only in which
					// export it calls.
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClickEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// Callback shape for events without arguments: the sender is the only parameter.
			/// </summary>
			public delegate void RbbtRecordCollectionDisplayClickEventCallback(
					InstanceData sender
			);

			/// <summary>
			/// Follows the same pattern as ClickEvent: sender only, raised with EventArgs.Empty. It
			/// lets handlers react before the menu opens, but passes no menu data.
			/// </summary>
			public class ContextMenuEvent : InteropEventHandler<System.EventArgs>
			{
				private RbbtRecordCollectionDisplayContextMenuEventCallback callback;

				public ContextMenuEvent()
				{
					callback = delegate(InstanceData sender)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ContextMenuEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ContextMenuEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayContextMenuEventCallback(
					InstanceData sender
			);

			/// <summary>
			/// Raised with EventArgs.Empty like Click. A double click is reported separately,
			/// through its own export and subscriber registration.
			/// </summary>
			public class DoubleClickEvent : InteropEventHandler<System.EventArgs>
			{
				private RbbtRecordCollectionDisplayDoubleClickEventCallback callback;

				public DoubleClickEvent()
				{
					callback = delegate(InstanceData sender)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_DoubleClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_DoubleClickEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayDoubleClickEventCallback(
					InstanceData sender
			);

			/// <summary>
			/// Carries the native argument converted to MouseEventArgs. Every callback runs two
			/// Conversion.GetObject calls, and move events can arrive in quick succession, so
			/// handlers attached here run very often.
			/// </summary>
			public class MouseMoveEvent : InteropEventHandler<MouseEventArgs>
			{
				private RbbtRecordCollectionDisplayMouseMoveEventCallback callback;

				public MouseMoveEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<MouseEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseMoveEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseMoveEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayMouseMoveEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Shares MouseEventArgs and the callback shape with MouseMoveEvent and MouseUpEvent,
			/// but uses its own delegate type and export, so the three registrations stay
			/// independent.
			/// </summary>
			public class MouseDownEvent : InteropEventHandler<MouseEventArgs>
			{
				private RbbtRecordCollectionDisplayMouseDownEventCallback callback;

				public MouseDownEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<MouseEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseDownEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseDownEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayMouseDownEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Like MouseDownEvent, but bound to the mouse-up export. A press and its release
			/// arrive as two separate callbacks.
			/// </summary>
			public class MouseUpEvent : InteropEventHandler<MouseEventArgs>
			{
				private RbbtRecordCollectionDisplayMouseUpEventCallback callback;

				public MouseUpEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<MouseEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseUpEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_MouseUpEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayMouseUpEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Converts the native argument to KeyEventArgs. KeyUpEvent uses the same argument
			/// type, so handlers that serve both must tell them apart by which event they were
			/// attached to.
			/// </summary>
			public class KeyDownEvent : InteropEventHandler<KeyEventArgs>
			{
				private RbbtRecordCollectionDisplayKeyDownEventCallback callback;

				public KeyDownEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<KeyEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyDownEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyDownEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayKeyDownEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			public class KeyUpEvent : InteropEventHandler<KeyEventArgs>
			{
				private RbbtRecordCollectionDisplayKeyUpEventCallback callback;

				public KeyUpEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<KeyEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyUpEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyUpEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayKeyUpEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Unlike KeyDown and KeyUp it converts the argument to KeyPressEventArgs, so handlers
			/// get the character-level data and not the key-level data.
			/// </summary>
			public class KeyPressEvent : InteropEventHandler<KeyPressEventArgs>
			{
				private RbbtRecordCollectionDisplayKeyPressEventCallback callback;

				public KeyPressEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<KeyPressEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyPressEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_KeyPressEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayKeyPressEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Sender-only callback raised with EventArgs.Empty; it does not say what was dragged
			/// or where it stopped.
			/// </summary>
			public class DraggingStoppedEvent : InteropEventHandler<System.EventArgs>
			{
				private RbbtRecordCollectionDisplayDraggingStoppedEventCallback callback;

				public DraggingStoppedEvent()
				{
					callback = delegate(InstanceData sender)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_DraggingStoppedEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayDraggingStoppedEventCallback(
					InstanceData sender
			);

			/// <summary>
			/// Converts the argument to ShapeEventArgs; ShapeDragStopEvent uses the same argument
			/// type and callback shape with its own export.
			/// </summary>
			public class ShapeClickEvent : InteropEventHandler<ShapeEventArgs>
			{
				private RbbtRecordCollectionDisplayShapeClickEventCallback callback;

				public ShapeClickEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<ShapeEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeClickEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayShapeClickEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Bound to the shape drag-stop export. Unlike DraggingStoppedEvent it passes
			/// ShapeEventArgs, so handlers receive data about the shape.
			/// </summary>
			public class ShapeDragStopEvent : InteropEventHandler<ShapeEventArgs>
			{
				private RbbtRecordCollectionDisplayShapeDragStopEventCallback callback;

				public ShapeDragStopEvent()
				{
					callback = delegate(InstanceData sender, InstanceData arg0)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							Conversion.GetObject<ShapeEventArgs>(arg0));
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeDragStopEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_ShapeDragStopEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			public delegate void RbbtRecordCollectionDisplayShapeDragStopEventCallback(
					InstanceData sender,
					[Out] InstanceData arg0
			);

			/// <summary>
			/// Handler for the event this class adds beyond the base display. It is sender-only, so
			/// handlers must read Subject or SelectedRecordKey themselves to learn the new state.
			/// </summary>
			public class RecordChangeEvent : InteropEventHandler<System.EventArgs>
			{
				private RbbtRecordCollectionDisplayRecordChangeEventCallback callback;

				public RecordChangeEvent()
				{
					callback = delegate(InstanceData sender)
					{
						Raise(
							Conversion.GetObject<object>(sender),
							System.EventArgs.Empty);
					};
				}

				protected override void Subscribe( IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_RecordChangeEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
				}

				protected override void Unsubscribe( IntPtr eventOwner, long subscriberId )
				{
					MivaNix_Display_Private_RbbtRecordCollectionDisplay_RecordChangeEvent_Unsubscribe(eventOwner,subscriberId).ThrowIfError();
				}
			}

			/// <summary>
			/// The delegate for RecordChange has no argument slot, matching the sender-only
			/// RecordChangeEvent callback.
			/// </summary>
			public delegate void RbbtRecordCollectionDisplayRecordChangeEventCallback(
					InstanceData sender
			);

			#endregion
		}

		#endregion

        /// <summary>
        ///  This event will be raised by the Display when its value has changed.
        /// </summary>
        public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed
        {
        	// Id 0 names the Changed slot. Ids 0 through 13 are given out in declaration order,
        	// once each, and every add and remove pair passes the same id; a new event needs an id
        	// not used by any accessor here.
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Subscribe takes both the argument type and the InteropSupport handler class, so
				// EventManager can create the handler that talks to the native export; Unsubscribe
				// below needs only the argument type and the id.
				EventManager.Subscribe<MivaNix.ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0 /*Changed*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				// Written with the full namespace, while the add accessor uses the short name made
				// available by the using directive.
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(Handle, 0 /*Changed*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when clicked with the left mouse button.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> Click
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 1. The handler class type argument is what connects this managed event to the
				// native click export.
				EventManager.Subscribe<System.EventArgs, InteropSupport.ClickEvent>(Handle, 1 /*Click*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 1 /*Click*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when the context menu is about to be shown.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> ContextMenu
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 2. Only the handler class and id differ from Click; the argument type is
				// EventArgs here too.
				EventManager.Subscribe<System.EventArgs, InteropSupport.ContextMenuEvent>(Handle, 2 /*ContextMenu*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 2 /*ContextMenu*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when clicked twice with the left mouse button.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> DoubleClick
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 3. Kept separate from Click, so a handler on one is not called for the other.
				EventManager.Subscribe<System.EventArgs, InteropSupport.DoubleClickEvent>(Handle, 3 /*DoubleClick*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 3 /*DoubleClick*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when the mouse is moved over it.
        /// </summary>
        public override event System.EventHandler<MouseEventArgs> MouseMove
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 4. MouseMove, MouseDown and MouseUp share MouseEventArgs but use ids 4, 5 and
				// 6 and their own handler classes, so an id must not be copied between them.
				EventManager.Subscribe<MouseEventArgs, InteropSupport.MouseMoveEvent>(Handle, 4 /*MouseMove*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MouseEventArgs>(Handle, 4 /*MouseMove*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when a mouse button is pressed.
        /// </summary>
        public override event System.EventHandler<MouseEventArgs> MouseDown
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 5, the mouse-down slot.
				EventManager.Subscribe<MouseEventArgs, InteropSupport.MouseDownEvent>(Handle, 5 /*MouseDown*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MouseEventArgs>(Handle, 5 /*MouseDown*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when a mouse button is released.
        /// </summary>
        public override event System.EventHandler<MouseEventArgs> MouseUp
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 6, the mouse-up slot.
				EventManager.Subscribe<MouseEventArgs, InteropSupport.MouseUpEvent>(Handle, 6 /*MouseUp*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<MouseEventArgs>(Handle, 6 /*MouseUp*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when a keyboard key is pressed.
        /// </summary>
        public override event System.EventHandler<KeyEventArgs> KeyDown
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 7. KeyDown and KeyUp share KeyEventArgs but occupy separate ids 7 and 8.
				EventManager.Subscribe<KeyEventArgs, InteropSupport.KeyDownEvent>(Handle, 7 /*KeyDown*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<KeyEventArgs>(Handle, 7 /*KeyDown*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when a keyboard key is released.
        /// </summary>
        public override event System.EventHandler<KeyEventArgs> KeyUp
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 8, the key-up slot.
				EventManager.Subscribe<KeyEventArgs, InteropSupport.KeyUpEvent>(Handle, 8 /*KeyUp*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<KeyEventArgs>(Handle, 8 /*KeyUp*/, value);
			}
        }

        /// <summary>
        /// This event will be raised by the Display when a character key is pressed.
        /// </summary>
        public override event System.EventHandler<KeyPressEventArgs> KeyPress
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 9, typed with KeyPressEventArgs rather than KeyEventArgs.
				EventManager.Subscribe<KeyPressEventArgs, InteropSupport.KeyPressEvent>(Handle, 9 /*KeyPress*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<KeyPressEventArgs>(Handle, 9 /*KeyPress*/, value);
			}
        }

        /// <summary>
        ///  This event will be raised by the Display when dragging stops.
        /// </summary>
        public override event System.EventHandler<System.EventArgs> DraggingStopped
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 10, raised with empty arguments.
				EventManager.Subscribe<System.EventArgs, InteropSupport.DraggingStoppedEvent>(Handle, 10 /*DraggingStopped*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 10 /*DraggingStopped*/, value);
			}
        }

        /// <summary>
        /// Shape click event.
        /// </summary>
        public override event System.EventHandler<ShapeEventArgs> ShapeClick
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 11. ShapeClick and ShapeDragStop both use ShapeEventArgs with ids 11 and 12.
				EventManager.Subscribe<ShapeEventArgs, InteropSupport.ShapeClickEvent>(Handle, 11 /*ShapeClick*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ShapeEventArgs>(Handle, 11 /*ShapeClick*/, value);
			}
        }

        /// <summary>
        /// Shape drag stop event.
        /// </summary>
        public override event System.EventHandler<ShapeEventArgs> ShapeDragStop
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				// Id 12, the shape drag-stop slot.
				EventManager.Subscribe<ShapeEventArgs, InteropSupport.ShapeDragStopEvent>(Handle, 12 /*ShapeDragStop*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<ShapeEventArgs>(Handle, 12 /*ShapeDragStop*/, value);
			}
        }

        /// <summary>
        /// Declared without override, unlike the other events, and uses id 13, the highest id in
        /// this class. With it the class uses fourteen ids, 0 through 13.
        /// </summary>
        public event System.EventHandler<System.EventArgs> RecordChange
        {
        	add
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}

				EventManager.Subscribe<System.EventArgs, InteropSupport.RecordChangeEvent>(Handle, 13 /*RecordChange*/, value);
        	}
        	remove
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(Handle, 13 /*RecordChange*/, value);
			}
        }

        /// <summary>
        /// This property returns/stores the record collection shown by the display.
        /// </summary>
        /// <value>Data type: <see cref="MivaNix.Record"/> </value>
        public MivaNix.Record Subject
        {
            // Asks the native object on every read and converts the returned InstanceData to a
            // Record through Conversion.GetObject; the wrapper keeps no copy of the subject.
            get
            {
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Subject(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Record>(_OutResult_);
            }
            // The record is handed over as the IntPtr from Conversion.ToHandle. Because nothing is
            // stored on the managed side, the next read of Subject reflects whatever the native
            // object accepted.
            set
            {
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Subject(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_Result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Get/Set the selected record key.
        /// </summary>
        /// <value>Data type: <see cref="string"/> </value>
        public string SelectedRecordKey
        {
            // The key comes back as an IntPtr and is converted by Conversion.GetString only after
            // the status check passes.
            get
            {
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				IntPtr _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SelectedRecordKey(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
            // The key is sent as UTF-8; the native side matches it against the records.
            set
            {
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SelectedRecordKey(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
            }
        }

        /// <summary>
        /// This property allows you to show the records drop down menu above the display.
        /// </summary>
        /// <value>Data type: <see cref="bool"/> </value>
        public bool ShowRecordsDropDown
        {
            // Reads the one-byte bool straight from the native object; no conversion is needed
            // beyond the marshaling attribute.
            get
            {
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ShowRecordsDropDown(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
            }
            // Sends the flag as a single byte, the same marshaling as the getter.
            set
            {
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ShowRecordsDropDown(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
            }
        }

        /// <summary>
        /// Read-only. The native window handle is returned as the raw IntPtr it arrives as, with no
        /// wrapping; Create is the member in this class that attaches the display to a parent
        /// window.
        /// </summary>
        public override IntPtr Hwnd
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				IntPtr _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Hwnd(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns/stores a handle to an image object.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.IImage"/> </value>
		public override MivaNix.IImage Image
		{
			// Converts the native result to IImage; each read is a fresh native call.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Image(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IImage>(_OutResult_);
			}
			// The image is passed as a handle from Conversion.ToHandle; with AutoFit or
			// AutoFitWithGraphics set, the native side may also refit the view as a result.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Image(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					Cognex.Rbbt.Interop.Conversion.ToHandle(value));
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns a handle to a collection of Graphics.
		/// </summary>
		/// <value>Data type: <see cref="InteractiveGraphicsContainer"/> </value>
		public override InteractiveGraphicsContainer Graphics
		{
			// Get-only. Callers work with the returned container and cannot replace it through
			// this wrapper.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Graphics(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<InteractiveGraphicsContainer>(_OutResult_);
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether the image and graphics are automatically fit when the graphics collection is modified or when a new image is set.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool AutoFitWithGraphics
		{
			// Reads the flag that ties automatic fitting to graphics changes; it is independent of
			// the AutoFit property in this wrapper.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AutoFitWithGraphics(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded without reading AutoFit first; the wrapper does not tie the two flags
			// together.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_AutoFitWithGraphics(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether or not the display is currently drawing.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool DrawingEnabled
		{
			// A plain native read. Because the value is not cached, code that turns drawing off
			// and back on must rely on the native state, not on a managed field.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DrawingEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwards the flag as a single byte. When drawing is turned off around a batch of
			// edits, it needs to be turned back on afterwards, and that holds when an exception
			// occurs in between as well.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DrawingEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether or not the control responds to input.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool Enabled
		{
			// Hides the base Enabled by overriding it; the flag lives in the native object.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Enabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Sent as a single byte with no other checks on the managed side.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Enabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether the grid is enabled.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool GridEnabled
		{
			// Reads the grid flag; GridColor is a separate property.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_GridEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_GridEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether sub-pixel grid display is enabled.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool SubPixelGridEnabled
		{
			// Reads the sub-pixel grid flag, kept apart from GridEnabled.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SubPixelGridEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SubPixelGridEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the background color.   The background color is displayed prior to any image being displayed or to the right and bottom of an image that has been zoomed out so that the entire image does not fit on the display.  The background color must be set to a valid 32bit color.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.Color32"/> </value>
		public override MivaNix.Color32 BackColor
		{
			// Color32 is returned by value, so changing the returned copy has no effect until it
			// is assigned back.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				MivaNix.Color32 _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_BackColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// The summary asks for a valid 32-bit color, but no check happens here; whatever value
			// is given reaches the native setter.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_BackColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the color used to paint the grid, It must be set to a valid 32bit color.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.Color32"/> </value>
		public override MivaNix.Color32 GridColor
		{
			// Returns a copy of the native grid color.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				MivaNix.Color32 _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_GridColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded without validation, the same as BackColor.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_GridColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the color used to paint the subpixel grid. It must be set to a valid 32bit color.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.Color32"/> </value>
		public override MivaNix.Color32 SubPixelGridColor
		{
			// Returns a copy of the native sub-pixel grid color.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				MivaNix.Color32 _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_SubPixelGridColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as is; the value applies when SubPixelGridEnabled is on.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_SubPixelGridColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether a popup menu should be shown when the right mouse button is pressed.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool PopupMenu
		{
			// Reads the popup-menu flag; the ContextMenu event is subscribed separately and not
			// through this property.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PopupMenu(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PopupMenu(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether the image is automatically fit without scaling to the display when a new image is set, or when the display is resized.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool AutoFit
		{
			// Reads the automatic-fit flag from the native object.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AutoFit(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as a single byte. The native side decides when the fit actually happens.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_AutoFit(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether the image should be maintained (It does not shift or resize) when the display is resized. Only used when AutoFit property is false.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool MaintainImageRegion
		{
			// Reads the flag; the summary ties it to AutoFit being false.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MaintainImageRegion(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded regardless of the current AutoFit value; the managed side does not check
			// the dependency the summary describes.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MaintainImageRegion(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a the real-time horizontal panning parameter for image display.  Valid input range is (-1, 1), Which indicates the position of left border of entire image on the display.  0 means left border of the entire image is at left border of display;  -1 means  right border of entire image is at left border of display;  1 means  left border of entire image is at right border of display.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double PanX
		{
			// Reads the current horizontal pan from the native object.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanX(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded unchanged, with no clamping to the range in the summary; a value such as
			// 1.5 reaches the native setter as 1.5.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PanX(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a the real-time vertical panning parameter for image display.  Valid input range is (-1, 1), Which indicates the position of the top border of entire image on the display.  0 means top border of the entire image is at the top border of display.  -1 means bottom border of entire image is at top border of display.  1 means top border of entire image is at bottom border of display.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double PanY
		{
			// Reads the current vertical pan.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanY(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Also forwarded unchanged; no managed range check.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_PanY(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns the maximum horizontal panning parameter of image.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double PanXMax
		{
			// Read-only; the bound is reported by the native object and cannot be set through this
			// wrapper.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanXMax(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns the minimum horizontal panning parameter of the image.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double PanXMin
		{
			// Read-only lower horizontal bound; PanX has no managed check against it.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanXMin(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns the maximum vertical panning parameter of the image.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double PanYMax
		{
			// Read-only upper vertical bound.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanYMax(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns the minimum vertical panning parameter of the image.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double PanYMin
		{
			// Read-only lower vertical bound; PanY has no managed check against it.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_PanYMin(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns/stores the zoom value for image.  If zoom value is less than 1, the image will be zoomed out. For example if the zoom value is 0.5, half of the image will be shown  in the display.  If zoom value is greater than 1, the image will be zoomed in. For example if the zoom value is 2.0, portion of the image will be shown in the display.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double Zoom
		{
			// Reads the native zoom factor as a double.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Zoom(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// The value is forwarded without checking for zero or negative numbers; any validation
			// happens on the native side, if at all.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_Zoom(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores false to indicate that the horizontal scroll bar should be hidden or true to show the horizontal scroll bar when the display is smaller than the image.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool HorizontalScrollBar
		{
			// Reads the horizontal scroll bar flag.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_HorizontalScrollBar(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Sent as a single byte, as with every bool setter here.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_HorizontalScrollBar(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores false to indicate that the vertical scroll bar should be hidden or true to show the vertical scroll bar when the display is smaller than the image.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool VerticalScrollBar
		{
			// Reads the vertical scroll bar flag, kept apart from HorizontalScrollBar.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_VerticalScrollBar(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_VerticalScrollBar(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the scaling method used by the display.
		/// </summary>
		/// <value>Data type: <see cref="DisplayScalingMethodConstants"/> </value>
		public override DisplayScalingMethodConstants ScalingMethod
		{
			// Returns the enum value as the native side reports it.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				DisplayScalingMethodConstants _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ScalingMethod(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// C# allows any value of the underlying type to be cast to an enum, so
			// (DisplayScalingMethodConstants)99 compiles and is forwarded; only the native side
			// can reject it.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ScalingMethod(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the mode for mouse actions in the display window.
		/// </summary>
		/// <value>Data type: <see cref="DisplayMouseModeConstants"/> </value>
		public override DisplayMouseModeConstants MouseMode
		{
			// Returns the current mouse mode enum.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				DisplayMouseModeConstants _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseMode(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as its underlying integer; undefined values are not filtered here.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseMode(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

			/// <summary>
			/// This property returns/stores the sensitivity for mouse wheel in the display window. The range is normalized from 0 to 1.
			/// </summary>
			/// <value>Data type: <see cref="double"/> </value>
			public override double MouseWheelSensitivity
			{
				// Reads the wheel sensitivity double.
				get
				{
					if (_interopHandle == null)
					{
						throw new ObjectDisposedException("Handle");
					}
					Cognex.Rbbt.Interop.InstanceData _Result_;
					double _OutResult_;
					_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseWheelSensitivity(
						Cognex.Rbbt.Interop.Conversion.ToHandle(this),
						out _OutResult_);
					_Result_.ThrowIfError();
					return _OutResult_;
				}
				// The summary gives a range of 0 to 1, but there is no clamp here; 1.5 or -0.2 is
				// forwarded unchanged.
				set
				{
					if (_interopHandle == null)
					{
						throw new ObjectDisposedException("Handle");
					}
					Cognex.Rbbt.Interop.InstanceData _Result_;
					_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseWheelSensitivity(
						Cognex.Rbbt.Interop.Conversion.ToHandle(this),
						value);
					_Result_.ThrowIfError();
				}
			}

			/// <summary>
			/// This property returns/stores the mode for mouse wheel action in the display window.
			/// </summary>
			/// <value>Data type: <see cref="DisplayMouseWheelModeConstants"/> </value>
			public override DisplayMouseWheelModeConstants MouseWheelMode
			{
				// Returns the wheel mode enum.
				get
				{
					if (_interopHandle == null)
					{
						throw new ObjectDisposedException("Handle");
					}
					Cognex.Rbbt.Interop.InstanceData _Result_;
					DisplayMouseWheelModeConstants _OutResult_;
					_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MouseWheelMode(
						Cognex.Rbbt.Interop.Conversion.ToHandle(this),
						out _OutResult_);
					_Result_.ThrowIfError();
					return _OutResult_;
				}
				// Forwarded as its underlying integer.
				set
				{
					if (_interopHandle == null)
					{
						throw new ObjectDisposedException("Handle");
					}
					Cognex.Rbbt.Interop.InstanceData _Result_;
					_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MouseWheelMode(
						Cognex.Rbbt.Interop.Conversion.ToHandle(this),
						value);
					_Result_.ThrowIfError();
				}
			}

		/// <summary>
		/// This property returns/stores the instance of the user-defined mouse cursor.
		/// </summary>
		/// <value>Data type: <see cref="System.IntPtr"/> </value>
        public override IntPtr UserDefinedMouseCursor
		{
			// Returns the raw cursor handle that the native object holds.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				IntPtr _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserDefinedMouseCursor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// The IntPtr is forwarded as is. This wrapper does not take ownership of the cursor or
			// release it.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_UserDefinedMouseCursor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns a handle to the display tree of interactive Graphics.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.CoordinateSpaceTree"/> </value>
		public override MivaNix.CoordinateSpaceTree UserDisplayTree
		{
			// Get-only; converted to CoordinateSpaceTree on each read.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserDisplayTree(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult_);
			}
		}

		/// <summary>
		/// This property returns a handle to the pixel tree of interactive Graphics.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.CoordinateSpaceTree"/> </value>
		public override MivaNix.CoordinateSpaceTree UserPixelTree
		{
			// Get-only like UserDisplayTree, but reads the pixel tree export.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_UserPixelTree(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.CoordinateSpaceTree>(_OutResult_);
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether or not graphic tips are enabled.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool InteractiveGraphicTipsEnabled
		{
			// Reads the graphic-tips flag.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_InteractiveGraphicTipsEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as a single byte.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_InteractiveGraphicTipsEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores a boolean state indicating whether or not multiple interactive Graphics can be selected.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool MultiSelectionEnabled
		{
			// Reads the multi-selection flag.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_MultiSelectionEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as is. What happens to an existing multiple selection when this is turned
			// off is decided natively.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_MultiSelectionEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns a handle to the interactive Graphics currently marked for attention.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.IGraphicInteractive"/> </value>
		public override MivaNix.IGraphicInteractive AttentionGraphic
		{
			// Get-only; converts the native result to IGraphicInteractive.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_AttentionGraphic(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.IGraphicInteractive>(_OutResult_);
			}
		}

		/// <summary>
		/// This property returns a boolean state indicating whether the interactive Graphics of attention is a handle.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool IsAttentionGraphicHandle
		{
			// Read-only flag that belongs with AttentionGraphic; both are read separately, so they
			// can reflect different moments if the state changes between the two reads.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_IsAttentionGraphicHandle(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns a handle to the currently selected interactive Graphics.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.GraphicInteractiveCollection"/> </value>
		public override MivaNix.GraphicInteractiveCollection Selection
		{
			// Get-only; converted to GraphicInteractiveCollection on each read.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_Selection(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.GraphicInteractiveCollection>(_OutResult_);
			}
		}

		/// <summary>
		/// This property returns/stores the predefined colormap for the image display.
		/// </summary>
		/// <value>Data type: <see cref="DisplayColorMapPredefinedConstants"/> </value>
		public override DisplayColorMapPredefinedConstants ColorMapPredefined
		{
			// Reads the predefined color map enum.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				DisplayColorMapPredefinedConstants _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapPredefined(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as its underlying integer.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapPredefined(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the lower clip color for the image display.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.Color32"/> </value>
		public override MivaNix.Color32 ColorMapLowerClipColor
		{
			// Returns a copy of the lower clip color.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				MivaNix.Color32 _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapLowerClipColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Sets only the lower color; SetColorMapClipColors sets both in one native call.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapLowerClipColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// Mirror of ColorMapLowerClipColor for the upper clip area, with its own get and set
		/// exports.
		/// </summary>
		public override MivaNix.Color32 ColorMapUpperClipColor
		{
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				MivaNix.Color32 _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapUpperClipColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Sets only the upper color, one native call per assignment.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapUpperClipColor(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the value of the color map's lower limit in the region of interest for the image display.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double ColorMapLowerRoiLimit
		{
			// Reads the lower ROI limit.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapLowerRoiLimit(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Sets only the lower limit. Moving the limits from (10, 20) to (30, 40) one at a time
			// sends the pair (30, 20) in between; SetColorMapRoiLimits sends both values in one
			// call and never sends that intermediate pair.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapLowerRoiLimit(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the value of the color map's upper limit in the region of interest for the image display.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
		public override double ColorMapUpperRoiLimit
		{
			// Reads the upper ROI limit.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ColorMapUpperRoiLimit(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Sets only the upper limit; the same caution as the lower setter applies when both
			// change.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_ColorMapUpperRoiLimit(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the maximum distance, in number of screen pixels between mouse button press and mouse button release, that will be considered a mouse "touch".
		/// </summary>
		/// <value>Data type: <see cref="int"/> </value>
		public override int TouchDistance
		{
			// Reads the touch distance as an int number of screen pixels.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				int _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_TouchDistance(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded without a range check; a negative value reaches the native side.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_TouchDistance(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the number of times a zoom cycle will operate when performing a double tap zoom on the display.
		/// </summary>
		/// <value>Data type: <see cref="int"/> </value>
        public override int DoubleTapZoomCycleLength
		{
			// Reads the cycle length as an int.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				int _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DoubleTapZoomCycleLength(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded unchanged; zero and negative values are not rejected here.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DoubleTapZoomCycleLength(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the sensitivity for double tap zoom. The range is normalized from 0 to 1. The higher the value of this property the more sensitive the zoom is.
		/// </summary>
		/// <value>Data type: <see cref="double"/> </value>
        public override double DoubleTapZoomSensitivity
		{
			// Reads the double-tap sensitivity.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				double _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_DoubleTapZoomSensitivity(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// The summary gives a 0 to 1 range; no clamp is applied before the native call.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_DoubleTapZoomSensitivity(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores whether to show the status bar.  The status bar is located on the bottom left corner of the image display.  The status bar display the cursor position relative to the image and the information can also contains the zoom factor and image pixel information.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool StatusBarEnabled
		{
			// Reads whether the status bar is shown.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as a single byte. StatusBarPixelValueEnabled and StatusBarZoomEnabled are
			// set separately.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores whether the status bar will show the pixel value at the cursor position.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool StatusBarPixelValueEnabled
		{
			// Reads the pixel-value flag of the status bar.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarPixelValueEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as is; whether it shows anything while StatusBarEnabled is off is up to
			// the native side.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarPixelValueEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores whether to show the zoom factor.
		/// </summary>
		/// <value>Data type: <see cref="bool"/> </value>
		public override bool StatusBarZoomEnabled
		{
			// Reads the zoom-factor flag of the status bar.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				bool _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarZoomEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
			// Forwarded as a single byte.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarZoomEnabled(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns/stores the name of the space for which to report cursor position.  To report the position in the display's pixel space use the string "#".  To report the position in the display's user space use the string "*".  To report the position in another space, for instance a vision tool's output image space, use a string composed as follows:  1) Prepend the string with the path to the vision tool in the parent tool group (for instance "Algorithm").  2) Append the string with instructions for retrieving the correct image space name using GetOutputImageSpaceName, GetInputImageSpaceName, etc..
		/// </summary>
		/// <value>Data type: <see cref="string"/> </value>
		public override string StatusBarSpaceName
		{
			// The name comes back as an IntPtr and is converted with Conversion.GetString after
			// the status check.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				IntPtr _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_StatusBarSpaceName(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
			}
			// Sent as UTF-8; the single-character names from the summary each go across as one
			// byte plus the terminator.
			set
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Set_StatusBarSpaceName(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					value);
				_Result_.ThrowIfError();
			}
		}

		/// <summary>
		/// This property returns a nonzero value if the Changed event has been suspended.
		/// </summary>
		/// <value>Data type: <see cref="int"/> </value>
		public override int ChangedEventSuspended
		{
			// Read-only and returned as the raw int; test it against zero, not one, because
			// repeated SuspendChangedEvent calls can make it a count.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				int _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_ChangedEventSuspended(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return _OutResult_;
			}
		}

		/// <summary>
		/// This property returns a handle to the stored interactive Graphics.
		/// </summary>
		/// <value>Data type: <see cref="MivaNix.GraphicInteractiveCollection"/> </value>
		public override MivaNix.GraphicInteractiveCollection LostAndFound
		{
			// Get-only; converted to GraphicInteractiveCollection on each read.
			get
			{
				if (_interopHandle == null)
				{
					throw new ObjectDisposedException("Handle");
				}
				Cognex.Rbbt.Interop.InstanceData _Result_;
				Cognex.Rbbt.Interop.InstanceData _OutResult_;
				_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Get_LostAndFound(
					Cognex.Rbbt.Interop.Conversion.ToHandle(this),
					out _OutResult_);
				_Result_.ThrowIfError();
				return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.GraphicInteractiveCollection>(_OutResult_);
			}
		}

		#region Standard Methods

		/// <summary>
		/// Unlike the default object.ToString, this throws ObjectDisposedException when the handle
		/// is null, so string interpolation or logging of such a wrapper throws as well; otherwise
		/// the text comes from the native object.
		/// </summary>
		public override string ToString()
		{
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			IntPtr _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_ToString_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				out _OutResult_);
			_Result_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
		}

		/// <summary>
		/// Hashes the native address, not the managed object, so two wrappers around one native
		/// instance get the same hash code and agree with Equals. It checks Handle instead of the
		/// field, which returns the same value; a null handle throws instead of producing a hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Two wrappers are equal when their native addresses match. Two managed
		/// wrappers around the same native instance therefore compare equal even though they are
		/// different objects. Calling this on a disposed wrapper throws from GetHashCode rather
		/// than returning false.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The pattern check returns false for null and for objects of any other type before
			// any handle is touched.
			if (!(obj is RbbtRecordCollectionDisplay other))
			{
				return false;
			}
			// The hash comparison is a quick filter and the address comparison decides.
			// other.GetHashCode runs first, so a disposed argument throws as well as a disposed
			// receiver.
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Casting to object makes the null tests compare references instead of calling this
		/// operator again.
		/// </summary>
		public static bool operator ==(RbbtRecordCollectionDisplay a, RbbtRecordCollectionDisplay b)
		{
			// Two nulls are equal; a null and a non-null wrapper are not.
			if ((object)a == null)
			{
				return (object)b == null;
			}
			// When b is null, Equals returns false through its pattern check, so the case a
			// non-null and b null needs no separate branch.
			return a.Equals(b);
		}

		/// <summary>
		/// Defined through == so the null handling and the address comparison stay in one place.
		/// </summary>
		public static bool operator !=(RbbtRecordCollectionDisplay a, RbbtRecordCollectionDisplay b)
		{
			return !(a == b);
		}
		#endregion

		#region Methods

		/// <summary>
		/// This method creates the Windows display and attaches it to a parent object.
		/// </summary>
		public override void Create(System.IntPtr parentHwnd )
		{
			// Attaches the native display to the given parent window. The handle is forwarded
			// unchecked, so IntPtr.Zero reaches the native call as is.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Create_0_void_ptr_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				parentHwnd);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method resizes the window containing the display.
		/// </summary>
		public override void Resize(
			int width, 
			int height )
		{
			// Width and height are forwarded as 32-bit ints with no check; zero or negative sizes
			// reach the native side unchanged.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Resize_0_int32_t_1_int32_t(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				width,
				height);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method fits the image and interactive graphics to the display.
		/// </summary>
		public override void Fit()
		{
			// The parameterless overload calls its own export rather than one of the other Fit
			// overloads, so its behavior is set natively and not by a default argument here.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// Fit and center the image to the display, with optional fitting of the interactive graphics too.
		/// </summary>
		public override void Fit(
			bool graphicsToo )
		{
			// The flag is sent as a single byte to the bool overload export.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_bool(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				graphicsToo);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// Fit and center the image to the display using the given fit mode.
		/// </summary>
		public override void Fit(
			DisplayFitModeConstants fitMode )
		{
			// The fit mode enum goes across as its underlying integer.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_MivaNix_Display_DisplayFitModeConstants(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				fitMode);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// Fit and center the image to the display, and the interactive graphic, if one is specified to be displayed.
		/// </summary>
		public override void Fit(
			MivaNix.IGraphicInteractive graphic )
		{
			// The graphic is passed as a handle from Conversion.ToHandle; a null graphic is
			// converted by that helper before the call.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				Cognex.Rbbt.Interop.Conversion.ToHandle(graphic));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method returns a handle to a transform that maps a point in one space to a corresponding point in another space.
		/// </summary>
		public override MivaNix.ITransform2D GetTransform(
			System.String toSpace, 
			System.String fromSpace )
		{
			// toSpace comes first and fromSpace second, both as UTF-8. Keep that order when
			// calling, because the two names are passed in the order given.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetTransform_0_const_std_string_ref__1_const_std_string_ref_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				toSpace,
				fromSpace,
				out _OutResult_);
			_Result_.ThrowIfError();
			// The returned transform is converted to ITransform2D only after the status check.
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ITransform2D>(_OutResult_);
		}

		/// <summary>
		/// This method sets the coordinate of the pan anchor in the display's screen pixel space.
		/// </summary>
		public override void SetScreenPanAnchor(
			double x, 
			double y, 
			DisplayPanAnchorConstants method )
		{
			// The coordinates and anchor method are forwarded without any checks or unit
			// conversion.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				x,
				y,
				method);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method sets the coordinate of the pan anchor in the display's image space.
		/// </summary>
		public override void SetImagePanAnchor(
			double x, 
			double y, 
			DisplayPanAnchorConstants method )
		{
			// Same shape as SetScreenPanAnchor, but bound to the image-space export; the two set
			// different anchors.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				x,
				y,
				method);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method gets the coordinate of the pan anchor in the display's image space.
		/// </summary>
		public override void GetImagePanAnchor(
			out double x, 
			out double y, 
			out DisplayPanAnchorConstants method )
		{
			// The out parameters are filled by the extern itself, so the method meets C#
			// definite-assignment rules without setting them. If the status check throws, the
			// caller never sees the values.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				out x,
				out y,
				out method);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method gets the coordinate of the pan anchor in the display's screen pixel space.
		/// </summary>
		public override void GetScreenPanAnchor(
			out double x, 
			out double y, 
			out DisplayPanAnchorConstants method )
		{
			// Screen-space counterpart of GetImagePanAnchor, with the same out-parameter behavior.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				out x,
				out y,
				out method);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method gets a handle to the specified standard mouse cursor.
		/// </summary>
		public override System.IntPtr GetStandardMouseCursor(
			MivaNix.StandardCursorConstants cursorConstant )
		{
			// Returns the raw cursor handle for the chosen constant. The wrapper keeps no copy and
			// does not release it.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			IntPtr _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				cursorConstant,
				out _OutResult_);
			_Result_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// This function creates a bitmap representing the contents of the display.
		/// </summary>
		public override System.IntPtr CreateContentBitmap(
			DisplayContentBitmapConstants content, 
			int bitmapSize )
		{
			// The bitmap comes back as a raw IntPtr. No code in this class releases it, so the
			// caller is the one holding it after return.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			IntPtr _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				content,
				bitmapSize,
				out _OutResult_);
			_Result_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// This function creates a bitmap representing the contents of the display.
		/// </summary>
		public override System.IntPtr CreateContentBitmap(
			DisplayContentBitmapConstants content, 
			MivaNix.Rectangle contentRect, 
			int bitmapSize )
		{
			// The rectangle is converted with Conversion.ToHandle rather than copied as a struct.
			// Otherwise the call matches the two-argument overload.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			IntPtr _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				content,
				Cognex.Rbbt.Interop.Conversion.ToHandle(contentRect),
				bitmapSize,
				out _OutResult_);
			_Result_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// This method writes the display contents to an image file.
		/// </summary>
		public override void SaveContentToImageFile(
			System.String filePath, 
			ImageFileFormatConstants format )
		{
			// The path goes across as UTF-8, so paths with non-ASCII characters use several bytes
			// per character; the format enum is sent as its integer value.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				filePath,
				format);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method displays a dialog to allow the saving of the image being displayed.
		/// </summary>
		public override void OpenSaveImageDialog()
		{
			// P/Invoke calls are synchronous, so this method returns only when the native dialog
			// call returns.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_OpenSaveImageDialog_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method clears the color map LUT for 8 bit images and resets it to the default value.
		/// </summary>
		public override void ClearImage8GreyColorMap()
		{
			// Clears only the 8-bit table; ClearImage16GreyColorMap handles the 16-bit table
			// through its own export.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClearImage8GreyColorMap_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method clears the color map LUT for 16 bit images and resets it to the default value.
		/// </summary>
		public override void ClearImage16GreyColorMap()
		{
			// Clears only the 16-bit table.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_ClearImage16GreyColorMap_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method loads the predefined color map and image color LUT with value from file.
		/// </summary>
		public override void LoadColorMap(
			System.String filepath )
		{
			// The file path is sent as UTF-8. A failure to read the file can surface only through
			// the status check, since nothing is validated on the managed side.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_LoadColorMap_0_const_std_string_ref_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				filepath);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method saves the predefined color map and image color LUT to a file.
		/// </summary>
		public override void SaveColorMap(
			System.String filepath )
		{
			// Same marshaling as LoadColorMap, bound to the save export.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SaveColorMap_0_const_std_string_ref_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				filepath);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method displays a dialog to allow the loading or saving of the predefined color map and image LUT.
		/// </summary>
		public override void OpenColorMapDialog()
		{
			// Synchronous like OpenSaveImageDialog; the call returns when the native dialog call
			// returns.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_OpenColorMapDialog_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method gets the 32 bit color value of the LUT for an 8 bit image.
		/// </summary>
		public override MivaNix.Color32 GetImage8GreyColorMap(
			byte index )
		{
			// The byte index covers the whole 8-bit table, 0 through 255. An unchecked cast wraps
			// larger numbers, for example (byte)300 becomes 44, so the wrong entry is read without
			// any error.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			MivaNix.Color32 _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImage8GreyColorMap_0_uint8_t(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				index,
				out _OutResult_);
			_Result_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// This method gets the 32 bit color value of the LUT for a 16 bit image.
		/// </summary>
		public override MivaNix.Color32 GetImage16GreyColorMap(
			ushort index )
		{
			// The ushort index spans 0 through 65535; an unchecked (ushort)70000 wraps to 4464.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			MivaNix.Color32 _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetImage16GreyColorMap_0_uint16_t(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				index,
				out _OutResult_);
			_Result_.ThrowIfError();
			return _OutResult_;
		}

		/// <summary>
		/// This method sets the color of the predefined color map's clip areas.
		/// </summary>
		public override void SetColorMapClipColors(
			MivaNix.Color32 lowerColor, 
			MivaNix.Color32 upperColor )
		{
			// Sends both clip colors in one native call, so no state with only one of them changed
			// is ever sent.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				lowerColor,
				upperColor);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method sets the value of the color map's lower and upper limits in the region of interest for the image display.
		/// </summary>
		public override void SetColorMapRoiLimits(
			double lowerLimit, 
			double upperLimit )
		{
			// Both limits go in a single call, avoiding the intermediate pairs that setting
			// ColorMapLowerRoiLimit and ColorMapUpperRoiLimit one after the other can send. Their
			// order is not checked here.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetColorMapRoiLimits_0_double_1_double(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				lowerLimit,
				upperLimit);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method sets the 32 bit color value of the LUT for an 8 bit image.
		/// </summary>
		public override void SetImage8GreyColorMap(
			byte index, 
			MivaNix.Color32 color )
		{
			// Writes one entry of the 8-bit table; the byte type limits the index as in
			// GetImage8GreyColorMap.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				index,
				color);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method sets the 32 bit color value of the LUT for a 16 bit image.
		/// </summary>
		public override void SetImage16GreyColorMap(
			ushort index, 
			MivaNix.Color32 color )
		{
			// Writes one entry of the 16-bit table. Filling the whole table this way takes 65536
			// native calls.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				index,
				color);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method tunes the color map of the image which enhances the color map by utilizing the color map's entire dynamic range.
		/// </summary>
		public override void TuneColorMap()
		{
			// The parameterless overload uses its own export, not a default size passed to the
			// other overload.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_TuneColorMap_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This method tunes the color map of the image which enhances the color map by utilizing the color map's entire dynamic range and setting the number of colors used in the color map.
		/// </summary>
		public override void TuneColorMap(
			int colorMapSize )
		{
			// The size is forwarded as an int without checks; zero or negative values reach the
			// native side unchanged.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_TuneColorMap_0_int32_t(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				colorMapSize);
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This function resumes raising the Changed event, which is first suspended via a call to SuspendChangedEvent.
		/// </summary>
		/// <remarks> If SuspendChangedEvent has previously been called before several times, then you'll need many calls of ResumeAndRaiseChangedEvent to resume the Changed event; the suspending count is decremented by each call of ResumeAndRaiseChangedEvent.</remarks>
		public override void ResumeAndRaiseChangedEvent()
		{
			// Each call lowers the native suspension count by one. Pairing every
			// SuspendChangedEvent with this call, for example in a finally block, keeps an
			// exception between them from leaving Changed suspended.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_ResumeAndRaiseChangedEvent_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This function suspends raising of the Changed event.
		/// </summary>
		public override void SuspendChangedEvent()
		{
			// Raises the native suspension count; ChangedEventSuspended reports it as a nonzero
			// int while suspended.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_SuspendChangedEvent_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this));
			_Result_.ThrowIfError();
		}

		/// <summary>
		/// This function return type information object of the subject.
		/// </summary>
		public override MivaNix.Meta.TypeMeta GetTypeMeta()
		{
			// Converts the native result to TypeMeta after the status check; like the other
			// getters, it asks the native object on every call.
			if (_interopHandle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			Cognex.Rbbt.Interop.InstanceData _Result_;
			Cognex.Rbbt.Interop.InstanceData _OutResult_;
			_Result_ = InteropSupport.MivaNix_Display_Private_RbbtRecordCollectionDisplay_GetTypeMeta_const_(
				Cognex.Rbbt.Interop.Conversion.ToHandle(this),
				out _OutResult_);
			_Result_.ThrowIfError();
			return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
		}

		#endregion
	}
}
