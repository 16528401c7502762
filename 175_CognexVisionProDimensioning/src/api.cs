/*
 * Declares flag enumerations that choose which items a dimensioning tool puts into its
 * CurrentRecord or LastRunRecord. There are sets for segment-to-circle, segment-to-ellipse,
 * segment-to-line and segment-to-segment distance, and for circle-circle intersection. Every
 * member other than None and All is a single bit, so callers combine members with bitwise OR and
 * test them with AND. None is 0, and All is -1, which sets every bit of the 32-bit int. The types
 * have no state or methods: their documentation comes from attributes that name entries in a
 * merged XML file by string path.
 */
namespace Cognex.VisionPro.Dimensioning {
  /// <summary>
  /// The Flags attribute changes how ToString treats combined values: 1|64 prints as
  /// "InputImageByReference, Arrow". A value whose bits no member set covers exactly, such as All
  /// &amp; ~Arrow = -65, prints as the number "-65", because only All names the high bits.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentCircleLastRunRecordDiagConstants {
    /// <summary>
    /// None is 0, so HasFlag(None) is true for every value of this type; to check that nothing is
    /// selected, compare the value with None instead of calling HasFlag.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1. The remarks path builds the constant name from a "cog" prefix plus the enum and
    /// member names, but it is a plain string, so renaming this member in C# leaves the path
    /// unchanged.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 1,
    /// <summary>
    /// Bit 4, not 2, because values 2 and 8 are unused in this enum. Reference and deep copy stay
    /// in separate bits, as in 1|4 = 5, and nothing in the type stops a caller from setting both at
    /// once.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a deep copy of the input image in the LastRunRecord.")]
    InputImageDeepCopy = 4,
    /// <summary>
    /// Bit 16, for the segment input; together with InputCircle and Arrow the three graphic flags
    /// OR to 16|32|64 = 112.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagSegment""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given line segment graphic in the LastRunRecord.")]
    Segment = 16,
    /// <summary>
    /// Bit 32, for the circle that is the second input of the distance, paired with Segment at bit
    /// 16.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagInputCircle""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given circle graphic in the LastRunRecord.")]
    InputCircle = 32,
    /// <summary>
    /// Bit 64 is the highest named bit; OR-ing every named flag gives 1|4|16|32|64 = 117, which is
    /// a different number from All.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagArrow""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include an arrow graphic indicating the distance in the LastRunRecord.")]
    Arrow = 64,
    /// <summary>
    /// All is -1, which is 0xFFFFFFFF as a 32-bit int, so AND-ing it with any member returns that
    /// member. It also covers bits 2 and 8 and every higher bit that no member names, so a value
    /// built from all the named flags (117) does not compare equal to All.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentCircleLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentCircleLastRunRecordDiagAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// CurrentRecord flags use the contiguous bits 1, 2 and 4, unlike the diagnostic LastRunRecord
  /// layout. The same number therefore means different items in the two kinds: Segment is 2 here
  /// but 16 in the segment-ellipse diagnostic enum.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseCurrentRecordConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentEllipseCurrentRecordConstants {
    /// <summary>
    /// Zero is also default for this type, so a field or array element of this enum that is never
    /// assigned reads as None, meaning no items are selected.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseCurrentRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1. The summary calls this a reference to the image, and this enum has no deep-copy
    /// member, unlike the diagnostic enums.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseCurrentRecordInputImage""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the CurrentRecord.")]
    InputImage = 1,
    /// <summary>
    /// Bit 2, for the segment graphic given as the first input.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseCurrentRecordSegment""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given line segment graphic in the CurrentRecord.")]
    Segment = 2,
    /// <summary>
    /// Bit 4; InputImage|Segment|Ellipse = 7 is the full set of named bits in this enum.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseCurrentRecordEllipse""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given ellipse graphic in the CurrentRecord.")]
    Ellipse = 4,
    /// <summary>
    /// All is -1 rather than 7, so a test such as (value &amp; Ellipse) != 0 succeeds for All, and
    /// so does a test for any bit added later.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseCurrentRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// This enum names no single item: its only members are None and All, so any value other than 0
  /// or -1 has no name and ToString prints it as a number.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentEllipseLastRunRecordConstants {
    /// <summary>
    /// Zero selects nothing; it is also the default of the type.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Every bit set; since no other member exists, All and None are the only values this enum
    /// names.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Uses the same bit layout as the segment-circle diagnostic enum, with Ellipse at bit 32 where
  /// that enum has InputCircle. The two are distinct types, so moving a value between them needs an
  /// explicit cast through the int value.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentEllipseLastRunRecordDiagConstants {
    /// <summary>
    /// Zero, and the default of the type, so a newly created field of this type requests no
    /// diagnostics.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1, the image by reference; compare bit 4 below, which asks for a deep copy instead.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 1,
    /// <summary>
    /// Bit 4; values 2 and 8 stay unnamed here as in the other diagnostic enums, so for example 2
    /// has no name and prints as "2".
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a deep copy of the input image in the LastRunRecord.")]
    InputImageDeepCopy = 4,
    /// <summary>
    /// Bit 16, the segment graphic; the summary calls this a copy, whereas the CurrentRecord enum's
    /// Segment at bit 2 is described as a reference.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagSegment""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given line segment graphic in the LastRunRecord.")]
    Segment = 16,
    /// <summary>
    /// Bit 32, the ellipse graphic; Segment|Ellipse = 48 asks for both input shapes without the
    /// arrow.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagEllipse""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given ellipse graphic in the LastRunRecord.")]
    Ellipse = 32,
    /// <summary>
    /// Bit 64, the arrow showing the distance; InputImageByReference|Arrow = 65 pairs the image
    /// with only the result graphic.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagArrow""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include an arrow indicating the distance in the LastRunRecord.")]
    Arrow = 64,
    /// <summary>
    /// -1 sets every bit, including 2, 8 and every bit above 64, so (All &amp; x) == x holds for
    /// any combination x of members.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentEllipseLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentEllipseLastRunRecordDiagAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// In this enum the summary attribute comes after the remarks attribute; the order of attributes
  /// has no effect on the values or on the Flags behavior.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineCurrentRecordConstants""]/CONTENT' />")]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  public enum CogDistanceSegmentLineCurrentRecordConstants {
    /// <summary>
    /// Zero selects nothing and is the default value of the type.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentLineCurrentRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1, the input image, described as a reference.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentLineCurrentRecordInputImage""]/CONTENT' />")]
    InputImage = 1,
    /// <summary>
    /// Bit 2, the segment graphic that is the first input.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given line segment graphic in the CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentLineCurrentRecordSegment""]/CONTENT' />")]
    Segment = 2,
    /// <summary>
    /// Bit 4, the line graphic; InputImage|Segment|Line = 7 covers every named bit here.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given line graphic in the CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentLineCurrentRecordLine""]/CONTENT' />")]
    Line = 4,
    /// <summary>
    /// -1 covers the named bits 1, 2 and 4 and every higher bit, so All &amp; ~Line = -5 has no
    /// name and prints as the number "-5".
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentLineCurrentRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Like the segment-ellipse LastRunRecord enum, this one names only None and All, so a caller can
  /// only turn the non-diagnostic record contents fully off or fully on by name.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentLineLastRunRecordConstants {
    /// <summary>
    /// Zero; comparing with None is the only test for an empty selection, because HasFlag(None) is
    /// always true.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Every bit set; because no single-bit member exists, AND tests against this enum can only
    /// check for All or None.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Diagnostic layout 1, 4, 16, 32, 64 as in the other distance tools, with Line at bit 32.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentLineLastRunRecordDiagConstants {
    /// <summary>
    /// Zero, so no diagnostic items; this is also the default of the type.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1 asks for the input image by reference.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 1,
    /// <summary>
    /// Bit 4 asks for a deep copy of the image. Setting 1|4 = 5 is representable, and the type does
    /// not forbid the combination.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a deep copy of the input image in the LastRunRecord.")]
    InputImageDeepCopy = 4,
    /// <summary>
    /// Bit 16; the summary says segment graphic, where the sibling enums say line segment.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagSegment""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given segment graphic in the LastRunRecord.")]
    Segment = 16,
    /// <summary>
    /// Bit 32, the line graphic; Line here is 32 but Line in the CurrentRecord enum is 4, so these
    /// values must not be mixed by number.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagLine""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given line graphic in the LastRunRecord.")]
    Line = 32,
    /// <summary>
    /// Bit 64, the distance arrow; Segment|Line|Arrow = 112 asks for all three graphics without the
    /// image.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagArrow""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include an arrow indicating the distance in the LastRunRecord.")]
    Arrow = 64,
    /// <summary>
    /// -1 includes every named bit and all unnamed ones, so masking All with any member returns
    /// that member unchanged.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentLineLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentLineLastRunRecordDiagAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Two inputs of the same kind are told apart by the A and B suffixes, using the contiguous
  /// CurrentRecord bits 2 and 4.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentCurrentRecordConstants""]/CONTENT' />")]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  public enum CogDistanceSegmentSegmentCurrentRecordConstants {
    /// <summary>
    /// Zero is the empty selection and the default value of the type.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentCurrentRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1, the input image by reference.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentCurrentRecordInputImage""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the CurrentRecord.")]
    InputImage = 1,
    /// <summary>
    /// Bit 2, line segment A.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentCurrentRecordSegmentA""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given line segment A graphic in the CurrentRecord.")]
    SegmentA = 2,
    /// <summary>
    /// Bit 4, line segment B; SegmentA|SegmentB = 6 asks for both inputs without the image, and
    /// InputImage|SegmentA|SegmentB = 7 asks for every named item.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentCurrentRecordSegmentB""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given line segment B graphic in the CurrentRecord.")]
    SegmentB = 4,
    /// <summary>
    /// -1 rather than 7, so bits beyond 4 are covered too; the named full set 7 does not compare
    /// equal to All.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentCurrentRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentCurrentRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Like the other segment LastRunRecord enums, this one names only None and All, so values other
  /// than 0 and -1 print as bare numbers.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentSegmentLastRunRecordConstants {
    /// <summary>
    /// Zero selects nothing.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Every bit set; this is the only named non-empty choice in this enum.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Diagnostic layout in which segments A and B take bits 16 and 32, the places other distance
  /// tools use for their two different shapes.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/CONTENT' />")]
  public enum CogDistanceSegmentSegmentLastRunRecordDiagConstants {
    /// <summary>
    /// Zero, and the default of the type.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1, the image by reference.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagInputImageByReference""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the LastRunRecord.")]
    InputImageByReference = 1,
    /// <summary>
    /// Bit 4, a deep copy of the image; bits 2 and 8 are again left unnamed.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagInputImageDeepCopy""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a deep copy of the input image in the LastRunRecord.")]
    InputImageDeepCopy = 4,
    /// <summary>
    /// Bit 16, a copy of segment A. In the CurrentRecord enum SegmentA is 2, so a value can't be
    /// moved between the two types by number.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagSegmentA""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given line segment A graphic in the LastRunRecord.")]
    SegmentA = 16,
    /// <summary>
    /// Bit 32, a copy of segment B; SegmentA|SegmentB = 48.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagSegmentB""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a copy of the given line segment B graphic in the LastRunRecord.")]
    SegmentB = 32,
    /// <summary>
    /// Bit 64, the distance arrow; SegmentA|SegmentB|Arrow = 112 asks for every graphic without the
    /// image.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagArrow""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include an arrow graphic indicating the distance in the LastRunRecord.")]
    Arrow = 64,
    /// <summary>
    /// -1 sets all 32 bits, so it covers each named diagnostic flag and any bit not named here.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogDistanceSegmentSegmentLastRunRecordDiagConstants""]/constant[@name=""cogDistanceSegmentSegmentLastRunRecordDiagAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// CurrentRecord layout for the circle-circle intersection, with circles A and B at bits 2 and 4
  /// in the same places as SegmentA and SegmentB.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleCurrentRecordConstants""]/CONTENT' />")]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  public enum CogIntersectCircleCircleCurrentRecordConstants {
    /// <summary>
    /// Zero selects nothing and is the type's default.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleCurrentRecordConstants""]/constant[@name=""cogIntersectCircleCircleCurrentRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// Bit 1, the input image; as in the other CurrentRecord enums, the summary describes it as a
    /// reference.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the input image in the CurrentRecord.")]
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleCurrentRecordConstants""]/constant[@name=""cogIntersectCircleCircleCurrentRecordInputImage""]/CONTENT' />")]
    InputImage = 1,
    /// <summary>
    /// Bit 2, circle A.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleCurrentRecordConstants""]/constant[@name=""cogIntersectCircleCircleCurrentRecordCircleA""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given circle A graphic in the CurrentRecord.")]
    CircleA = 2,
    /// <summary>
    /// Bit 4, circle B; CircleA|CircleB = 6 and InputImage|CircleA|CircleB = 7.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleCurrentRecordConstants""]/constant[@name=""cogIntersectCircleCircleCurrentRecordCircleB""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a reference to the given circle B graphic in the CurrentRecord.")]
    CircleB = 4,
    /// <summary>
    /// -1, so (All &amp; CircleB) == CircleB holds, and bits above 4 are set as well.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleCurrentRecordConstants""]/constant[@name=""cogIntersectCircleCircleCurrentRecordAll""]/CONTENT' />")]
    All = -1,
  }

  /// <summary>
  /// Unlike the three segment LastRunRecord enums, this non-diagnostic enum names an item, so it
  /// has a single-bit member between None and All.
  /// </summary>
  [System.Flags]
  [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordConstants""]/CONTENT' />")]
  public enum CogIntersectCircleCircleLastRunRecordConstants {
    /// <summary>
    /// Zero, so no intersection graphic is requested.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordNone""]/CONTENT' />")]
    None = 0,
    /// <summary>
    /// One bit, 1, stands for the graphic whatever the number of points the summary's "point(s)"
    /// allows; there is no separate bit for each point.
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordIntersectionPoints""]/CONTENT' />")]
    [Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute(@"Include a graphic indicating the intersection point(s) in the LastRunRecord.")]
    IntersectionPoints = 1,
    /// <summary>
    /// -1 includes bit 1 and every other bit, so AND-ing All with IntersectionPoints returns
    /// IntersectionPoints, and All &amp; ~IntersectionPoints = -2 has no name and prints as "-2".
    /// </summary>
    [Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute(@"<include file='CognexDimensioning.merged.xml' path='//enum[@name=""CogIntersectCircleCircleLastRunRecordConstants""]/constant[@name=""cogIntersectCircleCircleLastRunRecordAll""]/CONTENT' />")]
    All = -1,
  }
}
