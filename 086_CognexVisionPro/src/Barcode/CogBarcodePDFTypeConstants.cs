namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of PDF symbology types.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodePDFTypeConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of PDF symbology types.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePDFTypeConstants\"]/CONTENT' />")]
public enum CogBarcodePDFTypeConstants
{
    /// <summary>
    /// Barcode PDF symbology type PDF417.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodePDFTypeConstants"]/constant[@name="cogBarcodePDFTypePDF417"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Barcode PDF symbology type PDF417.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePDFTypeConstants\"]/constant[@name=\"cogBarcodePDFTypePDF417\"]/CONTENT' />")]
    TypePDF417 = 0x01,
    /// <summary>
    /// Barcode PDF symbology type PDF417.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodePDFTypeConstants"]/constant[@name="cogBarcodePDFTypePDF417"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Barcode PDF symbology type PDF417.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePDFTypeConstants\"]/constant[@name=\"cogBarcodePDFTypePDF417\"]/CONTENT' />")]
    TypeMicroPDF417 = 0x02,
    /// <summary>
    /// Barcode PDF symbology type All.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodePDFTypeConstants"]/constant[@name="cogBarcodePDFTypeAll"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Barcode PDF symbology type All.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePDFTypeConstants\"]/constant[@name=\"cogBarcodePDFTypeAll\"]/CONTENT' />")]
    TypeAll = 0x03
};	// CogBarcodePDFTypeConstants
