namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of Barcode 4-State symbology types.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodeFourStateTypeConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of Barcode 4-State symbology types.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeFourStateTypeConstants\"]/CONTENT' />")]
public enum CogBarcodeFourStateTypeConstants
{
    /// <summary>
    /// Barcode 4-State symbology type Australian.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeFourStateTypeConstants"]/constant[@name="cogBarcodeFourStateTypeAustralian"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Barcode 4-State symbology type Australian.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeFourStateTypeConstants\"]/constant[@name=\"cogBarcodeFourStateTypeAustralian\"]/CONTENT' />")]
    Australian = 0x01,
    /// <summary>
    /// Barcode 4-State symbology type UPU.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodeFourStateTypeConstants"]/constant[@name="cogBarcodeFourStateTypeUPU"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Barcode 4-State symbology type UPU.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodeFourStateTypeConstants\"]/constant[@name=\"cogBarcodeFourStateTypeUPU\"]/CONTENT' />")]
    UPU = 0x02,
    /// <summary>
    /// Barcode 4-State symbology type JapanPost.
    /// </summary>
    [CogDocSummary("Barcode 4-State symbology type JapanPost.")]
    JapanPost = 0x04,
    /// <summary>
    /// Barcode 4-State symbology type USPS.
    /// </summary>
    [CogDocSummary("Barcode 4-State symbology type USPS.")]
    USPS = 0x08
};
