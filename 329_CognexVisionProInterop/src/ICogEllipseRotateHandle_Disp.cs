namespace Cognex.VisionPro.Interop
{
	/// <summary>
	/// The declaration order of members in this ComImport interface fixes their vtable slots, so
	/// reordering, inserting or removing members shifts every later call to the wrong native slot.
	/// The Guid must stay equal to the native interface identifier, or the cast from the runtime
	/// callable wrapper fails. Members here are declared with no body and are routed to the native
	/// object.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)]
	[System.Security.SuppressUnmanagedCodeSecurity]
	[System.Runtime.InteropServices.Guid("A962FB3D-FD19-11D3-AFD7-00A0249F86A0")]
	public interface ICogEllipseRotateHandle_Disp : ICogGraphicInteractiveHandle
	{
	
	/// <summary>
	/// Gets or sets the name of the space in which the graphic is displayed.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846857)]
	string SelectedSpaceName
	{
		// BStr marshaling makes the runtime allocate a managed string from the native BSTR and
		// free the BSTR. Changing the MarshalAs type would misread the native buffer.
		[System.Runtime.InteropServices.DispIdAttribute(16846857)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		get;

		// Each accessor repeats the property's DispId. If the getter and setter numbers diverge,
		// late-bound get and put calls reach different native members.
		[System.Runtime.InteropServices.DispIdAttribute(16846857)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets a value indicating whether or not the graphic is visible.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846858)]
	bool Visible
	{
		// The getter and setter share this DispId. A bool crosses COM as a VARIANT_BOOL under the
		// default interop marshaling.
		[System.Runtime.InteropServices.DispIdAttribute(16846858)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846858)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the color of the display of the object.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846859)]
	CogColorConstants Color
	{
		// The enum crosses as its underlying integer, so its values must stay in step with the
		// native constants.
		[System.Runtime.InteropServices.DispIdAttribute(16846859)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846859)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the line style of the displayed object.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846860)]
	CogGraphicLineStyleConstants LineStyle
	{
		// The enum crosses as its underlying integer.
		[System.Runtime.InteropServices.DispIdAttribute(16846860)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846860)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the width of the displayed object in screen pixels.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846861)]
	int LineWidthInScreenPixels
	{
		// The width is an int measured in screen pixels, not in the graphic's own coordinate
		// space.
		[System.Runtime.InteropServices.DispIdAttribute(16846861)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846861)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}

	/// <summary>
	/// Returns the bounding rectangle of the graphic for the given map information.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	CogRectangle GraphicRectangle([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

	/// <summary>
	/// Returns a copy of the graphic mapped through the given transform.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	ICogGraphic MapGraphic([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

	/// <summary>
	/// Draws the graphic into the given render context.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	void Draw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);

	/// <summary>
	/// See <see cref="M:Cognex.VisionPro.ICogGraphic.CopyBase(System.Int32)"/> for a description of this interface.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	ICogGraphic CopyBase([System.Runtime.InteropServices.In] CogCopyShapeConstants CopyFlags);

	/// <summary>
	/// Gets or sets a value indicating whether or not the graphic is interactive.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846863)]
	bool Interactive
	{
		// The getter and setter share this DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846863)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846863)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the tip text for the displayed object.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846871)]
	string TipText
	{
		// TipText crosses as a BSTR, just as SelectedSpaceName does, and its DispId is out of
		// sequence with the styling properties around it. Keep the number as declared rather than
		// renumbering it by position.
		[System.Runtime.InteropServices.DispIdAttribute(16846871)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		get;

		// The setter keeps the BStr marshaling and the DispId of the getter. Both must agree with
		// the native put method.
		[System.Runtime.InteropServices.DispIdAttribute(16846871)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets whether or not the object is in the Selected state.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846864)]
	bool Selected
	{
		// The getter and setter share this DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846864)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846864)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the color of the displayed object whenever it is selected.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846865)]
	CogColorConstants SelectedColor
	{
		// This color applies only while the object is selected, which is a separate state from the
		// normal Color.
		[System.Runtime.InteropServices.DispIdAttribute(16846865)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846865)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the line style of the object when it is selected.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846866)]
	CogGraphicLineStyleConstants SelectedLineStyle
	{
		// The getter and setter share this DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846866)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846866)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the line width of the displayed object when it is selected.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846867)]
	int SelectedLineWidthInScreenPixels
	{
		// The width is an int in screen pixels.
		[System.Runtime.InteropServices.DispIdAttribute(16846867)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846867)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the color of the displayed object while it is being dragged.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846868)]
	CogColorConstants DragColor
	{
		// This color applies only while the object is being dragged.
		[System.Runtime.InteropServices.DispIdAttribute(16846868)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846868)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the line style of the object when it is being dragged.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846869)]
	CogGraphicLineStyleConstants DragLineStyle
	{
		// The getter and setter share this DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846869)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846869)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the line width of the displayed object when it is being dragged.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846870)]
	int DragLineWidthInScreenPixels
	{
		// The width is an int in screen pixels.
		[System.Runtime.InteropServices.DispIdAttribute(16846870)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// The setter must keep the getter's DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16846870)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}
	
	/// <summary>
	/// Gets or sets the mouse cursor to use when the mouse is over the graphic object.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846872)]
	[System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
	stdole.IPictureDisp MouseCursor
	{
		// The cursor crosses the boundary as a stdole IPictureDisp interface pointer. The
		// ComAliasName keeps the type-library name, so callers must pass an
		// IPictureDisp-compatible object, not a managed Cursor or Image.
		[System.Runtime.InteropServices.DispIdAttribute(16846872)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[return: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
		get;

		// The setter uses the same interface marshaling and alias as the getter. Changing one side
		// alone makes the get and set signatures disagree with the native picture type.
		[System.Runtime.InteropServices.DispIdAttribute(16846872)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		[param: System.Runtime.InteropServices.ComAliasName("stdole.IPictureDisp")]
		set;
	}

    /// <summary>
    /// Indicates which modifications the user can make to this Graphic object when it is being run interactively.
    /// </summary>
    [System.Runtime.InteropServices.DispIdAttribute(16847022)]
    CogGraphicDOFConstants GraphicDOFEnableBase
    {
        // GraphicDOFEnableBase uses a DispId far from the neighboring graphic properties. It must
        // still match the native type library exactly, because late-bound callers invoke it by
        // number.
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get;

        // The setter must keep the getter's DispId, because a dispatch property is one DispId with
        // separate get and put invocations.
        [System.Runtime.InteropServices.DispIdAttribute(16847022)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [param: System.Runtime.InteropServices.In]
        set;
    }
	
	/// <summary>
	/// Returns the distance from the given point to the handle.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	double DistanceFrom([System.Runtime.InteropServices.In] double XLoc, [System.Runtime.InteropServices.In] double YLoc);

	/// <summary>
	/// Adds the animation graphics shown while the handle is being dragged.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	void DragAnimate([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double NowX, [System.Runtime.InteropServices.In] double NowY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);

	/// <summary>
	/// Completes a drag of the handle.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	void DragStop([System.Runtime.InteropServices.In] double StartX, [System.Runtime.InteropServices.In] double StartY, [System.Runtime.InteropServices.In] double EndX, [System.Runtime.InteropServices.In] double EndY, [System.Runtime.InteropServices.In] bool PrimaryGraphic, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);

	/// <summary>
	/// Shows or hides the handles.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	void ShowHandles([System.Runtime.InteropServices.In] bool On);

    /// <summary>
    /// Sets the target location of the handle.
    /// </summary>

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    void SetHandleTarget([System.Runtime.InteropServices.In] double X, [System.Runtime.InteropServices.In] double Y);

	/// <summary>
	/// Notifies the graphic of the current pointer position for highlighting.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	void AdviseHighlighter([System.Runtime.InteropServices.In] double ShapeX, [System.Runtime.InteropServices.In] double ShapeY, [System.Runtime.InteropServices.In] int ScreenX, [System.Runtime.InteropServices.In] int ScreenY, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);

	/// <summary>
	/// Ends highlighting of the graphic.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
	void UnadviseHighlighter();

	/// <summary>
	/// See <see cref="M:Cognex.VisionPro.ICogObject.SetLockAndVisible(System.Boolean,System.Boolean)"/> for a description of this interface.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void SetLockAndVisible([System.Runtime.InteropServices.In] bool Lock, [System.Runtime.InteropServices.In] bool Visible);

	/// <summary>
	/// Returns the name of the local computer.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetLocalComputerName();

	/// <summary>
	/// See <see cref="M:Cognex.VisionPro.ICogObject.Clone"/> for a description of this interface.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	ICogObject Clone();

	/// <summary>
	/// Creates an object from the given ProgID or class ID.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
	object CreateObject([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);

	/// <summary>
	/// Gets or sets an arbitrary value or object reference attached to the object.
	/// </summary>
	object Tag
	{
		// Tag has no DispId, unlike the other properties, so dispatch callers cannot reach it by a
		// fixed DispId. Its value is marshaled as a VARIANT (UnmanagedType.Struct), so what comes
		// back is whatever managed type the marshaler maps that VARIANT to, and it need not be the
		// exact type that was stored.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		get;

		// The setter marshals the value as a VARIANT. The separate let_Tag method below is a
		// second assignment entry point with the same VARIANT marshaling, so changing the
		// marshaling on one without the other gives the two paths different behavior.
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
		set;
	}

	/// <summary>
	/// Assigns the tag value.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[System.Runtime.CompilerServices.SpecialName]
	void let_Tag([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);

	/// <summary>
	/// Gets or sets a value indicating whether the state of the object has changed. A true value indicates the object has been modified.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16822289)]
	bool HasChanged
	{
		// HasChanged uses a DispId in a different numeric range from the graphic members, so it
		// must not be renumbered to follow them.
		[System.Runtime.InteropServices.DispIdAttribute(16822289)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;

		// Setting this writes the changed flag directly, so callers can clear it after saving or
		// mark the object dirty. The getter and setter share one DispId.
		[System.Runtime.InteropServices.DispIdAttribute(16822289)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		set;
	}

	/// <summary>
	/// Suspends the delivery of events from the object.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void SuspendEventDelivery();

	/// <summary>
	/// Resumes the delivery of events from this object and fires an event.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	void ResumeAndFireEvent();

	/// <summary>
	/// Gets a value indicating whether or not the delivery of events from this object has been suspended.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16789511)]
	int EventDeliverySuspended
	{
		// This is read-only and typed as int rather than bool, so callers should test it against
		// zero and not assume only 0 or 1 come back. There is no setter; suspension changes only
		// through SuspendEventDelivery and ResumeAndFireEvent.
		[System.Runtime.InteropServices.DispIdAttribute(16789511)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		get;
	}

	/// <summary>
	/// Gets or sets the parent graphic that owns this graphic.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846873)]
	ICogGraphicParentChild Parent
	{
		// The parent crosses as an interface pointer. The getter's return marshaling and the
		// setter's parameter marshaling must both stay Interface so identity is kept across the
		// boundary.
		[System.Runtime.InteropServices.DispIdAttribute(16846873)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		get;

		// The setter must use the same interface marshaling as the getter.
		[System.Runtime.InteropServices.DispIdAttribute(16846873)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[param: System.Runtime.InteropServices.In]
		[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		set;
	}
	
	/// <summary>
	/// Gets the collection of subordinate graphic objects.
	/// </summary>
	[System.Runtime.InteropServices.DispIdAttribute(16846874)]
	CogGraphicChildren Children
	{
		// Children is read-only here. The collection object is returned as an interface, so
		// additions and removals go through that collection rather than through this property.
		[System.Runtime.InteropServices.DispIdAttribute(16846874)]
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		get;
	}
	
	/// <summary>
	/// Computes and returns the transform from the child to the parent for this graphic object.
	/// </summary>
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
	}
}
