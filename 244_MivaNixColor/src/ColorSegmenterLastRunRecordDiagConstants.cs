using System;

namespace MivaNix.Color
{
  /// <summary>
  /// A set of constants used to select which parts of a
  /// <see cref="P:MivaNix.Color.ColorSegmenter.LastRunRecordDiag" /> to build.<br /> These constants
  /// are used as a
  /// bit-mask. By OR'ing one or more constants together as<br /> a bit-mask, multiple records can be selected.
  /// </summary>
  [Flags]
  public enum ColorSegmenterLastRunRecordDiagConstants : uint
  {
    /// <summary>
    /// No records
    /// </summary>
    None = 0,
    /// <summary>
    /// Store a reference to the input image passed to ColorSegmenter. This is
    /// a by-reference copy of the input image that can be retrieved later
    /// with `ColorSegmenterResult.GetInputImage``. The user has to take care
    /// not to modify this image in place since ColorSegmenter uses it internally.
    /// </summary>
    InputImageByReference = 1,
    /// <summary>
    /// Bit 2 keeps a separate copy of the input image, so later in-place edits of the caller's
    /// image do not reach the stored record. This differs from InputImageByReference, and the flag
    /// can be combined with Region through OR.
    /// </summary>
    InputImageDeepCopy = 2,
    /// <summary>
    /// Store a copy of the region passed to the ColorSegmenter. This is
    /// a by-reference copy of the region that can be retrieved later
    /// with `ColorSegmenterResult.GetRegion``.
    /// </summary>
    Region = 4,
    /// <summary>
    /// All records
    /// </summary>
    All = 4294967295, // 0xFFFFFFFF
  }
}
