/*
 * Declares a managed wrapper for a creatable COM collection of ICogShapeModel items. Add, Remove,
 * Move, Clear and FindItem edit and search the collection by integer index. GetEnumerator lets
 * foreach walk it. The remaining members give the same object, persistence and change-event
 * services seen on the polygon class. The class has no fields, so item storage, index rules and
 * notifications all live in the COM object. Every member is an extern call forwarded by the
 * runtime.
 */
namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// Unlike the polygon class, this type library entry also carries FCanCreate alongside FHidden.
	/// ComSourceInterfaces names one collection event interface, with the required double-null
	/// ending. ComImport means `new` creates the coclass with this Guid.
	/// </summary>
	[global::System.Runtime.InteropServices.Guid("836FFEC6-9585-4051-887B-1563F0CCD090")]
	[global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
	[global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[global::System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
	[global::System.Runtime.InteropServices.ComImport]
	[global::System.Security.SuppressUnmanagedCodeSecurity]
	public class CogShapeModelPropCollectionClass : global::Cognex.VisionPro.Interop.ICogShapeModelCollection, global::Cognex.VisionPro.Interop.CogShapeModelPropCollection, global::Cognex.VisionPro.Interop.ICogCollectionEvents_Event, global::Cognex.VisionPro.Interop.ICogModelMakerHelper, global::Cognex.VisionPro.Interop.ICogObject, global::Cognex.VisionPro.Interop.ICogPersistArchive, global::Cognex.VisionPro.Interop.IPersistStream, global::Cognex.VisionPro.Interop.IPersist, global::Cognex.VisionPro.Interop.ICogChangeEventConfiguration, global::System.Collections.IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM identifier for a collection's new-enumerator member.
		/// FRestricted hides it from scripting. The custom marshaler wraps the COM IEnumVARIANT as
		/// a managed IEnumerator, which is what makes foreach work over this class.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(-4)]
		[global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern global::System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// The item crosses as an interface pointer. The returned index, including any value for an
		/// item that is not present, comes from the COM object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916488)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int FindItem([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogShapeModel Item);

		/// <summary>
		/// Index validation and any shifting of the items after the removed one happen in the COM
		/// object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916481)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Remove([global::System.Runtime.InteropServices.In] int Index);

		/// <summary>
		/// Both indices go to the COM object, which decides how out-of-range values are handled.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916482)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Move([global::System.Runtime.InteropServices.In] int FromIndex, [global::System.Runtime.InteropServices.In] int ToIndex);

		/// <summary>
		/// This takes no arguments. Clearing and any resulting change notification are handled by
		/// the COM object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916483)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Clear();

		/// <summary>
		/// If Index is omitted, -1 is passed. The position this selects is decided by the COM
		/// object.
		/// </summary>
		[global::System.Runtime.InteropServices.DispId(16916484)]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Add([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.ICogShapeModel Item, [global::System.Runtime.InteropServices.In] int Index = -1);

		/// <summary>
		/// The native BSTR is converted to a managed string and freed by the marshaler.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		/// <summary>
		/// The clone is typed only as ICogObject. A cast back to CogShapeModelPropCollection
		/// queries the COM object and throws InvalidCastException if unsupported.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern global::Cognex.VisionPro.Interop.ICogObject Clone();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// This is a property-put accessor that takes the value as a VARIANT. No getter is declared
		/// in this class.
		/// </summary>
		[global::System.Runtime.CompilerServices.SpecialName]
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Options defaults to cogPersistOptionAll, the same as on the polygon class.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Persist([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogArchive Archive, [global::System.Runtime.InteropServices.In] global::Cognex.VisionPro.Interop.CogPersistOptionConstants Options = global::Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([global::System.Runtime.InteropServices.In] bool CreatedDuringLoad);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out global::System.Guid pClassID);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Load([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// Per IPersistStream, a nonzero fClearDirty asks the object to clear its dirty state after
		/// saving.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Save([global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.In] int fClearDirty);

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out global::Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);

		/// <summary>
		/// IPersist gets its own explicit binding for GetClassID.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void global::Cognex.VisionPro.Interop.IPersist.GetClassID(out global::System.Guid pClassID);

		/// <summary>
		/// Suspension state is kept only in the COM object, because this class holds no fields.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();
	}
}
