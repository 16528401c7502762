/*
 * Runtime-callable wrapper for the COM container of interactive graphics, created through its
 * class id Guid. Graphics are added singly or as a collection under an optional z-order group
 * name, and reordered by group name. They are removed by index or group name, and read back by
 * index, Count, enumeration or FindItem. Every member forwards to the COM object.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	[ComImport]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("38993885-953A-4BCE-91C4-4113F6F76B1C")]
	[SuppressUnmanagedCodeSecurity]
	public class CogInteractiveGraphicsContainerClass : ICogInteractiveGraphicsContainer, CogInteractiveGraphicsContainer, IEnumerable
	{
		/// <summary>
		/// CheckForDuplicates defaults to false in both Add and AddList, so no duplicate test is
		/// requested unless the caller asks for one.
		/// </summary>
		[DispId(16859160), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddList([In][MarshalAs(UnmanagedType.Interface)] CogGraphicInteractiveCollection Graphics, [In][Optional][MarshalAs(UnmanagedType.BStr)] string GroupName, [In] bool CheckForDuplicates = false);

		[DispId(16859161), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Add([In][MarshalAs(UnmanagedType.Interface)] ICogGraphicInteractive Graphic, [In][Optional][MarshalAs(UnmanagedType.BStr)] string GroupName, [In] bool CheckForDuplicates = false);

		/// <summary>
		/// Dispatch id -4 is the standard DISPID_NEWENUM. The custom marshaler turns the returned
		/// COM IEnumVARIANT into a .NET IEnumerator, which is what lets foreach work through
		/// IEnumerable.
		/// </summary>
		[DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		public virtual extern IEnumerator GetEnumerator();

		/// <summary>
		/// The four Move methods identify what to move only by group name, never by index.
		/// </summary>
		[DispId(16859216), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveToFront([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859217), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveToBack([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859218), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveForward([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859219), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MoveBackward([In][MarshalAs(UnmanagedType.BStr)] string GroupName);

		[DispId(16859162), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		/// <summary>
		/// IndexOrGroupName is marshaled as a VARIANT, so an int index or a string group name can
		/// be passed in the same parameter.
		/// </summary>
		[DispId(16859163), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Remove([In][MarshalAs(UnmanagedType.Struct)] object IndexOrGroupName);

		/// <summary>
		/// Searches from the front by default; pass cogDisplayZOrderBack to search from the back
		/// instead.
		/// </summary>
		// The number of graphics, the graphic at an index and the z-order group names, which the display's container
		// wrapper reads (no dispatch id is known for them).
		public virtual extern int Count { [MethodImpl(MethodImplOptions.InternalCall)] get; }

		public virtual extern ICogGraphicInteractive this[int index] { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		public virtual extern CogStringCollection ZOrderGroups { [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// ObjectOrGroupName is likewise a VARIANT, accepting either a graphic object or a group
		/// name, and the int result comes from the COM side.
		/// </summary>
		[DispId(16859220), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int FindItem([In][MarshalAs(UnmanagedType.Struct)] object ObjectOrGroupName, [In] CogDisplayZOrderConstants SearchOrigin = CogDisplayZOrderConstants.cogDisplayZOrderFront);
	}
}
