namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of CogBarcode code pages. The code page designates which character
/// set should be used to construct decoded symbol strings.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeCodePageConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of CogBarcode code pages. The code page designates which character set should be used to construct decoded symbol strings.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCodePageConstants\"]/CONTENT' />")]
public enum CogBarcodeCodePageConstants
{
    /// <summary>
    /// Construct decoded strings using the ANSI (Latin 1) character set.
    /// This is the typical code page setting for ASCII encoded symbols.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCodePageConstants"]/constant[@name="cogBarcodeCodePageANSILatin1"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Construct decoded strings using the ANSI (Latin 1) character set. This is the typical code page setting for ASCII encoded symbols.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCodePageConstants\"]/constant[@name=\"cogBarcodeCodePageANSILatin1\"]/CONTENT' />")]
    ANSILatin1 = 1252,
    /// <summary>
    /// Construct decoded strings using the Simplified Chinese character set.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCodePageConstants"]/constant[@name="cogBarcodeCodePageSimplifiedChinese"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Construct decoded strings using the Simplified Chinese character set.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCodePageConstants\"]/constant[@name=\"cogBarcodeCodePageSimplifiedChinese\"]/CONTENT' />")]
    SimplifiedChinese = 936,
    /// <summary>
    /// Construct decoded strings using the Japanese character set.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCodePageConstants"]/constant[@name="cogBarcodeCodePageJapanese"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Construct decoded strings using the Japanese character set.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCodePageConstants\"]/constant[@name=\"cogBarcodeCodePageJapanese\"]/CONTENT' />")]
    Japanese = 932,
    /// <summary>
    /// Construct decoded strings using the Korean character set.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeCodePageConstants"]/constant[@name="cogBarcodeCodePageKorean"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Construct decoded strings using the Korean character set.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeCodePageConstants\"]/constant[@name=\"cogBarcodeCodePageKorean\"]/CONTENT' />")]
    Korean = 949
};
