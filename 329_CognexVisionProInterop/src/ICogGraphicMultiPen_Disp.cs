/*
 * Declares the dispatch-side view of the multi-pen object, adding pen enumeration and event
 * suspension to the key-based pen methods of ICogGraphicMultiPen. The indexer turns a position
 * into a pen key, which is then passed to get_PenType, RemovePen or the attribute methods. The
 * base members are declared again because a ComImport interface's slots come only from the members
 * it declares itself, in the order it declares them.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [Guid("9DAE8656-A1E8-46B3-ABCE-EE949994E9D7"), TypeLibType((short) 0x1010), SuppressUnmanagedCodeSecurity, ComImport]
    public interface ICogGraphicMultiPen_Disp : ICogGraphicMultiPen
    {
        [DispId(0x104502a)]
        int PenCount { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// IndexerName renames the indexer's property to PenKey, so COM clients see PenKey(Index)
        /// rather than Item; it maps a position to the key the other methods take.
        /// </summary>
        [DispId(0x104504f), IndexerName("PenKey")]
        int this[[In] int Index] { [MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// These redeclarations carry no DispId, unlike their counterparts in ICogGraphicMultiPen.
        /// </summary>
        [SpecialName, MethodImpl(MethodImplOptions.InternalCall)]
        CogGraphicMultiPenPenTypeConstants get_PenType([In] int Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AddSimplePen([In] CogColorConstants Color, [In] int LineWidth, [In] CogGraphicLineStyleConstants LineStyle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        int AddInteractivePen([In] int SimplePenKeyWhenNormal, [In] int SimplePenKeyWhenSelected, [In] int SimplePenKeyWhenDragged);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RemovePen([In] int Key);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetSimplePenAttributes([In] int SimplePenKey, [Optional] out CogColorConstants Color, [Optional] out int LineWidth, [Optional] out CogGraphicLineStyleConstants LineStyle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetSimplePenAttributes([In] int SimplePenKey, [In] CogColorConstants Color, [In] int LineWidth, [In] CogGraphicLineStyleConstants LineStyle);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetInteractivePenAttributes([In] int InteractivePenKey, [Optional] out int SimplePenKeyWhenNormal, [Optional] out int SimplePenKeyWhenSelected, [Optional] out int SimplePenKeyWhenDragged);
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetInteractivePenAttributes([In] int InteractivePenKey, [In] int SimplePenKeyWhenNormal, [In] int SimplePenKeyWhenSelected, [In] int SimplePenKeyWhenDragged);
        /// <summary>
        /// The same three event-suspension members, with EventDeliverySuspended on dispatch ID
        /// 0x1003007, appear in every _Disp interface here except ICogImage16GreyData_Disp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        /// <summary>
        /// It is typed as int, not bool, so callers compare it against zero rather than expect true
        /// or false.
        /// </summary>
        [DispId(0x1003007)]
        int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}
