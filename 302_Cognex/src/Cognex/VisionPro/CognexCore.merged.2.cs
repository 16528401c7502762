/*
 * Declares the public enumerations and the one event-handler delegate that shape-graphics code
 * uses to choose adornments, display and composition modes, and which interactive handles a shape
 * exposes. The enums without the Flags attribute each hold one exclusive choice, numbered upward
 * from a zero member that is also the type's default value. The Flags enums are bit sets that
 * callers combine with bitwise OR and test with bitwise AND. Every type here, and most members,
 * carry a summary attribute and a remarks attribute. The remarks text is an include path keyed on
 * the enum name and a constant name. No type here holds state or calls another.
 */
namespace Cognex.VisionPro
{
    using System;
    using Cognex.VisionPro.Implementation.Internal;

    /// <summary>
    /// A single choice, not a flags set. Values 0 to 2 each pick one style, and because None is 0,
    /// a field of this type that is never assigned reads as None.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for circular annulus section center arc adornment.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionCenterArcAdornmentConstants\"]/CONTENT' />")]
    public enum CogCircularAnnulusSectionCenterArcAdornmentConstants
    {
        [CogDocSummaryAttribute("Configures the circular annulus section to show no center arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionCenterArcAdornmentConstants\"]/constant[@name=\"cogCircularAnnulusSectionCenterArcAdornmentNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Configures the circular annulus section to show a solid center arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionCenterArcAdornmentConstants\"]/constant[@name=\"cogCircularAnnulusSectionCenterArcAdornmentSolidArc\"]/CONTENT' />")]
        SolidArc = 1,

        [CogDocSummaryAttribute("Configures the circular annulus section to show a dotted center arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionCenterArcAdornmentConstants\"]/constant[@name=\"cogCircularAnnulusSectionCenterArcAdornmentDottedArc\"]/CONTENT' />")]
        DottedArc = 2
    }

    /// <summary>
    /// Each member is a single bit, so a caller builds a set with bitwise OR. For example,
    /// SectionSpan | Radii is 9, and (value &amp; Radii) != 0 tells whether the radius handles are
    /// enabled.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for the graphic degree of freedom enable constants of an interactive circular annulus section shape.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/CONTENT' />")]
    [Flags()]
    public enum CogCircularAnnulusSectionDOFConstants
    {
        /// <summary>
        /// None has no bits, so Enum.HasFlag(None) returns true for every value. To test for a set
        /// with no enabled handles, compare value == None instead.
        /// </summary>
        [CogDocSummaryAttribute("Disables interactive manipulation of all degrees of freedom of the circular annulus section.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Enables interactive manipulation of the circular annulus section's AngleStart and AngleSpan up to two Pi.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFSectionSpan\"]/CONTENT' />")]
        SectionSpan = 1,

        [CogDocSummaryAttribute("Enables interactive manipulation of the circular annulus section's center arc end points, keeping the section height and opposite center arc end point constant. This typically modifies all geometric properties of the circular annulus section.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFEndPoints\"]/CONTENT' />")]
        EndPoints = 2,

        [CogDocSummaryAttribute("Enables interactive manipulation of the circular annulus section's curvature, keeping the two center arc end points constant. This typically modifies all geometric properties of the circular annulus section.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFBend\"]/CONTENT' />")]
        Bend = 4,

        /// <summary>
        /// Radii takes the bit with value 8, which the circular arc DOF enum below leaves unnamed.
        /// Casting an annulus-section set that includes Radii to CogCircularArcDOFConstants
        /// therefore carries a bit that the arc enum has no name for.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of the circular annulus section's start and end arcs radii, keeping the opposite arc's radius a constant. These handles modify the Radius and RadialScale properties of the circular annulus section.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFRadii\"]/CONTENT' />")]
        Radii = 8,

        /// <summary>
        /// The type itself does not tie this bit to SectionSpan, so 32 on its own is a valid value.
        /// Only code that reads the set can make it depend on SectionSpan; SectionSpan |
        /// SectionSpanFourPi is 33.
        /// </summary>
        [CogDocSummaryAttribute("Extends interactive manipulation of the circular annulus section's span up to four Pi. Note that if cogCircularAnnulusSectionDOFSectionSpan is not enabled, this DOF setting has no effect.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFSectionSpanFourPi\"]/CONTENT' />")]
        SectionSpanFourPi = 32,

