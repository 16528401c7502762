namespace Cognex.VisionPro.Barcode;

using Cognex.VisionPro.Implementation.Internal;

/// <summary>
/// Enumeration of Barcode polarities.
/// </summary>
/// <remarks>
/// <include file='CognexBarcode.merged.xml'
/// path='//enum[@name="CogBarcodePolarityConstants"]/CONTENT'/>
/// </remarks>
[CogDocSummary("Enumeration of Barcode polarities.")]
[CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePolarityConstants\"]/CONTENT' />")]
public enum CogBarcodePolarityConstants
{
    /// <summary>
    /// Dark symbol, light background.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodePolarityConstants"]/constant[@name="cogBarcodePolarityDarkOnLight"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Dark symbol, light background.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePolarityConstants\"]/constant[@name=\"cogBarcodePolarityDarkOnLight\"]/CONTENT' />")]
    DarkOnLight = 0,
    /// <summary>
    /// Light symbol, dark background.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodePolarityConstants"]/constant[@name="cogBarcodePolarityLightOnDark"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Light symbol, dark background.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePolarityConstants\"]/constant[@name=\"cogBarcodePolarityLightOnDark\"]/CONTENT' />")]
    LightOnDark = 1,
    /// <summary>
    /// Automatically determine symbol polarity.
    /// </summary>
    /// <remarks>
    /// <include file='CognexBarcode.merged.xml'
    /// path='//enum[@name="CogBarcodePolarityConstants"]/constant[@name="cogBarcodePolarityEither"]/CONTENT'/>
    /// </remarks>
    [CogDocSummary("Automatically determine symbol polarity.")]
    [CogDocRemarks("<include file='CognexBarcode.merged.xml' path='//enum[@name=\"CogBarcodePolarityConstants\"]/constant[@name=\"cogBarcodePolarityEither\"]/CONTENT' />")]
    Either = 2
};
