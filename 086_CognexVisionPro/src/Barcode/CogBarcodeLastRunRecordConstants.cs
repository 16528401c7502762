namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of Non-Diagnostic data that can be included in the tool's 
/// LastRunRecord.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeLastRunRecordConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of Non-Diagnostic data that can be included in the tool's LastRunRecord.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordConstants\"]/CONTENT' />")]
[System.Flags]
public enum CogBarcodeLastRunRecordConstants
{
    /// <summary>
    /// Do not include any of the non-diagnostic data in the LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordConstants"]/constant[@name="cogBarcodeLastRunRecordNone"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordConstants\"]/constant[@name=\"cogBarcodeLastRunRecordNone\"]/CONTENT' />")]
    None = 0x00,
    /// <summary>
    /// Include in the composite result graphics of the LastRunRecord, a graphic
    /// representing the bounding four-sided polygon of each found symbol.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordConstants"]/constant[@name="cogBarcodeLastRunRecordResultsBounds"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include in the composite result graphics of the LastRunRecord, a graphic representing the bounding four-sided polygon of each found symbol.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordConstants\"]/constant[@name=\"cogBarcodeLastRunRecordResultsBounds\"]/CONTENT' />")]
    ResultsBounds = 0x02,
    /// <summary>
    /// Include in the composite result graphics of the LastRunRecord, graphics
    /// representing the center of each found symbol.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordConstants"]/constant[@name="cogBarcodeLastRunRecordResultsCenters"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include in the composite result graphics of the LastRunRecord, graphics representing the center of each found symbol.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordConstants\"]/constant[@name=\"cogBarcodeLastRunRecordResultsCenters\"]/CONTENT' />")]
    ResultsCenters = 0x04,
    /// <summary>
    /// Include all of the non-diagnostic data in the LastRunRecord.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeLastRunRecordConstants"]/constant[@name="cogBarcodeLastRunRecordAll"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Include all of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeLastRunRecordConstants\"]/constant[@name=\"cogBarcodeLastRunRecordAll\"]/CONTENT' />")]
    All = -1
};
