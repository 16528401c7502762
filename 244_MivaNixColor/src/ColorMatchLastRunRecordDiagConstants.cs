using System;

namespace MivaNix.Color
{
  /// <summary>
  /// A set of constants used to select which parts of a
  /// <see cref="P:MivaNix.Color.ColorMatch.LastRunRecordDiag" /> to build.<br /> These constants
  /// are used as a
  /// bit-mask. By OR'ing one or more constants together as<br /> a bit-mask, multiple records can be selected.
  /// </summary>
  [Flags]
  public enum ColorMatchLastRunRecordDiagConstants : uint
  {
    /// <summary>
    /// No records
    /// </summary>
    None = 0,
    /// <summary>
    /// Store a reference to the input image passed to ColorMatch. This is
    /// a by-reference copy of the input image that can be retrieved later
    /// with `ColorMatchResult.GetInputImage``. The user has to take care
    /// not to modify this image in place since ColorMatch uses it internally.
    /// </summary>
    InputImageByReference = 1,
    /// <summary>
    /// Bit 2 stores an independent copy of the input image instead of a reference. Unlike
    /// InputImageByReference, the caller may then change the original image without affecting the
    /// stored record. It can be OR'ed with Region.
    /// </summary>
    InputImageDeepCopy = 2,
    /// <summary>
    /// Store a copy of the region passed to the ColorMatch. This is
    /// a by-reference copy of the region that can be retrieved later
    /// with `ColorMatchResult.GetRegion``.
    /// </summary>
    Region = 4,
    /// <summary>
    /// All records
    /// </summary>
    All = 4294967295, // 0xFFFFFFFF
  }
}
