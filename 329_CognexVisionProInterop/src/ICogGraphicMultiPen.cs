/*
 * Declares the early-bound COM interface that managed code uses to build and edit the set of pens
 * held by a native graphic object. Pens are addressed by integer keys. AddSimplePen returns a key
 * for a colour, width and line-style triple. AddInteractivePen returns a key that refers to three
 * such simple-pen keys, so the simple pens must exist before an interactive pen can name them. The
 * returned keys are what get_PenType, RemovePen and the attribute getters and setters take.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Members of a ComImport interface map to vtable slots in declaration order, so reordering or
    /// inserting members here changes which native method each call reaches.
    /// </summary>
    [Guid("AA793D87-7922-453B-9BC4-4F361CA43523"), ComImport, TypeLibType((short) 0x10c0), SuppressUnmanagedCodeSecurity]
    public interface ICogGraphicMultiPen
    {
        /// <summary>
        /// This is a method because C# cannot declare a named indexed property; SpecialName marks
        /// it as the accessor of PenType, which is looked up by pen key.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x1045050)]
        CogGraphicMultiPenPenTypeConstants get_PenType([In] int Key);
        [DispId(0x104502b), MethodImpl(MethodImplOptions.InternalCall)]
        int AddSimplePen([In] CogColorConstants Color, [In] int LineWidth, [In] CogGraphicLineStyleConstants LineStyle);
        /// <summary>
        /// Each argument is a key returned by AddSimplePen, one for each interaction state.
        /// </summary>
        [DispId(0x104502c), MethodImpl(MethodImplOptions.InternalCall)]
        int AddInteractivePen([In] int SimplePenKeyWhenNormal, [In] int SimplePenKeyWhenSelected, [In] int SimplePenKeyWhenDragged);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x104502d)]
        void RemovePen([In] int Key);
        /// <summary>
        /// The outputs are marked optional for type-library callers, but C# callers must still pass
        /// out variables for all three.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x104502e)]
        void GetSimplePenAttributes([In] int SimplePenKey, [Optional] out CogColorConstants Color, [Optional] out int LineWidth, [Optional] out CogGraphicLineStyleConstants LineStyle);
        [DispId(0x104502f), MethodImpl(MethodImplOptions.InternalCall)]
        void SetSimplePenAttributes([In] int SimplePenKey, [In] CogColorConstants Color, [In] int LineWidth, [In] CogGraphicLineStyleConstants LineStyle);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1045030)]
        void GetInteractivePenAttributes([In] int InteractivePenKey, [Optional] out int SimplePenKeyWhenNormal, [Optional] out int SimplePenKeyWhenSelected, [Optional] out int SimplePenKeyWhenDragged);
        [DispId(0x1045031), MethodImpl(MethodImplOptions.InternalCall)]
        void SetInteractivePenAttributes([In] int InteractivePenKey, [In] int SimplePenKeyWhenNormal, [In] int SimplePenKeyWhenSelected, [In] int SimplePenKeyWhenDragged);
    }
}
