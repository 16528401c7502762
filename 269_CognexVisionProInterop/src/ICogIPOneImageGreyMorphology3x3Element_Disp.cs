/*
 * Declares the dispatch-only COM view of a 3x3 grey morphology structuring element. It exposes the
 * element type, per-position member values and a member mask, followed by the common object
 * members also found on the other dispatch interfaces here.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
    [ComImport]
    [Guid("F1DD2C59-E88E-4690-A72C-4584E15E938B")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FHidden)]
    [SuppressUnmanagedCodeSecurity]
    public interface ICogIPOneImageGreyMorphology3x3Element_Disp : ICogIPOneImageGreyMorphology3x3Element
    {
        [DispId(16863611)]
        CogIPOneImageMorphology3x3ElementTypeConstants Type { get; set; }
        /// <summary>
        /// IndexerName makes this indexer appear as MemberValue rather than the default Item to
        /// .NET languages that call it by name. It is keyed by a position constant, not a numeric
        /// index.
        /// </summary>
        [IndexerName("MemberValue")]
        [DispId(16863614)]
        int this[[In] CogIPOneImageMorphologyPositionConstants Position] { get; set; }
        /// <summary>
        /// MemberMask uses the same position enumeration that the indexer takes as its key.
        /// </summary>
        [DispId(16863615)]
        CogIPOneImageMorphologyPositionConstants MemberMask { get; set; }
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In, MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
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
