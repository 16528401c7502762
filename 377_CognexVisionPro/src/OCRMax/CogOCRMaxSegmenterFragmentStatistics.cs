/*
 * Holds min/max ranges of pixel count, contrast and Y position, plus the largest distance to the
 * main line, for the fragment elements a CogOCRMaxSegmenter reports. The internal constructor
 * passes a native ccOCCharSegmentElementStats pointer and the main-line rectangle to
 * SetFromccOCCharSegmentElementStats. That method reads the fragment values through
 * NorbelorInterop when the stats are valid and otherwise resets them. The copy constructor
 * duplicates the fields, the properties expose them read-only, and ToString formats a short
 * indented summary.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
namespace Cognex.VisionPro.OCRMax
{
#region class CogOCRMaxSegmenterFragmentStatistics
/// <summary>
/// Represents fragment statistics for a fragment element detected by a CogOCRMaxSegmenter tool.
/// </summary>
///
[Serializable]
  public partial class CogOCRMaxSegmenterFragmentStatistics:CogSerializableChangedEventBase
  {
#region private
    int minNumPixels_;
    int maxNumPixels_;
    double minContrast_;
    double maxContrast_;
    int minY_;
    int maxY_;
    /// <summary>
    /// Unlike the other fields, this one is not read straight from the native stats; it is derived
    /// from the min and max Y together with the main line.
    /// </summary>
    double maxDistanceToMainLine_;
#endregion
#region internal
    /// <summary>
    /// Both pointers are only read during this call; the object keeps plain values, not the native
    /// pointers.
    /// </summary>
    internal unsafe CogOCRMaxSegmenterFragmentStatistics( ccOCCharSegmentElementStats *norbelorObject, ccAffineRectangle *mainLine )
    {
      SetFromccOCCharSegmentElementStats(norbelorObject,mainLine);
    }
#endregion
#region protected
    // Deserialization constructor
    protected CogOCRMaxSegmenterFragmentStatistics(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    {
    }
#endregion
#region public
    /// <summary>
    /// Copy constructor, used by Clone
    /// </summary>
    public CogOCRMaxSegmenterFragmentStatistics(CogOCRMaxSegmenterFragmentStatistics other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
      // input checking complete
      this.minNumPixels_ = other.minNumPixels_;
      this.maxNumPixels_ = other.maxNumPixels_;
      this.minContrast_ = other.minContrast_;
      this.maxContrast_ = other.maxContrast_;
      this.minY_ = other.minY_;
      this.maxY_ = other.maxY_;
      this.maxDistanceToMainLine_ = other.maxDistanceToMainLine_;
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MinNumPixels
    {
      get
      {
        return minNumPixels_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(0)]
    public int MaxNumPixels
    {
      get
      {
        return maxNumPixels_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public double MinContrast
    {
      get
      {
        return minContrast_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public double MaxContrast
    {
      get
      {
        return maxContrast_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MinY
    {
      get
      {
        return minY_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MaxY
    {
      get
      {
        return maxY_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public double MaxDistanceToMainLine
    {
      get
      {
        return maxDistanceToMainLine_;
      }
    }
    public override string ToString()
    {
      StringBuilder summaryString = new StringBuilder();
      summaryString.AppendFormat("    NumPixels [Min = {0}] [Max = {1}]", minNumPixels_, maxNumPixels_);
      summaryString.AppendLine();
      // Contrast uses G4 and the distance uses G3, so 0.123456 prints as 0.1235 and 12.3456 as
      // 12.3. MinY and MaxY do not appear in the summary.
      summaryString.AppendFormat("    Contrast [Min = {0:G4}] [Max = {1:G4}]", minContrast_, maxContrast_);
      summaryString.AppendLine();
      summaryString.AppendFormat("    MaxDistanceToMainLine = [{0:G3}]",maxDistanceToMainLine_);
      summaryString.AppendLine();
      return summaryString.ToString();
    }
#endregion
#region internal
    internal unsafe void SetFromccOCCharSegmentElementStats( ccOCCharSegmentElementStats *norbelorObject, ccAffineRectangle *mainLine )
    {
      // Validity is tested once, so all seven fields are either set from the native object or
      // reset together.
      if (NorbelorInterop.IsElementStatsValid(norbelorObject))
      {
        this.minNumPixels_ = NorbelorInterop.GetFragmentMinNumPixels(norbelorObject);
        this.maxNumPixels_ = NorbelorInterop.GetFragmentMaxNumPixels(norbelorObject);
        this.minContrast_ = NorbelorInterop.GetFragmentMinContrast(norbelorObject);
        this.maxContrast_ = NorbelorInterop.GetFragmentMaxContrast(norbelorObject);
        this.minY_ = NorbelorInterop.GetFragmentMinY(norbelorObject);
        this.maxY_ = NorbelorInterop.GetFragmentMaxY(norbelorObject);
        // The same raw min and max Y that fill minY_ and maxY_ are passed with mainLine to
        // cfMapMaxDistanceToMainLinetoVPRO to produce the distance.
        maxDistanceToMainLine_ = cfMapMaxDistanceToMainLinetoVPRO(NorbelorInterop.GetFragmentMinY(norbelorObject),NorbelorInterop.GetFragmentMaxY(norbelorObject), mainLine);
      }
      else
      {
        // Invalid stats give each min a value above its max (for example MinContrast
        // Double.MaxValue with MaxContrast 0), and the distance becomes 0.
        this.minNumPixels_ = Int32.MaxValue;
        this.maxNumPixels_ = 0;
        this.minContrast_ = Double.MaxValue;
        this.maxContrast_ = 0;
        this.minY_ = Int32.MaxValue;
        this.maxY_ = 0;
        maxDistanceToMainLine_ = 0;
      }
    }
#endregion
  }
#endregion
}
