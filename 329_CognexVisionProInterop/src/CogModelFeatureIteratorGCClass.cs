namespace Cognex.VisionPro.Interop {
    using Cognex.VisionPro.Interop;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// This is the same member layout as CogModelFeatureIteratorClass, but it binds to a different
    /// coclass Guid and is hidden from type library browsers. The DispIds match the visible class,
    /// so late-bound code behaves the same against either wrapper.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(ClassInterfaceType.None)]
    [System.Runtime.InteropServices.GuidAttribute("3376A2A6-3BB5-4CE2-B1B3-C6C3745CAA20")]
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent\0\0")]
    public class CogModelFeatureIteratorGCClass : ICogModelFeatureIterator, CogModelFeatureIteratorGC, ICogChangeEvent_Event, ICogModelFeature, ICogObject, ICogChangeEventConfiguration {
        
        /// <summary>
        /// The DispId must stay equal to the one on
        /// CogModelFeatureIteratorClass.GetEffectiveWeight. Both wrappers expose the same
        /// ICogModelFeatureIterator dispatch table.
        /// </summary>
        [DispId(17043463)]
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern double GetEffectiveWeight();
        
        /// <summary>
        /// The polarity comes back as a raw integer cast to the enum. Values that no constant names
        /// can still appear.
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
        /// This explicit ICogModelFeature member forwards to the native object just like the public
        /// overload. Keeping both lets callers typed either as the class or as the interface
        /// compile.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern double Cognex.VisionPro.Interop.ICogModelFeature.GetEffectiveWeight();
        
        /// <summary>
        /// This is the explicit interface twin of GetEffectivePolarity. Its signature must match
        /// ICogModelFeature exactly.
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
