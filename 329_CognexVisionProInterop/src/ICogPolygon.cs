/*
 * Declares the managed view of a dual COM polygon interface. Through it, .NET code can edit a
 * vertex list by index or as a whole array, read and write per-vertex Y values and adornment
 * colors, copy or linearly map the shape, and query centers, arc and area moments, the nearest
 * vertex and a convex hull. No member has a C# body: each call is routed by the runtime's interop
 * layer to the COM object. Results that are shapes come back as new interface pointers wrapped for
 * .NET.
 */
namespace Cognex.VisionPro.Interop
{
    
    /// <summary>
    /// FDual and FDispatchable let the object be called through its vtable or late-bound through
    /// IDispatch by DispId. FNonExtensible tells IDispatch callers that no members appear at run
    /// time. ComImport with this Guid makes a cast to this interface a QueryInterface for that IID,
    /// so the Guid must match the type library exactly. SuppressUnmanagedCodeSecurity skips the
    /// unmanaged-code permission stack walk on each call.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.GuidAttribute("33E29E47-72C6-4311-9AD1-C91D266AF3EB")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    public interface ICogPolygon
    {
        /// <summary>
        /// With no InterfaceType attribute the interface is treated as dual, so vtable slots follow
        /// declaration order after the IDispatch methods. Inserting, removing or reordering members
        /// shifts every later slot, and calls then land on the wrong native method. The defaults
        /// here (weight 1, undefined polarity, CopyShape true) are baked into each caller at
        /// compile time.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035317)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        ICogShapeModel MakeShapeModel([System.Runtime.InteropServices.In()] double Weight = 1, [System.Runtime.InteropServices.In()] 
                                       CogShapeModelPolarityConstants Polarity = CogShapeModelPolarityConstants.cogShapeModelPolarityUndefined, [System.Runtime.InteropServices.In()] bool CopyShape = true);
        
        /// <summary>
        /// get_VertexY and set_VertexY are the get and put halves of one indexed COM property,
        /// which is why they share a DispId and carry SpecialName. C# cannot declare named indexed
        /// properties, so they surface as methods taking Index. Both halves must keep the same
        /// DispId for late-bound callers.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035272)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double get_VertexY([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035272)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_VertexY([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] 
                          double pVal);
        
        /// <summary>
        /// This is the same get/put pattern as VertexY, for a per-vertex enum value that crosses
        /// the COM boundary as its underlying integer. The accessor pair again shares one DispId.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035274)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogPolygonVertexColorConstants get_VertexAdornmentColor([System.Runtime.InteropServices.In()] int Index);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035274)]
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void set_VertexAdornmentColor([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] 
                                       CogPolygonVertexColorConstants pVal);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035281)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void VertexReserve([System.Runtime.InteropServices.In()] int MinNumVertices);

        /// <summary>
        /// When Index is omitted, the compiler passes -1 at the call site, and the COM object
        /// decides what that position means.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035282)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AddVertex([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y, [System.Runtime.InteropServices.In()] int Index = -1);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035283)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void RemoveVertex([System.Runtime.InteropServices.In()] int Index);
        
        /// <summary>
        /// Optional on the out parameters mirrors optional arguments in the type library.
        /// Late-bound callers may leave them out, but C# callers must still supply a variable for
        /// both X and Y.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035284)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetVertex([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.Optional()] out double X, [System.Runtime.InteropServices.Optional()] out double Y);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035285)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetVertex([System.Runtime.InteropServices.In()] int Index, [System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// Arrays in COM interop marshal as SAFEARRAYs by default. GetVertices therefore returns a
        /// rectangular double[,] whose bounds come from the native side.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035286)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double[,] GetVertices();
        
        /// <summary>
        /// The one-dimensional array is passed by reference, so the native side receives a
        /// SAFEARRAY pointer it may replace, and the caller's variable can refer to a different
        /// array after the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035287)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SetVertices([System.Runtime.InteropServices.In()] 
                          ref double[] CoordinatesXY);
        
        /// <summary>
        /// The result is marshaled as an interface pointer and wrapped as a CogPolygon. When
        /// CopyFlags is omitted, cogCopyShapeAll is compiled into the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035288)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogPolygon Copy([System.Runtime.InteropServices.In()] 
                         CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        /// <summary>
        /// Transform is passed to the native side as a COM interface pointer. The mapped shape
        /// comes back as a separate CogPolygon wrapper, and CopyFlags defaults as in Copy.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035289)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogPolygon MapLinear([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] CogTransform2DLinear Transform, [System.Runtime.InteropServices.In()] 
                              CogCopyShapeConstants CopyFlags = CogCopyShapeConstants.cogCopyShapeAll);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035290)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        int NearestVertex([System.Runtime.InteropServices.In()] double X, [System.Runtime.InteropServices.In()] double Y);
        
        /// <summary>
        /// This call and the other center and moment queries return every value through out
        /// parameters rather than a return value. Each parameter carries Optional for late-bound
        /// callers, but C# callers must pass every variable.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035291)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void MeanVertex([System.Runtime.InteropServices.Optional()] out double X, [System.Runtime.InteropServices.Optional()] out double Y);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035292)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ArcCenter([System.Runtime.InteropServices.Optional()] out double X, [System.Runtime.InteropServices.Optional()] out double Y);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035293)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ArcMoments1([System.Runtime.InteropServices.Optional()] out double Sum, [System.Runtime.InteropServices.Optional()] out double SumX, [System.Runtime.InteropServices.Optional()] out double SumY);
        
        /// <summary>
        /// This call extends the three sums of ArcMoments1 with three second-order sums. It returns
        /// six doubles in one call, in the declared order, which the vtable signature fixes.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035294)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void ArcMoments2([System.Runtime.InteropServices.Optional()] out double Sum, [System.Runtime.InteropServices.Optional()] out double SumX, [System.Runtime.InteropServices.Optional()] out double SumY, [System.Runtime.InteropServices.Optional()] out double SumXX, [System.Runtime.InteropServices.Optional()] out double SumYY, [System.Runtime.InteropServices.Optional()] out double SumXY);
        
        /// <summary>
        /// The convex hull comes back as a CogPolygon interface wrapper, not as a vertex array.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035295)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        CogPolygon ConvexHull();
        
        [System.Runtime.InteropServices.DispIdAttribute(17035296)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AreaCenter([System.Runtime.InteropServices.Optional()] out double X, [System.Runtime.InteropServices.Optional()] out double Y);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035297)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AreaMoments1([System.Runtime.InteropServices.Optional()] out double Sum, [System.Runtime.InteropServices.Optional()] out double SumX, [System.Runtime.InteropServices.Optional()] out double SumY);
        
        [System.Runtime.InteropServices.DispIdAttribute(17035298)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void AreaMoments2([System.Runtime.InteropServices.Optional()] out double Sum, [System.Runtime.InteropServices.Optional()] out double SumX, [System.Runtime.InteropServices.Optional()] out double SumY, [System.Runtime.InteropServices.Optional()] out double SumXX, [System.Runtime.InteropServices.Optional()] out double SumYY, [System.Runtime.InteropServices.Optional()] out double SumXY);
        
        /// <summary>
        /// HighlightRequest and HighlightRelinquish take no arguments and return nothing. They sit
        /// last, so removing them shifts no other member's vtable slot.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17035326)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightRequest();
        
        [System.Runtime.InteropServices.DispIdAttribute(17035327)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void HighlightRelinquish();
    }
}
