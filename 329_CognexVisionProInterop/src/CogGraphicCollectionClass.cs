/*
 * Binds the COM coclass with the listed GUID to a .NET class whose methods are all extern
 * InternalCall stubs, each forwarded to the native object. The object is an indexed list of
 * ICogGraphic items with no keys. Add, Remove, Move and Clear edit the list, FindItem searches it,
 * and GetEnumerator feeds foreach. Persistence goes through CogArchive and IPersistStream, and the
 * object is an event source for ICogCollectionEvents.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;
    
    
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("2F013822-3F6E-11D3-8CEB-006008C06765")]
    [SuppressUnmanagedCodeSecurity()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    public class CogGraphicCollectionClass : ICogGraphicCollection, CogGraphicCollection, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 marks the COM new-enum member, and the custom marshaler turns the native
        /// IEnumVARIANT into the IEnumerator that foreach uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispIds 16916481 to 16916484 and 16916488 match those in CogGraphicChildrenClass, so
        /// late-bound code can drive either collection through the same ids. This class has no Key
        /// members at 16916485 or 16916486.
        /// </summary>
        [DispId(16916488)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([MarshalAs(UnmanagedType.Interface), In()] ICogGraphic Item);
        
        /// <summary>
        /// Remove takes only an int index here, whereas CogGraphicChildrenClass.Remove takes a
        /// VARIANT holding either a key or an index.
        /// </summary>
        [DispId(16916481)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In()] int Index);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916482)]
        public virtual extern void Move([In()] int FromIndex, [In()] int ToIndex);
        
        [DispId(16916483)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// Add has no Key parameter and takes only the item and Index; when Index is omitted, the
        /// native object receives -1.
        /// </summary>
        [DispId(16916484)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In()] ICogGraphic Item, [In()] int Index = -1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [return: MarshalAs(UnmanagedType.IUnknown)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);

        /// <summary>
        /// Options defaults to cogPersistOptionAll when the caller leaves it out.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        /// <summary>
        /// A nonzero fClearDirty asks the object, per IPersistStream, to clear its dirty state
        /// after the save.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// The explicit IPersist implementation exists because the interop IPersistStream
        /// redeclares GetClassID; the public GetClassID above covers that copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
