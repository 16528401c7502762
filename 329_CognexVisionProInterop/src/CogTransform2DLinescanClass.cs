/*
 * Declares a runtime-callable wrapper for a second COM coclass, with its own Guid, whose extern
 * members all forward to the unmanaged object. It implements the same ICogTransform2D, object,
 * persistence and event interfaces as the linear wrapper, but its own members are fewer: MapPoint,
 * Copy, Invert and a hidden byte-array pair. LinearTransform and BestFitLinearTransform still
 * return CogTransform2DLinear objects.
 */
namespace Cognex.VisionPro.Interop {
    using System.Runtime.InteropServices;
    using System.Security;
    
    
    /// <summary>
    /// Attributes match the linear wrapper apart from the Guid, so construction with new and event
    /// binding work the same way.
    /// </summary>
    [ComImport()]
    [System.Security.SuppressUnmanagedCodeSecurity()]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("E33A9F89-ECDF-4FEC-B78F-D6C62E6CFF74")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogTransform2DLinescanClass : ICogTransform2DLinescan, CogTransform2DLinescan, ICogChangeEvent_Event, ICogTransform2D, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Shares DispId 16838720 with the linear MapPoint, while the other linescan-specific
        /// members use ids from 17031212 upward.
        /// </summary>
        [DispId(16838720)]
        public virtual extern void MapPoint([In()] double X, [In()] double Y, [Optional()] out double MappedX, [Optional()] out double MappedY);
        
        /// <summary>
        /// Copy and Invert return the linescan type; with no linescan-typed Compose, composing goes
        /// through ComposeBase and yields an ICogTransform2D.
        /// </summary>
        [DispId(17031212)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinescan Copy();
        
        [DispId(17031213)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinescan Invert();
        
        /// <summary>
        /// SetBinary takes the array by reference and GetBinary hands one back through an out
        /// parameter; both are hidden from type library browsers.
        /// </summary>
        [DispId(17031216)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void SetBinary([In()] ref byte[] BinaryArchive);
        
        [DispId(17031215)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        public virtual extern void GetBinary(out byte[] BinaryArchive);
        
        /// <summary>
        /// Calls through an ICogTransform2D reference reach this explicit version rather than the
        /// public MapPoint above.
        /// </summary>
        extern void ICogTransform2D.MapPoint([In()] double X, [In()] double Y, [Optional()] out double MappedX, [Optional()] out double MappedY);
        
        /// <summary>
        /// Marshaled as a SAFEARRAY by reference, so the callee may replace InputXY.
        /// </summary>
        public virtual extern double[] MapPoints([In()] ref double[] InputXY);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern CogTransform2DLinear LinearTransform([In()] double X, [In()] double Y);
        
        /// <summary>
        /// Returns a linear type even from this linescan object, and C# must still pass RMSError as
        /// an out variable.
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
        /// The result arrives as a raw IUnknown that the caller must cast.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.CompilerServices.SpecialName()]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Omitting Options passes cogPersistOptionAll.
        /// </summary>
        public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, [In()] CogPersistOptionConstants Options=CogPersistOptionConstants.cogPersistOptionAll);
        
        public virtual extern void PreLoad();
        
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        public virtual extern void IsDirty();
        
        public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
        
        public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, [In()] int fClearDirty);
        
        public virtual extern void GetSizeMax([Out()] out _ULARGE_INTEGER pcbSize);
        
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// These forward directly to the COM object, and no suspension state is held on the managed
        /// side.
        /// </summary>
        public virtual extern void SuspendEventDelivery();
        
        public virtual extern void ResumeAndFireEvent();
    }
}
