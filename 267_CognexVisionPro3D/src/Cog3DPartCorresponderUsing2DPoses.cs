using System;
using Cognex.VisionPro;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Cognex.VisionPro3D
{
  /// <summary>
  /// A managed wrapper around one unmanaged cc3DPartCorresponderUsing2DPoses object, which it
  /// releases in Dispose.
  /// </summary>
  [Serializable()]
  public class Cog3DPartCorresponderUsing2DPoses : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
  {
    [NonSerialized()]
    private bool mIsDisposed = false;


    [NonSerialized()]
#pragma warning disable 0169,0649
    unsafe private cc3DPartCorresponderUsing2DPoses* mNorbelorPtr;

    private int mNumOfCameras;

    /// <summary>
    /// Throws if the object is disposed or the native pointer was never set, so callers never get a
    /// null pointer.
    /// </summary>
    unsafe internal cc3DPartCorresponderUsing2DPoses* GetNORBELOR()
    {
      if (mIsDisposed)
        throw new System.ObjectDisposedException("GetNORBELOR");

      cc3DPartCorresponderUsing2DPoses* pt = mNorbelorPtr;
      if (pt == null)
        throw new Cog3DInternalErrorException("Internal error");

      return pt;
    }
#pragma warning restore 0169,0649

    #region Private constructor / destructor

    /// <summary>
    /// The deserializing constructor makes a default native object and then lets the native side
    /// read its state from info. mNumOfCameras stays 0 after this.
    /// </summary>
    unsafe protected Cog3DPartCorresponderUsing2DPoses(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
        base(info, ctxt)
    {
      mIsDisposed = false;
      mNorbelorPtr = (cc3DPartCorresponderUsing2DPoses*)0;
      mNumOfCameras = 0;


      cc3DPartCorresponderUsing2DPoses* pt; 
      // Allocate a pointer from unmanaged memory
      // Avoids GC casting problems, etc.
      // create a new uninitialized NORBELOR object. Cast the return value to cc3DPartCorresponderUsing2DPoses*.
      pt = (cc3DPartCorresponderUsing2DPoses*)cc3DPartCorresponderUsing2DPoses.@new(((UIntPtr)(72)).ToUInt32());



      // mx is set to true only once the native constructor has returned. If CT throws, the finally
      // block frees the raw allocation.
      bool mx = false;
      try
      {
        if (pt != null)
        {
          // Call the default constructor to initialize NORBELOR object.
          // Assign newly constructed object to mNorbelorPtr.
          mNorbelorPtr = pt =  (cc3DPartCorresponderUsing2DPoses*) cc3DPartCorresponderUsing2DPoses.CT(pt);
          mx = true;
        }
        else
        {
          mNorbelorPtr = pt = (cc3DPartCorresponderUsing2DPoses*)0;
          mx = true;
        }
      }
      finally
      {
        if (mx == false)
        {
          // C++ compiler will not delete pt, so we need to call delete to
          // free memory.
          cc3DPartCorresponderUsing2DPoses.delete((cc3DPartCorresponderUsing2DPoses*)pt, ((UIntPtr)(72)).ToUInt32());
        }
      }


      // Call back into NORBELOR so it can deserialize itself using the
      // info and context objects.
      cc3DPartCorresponderUsing2DPoses.DSZ_ctor("cc3DPartCorresponderUsing2DPoses",pt,info,ctxt);

      // Keep this object alive just in case someone forgets to call
      // Dispose.  We don't want NORBELOR to get collected until this object
      // is.  Note that this call does absolutely nothing except force
      // this object to stay alive until at least this point.
      System.GC.KeepAlive(this);
    }

    /// <summary>
    /// The native state is copied with the native copy constructor, and the camera count is copied
    /// on the managed side.
    /// </summary>
    unsafe public Cog3DPartCorresponderUsing2DPoses(Cog3DPartCorresponderUsing2DPoses other)
    {
      mIsDisposed = false;
      mNorbelorPtr = (cc3DPartCorresponderUsing2DPoses*)0;
      mNumOfCameras = 0;


      if (other == null) 
        throw new ArgumentNullException("other");
      if (other.mIsDisposed) 
        throw new System.ObjectDisposedException("other");

      mNumOfCameras = other.mNumOfCameras;

      cc3DPartCorresponderUsing2DPoses* pt;
      // Allocate a pointer from unmanaged memory
      // Avoids GC casting problems, etc.
      // create a new uninitialized NORBELOR object. Cast the return value to cc3DPartCorresponderUsing2DPoses*.
      pt = (cc3DPartCorresponderUsing2DPoses*)cc3DPartCorresponderUsing2DPoses.@new(((UIntPtr)(72)).ToUInt32());

      bool mx = false;
      try
      {
        if (pt != null)
        {
          // Call the copy constructor to initialize NORBELOR object.
          // Assign newly constructed object to mNorbelorPtr.
          mNorbelorPtr = pt =  (cc3DPartCorresponderUsing2DPoses*) cc3DPartCorresponderUsing2DPoses.CT(pt, other.mNorbelorPtr);
          mx = true;
        }
        else
        {
          mNorbelorPtr = pt = (cc3DPartCorresponderUsing2DPoses*)0;
          mx = true;
        }
      }
      finally
      {
        if (mx == false)
        {
          // C++ compiler will not delete pt, so we need to call delete to
          // free memory.
          cc3DPartCorresponderUsing2DPoses.delete((cc3DPartCorresponderUsing2DPoses*)pt, ((UIntPtr)(72)).ToUInt32());
        }
      }
      // Keeps other reachable until after CT has read other.mNorbelorPtr.
      System.GC.KeepAlive(other);
    }

    /// <summary>
    /// The native object is released only once. Its pointer is cleared so that GetNORBELOR throws
    /// afterwards.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      //! destructor code body to dispose norbelor.
      if (!mIsDisposed)
      {
        mIsDisposed = true;
        unsafe
        {
          cc3DPartCorresponderUsing2DPoses* tmpNorbelorPtr = mNorbelorPtr;
          if (tmpNorbelorPtr != null)
          {
            // Decrement use count of NORBELOR object
            cc3DPartCorresponderUsing2DPoses.Dstr(tmpNorbelorPtr, 1);
          }
          mNorbelorPtr = tmpNorbelorPtr = (cc3DPartCorresponderUsing2DPoses*)0;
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
    /// Any camera key at or above mNumOfCameras is rejected before the call. For example, with 3
    /// cameras, key 3 fails. With mNumOfCameras at 0, every non-empty map fails.
    /// </summary>
    public List<Cog3DCrsp2D3D> UnifyCrsp2D3D(List<Cog3DCrsp2D3D> crsp2D3Ds, List<Dictionary<int, int>> partCorrespondences)
    {
            if (crsp2D3Ds == null)
                throw new ArgumentNullException("crsp2D3Ds");

            if (partCorrespondences == null)
                throw new ArgumentNullException("partCorrespondences");

            for (int i = 0; i < partCorrespondences.Count; i++)
            {
                if (partCorrespondences[i] == null)
                    throw new ArgumentNullException("partCorrespondences[" + i.ToString() + "]");

                foreach (var idxpair in partCorrespondences[i])
                {
                    if (idxpair.Key + 1 > mNumOfCameras)
                        throw new ArgumentException("One camera index in partCorrespondences[" + i.ToString() + "] is out of range.");
                }
            }

            // This copy is replaced by the out parameter, and the caller's list is neither read
            // nor changed by the call.
            List<Dictionary<int, int>> tmpPartCorrespondences = new List<Dictionary<int, int>>(partCorrespondences);
            List<Cog3DCrsp2D3D> tmpCollection = new List<Cog3DCrsp2D3D>();

            Cog3DQuickCorresponder.FixFeatureCorrespondences(crsp2D3Ds, mNumOfCameras, ref tmpPartCorrespondences, out tmpCollection);

            return tmpCollection;
    }

    /// <summary>
    /// Null entries are skipped, so the output can be shorter than the input. Coverage is the share
    /// of cameras in a group: 2 entries with 4 cameras gives 0.5. With mNumOfCameras at 0, the
    /// division gives infinity or NaN instead of throwing.
    /// </summary>
    public List<Cog3DPartCorresponderUsingCrsp2D3DsResult> ConvertToResults(List<Dictionary<int, int>> partCorrespondences)
    {
            List<Cog3DPartCorresponderUsingCrsp2D3DsResult> corrs = new List<Cog3DPartCorresponderUsingCrsp2D3DsResult>();
            if (partCorrespondences != null)
            {
                for (int i = 0; i < partCorrespondences.Count; i++)
                {
                    if (partCorrespondences[i] == null)
                        continue;

                    int count = partCorrespondences[i].Count;
                    double cov = (double)count / (double)mNumOfCameras;
                    // The result holds the caller's dictionary itself, not a copy.
                    Cog3DPartCorresponderUsingCrsp2D3DsResult corr = new Cog3DPartCorresponderUsingCrsp2D3DsResult(cov, partCorrespondences[i]);
                    corrs.Add(corr);
                }
            }

            return corrs;
    }

    /// <summary>
    /// The base state is written before the native state, which matches the order the deserializing
    /// constructor reads them back in.
    /// </summary>
    unsafe protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt)
    {
      if (mIsDisposed)
        throw new System.ObjectDisposedException("GetObjectData");


      base.GetObjectData(info, ctxt);
      //! Serialize takes care of the NORBELOR serialization.
      cc3DPartCorresponderUsing2DPoses.DSZ_get("cc3DPartCorresponderUsing2DPoses", GetNORBELOR(), info, ctxt);


      // Keep this object alive just in case someone forgets to call
      // Dispose.  We don't want NORBELOR to get collected until this object
      // is.  Note that this call does absolutely nothing except force
      // this object to stay alive until at least this point.
      System.GC.KeepAlive(this);
    }
  }
}
