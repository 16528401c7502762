/*
 * Extends the CAD-file contract with connect and spline-approximation settings, a selected space
 * name and a read-only file name. It repeats every base method and adds general object services:
 * cloning, creating objects by ProgID or class ID, a VARIANT tag, a changed flag and suspending or
 * resuming event delivery.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Marked dispatch-only and hidden in the type library. Like the base, it has no managed
	/// implementation and binds to the COM object by GUID.
	/// </summary>
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
	[Guid("DF085982-52AB-49FB-A66A-205702B23561")]
	public interface ICogCADFile_Disp : ICogCADFile
	{
		/// <summary>
		/// ConnectEnabled and ConnectTolerance are read and written straight through to the COM
		/// object, and nothing here checks the tolerance's range.
		/// </summary>
		[DispId(0x1048001)]
		bool ConnectEnabled
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(0x1048002)]
		double ConnectTolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(0x1048003)]
		string SelectedSpaceName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(0x1048004)]
		double SplineApproximationTolerance
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		[DispId(0x1048005)]
		double SplineApproximationSpacing
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// Only a getter is declared, so managed code cannot assign this name directly.
		/// </summary>
		[DispId(0x1048006)]
		string FileName
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// The base interface's methods are declared again here because a COM import interface does
		/// not inherit its base's slots. These copies carry no DispId of their own.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Open(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string FileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Close();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogStringCollection GetLayers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogStringCollection GetGroups();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogGraphicCollection GetShapes();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogGraphicCollection GetShapesFromALayer(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string LayerName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogGraphicCollection GetShapesFromAGroup(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string GroupName);

		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		ICogShapeModelCollection GetShapeModels();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShapeModelCollection GetShapeModelsFromALayer(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string LayerName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShapeModelCollection GetShapeModelsFromAGroup(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string GroupName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogObject Clone();

		/// <summary>
		/// Accepts either a ProgID or a class ID as text and returns the created object as a raw
		/// IUnknown, so callers cast it to the interface they need.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		object CreateObject(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string ProgIDOrClassID);

		/// <summary>
		/// UnmanagedType.Struct marshals the object as a VARIANT, so Tag can hold any value a
		/// VARIANT can carry.
		/// </summary>
		object Tag
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}

		/// <summary>
		/// A second way to set Tag, passing the value as a VARIANT through its own method rather
		/// than through the property.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[SpecialName]
		void let_Tag(
			[MarshalAs(UnmanagedType.Struct),
			In]
			object pVal);

		/// <summary>
		/// HasChanged has both accessors, so callers can also reset it.
		/// </summary>
		[DispId(0x100B011)]
		bool HasChanged
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[param: In]
			set;
		}

		/// <summary>
		/// SuspendEventDelivery pairs with ResumeAndFireEvent below. The read-only
		/// EventDeliverySuspended reports the suspended state as an int.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SuspendEventDelivery();

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ResumeAndFireEvent();

		[DispId(0x1003007)]
		int EventDeliverySuspended
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}
	}
}
