/*
 * Names the colours that graphics are drawn in, as 32-bit integers in OLE_COLOR layout. Red sits
 * in the low byte, green in the next and blue in the third, so each named colour lies between 0
 * and 0xFFFFFF. The three negative members hold no colour bytes and stand for special cases
 * instead, so code that reads a value must check for them before splitting it into channels.
 */
namespace Cognex.VisionPro
{
    /// <summary>
    /// The remarks for the enum and for each member point by include path into an XML file. The
    /// member names in those paths carry the cogColor prefix, which the C# names drop.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of common colors used for graphics, equivalent to OLE_COLOR.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/CONTENT' />")]
    public enum CogColorConstants
    {
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorBlack\"]/CONTENT' />")]
        Black = 0,

        /// <summary>
        /// Each grey repeats one byte in all three channels, so byte order does not matter for
        /// them: 0x404040 is red, green and blue all at 0x40, about a quarter of the way from Black
        /// to White.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorDarkGrey\"]/CONTENT' />")]
        DarkGrey = 0x404040,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorGrey\"]/CONTENT' />")]
        Grey = 0x808080,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorLightGrey\"]/CONTENT' />")]
        LightGrey = 0xc0c0c0,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorWhite\"]/CONTENT' />")]
        White = 0xffffff,

        /// <summary>
        /// Because red is the low byte, Red is 0x0000ff and Blue below is 0xff0000, the reverse of
        /// the common 0xRRGGBB form.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorRed\"]/CONTENT' />")]
        Red = 0x0000ff,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorDarkRed\"]/CONTENT' />")]
        DarkRed = 0x000080,

        /// <summary>
        /// Orange traces as red 0xff, green 0x80 and blue 0; Purple further down mixes full blue
        /// with half red in the same way.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorOrange\"]/CONTENT' />")]
        Orange = 0x0080ff,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorYellow\"]/CONTENT' />")]
        Yellow = 0x00ffff,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorGreen\"]/CONTENT' />")]
        Green = 0x00ff00,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorDarkGreen\"]/CONTENT' />")]
        DarkGreen = 0x008000,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorCyan\"]/CONTENT' />")]
        Cyan = 0xffff00,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorBlue\"]/CONTENT' />")]
        Blue = 0xff0000,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorPurple\"]/CONTENT' />")]
        Purple = 0xff0080,

        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorMagenta\"]/CONTENT' />")]
        Magenta = 0xff00ff,
        // The colour 267's height calculator tool marks its used pixels in (no source gives it): red with half blue,
        // in the blue-green-red order of the others.
        MagentaPink = 0x8000ff,

        /// <summary>
        /// As a 32-bit int, -1 is 0xFFFFFFFF, whose top byte is set, so it cannot equal any named
        /// colour, since every named colour has a zero top byte. Custom and Automatic are negative
        /// for the same reason.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogColorConstants\"]/constant[@name=\"cogColorNone\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Special color for hidden objects, or to indicate that no graphics should be drawn.")]
        None = -1,

        /// <summary>A colour that none of the named constants gives: pickers offer it for a colour of the user's choice.</summary>
        Custom = -2,

        // The colour 267's plane estimator gives its mask graphic (no source gives it): the graphic's own colours
        // are used rather than one given colour. Next free value below Custom.
        Automatic = -3
    };
}
