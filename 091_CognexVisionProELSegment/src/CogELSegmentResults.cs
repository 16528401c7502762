using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Win32;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;
using System.Reflection;
using Cognex.VisionPro.ImageProcessing;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionPro.ELSegment
{
  /// <summary>
  /// A collection of <see cref="CogELSegmentResult"/> objects that are the results
  /// of running classification on a single <see cref="ICogImage"/>.
  /// </summary>
  [System.Reflection.DefaultMember("Item")]
  [Serializable()]
  public class CogELSegmentResults : CogReadOnlyCollection<CogELSegmentResult>
  {
    /// <summary>
    /// Optional copy of the input image; null when none was supplied or when a copied source held
    /// none.
    /// </summary>
    ICogImage mBoundedInputImage;

    #region Constructors/destructors

    internal CogELSegmentResults(IEnumerable<CogELSegmentResult> aResults, ICogImage aBoundedInputImage)
    {
      if (aResults == null)
        throw new ArgumentNullException("aResults");

      // Items are copied into a new list so later changes to the caller's enumerable cannot alter
      // this read-only collection.
      List<CogELSegmentResult> lResultsList = new List<CogELSegmentResult>();
      foreach (CogELSegmentResult lResult in aResults)
        lResultsList.Add(lResult);
      // The collection is read-only, so its contents are fixed once construction finishes.
      mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogELSegmentResult>(lResultsList);

      mBoundedInputImage = aBoundedInputImage;

    }

    /// <summary>
    /// This constructor is used for deserialization.
    /// </summary>
    /// <param name="info"></param>
    /// <param name="context"></param>
    protected CogELSegmentResults(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }

    /// <summary>
    /// Copy constructor. This performs a deep copy.
    /// </summary>
    /// <param name="other"></param>
    public CogELSegmentResults(CogELSegmentResults other)
    {
      // Stays null unless the source holds an image, so a copy of an image-less result also has no
      // image.
      mBoundedInputImage = null;

      // Checked before any member of other is read, so a null source fails with
      // ArgumentNullException.
      if (other == null)
        throw new ArgumentNullException("other");
      List<CogELSegmentResult> lResultsList = new List<CogELSegmentResult>();
      // Each result is copied with its own copy constructor, so the two collections share no
      // result objects.
      foreach (CogELSegmentResult lResult in other)
        lResultsList.Add(new CogELSegmentResult(lResult));
      mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<CogELSegmentResult>(lResultsList);

      ICogImage localBoundedInputImage = other.mBoundedInputImage;
      if (localBoundedInputImage != null)
      {
        // Clone() can return null. The null check handles this case as well as
        // the case where localBoundedInputImage is not cloneable.
        ICloneable enclosedCloneable = localBoundedInputImage as ICloneable;
        // A stored image that does not implement ICloneable cannot be deep-copied, so copying
        // fails here instead of sharing the image.
        if (enclosedCloneable == null)
          throw new CogInternalErrorException();

        // If Clone() returns something that is not an ICogImage, the cast yields null and the copy
        // has no image.
        mBoundedInputImage = enclosedCloneable.Clone() as ICogImage;
      }

      // This is a very fun call. C# optimizes aggressively, and can
      // theoretically GC the original object (other) before the
      // copy constructor body. GC must not happen before copying is complete.
      GC.KeepAlive(this);
    }

    #endregion Constructors/destructors

    /// <summary>
    /// Gets the bounded input image used to produce the good matches. May be null.
    /// </summary>
    public ICogImage BoundedInputImage
    {
      get
      {
        return mBoundedInputImage;
      }
    }
  }
}
