/*
 * Exposes a creatable COM class as a managed class whose members are all extern InternalCall
 * methods, so the runtime forwards each call to the underlying COM object through the interfaces
 * listed on the class and no body runs in managed code. It combines an indexed collection of
 * interactive graphics (add, remove, move, find, clear, enumerate) with object services (clone,
 * tag, archive persistence with pre- and post-load hooks), standard COM stream persistence, and a
 * pair of calls that hold back and then resume change events. Events are raised through the source
 * interface named in ComSourceInterfaces.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// The Guid names the COM class; ComImport with FCanCreate lets a plain new expression create
    /// it through COM, and ClassInterface None means no extra class interface is generated, so
    /// callers reach members only through the implemented interfaces.
    /// </summary>
    [Guid("235DEE34-E79A-46FE-BF15-3F81183A7D22")]
    [ComImport]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [SuppressUnmanagedCodeSecurity]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogGraphicInteractiveCollectionClass : ICogGraphicInteractiveCollection, CogGraphicInteractiveCollection, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enumerator dispatch ID; the custom marshaler turns the COM
        /// enumerator into a managed IEnumerator, which is what lets foreach walk the collection.
        /// </summary>
        [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();
        [DispId(0x1022008), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int FindItem([In, MarshalAs(UnmanagedType.Interface)] ICogGraphicInteractive Item);
        [DispId(0x1022001), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Remove([In] int Index);
        [DispId(0x1022002), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Move([In] int FromIndex, [In] int ToIndex);
        [DispId(0x1022003), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Clear();
        /// <summary>
        /// Omitting Index passes -1 to the COM object.
        /// </summary>
        [DispId(0x1022004), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void Add([In, MarshalAs(UnmanagedType.Interface)] ICogGraphicInteractive Item, [In, Optional, DefaultParameterValue(-1)] int Index);
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        [MethodImpl(MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)][MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        /// <summary>
        /// Leaving out Options passes cogPersistOptionAll.
        /// </summary>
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
        /// <summary>
        /// Explicit IPersist implementation, reachable only through an IPersist-typed reference;
        /// the public GetClassID above is what a class-typed reference calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out Guid pClassID);
        /// <summary>
        /// ResumeAndFireEvent is the matching call that ends this suspension; both go to the COM
        /// object through ICogChangeEventConfiguration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
