/*
 * Declares, for .NET callers, a COM interface identified by the GUID below, through which managed
 * code calls into an existing COM object rather than into managed implementations. Every accessor
 * and method is an InternalCall stub that the runtime forwards to the COM object, marshalling
 * strings as BSTRs, interface arguments as interface pointers and bool values as VARIANT_BOOL.
 * Since no InterfaceType attribute is present, the interface is dual: early-bound calls go through
 * vtable slots fixed by declaration order, while late-bound IDispatch callers go through the
 * DispId values. Nothing is stored on the managed side; every property reads or writes state held
 * in the COM object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// The Guid must equal the IID the COM object answers to in QueryInterface, otherwise casting
    /// its wrapper to this interface throws InvalidCastException. SuppressUnmanagedCodeSecurity
    /// removes the per-call unmanaged-code permission demand. The TypeLibType flags are recorded
    /// metadata only.
    /// </summary>
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("DA3FAFB3-D205-11D3-972E-0060089571FC")]
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface ICogAffRectSkewHandle_Disp : ICogGraphicInteractiveHandle {
        
        /// <summary>
        /// These two accessors occupy vtable slots 7 and 8, following IUnknown's three and
        /// IDispatch's four. Each later accessor and method takes the next slot, so the declaration
        /// order below must not change.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName {
            // The returned BSTR is copied into a managed string and then freed by the marshaller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// A bool here marshals as VARIANT_BOOL by default: true is sent as -1, false as 0.
        /// </summary>
        [DispId(16846858)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846859)]
        CogColorConstants Color {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The line style crosses as the enum's numeric value, with no managed check that it names
        /// a defined constant.
        /// </summary>
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16846861)]
        int LineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Hidden members are still callable from managed code; FHidden only marks them in the type
        /// library, and each still holds its slot in declaration order.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle(
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Transform comes before MapInfo, both passed in as interface pointers. The ICogGraphic
        /// result is handed back inside a runtime callable wrapper.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic(
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        ICogTransform2D Transform, 
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Draw returns nothing, but a failing HRESULT, like that of every member here, is turned
        /// into a managed exception because PreserveSig is not used.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw(
                            [In()] 
                            [MarshalAs(UnmanagedType.Interface)] 
                            CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyBase lacks the hidden flag its neighbours carry; CopyFlags is passed as the enum's
        /// numeric value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] 
                            CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// DispIds skip around: Interactive is 16846863 and TipText is 16846871, while Selected
        /// below returns to 16846864. Late binding therefore relies on these literal numbers, not
        /// on member position.
        /// </summary>
        [DispId(16846863)]
        bool Interactive {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The tip text is passed in as a BSTR built for the call; a managed null arrives as a null
        /// BSTR.
        /// </summary>
        [DispId(16846871)]
        string TipText {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(16846864)]
        bool Selected {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16846865)]
        CogColorConstants SelectedColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Widths are 32-bit ints passed by value; zero or negative values are not filtered before
        /// the call.
        /// </summary>
        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16846868)]
        CogColorConstants DragColor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        [DispId(16846870)]
        int DragLineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// ComAliasName records only the type-library name stdole.IPictureDisp; the MarshalAs
        /// Interface attributes decide how the picture pointer crosses.
        /// </summary>
        [ComAliasName(@"stdole.IPictureDisp")]
        [DispId(16846872)]
        stdole.IPictureDisp MouseCursor {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.IPictureDisp")]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.IPictureDisp")]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// The DispId 16847022 lies outside the run used by nearby members and cannot be derived
        /// from them, so it must stay as written.
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// The X and Y location go by value; the double result is whatever the COM object computes,
        /// with no managed check on NaN or infinite inputs.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom(
                        [In()] 
                        double XLoc, 
                        [In()] 
                        double YLoc);
        
        /// <summary>
        /// The parameter order is start X, start Y, current X, current Y, then PrimaryGraphic,
        /// MapInfo and Animation. DragStop below repeats the first six in the same order, so
        /// swapped coordinates compile but move the wrong axis.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate(
                        [In()] 
                        double StartX, 
                        [In()] 
                        double StartY, 
                        [In()] 
                        double NowX, 
                        [In()] 
                        double NowY, 
                        [In()] 
                        bool PrimaryGraphic, 
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        CogGraphicMapInfo MapInfo, 
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        CogGraphicCollection Animation);
        
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop(
                        [In()] 
                        double StartX, 
                        [In()] 
                        double StartY, 
                        [In()] 
                        double EndX, 
                        [In()] 
                        double EndY, 
                        [In()] 
                        bool PrimaryGraphic, 
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The On flag crosses as a VARIANT_BOOL.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles(
                        [In()] 
                        bool On);
        
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget(
                        [In()] 
                        double X, 
                        [In()] 
                        double Y);
        
        /// <summary>
        /// Shape coordinates are doubles and screen coordinates are ints, so fractional screen
        /// positions must be converted by the caller; ScreenFromShape comes last as an interface
        /// pointer.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter(
                        [In()] 
                        double ShapeX, 
                        [In()] 
                        double ShapeY, 
                        [In()] 
                        int ScreenX, 
                        [In()] 
                        int ScreenY, 
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        ICogTransform2D ScreenFromShape);
        
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Lock is the first argument and Visible the second; both cross as VARIANT_BOOL in one
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
                            [In()] 
                            bool Lock, 
                            [In()] 
                            bool Visible);
        
        /// <summary>
        /// Neither this method nor ResumeAndFireEvent takes arguments or returns a value; their
        /// effect is held entirely inside the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// The property is get-only through this interface and typed int, so callers should not
        /// assume its value is limited to 0 or 1.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
