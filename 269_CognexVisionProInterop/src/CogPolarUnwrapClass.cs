/*
 * Declares two COM-imported classes and the enums that go with them. CogPolarUnwrapClass
 * implements the object, persistence, change-event and ICogPolarUnwrapParams interfaces.
 * CogPolarUnwrapParamsClass implements only the params and change-event interfaces, so both
 * classes have the point-mapping and event-suspension members, but only the first has Execute,
 * cloning, tagging and persistence. Every member is extern InternalCall, so each call goes
 * straight to the COM object and the managed classes hold no state. The enums give
 * record-selection bit values, a two-value sampling mode and state IDs numbered in the same block
 * as Execute's DispId.
 */
#pragma warning disable 1591

namespace Cognex.VisionPro.Interop {
    
    
    /// <summary>
    /// This is the same COM-import setup as the sharpness tool class, except that the
    /// null-terminated event list names ICogChangeEvent, which backs the ICogChangeEvent_Event
    /// events. Constructing the class asks COM to create the class with this Guid.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47" +
        ".0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4798DF5E-7B44-42C4-841B-8BCD4206A27E")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(2)))]
    public class CogPolarUnwrapClass : ICogPolarUnwrap, CogPolarUnwrap, ICogChangeEvent_Event, ICogPolarUnwrapParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Maps a point from output coordinates back to input coordinates. The image and annular
        /// region go in as interface pointers and the output X and Y as doubles, and the answer
        /// comes back only through the two out parameters. Unlike the reverse mapping, it takes no
        /// Revolution argument.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17010723)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInputPointFromOutputPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion, [System.Runtime.InteropServices.InAttribute()] double OutputPointX, [System.Runtime.InteropServices.InAttribute()] double OutputPointY, out double InputPointX, out double InputPointY);
        
        /// <summary>
        /// Maps an input point to output coordinates. Revolution is optional, and C# copies the
        /// default into each call site, so a call through the class type that leaves it out sends
        /// 0.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17010724)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOutputPointFromInputPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion, [System.Runtime.InteropServices.InAttribute()] double InputPointX, [System.Runtime.InteropServices.InAttribute()] double InputPointY, out double OutputPointX, out double OutputPointY, [System.Runtime.InteropServices.InAttribute()] int Revolution = 0);
        
        /// <summary>
        /// Execute returns the result as an ICogImage interface from the COM object. Its DispId
        /// 17010695 sits in the same 170106xx block as the state IDs at the end, while the
        /// point-mapping DispIds are higher at 17010723 and 17010724.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17010695)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogImage Execute([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion);
        
        /// <summary>
        /// These explicit ICogPolarUnwrapParams members answer calls made through an interface
        /// reference and forward to the same COM object as the public pair above.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogPolarUnwrapParams.GetInputPointFromOutputPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion, [System.Runtime.InteropServices.InAttribute()] double OutputPointX, [System.Runtime.InteropServices.InAttribute()] double OutputPointY, out double InputPointX, out double InputPointY);
        
        /// <summary>
        /// An explicit implementation cannot be called through the class, so the Revolution default
        /// written here never reaches a caller. A call through ICogPolarUnwrapParams uses the
        /// default in that interface's own declaration.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void Cognex.VisionPro.Interop.ICogPolarUnwrapParams.GetOutputPointFromInputPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion, [System.Runtime.InteropServices.InAttribute()] double InputPointX, [System.Runtime.InteropServices.InAttribute()] double InputPointY, out double OutputPointX, out double OutputPointY, [System.Runtime.InteropServices.InAttribute()] int Revolution = 0);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Clone yields ICogObject; casting it to ICogPolarUnwrap queries the COM copy for that
        /// interface and throws InvalidCastException if the interface is missing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern Cognex.VisionPro.Interop.ICogObject Clone();
        
        /// <summary>
        /// Accepts a ProgID or a class ID in one BSTR and returns bare IUnknown as object, which
        /// the caller must cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string ProgIDOrClassID);
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag stores by value and set_Tag by reference, matching COM propput and propputref,
        /// and both pass the value as a VARIANT.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object pVal);
        
        /// <summary>
        /// Options defaults to cogPersistOptionAll, persisting every part of the object when omitted.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Persist([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.CogArchive Archive, [System.Runtime.InteropServices.InAttribute()] Cognex.VisionPro.Interop.CogPersistOptionConstants Options = Cognex.VisionPro.Interop.CogPersistOptionConstants.cogPersistOptionAll);
        
        /// <summary>
        /// PreLoad and PostLoad carry no managed logic; the CreatedDuringLoad flag goes unchanged
        /// to the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([System.Runtime.InteropServices.InAttribute()] bool CreatedDuringLoad);
        
        /// <summary>
        /// The getter and setter expose the changed flag for direct reading and writing.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([System.Runtime.InteropServices.InAttribute()] bool pVal);
        
        /// <summary>
        /// Returns the CLSID through the out Guid for class-typed and IPersistStream calls; the
        /// explicit IPersist version below serves IPersist references.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Load and Save move state through a COM IStream, and Save clears the dirty state when
        /// fClearDirty is nonzero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Load([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void Save([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IStream pstm, [System.Runtime.InteropServices.InAttribute()] int fClearDirty);
        
        /// <summary>
        /// Reports the largest byte count Save may write, through the out _ULARGE_INTEGER.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        /// <summary>
        /// Members appear here in a different order from the sharpness tool class. That has no
        /// effect on dispatch, because calls reach the COM object through the interfaces the class
        /// implements.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// The suspended state is returned as an int, not a bool.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Current-record values are single bits, 1 for the input image and 2 for the region, so they
    /// combine with bitwise OR: InputImage | Region is 3. All is -1, which has every bit of a
    /// 32-bit int set and so includes both.
    /// </summary>
    public enum CogPolarUnwrapCurrentRecordConstants {
        
        cogPolarUnwrapCurrentRecordNone = 0,
        
        cogPolarUnwrapCurrentRecordInputImage = 1,
        
        cogPolarUnwrapCurrentRecordRegion = 2,
        
        cogPolarUnwrapCurrentRecordAll = -1,
    }

    /// <summary>
    /// Only one last-run item is defined, OutputImage at 1; None at 0 selects nothing and All at -1
    /// covers it.
    /// </summary>
    public enum CogPolarUnwrapLastRunRecordConstants {
        
        cogPolarUnwrapLastRunRecordNone = 0,
        
        cogPolarUnwrapLastRunRecordOutputImage = 1,
        
        cogPolarUnwrapLastRunRecordAll = -1,
    }

    /// <summary>
    /// Diagnostic values use bits 1, 4 and 8 and skip 2. For example, ByReference | Region is 9 and
    /// DeepCopy | Region is 12.
    /// </summary>
    public enum CogPolarUnwrapLastRunRecordDiagConstants {
        
        cogPolarUnwrapLastRunRecordDiagNone = 0,
        
        cogPolarUnwrapLastRunRecordDiagInputImageByReference = 1,
        
        cogPolarUnwrapLastRunRecordDiagInputImageDeepCopy = 4,
        
        cogPolarUnwrapLastRunRecordDiagRegion = 8,
        
        cogPolarUnwrapLastRunRecordDiagAll = -1,
    }
    
    /// <summary>
    /// This is a separate COM class whose Guid differs from CogPolarUnwrapClass's in one hex digit,
    /// so creating it yields a distinct COM object. It implements only the params and change-event
    /// interfaces, so it has no Execute, Clone, Tag or persistence members.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Security.SuppressUnmanagedCodeSecurityAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4798DF5C-7B44-42C4-841B-8BCD4206A27E")]
    [System.Runtime.InteropServices.ComSourceInterfacesAttribute("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47" +
        ".0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
    public class CogPolarUnwrapParamsClass : ICogPolarUnwrapParams, CogPolarUnwrapParams, ICogChangeEvent_Event, ICogChangeEventConfiguration {

        /// <summary>
        /// Uses the same DispIds as the matching members of CogPolarUnwrapClass, so late-bound
        /// callers address both classes with the same IDs.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17010723)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetInputPointFromOutputPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion, [System.Runtime.InteropServices.InAttribute()] double OutputPointX, [System.Runtime.InteropServices.InAttribute()] double OutputPointY, out double InputPointX, out double InputPointY);
        
        /// <summary>
        /// This Revolution default of 0 is compiled into calls made through this class type.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17010724)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void GetOutputPointFromInputPoint([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogImage InputImage, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Cognex.VisionPro.Interop.ICogRegion AnnularRegion, [System.Runtime.InteropServices.InAttribute()] double InputPointX, [System.Runtime.InteropServices.InAttribute()] double InputPointY, out double OutputPointX, out double OutputPointY, [System.Runtime.InteropServices.InAttribute()] int Revolution = 0);
        
        /// <summary>
        /// The three event-delivery members hold no managed state and forward directly to this
        /// params object's COM side.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        [System.Runtime.CompilerServices.SpecialNameAttribute()]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
    }
    
    /// <summary>
    /// Sampling mode has two values, 0 for bilinear interpolation and 1 for nearest neighbor, so a
    /// default-initialized field of this type holds bilinear interpolation.
    /// </summary>
    public enum CogPolarUnwrapSamplingModeConstants {
        
        cogPolarUnwrapSamplingModeBilinearInterpolation = 0,
        
        cogPolarUnwrapSamplingModeNearestNeighbor = 1,
    }
    
    /// <summary>
    /// These IDs run without gaps from 17010689 to 17010691, one each for ScalingX, ScalingY and
    /// SamplingMode, just below Execute's DispId 17010695.
    /// </summary>
    public enum CogPolarUnwrapStateIDs {
        
        cogPolarUnwrap_ScalingX = 17010689,
        
        cogPolarUnwrap_ScalingY = 17010690,
        
        cogPolarUnwrap_SamplingMode = 17010691,
    }
}
