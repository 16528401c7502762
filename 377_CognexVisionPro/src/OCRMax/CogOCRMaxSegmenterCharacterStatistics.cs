/*
 * Holds min/max ranges of pixel count, width, height and space width for the character elements a
 * CogOCRMaxSegmenter reports, copied from a native ccOCCharSegmentElementStats pointer. The
 * internal constructor hands the pointer to SetFromccOCCharSegmentElementStats. That method either
 * reads all eight values through NorbelorInterop or, when the stats are not valid, resets them to
 * an empty range. The copy constructor duplicates the fields, the properties expose them
 * read-only, and ToString formats them as an indented multi-line summary.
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
#region class CogOCRMaxSegmenterCharacterStatistics
/// <summary>
/// Represents character statistics for a character element detected by a CogOCRMaxSegmenter tool.
/// </summary>
///
[Serializable]
  public class CogOCRMaxSegmenterCharacterStatistics:CogSerializableChangedEventBase
  {
#region private
    /// <summary>
    /// Each min/max pair is filled together by SetFromccOCCharSegmentElementStats; Int32.MaxValue
    /// for a min with 0 for its max marks a pair that holds no data.
    /// </summary>
    int minNumPixels_;
    int maxNumPixels_;
    int minWidth_;
    int maxWidth_;
    int minHeight_;
    int maxHeight_;
    int spaceMinWidth_;
    int spaceMaxWidth_;
#endregion
#region internal
    internal unsafe CogOCRMaxSegmenterCharacterStatistics( ccOCCharSegmentElementStats *norbelorObject )
    {
      // The pointer is only read during this call: every value is copied into an int field, and
      // the pointer itself is not stored.
      SetFromccOCCharSegmentElementStats(norbelorObject);
    }
#endregion
#region protected
    // Deserialization constructor
    protected CogOCRMaxSegmenterCharacterStatistics(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    {
    }
#endregion
#region public
    /// <summary>
    /// Copy constructor, used by Clone
    /// </summary>
    public CogOCRMaxSegmenterCharacterStatistics(CogOCRMaxSegmenterCharacterStatistics other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
      // input checking complete
      this.minNumPixels_ = other.minNumPixels_;
      // All fields are ints, so these assignments give a fully independent copy.
      this.maxNumPixels_ = other.maxNumPixels_;
      this.minWidth_ = other.minWidth_;
      this.maxWidth_ = other.maxWidth_;
      this.minHeight_ = other.minHeight_;
      this.maxHeight_ = other.maxHeight_;
      this.spaceMinWidth_ = other.spaceMinWidth_;
      this.spaceMaxWidth_ = other.spaceMaxWidth_;
    }
    /// <summary>
    /// The DefaultValue attributes on the min properties (Int32.MaxValue) and the max properties
    /// (0) match the values SetFromccOCCharSegmentElementStats sets for invalid stats.
    /// </summary>
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(Int32.MaxValue)]
    public int MinNumPixels
    {
      get
      {
        return minNumPixels_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MaxNumPixels
    {
      get
      {
        return maxNumPixels_;
      }
    }
    [DefaultValue(Int32.MaxValue)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MinWidth
    {
      get
      {
        return minWidth_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MaxWidth
    {
      get
      {
        return maxWidth_;
      }
    }
    [DefaultValue(Int32.MaxValue)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int MinHeight
    {
      get
      {
        return minHeight_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(0)]
    public int MaxHeight
    {
      get
      {
        return maxHeight_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(Int32.MaxValue)]
    public int SpaceMinWidth
    {
      get
      {
        return spaceMinWidth_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int SpaceMaxWidth
    {
      get
      {
        return spaceMaxWidth_;
      }
    }
    public override string ToString()
    {
      StringBuilder summaryString = new StringBuilder();
      summaryString.AppendFormat("    NumPixels [Min = {0}] [Max = {1}]", minNumPixels_, maxNumPixels_);
      summaryString.AppendLine();
      summaryString.AppendFormat("    Width [Min = {0}] [Max = {1}]", minWidth_, maxWidth_);
      summaryString.AppendLine();
      summaryString.AppendFormat("    Height [Min = {0}] [Max = {1}]", minHeight_, maxHeight_);
      summaryString.AppendLine();
      // The space-width line is added only when spaceMaxWidth_ is non-zero. For example, after
      // invalid stats spaceMaxWidth_ is 0, so the result holds just the NumPixels, Width and
      // Height lines, each ending in a newline.
      int orderedSetKey2 = spaceMaxWidth_;
      if (orderedSetKey2 != 0)
      {
        summaryString.AppendFormat("    SpaceWidth [Min = {0}] [Max = {1}]", spaceMinWidth_, orderedSetKey2);
        summaryString.AppendLine();
      }
      return summaryString.ToString();
    }
#endregion
#region internal
    internal unsafe void SetFromccOCCharSegmentElementStats( ccOCCharSegmentElementStats *norbelorObject )
    {
      // Validity is tested once for the whole block, so either all eight fields come from the
      // native object or all are reset; none is left from an earlier call.
      if (NorbelorInterop.IsElementStatsValid(norbelorObject))
      {
        this.minNumPixels_ = NorbelorInterop.GetCharMinNumPixels(norbelorObject);
        this.maxNumPixels_ = NorbelorInterop.GetCharMaxNumPixels(norbelorObject);
        this.minWidth_ = NorbelorInterop.GetCharMinWidth(norbelorObject);
        this.maxWidth_ = NorbelorInterop.GetCharMaxWidth(norbelorObject);
        this.minHeight_ = NorbelorInterop.GetCharMinHeight(norbelorObject);
        this.maxHeight_ = NorbelorInterop.GetCharMaxHeight(norbelorObject);
        this.spaceMinWidth_ = NorbelorInterop.GetCharSpaceMinWidth(norbelorObject);
        this.spaceMaxWidth_ = NorbelorInterop.GetCharSpaceMaxWidth(norbelorObject);
      }
      else
      {
        // Each min is set above its max (for example MinWidth 2147483647 and MaxWidth 0), so the
        // pair describes no range at all.
        this.minNumPixels_ = Int32.MaxValue;
        this.maxNumPixels_ = 0;
        this.minWidth_ = Int32.MaxValue;
        this.maxWidth_ = 0;
        this.minHeight_ = Int32.MaxValue;
        this.maxHeight_ = 0;
        this.spaceMinWidth_ = Int32.MaxValue;
        this.spaceMaxWidth_ = 0;
      }
    }
#endregion
  }
#endregion
}
