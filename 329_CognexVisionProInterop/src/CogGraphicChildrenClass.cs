/*
 * Binds the COM coclass with the listed GUID to a .NET class whose methods are all extern
 * InternalCall stubs, so the runtime forwards each call to the native object and no logic runs in
 * managed code. The object is a keyed, indexed list of ICogGraphicParentChild items. Add, Remove,
 * Move and Clear edit the list, FindItem and FindKey search it, and GetEnumerator lets foreach
 * walk it. It also persists through CogArchive and IPersistStream, and it is an event source for
 * ICogCollectionEvents.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Collections;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.Versioning;
    using System.Security;
    
    
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so callers reach these
    /// members only through the implemented interfaces. ComSourceInterfaces names the event
    /// interface, and the double null ends that name list. FCanCreate marks the coclass creatable,
    /// so new CogGraphicChildrenClass() creates the native object by this GUID.
    /// </summary>
    [ComImport()]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("31CDE5B0-F2F9-486A-93FD-0967A684C38B")]
    [SuppressUnmanagedCodeSecurity()]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    public class CogGraphicChildrenClass : ICogGraphicChildren, CogGraphicChildren, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, System.Collections.IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM new-enum member; the custom marshaler wraps the native
        /// IEnumVARIANT in an IEnumerator, which is what lets foreach walk the items.
        /// </summary>
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916488)]
        public virtual extern int FindItem([MarshalAs(UnmanagedType.Interface), In()] ICogGraphicParentChild Item);
        
        /// <summary>
        /// This is the read half of the indexed Key property: get_Key and set_Key carry the same
        /// DispId 16916485, which COM treats as one property with a get and a put accessor.
        /// </summary>
        [SpecialName()]
        [DispId(16916485)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_Key([In()] int Index);
        
        [DispId(16916486)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindKey([MarshalAs(UnmanagedType.BStr), In()] string Key);
        
        /// <summary>
        /// UnmanagedType.Struct marshals the object as a VARIANT, so one call can carry either a
        /// string key or an int index; CogGraphicCollectionClass.Remove accepts only an int.
        /// </summary>
        [DispId(16916481)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([MarshalAs(UnmanagedType.Struct), In()] object KeyOrIndex);
        
        [DispId(16916482)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Move([In()] int FromIndex, [In()] int ToIndex);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16916483)]
        public virtual extern void Clear();
        
        [SpecialName()]
        [DispId(16916485)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void set_Key([In()] int Index, [MarshalAs(UnmanagedType.BStr), In()] string pvarRet);
        
        /// <summary>
        /// Key travels as a BSTR and is marked optional. When the caller omits Index, C# passes -1,
        /// and the native object decides where that places the item.
        /// </summary>
        [DispId(16916484)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([MarshalAs(UnmanagedType.Interface), In()] ICogGraphicParentChild Item, [In(), Optional()] [MarshalAs(UnmanagedType.BStr)] string Key, [In()] int Index = -1);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        /// <summary>
        /// This is a COM let-style put for Tag that takes a VARIANT; no matching getter is declared
        /// in this class.
        /// </summary>
        [SpecialName()]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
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
        /// fClearDirty is a BOOL passed as int: under the IPersistStream contract, a nonzero value
        /// asks the object to clear its dirty state after saving.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// The interop IPersistStream repeats GetClassID, so the public method above satisfies
        /// IPersistStream and this explicit implementation satisfies IPersist.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
