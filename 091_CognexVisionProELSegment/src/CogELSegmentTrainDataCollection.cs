using System;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.Win32;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro.ELSegment
{
  /// <summary>
  /// A serializable collection containing <see cref="CogELSegmentTrainData"/> objects.
  /// </summary>
  [System.Reflection.DefaultMember("Item")]
  [Serializable()]
  public class CogELSegmentTrainDataCollection : CogSerializableCollectionBase<CogELSegmentTrainData>
  {
    #region Constructors/destructors

    /// <summary>
    /// This constructor is used for deserialization.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected CogELSegmentTrainDataCollection(SerializationInfo info, StreamingContext context) : base(info, context) 
    { 
    }

    /// <summary>
    /// Copy constructor, performs a deep copy of the object.
    /// </summary>
    /// <param name="other"></param>
    public CogELSegmentTrainDataCollection(CogELSegmentTrainDataCollection other)
      : this()
    {
      // Checked before enumeration, so a null source fails with ArgumentNullException and not a
      // NullReferenceException.
      if (other == null)
        throw new ArgumentNullException("other");

      // Each item is copied through its copy constructor, so the new collection shares no train
      // data with the source; null items are not screened here.
      foreach (CogELSegmentTrainData lSourceTrainData in other)
        InnerList.Add(new CogELSegmentTrainData(lSourceTrainData));

      // This is a very fun call. C# optimizes aggressively, and can
      // theoretically GC the original object (other) before the
      // copy constructor body. GC must not happen before copying is complete.
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Constructs a CogELSegmentTrainDataCollection instance with no items in it.
    /// </summary>
    public CogELSegmentTrainDataCollection()
    {
    }

    #endregion Constructors/destructors

  }
}
