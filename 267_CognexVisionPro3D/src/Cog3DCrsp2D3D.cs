/*
 * Holds one 2D-to-3D correspondence record: a camera index, a part instance index, an index into a
 * 3D feature model together with that model's feature type, the raw 2D feature object, the
 * subfeature meant, and a free slot for caller data. The full constructor and the index setters
 * reject negative values, and the type setter rejects null. Dispose drops the object references
 * once. After that, every property getter and setter throws ObjectDisposedException.
 */
using System;
using Cognex.VisionPro;

namespace Cognex.VisionPro3D
{
  /// <summary>
  /// Serialization goes through the base class; the protected constructor below is the
  /// deserialization entry point.
  /// </summary>
  [Serializable()]
  public class Cog3DCrsp2D3D : Cognex.VisionPro.Implementation.CogSerializableObjectBase, System.IDisposable
  {
    /// <summary>
    /// The flag is excluded from serialization, and the deserialization constructor sets it false,
    /// so a deserialized copy always starts usable.
    /// </summary>
    [NonSerialized()]
    private bool mIsDisposed = false;


    /// <summary>
    /// Zero-based indices that the full constructor and the setters keep at 0 or more; 0 is the
    /// default.
    /// </summary>
    private int    mCameraIndex;
    private int    mPartInstanceIndex;
    private int    mFeatureModel3DIndex;

    /// <summary>
    /// The public constructors never leave this null, and the parameterless one uses Cog3DVect3;
    /// only Dispose clears it.
    /// </summary>
    private System.Type mFeatureModel3DType;
    /// <summary>
    /// Any object, including null; it is never checked or inspected here.
    /// </summary>
    private System.Object   mFeatureRaw2D;
       
    private Cog3DSubfeatureConstants mSubfeature;

    /// <summary>
    /// Opaque caller data that this class only stores and clears on Dispose.
    /// </summary>
    private System.Object mApplicationData;

    #region Constructor / Destructor

    /// <summary>
    /// Assigns fixed defaults rather than values taken from info.
    /// </summary>
    protected Cog3DCrsp2D3D(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext ctxt) : 
        base(info, ctxt)
    {
      mIsDisposed = false;

      mCameraIndex = 0;
      mPartInstanceIndex = 0;
      mFeatureModel3DIndex = 0;
      mFeatureRaw2D = null;
 
      mSubfeature = Cog3DSubfeatureConstants.Point0;

      mApplicationData = null;
    }

    /// <summary>
    /// Checks run in the order type, feature index, part index, camera index, so the first failing
    /// one decides the exception. For example, a null type with cameraIndex -1 gives
    /// ArgumentNullException. featureRaw2D and subfeature are accepted as given.
    /// </summary>
    public Cog3DCrsp2D3D(int cameraIndex, int partInstanceIndex, int featureModel3DIndex, Type featureModel3DType, 
                        System.Object featureRaw2D, Cog3DSubfeatureConstants  subfeature)
    {
      mIsDisposed = false;
      if (featureModel3DType == null)
        throw new System.ArgumentNullException("featureModel3DType");
      if (featureModel3DIndex < 0)
        throw new System.ArgumentException("featureModel3DIndex must be >= 0.");
      if (partInstanceIndex < 0)
        throw new System.ArgumentException("partInstanceIndex must be >= 0.");
      if (cameraIndex < 0)
        throw new System.ArgumentException("cameraIndex must be >= 0.");
      mCameraIndex = cameraIndex;
      mPartInstanceIndex = partInstanceIndex;
      mFeatureModel3DIndex = featureModel3DIndex;
      mFeatureModel3DType = featureModel3DType;
      mFeatureRaw2D = featureRaw2D;
      mSubfeature = subfeature;

      mApplicationData = null;
    }

    public Cog3DCrsp2D3D()
    {
      mIsDisposed = false;
      mCameraIndex = 0;
      mPartInstanceIndex = 0;
      mFeatureModel3DIndex = 0;
      mFeatureModel3DType = typeof(Cog3DVect3);
      mFeatureRaw2D = null;

      mSubfeature = Cog3DSubfeatureConstants.Point0;

      mApplicationData = null;
    }

    /// <summary>
    /// A second call finds the flag already set and does nothing, so the references are cleared
    /// only once.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
    protected virtual void Dispose(bool disposing)
    {
      if (!mIsDisposed)
      {
        mIsDisposed = true;
        {
            mFeatureRaw2D = null;
            mFeatureModel3DType = null;
            mApplicationData = null;
        }
      }
    }

    #endregion //! constructor and destructor

    #region Public methods exposed for user to manage the IDisposable interface

    /// <summary>
    /// Dispose may be called repeatedly; calls after the first have no effect.
    /// </summary>
    public void Dispose() // based on MSDNs
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }
    #endregion

    /// <summary>
    /// The disposal check runs before the range check, so setting -1 on a disposed instance throws
    /// ObjectDisposedException, not ArgumentException.
    /// </summary>
    public int CameraIndex
    {
      get 
      { 
        if (mIsDisposed)
          throw new System.ObjectDisposedException("CameraIndex ");
        return mCameraIndex; 
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("CameraIndex ");
        if (value < 0)
          throw new System.ArgumentException("cameraIndex must be >= 0.");
        else
          mCameraIndex = value;
      }
    }
   
    public int PartInstanceIndex
    {
      get 
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("PartInstanceIndex");
        return mPartInstanceIndex; 
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("PartInstanceIndex");
        if (value < 0)
          throw new System.ArgumentException("partInstanceIndex must be >= 0.");
        else
          mPartInstanceIndex = value;
      }
    }

    public int FeatureModel3DIndex
    {
      get
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("FeatureModel3DIndex");
        return mFeatureModel3DIndex;
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("FeatureModel3DIndex");
        if (value < 0)
          throw new System.ArgumentException("featureModel3DIndex must be >= 0.");
        else
          mFeatureModel3DIndex = value;
      }
    }

    /// <summary>
    /// Because the setter rejects null, this property stays non-null until Dispose.
    /// </summary>
    public System.Type  FeatureModel3DType
    {
      get
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("FeatureModel3DType");
        return  mFeatureModel3DType;
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("FeatureModel3DType");
        if (value == null)
          throw new System.ArgumentNullException("featureModel3DType");
 
        mFeatureModel3DType =value;
      }
    }


    public System.Object FeatureRaw2D
    {
      get
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("FeatureRaw2D");
        return mFeatureRaw2D;
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("FeatureRaw2D");

        mFeatureRaw2D = value;
      }
    }

    public System.Object ApplicationData
    {
      get
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("ApplicationData");
        return mApplicationData;
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("ApplicationData");
        mApplicationData = value;
      }
    }


    /// <summary>
    /// Any enum value is accepted; there is no range check.
    /// </summary>
    public Cog3DSubfeatureConstants Subfeature
    {
      get
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("Subfeature");
        return mSubfeature;
      }
      set
      {
        if (mIsDisposed)
          throw new System.ObjectDisposedException("Subfeature");
        mSubfeature = value;
      }
    }

  }
}
