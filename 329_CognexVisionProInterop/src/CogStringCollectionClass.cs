/*
 * Wraps a VisionPro string collection COM object for .NET. Items are strings that may carry a
 * string key, and the runtime forwards every call to the COM object, which holds the list. Items
 * are added, located by value or by key, moved, removed and cleared through the collection
 * methods, and GetEnumerator lets foreach walk them through an IEnumVARIANT adapter. The class
 * also carries ICogObject, persistence and change-event configuration members, and raises
 * collection events through ICogCollectionEvents.
 */
namespace Cognex.VisionPro.Interop
{

    using System;
    using SRuntimeInterop = System.Runtime.InteropServices;
    using SSecurityInterop = System.Security;
    using SRuntimeCualifierInterop = System.Runtime.CompilerServices;


    /// <summary>
    /// ComSourceInterfaces connects ICogCollectionEvents_Event handlers to the COM object's
    /// connection point. Implementing System.Collections.IEnumerable is what allows foreach over
    /// this class.
    /// </summary>
    [SRuntimeInterop.ComImport(), SSecurityInterop.SuppressUnmanagedCodeSecurity(), SRuntimeInterop.TypeLibType(SRuntimeInterop.TypeLibTypeFlags.FCanCreate), SRuntimeInterop.Guid("D0411ABA-1DA0-11D3-AD39-006097FE57F1"), SRuntimeInterop.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0"), SRuntimeInterop.ClassInterface(SRuntimeInterop.ClassInterfaceType.None)]
    public class CogStringCollectionClass : ICogStringCollection, CogStringCollection, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, System.Collections.IEnumerable
    {

        /// <summary>
        /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler turns the IEnumVARIANT
        /// returned by COM into a managed IEnumerator, and each element arrives as object rather
        /// than string. FRestricted hides this member from scripting clients that browse the type
        /// library.
        /// </summary>
        [SRuntimeInterop.DispId(-4)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [SRuntimeInterop.TypeLibFunc(SRuntimeInterop.TypeLibFuncFlags.FRestricted)]
        public virtual extern System.Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// Returns an int position for Item. The value returned when nothing matches is chosen by
        /// the COM object, so check it before indexing with it.
        /// </summary>
        [SRuntimeInterop.DispId(16916488)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string Item);
        
        /// <summary>
        /// get_Key and set_Key share DispId 16916485 because they are the get and put accessors of
        /// one indexed Key property. SpecialName keeps them as accessor methods rather than a C#
        /// property.
        /// </summary>
        [SRuntimeInterop.DispId(16916485)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [SRuntimeCualifierInterop.SpecialName()]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)]
        public virtual extern string get_Key([SRuntimeInterop.In()] int Index);
        
        /// <summary>
        /// Looks up by key rather than by item text, returning an int position the same way
        /// FindItem does.
        /// </summary>
        [SRuntimeInterop.DispId(16916486)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern int FindKey([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string Key);
        
        /// <summary>
        /// KeyOrIndex is marshalled as a VARIANT, so its runtime type travels with it. Pass an int
        /// to remove by position and a string to remove by key.
        /// </summary>
        [SRuntimeInterop.DispId(16916481)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Remove([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Struct)] object KeyOrIndex);
        
        /// <summary>
        /// Both indexes are passed unchecked to the COM object.
        /// </summary>
        [SRuntimeInterop.DispId(16916482)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Move([SRuntimeInterop.In()] int FromIndex, [SRuntimeInterop.In()] int ToIndex);
        
        [SRuntimeInterop.DispId(16916483)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        
        [SRuntimeInterop.DispId(16916485)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [SRuntimeCualifierInterop.SpecialName()]
        public virtual extern void set_Key([SRuntimeInterop.In()] int Index, [SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string pvarRet);
        
        /// <summary>
        /// Key is optional, and Index defaults to -1 when omitted. Nothing here checks Index or
        /// rejects a duplicate key; both are left to the COM object.
        /// </summary>
        [SRuntimeInterop.DispId(16916484)]
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Add(
                [SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string Item, 
                [SRuntimeInterop.In(), SRuntimeInterop.Optional(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string Key, 
                [SRuntimeInterop.In()] int Index = -1);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [return: SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        [SRuntimeCualifierInterop.SpecialName()]
        public virtual extern void let_Tag([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// If Options is omitted it defaults to cogPersistOptionAll.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Persist(
                [SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] CogArchive Archive, 
                [SRuntimeInterop.In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([SRuntimeInterop.In()] bool CreatedDuringLoad);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Load([SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a BOOL carried as an int: nonzero clears the dirty state after the save.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void Save(
                [SRuntimeInterop.In(), SRuntimeInterop.MarshalAs(SRuntimeInterop.UnmanagedType.Interface)] IStream pstm, 
                [SRuntimeInterop.In()] int fClearDirty);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// A call through an IPersist reference binds here instead of on the public GetClassID.
        /// </summary>
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [SRuntimeCualifierInterop.MethodImpl(SRuntimeCualifierInterop.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
