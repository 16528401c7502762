/*
 * Declares .NET bindings for COM classes and enumerations used by VisionPro graphics: a text label
 * graphic, a space-mapping helper, a keyed pen table, a parent-child graphic, an I/O line, and
 * several sets of integer constants. None of the class methods has a managed body. Each is an
 * extern InternalCall member, so the runtime forwards every call to the native COM object behind
 * the instance and turns a failing HRESULT into an exception. Arguments and results cross the
 * boundary according to their MarshalAs attributes: strings as BSTR, object as VARIANT, and
 * references as COM interface pointers. The enums supply the flag, state-ID, style and encoding
 * values that these methods and their interfaces pass as plain integers.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Because of ComImport with this Guid, `new CogGraphicLabelClass()` asks COM to create the
    /// coclass with that CLSID. FCanCreate marks it creatable in the type library.
    /// ClassInterfaceType.None means no automatic class interface is generated, so callers reach
    /// the object only through the interfaces listed on the class. ComSourceInterfaces names the
    /// two event source interfaces as a null-separated list that ends in a double null. The
    /// matching `_Event` interfaces let .NET code subscribe to those events with ordinary `+=`
    /// handlers. SuppressUnmanagedCodeSecurity skips the unmanaged-code permission stack walk on
    /// each call.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("4F0F1FA8-44EB-11D3-826D-000086315C67")]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogGraphicLabelClass : ICogGraphicLabel, CogGraphicLabel, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogGraphic, Cognex.VisionPro.Interop.ICogGraphicInteractive, Cognex.VisionPro.Interop.ICogGraphicParentChild, Cognex.VisionPro.Interop.ICogObject, Cognex.VisionPro.Interop.ICogPersistArchive, Cognex.VisionPro.Interop.IPersistStream, Cognex.VisionPro.Interop.IPersist, Cognex.VisionPro.Interop.ICogChangeEventConfiguration, Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents_Event
    {
        /// <summary>
        /// The `let_` name marked SpecialName is the COM put-by-value accessor for the font, and it
        /// takes the font as an stdole.IFontDisp interface pointer. Its DispId has the same value
        /// as cogGraphicLabel_Font in CogGraphicLabelStateIDs, so the state ID and the dispatch ID
        /// for the font agree.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispId(0x10190C6)]
        public virtual extern void let_Font([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.ComAliasName("stdole.IFontDisp")] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] stdole.IFontDisp ppFont);
        
        /// <summary>
        /// Passes both coordinates and the text, marshaled as a BSTR, in a single call. Its DispId
        /// does not appear in CogGraphicLabelStateIDs, unlike the separate X, Y and Text entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x101916F)]
        public virtual extern void SetXYText([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string Text);
        
        /// <summary>
        /// Returns a new label typed as CogGraphicLabel, mapped through the given linear transform.
        /// If CopyFlags is omitted, cogCopyShapeAll is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x10190DE)]
        public virtual extern Cognex.VisionPro.Interop.CogGraphicLabel MapLinear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogTransform2DLinear Transform, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Has the same CopyFlags default as MapLinear and the same CogGraphicLabel return type.
        /// CopyBase below returns only ICogGraphic and has no default for its flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x10190D9)]
        public virtual extern Cognex.VisionPro.Interop.CogGraphicLabel Copy([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags = Cognex.VisionPro.Interop.CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// FHidden asks type-library browsers not to show this member. Callers can still invoke it;
        /// the attribute changes visibility in tools only.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.CogRectangle GraphicRectangle([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Unlike MapLinear, this accepts any ICogTransform2D and also needs a CogGraphicMapInfo.
        /// It returns the result as the general ICogGraphic, so callers must cast it to reach label
        /// members.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic MapGraphic([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Receives a CogRenderContext and returns nothing, so any visible result comes from what
        /// the native object does with that context.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyFlags has no default here, so every caller must supply it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogGraphic CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This is an explicit implementation with the same signature as the public
        /// GraphicRectangle above. A call made through an ICogGraphicInteractive reference binds
        /// here, while a call on the class type binds to the public virtual member.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.CogRectangle Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Calls made through an ICogGraphicInteractive reference reach this explicit MapGraphic
        /// rather than the public virtual one declared earlier.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D Transform, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// This is the explicit ICogGraphicInteractive slot for Draw, taken when the object is held
        /// through that interface.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogRenderContext RenderContext);
        
        /// <summary>
        /// This is the explicit ICogGraphicInteractive slot for CopyBase. Like the public member,
        /// it requires CopyFlags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern Cognex.VisionPro.Interop.ICogGraphic Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes a point in plain double coordinates with no map info or transform, and returns a
        /// double computed by the native object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([System.Runtime.InteropServices.In()] double XLoc, [System.Runtime.InteropServices.In()] double YLoc);
        
        /// <summary>
        /// Receives the start point and the current point of a drag, a flag for whether this
        /// graphic is the primary one, the map info, and a CogGraphicCollection named Animation.
        /// DragStop below takes the end point instead of the current point and has no collection
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double NowX, [System.Runtime.InteropServices.In()] double NowY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicCollection Animation);
        
        /// <summary>
        /// Takes the same start point, primary flag and map info as DragAnimate, but uses the final
        /// point in place of the current point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([System.Runtime.InteropServices.In()] double StartX, [System.Runtime.InteropServices.In()] double StartY, [System.Runtime.InteropServices.In()] double EndX, [System.Runtime.InteropServices.In()] double EndY, [System.Runtime.InteropServices.In()] bool PrimaryGraphic, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes a single boolean and has no return value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([System.Runtime.InteropServices.In()] bool On);
        
        /// <summary>
        /// Takes the target as a pair of double coordinates.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Mixes double shape coordinates with int screen coordinates, and takes an ICogTransform2D
        /// named ScreenFromShape that relates the two.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([System.Runtime.InteropServices.In()] double ShapeX, [System.Runtime.InteropServices.In()] double ShapeY, [System.Runtime.InteropServices.In()] int ScreenX, [System.Runtime.InteropServices.In()] int ScreenY, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Takes no arguments, so it needs no state from the AdviseHighlighter call beyond what the
        /// native object keeps.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// This label member has no DispId attribute, while CogGraphicParentChildClass declares the
        /// same signature with one.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// The result is marshaled back as a BSTR and arrives as a managed string.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Returns the copy as the general ICogObject, unlike Copy, which returns CogGraphicLabel
        /// and takes shape flags.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// The argument goes out as a BSTR holding a ProgID or class ID string. The result comes
        /// back as a raw IUnknown wrapped in object, so callers must cast it to a specific
        /// interface before use.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// This is the put-by-value accessor for Tag. The value is marshaled as a VARIANT, so any
        /// value that converts to a VARIANT can be stored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Writes to or reads from the given CogArchive. If Options is omitted, cogPersistOptionAll
        /// is passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// Takes no arguments and has no return value. It comes from ICogPersistArchive along with
        /// PostLoad.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// CreatedDuringLoad is passed straight through as a boolean.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// This is the IPersistStream form of GetClassID. It fills the out Guid with the object's
        /// class identifier. The explicit IPersist version below covers calls made through an
        /// IPersist reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID([System.Runtime.InteropServices.Out()] out System.Guid pClassID);
        
        /// <summary>
        /// Declared with a void return, so a success HRESULT reports nothing to the caller, and
        /// only a failing HRESULT surfaces, as an exception.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Reads the object's state from a COM IStream handed in as an interface pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int used as a COM BOOL: any nonzero value asks the object to clear its
        /// dirty state after writing to the stream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.In()] int fClearDirty);
        
        /// <summary>
        /// Reports an upper bound on the bytes Save would write, returned in a _ULARGE_INTEGER out
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax([System.Runtime.InteropServices.Out()] out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit IPersist slot, taken when the object is held as IPersist rather than as
        /// IPersistStream.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.IPersist.GetClassID([System.Runtime.InteropServices.Out()] out System.Guid pClassID);
        
        /// <summary>
        /// This and ResumeAndFireEvent come from ICogChangeEventConfiguration, which is listed
        /// among the class's interfaces.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Takes no arguments. It is declared identically on every class in this namespace block
        /// that implements ICogChangeEventConfiguration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// Integer flag values for which degrees of freedom a label exposes. The type has no Flags
    /// attribute, so ToString prints combined values as numbers.
    /// </summary>
    public enum CogGraphicLabelDOFConstants
    {
        /// <summary>
        /// Zero has no bits set, so it selects no degree of freedom and is also
        /// default(CogGraphicLabelDOFConstants).
        /// </summary>
        cogGraphicLabelDOFNone = 0,
        /// <summary>
        /// int.MinValue has only the sign bit set, so it can be ORed with other bit values without
        /// overlap.
        /// </summary>
        cogGraphicLabelDOFPosition = int.MinValue,
        /// <summary>
        /// -1 has every bit set, so it contains cogGraphicLabelDOFPosition and any other bit value.
        /// For example, (All &amp; Position) == Position.
        /// </summary>
        cogGraphicLabelDOFAll = -1,
    }

    /// <summary>
    /// Integer IDs that name label properties in change events.
    /// </summary>
    public enum CogGraphicLabelStateIDs
    {
        /// <summary>
        /// This value also appears as cogGraphic_SelectedSpaceName in CogGraphicStateIDs, so code
        /// comparing raw integers sees the same ID through either enum.
        /// </summary>
        cogGraphicLabel_SelectedSpaceName = 0x1011009,
        /// <summary>
        /// Equal to cogGraphic_Visible in CogGraphicStateIDs.
        /// </summary>
        cogGraphicLabel_Visible = 0x101100a,
        /// <summary>
        /// Equal to cogGraphic_Color in CogGraphicStateIDs.
        /// </summary>
        cogGraphicLabel_Color = 0x101100b,
        cogGraphicLabel_Interactive = 0x101100f,
        cogGraphicLabel_TipText = 0x1011017,
        cogGraphicLabel_GraphicDOFEnable = 0x101101b,
        /// <summary>
        /// X and Y are consecutive values.
        /// </summary>
        cogGraphicLabel_X = 0x101903e,
        cogGraphicLabel_Y = 0x101903f,
        cogGraphicLabel_Text = 0x101904e,
        cogGraphicLabel_Rotation = 0x101904f,
        cogGraphicLabel_Alignment = 0x1019050,
        /// <summary>
        /// Same value as the DispId on let_Font.
        /// </summary>
        cogGraphicLabel_Font = 0x10190c6,
        cogGraphicLabel_BackgroundColor = 0x10190c7,
        cogGraphicLabel_SelectedBackgroundColor = 0x101916d,
        cogGraphicLabel_DragBackgroundColor = 0x101916e,
        /// <summary>
        /// The four Offset entries are consecutive values.
        /// </summary>
        cogGraphicLabel_Offset = 0x10190ca,
        cogGraphicLabel_OffsetAngle = 0x10190cb,
        cogGraphicLabel_OffsetSpaceName = 0x10190cc,
        cogGraphicLabel_OffsetAngleSpaceName = 0x10190cd,
    }

    /// <summary>
    /// Line style values that AddSimplePen, SetSimplePenAttributes and GetSimplePenAttributes pass
    /// and return.
    /// </summary>
    public enum CogGraphicLineStyleConstants
    {
        /// <summary>
        /// Zero makes solid the default value of this enum.
        /// </summary>
        cogGraphicLineStyleSolid = 0,
        cogGraphicLineStyleDash = 1,
        cogGraphicLineStyleDot = 2,
        cogGraphicLineStyleDashDot = 3,
        /// <summary>
        /// The values run from 0 to 4 without gaps, so any int outside that range has no named
        /// member.
        /// </summary>
        cogGraphicLineStyleDashDotDot = 4,
    }

    /// <summary>
    /// COM creates this class through its CLSID. Apart from its interfaces, it declares one method,
    /// and it has no event source interfaces.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("80E73AB6-AFCC-4865-976F-20D864A417C1")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogGraphicMapInfoClass : ICogGraphicMapInfo, CogGraphicMapInfo
    {
        /// <summary>
        /// ToSpace crosses as a BSTR and must be a string. FromSpace crosses as a VARIANT, so it
        /// accepts any value that converts to a VARIANT. The result is an ICogTransform2D interface
        /// pointer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1011022)]
        public virtual extern Cognex.VisionPro.Interop.ICogTransform2D GetTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ToSpace, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FromSpace);
    }

    /// <summary>
    /// Only ICogChangeEvent is listed as an event source, so this class exposes change events but
    /// not the interactive events of the label class.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("625179A9-A1E8-46B3-ABCE-EE949994E9D7")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogGraphicMultiPenClass : ICogGraphicMultiPen, CogGraphicMultiPen, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogChangeEventConfiguration
    {
        /// <summary>
        /// Indexed getter keyed by an int pen key. It reports whether that key names a simple or an
        /// interactive pen. Its DispId matches cogGraphicMultiPen_PenType.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        [System.Runtime.InteropServices.DispId(0x1045050)]
        public virtual extern Cognex.VisionPro.Interop.CogGraphicMultiPenPenTypeConstants get_PenType([System.Runtime.InteropServices.In()] int Key);
        
        /// <summary>
        /// Takes a color, an int line width and a line style, and returns an int key. That key is
        /// what the Get/Set simple pen methods, RemovePen, get_PenType and AddInteractivePen
        /// expect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x104502b)]
        public virtual extern int AddSimplePen([System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogColorConstants Color, [System.Runtime.InteropServices.In()] int LineWidth, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle);
        
        /// <summary>
        /// Builds an interactive pen from three simple pen keys, one each for normal, selected and
        /// dragged, and returns a new int key. So the simple pens must be added first to have keys
        /// to pass.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x104502c)]
        public virtual extern int AddInteractivePen([System.Runtime.InteropServices.In()] int SimplePenKeyWhenNormal, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenSelected, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenDragged);
        
        /// <summary>
        /// Takes any pen key, simple or interactive.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x104502d)]
        public virtual extern void RemovePen([System.Runtime.InteropServices.In()] int Key);
        
        /// <summary>
        /// The out parameters carry the Optional attribute, but C# callers still have to supply
        /// variables for all three.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x104502e)]
        public virtual extern void GetSimplePenAttributes([System.Runtime.InteropServices.In()] int SimplePenKey, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] out Cognex.VisionPro.Interop.CogColorConstants Color, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] out int LineWidth, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] out Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle);
        
        /// <summary>
        /// Takes the same three attributes that AddSimplePen accepts, applied to an existing simple
        /// pen key.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x104502f)]
        public virtual extern void SetSimplePenAttributes([System.Runtime.InteropServices.In()] int SimplePenKey, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogColorConstants Color, [System.Runtime.InteropServices.In()] int LineWidth, [System.Runtime.InteropServices.In()] Cognex.VisionPro.Interop.CogGraphicLineStyleConstants LineStyle);
        
        /// <summary>
        /// Returns the three simple pen keys an interactive pen refers to, in the same order as
        /// AddInteractivePen takes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1045030)]
        public virtual extern void GetInteractivePenAttributes([System.Runtime.InteropServices.In()] int InteractivePenKey, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] out int SimplePenKeyWhenNormal, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] out int SimplePenKeyWhenSelected, [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.Optional()] out int SimplePenKeyWhenDragged);
        
        /// <summary>
        /// Replaces the three simple pen keys behind an existing interactive pen key, in the order
        /// normal, selected, dragged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispId(0x1045031)]
        public virtual extern void SetInteractivePenAttributes([System.Runtime.InteropServices.In()] int InteractivePenKey, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenNormal, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenSelected, [System.Runtime.InteropServices.In()] int SimplePenKeyWhenDragged);
        
        /// <summary>
        /// Like the other classes here, it implements ICogChangeEventConfiguration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Its signature matches the other ResumeAndFireEvent declarations in this namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// The result type of get_PenType.
    /// </summary>
    public enum CogGraphicMultiPenPenTypeConstants
    {
        /// <summary>
        /// Zero makes simple the default value, so an uninitialized variable of this type reads as
        /// a simple pen.
        /// </summary>
        cogGraphicMultiPenPenTypeSimple = 0,
        cogGraphicMultiPenPenTypeInteractive = 1,
    }

    /// <summary>
    /// State IDs for multi-pen change events.
    /// </summary>
    public enum CogGraphicMultiPenStateIDs
    {
        cogGraphicMultiPen_PenCount = 0x104502a,
        cogGraphicMultiPen_PenKey = 0x104504f,
        /// <summary>
        /// Same value as the DispId on get_PenType.
        /// </summary>
        cogGraphicMultiPen_PenType = 0x1045050,
    }

    /// <summary>
    /// Created through its CLSID, with ICogChangeEvent as its only event source.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("83D70E2A-CC15-41E8-8AC8-51FB0F6EE6FF")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogGraphicParentChildClass : ICogGraphicParentChild, CogGraphicParentChild, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogChangeEventConfiguration
    {
        /// <summary>
        /// Same signature as the label's GetParentFromChildTransform, but here it carries a DispId.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.DispId(0x1011050)]
        public virtual extern Cognex.VisionPro.Interop.ICogTransform2D GetParentFromChildTransform([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Declared the same way as on the label and multi-pen classes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Paired by declaration with SuspendEventDelivery above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// State IDs for the parent and children relations of a graphic.
    /// </summary>
    public enum CogGraphicParentChildStateIDs
    {
        /// <summary>
        /// Parent and Children are consecutive values.
        /// </summary>
        cogGraphicParentChild_Parent = 0x1011019,
        cogGraphicParentChild_Children = 0x101101a,
    }

    /// <summary>
    /// State IDs shared by graphics in general. The first three are repeated with equal values in
    /// CogGraphicLabelStateIDs.
    /// </summary>
    public enum CogGraphicStateIDs
    {
        cogGraphic_SelectedSpaceName = 0x1011009,
        cogGraphic_Visible = 0x101100a,
        cogGraphic_Color = 0x101100b,
        cogGraphic_LineStyle = 0x101100c,
        cogGraphic_LineWidthInScreenPixels = 0x101100d,
        /// <summary>
        /// Listed last but numerically the smallest entry, since member order does not affect enum
        /// values.
        /// </summary>
        cogGraphic_GraphicRectangle = 0x1011005,
    }

    /// <summary>
    /// COM creates this class through its CLSID, with ICogChangeEvent as its only event source.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.Guid("EF2DC8EA-868E-4BEB-A65A-94B0A1C5FECF")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    public class CogIOLineClass : ICogIOLine, CogIOLine, Cognex.VisionPro.Interop.ICogChangeEvent_Event, Cognex.VisionPro.Interop.ICogChangeEventConfiguration
    {
        /// <summary>
        /// The class body declares only this and ResumeAndFireEvent, both from
        /// ICogChangeEventConfiguration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Declared identically to the other ResumeAndFireEvent members in this namespace.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }

    /// <summary>
    /// Encoding values for 16-bit images. Numbering starts at 1, so
    /// default(CogImage16EncodingConstants), which is 0, matches no named member.
    /// </summary>
    public enum CogImage16EncodingConstants
    {
        cogImage16EncodingGrey10 = 1,
        cogImage16EncodingGrey12 = 2,
        cogImage16EncodingGrey14 = 3,
        cogImage16EncodingGrey16 = 4,
        /// <summary>
        /// Grey8 has the highest value even though it names the smallest bit depth, so comparing
        /// these values numerically does not order them by depth.
        /// </summary>
        cogImage16EncodingGrey8 = 5,
    }
}
