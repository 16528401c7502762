#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Dispatch interface for EllipseSizeHandle Class
    /// </summary>
    [ComImport()]
    [SuppressUnmanagedCodeSecurity()]
    [Guid("A962FB3E-FD19-11D3-AFD7-00A0249F86A0")]
    [TypeLibType((System.Int16)((TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)))]
    public interface ICogEllipseSizeHandle_Disp : ICogGraphicInteractiveHandle
    {
        /// <summary>
        /// Get/set property specifying SelectedSpaceName.
        /// </summary>
        [DispId(0x01011009)]
        string SelectedSpaceName
        {
            // InternalCall sends the call through the runtime's COM stub instead of a managed
            // body, so the accessor order here must match the unmanaged interface layout. The
            // value arrives as a BSTR, which the marshaller turns into a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The string is marshalled out as a BSTR. The same BStr conversion applies to TipText
            // and the other string members.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Get/set property specifying Visible.
        /// </summary>
        [DispId(0x0101100A)]
        bool Visible
        {
            // A bool return uses the default COM boolean conversion. The DispId above must stay in
            // step with the unmanaged definition.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // In marks a one-way value: nothing is copied back to the caller after the call.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying Color.
        /// </summary>
        [DispId(0x0101100B)]
        Cognex.VisionPro.Interop.CogColorConstants Color
        {
            // The colour is passed as the CogColorConstants enumeration, not as an RGB structure.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The colour enumeration value is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying LineStyle.
        /// </summary>
        [DispId(0x0101100C)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle
        {
            // The line style is passed as the CogGraphicLineStyleConstants enumeration.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The line style enumeration value is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying LineWidthInScreenPixels.
        /// </summary>
        [DispId(0x0101100D)]
        int LineWidthInScreenPixels
        {
            // The width is given in screen pixels as a 32-bit int. No check on its range is made
            // in this declaration.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The width is passed by value. Any range checking happens on the unmanaged side, if
            // at all.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// This method computes the smallest Rectangle that encloses this EllipseSizeHandle.
        /// </summary>
        /// <param name="MapInfo">Specifies the coordinate space in which to compute the output rectangle.</param>
        /// <returns>The smallest Rectangle that encloses this EllipseSizeHandle.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        [return: MarshalAs(UnmanagedType.Interface)]
        CogRectangle GraphicRectangle([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// [Visual Basic only] This method allows you to apply a transform to every Graphic object contained within this Graphic object
        /// within a top-level Graphic.
        /// </summary>
        /// <param name="Transform">Specifies the transform to apply.</param>
        /// <param name="MapInfo">Specifies the graphic DOF.</param>
        /// <returns>Return value is copy of the original graphic, with the transform applied to it and its child graphics.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic MapGraphic([In()] [MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// <para>This method draws the EllipseSizeHandle into the render context, CogRenderContext.</para>
        /// </summary>
        /// <param name="RenderContext">[Visual Basic only] <para>render context into which to draw.</para> </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void Draw([In()] [MarshalAs(UnmanagedType.Interface)] CogRenderContext RenderContext);

        /// <summary>
        /// Returns a user-specified copy of the EllipseSizeHandle object.
        /// </summary>
        /// <param name="CopyFlags">Specifies which wrapper properties to copy in addition to the basic object.</param>
        /// <returns>Copy of the EllipseSizeHandle object.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogGraphic CopyBase([In()] CogCopyShapeConstants CopyFlags);

        /// <summary>
        /// Get/set property specifying Interactive.
        /// </summary>
        [DispId(0x0101100F)]
        bool Interactive
        {
            // Interactive is read through the COM stub like the other appearance flags.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // This is a one-way boolean setter, marked In.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying TipText.
        /// </summary>
        [DispId(0x01011017)]
        string TipText
        {
            // The tip text comes back as a BSTR and is converted to a managed string.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The tip text is sent as a BSTR. A managed null marshals as a null BSTR.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Get/set property specifying Selected.
        /// </summary>
        [DispId(0x01011010)]
        bool Selected
        {
            // Selection state is read through the dispatch stub.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // Selection state is passed as a one-way bool.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying SelectedColor.
        /// </summary>
        [DispId(0x01011011)]
        Cognex.VisionPro.Interop.CogColorConstants SelectedColor
        {
            // The colour used while the handle is selected is a CogColorConstants value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The selected colour is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying SelectedLineStyle.
        /// </summary>
        [DispId(0x01011012)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants SelectedLineStyle
        {
            // The line style used while selected is a CogGraphicLineStyleConstants value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The selected line style is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying SelectedLineWidthInScreenPixels.
        /// </summary>
        [DispId(0x01011013)]
        int SelectedLineWidthInScreenPixels
        {
            // The width used while selected is in screen pixels, as an int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The selected width is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying DragColor.
        /// </summary>
        [DispId(0x01011014)]
        Cognex.VisionPro.Interop.CogColorConstants DragColor
        {
            // The colour used during a drag is a CogColorConstants value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The drag colour is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying DragLineStyle.
        /// </summary>
        [DispId(0x01011015)]
        Cognex.VisionPro.Interop.CogGraphicLineStyleConstants DragLineStyle
        {
            // The line style used during a drag is a CogGraphicLineStyleConstants value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The drag line style is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying DragLineWidthInScreenPixels.
        /// </summary>
        [DispId(0x01011016)]
        int DragLineWidthInScreenPixels
        {
            // The width used during a drag is in screen pixels, as an int.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The drag width is passed by value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// Get/set property specifying MouseCursor.
        /// </summary>
        [ComAliasName("stdole.IPictureDisp")]
        [DispId(0x01011018)]
        stdole.IPictureDisp MouseCursor
        {
            // The cursor crosses the boundary as a COM interface pointer to an OLE picture. The
            // ComAliasName keeps the stdole type identity that the type library uses.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: ComAliasName("stdole.IPictureDisp")]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // The value must be an object that implements stdole.IPictureDisp, because it is
            // marshalled as a bare interface pointer.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: ComAliasName("stdole.IPictureDisp")]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Get/set property specifying GraphicDOFEnableBase.
        /// </summary>
        [DispId(0x010110AE)]
        Cognex.VisionPro.Interop.CogGraphicDOFConstants GraphicDOFEnableBase
        {
            // The DOF flags are a CogGraphicDOFConstants value. The DispId on the property is what
            // binds this accessor to the unmanaged member.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The flags are passed by value with In. Set them as a combined enumeration value.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// This method computes the distance between the specified point and the closest point on this EllipseSizeHandle.
        /// </summary>
        /// <param name="XLoc">Specifies the X coordinate of the point.</param>
        /// <param name="YLoc">Specifies the Y coordinate of the point.</param>
        /// <returns>Distance between the specified point and the closest point on this EllipseSizeHandle.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        double DistanceFrom([In()] double XLoc, [In()] double YLoc);

        /// <summary>
        /// This method sets up animation to dynamically display graphic.
        /// </summary>
        /// <param name="StartX">Specifies the X position (in the CoordinateSpace identified
        /// in MapInfo) that the animation will start at.</param>
        /// <param name="StartY">Specifies the Y position (in the CoordinateSpace identified
        /// in MapInfo) that the animation will start at.</param>
        /// <param name="NowX">Specifies the X position (in the CoordinateSpace identified in MapInfo) to
        /// set the current rendering to.</param>
        /// <param name="NowY">Specifies the Y position (in the CoordinateSpace identified in MapInfo) to
        /// set the current rendering to.</param>
        /// <param name="PrimaryGraphic">This is TRUE when this object is the primary graphic of the animation.</param>
        /// <param name="MapInfo">Specifies the graphic DOF.</param>
        /// <param name="Animation">Collection of graphics having animation appended to it.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void DragAnimate([In()] double StartX, [In()] double StartY, [In()] double NowX, [In()] double NowY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicCollection Animation);

        /// <summary>
        /// This method ends a drag operation of the EllipseSizeHandle.
        /// </summary>
        /// <param name="StartX">Specifies the X position (in the CoordinateSpace identified
        /// in MapInfo) that the animation will start at.</param>
        /// <param name="StartY">Specifies the Y position (in the CoordinateSpace identified
        /// in MapInfo) that the animation will start at.</param>
        /// <param name="EndX">Specifies the X position (in the CoordinateSpace identified in
        /// MapInfo) to set the Handle's rendering to.</param>
        /// <param name="EndY">Specifies the Y position (in the CoordinateSpace identified in
        /// MapInfo) to set the Handle's rendering to.</param>
        /// <param name="PrimaryGraphic">TRUE when this object is the primary graphic of the
        /// animation.</param>
        /// <param name="MapInfo">Specifies the graphic DOF.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void DragStop([In()] double StartX, [In()] double StartY, [In()] double EndX, [In()] double EndY, [In()] bool PrimaryGraphic, [In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

        /// <summary>
        /// Turns the display of handles on or off.
        /// </summary>
        /// <param name="On">Specifies on or off.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void ShowHandles([In()] bool On);

        /// <summary>
        /// This method sets the target of the handle highlight.
        /// </summary>
        /// <param name="X">Specifies the X location of the new target for the highlight.</param>
        /// <param name="Y">Specifies the Y location of the new target for the highlight.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void SetHandleTarget([In()] double X, [In()] double Y);

        /// <summary>
        /// This method triggers highlighting.
        /// </summary>
        /// <param name="ShapeX">X position in AdviseHighlighter coordinate space of the mouse
        /// position.</param>
        /// <param name="ShapeY">Y position in AdviseHighlighter coordinate space of the mouse
        /// position.</param>
        /// <param name="ScreenX">X position in screen coordinates.</param>
        /// <param name="ScreenY">Y position in screen coordinates.</param>
        /// <param name="ScreenFromShape">Transform form the coordinate space in which the graphic is
        /// currently defined into screen space.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void AdviseHighlighter([In()] double ShapeX, [In()] double ShapeY, [In()] int ScreenX, [In()] int ScreenY, [In()] [MarshalAs(UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);

        /// <summary>
        /// Stops highlighting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc((System.Int16)(TypeLibFuncFlags.FHidden))]
        void UnadviseHighlighter();

        /// <summary>
        /// This method sets both the lock and visibility state of the graphic.
        /// </summary>
        /// <param name="Lock">Specifies the lock state.</param>
        /// <param name="Visible">Specifies the visibility.</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetLockAndVisible([In()] bool Lock, [In()] bool Visible);

        /// <summary>
        /// Get the local computer name.
        /// </summary>
        /// <returns>The local computer name.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLocalComputerName();

        /// <summary>
        /// Creates a deep copy of the object that has its own separate memory.
        /// </summary>
        /// <returns>Value specifying the clone object.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Cognex.VisionPro.Interop.ICogObject Clone();

        /// <summary>
        /// Creates a new object of the type specified by ProgIDorClassID parameter.
        /// </summary>
        /// <param name="ProgIDOrClassID">ProgID (e.g "Cognex.CogPMAlignPattern.1") or
        /// ClassID (e.g. "EC34DB06-9D83-42dc-A98C-41F11C6147C1") of the class to instantiate.</param>
        /// <returns>Value holding the requested object.</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);

        /// <summary>
        /// Get/set property specifying Tag.
        /// </summary>
        object Tag
        {
            // Tag has no DispId, unlike the other properties here, so its dispatch identity comes
            // from its place in the interface layout. Marshalling as Struct sends the value as a
            // COM VARIANT. Any object passed in must be convertible to a VARIANT, or the call
            // fails during marshalling.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            // This setter and let_Tag both write Tag as a VARIANT. They are separate entries in
            // the interface, so neither can be removed or reordered without shifting every member
            // declared after it.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }

        /// <summary>
        /// Set method for Tag property.
        /// </summary>
        /// <param name="pVal">Property value
        /// </param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName()]
        void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Get/set property specifying HasChanged.
        /// </summary>
        [DispId(0x0100B011)]
        bool HasChanged
        {
            // HasChanged is read from the unmanaged object on each access. It is not cached on the
            // managed side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The bool is marshalled with the default interop conversion for a COM boolean.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            set;
        }

        /// <summary>
        /// <para>This method suspends event delivery for the object.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SuspendEventDelivery();
        
        /// <summary>
        /// <para>This method resumes event delivery for the object and fires the pending event.</para>
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ResumeAndFireEvent();
        
        /// <summary>
        /// Returns nonzero if event delivery is suspended.
        /// </summary>
        [DispId(0x01003007)]
        int EventDeliverySuspended
        {
            // This is get-only and reports an int rather than a bool: any nonzero value means
            // event delivery is suspended. Compare it against zero instead of testing for 1.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Get/set property specifying Parent.
        /// </summary>
        [DispId(0x01011019)]
        Cognex.VisionPro.Interop.ICogGraphicParentChild Parent
        {
            // The parent is returned as an interface pointer into the graphic tree. It may be null
            // when the handle has no parent.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            // Setting the parent re-links this handle in the graphic tree on the unmanaged side.
            // The value is passed as an interface pointer, not copied.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }

        /// <summary>
        /// Get property specifying Children.
        /// </summary>
        [DispId(0x0101101A)]
        Cognex.VisionPro.Interop.CogGraphicChildren Children
        {
            // Children is get-only. The returned collection is an interface pointer, so reading it
            // does not detach the children.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// <para>This method returns the transform from a child's (input) coordinate space into the (output)
        /// coordinate space of the object as a "whole," or "summary."</para>
        /// </summary>
        /// <param name="MapInfo"><para>specifies the child (input) space name.</para></param>
        /// <returns><c>Cognex.VisionPro.Interop.ICogTransform2D</c>
        /// <para>Return value is "child to parent" transform for this object.</para>
        /// </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        ICogTransform2D GetParentFromChildTransform([In()] [MarshalAs(UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}

#pragma warning restore 1591
