/*
 * Wraps a single native line-finding result for .NET. CreateResultGraphics builds a composite
 * display shape from a set of graphic flags. The other members repeat the clone, tag, persistence
 * and record-construction surface of the results collection, and each is forwarded to the native
 * object because the extern methods have no managed body.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop {
	/// <summary>
	/// ComImport with this GUID means new CogFindLineResultClass() creates the native object
	/// registered under that class id, not a managed instance.
	/// </summary>
	[TypeLibType((short)2)]
	[Guid("33129327-BABC-4CB8-8DF7-119BB28F0C73")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComImport]
	[SuppressUnmanagedCodeSecurity]
	public class CogFindLineResultClass : ICogFindLineResult, CogFindLineResult, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogRecordConstructor {
		/// <summary>
		/// GraphicOptions takes CogFindLineResultGraphicConstants flags combined with OR, for
		/// example DataPoint | CaliperEdge = 2 | 4 = 6. The enum is marshaled as its int value.
		/// </summary>
		[DispId(16949320), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern CogCompositeShape CreateResultGraphics([In] CogFindLineResultGraphicConstants GraphicOptions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		public virtual extern object CreateObject([In][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

		/// <summary>
		/// Tag is read and written as a VARIANT, so any object the marshaler can convert may be
		/// stored.
		/// </summary>
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		[SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag([In][MarshalAs(UnmanagedType.Struct)] object pVal);

		/// <summary>
		/// Options is optional; C# callers that leave it out get the DefaultParameterValue
		/// constant.
		/// </summary>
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
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out Guid pClassID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Load([In][MarshalAs(UnmanagedType.Interface)] IStream pstm);

		/// <summary>
		/// fClearDirty is an int standing for a COM BOOL; a nonzero value asks the object to clear
		/// its dirty state after saving.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Save([In][MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

		[MethodImpl(MethodImplOptions.InternalCall)]
		extern void IPersist.GetClassID(out Guid pClassID);

		/// <summary>
		/// Each record method receives the record, a key string marshaled as a BSTR and an int of
		/// flags.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordContent([In][MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordAnnotation([In][MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ConstructRecordItems([In][MarshalAs(UnmanagedType.Interface)] CogRecord Record, [MarshalAs(UnmanagedType.BStr)] string RecordKey, int Flags);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern ICogRecordConstructor Copy();
	}
}
