/*
 * Declares the option sets for a caliper edge-finding tool and a circle-finding tool: which data
 * go into the current and last-run records, which result graphics to draw, how results are sorted,
 * which 1D coordinate space a position is measured in, and which stage time a result reports. The
 * record and graphic sets are [Flags] enums, so callers combine members with bitwise OR and test
 * them with AND, while the sort, space and time sets pick exactly one value. Each flag set has
 * None = 0 and All = -1. The descriptive text for every type and member is passed as an attribute
 * argument rather than written as an XML doc comment.
 */
using System;

namespace Cognex.VisionPro.Caliper
{
    /// <summary>
    /// Bit set for the caliper's current record. Members combine with OR, so InputImage | Region
    /// gives 1 | 2 = 3, which selects both.
    /// </summary>
    [Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperCurrentRecordConstants\"]/CONTENT' />")]
    public enum CogCaliperCurrentRecordConstants : int
    {
        /// <summary>
        /// Zero has no bits, so flags.HasFlag(None) is true for every value; test for "nothing
        /// selected" with flags == None instead.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperCurrentRecordConstants\"]/constant[@name=\"cogCaliperCurrentRecordNone\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not create records for any images or any graphics.")]
        None = 0,
        /// <summary>
        /// Bit 0 (value 1). Test it with (flags &amp; InputImage) != 0, so that other bits set
        /// alongside it do not affect the result.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the current InputImage. This bit must be set to see any graphics.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperCurrentRecordConstants\"]/constant[@name=\"cogCaliperCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1,
        /// <summary>
        /// Bit 1 (value 2). It is independent of InputImage, so Region alone is 2 and Region
        /// together with InputImage is 3.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the current Region.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperCurrentRecordConstants\"]/constant[@name=\"cogCaliperCurrentRecordRegion\"]/CONTENT' />")]
        Region = 2,
        /// <summary>
        /// In 32-bit two's complement, -1 has every bit set. So (All &amp; Region) != 0 holds, and
        /// All also carries bits that have no named member here. A mask of only the named bits, 1 |
        /// 2 = 3, is not equal to All.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperCurrentRecordConstants\"]/constant[@name=\"cogCaliperCurrentRecordAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Create records for all images and all graphics.")]
        All = -1,
    }

    /// <summary>
    /// Bit set for the non-diagnostic part of the last-run record. The named bits are 2, 4, 8 and
    /// 16, and the value 1 has no member in this type. OR-ing all four named bits gives 30, not -1.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/CONTENT' />")]
    [Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogCaliperLastRunRecordConstants : int
    {
        /// <summary>
        /// Zero means no record data. As with every flags type here, HasFlag(None) is always true,
        /// so check for None by equality.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/constant[@name=\"cogCaliperLastRunRecordNone\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not create records for any images or any graphics.")]
        None = 0,
        /// <summary>
        /// Value 2 is the same number as CogCaliperCurrentRecordConstants.Region. The two are
        /// distinct enum types, so casting through int keeps the number but not the meaning.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the found edges on the last run image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/constant[@name=\"cogCaliperLastRunRecordEdges\"]/CONTENT' />")]
        Edges = 2,
        /// <summary>
        /// Bit 2 (value 4). For example, Edges | ProjectionGraph = 2 | 4 = 6.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/constant[@name=\"cogCaliperLastRunRecordProjectionGraph\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the projection graph.")]
        ProjectionGraph = 4,
        /// <summary>
        /// Bit 3 (value 8). It is a separate bit from ProjectionGraph, so either graph, or both,
        /// can be requested; ProjectionGraph | FilteredProjectionGraph = 12.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the filtered projection graph.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/constant[@name=\"cogCaliperLastRunRecordFilteredProjectionGraph\"]/CONTENT' />")]
        FilteredProjectionGraph = 8,
        /// <summary>
        /// Bit 4 (value 16). Adding it to Edges | ProjectionGraph | FilteredProjectionGraph gives 2
        /// + 4 + 8 + 16 = 30.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/constant[@name=\"cogCaliperLastRunRecordEdges2\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the found edges in the region data.")]
        Edges2 = 16,
        /// <summary>
        /// -1 sets every bit, including the unnamed value 1. A combined mask of 30 therefore
        /// compares unequal to All, even though it contains every named member.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordConstants\"]/constant[@name=\"cogCaliperLastRunRecordAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Create records for all images and all graphics.")]
        All = -1,
    }

    /// <summary>
    /// Bit set for the diagnostic part of the last-run record. The named bits are 1, 4, 16 and 32,
    /// and values 2 and 8 have no member here. For example, InputImageDeepCopy | Region |
    /// TransformedRegionPixels = 4 + 16 + 32 = 52.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/CONTENT' />")]
    [Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogCaliperLastRunRecordDiagConstants : int
    {
        /// <summary>
        /// Zero selects no diagnostic data. Combining None with any member by OR leaves that member
        /// unchanged.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/constant[@name=\"cogCaliperLastRunRecordDiagNone\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not create records for any images or any graphics.")]
        None = 0,
        /// <summary>
        /// Bit 0 (value 1). It is a separate bit from InputImageDeepCopy, so the type itself does
        /// not stop both from being set: InputImageByReference | InputImageDeepCopy = 5.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.  You must set this bit, if you set any last run graphics bits.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/constant[@name=\"cogCaliperLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1,
        /// <summary>
        /// Bit 2 (value 4). Bit 1 is skipped, so a test such as (flags &amp; 4) != 0 checks only
        /// this member.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a deep copy of the input image in the LastRunRecord.  You must set this bit, if you set any last run graphics bits.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/constant[@name=\"cogCaliperLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
        InputImageDeepCopy = 4,
        /// <summary>
        /// Bit 4 (value 16). It has the same name as CogCaliperCurrentRecordConstants.Region but a
        /// different number (2 there), so the two do not convert by value.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/constant[@name=\"cogCaliperLastRunRecordDiagRegion\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the Region.")]
        Region = 16,
        /// <summary>
        /// Bit 5 (value 32), the highest named bit in this type. OR-ing all four named members
        /// gives 1 + 4 + 16 + 32 = 53.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Generate a record containing the pixels within the Region.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/constant[@name=\"cogCaliperLastRunRecordDiagTransformedRegionPixels\"]/CONTENT' />")]
        TransformedRegionPixels = 32,
        /// <summary>
        /// -1 also turns on bits 1, 3 and every bit above 5, none of which is named, so All is
        /// wider than the 53 formed from the named members.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperLastRunRecordDiagConstants\"]/constant[@name=\"cogCaliperLastRunRecordDiagAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Create records for all images and all graphics.")]
        All = -1,
    }

    /// <summary>
    /// Bit set naming the result graphics to produce. Only two bits are named, so TipText | Edges =
    /// 3 covers every named member, yet it still differs from All.
    /// </summary>
    [Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Constants used to specify desired result graphics for CreateResultGraphics().")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperResultGraphicConstants\"]/CONTENT' />")]
    public enum CogCaliperResultGraphicConstants : int
    {
        /// <summary>
        /// Bit 0 (value 1). It can be set alone or together with Edges.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperResultGraphicConstants\"]/constant[@name=\"cogCaliperResultGraphicTipText\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Add tooltip text to each result.")]
        TipText = 1,
        /// <summary>
        /// Bit 1 (value 2). Tested with (flags &amp; Edges) != 0, it stays true whether or not
        /// TipText is also set.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw the found edge(s) as line segment(s).  The length of the edge(s) is determined by the region's Y Axis length.  Two edges are drawn when in edge pair mode.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperResultGraphicConstants\"]/constant[@name=\"cogCaliperResultGraphicEdges\"]/CONTENT' />")]
        Edges = 2,
        /// <summary>
        /// -1 sets every bit, so it includes TipText and Edges plus every unnamed bit. Comparing a
        /// mask of 3 to All by equality gives false.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperResultGraphicConstants\"]/constant[@name=\"cogCaliperResultGraphicAll\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Draw all the result graphics.")]
        All = -1,
    }

    /// <summary>
    /// Not a flags type, so exactly one sort mode is chosen and OR-ing members has no defined
    /// meaning. Values start at 1, so a default(CogCaliperSortModeConstants) field holds 0, which
    /// matches no member, and Enum.IsDefined returns false for it.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of ways in which caliper results may be sorted.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSortModeConstants\"]/CONTENT' />")]
    public enum CogCaliperSortModeConstants : int
    {
        /// <summary>
        /// Value 1. It is the lowest named mode, not the default, because the runtime default for
        /// an enum field is 0.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Sort by score - largest score first unless ReverseSortOrder is true.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSortModeConstants\"]/constant[@name=\"cogCaliperSortModeScore\"]/CONTENT' />")]
        Score = 1,
        /// <summary>
        /// Value 2. Because this is not a flags type, 2 is a distinct choice, not a bit that can be
        /// added to Score.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSortModeConstants\"]/constant[@name=\"cogCaliperSortModePosition\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Sort by position - smallest position first unless ReverseSortOrder is true.")]
        Position = 2,
        /// <summary>
        /// Value 3. It equals Score | Position numerically (1 | 2 = 3), which is why members of
        /// this type must not be combined as flags.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSortModeConstants\"]/constant[@name=\"cogCaliperSortModeDistance\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Sort by distance - smallest distance first unless ReverseSortOrder is true.")]
        Distance = 3,
    }

    /// <summary>
    /// Selects one 1D coordinate space by value. As with the sort modes, members run from 1 to 3,
    /// so an unset field holds 0, which matches no member.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of 1D coordinate spaces that Caliper uses.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSpaceConstants\"]/CONTENT' />")]
    public enum CogCaliperSpaceConstants : int
    {
        /// <summary>
        /// Value 1. Values from this type are compared by equality, not by bit tests, since they
        /// are not flags.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSpaceConstants\"]/constant[@name=\"cogCaliperSpaceProjection\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Space where zero corresponds to the left edge of the projection image.")]
        Projection = 1,
        /// <summary>
        /// Value 2. Equal in number to CogCaliperTimeConstants.Filter, but a different type, so a
        /// value must not be passed where the other type is expected through an int cast.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Space where zero corresponds to the left edge of the filtered image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSpaceConstants\"]/constant[@name=\"cogCaliperSpaceFilter\"]/CONTENT' />")]
        Filter = 2,
        /// <summary>
        /// Value 3. Numerically equal to Projection | Filter, so a bit test such as (space &amp;
        /// Projection) != 0 would wrongly match Result; use equality.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Space where zero corresponds to the center of the projection image.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperSpaceConstants\"]/constant[@name=\"cogCaliperSpaceResult\"]/CONTENT' />")]
        Result = 3,
    }

    /// <summary>
    /// Selects which stage time is requested, one value at a time. Values 1 to 4 each name a stage,
    /// and 0, the default for an unset field, names none.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of times that may be requested from Caliper results.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperTimeConstants\"]/CONTENT' />")]
    public enum CogCaliperTimeConstants : int
    {
        /// <summary>
        /// Value 1. The time members share numbers with CogCaliperSpaceConstants (1 for Projection,
        /// 2 for Filter) but are a separate type.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperTimeConstants\"]/constant[@name=\"cogCaliperTimeProjection\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Time in milliseconds for the projection.")]
        Projection = 1,
        /// <summary>
        /// Value 2. This is the same number as the space enum's Filter member, so any mapping
        /// between the two types has to be written explicitly.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Time in milliseconds for the filtering.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperTimeConstants\"]/constant[@name=\"cogCaliperTimeFilter\"]/CONTENT' />")]
        Filter = 2,
        /// <summary>
        /// Value 3. Not a flags type, so it is not the union of Projection and Filter even though 1
        /// | 2 = 3.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Time in milliseconds for the scoring.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperTimeConstants\"]/constant[@name=\"cogCaliperTimeScore\"]/CONTENT' />")]
        Score = 3,
        /// <summary>
        /// Value 4, the highest member. An int above 4 or below 1 cast to this type is not a named
        /// member.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogCaliperTimeConstants\"]/constant[@name=\"cogCaliperTimeEdgeDetect\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Time in milliseconds for the edge detection.")]
        EdgeDetect = 4,
    }

    /// <summary>
    /// Bit set for the circle tool's current record. Its named bits 1, 2, 4 and 8 are contiguous,
    /// so OR-ing all of them gives 15, which still differs from All at -1.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/CONTENT' />")]
    [Flags]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
    public enum CogFindCircleCurrentRecordConstants : int
    {
        /// <summary>
        /// Zero means no record data, and HasFlag(None) is true for any value.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/constant[@name=\"cogFindCircleCurrentRecordNone\"]/CONTENT' />")]
        None = 0,
        /// <summary>
        /// Bit 0 (value 1). For example, InputImage | ExpectedCircularArc = 3.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the input image in the CurrentRecord.")]
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/constant[@name=\"cogFindCircleCurrentRecordInputImage\"]/CONTENT' />")]
        InputImage = 1,
        /// <summary>
        /// Bit 1 (value 2). It is independent of InputImage, so the arc can be included with or
        /// without the image.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/constant[@name=\"cogFindCircleCurrentRecordExpectedCircularArc\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the ExpectedCircularArc in the CurrentRecord.")]
        ExpectedCircularArc = 2,
        /// <summary>
        /// Bit 2 (value 4). For example, InputImage | CaliperRegions = 5.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/constant[@name=\"cogFindCircleCurrentRecordCaliperRegions\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all of caliper regions, non-interactive, in the CurrentRecord.")]
        CaliperRegions = 4,
        /// <summary>
        /// Bit 3 (value 8), the highest named bit. It is separate from CaliperRegions, so either
        /// one can be requested alone; together they give 12.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/constant[@name=\"cogFindCircleCurrentRecordInteractiveCaliperSize\"]/CONTENT' />")]
        [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a point marker that can be used to adjust the size of the caliper regions in the Current Record.")]
        InteractiveCaliperSize = 8,
        /// <summary>
        /// -1 sets every bit, so it includes all four named bits (15) plus every unnamed higher
        /// bit, and it is not equal to 15.
        /// </summary>
        [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCaliper.merged.xml' path='//enum[@name=\"CogFindCircleCurrentRecordConstants\"]/constant[@name=\"cogFindCircleCurrentRecordAll\"]/CONTENT' />")]
        All = -1,
    }
}
