/*
 * Holds the 3D model features used for part correspondence, kept as a list of plain objects. The
 * public constructor starts with an empty list, the setter refuses null, and Dispose drops the
 * list, after which both accessors throw ObjectDisposedException. The getter returns the stored
 * list itself, so callers who edit it change this object's contents.
 */
using System;
using Cognex.VisionPro;
using System.Collections.Generic;

namespace Cognex.VisionPro3D
{
  [Serializable()]
  public class Cog3DPartCorresponderUsingCrsp2D3Ds : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
  {
    [NonSerialized()]
    private bool mIsDisposed = false;

    private List<System.Object> mFeaturesModel3D;

    #region Private constructor / destructor

    /// <summary>
    /// Leaves the list null until the setter assigns one.
    /// </summary>
    protected Cog3DPartCorresponderUsingCrsp2D3Ds(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
        base(info, ctxt)
    {
      mIsDisposed = false;
      mFeaturesModel3D = null;
    }

    public Cog3DPartCorresponderUsingCrsp2D3Ds()
    {
      mIsDisposed = false;

       mFeaturesModel3D = null;
       mFeaturesModel3D = new  List<System.Object>();
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      if (!mIsDisposed)
      {
        mIsDisposed = true;
        {
          // Wipe out the reference so memory can be freed later on.
          mFeaturesModel3D = null;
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

    public List<System.Object>   FeaturesModel3D
    {
      get 
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("FeaturesModel3D");
        return mFeaturesModel3D;
      }

      // Stores the caller's list reference as given, so later changes by the caller show through
      // here.
      set 
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("FeaturesModel3D");

        if (value == null)
          throw new ArgumentNullException("FeaturesModel3D");

        mFeaturesModel3D = value;
      }
    }
  }
}
