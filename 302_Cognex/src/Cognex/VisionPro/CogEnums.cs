using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
    /// <summary>
    /// This is a flags type whose only named single bit is the sign bit. Position is
    /// unchecked((int)0x80000000), which is int.MinValue. All is -1, with every bit set, so All
    /// includes Position and also any other bit. A value of Position alone is not equal to All,
    /// even though it enables the only movement named here. Because None is zero,
    /// Enum.HasFlag(None) is true for every value. Check for "no movement" by comparing with None
    /// instead. The unchecked cast is needed because 0x80000000 is a uint literal outside the int
    /// range, and without it the constant would not compile.
    /// </summary>
    [CogDocSummary("Enumeration for the graphic degree of freedom enable constants of an interactive point marker.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerDOFConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogPointMarkerDOFConstants
    {
        /// <summary>
        /// Disables all movement of the point marker.
        /// </summary>
        [CogDocSummary("Disables all movement of the point marker.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerDOFConstants\"]/constant[@name=\"cogPointMarkerDOFNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// This DOF allows the user to manipulate the X,Y position of the point marker center.
        /// </summary>
        [CogDocSummary("This DOF allows the user to manipulate the X,Y position of the point marker center.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerDOFConstants\"]/constant[@name=\"cogPointMarkerDOFPosition\"]/CONTENT' />")]
        Position = unchecked ((int)0x80000000),

        /// <summary>
        /// Enables all degrees of freedom for the point marker.
        /// </summary>
        [CogDocSummary("Enables all degrees of freedom for the point marker.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogPointMarkerDOFConstants\"]/constant[@name=\"cogPointMarkerDOFAll\"]/CONTENT' />")]
        All = -1
    }
    
    /// <summary>
    /// This is not a flags type, and the values 1 through 4 are mutually exclusive styles. Or-ing
    /// them gives another style instead of a combination. For example, ArrowAtReferencePoint |
    /// SolidArrowAtReferencePoint is 1 | 2 = 3, which is ArrowInDisplay. The values pair up as
    /// open/solid at the reference point (1, 2) and open/solid in the display (3, 4). Code that
    /// depends on that pairing breaks if values are inserted or renumbered. The default value of a
    /// field of this type is None, which draws no adornment.
    /// </summary>
    [CogDocSummary("Enumeration for the line's reference point adornment.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineAdornmentConstants\"]/CONTENT' />")]
    public enum CogLineAdornmentConstants
    {
        /// <summary>
        /// Show no adornment on the line.
        /// </summary>
        [CogDocSummary("Show no adornment on the line.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineAdornmentConstants\"]/constant[@name=\"cogLineAdornmentNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// Show an open arrow head pointing in the direction of the line at the reference point on the line.
        /// </summary>
        [CogDocSummary("Show an open arrow head pointing in the direction of the line at the reference point on the line.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineAdornmentConstants\"]/constant[@name=\"cogLineAdornmentArrowAtReferencePoint\"]/CONTENT' />")]
        ArrowAtReferencePoint = 1,

        /// <summary>
        /// Show a solid (filled) arrow head pointing in the direction of the line at the reference point on the line.
        /// </summary>
        [CogDocSummary("Show a solid (filled) arrow head pointing in the direction of the line at the reference point on the line.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineAdornmentConstants\"]/constant[@name=\"cogLineAdornmentSolidArrowAtReferencePoint\"]/CONTENT' />")]
        SolidArrowAtReferencePoint = 2,

        /// <summary>
        /// Show an open arrow head pointing in the direction of the line at the centerpoint of the
        /// portion of the line in the display.
        /// </summary>
        [CogDocSummary("Show an open arrow head pointing in the direction of the line at the centerpoint of the portion of the line in the display.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineAdornmentConstants\"]/constant[@name=\"cogLineAdornmentArrowInDisplay\"]/CONTENT' />")]
        ArrowInDisplay = 3,

        /// <summary>
        /// Show a solid (filled) arrow head pointing in the direction of the line at the centerpoint of the 
        /// portion of the line in the display.
        /// </summary>
        [CogDocSummary("Show a solid (filled) arrow head pointing in the direction of the line at the centerpoint of the portion of the line in the display.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineAdornmentConstants\"]/constant[@name=\"cogLineAdornmentSolidArrowInDisplay\"]/CONTENT' />")]
        SolidArrowInDisplay = 4
    }

    /// <summary>
    /// Position is the sign bit, so unchecked((int)0x80000000) equals int.MinValue, and the type's
    /// underlying int value is negative whenever position editing is enabled. Rotation | Position
    /// gives 0x80000001, which is -2147483647 and not All (-1). Comparing a value for equality with
    /// All is therefore not a test for "rotation and position both allowed". Test each needed bit
    /// with a mask instead, as in (value &amp; Rotation) != 0. All sets every one of the 32 bits,
    /// so any bit added later is enabled by All without changing its value.
    /// </summary>
    [CogDocSummary("Enumeration for the graphic degree of freedom enable constants of an interactive line.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineDOFConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogLineDOFConstants
    {
        /// <summary>
        /// Disables all interactive modification of the Line.
        /// </summary>
        [CogDocSummary("Disables all interactive modification of the Line.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineDOFConstants\"]/constant[@name=\"cogLineDOFNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// Enables interactive manipulation of the rotation of the line about the reference point.
        /// </summary>
        [CogDocSummary("Enables interactive manipulation of the rotation of the line about the reference point.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineDOFConstants\"]/constant[@name=\"cogLineDOFRotation\"]/CONTENT' />")]
        Rotation = 1,

        /// <summary>
        /// Enables interactive repositioning of the Line.
        /// </summary>
        [CogDocSummary("Enables interactive repositioning of the Line.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineDOFConstants\"]/constant[@name=\"cogLineDOFPosition\"]/CONTENT' />")]
        Position = unchecked ((int)0x80000000),

        /// <summary>
        /// Enables all degrees of freedom for the Line.
        /// </summary>
        [CogDocSummary("Enables all degrees of freedom for the Line.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineDOFConstants\"]/constant[@name=\"cogLineDOFAll\"]/CONTENT' />")]
        All = -1
    }

    /// <summary>
    /// Like the line adornment, this is a single-choice value and not a bit set. Or-ing two choices
    /// picks a third, unrelated shape. For example, Arrow | SolidArrow is 1 | 2 = 3, which is
    /// SolidSquare. The same value applies to whichever end of the segment it is assigned to. A
    /// zero-initialized field means None and draws nothing.
    /// </summary>
    [CogDocSummary("Enumeration for line segment endpoint adornments.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentAdornmentConstants\"]/CONTENT' />")]
    public enum CogLineSegmentAdornmentConstants
    {
        /// <summary>
        /// Show no adornments at the end of the line segment.
        /// </summary>
        [CogDocSummary("Show no adornments at the end of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentAdornmentConstants\"]/constant[@name=\"cogLineSegmentAdornmentNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// Show an open arrow head at the end of the line segment.
        /// </summary>
        [CogDocSummary("Show an open arrow head at the end of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentAdornmentConstants\"]/constant[@name=\"cogLineSegmentAdornmentArrow\"]/CONTENT' />")]
        Arrow=1,

        /// <summary>
        /// Show a solid (filled) arrow head at the end of the line segment.
        /// </summary>
        [CogDocSummary("Show a solid (filled) arrow head at the end of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentAdornmentConstants\"]/constant[@name=\"cogLineSegmentAdornmentSolidArrow\"]/CONTENT' />")]
        SolidArrow=2,

        /// <summary>
        /// Show a solid (filled) square at the end of the line segment.
        /// </summary>
        [CogDocSummary("Show a solid (filled) square at the end of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentAdornmentConstants\"]/constant[@name=\"cogLineSegmentAdornmentSolidSquare\"]/CONTENT' />")]
        SolidSquare=3,

        /// <summary>
        /// Show a solid (filled) circle at the end of the line segment.
        /// </summary>
        [CogDocSummary("Show a solid (filled) circle at the end of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentAdornmentConstants\"]/constant[@name=\"cogLineSegmentAdornmentSolidCircle\"]/CONTENT' />")]
        SolidCircle=4
    }

    /// <summary>
    /// BothPoints is 3, which is exactly StartPoint | EndPoint. A combination of the two point
    /// flags therefore formats as "BothPoints" rather than "StartPoint, EndPoint". Clearing
    /// StartPoint from BothPoints leaves EndPoint. Position is the sign bit. BothPoints | Position
    /// is 0x80000003, which is -2147483645 and still not All (-1). Checking for equality with All
    /// only succeeds when every bit is set. Test individual bits when deciding which handles to
    /// offer.
    /// </summary>
    [CogDocSummary("Enumeration for the degree of freedom constants of an interactive line segment.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogLineSegmentDOFConstants
    {
        /// <summary>
        /// Disables all interactive modification of the line segment.
        /// </summary>
        [CogDocSummary("Disables all interactive modification of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/constant[@name=\"cogLineSegmentDOFNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// Enables interactive manipulation of the start point of the line segment.
        /// </summary>
        [CogDocSummary("Enables interactive manipulation of the start point of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/constant[@name=\"cogLineSegmentDOFStartPoint\"]/CONTENT' />")]
        StartPoint = 1,

        /// <summary>
        /// Enables interactive manipulation of the end point of the line segment.
        /// </summary>
        [CogDocSummary("Enables interactive manipulation of the end point of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/constant[@name=\"cogLineSegmentDOFEndPoint\"]/CONTENT' />")]
        EndPoint = 2,

        /// <summary>
        /// Enables interactive manipulation of both points of the line segment.
        /// </summary>
        [CogDocSummary("Enables interactive manipulation of both points of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/constant[@name=\"cogLineSegmentDOFBothPoints\"]/CONTENT' />")]
        BothPoints = 3,

        /// <summary>
        /// Enables interactive manipulation of the position of the line segment.
        /// </summary>
        [CogDocSummary("Enables interactive manipulation of the position of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/constant[@name=\"cogLineSegmentDOFPosition\"]/CONTENT' />")]
        Position = unchecked ((int)0x80000000),

        /// <summary>
        /// Enables interactive manipulation of all degrees of freedom of the line segment.
        /// </summary>
        [CogDocSummary("Enables interactive manipulation of all degrees of freedom of the line segment.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogLineSegmentDOFConstants\"]/constant[@name=\"cogLineSegmentDOFAll\"]/CONTENT' />")]
        All = -1
    }
    
    /// <summary>
    /// The only named meanings are 0 and 255, the lowest and highest byte values. These fit a
    /// one-byte-per-pixel mask, and casting Care to byte gives 255 with no truncation. A freshly
    /// allocated, zero-filled mask buffer has every pixel set to DontCare. Pixels must be written
    /// as Care before a tool uses them. This is not a flags type, so intermediate values such as
    /// 128 are not a blend of the two. This enumeration gives them no meaning.
    /// </summary>
    [CogDocSummary("Enumeration of mask values that have a common meaning for all VisionPro mask images.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskPixelConstants\"]/CONTENT' />")]
    public enum CogMaskPixelConstants
    {
        /// <summary>
        /// Mask value used to indicate don't care pixels.  The exact interpretation of don't care
        /// pixels in a mask image will depend on the specific vision tool.  Typically, the
        /// corresponding image pixels are ignored when performing computations.
        /// </summary>
        [CogDocSummary("Mask value used to indicate don't care pixels.  The exact interpretation of don't care pixels in a mask image will depend on the specific vision tool.  Typically, the corresponding image pixels are ignored when performing computations.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskPixelConstants\"]/constant[@name=\"cogMaskPixelDontCare\"]/CONTENT' />")]
        DontCare = 0,

        /// <summary>
        /// Mask value used to indicate care.  Vision tools will treat the corresponding image pixel
        /// as they would if no mask image had been provided.
        /// </summary>
        [CogDocSummary("Mask value used to indicate care.  Vision tools will treat the corresponding image pixel as they would if no mask image had been provided.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskPixelConstants\"]/constant[@name=\"cogMaskPixelCare\"]/CONTENT' />")]
        Care = 255
    }

    /// <summary>
    /// Enumeration of transparency constants.
    /// </summary>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogMaskGraphicTransparencyConstants"]/CONTENT' />
    [CogDocSummary("Enumeration of transparency constants.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskGraphicTransparencyConstants\"]/CONTENT' />")]
    public enum CogMaskGraphicTransparencyConstants
    {
        /// <summary>
        /// The mask value is opaque.
        /// </summary>
        [CogDocSummary("The mask value is opaque.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskGraphicTransparencyConstants\"]/constant[@name=\"cogMaskGraphicTransparencyNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// The mask value is translucent.  A 50/50 color blend is performed with background.
        /// </summary>
        [CogDocSummary("The mask value is translucent.  A 50/50 color blend is performed with background.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskGraphicTransparencyConstants\"]/constant[@name=\"cogMaskGraphicTransparencyHalf\"]/CONTENT' />")]
        Half = 50,

        /// <summary>
        /// The mask value is transparent.
        /// </summary>
        [CogDocSummary("The mask value is transparent.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogMaskGraphicTransparencyConstants\"]/constant[@name=\"cogMaskGraphicTransparencyFull\"]/CONTENT' />")]
        Full = 100,

        // Names 267's height calculator tool shades its used pixels with (no source gives them), on the scale of
        // the others (percent of the image let through).
        Transparent = Full,
        ThreeQuartersTransparent = 75
    }

    /// <summary>
    /// Bit field of attributes for the iterator.  The bits indicate which operations
    /// are available at the current position of the iterator.
    /// </summary>
    /// <include file='CognexCore.merged.xml' path='//enum[@name="CogModelFeatureIteratorAttributeConstants"]/CONTENT' />
    [CogDocSummary("Bit field of attributes for the iterator.  The bits indicate which operations are available at the current position of the iterator.")]
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogModelFeatureIteratorAttributeConstants\"]/CONTENT' />")]
    [Flags]
    public enum CogModelFeatureIteratorAttributeConstants
    {
        /// <summary>
        /// When this bit is set, the iterator is positioned at the first item in the
        /// sequence.  In this state, there are no items before the iterator so calling
        /// MoveToPrevious will produce an error.  Note that 'First' does not imply the
        /// iterator is valid.
        /// </summary>
        [CogDocSummary("When this bit is set, the iterator is positioned at the first item in the sequence. In this state, there are no items before the iterator so calling MoveToPrevious will produce an error. Note that 'First' does not imply the iterator is valid.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogModelFeatureIteratorAttributeConstants\"]/constant[@name=\"cogModelFeatureIteratorAttributeFirst\"]/CONTENT' />")]
        First = 0x0001,

        /// <summary>
        /// When this bit is set, the iterator is positioned past the final item in the
        /// sequence and is invalid. In this state, calling MoveToNext or attempting to
        /// read item properties will produce an error. Moving to a valid item will
        /// validate the iterator.
        /// </summary>
        [CogDocSummary("When this bit is set, the iterator is positioned past the final item in the sequence and is invalid. In this state, calling MoveToNext or attempting to read item properties will produce an error. Moving to a valid item will validate the iterator.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogModelFeatureIteratorAttributeConstants\"]/constant[@name=\"cogModelFeatureIteratorAttributeEnd\"]/CONTENT' />")]
        End = 0x0004,

        /// <summary>
        /// When this bit is set, the iterator is not in a valid state. Attempting to read or write item properties
        /// of an invalid iterator will produce an error.  Iterator attribute properties can still be read.
        /// </summary>
        [CogDocSummary("When this bit is set, the iterator is not in a valid state. Attempting to read or write item properties of an invalid iterator will produce an error. Iterator attribute properties can still be read.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogModelFeatureIteratorAttributeConstants\"]/constant[@name=\"cogModelFeatureIteratorAttributeInvalid\"]/CONTENT' />")]
        Invalid = 0x0008
    }

    /// <summary>
    /// A handler follows the usual sender/event-args pattern. sender is the object that raised the
    /// event, and e carries the data for that one low-to-high transition. As with any multicast
    /// delegate, handlers attached to the same event run one after another on the raising thread,
    /// in the order they were added. If one handler throws, the handlers after it are not run.
    /// </summary>
    [CogDocSummary("Represents the method that will handle the LowToHigh event of a CogInputLine.  The method must have the same parameters as this delegate.")]
    [CogDocParam("e", "An instance of CogInputLineEventArgs containing the data for this event.")]
    [CogDocParam("sender", "The source of the event.")]
    public delegate void CogLowToHighEventHandler(object sender, CogInputLineEventArgs e);
}
