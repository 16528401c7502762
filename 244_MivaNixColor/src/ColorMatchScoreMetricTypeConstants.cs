using System;

namespace MivaNix.Color
{
  /// <summary>
  /// The set of methods computing the color matching score
  /// for color match patterns with multiple colors.
  /// </summary>
  [Flags]
  public enum ColorMatchScoreMetricTypeConstants : uint
  {
    /// <summary>
    /// The score is the sum of weighted color distances. Each color distance
    /// is the Euclidean distance between the evaluated color and the corresponding
    /// color of the matching pattern in the RGB space.
    /// </summary>
    WeightedEuclideanDistanceInRGBColorSpace = 1,
    /// <summary>
    /// The score is the sum of weighted color distances. Each color distance
    /// is the Euclidean distance between the evaluated color and the corresponding
    /// color of the matching pattern calculated in the HSI space.
    /// </summary>
    WeightedEuclideanDistanceInHSIColorSpace = 2,
  }
}
