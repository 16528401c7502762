/*
 * Declares the value sets used with the image-file COM objects, and a runtime-callable wrapper
 * class for the JPEG image-file object. The enums supply the open modes taken by Open, the state
 * IDs passed to StateGet and StateSet, and the values the last-run-record getters return; the
 * Count ID has the same value, 16916487, in both state-ID enums. CogImageFileJPEGClass holds no
 * managed code: every member is extern with InternalCall on a ComImport class, so the runtime
 * forwards each call to the COM object registered under the class GUID, and all file state lives
 * in that object. The wrapper enforces no call order or argument range itself; any such checks
 * happen inside the COM object.
 */
namespace Cognex.VisionPro.Interop
{

    /// <summary>
    /// <para>This constant defines the possible values that get_LastRunRecordUsed can return</para>
    /// </summary>
    public enum CogImageFileLastRunRecordConstants
    {
        
        /// <summary>
        /// <para>No last run record</para>
        /// </summary>
        cogImageFileLastRunRecordNone = 0,
        
        /// <summary>
        /// <para>Output Image (this is the only one for CogImageFile)</para>
        /// </summary>
        cogImageFileLastRunRecordOutputImage = 1,
        
        /// <summary>
        /// <para>All</para>
        /// </summary>
        cogImageFileLastRunRecordAll = -1,
    }

    
    /// <summary>
    /// <para>This constant defines the possible values that get_LastRunRecordDiagUsed can return</para>
    /// </summary>
    public enum CogImageFileLastRunRecordDiagConstants
    {
        
        /// <summary>
        /// <para>No LastRunRecordDiagnostic</para>
        /// </summary>
        cogImageFileLastRunRecordDiagNone = 0,
        
        /// <summary>
        /// <para>All</para>
        /// </summary>
        cogImageFileLastRunRecordDiagAll = -1,
    }

    
    /// <summary>
    /// <para>This constant provides the possible values of the state ID used with
    /// CogJPEG::StateGet() and CogJPEG::StateSet() </para>
    /// </summary>
    public enum CogImageFileJPEGStateIDs
    {
        
        /// <summary>
        /// <para>Quality</para>
        /// </summary>
        cogImageFileJPEG_Quality = 16883805,
    }

    
    /// <summary>
    /// <para>This constant defines the possible modes that may be used with 
    /// CogImageFile::Open </para>
    /// </summary>
    public enum CogImageFileModeConstants
    {
        
        /// <summary>
        /// <para>Closed (for Mode property only)</para>
        /// </summary>
        cogImageFileModeClosed = 1,
        
        /// <summary>
        /// <para>Read only</para>
        /// </summary>
        cogImageFileModeRead = 2,
        
        /// <summary>
        /// <para>Write includes read</para>
        /// </summary>
        cogImageFileModeWrite = 3,
        
        /// <summary>
        /// <para>Update includes read and write</para>
        /// </summary>
        cogImageFileModeUpdate = 4,
    }

    
    /// <summary>
    /// <para>This constant provides the possible values of the state ID used with
    /// CogImageFileProvider::StateGet() and CogImageFileProvider::StateSet() </para>
    /// </summary>
    public enum CogImageFileProviderStateIDs
    {
        
        /// <summary>
        /// <para>Count</para>
        /// </summary>
        cogImageFileProvider_Count = 16916487,
        
        /// <summary>
        /// <para>Mode</para>
        /// </summary>
        cogImageFileProvider_OpenMode = 16883768,
        
        /// <summary>
        /// <para>File name</para>
        /// </summary>
        cogImageFileProvider_FileName = 16883769,
    }

    
    /// <summary>
    /// <para>This constant provides the possible values of the state ID used with
    /// CogImageFile::StateGet() and CogImageFile::StateSet() </para>
    /// </summary>
    public enum CogImageFileStateIDs
    {
        
        /// <summary>
        /// <para>Count</para>
        /// </summary>
        cogImageFile_Count = 16916487,
        
