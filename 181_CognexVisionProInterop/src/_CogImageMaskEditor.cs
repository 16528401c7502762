/*
 * Declares the COM interface behind the image mask editor, with property accessors and methods
 * that carry the same DispIds that CogImageMaskEditorClass uses. Calls made through this interface
 * are forwarded to the COM object.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Because this is a ComImport interface, the order of declaration sets the order of the COM
    /// method slots, so reordering or inserting members would send calls to the wrong slots.
    /// </summary>
    [TypeLibType(((short)(4304)))]
    [Guid("449F2A4D-55E2-4049-AE97-C390CB6CB332")]
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    public interface _CogImageMaskEditor {
        
        [DispId(1745027072)]
        object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        bool ShowToolTips { get; set; }
        [DispId(1745027074)]
        CogImage8Grey MaskImage { get; set; }
        [DispId(1745027075)]
        ICogImage Image { get; set; }
        
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetColorAndTransparencyMap([In, Out] ref byte Index, [In, Out] ref CogColorConstants Color, [In, Out] ref CogMaskGraphicTransparencyConstants Transparency);
        
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetColorAndTransparencyMap([In, Out] ref byte Index, [In, Out] ref CogColorConstants Color, [In, Out] ref CogMaskGraphicTransparencyConstants Transparency);
        
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetXYOffsets([In, Out] ref int x, [In, Out] ref int y);
        
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetXYOffsets([In] int x, [In] int y);
        
        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCustomColors([In, Out] ref CogColorConstants[] Colors, [In, Out] ref byte[] Pixels, [In, Out] ref string[] ToolTips);
        
        /// <summary>
        /// Indx is a 16-bit index and ToolTipText is marshaled as a BSTR. Both are [In, Out], so
        /// the COM side may write back to either one.
        /// </summary>
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ReplaceCustomColorToolTipText([In, Out] ref short Indx, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ToolTipText);
        
        /// <summary>
        /// Colors, Pixels and ToolTips travel as three separate ref arrays, and each one may come
        /// back as a different array instance.
        /// </summary>
        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetCustomColors([In, Out] ref CogColorConstants[] Colors, [In, Out] ref byte[] Pixels, [In, Out] ref string[] ToolTips);
    }
}
