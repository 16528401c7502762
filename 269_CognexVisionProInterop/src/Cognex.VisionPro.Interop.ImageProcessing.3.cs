using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Cognex.VisionPro.Interop
{
  
  /// <summary>
  /// Identifier for the Current Record Enable Flag. 
  /// 
  /// </summary>
  /// <remarks>
  /// This is used with the CurrentRecordEnable property of CogTool to select the Current Record or Records that 
  /// are available by the tool.
  /// </remarks> 
  public enum CogCopyRegionCurrentRecordConstants
  {
    
    /// <summary>
    /// The values are powers of two so they can be combined as flags; for example, InputImage |
    /// Region = 1 | 2 = 3 enables both records.
    /// </summary>
    cogCopyRegionCurrentRecordNone = 0,
    
    cogCopyRegionCurrentRecordInputImage = 1,
    
    cogCopyRegionCurrentRecordRegion = 2,
    
    cogCopyRegionCurrentRecordDestinationImage = 4,
    
    /// <summary>
    /// All bits set (-1 in two's complement), so this selects every record flag, including any
    /// added later. It must stay -1 and not be rewritten as the sum 1 | 2 | 4 = 7, because the sum
    /// would not cover later bits.
    /// </summary>
    cogCopyRegionCurrentRecordAll = -1,
  }
  
  
  /// <summary>
  /// LastRunRecord element enable flag.
  /// 
  /// </summary>
  /// <remarks>
  /// This is used in combination with the tool's LastRunRecordEnable property to specify which 
  /// subrecord of the LastRunRecord is desired. 
  /// </remarks>
  public enum CogCopyRegionLastRunRecordConstants
  {
    
    /// <summary>
    /// Default record linked to the LastRun record
    /// 
    /// </summary>
    /// <remarks>
    /// This is used with the LastRunRecordEnable property of CogTool to request or specify  the Last Run Records generated 
    /// by the tool.
    /// </remarks> 
    cogCopyRegionLastRunRecordNone = 0,
    
    cogCopyRegionLastRunRecordOutputImage = 1,
    
    cogCopyRegionLastRunRecordDestinationRegion = 2,
    
    /// <summary>
    /// -1 sets every bit, so OutputImage (1) and DestinationRegion (2) are both included, along
    /// with any later flags.
    /// </summary>
    cogCopyRegionLastRunRecordAll = -1,
  }
  
  
  /// <summary>
  /// LastRunRecord element enable flag.
  /// 
  /// </summary>
  /// <remarks>
  /// This is used in combination with the tool's LastRunRecordEnable property to specify which 
  /// subrecord of the LastRunRecord is desired. 
  /// </remarks>
  public enum CogCopyRegionLastRunRecordDiagConstants
  {
    /// <summary>
    /// None.
    /// 
    /// </summary>
    /// <remarks>
    /// Value indicates no diagnostic records are generated.
    /// </remarks> 
    cogCopyRegionLastRunRecordDiagNone = 0,
    
    /// <summary>
    /// Input image used as it was used (without deep copy).
    /// 
    /// </summary>
    /// <remarks>
    /// The Input image is provided as it was provided (without deep copy).
    /// </remarks> 
    cogCopyRegionLastRunRecordDiagInputImageByReference = 1,
    
    /// <summary>
    /// Input image provided (with deep copy).
    /// 
    /// </summary>
    /// <remarks>
    /// The Input image is provide with a deep copy.
    /// </remarks> 
    cogCopyRegionLastRunRecordDiagInputImageDeepCopy = 4,
    
    /// <summary>
    /// Region input.
    /// 
    /// </summary>
    /// <remarks>
    /// This value indicates the final Region that the tool used to run. 
    /// </remarks>
    cogCopyRegionLastRunRecordDiagRegion = 8,
    
    /// <summary>
    /// The flag values go 1, 4, 8, 16, which skips 2, so each flag still owns a distinct bit. A new
    /// flag must use a free power of two, or it will overlap with an existing one.
    /// </summary>
    cogCopyRegionLastRunRecordDiagAlignmentPoints = 16,
    
    /// <summary>
    /// -1 enables every diagnostic bit, including both InputImageByReference (1) and
    /// InputImageDeepCopy (4) at the same time.
    /// </summary>
    cogCopyRegionLastRunRecordDiagAll = -1,
  }
  
  
  /// <summary>
  /// Image Type enum
  /// 
  /// </summary>
  /// <remarks>
  /// The runtime sets the color space type of the output image based on this enum if the input image is a Color image
  /// 
  /// </remarks>
  public enum CogCopyRegionOutputImageTypeConstants
  {
    
    /// <summary>
    /// These are plain selector values, not flags, so they must not be ORed together. Grey8 is 7
    /// and comes after Grey16, so the numeric order does not follow bit depth.
    /// </summary>
    cogCopyRegionOutputImageTypeGrey = 0,
    
    cogCopyRegionOutputImageTypeRGB = 1,
    
    cogCopyRegionOutputImageTypeHSI = 2,
    
    cogCopyRegionOutputImageTypeGrey10 = 3,
    
    cogCopyRegionOutputImageTypeGrey12 = 4,
    
    cogCopyRegionOutputImageTypeGrey14 = 5,
    
    cogCopyRegionOutputImageTypeGrey16 = 6,
    
    cogCopyRegionOutputImageTypeGrey8 = 7,
  }
  
  
  /// <summary>
  /// COM wrapper for the native copy-region object; every member is extern with InternalCall, so
  /// the runtime routes each call to the native implementation and no managed body exists to
  /// change. Member order and DispIds must match the native interface layout, because reordering or
  /// renumbering them changes which native slot a call reaches.
  /// </summary>
  [ComImport()]
  [Guid("848B5EE9-8C2B-476C-9D02-16093D2D75EA")]
  [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0," +
    " Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [SuppressUnmanagedCodeSecurity()]
  [ClassInterface(ClassInterfaceType.None)]
  public class CogCopyRegionClass : ICogCopyRegion, CogCopyRegion, ICogChangeEvent_Event, ICogCopyRegionParams, ICogObject, 
                                    ICogPersistArchive, IPersistStream, IPersist, ICogChangeEventConfiguration

  {
    
    //
    // ICogCopyRegion
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17006641)]
    public virtual extern void ComputeDestinationRegion([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, 
                                                        [Optional()] [In()] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region, 
                                                        [Optional()] [In()] [MarshalAs(UnmanagedType.Interface)] ICogImage DestinationImage, 
                                                        [Optional()] out bool SourceClipped, 
                                                        [Optional()] out bool DestinationClipped, 
                                                        [Optional()] [MarshalAs(UnmanagedType.Interface)] out ICogRegion DestinationRegion);

    /// <summary>
    /// Takes the same arguments as ComputeDestinationRegion, and the two share the same optional
    /// inputs and the same out flags. Region and DestinationImage are optional, so callers may omit
    /// them and let the native side decide what to copy and where.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(1610809344)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogImage Execute([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, 
                                            [Optional()] [In()] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region, 
                                            [Optional()] [In()] [MarshalAs(UnmanagedType.Interface)] ICogImage DestinationImage, 
                                            [Optional()] out bool SourceClipped, 
                                            [Optional()] out bool DestinationClipped, 
                                            [Optional()] [MarshalAs(UnmanagedType.Interface)] out ICogRegion DestinationRegion);

    //
    // ICogCopyRegionParams
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void ICogCopyRegionParams.ComputeDestinationRegion([In] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, 
                                                              [In] [Optional()] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region, 
                                                              [In] [Optional()] [MarshalAs(UnmanagedType.Interface)] ICogImage DestinationImage, 
                                                              [Optional()] out bool SourceClipped, 
                                                              [Optional()] out bool DestinationClipped, 
                                                              [Optional()] [MarshalAs(UnmanagedType.Interface)] out ICogRegion DestinationRegion);




    //
    // ICogObject
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetLocalComputerName();
    /// <summary>
    /// The return type is ICogObject, so callers must cast the result back to the concrete
    /// interface they need.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogObject Clone();
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
    /// <summary>
    /// Tag is marshalled as a VARIANT (UnmanagedType.Struct), so it can hold any value that COM
    /// automation can carry.
    /// </summary>
    public virtual extern object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()]
        [param: MarshalAs(UnmanagedType.Struct)] set; }
    /// <summary>
    /// let_Tag sets Tag through the COM "let" form, using the same VARIANT marshalling as the Tag
    /// property setter.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);



    //
    // ICogPersistArchive
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, 
                                       [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PreLoad();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
    /// <summary>
    /// This is the persistence dirty state that the ICogPersistArchive Persist, PreLoad and
    /// PostLoad members work with.
    /// </summary>
    public virtual extern bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }



    //
    // IPersistStream
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetClassID(out Guid pClassID);
    /// <summary>
    /// The method is declared void, so the HRESULT that IsDirty returns is not seen as a bool here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsDirty();
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
                                    [In()] int fClearDirty);
    /// <summary>
    /// Reports the upper bound, in bytes, that Save may write, so a caller can size a stream before
    /// saving.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);

    //
    // IPersist
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IPersist.GetClassID(out Guid pClassID);
    //
    // ICogChangeEventConfiguration
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendEventDelivery();
    /// <summary>
    /// Pairs with SuspendEventDelivery. Calling it resumes delivery of change events and fires an
    /// event.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeAndFireEvent();
    /// <summary>
    /// Int rather than bool. Callers should test for nonzero instead of comparing with 1.
    /// </summary>
    public virtual extern int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }

  }
  
  
  /// <summary>
  /// Spacetree names
  /// 
  /// </summary>

  public enum CogCopyRegionSpaceTreeModeConstants
  {
    
    /// <summary>
    /// Values 0 to 3 are a single choice, not flags. MergedSpaceTreeName is documented for mode 3
    /// (CopyInputMergeDestination).
    /// </summary>
    cogCopyRegionSpaceTreeModeUseDestination = 0,
    
    cogCopyRegionSpaceTreeModeCopyInput = 1,
    
    cogCopyRegionSpaceTreeModeUseDestinationMergeInput = 2,
    
    cogCopyRegionSpaceTreeModeCopyInputMergeDestination = 3,
  }
  
  /// <summary>
  /// Parameters for the Copy Region Tool.
  /// 
  /// </summary>
  [ComImport()]
  [Guid("E3A21FCB-3B22-40AB-87A9-B78C513B54CC")]
  [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogChangeEvent, Cognex.VisionPro.Interop.Core, Version=47.0.0.0," +
    " Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
  [SuppressUnmanagedCodeSecurity()]
  [ClassInterface(ClassInterfaceType.None)]
  public class CogCopyRegionParamsClass : ICogCopyRegionParams, CogCopyRegionParams, ICogChangeEvent_Event, ICogChangeEventConfiguration
  {
    
    //
    // ICogCopyRegionParams
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(17006641)]
    public virtual extern void ComputeDestinationRegion([In()] [MarshalAs(UnmanagedType.Interface)] ICogImage InputImage, 
                                                        [Optional()] [In()] [MarshalAs(UnmanagedType.Interface)] ICogRegion Region, 
                                                        [Optional()] [In()] [MarshalAs(UnmanagedType.Interface)] ICogImage DestinationImage, 
                                                        [Optional()] out bool SourceClipped, 
                                                        [Optional()] out bool DestinationClipped, 
                                                        [Optional()] [MarshalAs(UnmanagedType.Interface)] out ICogRegion DestinationRegion);

    //
    // ICogChangeEventConfiguration
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendEventDelivery();
    /// <summary>
    /// Pairs with SuspendEventDelivery. Calling it resumes delivery of change events and fires an
    /// event.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeAndFireEvent();
    /// <summary>
    /// Int rather than bool. Test for nonzero.
    /// </summary>
    public virtual extern int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }

  }
  
  /// <summary>
  /// Enumerates the properties in CogCopyTool to connect a CogCopyRegionTool to other tools through a 
  /// CogToolBlock.
  /// 
  /// </summary>

  public enum CogCopyRegionStateIDs
  {
    /// <summary>
    /// Fill flag for RegionMode.
    /// 
    /// </summary>
    /// <remarks>
    /// This property is used to indicate whether or not to fill within the region when copying.  
    /// If set, any pixel that is outside the region but inside of the bounding box of the region 
    /// will be filled with the fill color value.  
    /// </remarks> 
    cogCopyRegion_FillRegion = 17006593,
    
    /// <remarks>
    /// Grey value to use when filling. This value is ignored for non-grey images.  RGB, HSI, and 
    /// multiband images will be filled with black if necessary.  Special value cogDefaultFillValue 
    /// uses the default white color from the input image data type.
    /// </remarks> 
    cogCopyRegion_FillRegionValue = 17006594,
    
    /// <remarks>
    /// This property is used to indicate whether or not to fill outside of the bounding box around 
    /// the copy area when copying.  
    /// </remarks> 
    cogCopyRegion_FillBoundingBox = 17006595,
    
    /// <remarks>
    /// Grey value to use when filling regions outside the copied bounding box. This value is 
    /// ignored for non-grey images.  RGB, HSI, and multiband images will be filled with black if 
    /// necessary.  Special value cogDefaultFillValue uses the default white color from the input 
    /// image data type.
    /// </remarks> 
    cogCopyRegion_FillBoundingBoxValue = 17006596,
    
    /// <summary>
    /// enum for CogCopyRegionParams.RegionMode -- Used primarily with CogCopyRegionTool
    /// 
    /// </summary>
    /// <remarks>
    /// Indicates whether to execute with the Region Mask or Exclusion Mask or the whole region
    /// </remarks> 
    cogCopyRegion_RegionMode = 17006639,
    
    /// <remarks>
    /// Turns on or off the image alignment region.
    /// </remarks> 
    cogCopyRegion_ImageAlignmentEnabled = 17006597,
    
    /// <remarks>
    /// The X pixel coordinate used to align the image.
    /// </remarks> 
    cogCopyRegion_InputImageAlignmentX = 17006598,
    
    /// <remarks>
    /// The Y pixel coordinate used to align the image.
    /// </remarks> 
    cogCopyRegion_InputImageAlignmentY = 17006599,
    
    /// <remarks>
    /// The X pixel coordinate to align from the destination.
    /// </remarks> 
    cogCopyRegion_DestinationImageAlignmentX = 17006600,
    
    /// <summary>
    /// The Y pixel coordinate to align from the destination. It pairs with
    /// DestinationImageAlignmentX (17006600).
    /// </summary>
    cogCopyRegion_DestinationImageAlignmentY = 17006601,
    
    /// <remarks>
    /// Selects space tree names to use for the output image
    /// </remarks>
    cogCopyRegion_SpaceTreeMode = 17006636,
    
    /// <summary>
    /// Merged space tree name
    /// </summary>
    /// <remarks>
    /// If the space tree mode is 3, this is the name of the space tree to use for the merged image
    /// </remarks>
    cogCopyRegion_MergedSpaceTreeName = 17006637,
    
    /// <remarks>
    /// Fill value for Plane0.
    /// </remarks>
    cogCopyRegion_FillRegionPlane0Value = 17006635,
    
    /// <remarks>
    /// Fill Region value for Plane1.
    /// </remarks>
    cogCopyRegion_FillRegionPlane1Value = 17006642,
    
    /// <remarks>
    /// Fill Region value for Plane2.
    /// </remarks>
    cogCopyRegion_FillRegionPlane2Value = 17006643,
    
    /// <remarks>
    /// FillBounding box value for Plane0.
    /// </remarks>
    cogCopyRegion_FillBoundingBoxPlane0Value = 17006644,
    
    /// <remarks>
    /// FillBounding box value for Plane1.
    /// </remarks>
    cogCopyRegion_FillBoundingBoxPlane1Value = 17006645,
    
    /// <remarks>
    /// FillBounding box value for Plane2.
    /// </remarks>
    cogCopyRegion_FillBoundingBoxPlane2Value = 17006646,

    /// <summary>
    /// Default Output Image Type
    /// </summary>
    /// <remarks>
    /// This property selects the type of the output image.
    /// </remarks>
    cogCopyRegion_DefaultOutputImageType = 17006647,
  }
  
  
  /// <summary>
  /// Tool wrapper around the copy-region operation. It raises ICogToolEvents rather than
  /// ICogChangeEvent, and its DispIds must match the native interface.
  /// </summary>
  [ComImport()]
  [Guid("2831CAAC-DD11-475D-8F6D-28E3AD62F037")]
  [ComSourceInterfaces("Cognex.VisionPro.Interop.ICogToolEvents, Cognex.VisionPro.Interop.Core, Version=47.0.0.0," +
    " Culture=neutral, PublicKeyToken=ef0f902af9dee505\0\0")]
  [TypeLibType(TypeLibTypeFlags.FCanCreate)]
  [SuppressUnmanagedCodeSecurity()]
  [ClassInterface(ClassInterfaceType.None)]
  public class CogCopyRegionToolClass : ICogCopyRegionTool, CogCopyRegionTool, ICogToolEvents_Event, ICogTool, ICogChangeEventConfiguration, 
                                        ICogObject, ICogPersistArchive, IPersistStream, IPersist
  {
    
    //
    // ICogTool
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16896010)]
    public virtual extern void Run();
    /// <summary>
    /// Run and Terminate are exposed both publicly with DispIds and explicitly through ICogTool, so
    /// calls made through either route reach the native tool.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [DispId(16896011)]
    public virtual extern void Terminate();
    /// <summary>
    /// Explicit implementation, so RunStatus can only be read through an ICogTool reference.
    /// </summary>
    extern CogRunStatus ICogTool.RunStatus { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Explicit ICogTool.Run. It is separate from the public Run, which carries a DispId.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void ICogTool.Run();
    /// <summary>
    /// ToolName can only be reached through an ICogTool reference, and it is marshalled as a BSTR.
    /// </summary>
    extern string ICogTool.ToolName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)] set; }
    /// <summary>
    /// Explicit ICogTool.Terminate, separate from the public Terminate.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void ICogTool.Terminate();

    //
    // ICogToolBeta
    // 
    public virtual extern CogToolLastRunRecordConstants LastRunRecordEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    /// <summary>
    /// The tool-wide diagnostic flags. The copy-region specific values are in
    /// CogCopyRegionLastRunRecordDiagConstants.
    /// </summary>
    public virtual extern CogToolLastRunRecordDiagConstants LastRunRecordDiagEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    /// <summary>
    /// The tool-wide current record flags. The copy-region specific values are in
    /// CogCopyRegionCurrentRecordConstants.
    /// </summary>
    public virtual extern CogToolCurrentRecordConstants CurrentRecordEnableBase { [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    /// <summary>
    /// ExposedInputProperties returns a collection of property names
    /// </summary>
    /// <remarks>
    /// This property returns a collection of the names of the properties 
    /// which are exposed for connection to other tools' properties in a CogToolBlock
    /// </remarks> 
    public virtual extern CogStringCollection ExposedInputProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// ExposedOutputProperties returns a collection of property names
    /// </summary>
    /// <remarks>
    /// This property returns a collection of the names of the properties 
    /// which are exposed for connection to other tools' properties in a CogToolBlock
    /// </remarks> 
    public virtual extern CogStringCollection ExposedOutputProperties { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall)] get; }
    /// <summary>
    /// Builds a record based on the CurrentRecordEnable flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CogRecord CreateCurrentRecord();
    /// <summary>
    /// Builds a record of the last run based on the LastRunRecordEnable and diagnostic enable
    /// flags.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern CogRecord CreateLastRunRecord();
    /// <summary>
    /// The Class identifier of the control associated with this tool or empty string
    /// if there is none
    /// </summary>
    /// <remarks>
    /// THe Class identifier or ProgID of the control associated with this tool.   The
    /// control will not necessarily be present but it is this tool's recommendation.
    /// </remarks>
    public virtual extern string ControlProgID { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()]
        [param: MarshalAs(UnmanagedType.BStr)] set; }
    //
    // ICogChangeEventConfiguration
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void SuspendEventDelivery();
    /// <summary>
    /// Pairs with SuspendEventDelivery. Calling it resumes delivery and fires an event.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void ResumeAndFireEvent();
    /// <summary>
    /// Int rather than bool. Test for nonzero.
    /// </summary>
    public virtual extern int EventDeliverySuspended { [MethodImpl(MethodImplOptions.InternalCall)] get; }

    //
    // ICogObject
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.BStr)]
    public virtual extern string GetLocalComputerName();
    /// <summary>
    /// The return type is ICogObject, so callers must cast the result to the tool interface.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.Interface)]
    public virtual extern ICogObject Clone();
    /// <summary>
    /// Accepts either a ProgID or a class ID string, passed as a BSTR.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    [return: MarshalAs(UnmanagedType.IUnknown)]
    public virtual extern object CreateObject([In()] [MarshalAs(UnmanagedType.BStr)] string ProgIDOrClassID);
    /// <summary>
    /// Tag is marshalled as a VARIANT.
    /// </summary>
    public virtual extern object Tag { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()]
        [param: MarshalAs(UnmanagedType.Struct)] set; }
    /// <summary>
    /// The COM "let" form of setting Tag.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void let_Tag([In()] [MarshalAs(UnmanagedType.Struct)] object pVal);
    //
    // ICogPersistArchive
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Persist([In()] [MarshalAs(UnmanagedType.Interface)] CogArchive Archive, 
                                       [In()] CogPersistOptionConstants Options = CogPersistOptionConstants.cogPersistOptionAll);
    /// <summary>
    /// PreLoad and PostLoad bracket a load. CreatedDuringLoad tells PostLoad whether this object
    /// was created during that load.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PreLoad();
    /// <summary>
    /// CreatedDuringLoad is true when the object was created as part of the load itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void PostLoad([In()] bool CreatedDuringLoad);
    /// <summary>
    /// Persistence dirty state.
    /// </summary>
    public virtual extern bool HasChanged { [MethodImpl(MethodImplOptions.InternalCall)] get;[MethodImpl(MethodImplOptions.InternalCall)] [param: In()] set; }
    //
    // IPersistStream
    // 
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetClassID(out Guid pClassID);
    /// <summary>
    /// Declared void, so the HRESULT result that IsDirty reports is not visible here.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void IsDirty();
    /// <summary>
    /// Load reads from a COM IStream written by Save.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Load([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm);
    /// <summary>
    /// fClearDirty is an int used as a BOOL, so any nonzero value counts as true.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void Save([In()] [MarshalAs(UnmanagedType.Interface)] IStream pstm, 
                                    [In()] int fClearDirty);
    /// <summary>
    /// Reports the upper bound, in bytes, that Save may write.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    public virtual extern void GetSizeMax(out _ULARGE_INTEGER pcbSize);
    /// <summary>
    /// The IPersist.GetClassID form, reached only through an IPersist reference.
    /// </summary>
    [MethodImpl(MethodImplOptions.InternalCall)]
    extern void IPersist.GetClassID(out Guid pClassID);

  }
  
  
  /// <summary>
  /// Identifier for the State IDs of Copy Region Tool.
  /// </summary>
  /// <remarks>
  /// This is used with the SetState State ID argument to set or modify the tool's internal state.
  /// </remarks> 
  public enum CogCopyRegionToolStateIDs
  {
    /// <summary>
    /// Run status of tool 
    /// 
    /// </summary>
    /// <remarks>
    /// This property is the runtime status of the tool, used to transfer status information between 
    /// chained tools.
    /// </remarks> 
    cogCopyRegionTool_RunStatus = 16896000,
    
    /// <summary>
    /// Name of tool 
    /// 
    /// </summary>
    /// <remarks>
    /// This property contains a name for the tool.
    /// </remarks> 
    cogCopyRegionTool_ToolName = 16896002,
    
    /// <summary>
    /// LastRunRecord enable control
    /// 
    /// </summary>
    /// <remarks>
    /// This property is a hierarchical flag which determines what LastRun record data is collected 
    /// during each tool execution. 
    /// </remarks> 
    cogCopyRegionTool_LastRunRecordEnable = 16896004,
    
    /// <summary>
    /// Last record diag enable
    /// 
    /// </summary>
    /// <remarks>
    /// Each field of this bit mask controls the generation of corresponding diagnostic record.
    /// </remarks> 
    cogCopyRegionTool_LastRunRecordDiagEnable = 16896005,
    
    /// <summary>
    /// CurrentRecordEnable
    /// 
    /// </summary>
    /// <remarks>
    /// This field of this bit mask control the generation of corresponding  record types that are required, optional or not needed by the tool.
    /// </remarks> 
    cogCopyRegionTool_CurrentRecordEnable = 16896006,
    
    /// <summary>
    /// Image input
    /// 
    /// </summary>
    /// <remarks>
    /// This property sets the input image to the tool.  Typically, this is set through 
    /// a UserDataLink connection to an acquisition tool or through an assignment from 
    /// the image output of another tool.
    /// </remarks> 
    cogCopyRegionTool_InputImage = 17006607,
    
    /// <summary>
    /// Input region
    /// 
    /// </summary>
    /// <remarks>
    /// This property sets the source region of the input image to copy.  This is typically 
    /// set manually when editing the tool in VisionPro, or can be set as an assignment 
    /// from the output region of another tool in a CogToolBlock.
    /// </remarks> 
    cogCopyRegionTool_Region = 17006608,
    
    /// <summary>
    /// The image that the region is copied into. It is the same optional input that the Execute and
    /// ComputeDestinationRegion methods take.
    /// </summary>
    cogCopyRegionTool_DestinationImage = 17006609,
    
    /// <summary>
    /// Input run parameters
    /// 
    /// </summary>
    /// <remarks>
    /// This object is used to modify the tool's runtime state, such as region to fill.
    /// </remarks> 
    cogCopyRegionTool_RunParams = 17006610,
    
    /// <remarks>
    /// True if the region to copy clipped because it is outside the image.
    /// </remarks> 
    cogCopyRegionTool_SourceClipped = 17006611,
    
    /// <remarks>
    /// True if the region to copy to clipped because it is outside the image.
    /// </remarks> 
    cogCopyRegionTool_DestinationClipped = 17006612,
    
    /// <summary>
    /// Output image.
    /// 
    /// </summary>
    /// <remarks>
    /// This property represents the output image of the tool.  It is intended to be used 
    /// both by the tool itself to define the output of the tool, and to be referenced 
    /// by other tools for chaining in a CogToolBlock.
    /// </remarks> 
    cogCopyRegionTool_OutputImage = 17006613,
    
    /// <summary>
    /// The region the copy landed in within the destination image. This ID is 17006640, which does
    /// not follow on from the preceding IDs in this enum.
    /// </summary>
    cogCopyRegionTool_DestinationRegion = 17006640,
  }
  
  
  /// <summary>
  /// These values are 2 and 4, so they look like single-bit flags; Width and Height can then be
  /// combined as 2 | 4 = 6.
  /// </summary>
  public enum CogFAs_IPOneImageConvolveNxM
  {
    /// <summary>
    /// Width uses bit 1 and Height uses bit 2.
    /// </summary>
    cogFA_IPOneImageConvolveNxM_Width = 2,
    cogFA_IPOneImageConvolveNxM_Height = 4,
  }
  
  /// <summary>
  /// Width and Height use the same bit values, 2 and 4, as the other NxM filters.
  /// </summary>
  public enum CogFAs_IPOneImageGreyMorphologyNxM
  {
    /// <summary>
    /// Width uses bit 1 and Height uses bit 2.
    /// </summary>
    cogFA_IPOneImageGreyMorphologyNxM_Width = 2,
    cogFA_IPOneImageGreyMorphologyNxM_Height = 4,
  }
  
  /// <summary>
  /// Width and Height use the same bit values, 2 and 4, as the other NxM filters.
  /// </summary>
  public enum CogFAs_IPOneImageMedianNxM
  {
    
    /// <summary>
    /// Width uses bit 1 and Height uses bit 2.
    /// </summary>
    cogFA_IPOneImageMedianNxM_Width = 2,
    cogFA_IPOneImageMedianNxM_Height = 4,
  }
  
  /// <summary>
  /// Holds a single value, 2.
  /// </summary>
  public enum CogFAs_ImageSharpness
  {
    /// <summary>
    /// Bit value 2.
    /// </summary>
    cogFA_ImageSharpness_BandPassFrequencies = 2,
  }
  
  /// <summary>
  /// Holds a single value, 32.
  /// </summary>
  public enum CogFAs_SobelEdge
  {
    /// <summary>
    /// Bit value 32, the only one defined here.
    /// </summary>
    cogFA_SobelEdge_HysteresisThresholds = 32,
  }
  
  
  /// <summary>
  /// Identifier for the BinModeConstants Enum.
  /// 
  /// </summary>
  /// <remarks>
  /// This is used with the Histogram. It is used to set the BinMode Property in the Histogram.
  /// </remarks> 
  public enum CogHistogramBinModeConstants
  {
    /// <summary>
    /// The bin mode values start at 1, so 0 is not a valid bin mode.
    /// </summary>
    cogHistogramBinModeCompatibility = 1,
    
    /// <summary>
    /// Bins will linearly spread out over the range
    /// 
    /// </summary>
    /// <remarks>
    /// This is used with the Histogram. It is used to set the BinMode Property in the Histogram.
    /// </remarks> 
    cogHistogramBinModeUniform = 2,
    
    /// <summary>
    /// Bins will be unevenly spread out to taste
    /// 
    /// </summary>
    /// <remarks>
    /// This is used with the Histogram. It is used to set the BinMode Property in the Histogram.
    /// </remarks> 
    cogHistogramBinModeAuto = 3,
  }
}
