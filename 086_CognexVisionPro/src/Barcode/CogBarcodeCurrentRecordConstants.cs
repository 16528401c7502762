namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of data that can be included in the tool's CurrentRecord.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeCurrentRecordConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of data that can be included in the tool's CurrentRecord.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCurrentRecordConstants\"]/CONTENT' />")]
[System.Flags]
public enum CogBarcodeCurrentRecordConstants
{
    /// <summary>
    /// Do not include any records in the CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCurrentRecordConstants"]/constant[@name="cogBarcodeCurrentRecordNone"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Do not include any records in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCurrentRecordConstants\"]/constant[@name=\"cogBarcodeCurrentRecordNone\"]/CONTENT' />")]
    None = 0x00,
    /// <summary>
    /// Include the input image in the CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCurrentRecordConstants"]/constant[@name="cogBarcodeCurrentRecordInputImage"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include the input image in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCurrentRecordConstants\"]/constant[@name=\"cogBarcodeCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 0x02,
    /// <summary>
    /// Include the region to be processed in the CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCurrentRecordConstants"]/constant[@name="cogBarcodeCurrentRecordRegion"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include the region to be processed in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCurrentRecordConstants\"]/constant[@name=\"cogBarcodeCurrentRecordRegion\"]/CONTENT' />")]
    Region = 0x04,
    /// <summary>
    /// Include all possible records in the CurrentRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCurrentRecordConstants"]/constant[@name="cogBarcodeCurrentRecordAll"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include all possible records in the CurrentRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCurrentRecordConstants\"]/constant[@name=\"cogBarcodeCurrentRecordAll\"]/CONTENT' />")]
    All = -1
};
