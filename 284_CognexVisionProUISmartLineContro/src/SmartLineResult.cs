/*
 * Wraps a tool result for display, turning its line-fit values into simple properties that read
 * safely when data is missing. The constructor caches the line result and its segment once. Each
 * getter falls back to zero, or to an empty string for text, when any link in the chain is null.
 * Angles are converted from radians to degrees.
 */
using MivaNix;
using MivaNix.LineMax;
using MivaNix.SmartLine;
using Cognex.VisionProUI.SmartLine.Controls.Properties;
using System;

namespace Cognex.VisionProUI.SmartLine.Controls
{
  public class SmartLineResult
  {
    public SmartLineResult(MivaNix.SmartLine.SmartLineResult results)
    {
      _toolResult = results;
      _lineMaxResult = results?.LineMaxResult ?? null;
      // The segment is fetched once here, and the coordinate and length getters read this cached
      // value.
      _lineSegment = _lineMaxResult?.GetLineSegment() ?? null;
    }

    public String ClassItem => _toolResult?.SegmentResult?.ClassItem?.Class ?? string.Empty;

    /// <summary>
    /// A missing result or score is treated as -1 and shown as an empty string. Otherwise the "G3"
    /// format keeps three significant digits, so 0.98765 becomes "0.988".
    /// </summary>
    public String Score => (_toolResult?.Score ?? -1) is var score && score != -1 ? score.ToString("G3") : string.Empty; 

    public int ID => _lineMaxResult?.ID ?? 0;

    public double StartX => _lineSegment?.StartX ?? 0;

    public double StartY => _lineSegment?.StartY ?? 0;

    public double EndX => _lineSegment?.EndX ?? 0;

    public double EndY => _lineSegment?.EndY ?? 0;

    public int NumberOfInliers => _lineMaxResult?.Inliers?.Count ?? 0;

    public double Coverage => _lineMaxResult?.Coverage ?? 0;

    /// <summary>
    /// A stored angle of π/2 radians becomes 90 degrees here.
    /// </summary>
    public double TangentAngle => DegFromRad * (_lineMaxResult?.TangentAngle ?? 0);

    public double NormalAngle => DegFromRad * (_lineMaxResult?.NormalAngle ?? 0);

    public double Length => _lineSegment?.Length ?? 0;

    public double Intensity => _lineMaxResult?.Intensity ?? 0;

    public double Contrast => _lineMaxResult?.Contrast ?? 0;

    public double NormalizedContrast => _lineMaxResult?.NormalizedContrast ?? 0;

    public double RMSError => _lineMaxResult?.RMSError ?? 0;

    /// <summary>Gets the max error.</summary>
    /// <value>The max error.</value>
    public double MaxError => _lineMaxResult?.MaxError ?? 0;

    /// <summary>Gets the polarity.</summary>
    /// <value>The polarity.</value>
    public string Polarity
    {
      get
      {
        var polarity = _lineMaxResult?.Polarity ?? null;
        // Returning early on null keeps the switch below from reading a missing result.
        if (polarity == null)
          return string.Empty;
        switch (_lineMaxResult.Polarity)
        {
          case LineMaxPolarityConstants.DarkToLight:
            return Resources.SmartLine_Results_PolarityValue_DarkToLight;
          case LineMaxPolarityConstants.Either:
            return Resources.SmartLine_Results_PolarityValue_Either;
          case LineMaxPolarityConstants.LightToDark:
            return Resources.SmartLine_Results_PolarityValue_LightToDark;
          case LineMaxPolarityConstants.Mixed:
            return Resources.SmartLine_Results_PolarityValue_Mixed;
          default:
            // Any value not listed above gets this fixed text rather than a resource string.
            return "There is no corresponding translation to this value.";
        }
      }
    }

    /// <summary>
    /// This is about 57.2958 degrees per radian.
    /// </summary>
    private const double DegFromRad = 180.0 / Math.PI;
    private MivaNix.SmartLine.SmartLineResult _toolResult;
    private MivaNix.LineSegment _lineSegment;
    private MivaNix.LineMax.LineMaxResult _lineMaxResult;
  }
}
