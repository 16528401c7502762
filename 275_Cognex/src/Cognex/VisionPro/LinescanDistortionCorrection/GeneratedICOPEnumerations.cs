/*
 * Defines bit-flag sets that pick which inputs and results of the linescan distortion correction
 * step are recorded, plus a two-value training mode.
 */
using System;
#pragma warning disable 1591


namespace Cognex.VisionPro.LinescanDistortionCorrection
{
  [Flags]
  public enum CogLinescanDistortionCorrectionCurrentRecordConstants
  {
    None = 0,
    TrainImage = 0x1,
    TrainRegion = 0x2,
    InputImage = 0x4,
    Region = 0x8,
    TrainXSpan = 0x10,
    TrainPositions = 0x20,
    /// <summary>
    /// All is -1, which sets every bit, so it covers each flag above; TrainImage | Region combine
    /// to 0x9.
    /// </summary>
    All = -1
  }

  /// <summary>
  /// Not marked Flags, so exactly one training mode applies.
  /// </summary>
  public enum CogLinescanDistortionCorrectionTrainModeConstants
  {
    Image = 0,
    Positions = 1
  }

  [Flags]
  public enum CogLinescanDistortionCorrectionLastRunRecordConstants
  {
    None = 0,
    OutputImage = 1,
    All = -1
  }

  [Flags]
  public enum CogLinescanDistortionCorrectionLastRunRecordDiagConstants
  {
    None = 0,
    InputImageByReference = 1,
    InputImageDeepCopy = 0x2,
    Region = 0x4,
    TrainImageDeepCopy = 0x8,
    TrainRegion = 0x10,
    TrainXSpan = 0x20,
    TrainPositions = 0x40,
    All = -1
  }
}


#pragma warning restore 1591
