/*
 * Declares the COM binding through which managed code reaches a native circular-arc bend handle
 * graphic, identified by the Guid attribute. Every accessor and method is marked InternalCall on a
 * ComImport interface, so none has a managed body and the runtime forwards each call to the COM
 * object. Strings cross as BSTRs and object arguments as interface pointers. With no InterfaceType
 * attribute the runtime treats the interface as dual: declaration order fixes the vtable slots for
 * early-bound calls, and the DispId numbers serve late-bound ones, so inserting, removing or
 * reordering members shifts every later slot.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Security;
    
    /// <summary>
    /// Dispinterface for CogCircularArcBendHandle.
    /// </summary>
    [TypeLibType(((short)(4112)))]
    [Guid("B65DFA6F-E79F-4737-9306-10363848D94B")]
    [SuppressUnmanagedCodeSecurity()]
    [ComImport()]
    public interface ICogCircularArcBendHandle_Disp : ICogGraphicInteractiveHandle
    {
        
        /// <summary>
        /// Both accessors marshal the string as a COM BSTR, in and out. The decimal DispIds in this
        /// file equal the hexadecimal ones in the end-point handle interface (16846857 is
        /// 0x1011009), so the two interfaces share one numbering.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Booleans here carry no MarshalAs, so on a COM interface method the runtime's default
        /// applies and they cross as VARIANT_BOOL.
        /// </summary>
        [DispId(16846858)]
        bool Visible
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed properties cross as their underlying integer. The managed side does no range
        /// check, so a value cast from an arbitrary int reaches the COM object as is.
        /// </summary>
        [DispId(16846859)]
        CogColorConstants Color
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846861)]
        int LineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Method: GraphicRectangle
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method: MapGraphic
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method: Draw
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Method: CopyBase
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This property's slot comes from its position after CopyBase, not from its DispId. That
        /// is why the numbers don't run in order: TipText's 16846871 comes before Selected's
        /// 16846864.
        /// </summary>
        [DispId(16846863)]
        bool Interactive
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The string crosses as a BSTR in both directions, like SelectedSpaceName.
        /// </summary>
        [DispId(16846871)]
        string TipText
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Selected, the three Selected style properties and the three Drag style properties repeat
        /// the Color, LineStyle and LineWidthInScreenPixels types. Each has its own DispId in the
        /// run from 16846864 to 16846870.
        /// </summary>
        [DispId(16846864)]
        bool Selected
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846865)]
        CogColorConstants SelectedColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846868)]
        CogColorConstants DragColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
                
        [DispId(16846870)]
        int DragLineWidthInScreenPixels
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// ComAliasName keeps the type library's stdole.IPictureDisp name on the property, the
        /// getter's return and the setter's parameter. The picture crosses as an interface pointer.
        /// </summary>
        [DispId(16846872)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// Its DispId 16847022 (0x10110AE) lies apart from the run used by the properties above.
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Method: DistanceFrom
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// Method: DragAnimate
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Method: DragStop
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Method: ShowHandles
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In()] bool On);
        
        /// <summary>
        /// Method: SetHandleTarget
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Method: AdviseHighlighter
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Method: UnadviseHighlighter
        /// </summary>
        [TypeLibFunc(((short)(64)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Unlike the other methods, this one and the two after it carry neither DispId nor
        /// TypeLibFunc. Nothing here pins a dispatch number to them, so early-bound callers reach
        /// them by slot position alone.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);
        
        /// <summary>
        /// PreserveSig is not set, so a failing HRESULT from this call or any other member here
        /// surfaces in managed code as an exception rather than a return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// This property is get-only and typed int, not bool. Its DispId 16789511 (0x1003007) falls
        /// outside the 0x1011xxx block the other properties use.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
