/*
 * Declares, for .NET callers, a COM interface identified by the GUID below, so managed code can
 * drive an existing COM object through a runtime callable wrapper instead of managed method
 * bodies. Each accessor and method is an InternalCall stub that the runtime forwards to the COM
 * object. Strings cross as BSTRs, interface arguments as COM interface pointers, and bool values
 * in the COM default form. With no InterfaceType attribute the interface is dual: early-bound
 * calls use vtable slots in declaration order, while late-bound IDispatch callers use the DispId
 * numbers. No managed state is kept here; all state lives in the COM object.
 */
namespace Cognex.VisionPro.Interop {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// ComImport makes the Guid the IID the runtime asks the COM object for, so casting a wrapper
    /// to this interface throws InvalidCastException when the object does not expose that IID.
    /// SuppressUnmanagedCodeSecurity drops the per-call unmanaged-code permission demand.
    /// TypeLibType only records the hidden and dispatchable flags as metadata.
    /// </summary>
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("DA3FAFB5-D205-11D3-972E-0060089571FC")]
    [TypeLibType(((short)(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface ICogAffRectSizeHandle_Disp : ICogGraphicInteractiveHandle {
        
        /// <summary>
        /// As the first member, this getter and setter take vtable slots 7 and 8, after the three
        /// IUnknown and four IDispatch slots. Inserting, removing or reordering any member below
        /// shifts every later slot and sends early-bound calls to the wrong COM method.
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName {
            // The getter's BSTR result is copied into a managed string, and the marshaller then
            // frees the BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The value is passed in only, as a BSTR allocated for the duration of the call; a
            // managed null crosses as a null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Without a MarshalAs, bool on a COM interface is marshalled as VARIANT_BOOL, so true
        /// crosses as -1 and false as 0.
        /// </summary>
        [DispId(16846858)]
        bool Visible {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Enum-typed values cross as their numeric value with no managed range check, so any
        /// integer cast to CogColorConstants reaches the COM object as given.
        /// </summary>
        [DispId(16846859)]
        CogColorConstants Color {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// The width is a plain 32-bit int passed by value; nothing on the managed side rejects
        /// zero or negative widths.
        /// </summary>
        [DispId(16846861)]
        int LineWidthInScreenPixels {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Members without a DispId still hold vtable slots in declaration order. TypeLibFunc
        /// FHidden is recorded metadata only and does not stop managed code from calling the
        /// method.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle(
                        [In()] 
                        [MarshalAs(UnmanagedType.Interface)] 
                        CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The transform comes first and the map info second, both as interface pointers; the
        /// returned ICogGraphic arrives wrapped in a runtime callable wrapper.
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
        /// No member uses PreserveSig, so a failing HRESULT from this or any other call surfaces as
        /// a managed exception rather than a return code.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw(
                            [In()] 
                            [MarshalAs(UnmanagedType.Interface)] 
                            CogRenderContext RenderContext);
        
        /// <summary>
        /// Unlike its neighbours, CopyBase is not hidden in the type library; CopyFlags crosses as
        /// the enum's numeric value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] 
                            CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// DispIds do not follow declaration order here: Interactive is 16846863 while TipText,
        /// next, is 16846871. Late-bound callers depend on these exact numbers and early-bound
        /// callers on member order, so changing either breaks that calling style.
        /// </summary>
        [DispId(16846863)]
        bool Interactive {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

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
        /// ComAliasName only records the type-library name stdole.IPictureDisp. Marshalling is set
        /// by the MarshalAs Interface attributes on the accessors.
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
        /// This DispId, 16847022, stands apart from the run of nearby IDs, so it cannot be worked
        /// out from its neighbours and must be kept exactly as written.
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
        /// Both coordinates go over by value and the double comes back from the COM object; no
        /// managed code checks for NaN or infinite inputs.
        /// </summary>
        [TypeLibFunc(((short)(TypeLibFuncFlags.FHidden)))]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom(
                        [In()] 
                        double XLoc, 
                        [In()] 
                        double YLoc);
        
        /// <summary>
        /// DragAnimate and DragStop share the order start X, start Y, current or end X, current or
        /// end Y, PrimaryGraphic, MapInfo, and DragAnimate alone adds Animation last. Swapped X and
        /// Y arguments still compile but pass the wrong coordinates.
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
        /// Shape coordinates are doubles while screen coordinates are ints, so a fractional screen
        /// position must be converted by the caller before this call.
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
        /// Both flags go in one call, Lock first, each as a VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible(
                            [In()] 
                            bool Lock, 
                            [In()] 
                            bool Visible);
        
        /// <summary>
        /// This and ResumeAndFireEvent take no arguments and return nothing; whatever they change
        /// is held entirely in the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Only a getter is declared, so this property cannot be set through this interface. It is
        /// typed int rather than bool, so callers should not assume only 0 and 1 come back.
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
}
