/*
 * Declares a COM-imported control class for the image mask editor, whose properties and methods
 * are extern and are carried out by the underlying COM object through the runtime. It implements
 * _CogImageMaskEditor and CogImageMaskEditor, raises events through __CogImageMaskEditor, and uses
 * the same DispIds as those declared on _CogImageMaskEditor.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("FEFBF764-B4A7-4242-8783-2EE3A3BDD60F")]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.__CogImageMaskEditor\0\0")]
    [TypeLibType(TypeLibTypeFlags.FControl)]
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    public class CogImageMaskEditorClass : _CogImageMaskEditor, CogImageMaskEditor, __CogImageMaskEditor_Event {
        
        /// <summary>
        /// The property is returned as IDispatch, so the result is a late-bound object typed only
        /// as object here.
        /// </summary>
        [DispId(1745027072)]
        public virtual extern object Controls { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(1745027073)]
        public virtual extern bool ShowToolTips { get; set; }
        [DispId(1745027074)]
        public virtual extern CogImage8Grey MaskImage { get; set; }
        [DispId(1745027075)]
        public virtual extern ICogImage Image { get; set; }
        
        /// <summary>
        /// Each argument is [In, Out] by ref, so its value goes to the COM method and whatever that
        /// method writes comes back into the caller's variable.
        /// </summary>
        [DispId(1610809348)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetColorAndTransparencyMap([In, Out] ref byte Index, [In, Out] ref CogColorConstants Color, [In, Out] ref CogMaskGraphicTransparencyConstants Transparency);
        
        [DispId(1610809349)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetColorAndTransparencyMap([In, Out] ref byte Index, [In, Out] ref CogColorConstants Color, [In, Out] ref CogMaskGraphicTransparencyConstants Transparency);
        
        [DispId(1610809350)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetXYOffsets([In, Out] ref int x, [In, Out] ref int y);
        
        /// <summary>
        /// Unlike GetXYOffsets, the arguments here are passed by value and only inward, so nothing
        /// is written back.
        /// </summary>
        [DispId(1610809351)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetXYOffsets([In] int x, [In] int y);
        
        /// <summary>
        /// The arrays are passed by ref, so the callee can replace each array reference itself, not
        /// only its elements.
        /// </summary>
        [DispId(1610809352)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void GetCustomColors([In, Out] ref CogColorConstants[] Colors, [In, Out] ref byte[] Pixels, [In, Out] ref string[] ToolTips);
        
        [DispId(1610809353)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void ReplaceCustomColorToolTipText([In, Out] ref short Indx, [In, Out, MarshalAs(UnmanagedType.BStr)] ref string ToolTipText);
        
        [DispId(1610809354)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetCustomColors([In, Out] ref CogColorConstants[] Colors, [In, Out] ref byte[] Pixels, [In, Out] ref string[] ToolTips);
    }
}
