#pragma warning disable 1591
using System;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Telviren;

#pragma warning disable 0618
#pragma warning disable 1587

namespace Cognex.VisionPro3D
{
  #pragma warning restore 0618
  
  /// <summary>
  /// Holds the train data and the trained state of a 3D PatMax pattern. Train data consists of the
  /// train vision data, the train region and the training settings.
  /// </summary>
  [Serializable()]
  public partial class Cog3DPatMaxPattern : CogSerializableChangedEventBase, IDeserializationCallback, IDisposable
  {
    #region State flags
    private const long Sf0 = 1L;
    public const long SfTrainVisionData = 1L;
    public const long SfTrainRegion = 2L;
    public const long SfTrained = 4L;
    public const long SfGranularity = 8L;
    public const long SfGranularityAutoSelect = 16L;
    public const long SfTrainTimeout = 64L;
    public const long SfTrainTimeoutEnabled = 128L;
    public const long SfOrigin = 256L;
    public const long SfGetTrainedBoundingBox = 512L;
    public const long SfGetTrainedVisionData = 2048L;
    public const long SfGranularityFineFraction = 4096L;
    protected const long SfNextSf = 8192L;
    #endregion
    #region Fields
    [NonSerialized]
    private bool mIsDisposed;
    [NonSerialized]
    private unsafe Telviren.PatMax3D.Model* mPatternTelviren;
    [NonSerialized]
    private unsafe Telviren.PatMax3D.TrainParams* mTrainParamsTelviren;
    private IPellaRioData mTrainedVisionData;
    private IPellaRioData mTrainVisionData;
    private ICog3DShape mTrainRegion;
    private string mTrainedFQSSN3D;
    private double mTrainTimeout;
    private bool mTrainTimeoutEnabled;
    private Cog3DTransformRigid mOrigin;
    #endregion
    #region Properties
    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public unsafe bool GranularityAutoSelect
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        ThrowIfDisposed("GranularityAutoSelect");
        bool autoSelect = Telviren.PatMax3D.GetGranularityAutoSelect(mTrainParamsTelviren);
        // Keeps this instance reachable until the native call returns; without it the finalizer
        // could release the native train parameters while the getter still uses the raw pointer.
        GC.KeepAlive(this);
        return autoSelect;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        ThrowIfDisposed("GranularityAutoSelect");
        if (value != Telviren.PatMax3D.GetGranularityAutoSelect(mTrainParamsTelviren))
        {
          // Untrain runs before the new value is stored, so the returned flags describe the state
          // the old settings produced; the flags are raised only after the native setter has run.
          long changedFlags = internalUntrain() | SfGranularityAutoSelect;
          Telviren.PatMax3D.SetGranularityAutoSelect(mTrainParamsTelviren, value);
          GC.KeepAlive(this);
          base.OnChanged(changedFlags);
        }
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public unsafe double Granularity
    {
      get
      {
        ThrowIfDisposed("Granularity");
        double granularity = Telviren.PatMax3D.GetGranularity(mTrainParamsTelviren);
        GC.KeepAlive(this);
        return granularity;
      }
      set
      {
        ThrowIfDisposed("Granularity");
        if (value <= 0.0)
        {
          throw (new ArgumentOutOfRangeException("Granularity", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0)));
        }
        if (value != Telviren.PatMax3D.GetGranularity(mTrainParamsTelviren))
        {
          long changedFlags = internalUntrain() | SfGranularity;
          Telviren.PatMax3D.SetGranularity(mTrainParamsTelviren, value);
          GC.KeepAlive(this);
          base.OnChanged(changedFlags);
        }
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public unsafe double GranularityFineFraction
    {
      get
      {
        ThrowIfDisposed("GranularityFineFraction");
        double fineFraction = Telviren.PatMax3D.GetGranularityFineFraction(mTrainParamsTelviren);
        GC.KeepAlive(this);
        return fineFraction;
      }
      set
      {
        ThrowIfDisposed("GranularityFineFraction");
        if (value <= 0.0)
        {
          throw (new ArgumentOutOfRangeException("GranularityFineFraction", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0.0)));
        }
        // Valid range is (0, 1]; for example 0.5 is accepted, while 0 and 1.5 both throw.
        if (value > 1.0)
        {
          throw (new ArgumentOutOfRangeException("GranularityFineFraction", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgLE_2, "value", 1.0)));
        }
        if (value != Telviren.PatMax3D.GetGranularityFineFraction(mTrainParamsTelviren))
        {
          long changedFlags = internalUntrain() | SfGranularityFineFraction;
          Telviren.PatMax3D.SetGranularityFineFraction(mTrainParamsTelviren, value);
          GC.KeepAlive(this);
          base.OnChanged(changedFlags);
        }
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public IPellaRioData TrainVisionData
    {
      get
      {
        ThrowIfDisposed("TrainVisionData");
        return mTrainVisionData;
      }
      set
      {
        ThrowIfDisposed("TrainVisionData");
        // Compared by reference only, so assigning an equal but distinct object still untrains;
        // assigning the same instance again changes nothing.
        if (!object.ReferenceEquals(value, mTrainVisionData))
        {
          // Untrain comes first, then the old data is unhooked before the new data is hooked;
          // hooking the new data before unhooking the old would leave the handler on the wrong
          // object when both are the same type.
          long changedFlags = internalUntrain() | SfTrainVisionData;
          UnhookEvents(mTrainVisionData);
          mTrainVisionData = value;
          HookEvents(value);
          base.OnChanged(changedFlags);
        }
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public ICog3DShape TrainRegion
    {
      get
      {
        ThrowIfDisposed("TrainRegion");
        return mTrainRegion;
      }
      set
      {
        ThrowIfDisposed("TrainRegion");
        if (!object.ReferenceEquals(value, mTrainRegion))
        {
          // Same order as TrainVisionData: untrain, unhook the old region, store, hook the new
          // one, then raise the flags.
          long changedFlags = internalUntrain() | SfTrainRegion;
          UnhookEvents(mTrainRegion);
          mTrainRegion = value;
          HookEvents(value);
          base.OnChanged(changedFlags);
        }
      }
    }

    /// <summary>
    /// Gets whether this pattern is trained.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public unsafe bool Trained
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        ThrowIfDisposed("Trained");
        bool trained = Telviren.PatMax3D.IsTrained(mPatternTelviren);
        GC.KeepAlive(this);
        return trained;
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public double TrainTimeout
    {
      get
      {
        ThrowIfDisposed("TrainTimeout");
        return mTrainTimeout;
      }
      set
      {
        ThrowIfDisposed("TrainTimeout");
        // Zero is accepted here even though the message reuses the greater-than text; only
        // negative values are rejected.
        if (value < 0.0)
        {
          throw (new ArgumentOutOfRangeException("TrainTimeout", CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0)));
        }
        // Timeout settings do not untrain the pattern, since they only bound how long training may
        // take and do not change the trained result.
        if (value != mTrainTimeout)
        {
          mTrainTimeout = value;
          base.OnChanged(SfTrainTimeout);
        }
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public bool TrainTimeoutEnabled
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        ThrowIfDisposed("TrainTimeoutEnabled");
        return mTrainTimeoutEnabled;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        ThrowIfDisposed("TrainTimeoutEnabled");
        if (value != mTrainTimeoutEnabled)
        {
          mTrainTimeoutEnabled = value;
          base.OnChanged(SfTrainTimeoutEnabled);
        }
      }
    }

    /// <summary>
    /// Get and set properties.
    /// </summary>
    /// <remarks>
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Fine)]
    public Cog3DTransformRigid Origin
    {
      get
      {
        ThrowIfDisposed("Origin");
        return mOrigin;
      }
      set
      {
        ThrowIfDisposed("Origin");
        if (value == null)
        {
          throw (new ArgumentNullException("value"));
        }
        // The origin is not checked against Trained and changing it does not untrain;
        // GetTrainedVisionData reads Origin at call time, so a new origin applies to data trained
        // earlier.
        if (!object.ReferenceEquals(value, mOrigin))
        {
          SetDotNetAndCVTOriginWithTelviren(value);
          base.OnChanged(SfOrigin);
        }
      }
    }
    #endregion
    #region Construction and destruction
    #region OnDeserialization method
    /// <summary>
    /// This method is called by the .NET Framework when serialization is complete.
    /// </summary>
    /// <remarks>This is part of the .NET Framework serialization architecture.
    /// It is called by the .NET Framework when serialization is complete.
    /// This method should never be called by application developers directly.
    /// </remarks>
    public virtual void OnDeserialization(object sender)
    {
      // Event subscriptions are not serialized, so the handlers are added again after
      // deserialization to keep untraining on changes to the data or the region.
      HookEvents(mTrainVisionData);
      HookEvents(mTrainRegion);
    }
    #endregion
    #region GetObjectData method
    /// <summary>
    /// Custom serializer for use by .NET.
    /// </summary>
    /// <param name="info">see .NET documentation</param>
    /// <param name="ctxt">see .NET documentation</param>
    /// <remarks>This is the custom serializer for use by .NET.
    ///  This method should never be called by application developers directly.  Instead, .NET
    ///  will call this to add custom serialization state to the passed in <see cref="System.Runtime.Serialization.SerializationInfo"/>.
    ///  The .NET framework typically calls this method when serializing a type that implements 
    ///  <see cref="System.Runtime.Serialization.ISerializable"/>.  There is also a custom serializer for use by the CCD file format.  
    ///  This method may be called by the custom serializer to add custom serialization state of its base type.</remarks>
    [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true, Flags = SecurityPermissionFlag.SerializationFormatter)]
    protected unsafe override void GetObjectData(SerializationInfo info, StreamingContext ctxt)
    {
      ThrowIfDisposed("GetObjectData");
      base.GetObjectData(info, ctxt);
      // The native train parameters and model are held by unmanaged pointers and are not
      // serialized as fields, so they are written as named entries here.
      TelvirenMarshalling.AddSerializationInfo("TelvirenAlignTrainParams", mTrainParamsTelviren, info, ctxt);
      TelvirenMarshalling.AddSerializationInfo("TelvirenAlignModel", mPatternTelviren, info, ctxt);
      GC.KeepAlive(this);
    }
    #endregion
    #endregion
    #region Public methods
    #region Pattern training methods
    #region Untrain method
    /// <summary>
    /// Removes (if any) trained state from this instance. 
    /// </summary>
    /// <remarks>
    /// <para>Untrain will remove the trained state from this instance.  
    ///   That is, after calling Untrain, the <see cref="Cog3DPatMaxPattern.Trained"/> property
    ///   on this instance will return false.  If the trained state
    ///   was removed, this will raise the Changed event
    ///   with the changed state flags <see cref="Cog3DPatMaxPattern.SfTrained"/>, 
    ///   <see cref="Cog3DPatMaxPattern.SfGetTrainedBoundingBox"/> and <see cref="Cog3DPatMaxPattern.SfGetTrainedVisionData"/>.
    /// </para>
    /// </remarks>
    /// <see cref="Cog3DPatMaxPattern.Trained"/>
    public void Untrain()
    {
      ThrowIfDisposed("Untrain");

      long changedFlags = internalUntrain();
      // The Changed event fires only if trained state was actually removed; untraining an
      // untrained pattern stays silent.
      if (changedFlags != 0)
        base.OnChanged(changedFlags);
    }
    #endregion
    #region GetTrainVisionData method
    /// <summary>
    ///  Returns a copy of the trained vision data with a "Pattern3D" space added at the pattern origin.
    /// </summary>
    /// <remarks>
    ///   Returns null if no trained vision data is held.
    /// </remarks>
    public IPellaRioData GetTrainedVisionData()
    {
      ThrowIfDisposed("GetTrainedVisionData");

      // Checked before the null test, so an untrained pattern always throws even when no trained
      // data is held.
      if (!Trained)
        throw new Cognex.VisionPro.Exceptions.CogOperatorNotTrainedException();

      Cog3DPointCloudMesh result;
      CogImage16Range image16Rng;

      IPellaRioData trainedData = mTrainedVisionData;
      if (trainedData == null)
        return null;

      //get a clone so we don't change origin in what was passed in
      IPellaRioData vd = Cog3DVisionDataHelper.Clone(trainedData);

      result = vd as Cog3DPointCloudMesh;
      // Computed even for a mesh, but only used when the data is not a mesh; a mesh takes
      // priority.
      image16Rng = Cog3DVisionDataHelper.AsImage16Range(vd, false);
      if (result != null)
      {
        // The new Pattern3D space is placed under the selected space and mapped to it by Origin,
        // so trained data comes back expressed in pattern coordinates.
        result.CoordinateSpaceTree3D.AddSpace(result.SelectedSpaceName3D, "Pattern3D", (ICog3DTransform)Origin, CogAddSpaceConstants.MapToParent);
      }
      else
      {
        if (image16Rng != null)
        {          
          image16Rng.CoordinateSpaceTree3D.AddSpace(image16Rng.SelectedSpaceName3D, "Pattern3D", (ICog3DTransform)Origin, CogAddSpaceConstants.MapToParent);
        }
        else
          throw new Cognex.VisionPro.Exceptions.CogInternalErrorException("GetTrainedVisionData");
      }
      return vd;
    }
    #endregion
    #region ThrowIfDisposed method
    private void ThrowIfDisposed(string methodName)
    {
      if (mIsDisposed)
      {
        throw new ObjectDisposedException("Cog3DPatMaxPattern", methodName);
      }
    }
    #endregion
    #region ThrowIfInstructionSetIsMissing method
    private void ThrowIfInstructionSetIsMissing(string methodName)
    {
      if (!CogMisc.CPUCanExecute3D())
        throw new NotSupportedException(CogLocalizer.FormatString(typeof(Cognex.VisionPro3D.Resources.Cog3DResourceKeys), Cognex.VisionPro3D.Resources.Cog3DResourceKeys.RkCPUIsDeficient_1, methodName));
    }
    #endregion
    #region internalUntrain method
    /// <summary>
    /// Internal UN-train method; data and properties are unchaged except pattern and trained vision data.
    /// </summary>
    /// <remarks>
    /// This internal implementation needs to be split out in order for CopyFrom to not call 
    /// the Throw if Disposed checks.
    /// </remarks>
    private unsafe long internalUntrain()
    {
      // Read before the native untrain, because afterwards Trained is always false and the flags
      // could not report that trained state was removed.
      bool btrained = Trained;
      // Cleared together with the native model so GetTrainedVisionData never returns data from an
      // earlier training.
      mTrainedVisionData = null;
      Telviren.PatMax3D.Untrain(mPatternTelviren);
      GC.KeepAlive(this);
      // Returns 0 when nothing was trained, so callers that OR in their own flag still raise only
      // that flag, and Untrain raises no event at all.
      return btrained ? (SfGetTrainedVisionData | SfGetTrainedBoundingBox | SfTrained) : 0;
    }
    #endregion
    #endregion
    #endregion
    #region Private methods
    #region Underlying event handlers
    private void HookEvents(ICog3DShape trainRegion)
    {
      // A cast to null gives null, so a null region is skipped; a non-null region that does not
      // implement ICogChangedEvent throws InvalidCastException.
      ICogChangedEvent changedTrainRegion = (ICogChangedEvent)trainRegion;
      if (changedTrainRegion != null)
        changedTrainRegion.Changed += new CogChangedEventHandler(OnRegionChanged);
    }
    private void HookEvents(IPellaRioData trainVD)
    {
      if (trainVD != null)
      {
        // Point-cloud meshes are hooked directly; anything else is hooked only if it can be seen
        // as a range image, so other vision data never untrains this pattern when it changes.
        var trainVDcloud = trainVD as Cog3DPointCloudMesh;
        if (trainVDcloud != null)
          trainVDcloud.Changed += new CogChangedEventHandler(OnVisionDataChanged);
        else
        {
          CogImage16Range trainImage16Rng = Cog3DVisionDataHelper.AsImage16Range(trainVD, false);
          if (trainImage16Rng != null)
            trainImage16Rng.Changed += new CogChangedEventHandler(OnVisionDataChanged);
        }
      }
    }
    private void UnhookEvents(ICog3DShape trainRegion)
    {
      ICogChangedEvent changedTrainRegion = (ICogChangedEvent)trainRegion;
      if (changedTrainRegion != null)
        changedTrainRegion.Changed -= new CogChangedEventHandler(OnRegionChanged);
    }
    /// <summary>
    /// Must test the same types in the same order as HookEvents, or a handler added there would
    /// never be removed.
    /// </summary>
    private void UnhookEvents(IPellaRioData trainVD)
    {
      if (trainVD != null)
      {
        var trainVDcloud = trainVD as Cog3DPointCloudMesh;
        if (trainVDcloud != null)
          trainVDcloud.Changed -= new CogChangedEventHandler(OnVisionDataChanged);
        else
        {
          CogImage16Range trainImage16Rng = Cog3DVisionDataHelper.AsImage16Range(trainVD, false);
          if (trainImage16Rng != null)
            trainImage16Rng.Changed -= new CogChangedEventHandler(OnVisionDataChanged);
        }
      }
    }
    /// <summary>
    /// Any change to the train data, including one that leaves its content unchanged, removes the
    /// trained state.
    /// </summary>
    private void OnVisionDataChanged(object sender, CogChangedEventArgs e)
    {
      Untrain();
    }
    private void OnRegionChanged(object sender, CogChangedEventArgs e)
    {
      Untrain();
    }
    #endregion
    #endregion
    #region IDisposable Members
    private void UnhookEventsAndClearMembers()
    {
      UnhookEvents(mTrainVisionData);
      UnhookEvents(mTrainRegion);
      ClearMemberVariables();
    }

    // ensure when disposed we remove any events from attached images and shapes.
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      // With true, called from Dispose, event handlers are removed from the train data and region;
      // otherwise only the members are cleared, without touching other managed objects.
      if (A_0)
        UnhookEventsAndClearMembers();
      else
        ClearMemberVariables();
    }

    /// <summary>
    /// Releases all resources used by this <see cref="Cog3DPatMaxPattern" />.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      // Cleanup has already run, so finalization is suppressed to keep Dispose(false) from running
      // a second time.
      GC.SuppressFinalize(this);
    }
    #endregion
  }
}

#pragma warning restore 1591
