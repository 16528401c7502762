namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of CogBarcode quality grades.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeGradeConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of CogBarcode quality grades.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/CONTENT' />")]
public enum CogBarcodeGradeConstants
{
    /// <summary>
    /// Quality grade not computed.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradeConstants"]/constant[@name="cogBarcodeGradeNotComputed"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Quality grade not computed.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/constant[@name=\"cogBarcodeGradeNotComputed\"]/CONTENT' />")]
    NotComputed = -1,
    /// <summary>
    /// Quality grade A, where A=Excellent and F=Fail.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradeConstants"]/constant[@name="cogBarcodeGradeA"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Quality grade A, where A=Excellent and F=Fail.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/constant[@name=\"cogBarcodeGradeA\"]/CONTENT' />")]
    A = 4,
    /// <summary>
    /// Quality grade B, where A=Excellent and F=Fail.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradeConstants"]/constant[@name="cogBarcodeGradeB"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Quality grade B, where A=Excellent and F=Fail.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/constant[@name=\"cogBarcodeGradeB\"]/CONTENT' />")]
    B = 3,
    /// <summary>
    /// Quality grade C, where A=Excellent and F=Fail.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradeConstants"]/constant[@name="cogBarcodeGradeC"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Quality grade C, where A=Excellent and F=Fail.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/constant[@name=\"cogBarcodeGradeC\"]/CONTENT' />")]
    C = 2,
    /// <summary>
    /// Quality grade D, where A=Excellent and F=Fail.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradeConstants"]/constant[@name="cogBarcodeGradeD"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Quality grade D, where A=Excellent and F=Fail.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/constant[@name=\"cogBarcodeGradeD\"]/CONTENT' />")]
    D = 1,
    /// <summary>
    /// Quality grade F, where A=Excellent and F=Fail.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeGradeConstants"]/constant[@name="cogBarcodeGradeF"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Quality grade F, where A=Excellent and F=Fail.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeGradeConstants\"]/constant[@name=\"cogBarcodeGradeF\"]/CONTENT' />")]
    F = 0
};
