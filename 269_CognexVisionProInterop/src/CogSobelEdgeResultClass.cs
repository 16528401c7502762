/*
 * Wraps a COM object that implements CogSobelEdgeResult, the interface Execute in
 * CogSobelEdgeClass is declared to return. It carries no event source, so there is nothing to
 * subscribe to. Its members cover cloning, tag storage and archive persistence, plus
 * IPersistStream stream loading and saving. Every extern call forwards through runtime interop to
 * the native instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// ComImport and the Guid bind the class to its COM class ID. With no ComSourceInterfaces
	/// attribute, the class exposes no .NET events.
	/// </summary>
	[ComImport, Guid("C62C6CC4-43C6-4D5C-8351-5D7F7D471CD5"), TypeLibType((short)2), SuppressUnmanagedCodeSecurity, ClassInterface((short)0)]
	public class CogSobelEdgeResultClass : ICogSobelEdgeResult, CogSobelEdgeResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist
	{
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		/// <summary>
		/// The copy is made by the COM object and typed only as ICogObject. Callers must cast it to
		/// CogSobelEdgeResult to reach result members.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)][return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName][return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		/// <summary>
		/// let_Tag is the COM property-put form and set_Tag the put-by-reference form. Both send
		/// the value as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// The default Options constant is embedded at each call site when the argument is omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)16777215);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern bool get_HasChanged();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), SpecialName]
		public virtual extern void set_HasChanged([In] bool pVal);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void IsDirty();

		/// <summary>
		/// Load reads state from an IStream passed as an interface pointer. Save writes to one, and
		/// its int fClearDirty follows the COM BOOL rule that nonzero means clear the dirty state.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		/// <summary>
		/// Answers calls through an IPersist reference. The public GetClassID above serves
		/// IPersistStream, which derives from IPersist.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		extern void IPersist.GetClassID(out Guid pClassID);
	}
}
