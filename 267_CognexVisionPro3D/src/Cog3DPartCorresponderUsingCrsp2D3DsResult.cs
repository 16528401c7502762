/*
 * Holds the result of matching one part across cameras: a coverage value and a map from camera
 * index to part instance index. Instances come from an internal constructor that keeps the
 * caller's map, from a public copy constructor that duplicates the map, or from deserialization.
 * The reader always hands out a fresh copy of the map. RealEqual compares maps exactly and
 * coverages within a tolerance. Dispose clears the map, after which every accessor throws.
 */
using System;
using Cognex.VisionPro;
using System.Collections.Generic;

namespace Cognex.VisionPro3D
{
  [Serializable()]
  public class Cog3DPartCorresponderUsingCrsp2D3DsResult : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
  {
    [NonSerialized()]
    private bool mIsDisposed = false;


    /// <summary>
    /// No range check is applied here; the value is stored as the constructor receives it.
    /// </summary>
    private double mCoverage = 0;
    private Dictionary<int, int> mCameraPartInstanceIndices = null;


    #region Private constructor / destructor

    /// <summary>
    /// After deserialization the map is null, so GetIndicesOfCameraAndPartInstance returns an empty
    /// map.
    /// </summary>
    protected Cog3DPartCorresponderUsingCrsp2D3DsResult(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
      base(info, ctxt)
    {
      mIsDisposed = false;

      mCoverage = 0;
      mCameraPartInstanceIndices = null;
    }

    /// <summary>
    /// The map is copied into a new dictionary, so later edits to either object's map do not affect
    /// the other; a null source map stays null.
    /// </summary>
    public Cog3DPartCorresponderUsingCrsp2D3DsResult(Cog3DPartCorresponderUsingCrsp2D3DsResult other)
    {
      mIsDisposed = false;

      mCoverage = 0;
      mCameraPartInstanceIndices = null;


      if (other == null)
        throw new ArgumentNullException("other");
      if (other.mIsDisposed)
        throw new ObjectDisposedException("other");

      mCoverage = other.Coverage;

      Dictionary<int, int> tmpCameraPartInstanceIndices = other.mCameraPartInstanceIndices;
      if (tmpCameraPartInstanceIndices != null)
        mCameraPartInstanceIndices = new Dictionary<int, int>(tmpCameraPartInstanceIndices);
    }

    /// <summary>
    /// Keeps the caller's dictionary by reference. ConvertToResults passes coverage as map count
    /// divided by camera count, for example 3 entries with 4 cameras gives 0.75.
    /// </summary>
    internal Cog3DPartCorresponderUsingCrsp2D3DsResult(double coverage, Dictionary<int, int> cameraPatternInstanceIndices)
    {
      mIsDisposed = false;
      mCameraPartInstanceIndices = null;

      mCoverage = coverage;
      mCameraPartInstanceIndices = cameraPatternInstanceIndices;
    }


    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      if (!mIsDisposed)
      {
        mIsDisposed = true;
        {
          // Wipe out the reference so memory can be freed later on.
          mCameraPartInstanceIndices = null;
        }
      }
    }
  
    #endregion
    #region Public methods exposed for user to manage the IDisposable interface

    public void Dispose() // based on MSDNs
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }


    #endregion

    /// <summary>
    /// Callers never get null or the internal map; each call builds a new dictionary, and a null
    /// map comes back as an empty one.
    /// </summary>
    public Dictionary<int, int> GetIndicesOfCameraAndPartInstance()
    {
      if (mIsDisposed)
        throw new System.ObjectDisposedException("GetCameraFeatureCollectionsIndices");

      if (mCameraPartInstanceIndices == null)
        return new Dictionary<int, int>();

      return new Dictionary<int, int>(mCameraPartInstanceIndices);
    }


    public double Coverage
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("Coverage");

        return mCoverage;
      }
    }

    /// <summary>
    /// Goes through GetIndicesOfCameraAndPartInstance, so it throws if either argument is disposed.
    /// A null map and an empty map compare as equal, and key order does not matter. For example,
    /// {0:1, 1:2} equals {1:2, 0:1}.
    /// </summary>
    public static bool RealEqual(Cog3DPartCorresponderUsingCrsp2D3DsResult a, Cog3DPartCorresponderUsingCrsp2D3DsResult b, double epsilon)
    {
      if ((a == null) && (b == null))
        return true;
      if ((a == null) || (b == null)) 
        return false;

      Dictionary<int, int> indiceASorted = a.GetIndicesOfCameraAndPartInstance();
      Dictionary<int, int> indiceBSorted = b.GetIndicesOfCameraAndPartInstance();

      if (indiceASorted.Count != indiceBSorted.Count)
        return false;
     
      foreach(var kvp in indiceASorted)
      {
                if (indiceBSorted.ContainsKey(kvp.Key) == false)
                    return false;
                else
                    if (indiceBSorted[kvp.Key] != kvp.Value)
                    return false;
      }

      foreach (var kvp in indiceBSorted)
      {
        if (indiceASorted.ContainsKey(kvp.Key) == false)
          return false;
        else
          if (indiceASorted[kvp.Key] != kvp.Value)
          return false;
      }
     
      // Only a difference strictly greater than epsilon fails. With epsilon 1e-6, coverages 0.5
      // and 0.5000005 are equal.
      if (Math.Abs(a.Coverage - b.Coverage) > epsilon)
        return false;
        
      return true;
    }
  }
}
