/*
 * Declares COM interop bindings for three single-image operators (adding or subtracting a
 * constant, 3x3 convolution and NxM convolution), together with the enums that configure them.
 * None of the wrapper classes holds managed code or fields. Every method is extern with
 * InternalCall, so the runtime forwards each call to the native COM object whose CLSID is given in
 * the class's Guid attribute. Images pass through Execute, which takes an input image plus an
 * optional region mode and region and returns an ICogImage produced on the native side. Cloning,
 * the Tag variant, archive and stream persistence, and change-event control work the same way on
 * all three classes.
 */
namespace Cognex.VisionPro.Interop
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Runtime.CompilerServices;
    using Cognex.VisionPro.Interop;
    
    // -------------------------------------
    // COM Interop Support Information:
    // -------------------------------------
    // 
    // Component:        Cognex.VisionPro.Interop.ImageProcessing
    // Version:          47.0.0.0
    // 
    // Wrapper Classes:
    //   CogIPOneImageAddSubtractConstantClass
    //   CogIPOneImageConvolve3x3Class
    //   CogIPOneImageConvolveNxMClass
    //
    // COM Interface Classes:
    //   ICogIPOneImageAddSubtractConstant
    //   ICogIPOneImageConvolve3x3
    //   ICogIPOneImageConvolveNxM
    
    // -------------------------------------
    // Enum:  CogIPOneImageAddSubtractConstantImageFormatConstants
    // -------------------------------------
    public enum CogIPOneImageAddSubtractConstantImageFormatConstants {
        /// <summary>
        /// Zero is default for any enum, so a field or variable of this type that was never
        /// assigned selects keeping the input image's format.
        /// </summary>
        cogIPOneImageAddSubtractConstantImageFormatSameAsInputImage = 0,
        cogIPOneImageAddSubtractConstantImageFormat8Grey = 1,
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageAddSubtractConstantOverflowModeConstants
    // -------------------------------------
    public enum CogIPOneImageAddSubtractConstantOverflowModeConstants {
        /// <summary>
        /// Bounded is 0, so an uninitialized value of this type selects it, and Wrap has to be
        /// chosen explicitly.
        /// </summary>
        cogIPOneImageAddSubtractConstantOverflowModeBounded = 0,
        cogIPOneImageAddSubtractConstantOverflowModeWrap = 1,
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageAddSubtractConstantStateIDs
    // -------------------------------------
    public enum CogIPOneImageAddSubtractConstantStateIDs {
        /// <summary>
        /// Enabled, OperatorName and ControlProgID carry the same numbers here as in
        /// CogIPOneImageConvolveNxMStateIDs (16863581, 16863582, 16863634). An ID compared against
        /// a member of one enum therefore also equals the matching member of the other, once both
        /// are cast to int.
        /// </summary>
        cogIPOneImageAddSubtractConstant_Enabled = 16863581,
        cogIPOneImageAddSubtractConstant_OperatorName = 16863582,
        cogIPOneImageAddSubtractConstant_ControlProgID = 16863634,
        cogIPOneImageAddSubtractConstant_ConstantValue = 16863585,
        cogIPOneImageAddSubtractConstant_OverflowMode = 16863586,
        cogIPOneImageAddSubtractConstant_OutputImageFormat = 16863663,
    }
    
    // -------------------------------------
    // CoClass:          CogIPOneImageAddSubtractConstantClass
    // Interface:        ICogIPOneImageAddSubtractConstant
    // Guid:             0420d8da-866b-493a-9973-8b2537db2574
    // Def. Source Intf:  ICogChangeEvent
    // Def. Event I/F:    ICogChangeEvent_Event
    // -------------------------------------
    [ComImport()]
    [Guid("0420d8da-866b-493a-9973-8b2537db2574")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core," +
        " Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
    [SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageAddSubtractConstantClass : ICogIPOneImageAddSubtractConstant, CogIPOneImageAddSubtractConstant, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Execute is dispatched with DispId 16863518, the same ID used for Execute on the other
        /// two classes in this file, so late-bound callers invoke it identically on each operator.
        /// When RegionMode is omitted it defaults to
        /// cogRegionModePixelAlignedBoundingBoxAdjustMask. Region is optional with no declared
        /// default, so C# passes null for it when it is left out.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(16863518)]
        public virtual extern ICogImage Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [In(), Optional(), DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In(), Optional()] ICogRegion Region);
        
        /// <summary>
        /// Explicit implementation with the same signature: a call made through an
        /// ICogIPOneImageOperator reference binds here and not to the public virtual method, and
        /// both are forwarded to the native object.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [In(), Optional(), DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In(), Optional()] ICogRegion Region);
        
        /// <summary>
        /// The result arrives as a COM BSTR and is marshaled into a managed string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone is typed only as ICogObject, so callers cast it back to the operator interface
        /// to reach its settings.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        /// <summary>
        /// The identifier is sent as a BSTR, and the result comes back as a raw IUnknown boxed in
        /// object, so callers cast it to the interface they need.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        /// <summary>
        /// Tag is marshaled as a VARIANT (UnmanagedType.Struct), so its managed value must be a
        /// type the marshaler can convert to and from a VARIANT.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// let_Tag and set_Tag are COM's property-put and property-put-by-reference pair: the first
        /// assigns by value, the second assigns an object reference. Both take the same VARIANT
        /// argument.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// With the default of cogPersistOptionAll, the whole object state is written unless the caller
        /// passes narrower options.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        /// <summary>
        /// IPersistStream derives from IPersist, so this public GetClassID and the explicit
        /// IPersist.GetClassID below both report the coclass CLSID through the out parameter.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Restores the object's state from a COM IStream, which is the counterpart of Save.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        /// <summary>
        /// fClearDirty is an int, not a bool, following the IPersistStream signature: a nonzero
        /// value asks the object to clear its dirty state after writing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// Reports, as a 64-bit unsigned _ULARGE_INTEGER, the most bytes Save may write, so a
        /// stream preallocated to that size can hold the saved state.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit IPersist entry for the same CLSID query as the public GetClassID.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        #region  ICogChangeEventConfiguration 
        /// <summary>
        /// Change events come from the native object. Subscribers attach through
        /// ICogChangeEvent_Event, the source interface named in ComSourceInterfaces, and these
        /// three methods control delivery to them.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Returned as an int rather than a bool, so callers test it numerically.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
        #endregion
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageBoundaryModeConstants
    // -------------------------------------
    public enum CogIPOneImageBoundaryModeConstants {
        /// <summary>
        /// Numbering starts at 1, so the enum default of 0 matches no named member, and a mode has
        /// to be set explicitly.
        /// </summary>
        cogIPOneImageBoundaryModeClipped = 1,
        cogIPOneImageBoundaryModeReflected = 2,
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageConvolve3x3ImageFormatConstants
    // -------------------------------------
    public enum CogIPOneImageConvolve3x3ImageFormatConstants {
        /// <summary>
        /// Uses the same numbering as the add/subtract image-format enum, but the two are distinct
        /// enum types, so passing one where the other is expected needs an explicit cast.
        /// </summary>
        cogIPOneImageConvolve3x3ImageFormatSameAsInputImage = 0,
        cogIPOneImageConvolve3x3ImageFormat8Grey = 1,
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageConvolve3x3PositionConstants
    // -------------------------------------
    public enum CogIPOneImageConvolve3x3PositionConstants {
        /// <summary>
        /// Positions are numbered row-major over the 3x3 grid as row*3 + column, with row and
        /// column each 0 to 2. NorthWest is (0,0) = 0, Center is (1,1) = 1*3+1 = 4, and SouthEast
        /// is (2,2) = 2*3+2 = 8.
        /// </summary>
        cogIPOneImageConvolve3x3PositionNorthWest = 0,
        cogIPOneImageConvolve3x3PositionNorth = 1,
        cogIPOneImageConvolve3x3PositionNorthEast = 2,
        cogIPOneImageConvolve3x3PositionWest = 3,
        cogIPOneImageConvolve3x3PositionCenter = 4,
        cogIPOneImageConvolve3x3PositionEast = 5,
        cogIPOneImageConvolve3x3PositionSouthWest = 6,
        cogIPOneImageConvolve3x3PositionSouth = 7,
        cogIPOneImageConvolve3x3PositionSouthEast = 8,
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageConvolve3x3StateIDs
    // -------------------------------------
    public enum CogIPOneImageConvolve3x3StateIDs {
        /// <summary>
        /// Unlike the other two StateIDs enums in this file, this one has no Enabled, OperatorName
        /// or ControlProgID member.
        /// </summary>
        cogIPOneImageConvolve3x3_KernelValue = 16864001,
        cogIPOneImageConvolve3x3_Kernel = 16864008,
        cogIPOneImageConvolve3x3_KernelOrigin = 16864002,
        cogIPOneImageConvolve3x3_OutputImageFormat = 16864003,
    }
    
    // -------------------------------------
    // CoClass:          CogIPOneImageConvolve3x3Class
    // Interface:        ICogIPOneImageConvolve3x3
    // Guid:             49792a38-5f40-41e3-9438-148eb0753b54
    // Def. Source Intf:  ICogChangeEvent
    // Def. Event I/F:    ICogChangeEvent_Event
    // -------------------------------------
    [ComImport()]
    [Guid("49792a38-5f40-41e3-9438-148eb0753b54")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core," +
        " Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
    [SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageConvolve3x3Class : ICogIPOneImageConvolve3x3, CogIPOneImageConvolve3x3, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Kernel values, kernel origin and output format are not parameters of Execute. It reads
        /// only the image, region mode and region, so those settings must be on the native object
        /// before the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(16863518)]
        public virtual extern ICogImage Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [In(), Optional(), DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In(), Optional()] ICogRegion Region);
        
        /// <summary>
        /// Calls through an ICogIPOneImageOperator reference bind here rather than to the public
        /// Execute above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [In(), Optional(), DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In(), Optional()] ICogRegion Region);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// Returns a new ICogObject from the native side; cast it back to ICogIPOneImageConvolve3x3
        /// to work with its kernel.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        /// <summary>
        /// The by-value half of the Tag put pair; set_Tag below is the by-reference half.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// cogPersistOptionAll is the default, so the kernel and all other state are saved unless
        /// narrower options are given.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Stream-based restore, separate from the archive-based Persist path above.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        /// <summary>
        /// The size bound is 64-bit unsigned, so it should be read through _ULARGE_INTEGER and not
        /// narrowed to int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        #region  ICogChangeEventConfiguration 
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// An int result, as on the other operators, compared numerically.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
        #endregion
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageConvolveNxMStateIDs
    // -------------------------------------
    public enum CogIPOneImageConvolveNxMStateIDs {
        cogIPOneImageConvolveNxM_Enabled = 16863581,
        cogIPOneImageConvolveNxM_OperatorName = 16863582,
        cogIPOneImageConvolveNxM_ControlProgID = 16863634,
        /// <summary>
        /// Width and height have separate IDs, so a change to one dimension is identified apart
        /// from the other.
        /// </summary>
        cogIPOneImageConvolveNxM_KernelWidth = 16863243,
        cogIPOneImageConvolveNxM_KernelHeight = 16863244,
        cogIPOneImageConvolveNxM_BoundaryMode = 16863245,
        /// <summary>
        /// This state ID (16863246) differs from the DispId of the GetKernelValue method below
        /// (16863248), so state IDs and dispatch IDs are separate numbering schemes and cannot be
        /// used in place of each other.
        /// </summary>
        cogIPOneImageConvolveNxM_GetKernelValue = 16863246,
    }
    
    // -------------------------------------
    // CoClass:          CogIPOneImageConvolveNxMClass
    // Interface:        ICogIPOneImageConvolveNxM
    // Guid:             badbeb0e-e182-47ba-a2ee-dd737e8181e0
    // Def. Source Intf:  ICogChangeEvent
    // Def. Event I/F:    ICogChangeEvent_Event
    // -------------------------------------
    [ComImport()]
    [Guid("badbeb0e-e182-47ba-a2ee-dd737e8181e0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core," +
        " Version=47.0.0.0, Culture=neutral, PublicKeyToken=ef0f902af9dee505")]
    [SuppressUnmanagedCodeSecurity()]
    public class CogIPOneImageConvolveNxMClass : ICogIPOneImageConvolveNxM, CogIPOneImageConvolveNxM, ICogChangeEvent_Event, ICogIPOneImageOperator, ICogIPOneImageOperatorParams, ICogObject, ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration {
        
        /// <summary>
        /// Same Execute DispId as the other two operators. The NxM kernel set through
        /// SetKernelValue is not a parameter and has to be configured before the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(16863518)]
        public virtual extern ICogImage Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [In(), Optional(), DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In(), Optional()] ICogRegion Region);
        
        /// <summary>
        /// The column index comes before the row index. On a kernel 5 wide and 3 high, (4, 2) is
        /// the bottom-right element, while (2, 4) names a fifth row that the kernel does not have.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(16863248)]
        public virtual extern double GetKernelValue([In()] int Col, [In()] int Row);
        
        /// <summary>
        /// Same argument order as GetKernelValue, with the new value last, so a value written at
        /// (Col, Row) is read back with GetKernelValue(Col, Row).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [DispId(16863249)]
        public virtual extern void SetKernelValue([In()] int Col, [In()] int Row, [In()] double NewValue);
        
        /// <summary>
        /// Interface-bound Execute, reached only through an ICogIPOneImageOperator reference.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        extern ICogImage ICogIPOneImageOperator.Execute([MarshalAs(UnmanagedType.Interface), In()] ICogImage InputImage, [In(), Optional(), DefaultParameterValue(CogRegionModeConstants.cogRegionModePixelAlignedBoundingBoxAdjustMask)] CogRegionModeConstants RegionMode, [MarshalAs(UnmanagedType.Interface), In(), Optional()] ICogRegion Region);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetLocalComputerName();
        
        /// <summary>
        /// The clone is typed as ICogObject, so a cast to ICogIPOneImageConvolveNxM is needed
        /// before reading or setting its kernel values.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public virtual extern ICogObject Clone();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object CreateObject([MarshalAs(UnmanagedType.BStr), In()] string ProgIDOrClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Tag();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void let_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_Tag([MarshalAs(UnmanagedType.Struct), In()] object pVal);
        
        /// <summary>
        /// The compiler inserts the cogPersistOptionAll default at each call site that omits
        /// Options, so the default used is the one in the signature each caller was compiled
        /// against.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Persist([MarshalAs(UnmanagedType.Interface), In()] CogArchive Archive, [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PreLoad();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern bool get_HasChanged();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void set_HasChanged([In()] bool pVal);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetClassID(out System.Guid pClassID);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void IsDirty();
        
        /// <summary>
        /// Reads state from an IStream. Because the kernel is held by the native object, it is part
        /// of whatever this stream restores.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Load([MarshalAs(UnmanagedType.Interface), In()] IStream pstm);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void Save([MarshalAs(UnmanagedType.Interface), In()] IStream pstm, [In()] int fClearDirty);
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
        
        /// <summary>
        /// Explicit IPersist entry, reporting the same CLSID as the public GetClassID.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        extern void IPersist.GetClassID(out System.Guid pClassID);
        
        #region  ICogChangeEventConfiguration 
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void SuspendEventDelivery();
        
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern void ResumeAndFireEvent();
        
        /// <summary>
        /// Reported as an int and not as a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        public virtual extern int get_EventDeliverySuspended();
        #endregion
    }
    
    // -------------------------------------
    // Enum:  CogIPOneImageCurrentRecordConstants
    // -------------------------------------
    public enum CogIPOneImageCurrentRecordConstants {
        /// <summary>
        /// None is 0, the enum default, so an unassigned value of this type selects no record.
        /// </summary>
        cogIPOneImageCurrentRecordNone = 0,
        cogIPOneImageCurrentRecordInputImage = 1,
        cogIPOneImageCurrentRecordRegion = 2,
        /// <summary>
        /// -1 has every bit set, so when combined with a bitwise AND, All &amp; InputImage equals
        /// InputImage (1) and All &amp; Region equals Region (2), even though the enum is not
        /// marked [Flags].
        /// </summary>
        cogIPOneImageCurrentRecordAll = -1,
    }
}
