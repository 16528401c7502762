/*
 * Declares the dispatch-only COM view of the 3x3 element collection. It restates its base
 * interface's collection members and adds Count and an integer indexer, which the base interface
 * lacks, plus the common object members. Because declaration order fixes the vtable layout, the
 * restated members must stay in this order.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [SuppressUnmanagedCodeSecurity]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [Guid("642B7F8F-B394-4763-A43C-A7D1D704E428")]
    public interface ICogIPOneImageGreyMorphology3x3Elements_Disp : ICogIPOneImageGreyMorphology3x3Elements
    {
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        [DispId(16916487)]
        int Count { get; }
        /// <summary>
        /// Dispatch ID 0 makes this indexer the default member, so late-bound callers can index the
        /// collection without naming the property. Elements cross as COM interface pointers in both
        /// directions.
        /// </summary>
        [DispId(0)]
        CogIPOneImageGreyMorphology3x3Element this[[In] int Index] { [return: MarshalAs(UnmanagedType.Interface)] get; [param: MarshalAs(UnmanagedType.Interface)] set; }
        int FindItem([In, MarshalAs(UnmanagedType.Interface)] CogIPOneImageGreyMorphology3x3Element Item);
        void Remove([In] int Index);
        void Move([In] int FromIndex, [In] int ToIndex);
        void Clear();
        void Add([In, MarshalAs(UnmanagedType.Interface)] CogIPOneImageGreyMorphology3x3Element Item, [In, Optional, DefaultParameterValue(-1)] int Index);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        /// <summary>
        /// Tag crosses as a VARIANT. let_Tag is a separate method that also passes its value as a
        /// VARIANT.
        /// </summary>
        object Tag { [return: MarshalAs(UnmanagedType.Struct)] get; [param: MarshalAs(UnmanagedType.Struct)] set; }
        void let_Tag([In, MarshalAs(UnmanagedType.Struct)] object pVal);
        [DispId(16822289)]
        bool HasChanged { get; set; }
        void SuspendEventDelivery();
        void ResumeAndFireEvent();
        [DispId(16789511)]
        int EventDeliverySuspended { get; }
    }
}
