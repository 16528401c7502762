namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of CogBarcode grading modes.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeGradingModeConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of CogBarcode grading modes.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradingModeConstants\"]/CONTENT' />")]
public enum CogBarcodeGradingModeConstants
{
    /// <summary>
    /// Do not compute any quality grades.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradingModeConstants"]/constant[@name="cogBarcodeGradingModeNone"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Do not compute any quality grades.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradingModeConstants\"]/constant[@name=\"cogBarcodeGradingModeNone\"]/CONTENT' />")]
    None = 0x0000,
    /// <summary>
    /// Compute only basic quality grades.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradingModeConstants"]/constant[@name="cogBarcodeGradingModeBasic"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Compute only basic quality grades.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradingModeConstants\"]/constant[@name=\"cogBarcodeGradingModeBasic\"]/CONTENT' />")]
    Basic = 0x0001,
    /// <summary>
    /// Compute all available quality grades.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradingModeConstants"]/constant[@name="cogBarcodeGradingModeAll"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Compute all available quality grades.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradingModeConstants\"]/constant[@name=\"cogBarcodeGradingModeAll\"]/CONTENT' />")]
    All = -1
}
