/*
 * Binds a COM class for TIFF image files to .NET: constructing it creates the COM object
 * identified by the class Guid, and every extern method forwards to that object through the
 * runtime rather than running managed code. Callers open a file, then enumerate its images, append
 * or delete images and read per-image tags, and finally close it. The same five file operations
 * are reachable both as public members and as explicit ICogImageFileProvider members. The rest of
 * the surface covers cloning, a Tag value, archive and IPersistStream saving and loading, and
 * change-event delivery, which .NET code subscribes to through ICogChangeEvent_Event.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// ClassInterface None means no class interface is generated for this class, so COM clients see
    /// only the listed interfaces; ComSourceInterfaces names ICogChangeEvent as the outgoing
    /// interface whose events the runtime connects to .NET handlers.
    /// </summary>
    [ComImport()]
    [Guid("1C3EF075-B4D4-4871-9813-CD5F90100D14")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version" +
        "=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogImageFileTIFFClass : ICogImageFileTIFF, CogImageFileTIFF, ICogChangeEvent_Event, ICogImageFileProvider, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// DispId -4 is the standard COM id for a collection enumerator, and the custom marshaler
        /// wraps the returned IEnumVARIANT as an IEnumerator, which is what lets foreach walk the
        /// images of an open file.
        /// </summary>
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// FileName crosses to COM as a BSTR, and omitting Mode opens the file with
        /// cogImageFileModeRead.
        /// </summary>
        [DispId(16883721)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Open([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);
        
        [DispId(16883722)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Close();
        
        [DispId(16883723)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Append([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        /// <summary>
        /// The index array is passed by ref, so after the call the caller's variable holds whatever
        /// array the COM side leaves in it, which need not be the one passed in.
        /// </summary>
        [DispId(16883808)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Delete([In()] ref int[] ImageIndices);
        
        /// <summary>
        /// The tag value comes back as a VARIANT unwrapped to object, so the caller must check its
        /// runtime type before using it; ImageIndex picks the image and Tag picks the tag number.
        /// </summary>
        [DispId(16883738)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object ReadTag([In()] int ImageIndex, [In()] int Tag);
        
        /// <summary>
        /// These explicit ICogImageFileProvider implementations have the same signatures as the
        /// public members above but carry no DispId attributes; a call made through an
        /// ICogImageFileProvider reference lands here, and both forms reach the same COM object.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshale" +
            "r, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
            "50a3a")]
        extern System.Collections.IEnumerator Cognex.VisionPro.Interop.ICogImageFileProvider.GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Open([In()] [MarshalAs(UnmanagedType.BStr)] string FileName, [In()] CogImageFileModeConstants Mode = CogImageFileModeConstants.cogImageFileModeRead);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Close();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Append([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage NewImage);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogImageFileProvider.Delete([In()] ref int[] ImageIndices);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag has one getter and two setters, let_Tag and set_Tag, each passing the value as a
        /// VARIANT; they follow COM's put-by-value and put-by-reference property forms.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// When Options is omitted, the raw value 16777215 is cast to CogPersistOptionConstants
        /// rather than a named member being used, so the default need not equal any single enum
        /// constant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options = ((CogPersistOptionConstants)(16777215)));
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        /// <summary>
        /// GetClassID, IsDirty, Load, Save and GetSizeMax make up the IPersistStream contract;
        /// Save's fClearDirty is a COM BOOL, so any nonzero value counts as true, and GetSizeMax
        /// reports a 64-bit size through _ULARGE_INTEGER.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// A call through an IPersist reference resolves to this explicit member rather than the
        /// public GetClassID above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// get_EventDeliverySuspended reports its state as an int, not a bool, so test it against
        /// zero rather than expecting exactly 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
}
