/*
 * Wraps a read-only list of CogOCRMaxSegmenterElementInfo objects, one for each element in a
 * native NorbelorSegmentElementList. The internal constructor goes through
 * SetFromstdVectorOfccOCCharSegmentElementInfo to cfMapThisCollectiontoVPRO. That method converts
 * each native element in index order and replaces the base class's mInnerList. The copy
 * constructor builds the list from copies of another collection's elements.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Internal;
using Cognex.VisionPro.OCRMax.Implementation;
using Cognex.VisionPro.OCRMax.Implementation.Resources;
namespace Cognex.VisionPro.OCRMax
{
#region class CogOCRMaxSegmenterElementInfoCollection
/// <summary>
/// A collection of CogOCRMaxSegmenterElementInfo objects.
/// </summary>
///
[Serializable]
[DefaultMemberAttribute("Item")]
  public class CogOCRMaxSegmenterElementInfoCollection:CogReadOnlyCollection<CogOCRMaxSegmenterElementInfo>
  {
#region private    
    private unsafe void cfMapThisCollectiontoVPRO( NorbelorSegmentElementList *norbelorValue, ICogImage srcImage )
    {
      int i;
      // The list is sized to the native element count up front, and an empty native list gives an
      // empty collection. Each element is built with srcImage so that its region can be mapped
      // into that image's space.
      List<CogOCRMaxSegmenterElementInfo> newValue = new List<CogOCRMaxSegmenterElementInfo>((int)NorbelorInterop.GetElementInfoCount(norbelorValue));
      for (i = 0; i < (int)NorbelorInterop.GetElementInfoCount(norbelorValue); i++)
      {
        newValue.Add(new CogOCRMaxSegmenterElementInfo(NorbelorInterop.GetElementInfoAt(norbelorValue,(UInt64)i),srcImage));
      }
      // A fresh ReadOnlyCollection replaces whatever mInnerList held, so calling the set method
      // again drops the previous elements.
      mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogOCRMaxSegmenterElementInfo>(newValue);
    }
#endregion
#region internal
    internal unsafe CogOCRMaxSegmenterElementInfoCollection( NorbelorSegmentElementList *norbelorObject, ICogImage srcImage )
    {
      SetFromstdVectorOfccOCCharSegmentElementInfo(norbelorObject, srcImage);
    }
#endregion
#region protected
    // Deserialization constructor
    protected CogOCRMaxSegmenterElementInfoCollection(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
    {
    }
#endregion
#region public
    /// <summary>
    /// Copy constructor, used by Clone
    /// </summary>
    public CogOCRMaxSegmenterElementInfoCollection(CogOCRMaxSegmenterElementInfoCollection other)
    {
      if (other == null)
      {
        throw new ArgumentNullException("other");
      }
      // input checking complete
      int i;
      List<CogOCRMaxSegmenterElementInfo> newValue = new List<CogOCRMaxSegmenterElementInfo>(other.Count);
      for (i = 0; i < other.Count; i++)
      {
        // Each element goes through the element copy constructor, so the new collection shares no
        // element objects with other.
        newValue.Add(new CogOCRMaxSegmenterElementInfo(other[i]));
      }
      mInnerList = newValue.AsReadOnly();
    }
#endregion
#region internal
    internal unsafe void SetFromstdVectorOfccOCCharSegmentElementInfo( NorbelorSegmentElementList *norbelorObject, ICogImage srcImage )
    {
      cfMapThisCollectiontoVPRO(norbelorObject,srcImage);
    }
#endregion
  }
#endregion
}
