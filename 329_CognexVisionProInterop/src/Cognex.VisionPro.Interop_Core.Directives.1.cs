namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Interface ICogShapeModelLineSegment 
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("7F815C1E-3B59-4A82-80B6-9628AFFE0953")]
    [ComImport()]
    public interface ICogShapeModelLineSegment_Disp : ICogShapeModel
    {
        /// <summary>
        /// Read Only Property ParentFeature as Cognex.VisionPro.Interop.ICogModelFeature
        /// </summary>
        [DispId(17043462)]
        ICogModelFeature ParentFeature
        {
            // The parent comes back as a COM interface pointer wrapped in a runtime callable
            // wrapper, and the result may be null if the COM side returns no parent.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Property Weight as double
        /// </summary>
        [DispId(17043459)]
        double Weight
        {
            // Every accessor in this interface is InternalCall on a ComImport type. The call is
            // routed by the runtime into the COM object, and an HRESULT failure surfaces as a
            // managed exception.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Get and set are separate COM calls. A read followed by a write is not atomic with
            // respect to other callers of the same object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property Polarity as Cognex.VisionPro.Interop.CogShapeModelPolarityConstants
        /// </summary>
        [DispId(17043460)]
        CogShapeModelPolarityConstants Polarity
        {
            // The enum is marshaled as its underlying integer, so a value the COM side returns
            // outside the declared members still arrives without error.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Casting an arbitrary integer to the enum compiles and is passed through unchecked
            // here. Range checking, if any, is done by the COM implementation.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Get Method GetEffectiveWeight(
        /// Output :       <para>System.double pWeight</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double GetEffectiveWeight();
        
        /// <summary>
        /// Get Method GetEffectivePolarity(
        /// Output :       <para>Cognex.VisionPro.Interop.CogShapeModelPolarityConstants pPolarity</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        CogShapeModelPolarityConstants GetEffectivePolarity();
        
        /// <summary>
        /// Read Only Property Shape as Cognex.VisionPro.Interop.ICogShape
        /// </summary>
        [DispId(17043466)]
        ICogShape Shape
        {
            // The shape is returned through a runtime callable wrapper. It is a reference to a COM
            // object, so changes made through it act on that object rather than on a managed copy.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Property Interactive as bool
        /// </summary>
        [DispId(16846863)]
        bool Interactive
        {
            // The managed bool is marshaled to the COM boolean form and back, so the value is not
            // passed as a raw byte.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property TipText as string.
        /// </summary>
        [DispId(16846871)]
        string TipText
        {
            // The returned BSTR is copied into a managed string by the marshaler, so later edits
            // to TipText on the COM side do not change a string you already read.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is marshaled as a BSTR for the duration of the call. A null
            // reference is passed as a null BSTR, and how the COM object treats that is decided on
            // its side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Property SelectedSpaceName as string
        /// </summary>
        [DispId(16846857)]
        string SelectedSpaceName
        {
            // Same BSTR marshaling as TipText. The name is returned as a fresh managed string on
            // every read.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The name crosses as a BSTR. No validation happens in this managed declaration, so
            // any checking of the name is done by the COM implementation.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Property Visible as bool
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
        /// Property Color as Cognex.VisionPro.Interop.CogColorConstants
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
        
        /// <summary>
        /// Property LineStyle as Cognex.VisionPro.Interop.CogGraphicLineStyleConstants
        /// </summary>
        [DispId(16846860)]
        CogGraphicLineStyleConstants LineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property LineWidthInScreenPixels as int
        /// </summary>
        [DispId(16846861)]
        int LineWidthInScreenPixels
        {
            // A plain 32-bit integer is passed straight through. Any limits on the width are
            // enforced by the COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Read Only Property SubFeatureCount as int
        /// </summary>
        [DispId(17043473)]
        int SubFeatureCount
        {
            // The count is read from the COM object on each access rather than cached, so it can
            // change between reads if sub-features are altered.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get Method CreateSubFeatureIterator(
        /// Input :        <para>System.int InitialIndex = 0</para>
        /// Output :       <para>Cognex.VisionPro.Interop.ICogModelFeatureIterator CreateSubFeatureIterator</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogModelFeatureIterator CreateSubFeatureIterator([In()] int InitialIndex = 0);
        
        /// <summary>
        /// Property PolarityAdornment as Cognex.VisionPro.Interop.CogShapeModelPolarityAdornmentConstants
        /// </summary>
        [DispId(17043472)]
        CogShapeModelPolarityAdornmentConstants PolarityAdornment
        {
            // Enum marshaled as an integer, with the same rules as Polarity.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The value is forwarded unchanged to the COM object.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Get Method GetLocalComputerName(
        /// Output :       <para>System.string pLocalComputerName</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();
        
        /// <summary>
        /// Get Method Clone(
        /// Output :       <para>Cognex.VisionPro.Interop.ICogObject Clone</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogObject Clone();
        
        /// <summary>
        /// Get Method CreateObject(
        /// Input :        <para>System.string ProgIDOrClassID</para>
        /// Output :       <para>System.object CreateObject</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()][MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Property Tag as object
        /// </summary>
        object Tag
        {
            // The getter returns a VARIANT that the interop layer converts to a managed object, so
            // boxed numbers, strings and null all come back as object and must be cast by the
            // caller.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // The setter passes the value as a VARIANT. Only types that have a VARIANT form can
            // cross the COM boundary, and other types make the marshaler throw at call time.
            // Unlike let_Tag, this declaration carries no DispId.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
        
        /// <summary>
        /// Let Tag as object
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void let_Tag([In()][MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Property HasChanged as bool
        /// </summary>
        [DispId(16822289)]
        bool HasChanged
        {
            // Each read is a live query of the COM object's change state.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Writing this property is a separate COM call from reading it, so a check-then-clear
            // sequence is not atomic.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Get Method SuspendEventDelivery(
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// Get Method ResumeAndFireEvent(
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Read Only Property EventDeliverySuspended as int
        /// </summary>
        [DispId(16789511)]
        int EventDeliverySuspended
        {
            // Returned as an int rather than a bool, so callers should compare it against zero
            // instead of assuming only 0 and 1.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Get Method DistanceToPoint(
        /// Input :        <para>System.double X</para>,
        /// Input :        <para>System.double Y</para>,
        /// Output :       <para>System.double pDistance</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceToPoint([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Get Method Map(
        /// Input :        <para>Cognex.VisionPro.Interop.ICogTransform2D Transform</para>,
        /// Input :        <para>Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll</para>,
        /// Output :       <para>Cognex.VisionPro.Interop.ICogShape Map</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogShape Map([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Get Method FitToImage(
        /// Input :        <para>Cognex.VisionPro.Interop.ICogImage Image</para>,
        /// Input :        <para>System.double XScale = 1</para>,
        /// Input :        <para>System.double YScale = 1</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToImage([In()][MarshalAs(UnmanagedType.Interface)] ICogImage Image, [In()] double XScale = 1, [In()] double YScale = 1);
        
        /// <summary>
        /// Get Method FitToBoundingBox(
        /// Input :        <para>Cognex.VisionPro.CogRectangle BoundingRectangle</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void FitToBoundingBox([In()][MarshalAs(UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Get Method EnclosingRectangle(
        /// Input :        <para>Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll</para>,
        /// Output :       <para>Cognex.VisionPro.CogRectangle EnclosingRectangle</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle EnclosingRectangle([In()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Get Method GraphicRectangle(
        /// Input :        <para>Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo</para>,
        /// Output :       <para>Cognex.VisionPro.CogRectangle GraphicRectangle</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Get Method MapGraphic(
        /// Input :        <para>Cognex.VisionPro.Interop.ICogTransform2D Transform</para>,
        /// Input :        <para>Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo</para>,
        /// Output :       <para>Cognex.VisionPro.Interop.ICogGraphic MapGraphic</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D Transform, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Get Method Draw(
        /// Input :        <para>Cognex.VisionPro.Interop.CogRenderContext RenderContext</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Draw([In()][MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// Get Method CopyBase(
        /// Input :        <para>Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags</para>,
        /// Output :       <para>Cognex.VisionPro.Interop.ICogGraphic CopyBase</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Property Selected as bool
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
        
        /// <summary>
        /// Property SelectedColor as Cognex.VisionPro.Interop.CogColorConstants
        /// </summary>
        [DispId(16846865)]
        CogColorConstants SelectedColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property SelectedLineStyle as Cognex.VisionPro.Interop.CogGraphicLineStyleConstants
        /// </summary>
        [DispId(16846866)]
        CogGraphicLineStyleConstants SelectedLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property SelectedLineWidthInScreenPixels as int
        /// </summary>
        [DispId(16846867)]
        int SelectedLineWidthInScreenPixels
        {
            // Same integer pass-through as LineWidthInScreenPixels, applied to the selected
            // appearance.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property DragColor as Cognex.VisionPro.Interop.CogColorConstants
        /// </summary>
        [DispId(16846868)]
        CogColorConstants DragColor
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property DragLineStyle as Cognex.VisionPro.Interop.CogGraphicLineStyleConstants
        /// </summary>
        [DispId(16846869)]
        CogGraphicLineStyleConstants DragLineStyle
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property DragLineWidthInScreenPixels as int
        /// </summary>
        [DispId(16846870)]
        int DragLineWidthInScreenPixels
        {
            // Same integer pass-through as LineWidthInScreenPixels, applied to the drag
            // appearance.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Property MouseCursor as stdole.IPictureDisp
        /// </summary>
        [DispId(16846872)]
        [ComAliasName("stdole.IPictureDisp")]
        stdole.IPictureDisp MouseCursor
        {
            // The cursor comes back as a stdole picture interface wrapped in a runtime callable
            // wrapper.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [return: ComAliasName("stdole.IPictureDisp")]
            get;
            // The picture is passed as a COM interface pointer. A managed object that does not
            // implement the stdole picture interface cannot be marshaled here.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [param: ComAliasName("stdole.IPictureDisp")]
            set;
        }
        
        /// <summary>
        /// Property GraphicDOFEnableBase as Cognex.VisionPro.Interop.CogGraphicDOFConstants
        /// </summary>
        [DispId(16847022)]
        CogGraphicDOFConstants GraphicDOFEnableBase
        {
            // The degrees-of-freedom value is an enum marshaled as an integer. Any combination is
            // forwarded without checking in this declaration.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// Get Method DistanceFrom(
        /// Input :        <para>System.double XLoc</para>,
        /// Input :        <para>System.double YLoc</para>,
        /// Output :       <para>System.double pDistance</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);
        
        /// <summary>
        /// Get Method DragAnimate(
        /// Input :        <para>System.double StartX</para>,
        /// Input :        <para>System.double StartY</para>,
        /// Input :        <para>System.double NowX</para>,
        /// Input :        <para>System.double NowY</para>,
        /// Input :        <para>System.bool PrimaryGraphic</para>,
        /// Input :        <para>Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo</para>,
        /// Input :        <para>Cognex.VisionPro.Interop.CogGraphicCollection Animation</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        /// <summary>
        /// Get Method DragStop(
        /// Input :        <para>System.double StartX</para>,
        /// Input :        <para>System.double StartY</para>,
        /// Input :        <para>System.double EndX</para>,
        /// Input :        <para>System.double EndY</para>,
        /// Input :        <para>System.bool PrimaryGraphic</para>,
        /// Input :        <para>Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Get Method ShowHandles(
        /// Input :        <para>System.bool On</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ShowHandles([In()] bool On);
        
        /// <summary>
        /// Get Method SetHandleTarget(
        /// Input :        <para>System.double X</para>,
        /// Input :        <para>System.double Y</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetHandleTarget([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Get Method AdviseHighlighter(
        /// Input :        <para>System.double ShapeX</para>,
        /// Input :        <para>System.double ShapeY</para>,
        /// Input :        <para>System.int ScreenX</para>,
        /// Input :        <para>System.int ScreenY</para>,
        /// Input :        <para>Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()][MarshalAs(UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Get Method UnadviseHighlighter(
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void UnadviseHighlighter();
        
        /// <summary>
        /// Property Parent as Cognex.VisionPro.Interop.ICogGraphicParentChild
        /// </summary>
        [DispId(16846873)]
        ICogGraphicParentChild Parent
        {
            // The parent crosses as a COM interface pointer and may be null.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Setting the parent is a single COM call, and any bookkeeping it triggers on the
            // parent's side happens inside that call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        /// <summary>
        /// Read Only Property Children as Cognex.VisionPro.Interop.CogGraphicChildren
        /// </summary>
        [DispId(16846874)]
        CogGraphicChildren Children
        {
            // The children collection is returned as a COM object reference, not as a managed
            // snapshot.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Get Method GetParentFromChildTransform(
        /// Input :        <para>Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo</para>,
        /// Output :       <para>Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform</para>
        /// ) 
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()][MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
