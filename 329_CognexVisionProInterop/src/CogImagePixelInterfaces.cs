#pragma warning disable 1591

namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// Internal interop interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("82D81A3F-822C-4E40-9083-87226F114970")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogImage24PlanarColor_Disp : global::Cognex.VisionPro.Interop.ICogImage24PlanarColor
    {
        
        // Methods:
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Allocate([global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height);
        
        // Properties:
        [global::System.Runtime.InteropServices.DispId(0x01007005)]
        new bool Allocated { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        /// <summary>
        /// The DispId is the number an IDispatch caller uses to reach this getter; the grey
        /// dispatch interface below uses the same value for Width, so late-bound code finds it
        /// under one number on both image types.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007006)]
        new int Width { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        /// <summary>
        /// Only a getter is declared, so managed code cannot change Height through this property;
        /// Allocate is the member here that takes a new Width and Height.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007007)]
        new int Height { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        /// <summary>
        /// CopyBase returns the general ICogImage, while Copy further down returns the colour type.
        /// FHidden only hides it in the type library, so it remains callable. Because the default
        /// CopyMode is a C# optional value, a call written as CopyBase() compiles to
        /// CopyBase(cogImageCopyModeCopyPixels) at the call site, and editing the default here does
        /// not change callers already compiled.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogImage CopyBase([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageCopyModeConstants @CopyMode = global::Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// SelectedSpaceName has both a getter and a setter and travels as a BSTR; a null managed
        /// string marshals as a null BSTR, not as a string of length zero.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007009)]
        string SelectedSpaceName {
            // The marshaler copies the returned BSTR into a managed string and frees the native
            // copy, so the caller never handles the BSTR itself.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // In() marks the value as flowing only to the server; nothing is copied back into the
            // caller's string after the call.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }
        /// <summary>
        /// CoordinateSpaceTree is passed in both directions as an interface pointer, so the getter
        /// hands back a wrapper around the server's object and the setter passes the COM pointer
        /// held by the caller's wrapper.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x0100700a)]
        global::Cognex.VisionPro.Interop.CogCoordinateSpaceTree CoordinateSpaceTree {
            // A null pointer from the server arrives as a null reference, so callers should test
            // the result before using it.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // Assigning null sends a null interface pointer; the shown code puts no managed check
            // in front of it.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// Both names are plain BSTRs taken by position, To first and From second, so the marshaler
        /// cannot catch a call that swaps them.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogTransform2D GetTransform([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @ToSpaceName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @FromSpaceName);
        /// <summary>
        /// PixelFromRootTransform is read and written as an ICogTransform2D interface pointer, with
        /// the same DispId as on the grey dispatch interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x0100700b)]
        global::Cognex.VisionPro.Interop.ICogTransform2D PixelFromRootTransform {
            // Returns a wrapper for whatever transform object the server holds, or null for a null
            // pointer.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The setter passes the caller's transform as an interface pointer; In() means no
            // pointer is written back.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// The enum crosses the boundary as its underlying integer, so a value cast from an int
        /// that the enum does not name is still sent unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007031)]
        new global::Cognex.VisionPro.Interop.CogImageColorSpaceConstants ColorSpace {
            // new hides the base declaration so that this interface gets its own slot for the
            // getter in its declared order.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter takes the enum by value; In() keeps it one-way.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set; }
        /// <summary>
        /// Each call returns three bytes, one per plane, each in the range 0 to 255. Every call is
        /// a separate cross-boundary call, so reading all of a 640 by 480 image this way takes 640
        /// × 480 = 307,200 calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetPixel([global::System.Runtime.InteropServices.In()] int @X, [global::System.Runtime.InteropServices.In()] int @Y, out byte @ValPlane0, out byte @ValPlane1, out byte @ValPlane2);
        /// <summary>
        /// The three values are bytes, so an int must be cast first; in an unchecked context
        /// (byte)300 becomes 300 − 256 = 44, and in a checked context the cast throws
        /// OverflowException.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetPixel([global::System.Runtime.InteropServices.In()] int @X, [global::System.Runtime.InteropServices.In()] int @Y, [global::System.Runtime.InteropServices.In()] byte @ValuePlane0, [global::System.Runtime.InteropServices.In()] byte @ValuePlane1, [global::System.Runtime.InteropServices.In()] byte @ValuePlane2);
        /// <summary>
        /// Copy returns the colour coclass type rather than ICogImage. As with CopyBase, omitting
        /// CopyMode compiles in cogImageCopyModeCopyPixels at the caller.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.CogImage24PlanarColor Copy([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageCopyModeConstants @CopyMode = global::Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// The three roots are positional and each is marshaled as an interface pointer; the
        /// signature does not tie Root0, Root1 and Root2 to any particular CogImagePlaneConstants
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRoots([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogImage8Root @Root0, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogImage8Root @Root1, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogImage8Root @Root2);
        /// <summary>
        /// All three are out parameters, so the caller's variables are overwritten with new
        /// wrappers, or with null where the server returns a null pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetRoots([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8Root @Root0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8Root @Root1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8Root @Root2);
        /// <summary>
        /// The plane comes back typed as ICogImage8Grey, so it can be used through the grey
        /// interface declared below without a further cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage8Grey GetPlane([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImagePlaneConstants @WhichPlane);
        /// <summary>
        /// DataMode and the four region integers go in by value and three pixel-memory objects come
        /// out, one per plane. The grey interfaces use the same parameter list with a single
        /// returned object.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Get24PlanarColorPixelMemory([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageDataModeConstants @DataMode, [global::System.Runtime.InteropServices.In()] int @X, [global::System.Runtime.InteropServices.In()] int @Y, [global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8PixelMemory @PixelMemory0, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8PixelMemory @PixelMemory1, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8PixelMemory @PixelMemory2);
        /// <summary>
        /// The name arrives as a BSTR that is copied into a managed string.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetLocalComputerName();
        /// <summary>
        /// Clone is typed as the general ICogObject, so using it as an image needs a cast. On a
        /// runtime callable wrapper that cast becomes a QueryInterface and throws
        /// InvalidCastException if the object refuses it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// The argument goes through as a BSTR and the result is marshaled as a bare IUnknown, so
        /// the returned object must be cast to the interface the caller needs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        new object CreateObject([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @ProgIDOrClassID);
        /// <summary>
        /// Tag is an object marshaled as a VARIANT: for example, an int travels as VT_I4, a string
        /// as VT_BSTR and null as VT_EMPTY.
        /// </summary>
        object Tag {
            // The getter converts the server's VARIANT back into a boxed managed value, so value
            // types arrive boxed.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // When a COM property has both a by-reference put and a by-value put, the imported set
            // accessor stands for the by-reference one and the by-value one appears as the
            // separate let_Tag method.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set; }
        /// <summary>
        /// SpecialName marks let_Tag as the by-value property-put accessor for Tag rather than an
        /// ordinary method; C# code has to call it by name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object @pVal);
        /// <summary>
        /// bool in a COM interface marshals by default as a VARIANT_BOOL, so the server sees true
        /// as −1 and false as 0.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x0100b011)]
        new bool HasChanged {
            // new gives this getter its own slot in this interface instead of relying on the base
            // declaration.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter sends the flag one-way, as In() marks.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set; }
        /// <summary>
        /// Nothing here pairs this call with ResumeAndFireEvent, so an exception thrown between the
        /// two skips the resume unless the caller places it in a finally block.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();
        /// <summary>
        /// ResumeAndFireEvent is its own COM call with no arguments; the managed side keeps no
        /// count of earlier SuspendEventDelivery calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        /// <summary>
        /// EventDeliverySuspended is an int, not a bool, and read-only, so callers should compare
        /// it with zero rather than expect only 0 or 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01003007)]
        new int EventDeliverySuspended { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
    }

    /// <summary>
    /// Interop interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("8E108299-637E-4A22-BE46-EEAA8730F24C")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | (global::System.Runtime.InteropServices.TypeLibTypeFlags.FDual | global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible))]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogImage8Grey : global::Cognex.VisionPro.Interop.ICogImage
    {
        
        // Methods:
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x01007004)]
        new void Allocate([global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height);
        /// <summary>
        /// ICogImage8Grey is marked FDual, so its members can be reached through the slot table or
        /// through IDispatch; here CopyBase also carries an explicit DispId for the late-bound
        /// path, and FHidden only keeps it out of type-library browsers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x01007008)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogImage CopyBase([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageCopyModeConstants @CopyMode = global::Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// The DispId differs from the one given to Width, Height and the other properties in the
        /// same range, so late-bound callers must use this exact number for GetTransform.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x01007014)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogTransform2D GetTransform([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @ToSpaceName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @FromSpaceName);
        /// <summary>
        /// Copy returns the grey interface itself. As with the other copies, omitting CopyMode
        /// bakes cogImageCopyModeCopyPixels into the call site.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x0100700c)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.ICogImage8Grey Copy([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageCopyModeConstants @CopyMode = global::Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// A grey image takes a single root here, where the colour interface takes three in
        /// SetRoots.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x0100700f)]
        void SetRoot([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogImage8Root @Root);
        /// <summary>
        /// The single out parameter overwrites the caller's variable with a new wrapper, or with
        /// null for a null pointer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(0x01007015)]
        void GetRoot([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8Root @Root);
    }

    /// <summary>
    /// Interop interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("5FE5CD54-81C3-440C-9668-BB8E1A950538")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | global::System.Runtime.InteropServices.TypeLibTypeFlags.FOleAutomation)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogImage8GreyData
    {
        
        // Methods:
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.CogImage8PixelMemory Get8GreyPixelMemory([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageDataModeConstants @DataMode, [global::System.Runtime.InteropServices.In()] int @X, [global::System.Runtime.InteropServices.In()] int @Y, [global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height);
    }

    /// <summary>
    /// Internal interop interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("E0AC12F4-F593-4588-BF74-9CA695945D47")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogImage8GreyData_Disp
    {
        
        // Methods:
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.CogImage8PixelMemory Get8GreyPixelMemory([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageDataModeConstants @DataMode, [global::System.Runtime.InteropServices.In()] int @X, [global::System.Runtime.InteropServices.In()] int @Y, [global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height);
    }

    /// <summary>
    /// Internal interop interface.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.Guid("C0E593CC-79A0-11D2-AD15-006097FE57F1")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogImage8Grey_Disp : global::Cognex.VisionPro.Interop.ICogImage8Grey
    {
        
        // Methods:
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void Allocate([global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height);
        
        // Properties:
        [global::System.Runtime.InteropServices.DispId(0x01007005)]
        new bool Allocated { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        /// <summary>
        /// The grey dispatch interface repeats the DispIds used on the colour dispatch interface
        /// for the shared members, so one late-bound name lookup gives the same number on both.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007006)]
        new int Width { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        /// <summary>
        /// Height is again read-only; a new size only goes in through Allocate.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007007)]
        new int Height { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
        /// <summary>
        /// Hidden in the type library but callable; it returns the general ICogImage, while Copy
        /// below returns the grey type.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFunc(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogImage CopyBase([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageCopyModeConstants @CopyMode = global::Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// The space name is a BSTR in both directions; a null string marshals as a null BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01007009)]
        string SelectedSpaceName {
            // The returned BSTR is copied into a managed string and the native copy is freed by
            // the marshaler.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            // One-way setter: In() means nothing is written back to the caller.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set; }
        /// <summary>
        /// Interface-pointer property shared in shape with the colour dispatch interface, so code
        /// written against one carries over to the other.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x0100700a)]
        global::Cognex.VisionPro.Interop.CogCoordinateSpaceTree CoordinateSpaceTree {
            // A null pointer from the server surfaces as a null reference.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The caller's wrapper supplies the COM pointer that is passed to the server.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// To-name before From-name, both positional BSTRs, exactly as on the colour interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogTransform2D GetTransform([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @ToSpaceName, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @FromSpaceName);
        /// <summary>
        /// Read and written as an ICogTransform2D interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x0100700b)]
        global::Cognex.VisionPro.Interop.ICogTransform2D PixelFromRootTransform {
            // Returns a wrapper for the server's transform object, or null.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
            // The assigned transform goes in by pointer only.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
            set; }
        /// <summary>
        /// IndexerName makes the C# indexer surface as a property named Pixel, which is the name
        /// COM and other languages see. In C#, grey[3, 7] = 255 calls the Pixel setter with X = 3,
        /// Y = 7 and the value 255, and a value above 255 needs an explicit byte cast to compile.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Pixel")]
        [global::System.Runtime.InteropServices.DispId(0x0100700e)]
        byte this[[global::System.Runtime.InteropServices.In()] int X, [global::System.Runtime.InteropServices.In()] int Y] {
            // Each read is one cross-boundary call that returns a single byte from 0 to 255.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The byte value and both coordinates go to the server one-way; the interface declares
            // no managed range check.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set; }
        /// <summary>
        /// Copy keeps the grey type; the default CopyMode is compiled into callers that omit it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogImage8Grey Copy([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageCopyModeConstants @CopyMode = global::Cognex.VisionPro.Interop.CogImageCopyModeConstants.cogImageCopyModeCopyPixels);
        /// <summary>
        /// Takes one root as an interface pointer, in contrast to the three-root colour form.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetRoot([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Cognex.VisionPro.Interop.CogImage8Root @Root);
        /// <summary>
        /// Out parameter: the caller's variable is replaced with the returned wrapper or null.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetRoot([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] out global::Cognex.VisionPro.Interop.CogImage8Root @Root);
        /// <summary>
        /// Same signature as on ICogImage8GreyData, so one call returns one pixel-memory object for
        /// the requested region, where the colour interface returns three.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::Cognex.VisionPro.Interop.CogImage8PixelMemory Get8GreyPixelMemory([global::System.Runtime.InteropServices.In()] global::Cognex.VisionPro.Interop.CogImageDataModeConstants @DataMode, [global::System.Runtime.InteropServices.In()] int @X, [global::System.Runtime.InteropServices.In()] int @Y, [global::System.Runtime.InteropServices.In()] int @Width, [global::System.Runtime.InteropServices.In()] int @Height);
        /// <summary>
        /// Returns the name as a managed string copied from a BSTR.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetLocalComputerName();
        /// <summary>
        /// Typed as ICogObject; a cast to the grey interface becomes a QueryInterface on the
        /// wrapper.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Cognex.VisionPro.Interop.ICogObject Clone();
        /// <summary>
        /// The result is an IUnknown-backed object that the caller must cast to the interface it
        /// needs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        new object CreateObject([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string @ProgIDOrClassID);
        /// <summary>
        /// Tag is marshaled as a VARIANT, as on the colour dispatch interface.
        /// </summary>
        object Tag {
            // Value types come back boxed after conversion from the VARIANT.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            get;
            // The set accessor is the by-reference put; let_Tag below is the by-value put.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
            set; }
        /// <summary>
        /// SpecialName marks this as the property-put accessor for Tag, so C# callers must call
        /// let_Tag by name.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialName()]
        void let_Tag([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object @pVal);
        /// <summary>
        /// Marshaled as a VARIANT_BOOL in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x0100b011)]
        new bool HasChanged {
            // Redeclared with new so that this interface has its own slot for the getter.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // One-way setter for the flag.
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: global::System.Runtime.InteropServices.In()]
            set; }
        /// <summary>
        /// As on the colour interface, an exception between this call and ResumeAndFireEvent skips
        /// the resume unless the caller places it in a finally block.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void SuspendEventDelivery();
        /// <summary>
        /// A separate COM call with no arguments; no managed state pairs it with the suspend call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        new void ResumeAndFireEvent();
        /// <summary>
        /// Read-only int rather than a bool; compare it with zero instead of assuming only 0 or 1.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(0x01003007)]
        new int EventDeliverySuspended { [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        get; }
    }
}
