/*
 * Carries one element's results from a CogOCRMaxSegmenter run: its region, size, pixel count,
 * contrast, distance to the main line, overlap fraction, action and accepted flag. The internal
 * constructor passes a native ccOCCharSegmentElementInfo pointer and the source image to
 * SetFromccOCCharSegmentElementInfo. cfMapRegiontoVPRO turns a native pixel rectangle into a
 * CogRectangleAffine tagged with the image's space, and cfMapActiontoVPRO converts a raw action
 * code through NorbelorInterop. The copy constructor makes an independent copy, including a new
 * region.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
namespace Cognex.VisionPro.OCRMax
{
#region class CogOCRMaxSegmenterElementInfo
/// <summary>
/// Contains status information for a single element found by a CogOCRMaxSegmenter.
/// </summary>
///
[Serializable]
  public partial class CogOCRMaxSegmenterElementInfo:CogSerializableChangedEventBase
  {
#region private
    /// <summary>
    /// region_ may be null, because cfMapRegiontoVPRO returns null for an empty rectangle or a
    /// missing image and the copy constructor leaves a null region null.
    /// </summary>
    CogRectangleAffine region_;
    int widthInPixels_;
    int heightInPixels_;
    int numPixels_;
    double contrast_;
    double distanceToMainLine_;
    double overlapFrac_;
    CogOCRMaxSegmenterElementActionConstants action_;
    bool accepted_;
        
    private static unsafe CogRectangleAffine cfMapRegiontoVPRO( ccPelRect* norbelorValue, ICogImage srcImage )
    {
      // && binds tighter than ||, so the test reads (width 0 and height 0) or no image. A 0-by-5
      // rectangle with an image is still mapped, while a 0-by-0 rectangle or a null srcImage gives
      // null.
      if (NorbelorInterop.GetPelRectWidth((PelRectRef*)norbelorValue) == 0 && NorbelorInterop.GetPelRectHeight((PelRectRef*)norbelorValue) == 0 || srcImage == null)
      {
        return null;
      }
      CogRectangle rect = NorbelorInterop.ToCogRectangle(norbelorValue);
      CogRectangleAffine region2;
      // The image's transform between the "#" and "." spaces is taken as a linear transform at
      // point (0,0), so one linear mapping is applied and the result is an affine rectangle rather
      // than an axis-aligned one.
      CogTransform2DLinear t = srcImage.GetTransform(".","#").LinearTransform(0.0,0.0);
      region2 = rect.MapLinear(t,CogCopyShapeConstants.All);
      // The mapped region is tagged with the source image's space name so it is read in that
      // image's coordinate space.
      region2.SelectedSpaceName = NorbelorInterop.GetImageSpaceName(srcImage);
      return region2;
    }
    private static CogOCRMaxSegmenterElementActionConstants cfMapActiontoVPRO( uint norbelorValue )
    {
      return NorbelorInterop.ToElementActionConstants(norbelorValue);
    }
#endregion
#region internal
    internal unsafe CogOCRMaxSegmenterElementInfo( ccOCCharSegmentElementInfo *norbelorObject, ICogImage srcImage )
    {
      SetFromccOCCharSegmentElementInfo(norbelorObject, srcImage);
    }
#endregion
#region protected
    // Deserialization constructor
    protected CogOCRMaxSegmenterElementInfo(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    {
    }
#endregion
#region public
    /// <summary>
    /// Copy constructor, used by Clone
    /// </summary>
    public CogOCRMaxSegmenterElementInfo(CogOCRMaxSegmenterElementInfo other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
      // input checking complete
  {
  CogRectangleAffine otherregion = other.region_;
  if (otherregion != null)
  {
  // A new CogRectangleAffine is built from the other object's region, so the two objects never
  // share one shape instance.
  this.region_ = new CogRectangleAffine(otherregion);
  }
  }
      this.widthInPixels_ = other.widthInPixels_;
      this.heightInPixels_ = other.heightInPixels_;
      this.numPixels_ = other.numPixels_;
      this.contrast_ = other.contrast_;
      this.action_ = other.action_;
      this.accepted_ = other.accepted_;
      this.overlapFrac_ = other.overlapFrac_;
      this.distanceToMainLine_ = other.distanceToMainLine_;
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public CogRectangleAffine Region
    {
      get
      {
        return region_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int NumPixels
    {
      get
      {
        return numPixels_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(0)]
    public int WidthInPixels
    {
      get
      {
        return widthInPixels_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public int HeightInPixels
    {
      get
      {
        return heightInPixels_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public double Contrast
    {
      get
      {
        return contrast_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(0)]
    public double DistanceToMainLine
    {
      get
      {
        return distanceToMainLine_;
      }
    }
    [DefaultValue(0)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public double OverlapFrac
    {
      get
      {
        return overlapFrac_;
      }
    }
    [DefaultValue(CogOCRMaxSegmenterElementActionConstants.None)]
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    public CogOCRMaxSegmenterElementActionConstants Action
    {
      get
      {
        return action_;
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Viewing)]
    [DefaultValue(false)]
    public bool Accepted
    {
      [return:MarshalAs(UnmanagedType.U1)]
      get
      {
        return accepted_;
      }
    }
#endregion
  }
#endregion
}