        /// <summary>
        /// <para>Mode</para>
        /// </summary>
        cogImageFile_OpenMode = 16883772,
        
        /// <summary>
        /// <para>File name</para>
        /// </summary>
        cogImageFile_FileName = 16883773,
        
        /// <summary>
        /// <para>Provider</para>
        /// </summary>
        cogImageFile_Provider = 16883774,
    }

    
    /// TypeLibType: Identifies the original type library (TLB) type.
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    [System.Runtime.InteropServices.GuidAttribute("7998A377-F816-4F19-A918-0B9D98E86D9C")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Versio" +
        "n=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogImageFileJPEGClass : ICogImageFileJPEG, CogImageFileJPEG, ICogChangeEvent_Event, ICogImageFileProvider, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration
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
		/// Explicit implementation of the provider interface's enumerator, reached only when the
		/// object is held as an ICogImageFileProvider; calls on the class itself go to the public
		/// GetEnumerator above. Both route the return value through
		/// EnumeratorToEnumVariantMarshaler, which wraps the COM IEnumVARIANT enumerator as a .NET
		/// IEnumerator so that foreach can walk it. The public copy carries dispatch ID -4, the
		/// standard COM ID for a collection enumerator, while this one carries none. TypeLibFunc
		/// value 1 is the restricted flag, which hides the member from scripting and macro callers.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[System.Runtime.InteropServices.TypeLibFuncAttribute(((short)(1)))]
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
			"omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		extern System.Collections.IEnumerator Cognex.VisionPro.Interop.ICogImageFileProvider.GetEnumerator();
		
		/// <summary>
		/// Explicit provider-interface Open with no managed body; the runtime sends it to the same
		/// COM object as the public Open. FileName is marshaled as a COM BSTR. The Mode default
		/// written here is never applied by the compiler, because this member can be called only
		/// through an ICogImageFileProvider reference, and such a call takes its default from that
		/// interface's own declaration. A call through the class, such as Open(name), gets
		/// cogImageFileModeRead from the public overload instead. The enum comments say Write
		/// includes read and Update includes read and write.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Open(
			[System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string FileName, 
			[System.Runtime.InteropServices.In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);

		/// <summary>
		/// Explicit provider-interface Close, used when the object is held as an
		/// ICogImageFileProvider. It takes no arguments and returns nothing, so the caller learns
		/// the outcome only by reading state afterwards, for example through the OpenMode state ID.
		/// cogImageFileModeClosed is documented as a value for the Mode property only, so it
		/// belongs in what the object reports, not in what a caller passes to Open. Any error
		/// raised by the COM object reaches the caller as an exception from this call.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Close();

		/// <summary>
		/// Explicit provider-interface Append taking one ICogImage. The image is marshaled as a COM
		/// interface pointer (UnmanagedType.Interface) rather than as a value, so the COM object
		/// receives a reference to the caller's image object. The In attribute limits marshaling to
		/// the caller-to-COM direction, and the method returns nothing. How the image is written,
		/// and whether the file must first be opened in Write or Update mode, is decided inside the
		/// COM object.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Append([System.Runtime.InteropServices.In(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage NewImage);

		/// <summary>
		/// Explicit provider-interface Delete taking an array of image indices. The array is passed
		/// by ref, yet the In attribute limits marshaling to the inbound direction. No MarshalAs is
		/// given, so the array uses the default COM interop form for arrays, a SAFEARRAY. Neither
		/// the public Delete nor this one states whether the indices start at zero or how
		/// duplicate, out-of-range or empty entries are treated; those cases are left to the COM
		/// object.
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
		/// Explicit IPersist.GetClassID, reached only when the object is held as an IPersist; calls
		/// on the class go to the public GetClassID above. It fills pClassID through an out
		/// parameter rather than returning it, matching the COM signature whose result is an
		/// HRESULT that the runtime turns into an exception on failure. The class also lists
		/// IPersistStream, whose Load, Save and GetSizeMax let the object be written to and read
		/// from a COM IStream.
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
