using System;
using System.Collections.Generic;


using Cognex.VisionPro.ELSegment;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ELCore;

using Cognex.VisionPro;
using Microsoft.Win32;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.ELSegment
{
  /// <summary>
  /// This internal class is used by sorting algorithms to sort segmentation results/class-pairs
  /// by their class order in a class collection.
  /// </summary>
  internal class CompareSegmentResultByClassOrdering : Comparer<CogELSegmentResult>
  {
    /// <summary>
    /// Class IDs in the order of the known classes; a result sorts by the position of its ClassID
    /// in this list.
    /// </summary>
    List<string> orderedIDs;

    public CompareSegmentResultByClassOrdering(CogELClassCollection knownClasses)
      : base()
    {
      if (knownClasses == null)
        throw new ArgumentNullException("knownClasses");

      orderedIDs = new List<string>();
      // Null classes and classes with a null ID are skipped and take no position.
      foreach (CogELClass lCogELClass in knownClasses)
        if (lCogELClass != null && lCogELClass.ID != null)
          orderedIDs.Add(lCogELClass.ID);

      GC.KeepAlive(this);
    }

    public override int Compare(CogELSegmentResult pLeft, CogELSegmentResult pRight)
    {
      String lLeftID = pLeft.ClassID;
      String lRightID = pRight.ClassID;
      // IndexOf returns the first match, so a duplicate ID ranks by its earliest position.
      int lLeftValue = orderedIDs.IndexOf(lLeftID);
      int lRightValue = orderedIDs.IndexOf(lRightID);

      // A result whose ClassID is not among the known classes cannot be ordered, so comparing it
      // throws; a null argument fails earlier when ClassID is read.
      if (lLeftValue < 0)
        throw new CogCollectionKeyNotFoundException(lLeftID);
      if (lRightValue < 0)
        throw new CogCollectionKeyNotFoundException(lRightID);

      // This is a very fun call. C# optimizes aggressively, and can
      // theoretically GC the original object (this) before the
      // Compare is complete.
      // Thou shalt KeepAlive().
      GC.KeepAlive(this);
      // Both indexes lie between 0 and the list count, so the subtraction cannot overflow; for
      // example, positions 1 and 4 give -3, putting the left result first.
      return (lLeftValue - lRightValue);
    }
  }
}
