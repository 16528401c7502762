/*
 * Runtime-callable wrapper for the COM container of non-interactive graphics, created through its
 * class id Guid. It mirrors the interactive container but takes ICogGraphic and
 * CogGraphicCollection. It has no duplicate check, enumerator, Count or indexer, and removes only
 * by group name.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("EDB30946-EC58-48C2-B436-0D8DAE7B30CC")]
	[SuppressUnmanagedCodeSecurity]
	public class CogStaticGraphicsContainerClass : ICogStaticGraphicsContainer, CogStaticGraphicsContainer
	{
		/// <summary>
		/// Add and AddList take the same optional GroupName that the Move and Remove methods later
		/// select by.
		/// </summary>
		[DispId(16859145), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddList([In][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Graphics, [In][Optional][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859151), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] ICogGraphic Graphic, [In][Optional][MarshalAs(UnmanagedType.BStr)] string GroupName);

		/// <summary>
		/// The Move methods select by group name, and ZOrderGroups reads back the group names the
		/// container holds.
		/// </summary>
		[DispId(16859146), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveToFront([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859147), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveToBack([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859148), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveForward([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859157), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveBackward([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859153), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		// The z-order group names, which the display's container wrapper reads (no dispatch id is known for it).
		public virtual extern CogStringCollection ZOrderGroups { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Unlike the interactive container's Remove, this takes only an optional group name string
		/// and accepts no index.
		/// </summary>
		[DispId(16859158), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In][Optional][MarshalAs(UnmanagedType.BStr)] string GroupName);
	}
}
