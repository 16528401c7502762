/*
 * Wraps a COM collection object so .NET code can add, look up, reorder, remove and enumerate
 * items, clone it, persist it to an archive or stream, and pause its change events. The class is a
 * ComImport shell: every member is extern with InternalCall, so the runtime creates the COM object
 * named by the Guid and forwards each call to it, turning a failing HRESULT into an exception. No
 * state lives on the managed side. Items, keys, order and dirtiness all belong to the COM object,
 * and events arrive through the ICogCollectionEvents source interface.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
    using System.Collections;
    using System.Configuration.Assemblies;
    
    
    // Cognex.VisionPro.CogCollection

    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    [Guid("8FF1267D-2D98-11D3-8CEB-006008C06765")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    public class CogCollectionClass : ICogCollection, CogCollection, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive,
        IPersistStream, IPersist, ICogChangeEventConfiguration, IEnumerable {
        
        // Cognex.VisionPro.ICogCollection
        
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
        public virtual extern IEnumerator GetEnumerator();
        
        /// <summary>
        /// DispId 0 makes Item the default member for late-bound clients. The key-or-index argument
        /// is marshaled as a VARIANT, so one parameter can carry either a string key or an integer
        /// position, and the element comes back as a VARIANT unwrapped to object.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Item([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);
        
        [DispId(16916488)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([In, MarshalAs(UnmanagedType.Struct)] object Item);
        
        /// <summary>
        /// FindKey takes a plain BSTR, unlike the VARIANT taken by get_Item and Remove, so only
        /// string keys can be looked up through it.
        /// </summary>
        [DispId(16916486)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindKey([In, MarshalAs(UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// Takes the same key-or-index VARIANT as get_Item, so any value used to read an element
        /// can also be used to remove it.
        /// </summary>
        [DispId(16916481)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex);
        
        [DispId(16916482)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Move([In] int FromIndex, [In] int ToIndex);
        
        [DispId(16916483)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        /// <summary>
        /// let_Item and set_Item share DispId 0 with get_Item. let is the by-value property put and
        /// set is the by-reference put, so a late-bound plain assignment and a Set assignment reach
        /// different entry points.
        /// </summary>
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Item([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex, [In, MarshalAs(UnmanagedType.Struct)] object pvarRet);
        
        [DispId(0)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void set_Item([In, MarshalAs(UnmanagedType.Struct)] object KeyOrIndex, [In, MarshalAs(UnmanagedType.Struct)] object pvarRet);
        
        /// <summary>
        /// Key is optional and Index defaults to -1, so a call that gives only the item passes -1
        /// as the position; what -1 selects is decided by the COM object.
        /// </summary>
        [DispId(16916484)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Struct)] object Item, [Optional, In, MarshalAs(UnmanagedType.BStr)] string Key, [In] int Index = -1);
        
        // Cognex.VisionPro.ICogObject
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The created object comes back as a bare IUnknown wrapped in object, and casting it to a
        /// wanted interface makes the runtime issue a QueryInterface that throws if unsupported.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        
        // Cognex.VisionPro.ICogPersistArchive
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([In, MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In] bool CreatedDuringLoad);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out Guid pClassID);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Load([In, MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Save([In, MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        // Cognex.VisionPro.IPersist
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        
        // Cognex.VisionPro.ICogChangeEventConfiguration
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
