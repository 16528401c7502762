using System;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Linq;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro3D
{
  /// <summary>
  /// Each property change raises OnChanged with its own bit flag, so listeners can test which
  /// setting changed by masking the flags.
  /// </summary>
  [Serializable]
  public class Cog3DRangeImageCrossSectionRunParams :
        CogSerializableChangedEventBase,
        IDisposable
  {
    // simple flags
    public const long SfProfileParams = 1l;
    public const long SfOperatorsParams = 2l;
    public const long SfInputProfile = 4l;
    public const long SfUseInputProfile = 8l;
    public const long SfOutputProfile = 16l;

    /// <summary>
    /// Derived classes must start their own flags at this value so their bits do not collide with
    /// the flags above.
    /// </summary>
    protected const long SfNextSf = 32l;

    [NonSerialized]
    private bool mIsDisposed;

    private Cog3DRangeImageCrossSectionProfileParams mProfileParams;
    private Cog3DRangeImageCrossSectionOperatorsParams mOperatorsParams;
    private bool mUseInputProfile;
    private Cog3DRangeImageCrossSectionProfile mInputProfile;
    private Cog3DRangeImageCrossSectionProfile mOutputProfile;

    #region serialization

    /// <summary>
    /// The serialization constructor only hands off to the base; child objects are restored by the
    /// base class, not set here.
    /// </summary>
    protected Cog3DRangeImageCrossSectionRunParams(System.Runtime.Serialization.SerializationInfo Info, System.Runtime.Serialization.StreamingContext Ctxt)
        : base(Info, Ctxt)
    {
    }

    #endregion

    public Cog3DRangeImageCrossSectionRunParams(Cog3DRangeImageCrossSectionRunParams other)
    {
      mIsDisposed = false;

      if (other == null)
        throw new ArgumentNullException("other");

      // copy parameters 

      Cog3DRangeImageCrossSectionProfile otherOutputProfile = other.mOutputProfile;
      // Each child is copied into a new instance, so edits to the copy never reach the source. A
      // null child in the source stays null here rather than being replaced with a default.
      Cog3DRangeImageCrossSectionProfile otherInputProfile = other.mInputProfile;
      Cog3DRangeImageCrossSectionOperatorsParams otherOperatorsParams = other.mOperatorsParams;
      Cog3DRangeImageCrossSectionProfileParams otherProfileParams = other.mProfileParams;

      if (otherProfileParams != null)
        mProfileParams = new Cog3DRangeImageCrossSectionProfileParams(otherProfileParams);

      if (otherOperatorsParams != null)
        mOperatorsParams = new Cog3DRangeImageCrossSectionOperatorsParams(otherOperatorsParams);

      if (otherInputProfile != null)
        mInputProfile = new Cog3DRangeImageCrossSectionProfile(otherInputProfile);

      if (otherOutputProfile != null)
        mOutputProfile = new Cog3DRangeImageCrossSectionProfile(otherOutputProfile);

      mUseInputProfile = other.mUseInputProfile;
    }

    #region constructors

    public Cog3DRangeImageCrossSectionRunParams()
    {
      mIsDisposed = false;
      mUseInputProfile = false;
      mInputProfile = null;
      mOutputProfile = null;

      // create default child objects
      mProfileParams = new Cog3DRangeImageCrossSectionProfileParams();
      mOperatorsParams = new Cog3DRangeImageCrossSectionOperatorsParams();
    }

    #endregion

    /// <summary>
    /// The finalizer passes false, and Dispose(bool) only clears references when passed true, so
    /// finalization leaves the fields untouched.
    /// </summary>
    ~Cog3DRangeImageCrossSectionRunParams()
    {
      // do not re-create Dispose clean-up code here.
      // Calling Dispose(false) is optimal in terms of
      // readability and maintainability.
      Dispose(false);
    }

    #region members
    private void InternalDispose()
    {
      // Guarding on the flag makes repeated Dispose calls harmless; after the first call every
      // property accessor throws ObjectDisposedException.
      if (!mIsDisposed)
      {
        // release references to child objects

        mProfileParams = null;
        mOperatorsParams = null;
        mInputProfile = null;
        mOutputProfile = null;

        // mark this object as being disposed.

        mIsDisposed = true;
      }
    }
    #endregion


    // properties ///////////////

    [CogFilterThreshold(CogFilterThresholdConstants.Author)]
    public bool UseInputProfile
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("UseInputProfile");

        return mUseInputProfile;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("UseInputProfile");

        if (value != mUseInputProfile)
        {
          mUseInputProfile = value;
          if (mOperatorsParams != null)
          {
            // Switching between the caller-supplied and extracted profile drops the profile cached
            // in the operators params, so the next run cannot measure against a profile from the
            // other source. It is cleared only when the flag actually changes.
            mOperatorsParams.InternalProfile = null;
          }
          OnChanged(SfUseInputProfile);
        }
      }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Author)]
    public Cog3DRangeImageCrossSectionProfile OutputProfile
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputProfile");

        return mOutputProfile;
      }
      // Only the assembly may set the output profile; outside code reads the result of a run.
      internal set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OutputProfile");

        // Change detection compares references, so assigning the same instance again raises no
        // event, while an equal but different instance does. Null is accepted and clears the
        // profile.
        if (!object.ReferenceEquals(value, mOutputProfile))
        {
          mOutputProfile = value;
          OnChanged(SfOutputProfile);
        }
      }
    }
    [CogFilterThreshold(CogFilterThresholdConstants.Author)]
    public Cog3DRangeImageCrossSectionProfile InputProfile
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("InputProfile");

        return mInputProfile;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("InputProfile");

        // Null is allowed here, unlike the params properties, since the input profile is optional
        // and used only when UseInputProfile is true.
        if (!object.ReferenceEquals(value, mInputProfile))
        {
          mInputProfile = value;
          OnChanged(SfInputProfile);
        }
      }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Author)]
    public Cog3DRangeImageCrossSectionProfileParams ProfileParams
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("ProfileParams");

        return mProfileParams;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("ProfileParams");

        // The params objects must never be null through the setter; only disposal or copying from
        // a source with a null child leaves them null.
        if (value == null)
          throw new ArgumentNullException("ProfileParams");

        if (!object.ReferenceEquals(value, mProfileParams))
        {
          mProfileParams = value;

          OnChanged(SfProfileParams);
        }
      }
    }

    [CogFilterThreshold(CogFilterThresholdConstants.Author)]
    public Cog3DRangeImageCrossSectionOperatorsParams OperatorsParams
    {
      get
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OperatorsParams");

        return mOperatorsParams;
      }
      set
      {
        if (mIsDisposed)
          throw new ObjectDisposedException("OperatorsParams");

        if (value == null)
          throw new ArgumentNullException("OperatorsParams");

        if (!object.ReferenceEquals(value, mOperatorsParams))
        {
          mOperatorsParams = value;

          OnChanged(SfOperatorsParams);
        }
      }
    }


    /// <summary>
    /// Clean-up code used by the public <see cref="Dispose()"/> and
    /// the protected destructor. Inherited implementations should
    /// call base.Dispose(isDisposing).
    /// </summary>
    /// <param name="isDisposing">true if the code is being called from
    /// <see cref="Dispose()"/>; false if the code is being called from
    /// the destructor.</param>
    protected virtual void Dispose(bool isDisposing)
    {
      if (isDisposing)
      {
        InternalDispose();
      }
    }

    /// <summary>
    /// Releases all resources (e.g. unmanaged memory) held
    /// by this object.
    /// If <see cref="Dispose()"/> is being called from the
    /// non-overloaded version of this method, the implementation
    /// should also make sure <see cref="System.GC.SuppressFinalize"/>
    /// is called on this instance to prevent
    /// the garbage collector from calling this class'
    /// destructor. Inherited implementations should
    /// call base.Dispose() last.
    /// </summary>
    public void Dispose()
    {
      // do not re-create Dispose clean-up code here.
      // Calling Dispose(true) is optimal in terms of
      // readability and maintainability.
      Dispose(true);

      // Dispose(true) has already cleared the references, so the finalizer has nothing left to do.
      System.GC.SuppressFinalize(this);
    }
  }
} // namespace Cognex.VisionPro3D
