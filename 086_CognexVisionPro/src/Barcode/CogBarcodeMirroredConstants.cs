namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of Barcode mirrored options.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeMirroredConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of Barcode mirrored options.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeMirroredConstants\"]/CONTENT' />")]
public enum CogBarcodeMirroredConstants
{
    /// <summary>
    /// Automatically determine if symbol is mirrored.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeMirroredConstants"]/constant[@name="cogBarcodeMirroredUnknown"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Automatically determine if symbol is mirrored.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeMirroredConstants\"]/constant[@name=\"cogBarcodeMirroredUnknown\"]/CONTENT' />")]
    Unknown = -1,
    /// <summary>
    /// Symbol is not mirrored.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeMirroredConstants"]/constant[@name="cogBarcodeMirroredFalse"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Symbol is not mirrored.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeMirroredConstants\"]/constant[@name=\"cogBarcodeMirroredFalse\"]/CONTENT' />")]
    False = 0,
    /// <summary>
    /// Symbol is mirrored.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeMirroredConstants"]/constant[@name="cogBarcodeMirroredTrue"]/CONTENT'/>
    /// </remarks>  
    [CogDocSummary("Symbol is mirrored.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeMirroredConstants\"]/constant[@name=\"cogBarcodeMirroredTrue\"]/CONTENT' />")]
    True = 1
}
