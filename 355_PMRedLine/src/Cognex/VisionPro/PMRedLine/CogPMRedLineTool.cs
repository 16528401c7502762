/*
 * Wraps a pattern search as a tool: it holds an input image, an optional search region, a pattern
 * and run parameters, and on each run passes them to the pattern's Execute and stores what comes
 * back as Results. Property setters, and the Changed events of the owned pattern and run
 * parameters, raise state flags through OnChanged, and these flags drive rebuilding of a current
 * record that shows the inputs and the training data. InternalRun first discards old results and
 * snapshots the inputs into the LastRun fields. InternalCreateLastRunRecord then builds the last
 * run record from those snapshots and the results, not from the live inputs. Property accessors,
 * Clone and the record and run overrides all throw once ReleaseMembers has set the disposed flag
 * during Dispose.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.PMRedLine.Implementation.Resources;

namespace Cognex.VisionPro.PMRedLine
{
  /// <summary>
  /// Used to run a PMRedLine tool at runtime
  /// </summary>
  /// <remarks>
  /// This tool locates instance(s) of a trained pattern in an image (input image).
  /// <p>
  ///  Note that the <b>CogPMRedLineTool</b> can only be run after the pattern is trained.
  /// To initiate the tool run action, set the <b>InputImage</b> properties, as well as any other optional inputs.
  /// </p>
  /// </remarks>
  [Editor("Cognex.VisionPro.PMRedLine.CogPMRedLineEditV2, Cognex.VisionPro.PMRedLine.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", typeof (System.Windows.Forms.Control))]
  
  [Serializable()]
  
  [CogDefaultToolInputTerminal(0, "InputImage", "InputImage")]
  [CogDefaultToolOutputTerminal(0, "Results.Item[0].GetPose()", "Results.Item[0].GetPose()")]
  [CogDefaultToolOutputTerminal(1, "Results.Item[0].GetPose().TranslationX", "Results.Item[0].GetPose().TranslationX")]
  [CogDefaultToolOutputTerminal(2, "Results.Item[0].GetPose().TranslationY", "Results.Item[0].GetPose().TranslationY")]
  [CogDefaultToolOutputTerminal(3, "Results.Item[0].GetPose().Rotation", "Results.Item[0].GetPose().Rotation")]
  [CogDefaultToolOutputTerminal(4, "Results.Item[0].Score", "Results.Item[0].Score")]
  public class CogPMRedLineTool : CogToolBase
  {
    /// <summary>
    /// Base bit for this class's state flags; each Sf constant at the end of the class is this
    /// value shifted left, so all of them are distinct single bits.
    /// </summary>
    private const long Sf0 = 32L;

    /// <summary>
    /// Not serialized, so each constructor, the deserialization one included, sets it back to
    /// false; once true, ThrowIfDisposed rejects nearly every member call.
    /// </summary>
    [NonSerialized]
    private bool mIsDisposed;

    // serialized members
    [CogSerializationOptions(CogSerializationOptionsConstants.InputImages)]
    private ICogImage mInputImage;

    /// <summary>
    /// May stay null; InternalRun passes it to Execute as is, and the record builders skip the
    /// search region subrecord when it is null.
    /// </summary>
    private ICogRegion mSearchRegion;

    /// <summary>
    /// Owned by the tool: its Changed event is hooked in every constructor and rehooked by the
    /// Pattern setter, so changes to training data can trigger a current record rebuild.
    /// </summary>
    private CogPMRedLinePattern mPattern;


    /// <summary>
    /// Owned like mPattern; it also supplies the search image mask and its offsets shown in both
    /// records.
    /// </summary>
    private CogPMRedLineRunParams mRunParams;

    /// <summary>
    /// Null until a run succeeds, and set back to null at the start of every run, so a run that
    /// throws leaves no stale results.
    /// </summary>
    [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
    private CogPMRedLineResults mResults;

    // cached values for last run records
    [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
    private ICogImage mInputImage_LastRun;

    /// <summary>
    /// Snapshot of the search region taken by CacheLastRunRecordData at run time, prepared for
    /// display in the last run record.
    /// </summary>
    [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
    private ICogRegion mSearchRegion_LastRun;

    /// <summary>
    /// Copy of the search mask taken at run time; filled only when the SearchMask diagnostic bit is
    /// set and an input image was cached.
    /// </summary>
    [CogSerializationOptions(CogSerializationOptionsConstants.Results)]
    private CogMaskGraphic mSearchMask_LastRun;

    /// <summary>
    /// Key strings for the subrecords of both records. PatternOrigin and PatternFeatures are also
    /// passed as the display text, so those two entries are not localized.
    /// </summary>
    private struct CogRecordKeyConstants
    {
      public static string InputImage = "InputImage";
      public static string SearchRegion = "SearchRegion";
      public static string SearchImageMask = "SearchImageMask";
      public static string TrainImage = "TrainImage";
      public static string TrainRegion = "TrainRegion";
      public static string TrainImageMask = "TrainImageMask";
      public static string CompositeResultGraphics = "CompositeResultGraphics";
      public static string PatternFeatures = "PatternFeatures";
      public static string PatternOrigin = "PatternOrigin"; 
    }

    /// <summary>
    /// Builds a tool with an empty pattern and default run parameters, no image, region or results,
    /// and default record enable masks.
    /// </summary>
    public CogPMRedLineTool() : 
        base()
    {
      mIsDisposed = false;

      // initialize serialized members
      mInputImage = null;
      mSearchRegion = null;
      mPattern = new CogPMRedLinePattern();

      mRunParams = new CogPMRedLineRunParams();

      mResults = null;

      // initialize cached last run values
      mInputImage_LastRun = null;
      mSearchRegion_LastRun = null;
      mSearchMask_LastRun = null;

      // Stays true until every step has succeeded; if anything throws first, the finally block
      // disposes the base instance and the exception still propagates to the caller.
      bool disposeSentry = true;
      try
      {

        // Default current record shows every input and training item: the image, region and mask,
        // plus the train image, region, mask, origin and features.
        CurrentRecordEnable_ = (int)(CogPMRedLineCurrentRecordConstants.InputImage |
          CogPMRedLineCurrentRecordConstants.SearchRegion |
          CogPMRedLineCurrentRecordConstants.SearchImageMask |
          CogPMRedLineCurrentRecordConstants.TrainImage |
          CogPMRedLineCurrentRecordConstants.TrainRegion |
          CogPMRedLineCurrentRecordConstants.TrainImageMask |
          CogPMRedLineCurrentRecordConstants.Origin |
          CogPMRedLineCurrentRecordConstants.PatternFeatures);
        // With these defaults, each result's composite graphic in the last run record combines
        // MatchRegion, Origin and TipText.
        LastRunRecordEnable_ = (int)(CogPMRedLineLastRunRecordConstants.MatchRegion |
          CogPMRedLineLastRunRecordConstants.Origin);
        // Default diagnostics keep a reference to the input image (ImageInDB) and a copy of the
        // search region, but not a pixel copy of the image or the search mask.
        LastRunRecordDiagEnable_ = (int)(CogPMRedLineLastRunRecordDiagConstants.ImageInDB |
          CogPMRedLineLastRunRecordDiagConstants.SearchRegion);
        LastRunLastRunRecordDiagEnable_ = (int)(CogPMRedLineLastRunRecordDiagConstants.ImageInDB |
          CogPMRedLineLastRunRecordDiagConstants.SearchRegion);

        // wire events of objects we own
        HookEvents(mRunParams);
        HookEvents(mPattern);


        disposeSentry = false;
      }
      finally
      {
        if (disposeSentry)
          base.Dispose(true); // dispose instance resources only
      }
    }

    /// <summary>
    /// Used during deserialization.
    /// </summary>
    protected CogPMRedLineTool
      (
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext ctxt) : base(info, ctxt)
    {
      // The serialized fields are already restored by the base deserialization here; only the
      // non-serialized disposed flag and the event wiring need setting up.
      mIsDisposed = false;

      bool disposeSentry = true;
      try
      {
        // Since we serialize the properties via the private member data,
        // and not via the public properties, we need to hook these events explicitly.
        HookEvents(mRunParams);
        HookEvents(mPattern);

        disposeSentry = false;
      }
      finally
      {
        if (disposeSentry)
          base.Dispose(true); // dispose instance resources only
      }
    }

    /// <summary>
    /// Deep copy: the images are rebuilt, the regions cloned, and the pattern, run parameters and
    /// results copied through their own copy constructors. The new tool hooks only its own copies,
    /// so later changes to the source's objects do not reach it.
    /// </summary>
    public CogPMRedLineTool(CogPMRedLineTool other) : base(other)
    {
      mIsDisposed = false;

      bool disposeSentry = true;
      try
      {
        // Check the other objects disposed flag to prevent copying an object that
        // is being disposed of.
        if (other.mIsDisposed)
          throw new System.ObjectDisposedException("CogPMRedLineTool", "other");

        // clone members
        // input image
        if (other.mInputImage != null)
        {
          // Only 8-bit grey images can be copied; any other ICogImage type makes the copy fail
          // with CogImageBadTypeException, and the sentry then disposes the base.
          CogImage8Grey temp1 = other.mInputImage as CogImage8Grey;
          if (temp1 != null)
          {
            mInputImage = new CogImage8Grey(temp1);
          }
          else
          {
            throw new CogImageBadTypeException("other InputImage is not a CogImage8Grey");
          }
        }

        if (other.mSearchRegion != null)
        {
          // Regions are copied only through ICloneable; a region that does not implement it makes
          // the copy throw.
          System.ICloneable temp = other.mSearchRegion as System.ICloneable;
          if (temp != null)
            mSearchRegion = temp.Clone() as ICogRegion;
          else
            throw new CogInternalErrorException();
        }


        if (other.mPattern != null)
        {
          mPattern = new CogPMRedLinePattern(other.mPattern);
        }

        if (other.mRunParams != null)
        {
          mRunParams = new CogPMRedLineRunParams(other.mRunParams);
        }
        if (other.mResults != null)
        {
          mResults = new CogPMRedLineResults(other.mResults); 
        }

        // Last run cache values
        if (other.mInputImage_LastRun != null)
        {
          // The same image-type rule as for the live input image also applies to the cached last
          // run image.
          CogImage8Grey temp = other.mInputImage_LastRun as CogImage8Grey;
          if (temp != null)
            mInputImage_LastRun = new CogImage8Grey(temp);
          else
            throw new CogImageBadTypeException("other last run InputImage is not a CogImage8Grey");
        }

        if (other.mSearchRegion_LastRun != null)
        {
          System.ICloneable temp = other.mSearchRegion_LastRun as System.ICloneable;
          if (temp != null)
            mSearchRegion_LastRun = temp.Clone() as ICogRegion;
          else
            throw new CogInternalErrorException();
        }

        if (other.mSearchMask_LastRun != null)
          mSearchMask_LastRun = new CogMaskGraphic(other.mSearchMask_LastRun);


        // Wire events of objects we own
        HookEvents(mRunParams);
        HookEvents(mPattern);
       
        disposeSentry = false;
      }
      finally
      {
        if (disposeSentry)
          base.Dispose(true); // dispose instance resources only
      }
    }

    /// <summary>
    /// Delegates to the copy constructor, which also rejects a disposed source; this check only
    /// gives an error that names Clone.
    /// </summary>
    protected override object Clone()
    {
      ThrowIfDisposed("Clone");
      return new CogPMRedLineTool(this);
    }

    /// <summary>
    /// Use this property to control the level of detail in the current record.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level1)]
    public CogPMRedLineCurrentRecordConstants CurrentRecordEnable
    {
      get
      {
        ThrowIfDisposed("CurrentRecordEnable");
        return (CogPMRedLineCurrentRecordConstants)CurrentRecordEnable_;
      }
      set
      {
        // Only a real change raises flags, so assigning the same mask again does not rebuild the
        // current record.
        ThrowIfDisposed("CurrentRecordEnable");
        if ((int)value != CurrentRecordEnable_)
        {
          CurrentRecordEnable_ = (int)value;
          OnChanged(SfCurrentRecordEnable | SfCreateCurrentRecord);
        }
      }
    }

    /// <summary>
    ///  Use this property to control the level of detail for last run results.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level1)]
    public CogPMRedLineLastRunRecordConstants LastRunRecordEnable
    {
      get
      {
        ThrowIfDisposed("LastRunRecordEnable");
        return (CogPMRedLineLastRunRecordConstants)LastRunRecordEnable_;
      }
      set
      {
        ThrowIfDisposed("LastRunRecordEnable");
        if ((int)value != LastRunRecordEnable_)
        {
          LastRunRecordEnable_ = (int)value;
          // SfCreateLastRunRecord rebuilds the last run record from the existing cache, so
          // changing the graphic flags takes effect without running again.
          OnChanged(SfLastRunRecordEnable | SfCreateLastRunRecord);
        }
      }
    }
  
    /// <summary>
    /// Use this property to control diagnostic information in the last run record.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level1)]
    public CogPMRedLineLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get
      {
        ThrowIfDisposed("LastRunRecordDiagEnable");
        return (CogPMRedLineLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
      }
      set
      {
        ThrowIfDisposed("LastRunRecordDiagEnable");
        if ((int)value != LastRunRecordDiagEnable_)
        {
          LastRunRecordDiagEnable_ = (int)value;
          // No rebuild flag is raised: these bits are read by CacheLastRunRecordData during
          // InternalRun, so a new diagnostic setting takes effect only on the next run.
          OnChanged(SfLastRunRecordDiagEnable);
        }
      }
    }

    /// <summary>
    /// The image to search with the <see cref="CogPMRedLineTool.Pattern" />.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level3)]
    public ICogImage InputImage
    {
      get
      {
        ThrowIfDisposed("InputImage");
        return mInputImage;
      }
      set
      {
        ThrowIfDisposed("InputImage");
        // Compared by reference: changing pixels inside the current image and assigning the same
        // object again raises no change.
        if (!Object.ReferenceEquals(value, mInputImage))
        {
          mInputImage = value;
          OnChanged(SfInputImage | SfCreateCurrentRecord);
        }
      }
    }

    /// <summary>
    /// The search region to use when searching <see cref="CogPMRedLineTool.InputImage" /> with the <see cref="CogPMRedLinePattern" />.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level3)]
    public ICogRegion SearchRegion
    {
      get
      {
        ThrowIfDisposed("SearchRegion");
        return mSearchRegion;
      }
      set
      {
        ThrowIfDisposed("SearchRegion");
        if (!Object.ReferenceEquals(value, mSearchRegion))
        {
          mSearchRegion = value;
          OnChanged(SfSearchRegion | SfCreateCurrentRecord);
        }
      }
    }

    /// <summary>
    /// The pattern to be found on the <see cref="CogPMRedLineTool.InputImage" />.
    /// </summary>
    /// <remarks>
    /// Note that the Pattern had to be trained, previously or currently, before
    /// running this tool.
    /// </remarks>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level1)]
    public CogPMRedLinePattern Pattern
    {
      get
      {
        ThrowIfDisposed("Pattern");
        return mPattern;
      }
      set
      {
        ThrowIfDisposed("Pattern");
        // The old pattern is unhooked before replacement so that its later changes no longer
        // trigger record rebuilds; null is accepted here, but InternalRun then throws
        // CogToolNoOperatorException.
        if (!Object.ReferenceEquals(value, mPattern))
        {
          UnhookEvents(mPattern);
          mPattern = value;
          HookEvents(value);
          OnChanged(SfPattern | SfCreateCurrentRecord);
        }
      }
    }


    /// <summary>
    /// Parameters for the <see cref="CogPMRedLineTool.Pattern" />'s search in the <see cref="CogPMRedLineTool.InputImage" />.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level3)]
    public CogPMRedLineRunParams RunParams
    {
      get
      {
        ThrowIfDisposed("RunParams");
        return mRunParams;
      }
      set
      {
        ThrowIfDisposed("RunParams");
        // The same swap order as Pattern: unhook the old parameters, store the new ones, hook
        // them, then notify.
        if (!Object.ReferenceEquals(value, mRunParams))
        {
          UnhookEvents(mRunParams);
          mRunParams = value;
          HookEvents(value);
          OnChanged(SfRunParams | SfCreateCurrentRecord);
        }
      }
    }

    /// <summary>
    /// The results of running the <see cref="CogPMRedLineTool" />.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Level3)]
    public CogPMRedLineResults Results
    {
      // Null before the first successful run and during a run; otherwise it is the object returned
      // by the pattern's Execute.
      get
      {
        ThrowIfDisposed("Results");
        return mResults;
      }
    }

    /// <summary>
    /// Updates the input and output properties in the current record,
    /// as controlled by the <b>CurrentRecordEnable</b> property.
    /// This method is overridden from the base class.
    /// </summary>
    protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
    {
      // Builds the current record from live values. The SearchRegion and SearchImageMask entries
      // nest under the input image entry, so they appear only when the InputImage bit is also set;
      // with the mask set to SearchRegion alone, for example, nothing is added.
      ThrowIfDisposed("InternalCreateCurrentRecord");

      // Input Image
      ICogRecord inputImageRecord = null;
      if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.InputImage)) != 0)
      {
        // The input image entry is added even when mInputImage is null; the record then holds a
        // null value.
        inputImageRecord = new CogRecord(CogRecordKeyConstants.InputImage, typeof(ICogImage), CogRecordUsageConstants.Input, false, 
          mInputImage, CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
        newRecord.SubRecords.Add(inputImageRecord);
      }
      
      if (inputImageRecord != null)
      {
        // Input Image Search Region
        if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.SearchRegion)) != 0 && 
          this.mSearchRegion != null)
        {
          ICogRegion searchRegion = mSearchRegion;
          inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.SearchRegion, searchRegion.GetType(),
            CogRecordUsageConstants.Configuration, true,
            searchRegion,
            CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkStrSearchRegion)));
        }

        // Search Image Mask
        if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.SearchImageMask)) != 0 && 
          this.mRunParams != null && this.mRunParams.SearchImageMask != null)
        {
          // A fresh mask graphic is built on each rebuild from the run parameters' mask and
          // offsets, with no color set.
          CogMaskGraphic imageMask = new CogMaskGraphic();
          imageMask.Image = mRunParams.SearchImageMask;
          imageMask.OffsetX = mRunParams.SearchImageMaskOffsetX;
          imageMask.OffsetY = mRunParams.SearchImageMaskOffsetY;
          imageMask.Color = CogColorConstants.None;

          inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.SearchImageMask, typeof(CogMaskGraphic), 
            CogRecordUsageConstants.Input, false,
            imageMask, 
            CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkStrSearchImageMask)));
        }
      }

      // New pattern
      ICogImage newPatternImage = null;
      // The train image entry, like the input entry, is added whenever its bit is set, even when
      // the pattern or its train image is null.
      CogPMRedLinePattern pattern = mPattern;

      if (pattern != null)
        newPatternImage = pattern.TrainImage;

      ICogRecord trainImageRecord = null;
      if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.TrainImage)) != 0)
      {
        trainImageRecord = new CogRecord(CogRecordKeyConstants.TrainImage, typeof(ICogImage), 
          CogRecordUsageConstants.Input, false,
          (object)newPatternImage,
          CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainImage));
        newRecord.SubRecords.Add(trainImageRecord);
      }

      if (trainImageRecord != null)
      {
        // Pattern Train Region
        if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.TrainRegion)) != 0 && 
          this.mPattern != null && this.mPattern.TrainRegion != null)
        {
          trainImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.TrainRegion, 
            mPattern.TrainRegion.GetType(), CogRecordUsageConstants.Configuration, true, 
            mPattern.TrainRegion,
            CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainRegion)));
        }

        // Pattern Train Image Mask
        if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.TrainImageMask)) != 0 && 
          this.mPattern != null && this.mPattern.TrainImageMask != null)
        {
          CogMaskGraphic imageMask = new CogMaskGraphic();
          imageMask.Image = mPattern.TrainImageMask;
          imageMask.OffsetX = mPattern.TrainImageMaskOffsetX;
          imageMask.OffsetY = mPattern.TrainImageMaskOffsetY;
          imageMask.Color = CogColorConstants.None;

          trainImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.TrainImageMask, typeof(CogMaskGraphic), 
            CogRecordUsageConstants.Input, false,
            imageMask, 
            CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkStrTrainImageMask)));
        }

        // Pattern Origin
        if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.Origin)) != 0 && 
          this.mPattern != null && this.mPattern.Origin != null)
        {
          // Wraps the pattern's origin transform in interactive axes so that the record can draw
          // it.
          CogCoordinateAxes origin = CreateCoordinateAxes(mPattern.Origin);
          trainImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.PatternOrigin, 
            origin.GetType(), CogRecordUsageConstants.Configuration, true,
            origin, 
            CogRecordKeyConstants.PatternOrigin));
        }

        // Features
        if (((currentRecordEnable & (int)CogPMRedLineCurrentRecordConstants.PatternFeatures)) != 0 && 
          this.mPattern != null && this.mPattern.Trained)
        {
          Cognex.VisionPro.CogGraphicCollection patternFeatures = mPattern.CreateTrainedGraphics(CogColorConstants.Green);
          trainImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.PatternFeatures, 
            patternFeatures.GetType(), CogRecordUsageConstants.Configuration, true, 
            patternFeatures,
            CogRecordKeyConstants.PatternFeatures));
        }

      }
    }

    /// <summary>
    /// Updates the input and output properties in the last run record.
    /// This method is overridden from the base class.
    /// </summary>
    protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
    {
      // Builds the last run record from the run-time snapshots and mResults, not from the current
      // inputs, so editing the inputs after a run does not change this record.
      ThrowIfDisposed("InternalCreateLastRunRecord");

      // Input Image Subrecord
      ICogRecord inputImageRecord = null;
      // Either image diagnostic bit creates the image entry; which one was set decided at run time
      // whether the cache holds a pixel copy or a reference.
      if ((lastRunRecordDiagEnable & (int)CogPMRedLineLastRunRecordDiagConstants.Image) != 0 ||
        (lastRunRecordDiagEnable & (int)CogPMRedLineLastRunRecordDiagConstants.ImageInDB) != 0)
      {
        inputImageRecord = new CogRecord(CogRecordKeyConstants.InputImage, typeof(ICogImage), 
          CogRecordUsageConstants.Result, false, 
          mInputImage_LastRun,
          CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
        newRecord.SubRecords.Add(inputImageRecord);
      }

      // Without a cached image, no region, mask or result graphics are added, even when they were
      // cached.
      if (inputImageRecord != null && mInputImage_LastRun != null)
      {
        // Input Image Search Region
        if (mSearchRegion_LastRun != null)
        {
          ICogRegion region = mSearchRegion_LastRun;
          inputImageRecord.SubRecords.Add( new CogRecord(CogRecordKeyConstants.SearchRegion, region.GetType(),
            CogRecordUsageConstants.Result, false,
            region,
            CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkStrSearchRegion)) );
        }

        // Input Image Search Mask
        if (mSearchMask_LastRun != null)
        {
          CogMaskGraphic imageMask = mSearchMask_LastRun;

          inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.SearchImageMask, imageMask.GetType(), 
            CogRecordUsageConstants.Result, false, 
            imageMask,
            CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkStrSearchImageMask)));
        }

        // Maps the record enable bits to graphic flags. With the default MatchRegion|Origin, the
        // result is MatchRegion|Origin, and TipText is added below.
        CogPMRedLineResultGraphicConstants compositeFlags = CogPMRedLineResultGraphicConstants.None;
        compositeFlags = (lastRunRecordEnable & (int)CogPMRedLineLastRunRecordConstants.MatchRegion) == 0 ?
          CogPMRedLineResultGraphicConstants.None :
          CogPMRedLineResultGraphicConstants.MatchRegion;

        if ((lastRunRecordEnable & (int)CogPMRedLineLastRunRecordConstants.Origin) != 0)
          compositeFlags |= CogPMRedLineResultGraphicConstants.Origin;

        if ((lastRunRecordEnable & (int)CogPMRedLineLastRunRecordConstants.CoordinateAxes) != 0)
          compositeFlags |= CogPMRedLineResultGraphicConstants.CoordinateAxes;

        if ((lastRunRecordEnable & (int)CogPMRedLineLastRunRecordConstants.MatchInfo) != 0)
          compositeFlags |= CogPMRedLineResultGraphicConstants.MatchInfo;

        // Composite results
        if (compositeFlags != CogPMRedLineResultGraphicConstants.None && 
          this.mResults != null)
        {
          compositeFlags |= CogPMRedLineResultGraphicConstants.TipText;

          Cognex.VisionPro.CogGraphicCollection collection = new CogGraphicCollection();
          // Each result contributes one graphic item built with the same flags; an empty result
          // set adds an empty collection.
          for (int i = 0; i < mResults.Count; ++i)
            collection.Add(mResults[i].CreateResultGraphics(compositeFlags));

          inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.CompositeResultGraphics, collection.GetType(),
            CogRecordUsageConstants.Diagnostic, false, 
            collection,
            CogLocalizer.GetString(typeof(CogPMRedLineResourceKeys), CogPMRedLineResourceKeys.RkStrCompositeResultGraphics)));
        }

      }
    }

    /// <summary>
    /// Run the <see cref="CogPMRedLineTool" />.
    /// This method is overridden from the base class.
    /// </summary>
    /// <remarks>
    /// If <b>Run</b> successfully completes, <b>RunStatus.Result</b> will be <b>CogToolResultConstants.Accept.</b>
    /// </remarks>
    protected override CogToolResultConstants InternalRun(ref string msg)
    {

      // The order here matters: results are cleared and the inputs cached before the inputs are
      // checked, so a run that throws on a missing input still has a last run record showing what
      // it was given.
      ThrowIfDisposed("InternalRun");

      if (mResults != null)
      {
        // Clearing the results and raising SfResults before the search means observers never see
        // old results paired with a new run.
        mResults = null;
        OnChanged(SfResults);
      }

      // Clear last run cache
      ClearLastRunCache();
      // Cache the last run data
      CacheLastRunRecordData();

      // trigger a last run record to be created
      this.OnChanged(SfCreateLastRunRecord);
      
      // Retrieve operator and inputs
      CogPMRedLinePattern pattern = mPattern;

      if (pattern == null)
        throw new CogToolNoOperatorException();

      ICogImage image = mInputImage;

      if (image == null)
        throw new CogOperatorNoInputImageException();

      CogPMRedLineRunParams runParams = mRunParams;

      if (runParams == null)
        throw new CogOperatorNoRunParamsException();

      // Exceptions from Execute propagate and leave mResults null; the Accept status is returned
      // only after Execute returns.
      mResults = pattern.Execute(image, mSearchRegion, runParams);

      // The record is rebuilt a second time so that it now includes the composite graphics of the
      // new results.
      OnChanged(SfResults | SfCreateLastRunRecord);
      return CogToolResultConstants.Accept;
    }

    /// <summary>
    /// Shared guard used by the properties and overrides; the method name is put into the
    /// ObjectDisposedException.
    /// </summary>
    private void ThrowIfDisposed(string methodName)
    {
      if (mIsDisposed)
        throw new ObjectDisposedException("CogPMRedLineTool", methodName);
    }

    /// <summary>
    /// Drops all three snapshots so that nothing from an earlier run survives into a run whose
    /// diagnostic settings no longer cache it.
    /// </summary>
    private void ClearLastRunCache()
    {
      mInputImage_LastRun = null;
      mSearchRegion_LastRun = null;
      mSearchMask_LastRun = null;
    }

    /// <summary>
    /// Fills the LastRun fields according to the diagnostic bits read at run time. With the default
    /// ImageInDB|SearchRegion, the image is kept by reference, the region is cloned, and the mask
    /// is skipped.
    /// </summary>
    private void CacheLastRunRecordData()
    {
      int lastRunRecordDiagEnable = LastRunRecordDiagEnable_;

      bool doCacheImage = (lastRunRecordDiagEnable & (int)CogPMRedLineLastRunRecordDiagConstants.Image) != 0;
      bool doCacheImageInDB = (lastRunRecordDiagEnable & (int)CogPMRedLineLastRunRecordDiagConstants.ImageInDB) != 0;
      bool doCacheSearchRegion = (lastRunRecordDiagEnable & (int)CogPMRedLineLastRunRecordDiagConstants.SearchRegion) != 0;
      bool doCacheSearchMask = (lastRunRecordDiagEnable & (int)CogPMRedLineLastRunRecordDiagConstants.SearchMask) != 0;

      // Tracks whether an image will appear in the record; the region and mask are cached only
      // when it is true, because the record builder hangs them under the image entry.
      bool doCacheInputImageSubrecord = true;
 
      // Input image
      ICogImage inputImage = mInputImage;

      // Only grab the last run image if there is an image subrecord
      if (inputImage == null)
        doCacheInputImageSubrecord = false;
      else if (doCacheImage)
        mInputImage_LastRun = (ICogImage)inputImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
      else if (doCacheImageInDB)
        mInputImage_LastRun = (ICogImage)inputImage;
      else
        doCacheInputImageSubrecord = false;
      
      // The inner check repeats doCacheInputImageSubrecord, so only a non-null region adds
      // anything here.
      if (doCacheSearchRegion && doCacheInputImageSubrecord)
      {          
          ICogRegion searchRegion = mSearchRegion;

          if (searchRegion != null && doCacheInputImageSubrecord)
          {
            // The region is cloned for display against the input image in dark green, so later
            // edits to mSearchRegion do not change the snapshot.
            mSearchRegion_LastRun = Cognex.VisionPro.Implementation.CogToolUtility.CloneRegionForInspectionRecord(searchRegion, mInputImage, CogColorConstants.DarkGreen);
          }
      }

      // Search Image Mask
      if (doCacheSearchMask)
      {
        // The mask image is copied into a new 8-bit grey image, so the snapshot stays fixed if the
        // run parameters' mask is edited later.
        CogPMRedLineRunParams runParams = mRunParams;
        if (runParams != null && runParams.SearchImageMask != null && doCacheInputImageSubrecord)
        {
          mSearchMask_LastRun = new CogMaskGraphic();
          mSearchMask_LastRun.Image = new CogImage8Grey(mRunParams.SearchImageMask);
          mSearchMask_LastRun.OffsetX = mRunParams.SearchImageMaskOffsetX;
          mSearchMask_LastRun.OffsetY = mRunParams.SearchImageMaskOffsetY;
          mSearchMask_LastRun.Color = CogColorConstants.None;
        }
      }

    }


    /// <summary>
    /// Builds interactive, fully displayed axes with an X axis length of 20 for the record. A null
    /// transform is replaced by a newly constructed CogTransform2DLinear, so the caller always gets
    /// axes with a transform.
    /// </summary>
    private CogCoordinateAxes CreateCoordinateAxes(CogTransform2DLinear xfrm)
    {
      CogCoordinateAxes coordinateAxes = new CogCoordinateAxes();
      coordinateAxes.GraphicDOFEnable = CogCoordinateAxesDOFConstants.All;
      coordinateAxes.DisplayMode = CogCoordinateAxesModeConstants.Full;
      coordinateAxes.DisplayedAspect = 1;
      coordinateAxes.DisplayedXAxisLength = 20;
      coordinateAxes.Interactive = true;
      coordinateAxes.MouseCursor = CogStandardCursorConstants.DefaultInteractive;
      coordinateAxes.XAxisLabel.MouseCursor = CogStandardCursorConstants.DefaultInteractive;
      coordinateAxes.YAxisLabel.MouseCursor = CogStandardCursorConstants.DefaultInteractive;
      if (xfrm != null)
        coordinateAxes.Transform = xfrm;
      else
        coordinateAxes.Transform = new CogTransform2DLinear();
      
      return coordinateAxes;
    }

    /// <summary>
    /// Null-tolerant so that constructors and setters can call it without checking first.
    /// </summary>
    private void HookEvents(CogPMRedLinePattern pattern)
    {
      if(pattern != null)
        pattern.Changed += new CogChangedEventHandler(OnPatternChanged);
    }

    private void HookEvents(CogPMRedLineRunParams runParams)
    {
      if (runParams != null)
        runParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
    }

    private void UnhookEvents(CogPMRedLinePattern pattern)
    {
      // Removing a newly created delegate works because C# delegate equality compares the target
      // object and the method, so this removes the handler that HookEvents added.
      if (pattern != null)
        pattern.Changed -= new CogChangedEventHandler(OnPatternChanged);
    }

    private void UnhookEvents(CogPMRedLineRunParams runParams)
    {
      if (runParams != null)
        runParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
    }

    /// <summary>
    /// Only run parameter changes that set any of these three state bits rebuild the current
    /// record; every other change is ignored here.
    /// </summary>
    private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
    {
      if ((e.StateFlags & (1L << 13 | 1L << 14 | 1L << 15)) != 0)
        OnChanged(SfCreateCurrentRecord);
    }

    /// <summary>
    /// Only pattern changes that set one of these six state bits rebuild the current record.
    /// </summary>
    private void OnPatternChanged(object sender, CogChangedEventArgs e)
    {
      if ((e.StateFlags & (1L << 0 | 1L << 1 | 1L << 3 | 1L << 4 | 1L << 5 | 1L << 6)) != 0)
        OnChanged(SfCreateCurrentRecord);
    }

    /// <summary>
    /// Runs its body only once; after it, every guarded member throws. Unhooking first stops the
    /// pattern and run parameters from holding a reference back to this tool through their event
    /// handlers.
    /// </summary>
    private void ReleaseMembers()
    {
      if (!mIsDisposed)
      {
        UnhookEvents(mPattern);
        UnhookEvents(mRunParams);
        mInputImage = null;
        mSearchRegion = null;
        mPattern = null;
        mRunParams = null;
        mResults = null;
        mInputImage_LastRun = null;
        mSearchRegion_LastRun = null;
        mSearchMask_LastRun = null;
        mIsDisposed = true;
      }
    }

    [HandleProcessCorruptedStateExceptions()]
    protected override void Dispose(bool disposing)
    {
      // On the disposing path the members are released first, and the base is disposed even if
      // releasing throws.
      if (disposing)
      {
        try
        {
          ReleaseMembers();
        }
        finally
        {
          // call base dispose after since it will destroy graphics
          base.Dispose(true);
        }
      }
      else
      {
        // When not disposing, the managed members and event handlers are left as they are, and
        // only the base cleanup runs.
        base.Dispose(false);
      }
    }

    /// <summary>
    /// Each flag is one bit: for example SfPattern is 32 &lt;&lt; 3 = 256 and SfResults is 32
    /// &lt;&lt; 7 = 4096; the setters combine them with the base's SfCreate flags.
    /// </summary>
    public const long SfLastRunRecordEnable = Sf0 << 0;
    public const long SfLastRunRecordDiagEnable = Sf0 << 1;
    public const long SfCurrentRecordEnable = Sf0 << 2;
    public const long SfPattern = Sf0 << 3;
    public const long SfRunParams = Sf0 << 4;
    public const long SfInputImage = Sf0 << 5;
    public const long SfSearchRegion = Sf0 << 6;
    public const long SfResults = Sf0 << 7;
    /// <summary>
    /// The next bit after SfResults (32 &lt;&lt; 8 = 8192), available to derived types for their
    /// own flags.
    /// </summary>
    protected const long SfNextSf = Sf0 << 8;
  }
}
