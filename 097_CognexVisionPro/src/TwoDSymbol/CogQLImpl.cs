/*
 * Defines the option and flag values that configure a 2D symbol reading tool: the character set
 * for decoded strings, which items go into the tool's current and last-run records, the Data
 * Matrix ECC level, and the modes for non-conformant modules, perspective, algorithm choice and
 * polarity. Each is an int-backed enum whose members carry CogDocSummary and CogDocRemarks
 * attributes. Each remarks entry names a merged XML help file and gives an XPath to the matching
 * enum and constant. The three record enums are bit flags to be OR-ed together, while every other
 * enum holds exactly one member at a time. The order in which the two attributes appear varies
 * between members, which C# ignores.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.TwoDSymbol
{
  /// <summary>
  /// Members are plain values, not flags, so a setting holds one of them. The numbers match the
  /// Windows code page identifiers for these character sets, so casting a member to int gives an
  /// identifier that System.Text.Encoding.GetEncoding(int) takes wherever the runtime provides that
  /// code page. No member is 0, so default(Cog2DSymbolCodePageConstants) is an unnamed value and
  /// Enum.IsDefined returns false for it; a field of this type needs an explicit member.
  /// </summary>
  [CogDocSummary("Enumeration of 2D Symbol Code Pages. The Code Page designates which character set should be used to construct decoded symbol strings.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCodePageConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolCodePageConstants : int
  {
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCodePageConstants\"]/constant[@name=\"cog2DSymbolCodePageSimplifiedChinese\"]/CONTENT' />")]
    [CogDocSummary("Construct decoded strings using the Simplified Chinese Code Page (character set).")]
    SimplifiedChinese = 936,
    [CogDocSummary("Construct decoded strings using the Korean Code Page (character set).")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCodePageConstants\"]/constant[@name=\"cog2DSymbolCodePageKorean\"]/CONTENT' />")]
    Korean = 949,
    [CogDocSummary("Construct decoded strings using the Japanese Code Page (character set).")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCodePageConstants\"]/constant[@name=\"cog2DSymbolCodePageJapanese\"]/CONTENT' />")]
    Japanese = 932,
    /// <summary>
    /// Members are not in numeric order, which changes nothing; only each number matters, because
    /// casts between int and this enum go through the number, not the position.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCodePageConstants\"]/constant[@name=\"cog2DSymbolCodePageANSILatin1\"]/CONTENT' />")]
    [CogDocSummary("Construct decoded strings using the ANSI (Latin 1) character set. This is the typical code page setting for ASCII encoded symbols.")]
    ANSILatin1 = 1252,
  }

  /// <summary>
  /// Each member other than All and None is a distinct single bit, so a selection is the bitwise OR
  /// of the wanted items and each item is tested with (value &amp; flag) != 0. For example,
  /// InputImage | SearchRegion | NominalGrid is 16 + 32 + 64 = 112, and 112 &amp; TrainRegion is
  /// 112 &amp; 2 = 0, so the train region is left out of that selection.
  /// </summary>
  [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/CONTENT' />")]
  [Flags]
  public enum Cog2DSymbolCurrentRecordConstants : int
  {
    /// <summary>
    /// -1 has all 32 bits set in two's complement, so All contains every member's bit and also the
    /// bits no member names. (All &amp; flag) != 0 holds for every flag. One item can be dropped
    /// with All &amp; ~flag, e.g. All &amp; ~InputImage is -1 &amp; -17 = -17.
    /// </summary>
    [CogDocSummary("Include all possible records in the CurrentRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordAll\"]/CONTENT' />")]
    All = -1,
    [CogDocSummary("Include the input image in the CurrentRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordInputImage\"]/CONTENT' />")]
    InputImage = 16,
    /// <summary>
    /// Named bits run from 256 down to 1 with 4 and 8 unnamed; a value holding those bits keeps
    /// them through casts and masks but matches no member.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordTrainedLocatedCenter\"]/CONTENT' />")]
    [CogDocSummary("Display a point marker that represents the center of the located symbol on the TrainImage in the CurrentRecord.")]
    TrainedLocatedCenter = 256,
    [CogDocSummary("Include the (non-interactive) result grid produced by Train() in the CurrentRecord. By default, it is displayed as a dark green affine rectangle.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordTrainResultGrid\"]/CONTENT' />")]
    TrainResultGrid = 128,
    [CogDocSummary("Include the (interactive) nominal grid to be used for training in the CurrentRecord. By default, it is displayed as a magenta affine rectangle.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordNominalGrid\"]/CONTENT' />")]
    NominalGrid = 64,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordSearchRegion\"]/CONTENT' />")]
    [CogDocSummary("Include the (interactive) search region to be used for finding and decoding symbols in the CurrentRecord.")]
    SearchRegion = 32,
    [CogDocSummary("Include the (interactive) train region in the CurrentRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordTrainRegion\"]/CONTENT' />")]
    TrainRegion = 2,
    [CogDocSummary("Include the entire train image in the CurrentRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordTrainImage\"]/CONTENT' />")]
    TrainImage = 1,
    /// <summary>
    /// Zero has no bits, so HasFlag(None) is true for every value and value &amp; None is always 0;
    /// test for an empty selection with value == None instead.
    /// </summary>
    [CogDocSummary("Do not include any records in the CurrentRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolCurrentRecordConstants\"]/constant[@name=\"cog2DSymbolCurrentRecordNone\"]/CONTENT' />")]
    None = 0,
  }

  /// <summary>
  /// Not a flags enum: each member's number equals its ECC level, so (int)Level140 is 140 and
  /// (Cog2DSymbolDataMatrixECCLevelConstants)80 is Level80. OR-ing members gives meaningless
  /// values, e.g. Level100 | Level50 is 100 | 50 = 118, which matches no member, so a setting holds
  /// exactly one level.
  /// </summary>
  [CogDocSummary("Enumeration of 2D Symbol Data Matrix ECC levels. The ECC (Error Checking and Correction) Level specifies the version of the Data Matrix symbol to be decoded.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolDataMatrixECCLevelConstants : int
  {
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/constant[@name=\"cog2DSymbolDataMatrixECCLevel200\"]/CONTENT' />")]
    [CogDocSummary("Specifies ECC-200 encoded symbols. These symbols have an even number of data marks on each side and can be square or rectangular.")]
    Level200 = 200,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/constant[@name=\"cog2DSymbolDataMatrixECCLevel140\"]/CONTENT' />")]
    [CogDocSummary("Specifies ECC-140 encoded symbols. These symbols are square and have an odd number of data marks on each side.")]
    Level140 = 140,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/constant[@name=\"cog2DSymbolDataMatrixECCLevel100\"]/CONTENT' />")]
    [CogDocSummary("Specifies ECC-100 encoded symbols. These symbols are square and have an odd number of data marks on each side.")]
    Level100 = 100,
    /// <summary>
    /// The member is named Level80 with value 80 although its summary writes the level as ECC-080;
    /// the number carries no leading zeros.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/constant[@name=\"cog2DSymbolDataMatrixECCLevel80\"]/CONTENT' />")]
    [CogDocSummary("Specifies ECC-080 encoded symbols. These symbols are square and have an odd number of data marks on each side.")]
    Level80 = 80,
    [CogDocSummary("Specifies ECC-050 encoded symbols. These symbols are square and have an odd number of data marks on each side.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/constant[@name=\"cog2DSymbolDataMatrixECCLevel50\"]/CONTENT' />")]
    Level50 = 50,
    /// <summary>
    /// Level0 is 0, so it is the value an uninitialized field or default(T) of this type holds.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolDataMatrixECCLevelConstants\"]/constant[@name=\"cog2DSymbolDataMatrixECCLevel0\"]/CONTENT' />")]
    [CogDocSummary("Specifies ECC-000 encoded symbols. These symbols are square and have an odd number of data marks on each side.")]
    Level0 = 0,
  }

  /// <summary>
  /// Only two bits are named here, ResultGrid (2) and LocatedCenter (4), so selecting both gives 6
  /// and bit 1 matches no member. Diagnostic items live in Cog2DSymbolLastRunRecordDiagConstants,
  /// whose bits overlap these numerically (4 is InputImageDeepCopy there). A combined int could not
  /// tell the two apart, so each enum's value must be kept in its own field.
  /// </summary>
  [CogDocSummary("Enumeration of non-diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [Flags]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolLastRunRecordConstants : int
  {
    /// <summary>
    /// As in the current-record flags, -1 sets every bit, so All also includes bits that no member
    /// here names.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordAll\"]/CONTENT' />")]
    [CogDocSummary("Include all of the non-diagnostic data in the LastRunRecord.")]
    All = -1,
    [CogDocSummary("Display a point marker that represents the center of the located symbol on the InputImage in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordLocatedCenter\"]/CONTENT' />")]
    LocatedCenter = 4,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordResultGrid\"]/CONTENT' />")]
    [CogDocSummary("Display the result grid on the InputImage in the LastRunRecord.")]
    ResultGrid = 2,
    /// <summary>
    /// HasFlag(None) is true for any value, so an empty selection is detected with == None rather
    /// than a mask test.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordNone\"]/CONTENT' />")]
    [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    None = 0,
  }

  /// <summary>
  /// Eleven members are single bits, from InputImageByReference (1) up to
  /// TransformedTrainedLocatedCenter (262144), plus All and None; any mix is their OR. For example,
  /// TransformedSearchRegionImage | TransformedResultGrid | TransformedLocatedCenter is 4096 + 8192
  /// + 16384 = 28672, and 28672 &amp; TrainRegion (512) is 0.
  /// </summary>
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/CONTENT' />")]
  [Flags]
  [CogDocSummary("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
  public enum Cog2DSymbolLastRunRecordDiagConstants : int
  {
    [CogDocSummary("Include all of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1,
    /// <summary>
    /// Items drawn on the transformed train region image sit at bits 16 to 18 (65536, 131072,
    /// 262144) and their search region counterparts at bits 12 to 14 (4096, 8192, 16384). In each
    /// group the result grid is one bit above its image and the located center two bits above; bit
    /// 15 (32768) is unnamed.
    /// </summary>
    [CogDocSummary("Display a point marker that represents the center of the located symbol on the TransformedTrainRegionImage in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTransformedTrainedLocatedCenter\"]/CONTENT' />")]
    TransformedTrainedLocatedCenter = 262144,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTransformedTrainResultGrid\"]/CONTENT' />")]
    [CogDocSummary("Display the result grid on the TransformedTrainRegionImage in the LastRunRecord.")]
    TransformedTrainResultGrid = 131072,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTransformedTrainRegionImage\"]/CONTENT' />")]
    [CogDocSummary("Generate a record containing the pixels within the affine transformed train region of the TrainImage.")]
    TransformedTrainRegionImage = 65536,
    [CogDocSummary("Display a point marker that represents the center of the located symbol on the TransformedSearchRegionImage in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTransformedLocatedCenter\"]/CONTENT' />")]
    TransformedLocatedCenter = 16384,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTransformedResultGrid\"]/CONTENT' />")]
    [CogDocSummary("Display the result grid on the TransformedSearchRegionImage in the LastRunRecord.")]
    TransformedResultGrid = 8192,
    [CogDocSummary("Generate a record containing the pixels within the affine transformed search region of the InputImage.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTransformedSearchRegionImage\"]/CONTENT' />")]
    TransformedSearchRegionImage = 4096,
    /// <summary>
    /// TrainedLocatedCenter here is 2048, while the member of the same name in
    /// Cog2DSymbolCurrentRecordConstants is 256; same-named members of the record enums do not
    /// share values, so casting between these enums changes meaning.
    /// </summary>
    [CogDocSummary("Display a point marker that represents the center of the located symbol on the TrainImage in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTrainedLocatedCenter\"]/CONTENT' />")]
    TrainedLocatedCenter = 2048,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTrainResultGrid\"]/CONTENT' />")]
    [CogDocSummary("Display the result grid on the TrainImage in the LastRunRecord.")]
    TrainResultGrid = 1024,
    /// <summary>
    /// TrainRegion (512) and SearchRegion (256) are adjacent bits, so both regions together are
    /// 768.
    /// </summary>
    [CogDocSummary("Include the train region in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTrainRegion\"]/CONTENT' />")]
    TrainRegion = 512,
    [CogDocSummary("Include the search region in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagSearchRegion\"]/CONTENT' />")]
    SearchRegion = 256,
    [CogDocSummary("Include the entire train image in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagTrainImageDeepCopy\"]/CONTENT' />")]
    TrainImageDeepCopy = 16,
    /// <summary>
    /// InputImageDeepCopy (4) and InputImageByReference (1) are separate bits, so the flags do not
    /// make them exclusive: both can be set together, giving 5, and All sets both.
    /// </summary>
    [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    InputImageDeepCopy = 4,
    [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    InputImageByReference = 1,
    [CogDocSummary("Do not include any of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolLastRunRecordDiagConstants\"]/constant[@name=\"cog2DSymbolLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0,
  }

  /// <summary>
  /// Single-choice, not flags: UsePattern is 2, which is not Enabled | Disabled (1 | 0 = 1), so
  /// values are compared with == rather than masked. Disabled is 0 and is therefore the default(T)
  /// of this type.
  /// </summary>
  [CogDocSummary("Enumeration of 2D Symbol Non-Conformant Modules Mode.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolNonConformantModulesModeConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolNonConformantModulesModeConstants : int
  {
    [CogDocSummary("Use an algorithm that allows decoding of symbols that have non-conformant modules.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolNonConformantModulesModeConstants\"]/constant[@name=\"cog2DSymbolNonConformantModulesModeEnabled\"]/CONTENT' />")]
    Enabled = 1,
    /// <summary>
    /// Its result depends on a setting stored with the trained pattern, so the same UsePattern
    /// value can behave as Enabled or Disabled for different trained patterns.
    /// </summary>
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolNonConformantModulesModeConstants\"]/constant[@name=\"cog2DSymbolNonConformantModulesModeUsePattern\"]/CONTENT' />")]
    [CogDocSummary("Use an algorithm that allows decoding of symbols that have non-conformant modules if this algorithm was enabled when the pattern was trained.")]
    UsePattern = 2,
    [CogDocSummary("Do not use an algorithm that allows decoding of symbols that have non-conformant modules.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolNonConformantModulesModeConstants\"]/constant[@name=\"cog2DSymbolNonConformantModulesModeDisabled\"]/CONTENT' />")]
    Disabled = 0,
  }

  /// <summary>
  /// Two values only; TypicalSymbols is 0 and so is the default(T), meaning a fresh field selects
  /// the typical-quality algorithm until set otherwise.
  /// </summary>
  [CogDocSummary("Enumeration of 2D Symbol operating modes.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolOperatingModeConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolOperatingModeConstants : int
  {
    [CogDocSummary("Train and decode by using an algorithm that handles highly degraded symbols.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolOperatingModeConstants\"]/constant[@name=\"cog2DSymbolOperatingModeHighlyDegradedSymbols\"]/CONTENT' />")]
    HighlyDegradedSymbols = 1,
    [CogDocSummary("Train and decode using an algorithm that efficiently processes symbols of typical quality.")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolOperatingModeConstants\"]/constant[@name=\"cog2DSymbolOperatingModeTypicalSymbols\"]/CONTENT' />")]
    TypicalSymbols = 0,
  }

  /// <summary>
  /// Same layout as Cog2DSymbolNonConformantModulesModeConstants (Disabled 0, Enabled 1, UsePattern
  /// 2), but the two are distinct types, so moving a value between them needs an explicit cast
  /// through int.
  /// </summary>
  [CogDocSummary("Enumeration of 2D Symbol Perspective Mode.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPerspectiveModeConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolPerspectiveModeConstants : int
  {
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPerspectiveModeConstants\"]/constant[@name=\"cog2DSymbolPerspectiveModeEnabled\"]/CONTENT' />")]
    [CogDocSummary("Use an algorithm that allows decoding of symbols that have perspective distortion.")]
    Enabled = 1,
    [CogDocSummary("Use an algorithm that allows decoding of symbols that have perspective distortion if this algorithm was enabled when the pattern was trained")]
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPerspectiveModeConstants\"]/constant[@name=\"cog2DSymbolPerspectiveModeUsePattern\"]/CONTENT' />")]
    UsePattern = 2,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPerspectiveModeConstants\"]/constant[@name=\"cog2DSymbolPerspectiveModeDisabled\"]/CONTENT' />")]
    [CogDocSummary("Do not use an algorithm that allows decoding of symbols that have perspective distortion.")]
    Disabled = 0,
  }

  /// <summary>
  /// Two values only; DarkOnLight is 0 and is thus the default(T), so a polarity that is never set
  /// reads as DarkOnLight.
  /// </summary>
  [CogDocSummary("Enumeration of 2D Symbol polarities.")]
  [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPolarityConstants\"]/CONTENT' />")]
  public enum Cog2DSymbolPolarityConstants : int
  {
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPolarityConstants\"]/constant[@name=\"cog2DSymbolPolarityLightOnDark\"]/CONTENT' />")]
    LightOnDark = 1,
    [CogDocRemarks("<include file='Cognex2DSymbol.merged.xml' path='//enum[@name=\"Cog2DSymbolPolarityConstants\"]/constant[@name=\"cog2DSymbolPolarityDarkOnLight\"]/CONTENT' />")]
    DarkOnLight = 0,
  }
}
