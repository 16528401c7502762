using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.TwoDSymbol
{
  /// <summary>
  /// Enumeration of valid QR Code grid sizes.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of valid QR Code grid sizes.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolQRCodeGridSizeConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize49"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 49x49 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize49\"]/CONTENT' />")]
    Size49 = 49,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize45"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 45x45 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize45\"]/CONTENT' />")]
    Size45 = 45,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize41"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 41x41 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize41\"]/CONTENT' />")]
    Size41 = 41,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize37"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 37x37 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize37\"]/CONTENT' />")]
    Size37 = 37,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize33"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 33x3 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize33\"]/CONTENT' />")]
    Size33 = 33,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize29"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 29x29 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize29\"]/CONTENT' />")]
    Size29 = 29,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize25"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 25x25 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize25\"]/CONTENT' />")]
    Size25 = 25,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeGridSizeConstants"]/constant[@name="cog2DSymbolQRCodeGridSize21"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 21x21 QR Code grid size.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeGridSizeConstants\"]/constant[@name=\"cog2DSymbolQRCodeGridSize21\"]/CONTENT' />")]
    Size21 = 21,

    /// <summary>
    /// Specifies a 17x17 Micro QR Code grid size.
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 17x17 Micro QR Code grid size.")]
    Size17 = 17,

    /// <summary>
    /// Specifies a 15x15 Micro QR Code grid size.
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 15x15 Micro QR Code grid size.")]
    Size15 = 15,

    /// <summary>
    /// Specifies a 13x13 Micro QR Code grid size.
    /// </summary>
    [CogDocSummaryAttribute("Specifies a 13x13 Micro QR Code grid size.")]
    Size13 = 13,

    /// <summary>
    /// Specifies an 11x11 Micro QR Code grid size.
    /// </summary>
    [CogDocSummaryAttribute("Specifies an 11x11 Micro QR Code grid size.")]
    Size11 = 11,
  }

  /// <summary>
  /// Enumeration of 2D Symbol QR Code Models. 
  /// These Models designate the versions of QR Code symbols that can be decoded.
  /// Model 1 is the original version. Model 2 is the enhanced version.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolQRCodeModelConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of 2D Symbol QR Code Models. "
                        + "These Models designate the versions of QR Code symbols that can be decoded. "
                        + "Model 1 is the original version. Model 2 is the enhanced version.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeModelConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolQRCodeModelConstants : int
  {
    /// <summary>
    /// Specifies that symbols will be of the MicroQR (reduced size) version.
    /// </summary>

    [CogDocSummaryAttribute("Specifies that symbols will be of the MicroQR (reduced size) version.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeModelConstants\"]/constant[@name=\"cog2DSymbolQRCodeModelMicro\"]/CONTENT' />")]
    ModelMicro = 0x04,

    /// <summary>
    /// Specifies that symbols will be of the enhanced QR Code version.
    /// </summary>
    [CogDocSummaryAttribute("Specifies that symbols will be of the enhanced QR Code version.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeModelConstants\"]/constant[@name=\"cog2DSymbolQRCodeModel2\"]/CONTENT' />")]
    Model2 = 0x02,

    /// <summary>
    /// Specifies that symbols will be of the original QR Code version.
    /// </summary>
    [CogDocSummaryAttribute("Specifies that symbols will be of the original QR Code version.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolQRCodeModelConstants\"]/constant[@name=\"cog2DSymbolQRCodeModel1\"]/CONTENT' />")]
    Model1 = 0x01
  }

  /// <summary>
  /// Enumeration of 2D Symbol symbologies.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolSymbologyConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of 2D Symbol symbologies.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolSymbologyConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolSymbologyConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolSymbologyConstants"]/constant[@name="cog2DSymbolSymbologyQRCode"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolSymbologyConstants\"]/constant[@name=\"cog2DSymbolSymbologyQRCode\"]/CONTENT' />")]
    QRCode = 1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolSymbologyConstants"]/constant[@name="cog2DSymbolSymbologyDataMatrix"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolSymbologyConstants\"]/constant[@name=\"cog2DSymbolSymbologyDataMatrix\"]/CONTENT' />")]
    DataMatrix = 0,
  }

  /// <summary>
  /// Enumeration of train flags that may be ORed together to specify which Train parameters will be generated (learned) by calling Train to produce a TrainResult object.
  /// TrainResults not generated will be copies of the initial Train parameters of the Pattern.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolTrainFlagConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of train flags that may be ORed together to specify which Train parameters "
    + "will be generated (learned) by calling Train to produce a TrainResult object. "
    + "TrainResults not generated will be copies of the initial Train parameters of the Pattern.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolTrainFlagConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolTrainFlagConstants"]/constant[@name="cog2DSymbolTrainFlagAll"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/constant[@name=\"cog2DSymbolTrainFlagAll\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Training will learn all of the parameters needed to decode.")]
    All = -1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolTrainFlagConstants"]/constant[@name="cog2DSymbolTrainFlagNone"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/constant[@name=\"cog2DSymbolTrainFlagNone\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Training will not learn any of the parameters. The pattern parameters specified will become the trained parameter used to decode images.")]
    None = 0,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolTrainFlagConstants"]/constant[@name="cog2DSymbolTrainFlagModelOrECC"]/CONTENT' />
    /// </summary>
    [CogDocSummaryAttribute("Training will learn the ECC Level if Data Matrix is the current Symbology or Model if QR Code is the current Symbology.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/constant[@name=\"cog2DSymbolTrainFlagModelOrECC\"]/CONTENT' />")]
    ModelOrECC = 0x00000001,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolTrainFlagConstants"]/constant[@name="cog2DSymbolTrainFlagGridSize"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/constant[@name=\"cog2DSymbolTrainFlagGridSize\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Training will learn the grid size. This refers to the QRCodeGridSize or DataMatrixRows and DataMatrixColumns depending upon"
                          + " the symbology chosen.")]
    GridSize = 0x00000002,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolTrainFlagConstants"]/constant[@name="cog2DSymbolTrainFlagNominalGrid"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/constant[@name=\"cog2DSymbolTrainFlagNominalGrid\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Training will learn the nominal grid.")]
    NominalGrid = 0x00000004,

    /// <summary>
    /// Training will learn the symbol polarity (light-on-dark or dark-on-light).
    /// </summary>
    [CogDocSummaryAttribute("Training will learn the symbol polarity (light-on-dark or dark-on-light).")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolTrainFlagConstants\"]/constant[@name=\"cog2DSymbolTrainFlagPolarity\"]/CONTENT' />")]
    Polarity = 0x00000008
  }

  /// <summary>
  /// Enumeration of data that can be included in the tool's CurrentRecord.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyCurrentRecordConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of data that can be included in the tool's CurrentRecord.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyCurrentRecordConstants\"]/CONTENT' />")]
  [Flags]
  public enum Cog2DSymbolVerifyCurrentRecordConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyCurrentRecordConstants"]/constant[@name="cog2DSymbolVerifyCurrentRecordAll"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolVerifyCurrentRecordAll\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include all possible records in the CurrentRecord.")]
    All = -1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyCurrentRecordConstants"]/constant[@name="cog2DSymbolVerifyCurrentRecordNone"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolVerifyCurrentRecordNone\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Do not include any records in the CurrentRecord.")]
    None = 0,

    /// <summary>
    /// Include the input image in the CurrentRecord.
    /// </summary>
    [CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolVerifyCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x2,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyCurrentRecordConstants"]/constant[@name="cog2DSymbolVerifyCurrentRecordRegion"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolVerifyCurrentRecordRegion\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include the (non-interactive) region to be processed in the CurrentRecord.")]
    Region = 0x4,
  }

  /// <summary>
  /// Enumeration of Cog2DSymbolVerify quality grades.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyGradeConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of Cog2DSymbolVerify quality grades.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyGradeConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolVerifyGradeConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyGradeConstants"]/constant[@name="cog2DSymbolVerifyGradeF"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyGradeConstants\"]/constant[@name=\"cog2DSymbolVerifyGradeF\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Quality grade F, where A=Excellent and F=Fail.")]
    F = 0,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyGradeConstants"]/constant[@name="cog2DSymbolVerifyGradeD"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyGradeConstants\"]/constant[@name=\"cog2DSymbolVerifyGradeD\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Quality grade D, where A=Excellent and F=Fail.")]
    D = 1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyGradeConstants"]/constant[@name="cog2DSymbolVerifyGradeC"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyGradeConstants\"]/constant[@name=\"cog2DSymbolVerifyGradeC\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Quality grade C, where A=Excellent and F=Fail.")]
    C = 2,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyGradeConstants"]/constant[@name="cog2DSymbolVerifyGradeB"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyGradeConstants\"]/constant[@name=\"cog2DSymbolVerifyGradeB\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Quality grade B, where A=Excellent and F=Fail.")]
    B = 3,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyGradeConstants"]/constant[@name="cog2DSymbolVerifyGradeA"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyGradeConstants\"]/constant[@name=\"cog2DSymbolVerifyGradeA\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Quality grade A, where A=Excellent and F=Fail.")]
    A = 4
  }

  /// <summary>
  /// Enumeration of Cog2DSymbolVerifyIAQGDot contour graphic options.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotContourGraphicConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of Cog2DSymbolVerifyIAQGDot contour graphic options.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotContourGraphicConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolVerifyIAQGDotContourGraphicConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotContourGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotContourGraphicLocation"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotContourGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotContourGraphicLocation\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a general contour graphic depicting color-coded per-dot location grades.")]
    Location = 0x01,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotContourGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotContourGraphicSize"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotContourGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotContourGraphicSize\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a general contour graphic depicting color-coded per-dot size grades.")]
    Size = 0x02,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotContourGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotContourGraphicShape"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotContourGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotContourGraphicShape\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a general contour graphic depicting color-coded per-dot shape grades.")]
    Shape = 0x04,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotContourGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotContourGraphicCombined"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotContourGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotContourGraphicCombined\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a general contour graphic depicting color-coded per-dot combined grades.")]
    Combined = 0x08
  }

  /// <summary>
  /// Enumeration of Cog2DSymbolVerifyIAQGDot graphic options.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotGraphicConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of Cog2DSymbolVerifyIAQGDot graphic options.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotGraphicConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolVerifyIAQGDotGraphicConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotGraphicLocationMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotGraphicLocationMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a mask graphic with a color-coded map of per-dot location grades.")]
    LocationMap = 0x01,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotGraphicSizeMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotGraphicSizeMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a mask graphic with a color-coded map of per-dot size grades.")]
    SizeMap = 0x02,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotGraphicShapeMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotGraphicShapeMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a mask graphic with a color-coded map of per-dot shape grades.")]
    ShapeMap = 0x04,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyIAQGDotGraphicConstants"]/constant[@name="cog2DSymbolVerifyIAQGDotGraphicCombinedMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyIAQGDotGraphicConstants\"]/constant[@name=\"cog2DSymbolVerifyIAQGDotGraphicCombinedMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a mask graphic with a color-coded map of per-dot combined grades.")]
    CombinedMap = 0x08
  }

  /// <summary>
  /// Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordConstants\"]/CONTENT' />")]
  [Flags]
  public enum Cog2DSymbolVerifyLastRunRecordConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordAll"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordAll\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include all of the non-diagnostic data in the LastRunRecord.")]
    All = -1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordNone"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordNone\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    None = 0
  }

  /// <summary>
  /// Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.
  /// </summary>
  /// <remarks>
  /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/CONTENT' />
  /// </remarks>
  [CogDocSummaryAttribute("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
  [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/CONTENT' />")]
  [Flags]
  public enum Cog2DSymbolVerifyLastRunRecordDiagConstants : int
  {
    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagAll"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagAll\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include all of the diagnostic data in the LastRunRecord.")]
    All = -1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagNone"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagNone\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Do not include any of the diagnostic data in the LastRunRecord.")]
    None = 0,
    /// <summary>
    /// Include a deep copy of the input image in the LastRunRecord.
    /// </summary>
    [CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.")]
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    InputImageDeepCopy = 0x4,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagInputImageByReference"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 0x1,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagRegion"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagRegion\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing the Region.")]
    Region = 0x10,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotLocationMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotLocationMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a mask graphic with a color-coded map of per-dot location grades.")]
    IAQGDotLocationMap = 0x20,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotSizeMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotSizeMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a mask graphic with a color-coded map of per-dot size grades.")]
    IAQGDotSizeMap = 0x40,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotShapeMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotShapeMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a mask graphic with a color-coded map of per-dot shape grades.")]
    IAQGDotShapeMap = 0x80,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotCombinedMap"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotCombinedMap\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a mask graphic with a color-coded map of per-dot combined grades.")]
    IAQGDotCombinedMap = 0x100,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotLocationContour"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotLocationContour\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a contour graphic depicting color-coded per-dot location grades.")]
    IAQGDotLocationContour = 0x200,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotSizeContour"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotSizeContour\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a contour graphic depicting color-coded per-dot size grades.")]
    IAQGDotSizeContour = 0x400,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotShapeContour"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotShapeContour\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a contour graphic depicting color-coded map of per-dot shape grades.")]
    IAQGDotShapeContour = 0x800,

    /// <summary>
    /// <include file='Cognex2DSymbol.merged.xml' path='//enum[@name="Cog2DSymbolVerifyLastRunRecordDiagConstants"]/constant[@name="cog2DSymbolVerifyLastRunRecordDiagIAQGDotCombinedContour"]/CONTENT' />
    /// </summary>
    [CogDocRemarksAttribute("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolVerifyLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolVerifyLastRunRecordDiagIAQGDotCombinedContour\"]/CONTENT' />")]
    [CogDocSummaryAttribute("Generate a record containing a contour graphic depicting color-coded per-dot combined grades.")]
    IAQGDotCombinedContour = 0x1000
  }
}
