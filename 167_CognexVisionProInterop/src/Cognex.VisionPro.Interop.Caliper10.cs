/*
 * Wraps the native collection of line-finding results for .NET. GetEnumerator lets foreach walk
 * the individual results, FindItem looks up one result, and GetLine and GetLineSegment return the
 * fitted geometry as COM-backed objects. The class also carries the clone, tag and persistence
 * members seen on the other line-finding classes. It adds record-construction methods that fill a
 * CogRecord under a given key.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	/// <summary>
	/// Implementing System.Collections.IEnumerable is what lets C# iterate the results with foreach
	/// through GetEnumerator.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("F93F3F75-D422-4640-B340-EF111E0F79EB")]
	[TypeLibType((short)2)]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	public class CogFindLineResultsClass : ICogFindLineResults, CogFindLineResults, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor, System.Collections.IEnumerable {
		/// <summary>
		/// Dispatch id -4 is the standard COM new-enumerator id. The custom marshaler turns the
		/// native IEnumVARIANT into a .NET IEnumerator, and TypeLibFunc 1 marks the member as
		/// restricted, which hides it from type browsers.
		/// </summary>
		[TypeLibFunc((short)1), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		public virtual extern System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Item is marshaled as a COM interface pointer, and the int result comes straight from the
		/// native collection.
		/// </summary>
		[DispId(16916488), MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern int FindItem([In][MarshalAs(UnmanagedType.Interface)] CogFindLineResult Item);

		/// <summary>
		/// GetLine and GetLineSegment each make their own native call and return a separate
		/// COM-backed geometry object.
		/// </summary>
		[DispId(16949309), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogLine GetLine();

		[DispId(16949310), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogLineSegment GetLineSegment();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Persist([In][MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [Optional][DefaultParameterValue((CogPersistOptionConstants)16777215)][In] CogPersistOptionConstants Options);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([In] bool CreatedDuringLoad);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern bool get_HasChanged();

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_HasChanged([In] bool pVal);
		/// <summary>
		/// This public GetClassID serves IPersistStream; the explicit IPersist version below gets
		/// its own slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// Each of the three Construct methods takes the target record, a key marshaled as a BSTR
		/// and an int of flags, which is passed by value to the native object.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordContent([In][MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordAnnotation([In][MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordItems([In][MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		/// <summary>
		/// Copy returns the record-constructor interface, whereas Clone returns ICogObject.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogRecordConstructor Copy();
	}
}
