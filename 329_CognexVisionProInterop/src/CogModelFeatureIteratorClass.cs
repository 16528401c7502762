namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Runtime-callable wrapper for a COM coclass. The CLR creates the native object from this
    /// Guid, and every extern member is dispatched into it, so nothing here runs managed code. The
    /// event source string is a null-separated list ending in a double null, so it must keep its
    /// trailing "\0\0".
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("1537CB6E-3FF1-4895-9C12-DD7678551753")]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogModelFeatureIteratorClass : ICogModelFeatureIterator, CogModelFeatureIterator, ICogChangeEvent_Event, ICogModelFeature, ICogObject, ICogChangeEventConfiguration {
        
        /// <summary>
        /// The DispId is this member's automation identity. Changing it sends late-bound calls to a
        /// different native member even though the managed signature still compiles.
        /// </summary>
        [DispId(17043463)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double GetEffectiveWeight();
        
        /// <summary>
        /// The return value is an enum only on the managed side. The native value arrives as an
        /// integer and is not range-checked, so handle values outside the declared constants.
        /// </summary>
        [DispId(17043464)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern CogShapeModelPolarityConstants GetEffectivePolarity();
        
        /// <summary>
        /// Move the iterator to the specified position. Does not recursively navigate the children within this object.
        /// </summary>
        [DispId(17051651)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void MoveToPosition([In()] int Position);
        
        /// <summary>
        /// Move the iterator to the next object in this collection. Does not recursively navigate the children within this object.
        /// </summary>
        [DispId(17051652)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void MoveToNext();
        
        /// <summary>
        /// Move the iterator to the previous object in this collection. Does not recursively navigate the children within this object.
        /// </summary>
        [DispId(17051653)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void MoveToPrevious();
        
        /// <summary>
        /// Create a copy of this iterator.
        /// </summary>
        [DispId(17051654)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogModelFeatureIterator Copy([In()] int IndexOffset = 0);
        
        /// <summary>
        /// This explicit ICogModelFeature implementation has no DispId of its own. Calls made
        /// through that interface reach the same native object as the public GetEffectiveWeight
        /// above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern double Cognex.VisionPro.Interop.ICogModelFeature.GetEffectiveWeight();
        
        /// <summary>
        /// This is the explicit interface twin of GetEffectivePolarity. Keep its signature
        /// identical to the ICogModelFeature declaration, or the class no longer satisfies the
        /// interface.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern CogShapeModelPolarityConstants Cognex.VisionPro.Interop.ICogModelFeature.GetEffectivePolarity();
        
        /// <summary>
        /// Gets the Windows NetBIOS computer name of this object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Creates a copy of this ICogObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// Creates an arbitrary object that is appropriate for this ICogObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAsAttribute(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject(
                    [In()]
                    [MarshalAsAttribute(UnmanagedType.BStr)] string ProgIDOrClassID);
        
        /// <summary>
        /// Set a variant value as user defined information for the object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [SpecialName]
        public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Suspends the Event Propagation and Delivery for this particular ICogObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        /// <summary>
        /// Resumes the Event Propagation and Delivery for this particular ICogObject.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
    }
}