        /// <summary>
        /// -2147483648 is int.MinValue, the single bit 0x80000000, so Position sits apart from the
        /// low bits. Any set containing Position is negative when cast to int, so a check such as
        /// (int)value &gt; 0 misses it, while (value &amp; Position) != 0 finds it.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of the X,Y position of the circular annulus section's center.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFPosition\"]/CONTENT' />")]
        Position = -2147483648,

        /// <summary>
        /// -1 has every bit set in two's complement. All therefore contains Position and every
        /// other member, and also any bit that no member names. All &amp; ~Position removes only
        /// the position handle.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of all degrees of freedom of the circular annulus section.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDOFConstants\"]/constant[@name=\"cogCircularAnnulusSectionDOFAll\"]/CONTENT' />")]
        All = -1
    }

    /// <summary>
    /// Uses the same numbering as the arc and composite direction-adornment enums in this namespace
    /// (None 0, Arrow 1, SolidArrow 2). The types are distinct, so passing one where another is
    /// expected needs an explicit cast, which maps by number rather than by name.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for circular annulus section direction adornments.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDirectionAdornmentConstants\"]/CONTENT' />")]
    public enum CogCircularAnnulusSectionDirectionAdornmentConstants
    {
        [CogDocSummaryAttribute("Configures the circular annulus arcs, or radial lines, to show no direction adornment.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDirectionAdornmentConstants\"]/constant[@name=\"cogCircularAnnulusSectionDirectionAdornmentNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Configures the circular annulus arcs, or radial lines, to show an open arrow direction adornment.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDirectionAdornmentConstants\"]/constant[@name=\"cogCircularAnnulusSectionDirectionAdornmentArrow\"]/CONTENT' />")]
        Arrow = 1,

        [CogDocSummaryAttribute("Configures the circular annulus arcs, or radial lines, to show a solid arrow direction adornment.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularAnnulusSectionDirectionAdornmentConstants\"]/constant[@name=\"cogCircularAnnulusSectionDirectionAdornmentSolidArrow\"]/CONTENT' />")]
        SolidArrow = 2
    }

    /// <summary>
    /// Values 0 to 4 are consecutive and exclusive. An int cast to this type outside that range
    /// still compiles and yields an unnamed value, so Enum.IsDefined is the way to reject such
    /// input.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for circular arc end point adornments.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcAdornmentConstants\"]/CONTENT' />")]
    public enum CogCircularArcAdornmentConstants
    {
        [CogDocSummaryAttribute("Show no adornments at the end of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcAdornmentConstants\"]/constant[@name=\"cogCircularArcAdornmentNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Show an open arrow head at the end of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcAdornmentConstants\"]/constant[@name=\"cogCircularArcAdornmentArrow\"]/CONTENT' />")]
        Arrow = 1,

        [CogDocSummaryAttribute("Show a solid (filled) arrow head at the end of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcAdornmentConstants\"]/constant[@name=\"cogCircularArcAdornmentSolidArrow\"]/CONTENT' />")]
        SolidArrow = 2,

        [CogDocSummaryAttribute("Show a solid (filled) square at the end of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcAdornmentConstants\"]/constant[@name=\"cogCircularArcAdornmentSolidSquare\"]/CONTENT' />")]
        SolidSquare = 3,

        [CogDocSummaryAttribute("Show a solid (filled) circle at the end of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcAdornmentConstants\"]/constant[@name=\"cogCircularArcAdornmentSolidCircle\"]/CONTENT' />")]
        SolidCircle = 4
    }

    /// <summary>
    /// The bit layout matches the annulus section DOF enum, without Radii: ArcSpan 1, EndPoints 2,
    /// Bend 4, ArcSpanFourPi 32, and Position as the sign bit. The handles the two enums share
    /// therefore line up by number when one is cast to the other.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for the graphic degree of freedom enable constants of an interactive circular arc shape.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/CONTENT' />")]
    [Flags()]
    public enum CogCircularArcDOFConstants
    {
        [CogDocSummaryAttribute("Disables interactive manipulation of all degrees of freedom of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFNone\"]/CONTENT' />")]
        None = 0,

        /// <summary>
        /// ArcSpan is the lowest bit, the same bit as SectionSpan in the annulus section enum
        /// above.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of the circular arc's AngleStart and AngleSpan up to two Pi.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFArcSpan\"]/CONTENT' />")]
        ArcSpan = 1,

        [CogDocSummaryAttribute("Enables interactive manipulation of the circular arc's end points, keeping the arc height and opposite end point constant. This typically modifies all geometric properties of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFEndPoints\"]/CONTENT' />")]
        EndPoints = 2,

