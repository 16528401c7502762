/*
 * Declares the runtime-callable wrapper for the PNG image-file COM object, with the same member
 * set as the JPEG wrapper but its own class GUID and its own format interface, ICogImageFilePNG.
 * Each member is an InternalCall extern on a ComImport class, so the runtime dispatches every call
 * to the registered COM object and no state is kept on the managed side. Beyond file access
 * through Open, Append, Delete, Close and enumeration, the class carries object services (Clone,
 * Tag, CreateObject), archive and IStream persistence, a HasChanged flag, and control over when
 * change events are delivered.
 */
namespace Cognex.VisionPro.Interop
{
    
    /// TypeLibType: Identifies the original type library (TLB) type.
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("35A0C28C-C512-4129-8280-9F6E74E61898")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Versio" +
        "n=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogImageFilePNGClass : ICogImageFilePNG, CogImageFilePNG, ICogChangeEvent_Event, ICogImageFileProvider, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
    {
        
		///<summary>
		///_NewEnum
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.DispIdAttribute(-4)]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
			"omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] public virtual extern System.Collections.IEnumerator GetEnumerator();

		///<summary>
		///Open
		///</summary>
		[System.Runtime.InteropServices.DispIdAttribute(16883721)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Open(
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.InAttribute()] string FileName, 
				[System.Runtime.InteropServices.InAttribute()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);

		///<summary>
		///Close
		///</summary>
		[System.Runtime.InteropServices.DispIdAttribute(16883722)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Close();

		///<summary>
		///Append
		///</summary>
		[System.Runtime.InteropServices.DispIdAttribute(16883723)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Append([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.InAttribute()] ICogImage NewImage);

		///<summary>
		///Delete
		///</summary>
		[System.Runtime.InteropServices.DispIdAttribute(16883808)]
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Delete([System.Runtime.InteropServices.InAttribute()] ref int[] ImageIndices);

		/// <summary>
		/// Explicit enumerator for callers holding the object as an ICogImageFileProvider; a call
		/// on the class itself goes to the public GetEnumerator with dispatch ID -4. Both convert
		/// the COM IEnumVARIANT into a .NET IEnumerator through EnumeratorToEnumVariantMarshaler,
		/// so foreach works on either reference type. The restricted TypeLibFunc flag keeps this
		/// member out of scripting and macro views of the type library.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
			"omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		extern System.Collections.IEnumerator Cognex.VisionPro.Interop.ICogImageFileProvider.GetEnumerator();
		
		/// <summary>
		/// Explicit provider-interface Open. Its Mode default of cogImageFileModeRead has no effect
		/// at call sites, since C# applies the defaults of the interface declaration whenever a
		/// member is reached through the interface. The file name goes to the COM object as a BSTR.
		/// Passing cogImageFileModeClosed is outside the intended use, because the enum reserves
		/// that value for the Mode property.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Open(
			[System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, 
			[System.Runtime.InteropServices.In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);

		/// <summary>
		/// Explicit provider-interface Close, with no arguments or result. Calls made through an
		/// ICogImageFileProvider reference land here, and calls made on the class land on the
		/// public Close; both are forwarded by the runtime to the same COM object. Failures surface
		/// as exceptions converted from the COM result code.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Close();

		/// <summary>
		/// Explicit provider-interface Append. NewImage crosses into COM as an interface pointer
		/// marked In, so nothing is marshaled back to the caller and the method returns nothing.
		/// Any check of the image's format or of the current open mode happens inside the COM
		/// object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Append([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage NewImage);

		/// <summary>
		/// Explicit provider-interface Delete. The index array is declared ref but marked In,
		/// restricting marshaling to the inbound direction, and with no MarshalAs it travels in the
		/// default array form, a SAFEARRAY. How the indices are numbered and what happens with an
		/// empty array is not stated in these declarations.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Delete([System.Runtime.InteropServices.In()] ref int[] ImageIndices);

		///<summary>
		///GetLocalComputerName
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		public virtual extern string GetLocalComputerName();

		///<summary>
		///Clone
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		public virtual extern ICogObject Clone();

		///<summary>
		///CreateObject
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
		public virtual extern object CreateObject(
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] [System.Runtime.InteropServices.InAttribute()] string ProgIDOrClassID);

		///<summary>
		///Tag
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)]
		public virtual extern object get_Tag();

		///<summary>
		///Tag
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void let_Tag(
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.InAttribute()] object pVal);

		/// <summary>
		/// <para>Tag</para>
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_Tag(
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Struct)] [System.Runtime.InteropServices.InAttribute()] object pVal);

		///<summary>
		///Persist
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Persist(
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.InAttribute()] CogArchive Archive, 
				[System.Runtime.InteropServices.InAttribute()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);

		///<summary>
		///PreLoad
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PreLoad();

		///<summary>
		///PostLoad
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);

		///<summary>
		///HasChanged
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern bool get_HasChanged();

		///<summary>
		///HasChanged
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);

		///<summary>
		///GetClassID
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetClassID(out System.Guid pClassID);

		///<summary>
		///IsDirty
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void IsDirty();

		///<summary>
		///Load
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Load([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.InAttribute()] IStream pstm);

		///<summary>
		///Save
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void Save(
				[System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] [System.Runtime.InteropServices.InAttribute()] IStream pstm, 
				[System.Runtime.InteropServices.InAttribute()] int fClearDirty);

		/// <summary>
		/// <para>GetSizeMax</para>
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void GetSizeMax(out global::Cognex.VisionPro.Interop._ULARGE_INTEGER pcbSize);

		/// <summary>
		/// Explicit IPersist.GetClassID, used only through an IPersist reference, with the public
		/// GetClassID serving calls on the class. The class GUID comes back through the out
		/// parameter, and the COM HRESULT is turned into an exception on failure. The
		/// IPersistStream members Load, Save and GetSizeMax let the object be persisted to and
		/// restored from a COM IStream.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
		
		///<summary>
		///SuspendEventDelivery
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void SuspendEventDelivery();

		///<summary>
		///ResumeAndFireEvent
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern void ResumeAndFireEvent();

		///<summary>
		///EventDeliverySuspended
		///</summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		public virtual extern int get_EventDeliverySuspended();
    }
}
