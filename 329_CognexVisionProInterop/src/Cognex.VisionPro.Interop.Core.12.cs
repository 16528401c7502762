/*
 * Declares a creatable COM polygon class in which every member is an extern internal call that the
 * runtime forwards to the native object, so no vertex, geometry, persistence or drawing logic runs
 * in managed code. Creating it with new makes the runtime create the native object from the class
 * GUID. A failing HRESULT from any call comes back as a managed exception. Vertices are addressed
 * by an int index throughout. Several interface methods appear twice, once public and once as an
 * explicit implementation, so which slot runs depends on the reference type the caller holds.
 */
namespace Cognex.VisionPro.Interop
{
    /// <summary>
    /// ComImport plus the GUID ties this class to a native COM class, and FCanCreate marks it
    /// creatable. ClassInterfaceType.None means no class interface is generated, so only the listed
    /// interfaces are exposed. The source-interface string names three event interfaces, matching
    /// the three _Event interfaces in the base list; the null separators and closing double null
    /// are part of that string's format. SuppressUnmanagedCodeSecurity drops the unmanaged-code
    /// permission stack walk on each call wherever code access security applies.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("01087E61-F9D5-41D9-8598-45404DB0C344")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0Cognex.VisionPro.Interop.ICogPolygon" +
        "Events\0Cognex.VisionPro.Interop.ICogGraphicInteractiveEvents\0\0")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public class CogPolygonClass : ICogPolygon, CogPolygon, ICogChangeEvent_Event, ICogInternalTags, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration, ICogShape, ICogRegion, ICogGraphic, ICogGraphicInteractive, ICogGraphicParentChild, ICogPolygonEvents_Event, ICogGraphicInteractiveEvents_Event
    {
        
        /// <summary>
        /// Returns an interface pointer wrapped for managed use. The three defaults, Weight 1,
        /// Polarity undefined and CopyShape true, are compiled into each caller, so
        /// MakeShapeModel() sends exactly those values. Changing a default here only affects
        /// callers once they are rebuilt.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035317)]
        public virtual extern ICogShapeModel MakeShapeModel([global::System.Runtime.InteropServices.InAttribute()] double Weight = 1, [global::System.Runtime.InteropServices.InAttribute()] CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [global::System.Runtime.InteropServices.InAttribute()] bool CopyShape = true);
        
        /// <summary>
        /// SpecialName and the DispId it shares with set_VertexY make this the get half of one
        /// indexed dispatch property; Index picks the vertex whose Y is read.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035272)]
        public virtual extern double get_VertexY([global::System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Put half of the same indexed property: both halves share DispId 17035272, and the
        /// dispatch call kind, get or put, decides which one runs.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035272)]
        public virtual extern void set_VertexY([global::System.Runtime.InteropServices.InAttribute()] int Index, [global::System.Runtime.InteropServices.InAttribute()] double pVal);
        
        /// <summary>
        /// Same get/put pairing as VertexY, here under DispId 17035274, but the per-vertex value is
        /// a CogPolygonVertexColorConstants enum rather than a double.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035274)]
        public virtual extern CogPolygonVertexColorConstants get_VertexAdornmentColor([global::System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// Put half of the colour property; the enum crosses the boundary as its underlying
        /// integer.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035274)]
        public virtual extern void set_VertexAdornmentColor([global::System.Runtime.InteropServices.InAttribute()] int Index, [global::System.Runtime.InteropServices.InAttribute()] CogPolygonVertexColorConstants pVal);
        
        /// <summary>
        /// Takes only a minimum count and returns nothing, so a refused request can only show up as
        /// the exception raised from a failing HRESULT.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035281)]
        public virtual extern void VertexReserve([global::System.Runtime.InteropServices.InAttribute()] int MinNumVertices);
        
        /// <summary>
        /// Omitting Index sends -1, so AddVertex(3, 4) and AddVertex(3, 4, -1) reach the native
        /// object identically; any other Index is passed through unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035282)]
        public virtual extern void AddVertex([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y, [global::System.Runtime.InteropServices.InAttribute()] int Index = -1);
        
        /// <summary>
        /// Takes the same int index type that NearestVertex returns, so
        /// RemoveVertex(NearestVertex(x, y)) removes whichever vertex the native side reports for
        /// (x, y).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035283)]
        public virtual extern void RemoveVertex([global::System.Runtime.InteropServices.InAttribute()] int Index);
        
        /// <summary>
        /// OptionalAttribute on out parameters only matters to late-bound callers and languages
        /// that honour it. C# callers must still pass both out variables, for example GetVertex(i,
        /// out var x, out var y).
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035284)]
        public virtual extern void GetVertex([global::System.Runtime.InteropServices.InAttribute()] int Index, [global::System.Runtime.InteropServices.OptionalAttribute()] out double X, [global::System.Runtime.InteropServices.OptionalAttribute()] out double Y);
        
        /// <summary>
        /// Writes X and Y of one vertex in a single call, so it replaces two separate
        /// per-coordinate property calls when both change.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035285)]
        public virtual extern void SetVertex([global::System.Runtime.InteropServices.InAttribute()] int Index, [global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// The rank-2 result is marshalled from a SAFEARRAY into a managed double[,]. Read it with
        /// [i, j] and with GetLength(0) and GetLength(1), because the native side decides which
        /// dimension holds the vertex index.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035286)]
        public virtual extern double[,] GetVertices();
        
        /// <summary>
        /// Takes a rank-1 array by reference, unlike the rank-2 array GetVertices returns. Because
        /// of this, the result of GetVertices must be flattened into a double[] before it can be
        /// passed back here.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035287)]
        public virtual extern void SetVertices([global::System.Runtime.InteropServices.InAttribute()] ref double[] CoordinatesXY);
        
        /// <summary>
        /// Returns the CogPolygon interface, so no cast is needed as with Clone; omitting CopyFlags
        /// sends cogCopyShapeAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035288)]
        public virtual extern CogPolygon Copy([global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Narrower than Map: it accepts only a CogTransform2DLinear and returns CogPolygon. Map
        /// accepts any ICogTransform2D, but returns an ICogShape that must be cast to reach polygon
        /// members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035289)]
        public virtual extern CogPolygon MapLinear([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Returns an int, the same index type that GetVertex, SetVertex and RemoveVertex take, so
        /// its result can feed those calls directly.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035290)]
        public virtual extern int NearestVertex([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// MeanVertex, ArcCenter and AreaCenter share one calling shape: no return value and two
        /// out doubles for X and Y, each a separate native call with its own DispId.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035291)]
        public virtual extern void MeanVertex([global::System.Runtime.InteropServices.OptionalAttribute()] out double X, [global::System.Runtime.InteropServices.OptionalAttribute()] out double Y);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035292)]
        public virtual extern void ArcCenter([global::System.Runtime.InteropServices.OptionalAttribute()] out double X, [global::System.Runtime.InteropServices.OptionalAttribute()] out double Y);
        
        /// <summary>
        /// Returns three sums. ArcMoments2 returns the same three first and then adds SumXX, SumYY
        /// and SumXY, so a caller that needs both orders can make the single ArcMoments2 call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035293)]
        public virtual extern void ArcMoments1([global::System.Runtime.InteropServices.OptionalAttribute()] out double Sum, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumX, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumY);
        
        /// <summary>
        /// Six out values in a fixed order; C# callers must pass all six even when only the
        /// second-order sums are wanted.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035294)]
        public virtual extern void ArcMoments2([global::System.Runtime.InteropServices.OptionalAttribute()] out double Sum, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumX, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumY, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumXX, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumYY, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumXY);
        
        /// <summary>
        /// Takes no input and returns CogPolygon, so the result can go straight into polygon calls
        /// such as AreaMoments1 without a cast.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035295)]
        public virtual extern CogPolygon ConvexHull();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035296)]
        public virtual extern void AreaCenter([global::System.Runtime.InteropServices.OptionalAttribute()] out double X, [global::System.Runtime.InteropServices.OptionalAttribute()] out double Y);
        
        /// <summary>
        /// Area counterparts of the arc moment calls, with the same layout: three out sums here,
        /// and AreaMoments2 repeats Sum, SumX and SumY before its three second-order sums.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035297)]
        public virtual extern void AreaMoments1([global::System.Runtime.InteropServices.OptionalAttribute()] out double Sum, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumX, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumY);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035298)]
        public virtual extern void AreaMoments2([global::System.Runtime.InteropServices.OptionalAttribute()] out double Sum, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumX, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumY, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumXX, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumYY, [global::System.Runtime.InteropServices.OptionalAttribute()] out double SumXY);
        
        /// <summary>
        /// HighlightRequest and HighlightRelinquish take no arguments and return nothing; nothing
        /// in this class counts or pairs the two calls.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035326)]
        public virtual extern void HighlightRequest();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(17035327)]
        public virtual extern void HighlightRelinquish();
        
        /// <summary>
        /// First member without a DispId; every member after it lacks one too. The native string
        /// arrives as a BSTR, which the marshaler turns into a managed string and then frees.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Declared to return ICogObject, so a caller that needs polygon members must cast, whereas
        /// Copy already returns CogPolygon.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The name goes out as a BSTR, and a null string goes out as a null BSTR. The result comes
        /// back as a raw IUnknown wrapped in a managed object, so callers must cast it to a
        /// specific interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// The let_ prefix marks the by-value put accessor. UnmanagedType.Struct on an object sends
        /// the value as a VARIANT, so a string, a number or a COM object can be passed.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        public virtual extern void let_Tag([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options sends cogPersistOptionAll. In() here is the same attribute as
        /// InAttribute elsewhere in the class.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogArchive Archive, [global::System.Runtime.InteropServices.In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        /// <summary>
        /// Takes a single bool; nothing in this class ties the call to PreLoad or orders the two.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([global::System.Runtime.InteropServices.In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// Public slot for the class ID, used by calls made through the class. Calls made through
        /// an IPersist reference go instead to the explicit IPersist.GetClassID further down.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Takes a COM IStream interface pointer; Save writes to the same kind of stream.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        /// <summary>
        /// fClearDirty is a 32-bit int, the Win32 BOOL of IPersistStream::Save, so pass 1 or 0
        /// rather than a C# bool.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [global::System.Runtime.InteropServices.In()] int fClearDirty);
        
        /// <summary>
        /// The size comes back in an _ULARGE_INTEGER, the 64-bit unsigned struct of the COM
        /// persistence interfaces, rather than as a plain long.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit IPersist slot, separate from the public GetClassID. It is not virtual, so a
        /// derived class that overrides GetClassID does not change what IPersist callers reach.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.IPersist.GetClassID(out System.Guid pClassID);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Public slot for calls through the class. Calls through an ICogRegion reference use the
        /// explicit ICogRegion.DistanceToPoint further down instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern double DistanceToPoint([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// Unlike MapLinear, accepts any ICogTransform2D and returns the general ICogShape;
        /// omitting CopyFlags sends cogCopyShapeAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogShape Map([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// XScale and YScale both default to 1, so FitToImage(image) and FitToImage(image, 1, 1)
        /// send the same call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToImage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [global::System.Runtime.InteropServices.InAttribute()] double XScale = 1, [global::System.Runtime.InteropServices.InAttribute()] double YScale = 1);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void FitToBoundingBox([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        /// <summary>
        /// Returns a CogRectangle interface; omitting CopyFlags sends cogCopyShapeAll.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern CogRectangle EnclosingRectangle([global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Explicit ICogRegion implementation, reached only by callers holding an ICogRegion
        /// reference. Being non-virtual, it is unaffected by overrides of the public
        /// DistanceToPoint.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern double global::Cognex.VisionPro.Interop.ICogRegion.DistanceToPoint([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogShape global::Cognex.VisionPro.Interop.ICogRegion.Map([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// The defaults written here have no effect, because an explicit implementation is never
        /// called by its own name. Callers through ICogRegion get the defaults declared on that
        /// interface.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.ICogRegion.FitToImage([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogImage Image, [global::System.Runtime.InteropServices.InAttribute()] double XScale = 1, [global::System.Runtime.InteropServices.InAttribute()] double YScale = 1);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void global::Cognex.VisionPro.Interop.ICogRegion.FitToBoundingBox([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRectangle BoundingRectangle);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogRegion.EnclosingRectangle([global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// FHidden keeps it out of type-library browsers, but it stays callable. CreateRLE() sends
        /// 255 for inside and 0 for outside, the largest and smallest byte values.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern CogRLEBuffer CreateRLE([global::System.Runtime.InteropServices.InAttribute()] byte InsidePelValue = 255, [global::System.Runtime.InteropServices.InAttribute()] byte OutsidePelValue = 0);
        
        /// <summary>
        /// Public, hidden slot. Calls through an ICogGraphicInteractive reference reach the
        /// explicit GraphicRectangle further down instead.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern CogRectangle GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern ICogGraphic MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        /// <summary>
        /// Takes a CogRenderContext interface pointer and is hidden from browsers like the other
        /// graphic members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyFlags has no default here, unlike Copy and Map, so every caller must pass a
        /// CogCopyShapeConstants value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogGraphic CopyBase([global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// This and the next three members are explicit ICogGraphicInteractive implementations of
        /// GraphicRectangle, MapGraphic, Draw and CopyBase. Each is non-virtual and reached only
        /// through an ICogGraphicInteractive reference.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern global::Cognex.VisionPro.Interop.CogRectangle global::Cognex.VisionPro.Interop.ICogGraphicInteractive.GraphicRectangle([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.MapGraphic([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D Transform, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        extern void global::Cognex.VisionPro.Interop.ICogGraphicInteractive.Draw([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogRenderContext RenderContext);
        
        /// <summary>
        /// CopyFlags is required here as well, so callers through the interface must also supply a
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        extern global::Cognex.VisionPro.Interop.ICogGraphic global::Cognex.VisionPro.Interop.ICogGraphicInteractive.CopyBase([global::System.Runtime.InteropServices.InAttribute()] CogCopyShapeConstants CopyFlags);
        
        /// <summary>
        /// Takes a location as XLoc and YLoc, where DistanceToPoint takes X and Y; they are
        /// separate native calls, and only this one is hidden from browsers.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern double DistanceFrom([global::System.Runtime.InteropServices.InAttribute()] double XLoc, [global::System.Runtime.InteropServices.InAttribute()] double YLoc);
        
        /// <summary>
        /// The CogGraphicCollection passed as Animation crosses as an interface pointer rather than
        /// a copy. DragStop takes the same arguments, with End in place of Now and without the
        /// collection.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragAnimate([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double NowX, [global::System.Runtime.InteropServices.InAttribute()] double NowY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicCollection Animation);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void DragStop([global::System.Runtime.InteropServices.InAttribute()] double StartX, [global::System.Runtime.InteropServices.InAttribute()] double StartY, [global::System.Runtime.InteropServices.InAttribute()] double EndX, [global::System.Runtime.InteropServices.InAttribute()] double EndY, [global::System.Runtime.InteropServices.InAttribute()] bool PrimaryGraphic, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void ShowHandles([global::System.Runtime.InteropServices.InAttribute()] bool On);
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void SetHandleTarget([global::System.Runtime.InteropServices.InAttribute()] double X, [global::System.Runtime.InteropServices.InAttribute()] double Y);
        
        /// <summary>
        /// Mixes coordinate types: ShapeX and ShapeY are doubles while ScreenX and ScreenY are
        /// ints. A double screen position therefore needs an explicit cast, and (int) truncates, so
        /// 12.7 becomes 12.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void AdviseHighlighter([global::System.Runtime.InteropServices.InAttribute()] double ShapeX, [global::System.Runtime.InteropServices.InAttribute()] double ShapeY, [global::System.Runtime.InteropServices.InAttribute()] int ScreenX, [global::System.Runtime.InteropServices.InAttribute()] int ScreenY, [global::System.Runtime.InteropServices.In()] [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ICogTransform2D ScreenFromShape);
        
        /// <summary>
        /// Takes no arguments; nothing in this class links it to an earlier AdviseHighlighter call.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        public virtual extern void UnadviseHighlighter();
        
        /// <summary>
        /// Returns the general ICogTransform2D for the given CogGraphicMapInfo, so a caller must
        /// cast it before passing it to MapLinear, which accepts only CogTransform2DLinear.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern ICogTransform2D GetParentFromChildTransform([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] CogGraphicMapInfo MapInfo);
    }
}
