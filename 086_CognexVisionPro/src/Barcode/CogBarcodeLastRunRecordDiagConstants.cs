namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of Diagnostic data that can be included in the tool's
/// LastRunRecord.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of Diagnostic data that can be included in the tool's LastRunRecord.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/CONTENT' />")]
[System.Flags]
public enum CogBarcodeLastRunRecordDiagConstants
{
    /// <summary>
    /// Do not include any of the diagnostic data in the LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/constant[@name="cogBarcodeLastRunRecordDiagNone"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Do not include any of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/constant[@name=\"cogBarcodeLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0x00,
    /// <summary>
    /// Include a reference to the input image in the LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/constant[@name="cogBarcodeLastRunRecordDiagInputImageByReference"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/constant[@name=\"cogBarcodeLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    InputImageByReference = 0x01,
    /// <summary>
    /// Include a deep copy of the input image in the LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/constant[@name="cogBarcodeLastRunRecordDiagInputImageDeepCopy"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/constant[@name=\"cogBarcodeLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    InputImageDeepCopy = 0x04,
    /// <summary>
    /// Generate a record containing the Region.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/constant[@name="cogBarcodeLastRunRecordDiagRegion"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Generate a record containing the Region.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/constant[@name=\"cogBarcodeLastRunRecordDiagRegion\"]/CONTENT' />")]
    Region = 0x10,
    /// <summary>
    /// Generate a record containing the pixels within the Region.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/constant[@name="cogBarcodeLastRunRecordDiagTransformedRegionPixels"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Generate a record containing the pixels within the Region.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/constant[@name=\"cogBarcodeLastRunRecordDiagTransformedRegionPixels\"]/CONTENT' />")]
    TransformedRegionPixels = 0x20,
    /// <summary>
    /// Include all of the diagnostic data in the LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordDiagConstants"]/constant[@name="cogBarcodeLastRunRecordDiagAll"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include all of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordDiagConstants\"]/constant[@name=\"cogBarcodeLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1
};
