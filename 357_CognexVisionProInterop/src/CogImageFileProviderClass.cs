/*
 * Marks the assembly as imported from the COM type library named CogImageFile, and declares the
 * plain provider wrapper, a ComImport class whose extern InternalCall members forward every call
 * to the COM object registered under its GUID. The assembly-level attribute is placed before the
 * namespace because C# requires global attributes to come ahead of any namespace or type
 * declaration in a file. The provider exposes only file access (Open, Append, Delete, Close and
 * enumeration) and change-event control; unlike the JPEG and PNG wrappers, it has no clone, tag or
 * persistence members.
 */
[assembly: System.Runtime.InteropServices.ImportedFromTypeLibAttribute("CogImageFile")]
namespace Cognex.VisionPro.Interop
{
    
    /// <summary>
    /// Each interface member is implemented once, by a public extern method, with no explicit
    /// copies. The class lists System.Collections.IEnumerable directly, so the public
    /// GetEnumerator, carrying dispatch ID -4 and the IEnumVARIANT marshaler, is what foreach uses.
    /// ComSourceInterfaces names ICogChangeEvent as the COM event source, and ICogChangeEvent_Event
    /// exposes those events as .NET events. ClassInterface value 0 means no class interface is
    /// generated for it. Unlike the JPEG and PNG wrappers, this class has no TypeLibType attribute.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("B1D68871-C413-46C0-BF10-796B010A48D8")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Versio" +
        "n=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(((short)(0)))]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogImageFileProviderClass : ICogImageFileProvider, CogImageFileProvider, ICogChangeEvent_Event, ICogChangeEventConfiguration, System.Collections.IEnumerable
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
