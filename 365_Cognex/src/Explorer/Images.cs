/*
 * Defines integer index sets that pick images out of the explorer's image strips, plus a selector
 * for which image list a caller wants. Every value here is a position in a bitmap, so a member's
 * number must match where its picture sits in the strip.
 */
using System;

namespace Cognex.Explorer {
  /// <summary>
  /// Selections for ImageList with images
  /// </summary>
  public enum ImageListType {
    /// <summary>Neither ImageList is requested</summary>
    None = 0,
    /// <summary>16x16 ImageList with all images</summary>
    All_16x16 = 1,
    /// <summary>32x32 ImageList with all images</summary>
    All_32x32 = 2,
    /// <summary>16x16 ImageList with just tools images</summary>
    Tools_16x16 = 3,
    /// <summary>16x16 ImageList with just controls images</summary>
    Controls_16x16 = 4,
    /// <summary>16x16 ImageList with just functions images</summary>
    Functions_16x16 = 5,
    /// <summary>32x32 ImageList with just functions images</summary>
    Functions_32x32 = 6
  }

  /// <summary>
  /// Indexes for the ExplorerIcons Bitmap's images
  /// </summary>
  public enum ExplorerIcons {
    /// <summary>
    /// Members take implicit consecutive values starting at 0, so InSight is 4 and each Disabled or
    /// ShowingView entry is one more than the icon it follows. Inserting or reordering a member
    /// shifts every later index and must be matched by the same change in the bitmap.
    /// </summary>
    FolderOpen = 0,
    FolderOpenDisabled,
    FolderClosed,
    FolderClosedDisabled,
    InSight,
    InSightShowingView,
    JobFile,
    HostsNetFile,
    ProcSetFile,
    Emulator,
    EmulatorShowingView,
    InSightNetwork,
    OcvFontFolderOpen,
    OcvFontFolderOpenDisabled,
    OcvFontFolderClosed,
    OcvFontFolderClosedDisabled,
    FormatBackground,
    FormatBackgroundDisabled,
    FormatForeground,
    FormatForegroundDisabled,
    Undo,
    UndoDisabled,
    CellDataFile,
    ImageRotate0,
    ImageRotate0Disabled,
    ImageRotate90,
    ImageRotate90Disabled,
    ImageRotate180,
    ImageRotate180Disabled,
    ImageRotate270,
    ImageRotate270Disabled,
    InSight10xx,
    InSight10xxShowingView,
    InSight17xx,
    InSight17xxShowingView,
    InSight3xxx,
    InSight3xxxShowingView,
    InSight4xxx,
    InSight4xxxShowingView,
    InSight5400R,
    InSight5400RShowingView,
    SnippetFile,
    SnippetFileDisabled,
    VisionTools,
    InSightMicro,
    InSightMicroShowingView,
    MathTool,
    StringTool,
    InSightEZ,
    InSightEZShowingView,
    InSightAdvantageEngine,
    InSightAdvantageEngineShowingView
  }
  /// <summary>
  /// Indexes for the ControlsImageIndex Bitmap's images
  /// </summary>
  public enum ControlsImageIndex {
    /// <summary>
    /// Every value is odd, stepping by 2 from 1 to 57. Only these odd positions are named; new
    /// entries should keep the same spacing rather than take an even number.
    /// </summary>
    ToolBox = 1,
    Button = 3,
    CheckBox = 5,
    Dialog = 7,
    ListBox = 9,
    Select = 11,
    MessageBox = 13,
    Wizard = 15,
    Link = 17,
    EditAnnulus = 19,
    EditCircle = 21,
    EditLine = 23,
    EditPoint = 25,
    EditRegion = 27,
    EditInt = 29,
    EditFloat = 31,
    EditString = 33,
    Chart = 35,
    ColorLabel = 37,
    MultiStatus = 39,
    Status = 41,
    StatusLight = 43,
    PlotArc = 45,
    PlotCircle = 47,
    PlotCross = 49,
    PlotLine = 51,
    PlotPoint = 53,
    PlotRegion = 55,
    PlotString = 57,
  }
  /// <summary>
  /// Indexes for the FunctionsImageIndex Bitmap's images
  /// </summary>
  public enum FunctionsImageIndex {
    /// <summary>
    /// Values step by 2 through PlotString at 101, then resume at 105, so 103 has no name. ToolBox
    /// through PlotString repeat the ControlsImageIndex names at 44 positions higher, for example
    /// Button is 3 there and 47 here. Blob through Generic match ToolsImageIndex exactly.
    /// </summary>
    Blob = 1,
    Image = 3,
    WaferID = 5,
    PatternMatch = 7,
    OCVOCR = 9,
    Histogram = 11,
    Edge = 13,
    BarCode = 15,
    DataMatrix = 17,
    PDF417 = 19,
    QRCode = 21,
    Generic = 23,
    Geometry = 25,
    Graphics = 27,
    Math = 29,
    Text = 31,
    CoordinateTransforms = 33,
    InputOutput = 35,
    ClockedDataStorage = 37,
    VisionDataAccess = 39,
    Functions = 41,
    Structures = 43,
    ToolBox = 45,
    Button = 47,
    CheckBox = 49,
    Dialog = 51,
    ListBox = 53,
    Select = 55,
    MessageBox = 57,
    Wizard = 59,
    Link = 61,
    EditAnnulus = 63,
    EditCircle = 65,
    EditLine = 67,
    EditPoint = 69,
    EditRegion = 71,
    EditInt = 73,
    EditFloat = 75,
    EditString = 77,
    Chart = 79,
    ColorLabel = 81,
    MultiStatus = 83,
    Status = 85,
    StatusLight = 87,
    PlotArc = 89,
    PlotCircle = 91,
    PlotCross = 93,
    PlotLine = 95,
    PlotPoint = 97,
    PlotRegion = 99,
    PlotString = 101,
    /// <summary>
    /// Numbering jumps from 101 to 105 here and then continues in steps of 2 up to 143.
    /// </summary>
    Caliper = 105,
    Polygon = 107,
    CompositeRegion = 109,
    Colors = 111,
    EditMaskedRegion = 113,
    EditPassword = 115,
    EditPolylinePath = 117,
    InspectEdge = 119,
    InspectEdgeCategory = 121,
    InspectEdgeDefect = 123,
    InspectEdgePosition = 125,
    InspectEdgeWidth = 127,
    PlotCompositeRegion = 129,
    ColorVisionDataAccess = 131,
    EditMultiGraphics = 133,
    InspectEdgeTrainBeadPath = 135,
    DetectFlawCategory = 137,
    TrainFlawModel = 139,
    FlexFlawModel = 141,
    DetectFlaw = 143,
  }

  /// <summary>
  /// Indexes for the ToolsImageIndex Bitmap's images
  /// </summary>
  public enum ToolsImageIndex {
    /// <summary>
    /// These values are identical to the first twelve FunctionsImageIndex members, 1 through 23.
    /// Changing one without the other makes the two enums point at different positions for the same
    /// name.
    /// </summary>
    Blob = 1,
    Image = 3,
    WaferID = 5,
    PatternMatch = 7,
    OCVOCR = 9,
    Histogram = 11,
    Edge = 13,
    BarCode = 15,
    DataMatrix = 17,
    PDF417 = 19,
    QRCode = 21,
    Generic = 23
  }
}
