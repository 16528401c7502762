/*
 * Holds the lines found by one run, plus two edge-point collections exposed as ConsideredOutliers
 * and UnconsideredOutliers. The lines are presented as an indexed, enumerable collection. Count,
 * CopyTo, IndexOf, synchronization and enumeration all delegate to the internal list, and no
 * member here adds or removes results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.LineMax.Implementation;
namespace Cognex.VisionPro.LineMax
{
[Serializable()]
public class CogLineMaxResults : CogSerializableObjectBase, System.Collections.Generic.IEnumerable<Cognex.VisionPro.LineMax.CogLineMaxResult>, System.Collections.ICollection
{
private readonly System.Collections.Generic.List<Cognex.VisionPro.LineMax.CogLineMaxResult> mResultSet;
private readonly Cognex.VisionPro.LineMax.CogLineMaxEdgePointCollection mConsideredOutliers;
private readonly Cognex.VisionPro.LineMax.CogLineMaxEdgePointCollection mUnconsideredOutliers;
protected CogLineMaxResults(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
{
}
/// <summary>
/// Builds a list sized to other's count and wraps each entry in a new CogLineMaxResult, so the copy
/// holds new result objects rather than sharing other's. The two outlier collections are likewise
/// rebuilt.
/// </summary>
public CogLineMaxResults(CogLineMaxResults other)
{
if (other == null)
{
throw new System.ArgumentNullException("other");
}
mResultSet = new System.Collections.Generic.List<Cognex.VisionPro.LineMax.CogLineMaxResult>(other.mResultSet.Count);
for (int i = 0; i < other.mResultSet.Count; ++i)
{
mResultSet.Add(new CogLineMaxResult(other.mResultSet[i]));
}
mConsideredOutliers = new CogLineMaxEdgePointCollection(other.mConsideredOutliers);
mUnconsideredOutliers = new CogLineMaxEdgePointCollection(other.mUnconsideredOutliers);
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunResults)]
public virtual int Count
{
get
{
return mResultSet.Count;
}
}
public virtual bool IsSynchronized
{
get
{
return ((System.Collections.ICollection) mResultSet).IsSynchronized;
}
}
public virtual object SyncRoot
{
get
{
// Both synchronization members return the inner list's own values, so locking on SyncRoot locks
// the list's sync object.
return ((System.Collections.ICollection) mResultSet).SyncRoot;
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunResults)]
public CogLineMaxResult this[int index]
{
get
{
int max = mResultSet.Count;
// The range is checked here so the exception carries a localized message giving the valid range, 0
// inclusive up to Count exclusive. For example, with 3 results, index 3 throws.
if (index < 0 || index >= mResultSet.Count)
{
int min = 0;
System.String msg = CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGEandLT_3, "index", min, max);
throw new System.ArgumentOutOfRangeException("index", msg);
}
else
{
return mResultSet[index];
}
}
}
public virtual void CopyTo(System.Array dest, int index)
{
((System.Collections.ICollection) mResultSet).CopyTo(dest, index);
}
public int IndexOf(Cognex.VisionPro.LineMax.CogLineMaxResult value)
{
return mResultSet.IndexOf(value);
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogLineMaxEdgePointCollection ConsideredOutliers
{
get
{
return mConsideredOutliers;
}
}
[Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.RunParameters)]
public CogLineMaxEdgePointCollection UnconsideredOutliers
{
get
{
return mUnconsideredOutliers;
}
}
public virtual System.Collections.Generic.IEnumerator<Cognex.VisionPro.LineMax.CogLineMaxResult> GetEnumerator()
{
return mResultSet.GetEnumerator();
}
protected virtual System.Collections.IEnumerator GetEnumeratorNonGeneric()
{
return ((System.Collections.IEnumerable) mResultSet).GetEnumerator();
}
/// <summary>
/// The explicit non-generic GetEnumerator goes through the protected virtual method, so a derived
/// class can override non-generic enumeration.
/// </summary>
System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
{
return this.GetEnumeratorNonGeneric();
}
}
}
