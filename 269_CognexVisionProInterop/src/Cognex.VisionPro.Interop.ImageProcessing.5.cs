/*
 * Declares a COM-imported collection of one-image operator parameter objects. Creating it with new
 * makes the runtime activate the COM class whose CLSID is in the Guid attribute, and every call is
 * then forwarded to that object. The collection members find, add, move, remove and clear items.
 * The other members give the same object cloning, a VARIANT tag, archive and stream persistence,
 * and change-event delivery that can be suspended. A foreach over the collection goes through
 * GetEnumerator, whose COM enumerator is wrapped as an IEnumerator by a custom marshaler.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// No method here has a body; the runtime supplies each one at call time. ComSourceInterfaces
    /// lets .NET handlers attach to the events that the named collection-events interface raises.
    /// </summary>
    [ComImport]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E143756C-BDB9-415C-9E90-DBF76FC1B0E3")]
    [System.Security.SuppressUnmanagedCodeSecurity]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogCollectionEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class CogIPOneImageOperatorsClass : ICogIPOneImageOperators, CogIPOneImageOperators, ICogCollectionEvents_Event, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard COM id for a new enumerator, and the custom marshaler turns
        /// the IEnumVARIANT it returns into an IEnumerator so that foreach works.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public virtual extern IEnumerator GetEnumerator();

        [DispId(0x1022008)]
        public virtual extern int FindItem([In] [MarshalAs(UnmanagedType.Interface)] ICogIPOneImageOperatorParams Item);

        [DispId(0x1022001)]
        public virtual extern void Remove([In] int Index);

        [DispId(0x1022002)]
        public virtual extern void Move([In] int FromIndex, [In] int ToIndex);

        [DispId(0x1022003)]
        public virtual extern void Clear();

        /// <summary>
        /// A caller that omits Index passes -1; which position that selects is decided by the COM
        /// object, not by this declaration.
        /// </summary>
        [DispId(0x1022004)]
        public virtual extern void Add([In] [MarshalAs(UnmanagedType.Interface)] ICogIPOneImageOperatorParams Item, [In] int Index = -1);

        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();

        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();

        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        [SpecialName]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();

        /// <summary>
        /// let_Tag and set_Tag are the COM property-put and property-put-by-reference accessors for
        /// the same VARIANT-typed Tag value that get_Tag reads back.
        /// </summary>
        [SpecialName]
        public virtual extern void let_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        [SpecialName]
        public virtual extern void set_Tag([In] [MarshalAs(UnmanagedType.Struct)] object pVal);

        public virtual extern void Persist([In] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In] CogPersistOptionConstants Options = (CogPersistOptionConstants)0xffffff);

        public virtual extern void PreLoad();

        public virtual extern void PostLoad([In] bool CreatedDuringLoad);

        [SpecialName]
        public virtual extern bool get_HasChanged();

        [SpecialName]
        public virtual extern void set_HasChanged([In] bool pVal);

        public virtual extern void GetClassID(out Guid pClassID);

        public virtual extern void IsDirty();

        public virtual extern void Load([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm);

        public virtual extern void Save([In] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In] int fClearDirty);

        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

        extern void IPersist.GetClassID(out Guid pClassID);

        public virtual extern void SuspendEventDelivery();

        public virtual extern void ResumeAndFireEvent();

        [SpecialName]
        public virtual extern int get_EventDeliverySuspended();
    }
}
