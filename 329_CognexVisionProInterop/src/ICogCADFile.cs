/*
 * Declares the COM contract for reading a CAD file. Open takes a file name and Close ends use of
 * it. The getters return layer and group names, graphics and shape models, either for the whole
 * file or filtered by one layer or group name. None of the getters takes a file argument, so they
 * read state held inside the COM object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// No managed code implements this interface. The runtime binds it to a COM object by this
	/// GUID, so member order and DispIds must match the COM type.
	/// </summary>
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	[SuppressUnmanagedCodeSecurity]
	[Guid("C5DFE5F1-182E-45E9-8255-9CB217325479")]
	public interface ICogCADFile
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x1048009)]
		void Open(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string FileName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x104800A)]
		void Close();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x104800B)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogStringCollection GetLayers();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x104800C)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogStringCollection GetGroups();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x104800D)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogGraphicCollection GetShapes();

		/// <summary>
		/// LayerName is marshalled as a BSTR, and the result comes back as a COM interface pointer
		/// wrapped for managed use.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x104800E)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogGraphicCollection GetShapesFromALayer(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string LayerName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x104800F)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CogGraphicCollection GetShapesFromAGroup(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string GroupName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x1048010)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShapeModelCollection GetShapeModels();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x1048011)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShapeModelCollection GetShapeModelsFromALayer(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string LayerName);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x1048012)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ICogShapeModelCollection GetShapeModelsFromAGroup(
			[MarshalAs(UnmanagedType.BStr),
			In]
			string GroupName);
	}
}
