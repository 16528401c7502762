using System;

namespace MivaNix.Color
{
  /// <summary>
  /// A set of constants used to select which parts of a
  /// <see cref="P:MivaNix.Color.CompositeColorMatch.LastRunRecordDiag" /> to build.<br /> These constants
  /// are used as a
  /// bit-mask. By OR'ing one or more constants together as<br /> a bit-mask, multiple records can be selected.
  /// </summary>
  [Flags]
  public enum CompositeColorMatchLastRunRecordDiagConstants : uint
  {
    /// <summary>
    /// No records
    /// </summary>
    None = 0,
    /// <summary>
    /// Store a reference to the input image passed to CompositeColorMatch. This is
    /// a by-reference copy of the input image that can be retrieved later
    /// with `CompositeColorMatchResult.GetInputImage``. The user has to take care
    /// not to modify this image in place since CompositeColorMatch uses it internally.
    /// </summary>
    InputImageByReference = 1,
    /// <summary>
    /// Bit 2 records a deep copy of the input image rather than a reference, so the caller is free
    /// to modify the original afterward. This contrasts with InputImageByReference, and it can be
    /// OR'ed together with Region.
    /// </summary>
    InputImageDeepCopy = 2,
    /// <summary>
    /// Store a copy of the region passed to the CompositeColorMatch. This is
    /// a by-reference copy of the region that can be retrieved later
    /// with `CompositeColorMatchResult.GetRegion``.
    /// </summary>
    Region = 4,
    /// <summary>
    /// All records
    /// </summary>
    All = 4294967295, // 0xFFFFFFFF
  }
}
