/*
 * Runs a segmentation pattern on an 8-bit grey or 24-bit planar colour input image, optionally
 * limited to an affine rectangle, and keeps the per-class results. It also builds current and
 * last-run records for display: the input image and region, graphics of the selected training
 * data, and score maps in both bounded-image and input-image space. Property setters check their
 * values and call OnChanged with a property bit combined with a current-record or last-run-record
 * bit, so the base class knows which record to rebuild. Change events from the selected training
 * data tree are counted in mEventSources, so each object gets its handlers attached once and
 * detached when its last reference goes. HookSelectedTrainData runs in the copy constructor, in
 * OnDeserialization and in the SelectedTrainData setter.
 */
using System;
using System.Collections.Generic;
using Cognex.VisionPro;
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.ELSegment
{
 [Serializable()]
 [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")] 
 [CogDefaultToolOutputTerminal(0, "Results.Item[0].ScoreMap", "Results.Item[0].ScoreMap")] 
 [System.ComponentModel.Editor("Cognex.VisionPro.ELSegment.Controls.CogELSegmentEdit, Cognex.VisionPro.ELSegment.Controls", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")] 
 public partial class CogELSegmentTool : CogToolBase
 {
  /// <summary>
  /// Has the same bit value as SfLastRunRecordEnable, the lowest of this tool's public state flags.
  /// </summary>
  private const long Sf0 = 32;
  /// <summary>
  /// Deserialization constructor. Event hooking is not done here because the object graph is not
  /// complete during this call. Instead mDoPostDeserializationSetup is set, and OnDeserialization
  /// then hooks the selected training data.
  /// </summary>
  protected CogELSegmentTool (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
  {
    mIsDisposed = false;
    mDoPostDeserializationSetup = true;
    mEventSources = null;
    // The flag becomes true only after every step in the try block has finished. If anything
    // throws before that, the finally block disposes the base part so a half-built tool does not
    // keep base resources.
    bool bAux0 = false;
    try
    {
      mEventSources = new Dictionary<Object, Int32>();
      bAux0 = true;
    }
    finally
    {
      if (!bAux0) base.Dispose(true);
    }
  }
  /// <summary>
  /// These three flags report changes to the record-enable properties; each flag below is a
  /// distinct power of two.
  /// </summary>
  public const long SfLastRunRecordEnable = 32;
  public const long SfLastRunRecordDiagEnable = 64;
  public const long SfCurrentRecordEnable = 128;

  /// <summary>
  /// Each bit is raised by the setter of the property it names, combined with one of the
  /// record-changed bits.
  /// </summary>
  public const long SfPattern = 256;
  public const long SfInputImage = 512;
  public const long SfRegion = 1024;
  public const long SfResults = 2048;
  public const long SfSelectedTrainData = 4096;
  public const long SfAutoGrabCount = 8192;
  public const long SfSegmentGraphicThreshold = 16384;

  /// <summary>
  /// This is the first bit above SfSegmentGraphicThreshold (16384 × 2), left free for further
  /// flags.
  /// </summary>
  protected const long SfNextSf = 32768;

  /// <summary>
  /// These low bits tell the base class which record to rebuild. OnTrainDataChanged tests the
  /// training data's own flags with the mask 3, which covers these same two bit values.
  /// </summary>
  private const long SfCurrentRecordChanged = 1;
  private const long SfLastRunRecordChanged = 2;
  /// <summary>
  /// Every mask graphic this class creates gets this Color before its colour map is set.
  /// </summary>
  private const CogColorConstants MaskGraphicColor = unchecked((CogColorConstants)(-1));

  /// <summary>
  /// Copy constructor. Images and regions go through the copy helpers, and the pattern and results
  /// go through their own copy constructors. A fresh, empty event dictionary means the copy shares
  /// no handler registrations with the source. The source's selected training data is then mapped
  /// to the matching entry in the copied pattern. Throws ObjectDisposedException if the source is
  /// disposed, and in that case the base part is disposed first.
  /// </summary>
  public CogELSegmentTool(CogELSegmentTool other): base(other)
  {
    mIsDisposed = false;
    mDoPostDeserializationSetup = false;
    bool bAux0 = false;
    try
    {
      if (other.mIsDisposed)
      {
        throw new ObjectDisposedException("other");
      }

      // Unhooked events
      mEventSources = new Dictionary<Object, Int32>();

      // Deep copies
      mInputImage = CogELSegmentUtil.DeepCopyImage8Or24(other.mInputImage);
      mRegion = CogELSegmentUtil.DeepCopyRegion(other.mRegion);

      // Shallow copies
      mPattern = other.mPattern == null ? null : new CogELSegmentPattern(other.mPattern);
      mResults = other.mResults == null ? null : new CogELSegmentResults(other.mResults);
      // The last-run cache uses the same helpers as the current image and region, so the copy can
      // build its own last-run record.
      mInputImage_LastRun = CogELSegmentUtil.DeepCopyImage8Or24(other.mInputImage_LastRun);
      mRegion_LastRun = CogELSegmentUtil.DeepCopyRegion(other.mRegion_LastRun);
      mAutoGrabCount = other.mAutoGrabCount;
      mSegmentGraphicThreshold = other.mSegmentGraphicThreshold;

      // Initialize reference objects.
      CogELSegmentTrainData pTrainData = null;

      // Initialize pTrainData to the corresponding object in the copied pattern.
      CogELSegmentTrainData pOldSelTrainData = other.mSelectedTrainData;
      // If the source has no selection, the copy's selection stays null.
      if(pOldSelTrainData != null)
      {
        CogELSegmentPattern pOldPattern = other.mPattern;
        // A selection is carried over only when both patterns exist. If the source has a selection
        // but no pattern, the copy ends up with no selection.
        if(pOldPattern != null && mPattern != null)
        {
          int ndx;

          // Find old object in copied pattern, if available.
          if(0 <= (ndx = pOldPattern.ActiveTrainData.IndexOf(pOldSelTrainData)) &&
              ndx < mPattern.ActiveTrainData.Count)
          {
            // The match is by position. This assumes the copied pattern keeps the source's list
            // order. For example, if the source selected ActiveTrainData[2] and the copy has at
            // least three entries, the copy selects its own entry [2]. The count check guards
            // against a shorter list.
            pTrainData = mPattern.ActiveTrainData[ndx];
          }

          // If not found, search for old object in copied pattern's reserve list.
          if(null == pTrainData)
          {
            // The reserve list is tried only when the selection was not found by position in the
            // active list.
            if(0 <= (ndx = other.mPattern.ReserveTrainData.IndexOf(other.mSelectedTrainData)) &&
                ndx < mPattern.ReserveTrainData.Count)
            {
              pTrainData = mPattern.ReserveTrainData[ndx];
            }
          }

          // If not found, create a new object.
          if(null == pTrainData)
          {
            // As a last resort, the selection becomes a standalone copy that is in neither list of
            // the copied pattern.
            pTrainData = new CogELSegmentTrainData(other.mSelectedTrainData);
          }
        }
      }
      mSelectedTrainData = pTrainData; // use member variable to avoid firing event
      // The handlers are attached after the field is set, because HookSelectedTrainData reads
      // mSelectedTrainData.
      HookSelectedTrainData();

      bAux0 = true;
    }
    finally
    {
      if (!bAux0) base.Dispose(true);
    }
   }
  /// <summary>
  /// Default constructor. It starts with an empty pattern, no region, image, results or selection,
  /// AutoGrabCount 0 and SegmentGraphicThreshold 25.
  /// </summary>
  public CogELSegmentTool()
  {
    mIsDisposed = false;
    mDoPostDeserializationSetup = false;
    mEventSources = null;

    // Value Objects
    mPattern = new CogELSegmentPattern();

    // Reference Objects
    mRegion = null;
    mSelectedTrainData = null;
    mAutoGrabCount = 0;
    mSegmentGraphicThreshold = 25;
    mInputImage = null;
    mResults = null;
    mInputImage_LastRun = null;
    mRegion_LastRun = null;

    bool bAux0 = false;
    try
    {
      // Unhooked events
      mEventSources = new Dictionary<Object, Int32>();

      // Initial Values
      CurrentRecordEnable_ = (int)(CogELSegmentCurrentRecordConstants.InputImage | CogELSegmentCurrentRecordConstants.Region);
      // By default the last-run record shows bounded score maps, both as images and as graphics.
      LastRunRecordEnable_ = (int)(CogELSegmentLastRunRecordConstants.BoundedScoreMaps | CogELSegmentLastRunRecordConstants.BoundedScoreMapsAsGraphics);
      LastRunRecordDiagEnable_ = (int)(CogELSegmentLastRunRecordDiagConstants.InputImageByReference | CogELSegmentLastRunRecordDiagConstants.InputImageRegion);
      // Both last-run diagnostic fields start with the same value: the input image by reference,
      // plus its region.
      LastRunLastRunRecordDiagEnable_ = (int)(CogELSegmentLastRunRecordDiagConstants.InputImageByReference | CogELSegmentLastRunRecordDiagConstants.InputImageRegion);

      bAux0 = true;
    }
    finally
    {
      if (!bAux0) base.Dispose(true);
    }
   }
   /// <summary>
   /// On the disposing path, the tool's members are released first, and the base is disposed in
   /// finally even if member cleanup throws. The finalizer path only disposes the base.
   /// </summary>
   protected override void Dispose(Boolean A_0)
   {
    if (A_0)
    {
     try
     {
      DisposeCogELSegmentToolMembers();
     }
     finally
     {
      base.Dispose(true);
     }
    }
    else
    {
     base.Dispose(false);
    }
   }
  /// <summary>
  /// Calling this more than once has no further effect because of mIsDisposed. Unhooking must come
  /// before mSelectedTrainData is cleared, since the unhook walk starts from that field. The assert
  /// checks that every HookObj was matched by an UnhookObj, which leaves the dictionary empty.
  /// </summary>
  private void DisposeCogELSegmentToolMembers()
  {
    if (!mIsDisposed)
    {
     UnhookSelectedTrainData();
     System.Diagnostics.Debug.Assert(mEventSources.Count == 0, "mEventSources->Count != 0");
     mEventSources = null;
     mPattern = null;
     mRegion = null;
     mInputImage = null;
     mResults = null;
     mSelectedTrainData = null;
     mInputImage_LastRun = null;
     mRegion_LastRun = null;
     mIsDisposed = true;
    }
  }
  #region Deserialization Handler
  /// <summary>
  /// Only the deserialization constructor sets the flag. Clearing it first means a repeated call
  /// does not hook the training data a second time and double its reference counts.
  /// </summary>
  public override void OnDeserialization(Object sender)
  {
    if (mDoPostDeserializationSetup)
    {
      mDoPostDeserializationSetup = false;
      HookSelectedTrainData();
    }
  }
  #endregion
  /// <summary>
  /// Clones through the copy constructor, which also hooks the copied selection.
  /// </summary>
  protected override object Clone()
  {
   ThrowIfDisposed();
   return new CogELSegmentTool(this);
  }
  #region 'CurrentRecordEnable' property
  /// <summary>
  /// If the value is unchanged, nothing is notified. A change raises the property's bit together
  /// with SfCurrentRecordChanged so the current record is rebuilt. The two last-run setters below
  /// follow the same pattern with SfLastRunRecordChanged.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User1)]
  public CogELSegmentCurrentRecordConstants CurrentRecordEnable
  {
    get
    {
      ThrowIfDisposed();
      return (CogELSegmentCurrentRecordConstants)CurrentRecordEnable_;
    }
    set
    {
      ThrowIfDisposed();
      if ((int)value != CurrentRecordEnable_)
      {
        CurrentRecordEnable_ = (int)value;
        OnChanged(SfCurrentRecordEnable | SfCurrentRecordChanged);
      }
    }
  }
  #endregion
  #region 'LastRunRecordEnable' property
  [CogFilterThreshold(CogFilterThresholdConstants.User1)]
  public CogELSegmentLastRunRecordConstants LastRunRecordEnable
  {
    get
    {
      ThrowIfDisposed();
      return (CogELSegmentLastRunRecordConstants)LastRunRecordEnable_;
    }
    set
    {
      ThrowIfDisposed();
      if ((int)value != LastRunRecordEnable_)
      {
        LastRunRecordEnable_ = (int)value;
        OnChanged(SfLastRunRecordEnable | SfLastRunRecordChanged);
      }
    }
  }
  #endregion
  #region 'LastRunRecordDiagEnable' property
  [CogFilterThreshold(CogFilterThresholdConstants.User1)]
  public CogELSegmentLastRunRecordDiagConstants LastRunRecordDiagEnable
  {
    get
    {
      ThrowIfDisposed();
      return (CogELSegmentLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
    }
    set
    {
      ThrowIfDisposed();
      if ((int)value != LastRunRecordDiagEnable_)
      {
        LastRunRecordDiagEnable_ = (int)value;
        OnChanged(SfLastRunRecordDiagEnable | SfLastRunRecordChanged);
      }
    }
  }
  #endregion
  #region 'Pattern' property
  /// <summary>
  /// Null can be assigned; InternalRun then throws CogToolNoOperatorException. Assigning the same
  /// instance again raises nothing. Because the test is by reference, changes made inside the
  /// pattern are not reported by this setter.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User0)]
  public CogELSegmentPattern Pattern
  {
    get
   {
    ThrowIfDisposed();
    return mPattern;
   }
   set
   {
    ThrowIfDisposed();
    if (ReferenceEquals(value, mPattern))
    {
      GC.KeepAlive(this);
      return;
    }
     mPattern = value;
     OnChanged(SfPattern | SfCurrentRecordChanged);
   }
  }
  #endregion
  #region 'InputImage' property
  /// <summary>
  /// The type check uses exact type equality, so derived image types are rejected too. It runs
  /// before the same-instance check, so an unsupported type always throws. Null is accepted, but
  /// InternalRun then throws ArgumentNullException.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User0)]
  public ICogImage InputImage
  {
    get
    {
     ThrowIfDisposed();
     return mInputImage;
    }
    set
    {
     ThrowIfDisposed();
     if (null != value)
     {
      Type tType = value.GetType();
      if ((tType != typeof(CogImage8Grey)) && 
          (tType != typeof(CogImage24PlanarColor)))
      {
        throw new CogImageBadTypeException();
      }
     }
     if (ReferenceEquals(value, mInputImage))
     {
     GC.KeepAlive(this);
      return;
     }
     mInputImage = value;
     OnChanged(SfInputImage | SfCurrentRecordChanged);
    }
  }
  #endregion
  #region 'Region' property
  /// <summary>
  /// Only null or an object whose exact type is CogRectangleAffine is accepted; anything else
  /// throws ArgumentException. The value is passed unchanged to Pattern.Execute.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User0)]
  public ICogRegion Region
  {
    get
    {
     ThrowIfDisposed();
     return mRegion;
    }
    set
    {
     ThrowIfDisposed();
     if ((null != value) && (value.GetType() != typeof(CogRectangleAffine)))
     {
      throw new ArgumentException("value");
     }
     if (!ReferenceEquals(value, mRegion))
     {
      mRegion = value;
      OnChanged(SfRegion | SfCurrentRecordChanged);
     }
    }
  }
  #endregion
  #region 'Results' property
  /// <summary>
  /// Read-only from outside. InternalRun sets it to null at the start of each run and replaces it
  /// only when the pattern executes.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User0)]
  public CogELSegmentResults Results
  {
    get
    {
     ThrowIfDisposed();
     return mResults;
    }
  }
  #endregion
  #region 'SelectedTrainData' property
  /// <summary>
  /// The old selection's tree is unhooked before the field changes and the new tree is hooked
  /// after, which keeps the counts in mEventSources balanced. Assigning the same instance returns
  /// early so its objects are not counted twice.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User1)]
  public CogELSegmentTrainData SelectedTrainData
  {
    get
    {
      ThrowIfDisposed();
      return mSelectedTrainData;
    }
    set
    {
      ThrowIfDisposed();
      if (ReferenceEquals(value, mSelectedTrainData))
      {
        GC.KeepAlive(this);
        return;
      }
      UnhookSelectedTrainData();
      mSelectedTrainData = value;
      HookSelectedTrainData();
      OnChanged(SfSelectedTrainData | SfCurrentRecordChanged);
    }
  }
  #endregion
  #region 'SegmentGraphicThreshold' property
  /// <summary>
  /// Valid range is 1 to 255 inclusive, so 0 or 256 throws ArgumentOutOfRangeException. The value
  /// is used only when last-run segment graphics are built, so a change marks only the last-run
  /// record.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.User1)]
  public int SegmentGraphicThreshold
  {
    get
    {
     ThrowIfDisposed();
     return mSegmentGraphicThreshold;
    }
    set
    {
     ThrowIfDisposed();
     if ((value < 1) || (value > 255))
     {
      throw new ArgumentOutOfRangeException("value", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, new Object[] {"SegmentGraphicThreshold", "1", "255"}));
     }
     if (value != mSegmentGraphicThreshold)
     {
      mSegmentGraphicThreshold = value;
      OnChanged(SfSegmentGraphicThreshold | SfLastRunRecordChanged);
     }
    }
  }
  #endregion
  #region 'AutoGrabCount' property
  /// <summary>
  /// Negative values throw. A change raises only SfAutoGrabCount and no record-changed bit, so
  /// neither record is rebuilt.
  /// </summary>
  [CogFilterThreshold(CogFilterThresholdConstants.SystemUseOnly)]
  public Int32 AutoGrabCount
  {
    get
    {
      ThrowIfDisposed();
      return mAutoGrabCount;
    }
    set
    {
      ThrowIfDisposed();
      if (value < 0)
      {
        throw new ArgumentOutOfRangeException("value", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, new Object[] { "AutoGrabCount", "0" }));
      }
      if (value != mAutoGrabCount)
      {
        mAutoGrabCount = value;
        OnChanged(SfAutoGrabCount);
      }
    }
  }
  #endregion
  /// <summary>
  /// The order of steps matters. Old results are dropped and notified first, so a later throw
  /// leaves Results null rather than stale. The last-run cache is then cleared and refilled from
  /// the current diagnostic flags, and the last-run record is marked changed. Only after that are
  /// the inputs checked and the pattern executed. A run that finishes always reports Accept;
  /// failures surface as exceptions.
  /// </summary>
  protected override CogToolResultConstants InternalRun(ref string msg)
  {
    ThrowIfDisposed();

    if (mResults != null)
    {
      mResults = null;
      OnChanged(SfResults);
    }

    // Clearing comes before caching so that a diagnostic flag turned off since the last run leaves
    // no old image or region behind.
    ClearLastRunCache();
    CacheLastRunData();

    OnChanged(SfLastRunRecordChanged);

    ICogImage pInput;
    CogELSegmentPattern pPattern;
    pInput = mInputImage;
    if (null == pInput)
    {
      throw new ArgumentNullException("InputImage"); //NON-NLS
    }
    pPattern = mPattern;
    if (null == pPattern)
    {
      throw new CogToolNoOperatorException();
    }
    // mRegion may be null here and is passed to the pattern as is.
    mResults = pPattern.Execute(pInput, mRegion);
    OnChanged(SfResults);
    return CogToolResultConstants.Accept;
  }
  /// <summary>
  /// Builds the current record from the bits in currentRecordEnable. The input image record is
  /// added even when mInputImage is null, and the region is nested under it. For the selected
  /// training data, it adds a bounded training image with an optional combined-classes mask beneath
  /// it. It can also add one top-level record per class region, each holding the bounded image with
  /// that class's mask as a sub-record.
  /// </summary>
  protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
  {
    ThrowIfDisposed();

    // Convert enum to individual boolean settings.
    bool includeInputImage = (0 != (currentRecordEnable & (Int32)CogELSegmentCurrentRecordConstants.InputImage));
    bool includeInputImageRegion = (0 != (currentRecordEnable & (Int32)CogELSegmentCurrentRecordConstants.Region));
    bool includeSelectedTrainData = (0 != (currentRecordEnable & (Int32)CogELSegmentCurrentRecordConstants.SelectedTrainData));
    bool includeSelectedTrainDataCombinedClasses = (0 != (currentRecordEnable & (Int32)CogELSegmentCurrentRecordConstants.SelectedTrainDataCombinedClasses));
    bool includeSelectedTrainDataIndividualClasses = (0 != (currentRecordEnable & (Int32)CogELSegmentCurrentRecordConstants.SelectedTrainDataIndividualClasses));

    if (includeInputImage)
    {
      ICogRecord inputImageRecord = new CogRecord(sInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Input, false, mInputImage, sInputImageKey);
      newRecord.SubRecords.Add(inputImageRecord);

      // The region is nested only when the input image record exists and both the region and the
      // image are set.
      if (includeInputImageRegion && mRegion != null && mInputImage != null)
      {
        ICogRegion inputRegion = mRegion;
        ICogRecord inputRegionRecord = new CogRecord(sRegionKey, inputRegion.GetType(), CogRecordUsageConstants.Diagnostic, true, inputRegion, sRegionKey);
        inputImageRecord.SubRecords.Add(inputRegionRecord);
      }
    }

    CogELSegmentTrainData pSelectedTrainData = SelectedTrainData;
    if (includeSelectedTrainData && pSelectedTrainData != null && pSelectedTrainData.TrainImage != null)
    {
      // The bounded image is computed once and shared by the combined and per-class graphics, so
      // every mask is sized to it.
      ICogImage pBoundedImage = CogELSegmentUtil.ApplyRegionToImage(pSelectedTrainData.TrainImage, pSelectedTrainData.TrainRegion);

      // Bounded image record
      ICogRecord boundedImageRecord = new CogRecord(sSelectedTrainDataBoundedImageKey, typeof(ICogImage), CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Input, false, pBoundedImage, sSelectedTrainDataBoundedImageKey);
      newRecord.SubRecords.Add(boundedImageRecord);

      // Classes Graphic record
      CogELSegmentPattern pPattern = null;
      CogELClassCollection pClassCollection = null;
      pPattern = mPattern;
      if (null != pPattern)
      {
        pClassCollection = pPattern.Classes;
      }
      // Both collections must be non-empty. Otherwise no combined graphic is made, though the
      // bounded image record stays.
      if (includeSelectedTrainDataCombinedClasses
          && pSelectedTrainData.ClassRegionsCollection != null
          && pSelectedTrainData.ClassRegionsCollection.Count > 0
          && pClassCollection != null
          && pClassCollection.Count > 0)
      {
        CogMaskGraphic pClassesMaskGraphic = CreateCombinedClassesGraphic(pClassCollection, pSelectedTrainData, pBoundedImage);
        ICogRecord classesGraphicRecord = new CogRecord(sSelectedTrainDataCombinedClassesKey, typeof(CogMaskGraphic),
                                              CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Input, false, pClassesMaskGraphic,
                                              sSelectedTrainDataCombinedClassesKey);
        boundedImageRecord.SubRecords.Add(classesGraphicRecord);
      }

      // Individual classes Graphic records
      if (includeSelectedTrainDataIndividualClasses
          && pSelectedTrainData.ClassRegionsCollection != null
          && pSelectedTrainData.ClassRegionsCollection.Count > 0
          && pClassCollection != null
          && pClassCollection.Count > 0)
      {
        foreach (CogELClassRegions pCR in pSelectedTrainData.ClassRegionsCollection)
        {
          // Returns null when the class is not in the pattern's class collection or its index is
          // above 254. Those class regions get no record.
          CogMaskGraphic pMaskGraphic = CreateIndividualClassGraphic(pClassCollection, pCR, pBoundedImage);
          if (pMaskGraphic == null)
          {
            continue;
          }
          // Names come from the class name. If two classes share a name, the second record gets
          // "_" and the class ID appended, so record keys stay unique at this level.
          string ClassName = sSelectedTrainDataIndividualClassesBaseKey + pCR.Class.Name;
          if (newRecord.SubRecords.ContainsKey(ClassName))
          {
            ClassName = ClassName + "_" + pCR.Class.ID;
          }
          ICogRecord pClassRecord = new CogRecord(ClassName, typeof(ICogImage), CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Input, false, pBoundedImage, ClassName);
          string maskRecordName = ClassName + "_Mask";
          ICogRecord pMaskRecord = new CogRecord(maskRecordName, typeof(CogMaskGraphic), CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Input, false, pMaskGraphic, maskRecordName);
          pClassRecord.SubRecords.Add(pMaskRecord);
          newRecord.SubRecords.Add(pClassRecord);
        }
      }
    }

    GC.KeepAlive(this);
    return;
  }
  /// <summary>
  /// Builds the last-run record from the two flag words. Results, bounded score maps and bounded
  /// graphics are read from lastRunRecordEnable. The input image, region, segment graphic and
  /// input-space score maps are read from lastRunRecordDiagEnable. Everything is drawn from
  /// mResults and the cache filled by CacheLastRunData, never from the live input image or region.
  /// </summary>
  protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
  {
    ThrowIfDisposed();

    // Convert enums to individual boolean settings.
    bool pbLastRun_Results = (0 != (lastRunRecordEnable & (Int32)CogELSegmentLastRunRecordConstants.Results));
    bool LastRunBoundedImage_ScoreMaps =
            (0 != (lastRunRecordEnable & (Int32)CogELSegmentLastRunRecordConstants.BoundedScoreMaps));
    bool LastRunBoundedImage_ScoreMapsWithGraphics =
            (0 != (lastRunRecordEnable & (Int32)CogELSegmentLastRunRecordConstants.BoundedScoreMapsAsGraphics));
    bool pbLastRun_BoundedImage = (0 != (lastRunRecordEnable & (Int32)CogELSegmentLastRunRecordConstants.BoundedInputImage));
    // True when the input image is wanted either by reference or by copy.
    bool pbLastRun_InputImage =
            (0 != (lastRunRecordDiagEnable & ((Int32)CogELSegmentLastRunRecordDiagConstants.InputImageByReference
                                              | (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageByCopy)));
    bool pbLastRun_InputImageRegion =
            (0 != (lastRunRecordDiagEnable & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageRegion));
    bool pbLastRun_InputImageSeg =
            (0 != (lastRunRecordDiagEnable & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageSeg));
    bool pbLastRun_InputImageScoreMaps =
            (0 != (lastRunRecordDiagEnable & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageScoreMaps));
    bool pbLastRun_InputImageWithScoreMaps =
            (0 != (lastRunRecordDiagEnable & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageWithScoreMaps));

    // Init dictionary to hold input image score maps per class.
    bool construct_IIM_ScoreMaps = (pbLastRun_InputImage && pbLastRun_InputImageSeg) || pbLastRun_InputImageScoreMaps || pbLastRun_InputImageWithScoreMaps;
    // Keyed by class ID. It is filled once and shared by the segment graphic and the score map
    // records, so the mapping into input-image space runs once per record.
    Dictionary<String, CogImage8Grey> pInputImageScoreMaps = new Dictionary<String, CogImage8Grey>();

    // Generate Input Image score maps...
    if (construct_IIM_ScoreMaps)
    {
      // Generate score maps in input image space.
      GenerateInputImageScoreMaps(mResults, mInputImage_LastRun, mRegion_LastRun, pInputImageScoreMaps);
    }

    // The input image record is added even when nothing was cached; its region and segment graphic
    // sub-records need a cached image.
    if (pbLastRun_InputImage)
    {
      // Add Input Image to 'LastRunRecord'
      ICogRecord InputImageRecord = new CogRecord(sInputImageKey, typeof(ICogImage), CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input, false, mInputImage_LastRun, sInputImageKey);
      newRecord.SubRecords.Add(InputImageRecord);

      if (mInputImage_LastRun != null)
      {
        // Add Input Image Region to 'LastRunRecord'
        if (pbLastRun_InputImageRegion)
        {
          ICogRegion inputRegion = mRegion_LastRun;
          if (inputRegion != null)
          {
            ICogRecord inputRegionRecord = new CogRecord(sRegionKey, inputRegion.GetType(), CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input, false, inputRegion, sRegionKey);
            InputImageRecord.SubRecords.Add(inputRegionRecord);
          }
        }

        // Add Input Image Segment Graphic to 'LastRunRecord'
        if (pbLastRun_InputImageSeg)
        {
          // Example: if result 0's map is 640×480, a later result's map of 320×240 is left out.
          // Any map that is unallocated or missing is skipped. If result 0's class has no map, the
          // list stays empty.
          CogELSegmentResults results = mResults;
          if (results != null && results.Count > 0)
          {
            // Pixel memory is opened for reading for each map taken. The finally block disposes
            // every one of them even if building the graphic throws.
            List<ICogImage8PixelMemory> pScoreMapDataList = new List<ICogImage8PixelMemory>();
            try
            {
              CogImage8Grey pScoreMap = ScoreMapOrNull(pInputImageScoreMaps, mResults[0].ClassID);
              if (pScoreMap != null)
              {
                int width = pScoreMap.Width;
                int height = pScoreMap.Height;

                for (int i = 0; i < mResults.Count; i++)
                {
                  pScoreMap = ScoreMapOrNull(pInputImageScoreMaps, mResults[i].ClassID);
                  if (pScoreMap != null && pScoreMap.Allocated
                      && pScoreMap.Width == width && pScoreMap.Height == height)
                  {
                    pScoreMapDataList.Add(pScoreMap.Get8GreyPixelMemory(CogImageDataModeConstants.Read, 0, 0, 0, 0));
                  }
                }
              }

              // The resulting graphic may be null, in which case no segment graphic record is
              // added.
              CogMaskGraphic pInputImageSegmentGraphic = CreateSegmentGraphic(pScoreMapDataList, mSegmentGraphicThreshold);
              if (pInputImageSegmentGraphic != null)
              {
                ICogRecord segmentGraphicRecord = new CogRecord(sSegmentGraphicKey, typeof(CogMaskGraphic), CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input, false, pInputImageSegmentGraphic, sSegmentGraphicKey);
                InputImageRecord.SubRecords.Add(segmentGraphicRecord);
              }
            }
            finally
            {
              foreach (ICogImage8PixelMemory pixelData in pScoreMapDataList)
              {
                if (pixelData != null)
                {
                  pixelData.Dispose();
                }
              }
            }
          }
        }
      }
    }

    // Add Input Image score map data records
    if (pbLastRun_InputImageScoreMaps || pbLastRun_InputImageWithScoreMaps)
    {
      AddInputImageScoreMapRecords(mResults, newRecord,
        mInputImage_LastRun, pInputImageScoreMaps,
        pbLastRun_InputImageScoreMaps, pbLastRun_InputImageWithScoreMaps);
    }

    // Add LastRunRecord for Bounded Image, etc.
    if (pbLastRun_Results)
    {
      CogELSegmentResults results = mResults;
      if(results!=null && results.BoundedInputImage!=null)
      {
        // Add Bounded Input Image to 'LastRunRecord'
        ICogRecord BoundedImageRecord = new CogRecord(sBoundedInputImageKey, mResults.BoundedInputImage.GetType(), CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input, false, mResults.BoundedInputImage, sBoundedInputImageKey);
        newRecord.SubRecords.Add(BoundedImageRecord);

        // Add Bounded Image Segment Graphic to 'LastRunRecord'
        if (pbLastRun_BoundedImage)
        {
          // This overload takes the results directly, so the maps stay in bounded-image space to
          // match the bounded image record.
          CogMaskGraphic pBoundedImageSegmentGraphic = CreateSegmentGraphic(mResults, mSegmentGraphicThreshold);
          if (pBoundedImageSegmentGraphic != null)
          {
            ICogRecord segmentGraphicRecord = new CogRecord(sSegmentGraphicKey, typeof(CogMaskGraphic), CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input, false, pBoundedImageSegmentGraphic, sSegmentGraphicKey);
            BoundedImageRecord.SubRecords.Add(segmentGraphicRecord);
          }
        }
      }
    }

    // Add Bounded Image score map data records
    if (LastRunBoundedImage_ScoreMaps)
    {
      // Adds one score map image record per usable result, as direct children of the last-run
      // record.
      AddBoundedInputImageScoreMapRecords(mResults, newRecord);
    }
    
    // Add Bounded Image score maps with graphics records
    if (LastRunBoundedImage_ScoreMapsWithGraphics)
    {
      // Adds one bounded-image record per usable result, each with that result's score map as a
      // graphic beneath it.
      AddBoundedInputImageScoreMapsAsGraphicsRecords(mResults, newRecord);
    }
    GC.KeepAlive(this);
  }
  /// <summary>
  /// Record keys. The names ending in "_" get a class name appended, and may also get "_" plus the
  /// class ID when the name is already taken.
  /// </summary>
  private static String sInputImageKey = "InputImage";
  private static String sRegionKey = "Region";
  private static String sSelectedTrainDataBoundedImageKey = "SelectedTrainDataBoundedImage";
  private static String sSelectedTrainDataCombinedClassesKey = "SelectedTrainDataCombinedClasses";
  private static String sSelectedTrainDataIndividualClassesBaseKey = "SelectedTrainData_Class_";
  private static String sBoundedInputImageKey = "BoundedInputImage";
  private static String sSegmentGraphicKey = "SegmentGraphic";
  private static String sInputImageScoreMapBaseKey = "InputImage_ScoreMap_";
  private static String sInputImageWithScoreMapBaseKey = "InputImage_WithScoreMap_";
  private static String sBoundingScoreMapBaseKey = "BoundedInputImage_ScoreMap_";
  private static String sBoundedInputImageWithScoreMapBaseKey = "BoundedInputImage_WithScoreMap_";
  private static String sScoreMapGraphicBaseKey = "ScoreMapGraphic_";
  /// <summary>
  /// A null class ID returns null instead of reaching TryGetValue, which would throw
  /// ArgumentNullException on a null key. A missing key also returns null.
  /// </summary>
  private static CogImage8Grey ScoreMapOrNull(Dictionary<String, CogImage8Grey> scoreMaps, String classID)
  {
    CogImage8Grey scoreMap = null;
    if (classID != null)
    {
      scoreMaps.TryGetValue(classID, out scoreMap);
    }
    return scoreMap;
  }
  /// <summary>
  /// Each result needs a class name, a class ID and an entry in the input-space map dictionary, or
  /// it is skipped. Depending on the two flags, a result adds a plain score map record, an input
  /// image record with the score map as a mask graphic beneath it, or both. The graphic's key is
  /// nested under its own image record, so the same graphic name can appear under each parent.
  /// </summary>
  private static void AddInputImageScoreMapRecords(
    CogELSegmentResults results, ICogRecord newRecord, ICogImage inputImage, Dictionary<String, CogImage8Grey> inputImageScoreMaps,
    bool createScoreMapImageRecords, bool createRecordsWithScoreMapsAsOverlays)
  {
    if (results != null)
    {
      foreach (CogELSegmentResult result in results)
      {
        if (result == null)
          continue;
        String className = result.ClassName; 
        if (className == null)
          continue;
        String classID = result.ClassID; 
        if (classID == null)
          continue;
        if (!inputImageScoreMaps.ContainsKey(classID))
          continue;
        CogImage8Grey scoreMap = inputImageScoreMaps[classID];
        if (scoreMap == null)
          continue;

        String baseName;
        if (createScoreMapImageRecords)
        {
          // Add basic score image record
          baseName = sInputImageScoreMapBaseKey + className;
          ICogRecord scoreMapImageRecord = new CogRecord(
              baseName,
              scoreMap.GetType(),
              CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input,
              false,
              scoreMap,
              baseName);
          newRecord.SubRecords.Add(scoreMapImageRecord);
        }
        // The overlay needs a cached last-run input image; without one, only the plain score map
        // records can be added.
        if (createRecordsWithScoreMapsAsOverlays && inputImage!=null)
        {
          // Add record to show overlay on input image
          baseName = sInputImageWithScoreMapBaseKey + className;
          ICogRecord inputImageOverlayRecord = new CogRecord(
              baseName,
              typeof(ICogImage),
              CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input,
              false,
              inputImage,
              baseName);

          CogMaskGraphic scoreMapGraphic = new CogMaskGraphic();
          scoreMapGraphic.Image = scoreMap;
          scoreMapGraphic.Color = MaskGraphicColor;
          CogELSegmentUtil.SetScoreMapColorMap(scoreMapGraphic);

          String scoreMapGraphicName = sScoreMapGraphicBaseKey + className;
          ICogRecord scoreMapGraphicRecord = new CogRecord(
              scoreMapGraphicName,
              typeof(CogMaskGraphic),
              CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input,
              false,
              scoreMapGraphic,
              scoreMapGraphicName);
          inputImageOverlayRecord.SubRecords.Add(scoreMapGraphicRecord);

          newRecord.SubRecords.Add(inputImageOverlayRecord);
        }
      }
    }
  }
  /// <summary>
  /// Adds a record for each result's bounded-space score map. Results without a class name, class
  /// ID or score map are skipped. Example: if two results are both named "Dent", the second key
  /// becomes "BoundedInputImage_ScoreMap_Dent_" followed by its class ID.
  /// </summary>
  private static void AddBoundedInputImageScoreMapRecords(CogELSegmentResults results, ICogRecord newRecord)
  {
    if (results != null && newRecord != null)
    {
      foreach (CogELSegmentResult result in results)
      {
        if (result == null)
          continue;
        String className = result.ClassName;
        if (className == null)
          continue;
        String classID = result.ClassID;
        if (classID == null)
          continue;
        CogImage8Grey scoreMap = result.ScoreMap;
        if (scoreMap == null)
          continue;

        // Add basic score image record
        String baseName = sBoundingScoreMapBaseKey + className;
        if (newRecord.SubRecords.ContainsKey(baseName))
        {
          baseName = baseName + "_" + classID;
        }
        ICogRecord scoreMapImageRecord = new CogRecord(
            baseName,
            typeof(CogImage8Grey),
            CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input,
            false,
            scoreMap,
            baseName);
        newRecord.SubRecords.Add(scoreMapImageRecord);
      }
    }
  }

  /// <summary>
  /// Returns null for a null result or a result without a score map. Otherwise it wraps the score
  /// map in a mask graphic that uses the score colour map.
  /// </summary>
  private static CogMaskGraphic CreateScoreMapGraphic(CogELSegmentResult result)
  {
    if (result == null)
      return null;
    CogMaskGraphic retVal;
    CogImage8Grey image = result.ScoreMap;
    if (image == null)
      return null;

    retVal = new CogMaskGraphic();
    retVal.Image = image;
    retVal.Color = MaskGraphicColor;
    CogELSegmentUtil.SetScoreMapColorMap(retVal);

    return retVal;
  }
  /// <summary>
  /// Fills the dictionary from class ID to score map. Nothing is added unless the results have a
  /// bounded input image. When the run region was an affine rectangle, each bounded map is mapped
  /// back into input-image space. Otherwise the bounded map is stored as is. Each class ID may
  /// appear only once in the results, since Dictionary.Add throws on a duplicate key.
  /// </summary>
  private static void GenerateInputImageScoreMaps(
      CogELSegmentResults results, ICogImage inputImage, ICogRegion regionOfInterest, 
      Dictionary<String, CogImage8Grey> inputImageScoreMaps)
  {
    if (results != null)
    {
      ICogImage pBoundingScoreMap = results.BoundedInputImage;
      if(pBoundingScoreMap != null)
      {
        // foreach class, map bounded score map back into input image space
        foreach (CogELSegmentResult result in results)
        {
          if (result == null)
            continue;

          String classID = result.ClassID;
          if (classID == null)
            continue;

          CogImage8Grey boundingScoreMap = result.ScoreMap;
          if (boundingScoreMap == null)
            continue;

          CogImage8Grey scoreMap = boundingScoreMap;

          CogRectangleAffine pRectAffine;
          // Any region that is not a CogRectangleAffine, including null, skips the mapping.
          if ((pRectAffine = regionOfInterest as CogRectangleAffine) != null)
          {
            // Map from Bounded Input Image (pBoundingScoreMap) into inputImage space
            scoreMap = MapScoreMapToInputImageFromBoundedImage(
                boundingScoreMap, inputImage, pRectAffine, pBoundingScoreMap);
          }
          inputImageScoreMaps.Add(classID, scoreMap);
        }
      }
    }
  }
  /// <summary>
  /// For each result with a class name, class ID and score map, adds the bounded input image as a
  /// record. That result's score map is added beneath it as a mask graphic. A repeated class name
  /// gets "_" plus the class ID appended, as in the score map records above.
  /// </summary>
  private static void AddBoundedInputImageScoreMapsAsGraphicsRecords(CogELSegmentResults results, ICogRecord newRecord)
  {
    if (results != null && newRecord != null)
    {
      ICogImage pBoundingImage = results.BoundedInputImage;
      if(pBoundingImage != null)
      {
        foreach (CogELSegmentResult result in results)
        {
          if (result == null)
            continue;

          String className = result.ClassName;
          if (className == null)
            continue;

          String classID = result.ClassID;
          if (classID == null)
            continue;

          if (result.ScoreMap == null)
            continue;

          String inputImageName = sBoundedInputImageWithScoreMapBaseKey + className;

          if (newRecord.SubRecords.ContainsKey(inputImageName))
          {
            inputImageName = inputImageName + "_" + classID;
          }
          ICogRecord inputImageRecord = new CogRecord(
              inputImageName,
              pBoundingImage.GetType(),
              CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input,
              false,
              pBoundingImage,
              inputImageName);

          // The image record is added before the graphic is built, so it stays even if no graphic
          // can be made.
          newRecord.SubRecords.Add(inputImageRecord);

          // Add Score Map as a graphic
          CogMaskGraphic scoreMapGraphic = CreateScoreMapGraphic(result);
          if (scoreMapGraphic == null)
          {
            continue;
          }

          string scoreMapGraphicName = sScoreMapGraphicBaseKey + className;
          ICogRecord scoreMapGraphicRecord = new CogRecord(
              scoreMapGraphicName,
              typeof(CogMaskGraphic),
              CogRecordUsageConstants.Diagnostic | CogRecordUsageConstants.Input,
              false,
              scoreMapGraphic,
              scoreMapGraphicName);
          inputImageRecord.SubRecords.Add(scoreMapGraphicRecord);
        }
      }
    }
  }
  /// <summary>
  /// Every public member and every record builder calls this first, so any use after Dispose throws
  /// ObjectDisposedException.
  /// </summary>
  private void ThrowIfDisposed()
  {
   if (mIsDisposed)
   {
    throw new ObjectDisposedException("CogELSegmentTool"); //NON-NLS
   }
  } 
  /// <summary>
  /// Drops the references only; the cached objects themselves are not touched.
  /// </summary>
  private void ClearLastRunCache()
  {
    mInputImage_LastRun = null;
    mRegion_LastRun = null;
  }
  /// <summary>
  /// Chooses what to cache from the tool's stored diagnostic flags, in priority order: by
  /// reference, then by copy, then by reference again for the score-map overlay. Example: with both
  /// ByReference and ByCopy set, the image is kept by reference. The region is cached when its flag
  /// is set and an image was cached, or whenever the overlay flag is set. It is stored as a
  /// DarkGreen clone prepared for inspection records.
  /// </summary>
  private void CacheLastRunData()
  {
    // Convert enum to booleans.
    bool bLastRunRecordDiagEnable_OriginalInputImage =
      (0 != (LastRunRecordDiagEnable_ & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageByReference));
    bool bLastRunRecordDiagEnable_CopiedInputImage =
      (0 != (LastRunRecordDiagEnable_ & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageByCopy));
    bool bLastRunRecordDiagEnable_InputImageRegion =
      (0 != (LastRunRecordDiagEnable_ & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageRegion));
    bool bLastRunRecordDiagEnable_InputImageWithScoreMaps =
      (0 != (LastRunRecordDiagEnable_ & (Int32)CogELSegmentLastRunRecordDiagConstants.InputImageWithScoreMaps));

    // Last Run Input Image
    bool bIsLastRunInputImageCached = false;
    if (bLastRunRecordDiagEnable_OriginalInputImage)
    {
      // Use the original input image by reference.
      mInputImage_LastRun = mInputImage;
      bIsLastRunInputImageCached = true;
    }
    else if (bLastRunRecordDiagEnable_CopiedInputImage)
    {
      // Make a copy of the input image to ensure the last-run input image
      // can't inadvertently be modified by application code.
      mInputImage_LastRun = CogELSegmentUtil.DeepCopyImage8Or24(mInputImage);
      bIsLastRunInputImageCached = true;
    }
    else if (bLastRunRecordDiagEnable_InputImageWithScoreMaps)
    {
      mInputImage_LastRun = mInputImage;
      bIsLastRunInputImageCached = true;
    }

    if ((bLastRunRecordDiagEnable_InputImageRegion && bIsLastRunInputImageCached)
        || bLastRunRecordDiagEnable_InputImageWithScoreMaps)
    {
      // Cache the last-run input image region.
      mRegion_LastRun =
          CogToolUtility.CloneRegionForInspectionRecord(mRegion, mInputImage, CogColorConstants.DarkGreen);
    }
    GC.KeepAlive(this);
  }
  /// <summary>
  /// Paints every class region of the training data into one mask the size of the bounded image. A
  /// region's pixel value is its class's index in the pattern's class collection plus one, so 0
  /// stays as background. Example: the classes at index 0 and 2 paint the values 1 and 3. Class
  /// regions whose class is not in the collection are skipped. Returns null when there are no
  /// classes or no class regions.
  /// </summary>
  private CogMaskGraphic CreateCombinedClassesGraphic(
      CogELClassCollection pClassCollection, CogELSegmentTrainData pTrainData, ICogImage pBoundedImage)
  {
    if (null == pClassCollection)
    {
      throw new ArgumentNullException("pClassCollection");
    }
    if (null == pTrainData)
    {
      throw new ArgumentNullException("pTrainData");
    }

    if (pClassCollection.Count < 1)
    {
      GC.KeepAlive(this);
      return null;
    }

    CogMaskGraphic pClasses = null;
    CogELClassRegionsCollection pGoodRegions = pTrainData.ClassRegionsCollection;
    if (pGoodRegions.Count < 1)
    {
      GC.KeepAlive(this);
      return null;
    }
    // When the caller passes no bounded image, it is rebuilt from the training image and region so
    // the mask size matches.
    if (null == pBoundedImage)
    {
      pBoundedImage = CogELSegmentUtil.ApplyRegionToImage(pTrainData.TrainImage, pTrainData.TrainRegion);
    }
    CogImage8Grey pMask = CogELSegmentUtil.CreateBlankMask(pBoundedImage.Width, pBoundedImage.Height);
    foreach (CogELClassRegions pCR in pGoodRegions)
    {
      if (null == pCR)
      {
        continue;
      }
      Int32 index = CogELSegmentUtil.ClassCollectionIndexFromClassID(pCR.Class.ID, pClassCollection);
      if (index < 0)
      {
        continue;
      }
      byte modMapVal = (byte)(index + 1);
      CogELSegmentUtil.AddIndividualClassGraphic(pCR, pBoundedImage, modMapVal, pMask);
    }

    pClasses = new CogMaskGraphic();
    pClasses.Image = pMask;
    pClasses.Color = MaskGraphicColor;
    CogELSegmentUtil.SetClassColorMap(pClasses);
    GC.KeepAlive(this);
    return pClasses;
  }
  /// <summary>
  /// Builds a mask for a single class region, using the same index-plus-one value as the combined
  /// graphic. It throws when an argument is null. It returns null when there are no classes, when
  /// the class is not found, or when the value would not fit in a byte. Example: index 254 gives
  /// value 255 and is kept; index 255 would need 256 and returns null.
  /// </summary>
  private CogMaskGraphic CreateIndividualClassGraphic(
      CogELClassCollection pClassCollection, CogELClassRegions pCR, ICogImage pBoundedImage)
  {
     if (null == pClassCollection)
     {
      throw new ArgumentNullException("pClassCollection"); //NON-NLS
     }
    if (null == pCR)
    {
      throw new ArgumentNullException("pCR");
    }
     if (null == pBoundedImage)
     {
      throw new ArgumentNullException("pBoundedImage"); //NON-NLS
     }
    if (pClassCollection.Count < 1)
    {
      GC.KeepAlive(this);
      return null;
    }

    CogMaskGraphic pClasses;
    Int32 index = -1;
    if ((index = CogELSegmentUtil.ClassCollectionIndexFromClassID(pCR.Class.ID, pClassCollection)) < 0)
    {
      GC.KeepAlive(this);
      return null;
    }
    if (index > 254) // Can't fit class value 255+ into 8-bit mask values if there are already 254 classes
    {
      return null;
    }

    CogImage8Grey pMask = CogELSegmentUtil.CreateBlankMask(pBoundedImage.Width, pBoundedImage.Height);
    CogELSegmentUtil.AddIndividualClassGraphic(pCR, pBoundedImage, (byte)(index + 1), pMask);

    pClasses = new CogMaskGraphic();
    pClasses.Image = pMask;
    pClasses.Color = MaskGraphicColor;
    CogELSegmentUtil.SetClassColorMap(pClasses);
    GC.KeepAlive(this);
    return pClasses;
  }
  /// <summary>
  /// Returns true only the first time an object is registered, so callers attach each handler
  /// exactly once. Later calls only raise the count. Example: a shape reached twice in the tree
  /// gets a count of 2 and one handler. Null returns false.
  /// </summary>
  private bool HookObj(Object pObj)
  {
    if (null == pObj)
    {
      return false;
    }

    if (mEventSources.ContainsKey(pObj))
    {
      mEventSources[pObj] = mEventSources[pObj] + 1;
      GC.KeepAlive(this);
      return false;
    }

    mEventSources[pObj] = 1;
    GC.KeepAlive(this);
    return true;
  }
  /// <summary>
  /// Returns true only when the last reference is removed, which tells the caller to detach the
  /// handlers. Example: a count of 2 drops to 1 and returns false; a count of 1 is removed and
  /// returns true. An unknown object or null returns false.
  /// </summary>
  private bool UnhookObj(Object pObj)
  {
    if (null == pObj)
    {
      return false;
    }

    bool bRetVal = false;
    if (mEventSources.ContainsKey(pObj))
    {
      if (mEventSources[pObj] < 2)
      {
        mEventSources.Remove(pObj);
        bRetVal = true;
      }
      else
      {
        mEventSources[pObj] = mEventSources[pObj] - 1;
      }
      GC.KeepAlive(this);
    }

    return bRetVal;
  }
  /// <summary>
  /// Marks the current record changed only when ShapeOrRegionGeometryChanged accepts the event.
  /// </summary>
  private void OnShapeChanged(Object sender, CogChangedEventArgs args)
  {
    if (ShapeOrRegionGeometryChanged(sender, args))
    {
      OnChanged(SfCurrentRecordChanged);
    }
  }
  /// <summary>
  /// Shapes are unhooked during Clearing because the collection can still be enumerated then.
  /// Cleared then reports the change.
  /// </summary>
  private void OnShapesCollectionClearing(Object sender, EventArgs args)
  {
    CogELShapeCollection pSC = sender as CogELShapeCollection;
    if (null != pSC)
    {
      foreach (ICogShape pS in pSC)
      {
        if (UnhookObj(pS))
        {
          pS.Changed -= new CogChangedEventHandler(OnShapeChanged);
        }
      }
      GC.KeepAlive(this);
    }
  }
  private void OnShapesCollectionCleared(Object sender, EventArgs args)
  {
    OnChanged(SfCurrentRecordChanged);
  }
  /// <summary>
  /// A value that is not a shape becomes null, and HookObj ignores it. The record is marked changed
  /// either way.
  /// </summary>
  private void OnShapesCollectionInsertedItem(Object sender, CogCollectionInsertEventArgs args)
  {
    CogELShapeCollection pSC = sender as CogELShapeCollection;
    if (null != pSC)
    {
      ICogShape pS = args.Value as ICogShape;
      if (HookObj(pS))
      {
        pS.Changed += new CogChangedEventHandler(OnShapeChanged);
      }
      OnChanged(SfCurrentRecordChanged);
    }
  }
  private void OnShapesCollectionRemovedItem(Object sender, CogCollectionRemoveEventArgs args)
  {
    CogELShapeCollection pSC = sender as CogELShapeCollection;
    if (null != pSC)
    {
      ICogShape pS = args.Value as ICogShape;
      if (UnhookObj(pS))
      {
        pS.Changed -= new CogChangedEventHandler(OnShapeChanged);
      }
      OnChanged(SfCurrentRecordChanged);
    }
  }
  /// <summary>
  /// The old item is unhooked before the new one is hooked. If both are the same object, its count
  /// goes from 1 to 0 and back to 1, and its handler is detached and attached again.
  /// </summary>
  private void OnShapesCollectionReplacedItem(Object sender, CogCollectionReplaceEventArgs args)
  {
    CogELShapeCollection pSC = sender as CogELShapeCollection;
    if (null != pSC)
    {
      ICogShape pOldS = args.OldValue as ICogShape;
      ICogShape pNewS = args.NewValue as ICogShape;
      if (UnhookObj(pOldS))
      {
        pOldS.Changed -= new CogChangedEventHandler(OnShapeChanged);
      }
      if (HookObj(pNewS))
      {
        pNewS.Changed += new CogChangedEventHandler(OnShapeChanged);
      }
      OnChanged(SfCurrentRecordChanged);
    }
  }
  private void OnClassChanged(Object sender, CogChangedEventArgs args)
  {
    OnChanged(SfCurrentRecordChanged);
  }
  private void OnClassRegionsChanged(Object sender, CogChangedEventArgs args)
  {
    OnChanged(SfCurrentRecordChanged);
  }
  /// <summary>
  /// Each class region is unhooked with its class and its shapes while they can still be
  /// enumerated, before the collection empties.
  /// </summary>
  private void OnClassRegionsCollectionClearing(Object sender, EventArgs args)
  {
    CogELClassRegionsCollection pCRC = sender as CogELClassRegionsCollection;
    if (null != pCRC)
    {
      foreach (CogELClassRegions pCR in pCRC)
      {
        UnhookClassRegions(pCR);
      }
      GC.KeepAlive(this);
    }
  }
  private void OnClassRegionsCollectionCleared(Object sender, EventArgs args)
  {
    OnChanged(SfCurrentRecordChanged);
  }
  private void OnClassRegionsCollectionInsertedItem(Object sender, CogCollectionInsertEventArgs args)
  {
    CogELClassRegionsCollection pCRC = sender as CogELClassRegionsCollection;
    if (null != pCRC)
    {
      CogELClassRegions pCR = args.Value as CogELClassRegions;
      if (null != pCR)
      {
        HookClassRegions(pCR);
      }
      OnChanged(SfCurrentRecordChanged);
      }
  }
  private void OnClassRegionsCollectionRemovedItem(Object sender, CogCollectionRemoveEventArgs args)
  {
    CogELClassRegionsCollection pCRC = sender as CogELClassRegionsCollection;
    if (null != pCRC)
    {
      CogELClassRegions pCR = args.Value as CogELClassRegions;
      if (null != pCR)
      {
        UnhookClassRegions(pCR);
      }
      OnChanged(SfCurrentRecordChanged);
      }
  }
  private void OnClassRegionsCollectionReplacedItem(Object sender, CogCollectionReplaceEventArgs args)
  {
    CogELClassRegionsCollection pCRC = sender as CogELClassRegionsCollection;
    if (null != pCRC)
    {
      CogELClassRegions pOldCR = args.OldValue as CogELClassRegions;
      CogELClassRegions pNewCR = args.NewValue as CogELClassRegions;
      if (null != pOldCR)
      {
        UnhookClassRegions(pOldCR);
      }
      if (null != pNewCR)
      {
        HookClassRegions(pNewCR);
      }
      OnChanged(SfCurrentRecordChanged);
      }
  }
  /// <summary>
  /// Forwards only changes whose flags include bit 1 or bit 2 (mask 3); other training-data changes
  /// are ignored.
  /// </summary>
  private void OnTrainDataChanged(Object sender, CogChangedEventArgs args)
  {
    Int64 stateFlags = args.StateFlags;

    if ((stateFlags & 3L) != 0)
    {
      OnChanged(SfCurrentRecordChanged);
    }
  }
  private void OnTrainImageChanged(Object sender, CogChangedEventArgs args)
  {
    OnChanged(SfCurrentRecordChanged);
  }
  private void OnTrainRegionChanged(Object sender, CogChangedEventArgs args)
  {
    if (ShapeOrRegionGeometryChanged(sender, args))
    {
      OnChanged(SfCurrentRecordChanged);
    }
  }
  /// <summary>
  /// Moves the image change handler from the outgoing training image to the incoming one, so
  /// tracking follows the training data's current image. A null old or new image is ignored by
  /// UnhookObj and HookObj. Events from senders that are not training data are ignored.
  /// </summary>
  private void OnReplacingTrainImage(object sender, CogELSegmentReplacingTrainImageEventArgs args)
  {
    // Unhook old image
    // Hook new image

    if(sender is CogELSegmentTrainData)
    {
      ICogImage oldImage = args.OldImage;
      ICogImage newImage = args.NewImage;

      if(UnhookObj(oldImage))
      {
        oldImage.Changed -= new CogChangedEventHandler(OnTrainImageChanged);
      }

      if(HookObj(newImage))
      {
        newImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);
      }

      GC.KeepAlive(this);
    }
    return;
  }
  /// <summary>
  /// Does the same as OnReplacingTrainImage, but for the training region and its geometry handler.
  /// </summary>
  private void OnReplacingTrainRegion(object sender, CogELSegmentReplacingTrainRegionEventArgs args)
  {
    // Unhook old region
    // Hook new region

    if (sender is CogELSegmentTrainData)
    {
      ICogRegion oldRegion = args.OldRegion;
      ICogRegion newRegion = args.NewRegion;

      if (UnhookObj(oldRegion))
      {
        oldRegion.Changed -= new CogChangedEventHandler(OnTrainRegionChanged);
      }

      if (HookObj(newRegion))
      {
        newRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);
      }

      GC.KeepAlive(this);
    }
    return;
  }
  /// <summary>
  /// The collection's own events are attached once. Every shape in it is also counted, so
  /// UnhookShapesCollection must walk the same shapes to bring the counts back down.
  /// </summary>
  private void HookShapesCollection(CogELShapeCollection pSC)
  {
    if (null != pSC)
    {
      if (HookObj(pSC))
      {
        pSC.Clearing += new EventHandler(OnShapesCollectionClearing);
        pSC.Cleared += new EventHandler(OnShapesCollectionCleared);
        pSC.InsertedItem += new CogCollectionInsertEventHandler(OnShapesCollectionInsertedItem);
        pSC.RemovedItem += new CogCollectionRemoveEventHandler(OnShapesCollectionRemovedItem);
        pSC.ReplacedItem += new CogCollectionReplaceEventHandler(OnShapesCollectionReplacedItem);
      }
      foreach (ICogShape pS in pSC)
      {
        if (HookObj(pS))
        {
          pS.Changed += new CogChangedEventHandler(OnShapeChanged);
        }
      }
      GC.KeepAlive(this);
    }
  }
  private void UnhookShapesCollection(CogELShapeCollection pSC)
  {
    if (null != pSC)
    {
      if (UnhookObj(pSC))
      {
        pSC.Clearing -= new EventHandler(OnShapesCollectionClearing);
        pSC.Cleared -= new EventHandler(OnShapesCollectionCleared);
        pSC.InsertedItem -= new CogCollectionInsertEventHandler(OnShapesCollectionInsertedItem);
        pSC.RemovedItem -= new CogCollectionRemoveEventHandler(OnShapesCollectionRemovedItem);
        pSC.ReplacedItem -= new CogCollectionReplaceEventHandler(OnShapesCollectionReplacedItem);
      }
      foreach (ICogShape pS in pSC)
      {
        if (UnhookObj(pS))
        {
          pS.Changed -= new CogChangedEventHandler(OnShapeChanged);
        }
      }
      GC.KeepAlive(this);
    }
  }
  /// <summary>
  /// Hooks a class region, its class and its shapes collection. The class is counted as an object
  /// of its own, so a class shared by several regions has one handler.
  /// </summary>
  private void HookClassRegions(CogELClassRegions pCR)
  {
    if (null != pCR)
    {
      if (HookObj(pCR))
      {
        pCR.Changed += new CogChangedEventHandler(OnClassRegionsChanged);
      }
      if (HookObj(pCR.Class))
      {
        pCR.Class.Changed += new CogChangedEventHandler(OnClassChanged);
      }
      HookShapesCollection(pCR.Shapes);
      GC.KeepAlive(this);
    }
  }
  private void UnhookClassRegions(CogELClassRegions pCR)
  {
    if (null != pCR)
    {
      if (UnhookObj(pCR))
      {
        pCR.Changed -= new CogChangedEventHandler(OnClassRegionsChanged);
      }
      if (UnhookObj(pCR.Class))
      {
        pCR.Class.Changed -= new CogChangedEventHandler(OnClassChanged);
      }
      UnhookShapesCollection(pCR.Shapes);
      GC.KeepAlive(this);
    }
  }
  /// <summary>
  /// Hooks the collection's change events, then every class region currently in it.
  /// </summary>
  private void HookClassRegionsCollection(CogELClassRegionsCollection pCRC)
  {
    if (null != pCRC)
    {
      if (HookObj(pCRC))
      {
        pCRC.Clearing += new EventHandler(OnClassRegionsCollectionClearing);
        pCRC.Cleared += new EventHandler(OnClassRegionsCollectionCleared);
        pCRC.InsertedItem += new CogCollectionInsertEventHandler(OnClassRegionsCollectionInsertedItem);
        pCRC.RemovedItem += new CogCollectionRemoveEventHandler(OnClassRegionsCollectionRemovedItem);
        pCRC.ReplacedItem += new CogCollectionReplaceEventHandler(OnClassRegionsCollectionReplacedItem);
      }
      foreach (CogELClassRegions pCR in pCRC)
      {
        HookClassRegions(pCR);
      }
      GC.KeepAlive(this);
    }
  }
  private void UnhookClassRegionsCollection(CogELClassRegionsCollection pCRC)
  {
    if (null != pCRC)
    {
      if (UnhookObj(pCRC))
      {
        pCRC.Clearing -= new EventHandler(OnClassRegionsCollectionClearing);
        pCRC.Cleared -= new EventHandler(OnClassRegionsCollectionCleared);
        pCRC.InsertedItem -= new CogCollectionInsertEventHandler(OnClassRegionsCollectionInsertedItem);
        pCRC.RemovedItem -= new CogCollectionRemoveEventHandler(OnClassRegionsCollectionRemovedItem);
        pCRC.ReplacedItem -= new CogCollectionReplaceEventHandler(OnClassRegionsCollectionReplacedItem);
      }
      foreach (CogELClassRegions pCR in pCRC)
      {
        UnhookClassRegions(pCR);
      }
      GC.KeepAlive(this);
    }
  }
  /// <summary>
  /// Hooks the whole selected tree: the training data, its training image and region, its class
  /// regions collection, and, for each class region, its class, shapes collection and shapes.
  /// UnhookSelectedTrainData walks the same tree so that every count returns to zero.
  /// </summary>
  private void HookSelectedTrainData()
  {
    CogELSegmentTrainData pTrainData = mSelectedTrainData;
    if (null != pTrainData)
    {
      if (HookObj(pTrainData))
      {
        pTrainData.Changed += new CogChangedEventHandler(OnTrainDataChanged);
        pTrainData.ReplacingTrainImage += new CogELSegmentReplacingTrainImageEventHandler(OnReplacingTrainImage);
        pTrainData.ReplacingTrainRegion += new CogELSegmentReplacingTrainRegionEventHandler(OnReplacingTrainRegion);
      }
      if (HookObj(pTrainData.TrainImage))
      {
        pTrainData.TrainImage.Changed += new CogChangedEventHandler(OnTrainImageChanged);
      }
      if (HookObj(pTrainData.TrainRegion))
      {
        pTrainData.TrainRegion.Changed += new CogChangedEventHandler(OnTrainRegionChanged);
      }
      HookClassRegionsCollection(pTrainData.ClassRegionsCollection);
      GC.KeepAlive(this);
    }
  }
  /// <summary>
  /// Must run while mSelectedTrainData still holds the old selection and its children are the ones
  /// that were hooked. Otherwise objects stay counted and keep their handlers.
  /// </summary>
  private void UnhookSelectedTrainData()
  {
    CogELSegmentTrainData pTrainData = mSelectedTrainData;
    if (null != pTrainData)
    {
      if (UnhookObj(pTrainData))
      {
        pTrainData.Changed -= new CogChangedEventHandler(OnTrainDataChanged);
        pTrainData.ReplacingTrainImage -= new CogELSegmentReplacingTrainImageEventHandler(OnReplacingTrainImage);
        pTrainData.ReplacingTrainRegion -= new CogELSegmentReplacingTrainRegionEventHandler(OnReplacingTrainRegion);
      }
      if (UnhookObj(pTrainData.TrainImage))
      {
        pTrainData.TrainImage.Changed -= new CogChangedEventHandler(OnTrainImageChanged);
      }
      if (UnhookObj(pTrainData.TrainRegion))
      {
        pTrainData.TrainRegion.Changed -= new CogChangedEventHandler(OnTrainRegionChanged);
      }
      UnhookClassRegionsCollection(pTrainData.ClassRegionsCollection);
      GC.KeepAlive(this);
    }
  }
  #region Member variables
  /// <summary>
  /// These fields are not serialized. The deserialization constructor sets them again, and
  /// OnDeserialization rebuilds the event hooks.
  /// </summary>
  [NonSerialized()]
  private Boolean mIsDisposed;
  [NonSerialized()]
  private Boolean mDoPostDeserializationSetup;
  /// <summary>
  /// Each key maps to the number of places in the hooked tree that reached it. Its handlers stay
  /// attached while that count is positive.
  /// </summary>
  [NonSerialized()]
  private Dictionary<Object, Int32> mEventSources; // Dictionary that maintains reference counts for event sources
  // Value Objects
  private CogELSegmentPattern mPattern;

  // Reference Objects
  private ICogRegion mRegion;
  /// <summary>
  /// Change this only through the SelectedTrainData setter or the copy constructor, which keep the
  /// event hooks in step with the field.
  /// </summary>
  private CogELSegmentTrainData mSelectedTrainData;
  private Int32 mAutoGrabCount;
  /// <summary>
  /// Default is 25. The setter keeps it between 1 and 255.
  /// </summary>
  private Int32 mSegmentGraphicThreshold;
  /// <summary>
  /// The input image is tagged as a terminal, and the results and last-run cache are tagged as
  /// results, for the serialization options.
  /// </summary>
  [CogSerializationOptions(CogSerializationOptionsConstants.Terminal)] private ICogImage mInputImage;
  [CogSerializationOptions(CogSerializationOptionsConstants.Results)] private CogELSegmentResults mResults;
  [CogSerializationOptions(CogSerializationOptionsConstants.Results)] private ICogImage mInputImage_LastRun;
  [CogSerializationOptions(CogSerializationOptionsConstants.Results)] private ICogRegion mRegion_LastRun;
  #endregion
 }
}
