/*
 * Declares a runtime-callable wrapper for a COM coclass, identified by the Guid on the class,
 * where every extern member forwards to the unmanaged object and none has a managed body. One
 * unmanaged object answers through each listed interface, so a call made via ICogTransform2D,
 * IPersistStream or the class itself reaches the same state. The members fall into linear-specific
 * operations carrying DispIds, the generic ICogTransform2D operations, object and stream
 * persistence, and event control. Change notifications arrive through the ICogChangeEvent source
 * interface bound by ComSourceInterfaces.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// FCanCreate lets the wrapper be built with new, which creates the COM object by its Guid, and
    /// ClassInterface None adds no interface of its own, so late-bound callers see only the listed
    /// ones; SuppressUnmanagedCodeSecurity drops the per-call permission stack walk, and the event
    /// interface name ends in two null characters because ComSourceInterfaces takes a
    /// null-separated list.
    /// </summary>
    [ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("A8255E04-C62A-11D3-AFCC-00A0249F86A0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogTransform2DLinearClass : ICogTransform2DLinear, CogTransform2DLinear, ICogChangeEvent_Event, ICogTransform2D, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// C# callers that omit Tolerance pass 0; MatrixIdentity, Identity and Singular share that
        /// default and each returns the bool reported by the COM object.
        /// </summary>
        [DispId(16838702)]
        public virtual extern bool MatrixIdentity([In()] double Tolerance=0);
        
        [DispId(16838703)]
        public virtual extern bool Identity([In()] double Tolerance=0);
        
        [DispId(16838704)]
        public virtual extern bool Singular([In()] double Tolerance=0);
        
        /// <summary>
        /// DispId 16838720 sits apart from the continuous 16838702 to 16838716 run of the other
        /// linear methods, and the linescan wrapper uses the same id for its MapPoint; Optional on
        /// the out parameters only matters to COM callers, since C# must still pass out variables.
        /// </summary>
        [DispId(16838720)]
        public virtual extern void MapPoint([In()] double X, [In()] double Y, [Optional()] out double MappedX, [Optional()] out double MappedY);
        
        /// <summary>
        /// Results come back as interface pointers wrapped for managed use; Copy, Compose and
        /// Invert yield a CogTransform2DLinear, whereas CopyBase, ComposeBase and InvertBase return
        /// the base ICogTransform2D.
        /// </summary>
        [DispId(16838705)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear Copy();
        
        [DispId(16838706)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear Compose([In()] [MarshalAs(UnmanagedType.Interface)] CogTransform2DLinear RightSide);
        
        [DispId(16838707)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear Invert();
        
        [DispId(16838708)]
        public virtual extern void MapVector([In()] double X, [In()] double Y, [Optional()] out double MappedX, [Optional()] out double MappedY);
        
        [DispId(16838709)]
        public virtual extern double MapAngle([In()] double Angle);
        
        [DispId(16838710)]
        public virtual extern double MapArea([In()] double Area);
        
        /// <summary>
        /// Each Set and Get pair below takes or returns six doubles, the Get forms writing them
        /// through out parameters.
        /// </summary>
        [DispId(16838711)]
        public virtual extern void SetScalingAspectRotationSkewTranslation([In()] double Scaling, [In()] double Aspect, [In()] double Rotation, [In()] double Skew, [In()] double TranslationX, [In()] double TranslationY);
        
        [DispId(16838712)]
        public virtual extern void GetScalingAspectRotationSkewTranslation([Optional()] out double Scaling, [Optional()] out double Aspect, [Optional()] out double Rotation, [Optional()] out double Skew, [Optional()] out double TranslationX, [Optional()] out double TranslationY);
        
        [DispId(16838713)]
        public virtual extern void SetMatrixElementsTranslation([In()] double Elem00, [In()] double Elem01, [In()] double Elem10, [In()] double Elem11, [In()] double TranslationX, [In()] double TranslationY);
        
        [DispId(16838714)]
        public virtual extern void GetMatrixElementsTranslation([Optional()] out double Elem00, [Optional()] out double Elem01, [Optional()] out double Elem10, [Optional()] out double Elem11, [Optional()] out double TranslationX, [Optional()] out double TranslationY);
        
        /// <summary>
        /// FHidden keeps this pair out of type library browsers, but both still dispatch normally
        /// under DispIds 16838715 and 16838716.
        /// </summary>
        [DispId(16838715)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetScalingsRotationsTranslation([In()] double ScalingX, [In()] double ScalingY, [In()] double RotationX, [In()] double RotationY, [In()] double TranslationX, [In()] double TranslationY);
        
        [DispId(16838716)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetScalingsRotationsTranslation([Optional()] out double ScalingX, [Optional()] out double ScalingY, [Optional()] out double RotationX, [Optional()] out double RotationY, [Optional()] out double TranslationX, [Optional()] out double TranslationY);
        
        /// <summary>
        /// Explicit ICogTransform2D implementation: a call through an ICogTransform2D reference
        /// lands here instead of on the public MapPoint, though both forward to the COM object.
        /// </summary>
        extern void ICogTransform2D.MapPoint([In()] double X, [In()] double Y, [Optional()] out double MappedX, [Optional()] out double MappedY);
        
        /// <summary>
        /// The array is passed by reference and marshals as a SAFEARRAY, so the callee may replace
        /// it; the mapped values come back as a separate array.
        /// </summary>
        public virtual extern double[] MapPoints([In()] ref double[] InputXY);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear LinearTransform([In()] double X, [In()] double Y);
        
        /// <summary>
        /// FromPoints is a two-dimensional array passed by reference, and RMSError is an out value
        /// that C# callers must supply even though it is marked optional.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear BestFitLinearTransform([In()] ref double[,] FromPoints, [Optional()] out double RMSError);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D CopyBase();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D ComposeBase([In()] [MarshalAs(UnmanagedType.Interface)] ICogTransform2D RightSide);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogTransform2D InvertBase();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The string marshals as a BSTR and the result as a raw IUnknown, so the caller casts the
        /// returned object to the interface it needs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// SpecialName marks this as a property-let accessor and InternalCall leaves its body to
        /// the runtime; the value marshals as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options passes cogPersistOptionAll.
        /// </summary>
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options=CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        /// <summary>
        /// The explicit IPersist version below handles calls made through an IPersist reference;
        /// this one serves the class and IPersistStream.
        /// </summary>
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        public virtual extern void GetSizeMax([Out()] out _ULARGE_INTEGER pcbSize);
        
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Both calls forward straight to the COM object, and the wrapper holds no record of
        /// whether delivery is suspended.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
    }
}