        [CogDocSummaryAttribute("Enables interactive manipulation of the circular arc's curvature, keeping the two end points constant. This typically modifies all geometric properties of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFBend\"]/CONTENT' />")]
        Bend = 4,

        /// <summary>
        /// As in the annulus section enum, this bit is independent in the type itself, so
        /// ArcSpanFourPi set without ArcSpan is representable. The value with both set is 33.
        /// </summary>
        [CogDocSummaryAttribute("Extends interactive manipulation of the circular arc's span up to four Pi. Note that if cogCircularArcDOFArcSpan is not enabled, this DOF setting has no effect.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFArcSpanFourPi\"]/CONTENT' />")]
        ArcSpanFourPi = 32,

        [CogDocSummaryAttribute("Enables interactive manipulation of the X,Y position of the circular arc's center.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFPosition\"]/CONTENT' />")]
        Position = -2147483648,

        /// <summary>
        /// All is -1 rather than the OR of the named members, which is 0x80000027 (1 + 2 + 4 + 32
        /// plus the sign bit). A set built by OR-ing every named member is therefore not equal to
        /// All and prints as a list of names rather than as All.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of all degrees of freedom of the circular arc.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDOFConstants\"]/constant[@name=\"cogCircularArcDOFAll\"]/CONTENT' />")]
        All = -1
    }

    [CogDocSummaryAttribute("Enumeration for circular arc direction adornments.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDirectionAdornmentConstants\"]/CONTENT' />")]
    public enum CogCircularArcDirectionAdornmentConstants
    {
        /// <summary>
        /// Unlike CogCircularArcAdornmentConstants, this enum has no square or circle members.
        /// Casting an end-point adornment value of 3 or 4 to this type gives an unnamed value.
        /// </summary>
        [CogDocSummaryAttribute("Show no adornment to indicate arc direction.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDirectionAdornmentConstants\"]/constant[@name=\"cogCircularArcDirectionAdornmentNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Show an open arrow adornment to indicate arc direction.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDirectionAdornmentConstants\"]/constant[@name=\"cogCircularArcDirectionAdornmentArrow\"]/CONTENT' />")]
        Arrow = 1,

        [CogDocSummaryAttribute("Show a solid arrow adornment to indicate arc direction.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDirectionAdornmentConstants\"]/constant[@name=\"cogCircularArcDirectionAdornmentSolidArrow\"]/CONTENT' />")]
        SolidArrow = 2
    }

    /// <summary>
    /// Mathematical is 0, so it is the value of default(CogCircularArcDisplayModeConstants) and of
    /// any field of this type that is never assigned.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for circular arc display modes.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDisplayModeConstants\"]/CONTENT' />")]
    public enum CogCircularArcDisplayModeConstants
    {
        [CogDocSummaryAttribute("Display the arc with the normal geometric radius specified in the Radius property.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDisplayModeConstants\"]/constant[@name=\"cogCircularArcDisplayModeMathematical\"]/CONTENT' />")]
        Mathematical = 0,

        /// <summary>
        /// This enum has no Flags attribute, so OR-ing Mathematical and Screen just gives 1 again
        /// and carries no combined meaning.
        /// </summary>
        [CogDocSummaryAttribute("Display the arc with the screen radius specified in the DisplayedRadiusInScreenPixels property.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCircularArcDisplayModeConstants\"]/constant[@name=\"cogCircularArcDisplayModeScreen\"]/CONTENT' />")]
        Screen = 1
    }

    /// <summary>
    /// Follows the .NET event pattern of a sender plus an event-args object. As a multicast
    /// delegate, the handlers added with += run one after another in the order they were added. An
    /// exception thrown by one handler stops the later handlers from running.
    /// </summary>
    [CogDocSummaryAttribute("Represents the method that will handle the Complete event of an ICogAcqFifo.  The method must have the same parameters as this delegate.")]
    [CogDocParamAttribute("sender", "The source of the event.")]
    [CogDocParamAttribute("e", "An instance of CogCompleteEventArgs containing the data for this event.")]
    public delegate void CogCompleteEventHandler(object sender, CogCompleteEventArgs e);

    /// <summary>
    /// Not a flags enum, so the four values are exclusive choices. Uniform is 0 and is the default
    /// for an unassigned field.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration of composite shape composition modes.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeCompositionModeConstants\"]/CONTENT' />")]
    public enum CogCompositeShapeCompositionModeConstants
    {
        [CogDocSummaryAttribute("In this mode, the shape will act as a single rigid unified shape, with one color, line style, etc. Graphics properties of the composite are propagated to the sub-shapes.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeCompositionModeConstants\"]/constant[@name=\"cogCompositeShapeCompositionModeUniform\"]/CONTENT' />")]
        Uniform = 0,

        [CogDocSummaryAttribute("In this mode, the shape will act as a conglomerate of shapes with many different colors, line styles, etc. Graphics properties of the composite are not propagated to the sub-shapes.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeCompositionModeConstants\"]/constant[@name=\"cogCompositeShapeCompositionModeFreeform\"]/CONTENT' />")]
        Freeform = 1,

        // Modes 267's plane estimator (Subset) and cross-section area operator (Union) set (no source gives their
        // values: the next free numbers).
        Subset = 2,
        /// <summary>
        /// C# does not require enum values to be unique. A member added after Union with a reused
        /// number would compile and silently alias an existing mode, so the next distinct value is
        /// 4.
        /// </summary>
        Union = 3
    }

    /// <summary>
    /// Size 1, Rotation 2, Skew 4 and Scale 8 fill the four low bits, so Size | Rotation | Scale is
    /// 11. Position again takes the sign bit.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for the graphic degree of freedom enable constants of an interactive composite shape.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/CONTENT' />")]
    [Flags()]
    public enum CogCompositeShapeDOFConstants
    {
        /// <summary>
        /// Assigning None clears every handle, Position included, because it has no bits set.
        /// </summary>
        [CogDocSummaryAttribute("Disables interactive manipulation of all degrees of freedom of the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Enables interactive manipulation of the size of the graphics contained in the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFSize\"]/CONTENT' />")]
        Size = 1,

        [CogDocSummaryAttribute("Enables interactive manipulation of rotation of the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFRotation\"]/CONTENT' />")]
        Rotation = 2,

        [CogDocSummaryAttribute("Enables interactive manipulation of skew of the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFSkew\"]/CONTENT' />")]
        Skew = 4,

        [CogDocSummaryAttribute("Enables interactive manipulation of scale of the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFScale\"]/CONTENT' />")]
        Scale = 8,

        /// <summary>
        /// Because this value is negative, comparing or sorting DOF sets by their numeric value
        /// puts any set that includes Position before every set that does not.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of X,Y position of the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFPosition\"]/CONTENT' />")]
        Position = -2147483648,

        /// <summary>
        /// All is -1 rather than the OR of the five named bits (0x8000000F). All ^ Skew therefore
        /// still leaves set many bits that no member names.
        /// </summary>
        [CogDocSummaryAttribute("Enables interactive manipulation of all degrees of freedom of the composite shape.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDOFConstants\"]/constant[@name=\"cogCompositeShapeDOFAll\"]/CONTENT' />")]
        All = -1
    }

    /// <summary>
    /// None is 0 and the default. The 0/1/2 layout matches the other two direction-adornment enums,
    /// so casting between them keeps the member names.
    /// </summary>
    [CogDocSummaryAttribute("Enumeration for composite shape direction adornments.")]
    [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDirectionAdornmentConstants\"]/CONTENT' />")]
    public enum CogCompositeShapeDirectionAdornmentConstants
    {
        [CogDocSummaryAttribute("Configures the composite shape to show no adornment in this direction.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDirectionAdornmentConstants\"]/constant[@name=\"cogCompositeShapeDirectionAdornmentNone\"]/CONTENT' />")]
        None = 0,

        [CogDocSummaryAttribute("Configures the composite shape to show an open arrow adornment in this direction.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDirectionAdornmentConstants\"]/constant[@name=\"cogCompositeShapeDirectionAdornmentArrow\"]/CONTENT' />")]
        Arrow = 1,

        /// <summary>
        /// SolidArrow is the highest value here, at 2. A value of 3 or more cast to this type has
        /// no name and would show as a plain number in ToString.
        /// </summary>
        [CogDocSummaryAttribute("Configures the composite shape to show a solid arrow adornment in this direction.")]
        [CogDocRemarksAttribute("<include file='CognexCore.merged.xml' path='//enum[@name=\"CogCompositeShapeDirectionAdornmentConstants\"]/constant[@name=\"cogCompositeShapeDirectionAdornmentSolidArrow\"]/CONTENT' />")]
        SolidArrow = 2
    }
}
