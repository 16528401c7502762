/*
 * Stitches several range images, or range/grey image pairs, taken from an input vision-data
 * container into one output range image, leaving the actual work to a run-params object.
 * InternalRun clears the previous result and last-run cache, then has the run params extract,
 * validate and process the images, caching inputs, per-image destination polygons and outputs for
 * the last-run record. An interactive CogRectangle built from the run params' XY limits is kept in
 * step both ways: limit changes rebuild it, and dragging it writes the limits back, guarded by a
 * flag so the dragged rectangle survives. Changed events from the input container and its direct
 * child containers are forwarded as tool changes; these subscriptions are rebuilt whenever the
 * container changes and released in Dispose.
 */
using System;
using System.Collections.Generic;

using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;

using System.Runtime.InteropServices;

using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro3D
{
  [
  Serializable(), 
  Editor("Cognex.VisionPro3D.Cog3DVisionDataStitchEditV2, Cognex.VisionPro3D.Controls , Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505", "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"), 
  CogDefaultToolOutputTerminalAttribute(0, "Result.RangeImage", "Result.RangeImage"), 
  CogToolOwnsTerminalsAttribute()
  ]
  public partial class Cog3DVisionDataStitchTool : CogToolBase
  {
    /// <summary>
    /// Set once OnDeserialization has rewired the event handlers, so a repeated callback does not
    /// subscribe a second time.
    /// </summary>
    [NonSerialized()]
    bool mDeserialized;
    const long Sf0 = 0x20;
    /// <summary>
    /// Interactive rectangle derived from the run params' XY limits; null when the limits give no
    /// positive width and height. Not serialized, since it is rebuilt from the run params.
    /// </summary>
    [NonSerialized()]
    CogRectangle mXYBounds;
    /// <summary>
    /// The child containers of the input that this tool has subscribed to, kept so exactly those
    /// handlers can be removed later; null when none were found.
    /// </summary>
    [NonSerialized()]
    List<PellaRioDataContainer> mInputVisionDataChildren;
    Cog3DVisionDataStitch mRunParams;
    /// <summary>
    /// Excluded from automatic serialization because GetObjectData writes it explicitly, possibly
    /// as a copy stripped of images.
    /// </summary>
    [NonSerialized()]
    PellaRioDataContainer mInputVisionData;
    /// <summary>
    /// Produced only by ComputeSetupImage and shown in the current record.
    /// </summary>
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.InputImages)]
    CogImage16Range mSetupImage;
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    Cog3DVisionDataStitchResult mResult;
    /// <summary>
    /// This and the following fields form the last-run cache, filled during InternalRun and read by
    /// InternalCreateLastRunRecord; the input arrays and identifiers are indexed in parallel.
    /// </summary>
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    CogImage16Range mLastRunOutputRangeImage;
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    CogImage16Grey mLastRunOutputGreyImage;
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    CogImage16Range[] mLastRunInputRangeImages;
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    CogImage16Grey[] mLastRunInputGreyImages;
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    string[] mLastRunInputIdentifiers;
    [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Results)]
    ICogShape[] mLastRunDestinationRectangles;

    /// <summary>
    /// State flags reported through OnChanged; each is a distinct bit, so one call can report
    /// several changes at once.
    /// </summary>
    public const long SfRunParams = 0x100;
    public const long SfInputVisionData = 0x200;
    public const long SfResult = 0x400;
    public const long SfSetupImage = 0x800;

    /// <summary>
    /// Handlers are removed before the references are cleared, so later events from these objects
    /// no longer reach this tool. The setup image, result and last-run cache are left as they are.
    /// </summary>
    private void DestroyMembers()
    {
      if (mXYBounds != null)
      {
        mXYBounds.Changed -= new CogChangedEventHandler(OnXYBoundsChanged);
      }
      mXYBounds = null;
      if (mRunParams != null)
      {
        mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
      }
      mRunParams = null;
      if (mInputVisionData != null)
      {
        mInputVisionData.Changed -= new CogChangedEventHandler(OnInputVisionDataChanged);
      }
      mInputVisionData = null;
      InputVisionDataChildrenUnsubscribe();
      mInputVisionDataChildren = null;
    }

/// <summary>
/// Deep-copies run params, input container, setup image and result through their copy constructors,
/// then rebuilds the bounds rectangle and subscriptions on the copies; the last-run cache is not
/// copied. If any step throws, including the null check, t stays false and the finally block
/// disposes the base before the exception propagates.
/// </summary>
public Cog3DVisionDataStitchTool(Cog3DVisionDataStitchTool Other) : 
      base(Other)
    {
      mDeserialized = false;
      mXYBounds = null;
      mInputVisionDataChildren = null;
      mRunParams = null;
      mInputVisionData = null;
      mSetupImage = null;
      mResult = null;
      bool t = false;
      try
      {
        if (Other == null)
        {
          throw (new ArgumentNullException("Other"));
        }
        HasChanged = Other.HasChanged;
        mDeserialized = Other.mDeserialized;
        Cog3DVisionDataStitch temp1 = Other.mRunParams;
        if (temp1 != null)
        {
          mRunParams = new Cog3DVisionDataStitch(temp1);
          // The bounds rectangle is built from the copied limits before the Changed handler is
          // attached.
          SetupXYBounds();
          mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
        }
        PellaRioDataContainer temp2 = Other.mInputVisionData;
        if (temp2 != null)
        {
          mInputVisionData = new PellaRioDataContainer(temp2);
          mInputVisionData.Changed += new CogChangedEventHandler(OnInputVisionDataChanged);
          // Subscribes to the child containers of the new copy, not those of the source tool.
          InputVisionDataChildrenSubscribe();
        }
        CogImage16Range temp3 = Other.mSetupImage;
        if (temp3 != null)
        {
          mSetupImage = new CogImage16Range(temp3);
        }
        Cog3DVisionDataStitchResult temp4 = Other.mResult;
        if (temp4 != null)
        {
          mResult = new Cog3DVisionDataStitchResult(temp4);
        }
        CurrentRecordEnable_ = Other.CurrentRecordEnable_;
        LastRunRecordEnable_ = Other.LastRunRecordEnable_;
        LastRunRecordDiagEnable_ = Other.LastRunRecordDiagEnable_;
        t = true;
      }
      finally
      {
        if (!t)
        {
          base.Dispose(true);
        }
      }
    }

/// <summary>
/// Sets the CurrentRecordEnable_ and LastRunRecordEnable_ fields to -1, which turns on every bit,
/// while LastRunRecordDiagEnable_ gets only the input range and grey image flags. A failure during
/// setup disposes the base, as in the copy constructor.
/// </summary>
public Cog3DVisionDataStitchTool() 
    {
      mDeserialized = false;
      mXYBounds = null;
      mInputVisionDataChildren = null;
      mRunParams = null;
      mInputVisionData = null;
      mSetupImage = null;
      mResult = null;
      bool t = false;
      try
      {
        mRunParams = new Cog3DVisionDataStitch();
        SetupXYBounds();
        mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
        CurrentRecordEnable_ = (-1);
        LastRunRecordEnable_ = (-1);
        LastRunRecordDiagEnable_ = ((int)((Cog3DVisionDataStitchLastRunRecordDiagConstants.InputRangeImages | Cog3DVisionDataStitchLastRunRecordDiagConstants.InputGreyImages)));
        t = true;
      }
      finally
      {
        if (!t)
        {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// The base writes the other fields. The input container is added here so it can be swapped for
    /// a copy with images stripped when the context's option bits exclude input images; stripping
    /// the copy leaves the live input untouched. A null input is written as null.
    /// </summary>
    protected override void GetObjectData(SerializationInfo Info, StreamingContext Ctxt)
    {
      base.GetObjectData(Info, Ctxt);
      PellaRioDataContainer temp1 = mInputVisionData;
      if ((temp1 != null))
      {
        if ((ShouldNotSerializeInputImages(Ctxt) != false))
        {
          PellaRioDataContainer temp2 = (new PellaRioDataContainer(temp1));
          StripImagesFromVisionDataContainer(temp2);
          temp1 = temp2;
        }
      }
      Info.AddValue("mInputVisionData", temp1);
    }
    /// <summary>
    /// Cloning goes through the copy constructor, so a clone gets its own copies and subscriptions.
    /// </summary>
    protected override object Clone()
    {
      return ((object)(new Cog3DVisionDataStitchTool(this)));
    }

    /// <summary>
    /// Event handlers and the bounds rectangle are not serialized, so they are rebuilt here once
    /// per object.
    /// </summary>
    public override void OnDeserialization(object sender)
    {
      if ((mDeserialized == false))
      {
        mDeserialized = true;
        if (mRunParams != null)
        {
          SetupXYBounds();
          mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
        }
        PellaRioDataContainer temp1 = mInputVisionData;
        if (temp1 != null)
        {
          // The container completes its own deserialization first, so its values are ready before
          // the child containers are enumerated.
          temp1.OnDeserialization(this);
          mInputVisionData.Changed += new CogChangedEventHandler(OnInputVisionDataChanged);
          InputVisionDataChildrenSubscribe();
        }
      }
    }

    [CogFilterThresholdAttribute(CogFilterThresholdConstants.High)]
public PellaRioDataContainer InputVisionData
    {
      get
      {
        return (mInputVisionData);
      }
      set
      {
        // Assigning the same reference does nothing. Otherwise the old container and its children
        // are unhooked, the new one and its direct children are hooked, and a change is reported
        // even when the new value is null.
        if ((object.ReferenceEquals(mInputVisionData, value) == false))
        {
          if (mInputVisionData != null)
          {
            mInputVisionData.Changed -= new CogChangedEventHandler(OnInputVisionDataChanged);
            if (mInputVisionDataChildren != null)
            {
              InputVisionDataChildrenUnsubscribe();
              mInputVisionDataChildren.Clear();
              mInputVisionDataChildren = null;
            }
          }
          mInputVisionData = value;
          if (value != null)
          {
            mInputVisionData.Changed += new CogChangedEventHandler(OnInputVisionDataChanged);
            InputVisionDataChildrenSubscribe();
          }
          OnChanged(SfInputVisionData | 1L);
        }
      }
    }

    [CogFilterThresholdAttribute(CogFilterThresholdConstants.High)]
public Cog3DVisionDataStitch RunParams
    {
      get
      {
        return (mRunParams);
      }
      set
      {
        // Replacing the run params also discards the bounds rectangle, which is then rebuilt from
        // the new limits; a null value leaves no rectangle.
        if ((object.ReferenceEquals(mRunParams, value) == false))
        {
          if (mRunParams != null)
          {
            mRunParams.Changed -= new CogChangedEventHandler(OnRunParamsChanged);
          }
          if (mXYBounds != null)
          {
            mXYBounds.Changed -= new CogChangedEventHandler(OnXYBoundsChanged);
          }
          mRunParams = value;
          mXYBounds = null;
          if (value != null)
          {
            SetupXYBounds();
            mRunParams.Changed += new CogChangedEventHandler(OnRunParamsChanged);
          }
          OnChanged(SfRunParams | 1L);
        }
      }
    }

    [CogFilterThresholdAttribute(CogFilterThresholdConstants.High)]
public Cog3DVisionDataStitchResult Result
    {
      get
      {
        return (mResult);
      }
    }

    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
public CogImage16Range SetupImage
    {
      get
      {
        return (mSetupImage);
      }
    }

    public const long SfLastRunRecordEnable = 0x20;
    public const long SfLastRunRecordDiagEnable = 0x40;

    /// <summary>
    /// Like the other record-enable setters, this reports a change only when the value actually
    /// differs.
    /// </summary>
    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
public Cog3DVisionDataStitchCurrentRecordConstants CurrentRecordEnable
    {
      get
      {
        return (((Cog3DVisionDataStitchCurrentRecordConstants)(CurrentRecordEnable_)));
      }
      set
      {
        if ((((int)(value)) != CurrentRecordEnable_))
        {
          CurrentRecordEnable_ = ((int)(value));
          OnChanged(SfCurrentRecordEnable | 1L);
        }
      }
    }

    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
public Cog3DVisionDataStitchLastRunRecordConstants LastRunRecordEnable
    {
      get
      {
        return (((Cog3DVisionDataStitchLastRunRecordConstants)(LastRunRecordEnable_)));
      }
      set
      {
        if ((((int)(value)) != LastRunRecordEnable_))
        {
          LastRunRecordEnable_ = ((int)(value));
          OnChanged(SfLastRunRecordEnable | 2L);
        }
      }
    }

    [CogFilterThresholdAttribute(CogFilterThresholdConstants.Medium)]
public Cog3DVisionDataStitchLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
      get
      {
        return (((Cog3DVisionDataStitchLastRunRecordDiagConstants)(LastRunRecordDiagEnable_)));
      }
      set
      {
        if ((((int)(value)) != LastRunRecordDiagEnable_))
        {
          LastRunRecordDiagEnable_ = ((int)(value));
          OnChanged(SfLastRunRecordDiagEnable);
        }
      }
    }

    public override void Run()
    {
      base.Run();
    }
    /// <summary>
    /// Runs a copy of the run params with automatic XY and Z modes and range-only output, so the
    /// user's settings are not altered; default run params are used when none are set. A null
    /// result leaves the setup image null, and a change is reported in either case.
    /// </summary>
    public void ComputeSetupImage()
    {
      mSetupImage = null;
      Cog3DVisionDataStitch tempRunParams;
      Cog3DVisionDataStitch temp1 = mRunParams;
      if ((temp1 == null))
      {
        tempRunParams = (new Cog3DVisionDataStitch());
      }
      else
      {
        tempRunParams = (new Cog3DVisionDataStitch(temp1));
      }
      tempRunParams.OutputImageXYMode = Cog3DVisionDataStitchXYModeConstants.Auto;
      tempRunParams.OutputImageZMode = Cog3DVisionDataStitchZModeConstants.Auto;
      tempRunParams.OutputEnable = Cog3DVisionDataStitchOutputConstants.Range;
      Cog3DVisionDataStitchResult tempResult = tempRunParams.Execute(mInputVisionData);
      if ((tempResult != null))
      {
        mSetupImage = tempResult.RangeImage;
      }
      OnChanged(SfSetupImage | 1L);
    }
    /// <summary>
    /// Reports a change only if an image was present.
    /// </summary>
    public void ClearSetupImage()
    {
      if ((mSetupImage != null))
      {
        mSetupImage = null;
        OnChanged(SfSetupImage | 1L);
      }
    }

    public const long SfCurrentRecordEnable = 0x80;

    /// <summary>
    /// Bits of currentRecordEnable: 0 input range images, 1 input grey images, 2 setup image, 3
    /// destination rectangle under the setup record. For example, 5 (binary 0101) records range
    /// images and the setup image only. Bit 3 on its own records nothing, because of the early
    /// return below.
    /// </summary>
    protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
    {
      CogImage16Range[] tInputRangeImages = null;
      CogImage16Grey[] tInputGreyImages = null;
      string[] tInputIdentifiers = null;
      bool recordRangeImages = (((byte)((currentRecordEnable & 0x1))) != 0);
      bool recordGreyImages = (((byte)(((currentRecordEnable >> 1) & 0x1))) != 0);
      bool recordSetup = (((byte)(((currentRecordEnable >> 2) & 0x1))) != 0);
      bool recordDestinationRectangle = (((byte)(((currentRecordEnable >> 3) & 0x1))) != 0);
      if (((recordRangeImages == false) 
                  && ((recordGreyImages == false) 
                  && (recordSetup == false))))
      {
        return;
      }
      if ((mRunParams == null))
      {
        return;
      }
      PellaRioDataContainer tInputData = mInputVisionData;
      if ((tInputData == null))
      {
        return;
      }
      // Only inputs recognised as all range images or all range/grey pairs are recorded. A
      // non-empty container holding only nulls passes both checks; the range branch wins and
      // yields empty arrays.
      bool tRepresentsRangeImages = ContainsRangeImagesMostly(tInputData);
      bool tRepresentsGreyRangeImages = ContainsRangeGreyImagePairsMostly(mInputVisionData);
      if (((tRepresentsRangeImages == false) 
                  && (tRepresentsGreyRangeImages == false)))
      {
        return;
      }
      tInputRangeImages = null;
      tInputGreyImages = null;
      tInputIdentifiers = null;
      if ((tRepresentsRangeImages != false))
      {
        GetMostlyRangeImages(mInputVisionData, out tInputRangeImages, out tInputIdentifiers);
      }
      else if ((tRepresentsGreyRangeImages != false))
      {
        GetMostlyRangeGreyImagePairs(mInputVisionData, out tInputRangeImages, out tInputGreyImages, out tInputIdentifiers);
      }
      int tInputRangeImageCount;
      if ((tInputRangeImages != null))
      {
        tInputRangeImageCount = tInputRangeImages.Length;
      }
      else
      {
        tInputRangeImageCount = 0;
      }
      int tInputGreyImageCount;
      if ((tInputGreyImages != null))
      {
        tInputGreyImageCount = tInputGreyImages.Length;
      }
      else
      {
        tInputGreyImageCount = 0;
      }
      // Sub-record names are the prefix plus each image's key, falling back to its index when no
      // identifiers exist.
      if ((recordRangeImages != false))
      {
        for (int i = 0; (i < tInputRangeImageCount); i = (i + 1))
        {
          string tId;
          if ((tInputIdentifiers != null))
          {
            tId = tInputIdentifiers[i];
          }
          else
          {
            tId = (Convert.ToString(i));
          }
          string tRecordName = ("InputRangeImage_" + tId);
          CogRecord tNewRecord = (new CogRecord(tRecordName, typeof(CogImage16Range), CogRecordUsageConstants.Result, false, tInputRangeImages[i], tRecordName));
          newRecord.SubRecords.Add(tNewRecord);
        }
      }
      if ((recordGreyImages != false))
      {
        for (int i = 0; (i < tInputGreyImageCount); i = (i + 1))
        {
          string tId;
          if ((tInputIdentifiers != null))
          {
            tId = tInputIdentifiers[i];
          }
          else
          {
            tId = (Convert.ToString(i));
          }
          string tRecordName = ("InputGreyImage_" + tId);
          CogRecord tNewRecord = (new CogRecord(tRecordName, typeof(CogImage16Grey), CogRecordUsageConstants.Result, false, tInputGreyImages[i], tRecordName));
          newRecord.SubRecords.Add(tNewRecord);
        }
      }
      // The setup record is added even when no setup image exists; the destination rectangle is
      // attached only when there is both a setup image and a bounds rectangle.
      if ((recordSetup != false))
      {
        CogRecord tSetupRecord = (new CogRecord("SetupImage", typeof(CogImage16Range), CogRecordUsageConstants.Configuration, false, mSetupImage, "SetupImage"));
        newRecord.SubRecords.Add(tSetupRecord);
        if (((mSetupImage != null) && (recordDestinationRectangle != false)))
        {
          CogRectangle tDestinationRectangle = mXYBounds;
          if ((tDestinationRectangle != null))
          {
            CogRecord tDestRecord = (new CogRecord("DestinationRectangle", typeof(CogRectangle), CogRecordUsageConstants.Configuration, true, tDestinationRectangle, "DestinationRectangle"));
            tSetupRecord.SubRecords.Add(tDestRecord);
          }
        }
      }
    }
    /// <summary>
    /// The next free state-flag bit after those declared here.
    /// </summary>
    protected const long SfNextSf = 0x1000;

    /// <summary>
    /// Bits of lastRunRecordEnable: 0 output range image, 1 output grey image. Bits of
    /// lastRunRecordDiagEnable: 0 input range images, 1 input grey images, 2 destination polygons.
    /// Output records are added even when the cached image is null.
    /// </summary>
    protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
    {
      bool tRecordCurrentOutputRangeImage = (((byte)((lastRunRecordEnable & 0x1))) != 0);
      bool tRecordCurrentOutputGreyImage = (((byte)(((lastRunRecordEnable >> 1) & 0x1))) != 0);
      bool tRecordCurrentInputRangeImages = (((byte)((lastRunRecordDiagEnable & 0x1))) != 0);
      bool tRecordCurrentInputGreyImages = (((byte)(((lastRunRecordDiagEnable >> 1) & 0x1))) != 0);
      bool tRecordCurrentInputRectangles = (((byte)(((lastRunRecordDiagEnable >> 2) & 0x1))) != 0);
      if ((tRecordCurrentOutputRangeImage != false))
      {
        CogRecord rangeImageRecord = (new CogRecord("OutputRangeImage", typeof(CogImage16Range), (CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Result), false, mLastRunOutputRangeImage, ("OutputRangeImage")));
        newRecord.SubRecords.Add(rangeImageRecord);
      }
      if ((tRecordCurrentOutputGreyImage != false))
      {
        CogRecord greyImageRecord = (new CogRecord("OutputGreyImage", typeof(CogImage16Grey), (CogRecordUsageConstants.Configuration | CogRecordUsageConstants.Result), false, mLastRunOutputGreyImage, ("OutputGreyImage")));
        newRecord.SubRecords.Add(greyImageRecord);
      }
      int tNumLastRunInputRangeImages;
      CogImage16Range[] tLastRunInputRangeImages = mLastRunInputRangeImages;
      if ((tLastRunInputRangeImages != null))
      {
        tNumLastRunInputRangeImages = tLastRunInputRangeImages.Length;
      }
      else
      {
        tNumLastRunInputRangeImages = 0;
      }
      if ((tRecordCurrentInputRangeImages != false))
      {
        for (int i = 0; (i < tNumLastRunInputRangeImages); i = (i + 1))
        {
          // Identifiers are indexed in parallel with the cached input images.
          string tId = mLastRunInputIdentifiers[i];
          string recordName = ("InputRangeImage_" + tId);
          CogImage16Range inputRangeImage = mLastRunInputRangeImages[i];
          CogRecord rangeImageRecord = (new CogRecord(recordName, typeof(CogImage16Range), (CogRecordUsageConstants.Input | CogRecordUsageConstants.Result), false, inputRangeImage, recordName));
          newRecord.SubRecords.Add(rangeImageRecord);
          // Polygons exist only after a run in Limit XY mode; each becomes a sub-record of its own
          // range image's record.
          if (((tRecordCurrentInputRectangles != false) 
                      && ((mLastRunDestinationRectangles != null) 
                      && (inputRangeImage != null))))
          {
            string rectName = "DestinationRectangle_" + tId;
            ICogShape rectangle = mLastRunDestinationRectangles[i];
            CogRecord rectangleRecord = (new CogRecord(rectName, rectangle.GetType(), (CogRecordUsageConstants.Input | CogRecordUsageConstants.Result), false, rectangle, rectName));
            rangeImageRecord.SubRecords.Add(rectangleRecord);
          }
        }
      }
      int tNumLastRunInputGreyImages;
      CogImage16Grey[] tLastRunInputGreyImages = mLastRunInputGreyImages;
      if ((tLastRunInputGreyImages != null))
      {
        tNumLastRunInputGreyImages = tLastRunInputGreyImages.Length;
      }
      else
      {
        tNumLastRunInputGreyImages = 0;
      }
      if ((tRecordCurrentInputGreyImages != false))
      {
        for (int i = 0; (i < tNumLastRunInputGreyImages); i = (i + 1))
        {
          string tId = mLastRunInputIdentifiers[i];
          string recordName = ("InputGreyImage_" + tId);
          CogRecord greyImageRecord = (new CogRecord(recordName, typeof(CogImage16Grey), (CogRecordUsageConstants.Input | CogRecordUsageConstants.Result), false, mLastRunInputGreyImages[i], recordName));
          newRecord.SubRecords.Add(greyImageRecord);
        }
      }
    }

    /// <summary>
    /// The previous result and cache are cleared first, so a run that throws leaves no stale
    /// output. The inputs are cached before validation, so the diagnostic record still shows them
    /// if a later step throws. Without an exception the result is always Accept.
    /// </summary>
    protected override CogToolResultConstants InternalRun(ref string message)
    {
      CogImage16Range[] tInputRangeImages = null;
      CogImage16Grey[] tInputGreyImages = null;
      string[] tInputIdentifiers = null;
      CogImage16Range tOutputSpaceSourceImage = null;
      if (mResult != null)
      {
        mResult = null;
        OnChanged(SfResult);
      }
      ClearLastRunCache();
      OnChanged((long)(2L));
      Cog3DVisionDataStitch tRunParams = mRunParams;
      if (tRunParams == null)
      {
        throw (new CogToolNoOperatorException());
      }
      tInputRangeImages = null;
      tInputGreyImages = null;
      tInputIdentifiers = null;
      tOutputSpaceSourceImage = null;
      tRunParams.ExtractImages(mInputVisionData, out tInputRangeImages, out tInputGreyImages, out tInputIdentifiers, out tOutputSpaceSourceImage);
      CacheLastRunDataInitial(tInputRangeImages, tInputGreyImages, tInputIdentifiers, tOutputSpaceSourceImage);
      mRunParams.ValidateImages(mInputVisionData, tInputRangeImages, tInputGreyImages, tOutputSpaceSourceImage);
      mResult = mRunParams.ProcessImages(tInputRangeImages, tInputGreyImages, tInputIdentifiers, tOutputSpaceSourceImage);
      CacheLastRunDataFinal();
      OnChanged(SfResult);
      return (CogToolResultConstants.Accept);
    }

    /// <summary>
    /// Input images are serialized unless the context is a CogSerializationOptionsContext whose
    /// option bits lack InputImages; a missing context or one of another type means serialize.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ShouldSerializeInputImages(StreamingContext Ctxt)
    {
      object temp1 = Ctxt.Context;
      if ((temp1 == null))
      {
        return (true);
      }
      CogSerializationOptionsContext temp2 = (temp1 as CogSerializationOptionsContext);
      if ((temp2 == null))
      {
        return (true);
      }
      CogSerializationOptionsConstants tTemp = temp2.OptionBits;
      return ((tTemp & CogSerializationOptionsConstants.InputImages) != 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool ShouldNotSerializeInputImages(StreamingContext Ctxt)
    {
      bool temp1 = ShouldSerializeInputImages(Ctxt);
      return ((temp1 == false));
    }

    void ClearLastRunCache()
    {
      mLastRunOutputRangeImage = null;
      mLastRunOutputGreyImage = null;
      mLastRunInputRangeImages = null;
      mLastRunInputGreyImages = null;
      mLastRunInputIdentifiers = null;
      mLastRunDestinationRectangles = null;
    }

    /// <summary>
    /// In Limit XY mode, the four corners of the XY limits (z = 0) in the output space are mapped
    /// with the transform GetTransform3D(shared, output), then through each input image's
    /// GetTransform3D("@", shared), keeping X and Y. For limits x 0..10 and y 0..5 the corners are
    /// taken in order (0,0), (10,0), (10,5), (0,5), so the vertices trace the outline. A polygon is
    /// used because the mapped outline need not stay axis-aligned.
    /// </summary>
    void CacheLastRunDataInitial(CogImage16Range[] inputRangeImages, CogImage16Grey[] inputGreyImages, string[] inputIdentifiers, CogImage16Range outputSpaceSourceImage)
    {
      mLastRunInputRangeImages = inputRangeImages;
      mLastRunInputGreyImages = inputGreyImages;
      mLastRunInputIdentifiers = inputIdentifiers;
      Cog3DVisionDataStitch temp1 = mRunParams;;
      if (((temp1 != null) 
                  && (temp1.OutputImageXYMode == Cog3DVisionDataStitchXYModeConstants.Limit)))
      {
        string temp2 = mRunParams.OutputSpaceName3D;
        string temp3 = mRunParams.SharedSpaceName3D;
        ICog3DTransform temp4 = (outputSpaceSourceImage.GetTransform3D(temp3, temp2));
        double temp5 = mRunParams.OutputImageXMin;
        double temp6 = mRunParams.OutputImageXMax;
        double temp7 = mRunParams.OutputImageYMin;
        double temp8 = mRunParams.OutputImageYMax;
        Cog3DVect3 temp0a = (new Cog3DVect3(temp5, temp7, 0));
        Cog3DVect3 temp0b = (new Cog3DVect3(temp6, temp7, 0));
        Cog3DVect3 temp0c = (new Cog3DVect3(temp6, temp8, 0));
        Cog3DVect3 temp0d = (new Cog3DVect3(temp5, temp8, 0));
        Cog3DVect3 temp0aMapped = (temp4.MapPoint(temp0a));
        Cog3DVect3 temp0bMapped = (temp4.MapPoint(temp0b));
        Cog3DVect3 temp0cMapped = (temp4.MapPoint(temp0c));
        Cog3DVect3 temp0dMapped = (temp4.MapPoint(temp0d));
        int tInputRangeImageCount;
        if ((inputRangeImages != null))
        {
          tInputRangeImageCount = inputRangeImages.Length;
        }
        else
        {
          tInputRangeImageCount = 0;
        }
        // One polygon per input range image, so the array lines up with the cached range images.
        mLastRunDestinationRectangles = (new ICogShape[tInputRangeImageCount]);
        for (int i = 0; (i < tInputRangeImageCount); ++i)
        {
          ICog3DTransform temp1i = (inputRangeImages[i].GetTransform3D("@", temp3));
          Cog3DVect3 temp1Mapped = (temp1i.MapPoint(temp0aMapped));
          Cog3DVect3 temp2Mapped = (temp1i.MapPoint(temp0bMapped));
          Cog3DVect3 temp3Mapped = (temp1i.MapPoint(temp0cMapped));
          Cog3DVect3 temp4Mapped = (temp1i.MapPoint(temp0dMapped));
          CogPolygon tPolygon = new CogPolygon();
          tPolygon.AddVertex(temp1Mapped.X, temp1Mapped.Y, (-1));
          tPolygon.AddVertex(temp2Mapped.X, temp2Mapped.Y, (-1));
          tPolygon.AddVertex(temp3Mapped.X, temp3Mapped.Y, (-1));
          tPolygon.AddVertex(temp4Mapped.X, temp4Mapped.Y, (-1));
          // The vertices were mapped into each image's "@" space, so the polygon is drawn in that
          // space.
          tPolygon.SelectedSpaceName = ("@");
          tPolygon.GraphicDOFEnable = CogPolygonDOFConstants.None;
          tPolygon.Interactive = false;
          tPolygon.Visible = true;
          tPolygon.Color = Cognex.VisionPro.CogColorConstants.DarkGreen;
          mLastRunDestinationRectangles[i] = (tPolygon);
        }
      }
    }

    /// <summary>
    /// Called only after ProcessImages returned, so the outputs are cached only for a run that
    /// finished.
    /// </summary>
    void CacheLastRunDataFinal()
    {
      Cog3DVisionDataStitchResult tResult = mResult;
      if ((tResult != null))
      {
        mLastRunOutputRangeImage = tResult.RangeImage;
        mLastRunOutputGreyImage = (mResult.GreyImage);
      }
    }


    /// <summary>
    /// Only direct values whose exact type is PellaRioDataContainer are followed; the list is
    /// created lazily and stays null when there are none.
    /// </summary>
    void InputVisionDataChildrenSubscribe()
    {
      PellaRioDataContainer container = mInputVisionData;
      if (container != null)
      {
        foreach (IPellaRioData item in container.Values)
        {
          // The exact type is compared, so subclasses of PellaRioDataContainer are not watched.
          // Only direct children are followed, one level deep.
          if (item != null && item.GetType() == typeof(PellaRioDataContainer))
          {
            if (mInputVisionDataChildren == null)
            {
              mInputVisionDataChildren = new List<PellaRioDataContainer>();
            }

            PellaRioDataContainer childContainer = item as PellaRioDataContainer;
            mInputVisionDataChildren.Add(childContainer);
            childContainer.Changed += new CogChangedEventHandler(OnInputVisionDataChildChanged);
          }
        }
      }
    }

    /// <summary>
    /// Removes only the handlers; callers clear and null the list themselves.
    /// </summary>
    void InputVisionDataChildrenUnsubscribe()
    {
      List<PellaRioDataContainer> children = mInputVisionDataChildren;
      if (children != null)
      {
        for (int i = children.Count - 1; i>=0; i--)
        {
          children[i].Changed -= new CogChangedEventHandler(OnInputVisionDataChildChanged);
        }
      }
    }

    /// <summary>
    /// Width and height come from the limits; for example XMin 2, XMax 12, YMin 0, YMax 4 give a 10
    /// by 4 rectangle at (2, 0). A zero or negative width or height creates nothing and leaves
    /// mXYBounds untouched, so callers null it first.
    /// </summary>
    void SetupXYBounds()
    {
      Cog3DVisionDataStitch temp1 = mRunParams;;
      if ((temp1 != null))
      {
        double tWidth = mRunParams.OutputImageXMax - mRunParams.OutputImageXMin;
        double tHeight = mRunParams.OutputImageYMax - mRunParams.OutputImageYMin;
        if (tWidth > 0 && tHeight > 0)
        {
          double tXMin = mRunParams.OutputImageXMin;
          double tYMin = mRunParams.OutputImageYMin;
          CogRectangle tXYBounds = new CogRectangle();
          mXYBounds = tXYBounds;
          tXYBounds.SelectedSpaceName = (".");
          tXYBounds.GraphicDOFEnable = Cognex.VisionPro.CogRectangleDOFConstants.All;
          tXYBounds.Interactive = true;
          tXYBounds.Visible = true;
          tXYBounds.Color = Cognex.VisionPro.CogColorConstants.Cyan;
          tXYBounds.SetXYWidthHeight(tXMin, tYMin, tWidth, tHeight);
          tXYBounds.Changed += new CogChangedEventHandler(OnXYBoundsChanged);
        }
      }
    }

    /// <summary>
    /// The container's contents may have changed, so child subscriptions are dropped and rebuilt
    /// from its current values before the change is reported.
    /// </summary>
    void OnInputVisionDataChanged(object sender, CogChangedEventArgs e)
    {
      if (mInputVisionDataChildren != null)
      {
        InputVisionDataChildrenUnsubscribe();
        mInputVisionDataChildren.Clear();
        mInputVisionDataChildren = null;
      }
      InputVisionDataChildrenSubscribe();
      OnChanged((long)(1L));
    }

    /// <summary>
    /// A change inside a child container is reported as a tool change, like a change in the
    /// top-level container.
    /// </summary>
    void OnInputVisionDataChildChanged(object sender, CogChangedEventArgs e)
    {
      OnChanged((long)(1L));
    }

    /// <summary>
    /// Returns true only when every non-null value's exact type is CogImage16Range; an empty or
    /// null container gives false, and one holding only nulls gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    bool ContainsRangeImagesMostly(PellaRioDataContainer aC)
    {
      if ((aC == null))
      {
        return (false);
      }
      if ((aC.Count < 1))
      {
        return (false);
      }
      foreach (IPellaRioData tData in aC.Values)
      {
        if ((tData == null))
        {
          continue;
        }
        if ((tData.GetType() != typeof(CogImage16Range)))
        {
          return (false);
        }
      }
      return (true);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    bool ContainsRangeGreyImagePairsMostly(PellaRioDataContainer aC)
    {
      if ((aC == null))
      {
        return (false);
      }
      if ((aC.Count < 1))
      {
        return (false);
      }
      foreach (IPellaRioData tData in aC.Values)
      {
        if ((tData == null))
        {
          continue;
        }
        if ((tData.GetType() != typeof(PellaRioDataContainer)))
        {
          return (false);
        }
      }
      foreach (IPellaRioData tData in aC.Values)
      {
        if ((tData == null))
        {
          continue;
        }
        PellaRioDataContainer aCData = (tData as PellaRioDataContainer);
        if ((aCData == null))
        {
          return (false);
        }
        if ((aCData.Count != 2))
        {
          return (false);
        }
        int aCNumRange = 0;
        int aCNumGrey = 0;
        foreach (IPellaRioData aCElement in aCData.Values)
        {
          if ((aCElement == null))
          {
            continue;
          }
          else if ((aCElement.GetType() == typeof(CogImage16Range)))
          {
            aCNumRange = (aCNumRange + 1);
          }
          else if ((aCElement.GetType() == typeof(CogImage16Grey)))
          {
            aCNumGrey = (aCNumGrey + 1);
          }
          else
          {
            return (false);
          }
        }
        if ((((aCNumRange <= 1) && (aCNumGrey <= 1)) == false))
        {
          return (false);
        }
      }
      return (true);
    }

    // The run params are followed (the destination rectangle is rebuilt when the XY limits change, and a dragged
    // rectangle writes its limits back); the input is sorted into range (and grey) images with their keys.
    [NonSerialized]
    private bool mWritingXYBounds;

    /// <summary>
    /// Only changes to the four XY limits rebuild the rectangle; every change is still forwarded as
    /// a run-params change.
    /// </summary>
    private void OnRunParamsChanged(object sender, CogChangedEventArgs e)
    {
      const long limits = Cog3DVisionDataStitch.SfOutputImageXMin | Cog3DVisionDataStitch.SfOutputImageXMax
        | Cog3DVisionDataStitch.SfOutputImageYMin | Cog3DVisionDataStitch.SfOutputImageYMax;
      // A rectangle the user drags is kept while its own limits are written back.
      if ((e.StateFlags & limits) != 0 && !mWritingXYBounds)
      {
        if (mXYBounds != null)
          mXYBounds.Changed -= new CogChangedEventHandler(OnXYBoundsChanged);
        mXYBounds = null;
        SetupXYBounds();
      }
      OnChanged(SfRunParams | 1L);
    }

    /// <summary>
    /// The flag is set while the four limits are written, so each resulting run-params change keeps
    /// this rectangle instead of rebuilding it; the finally block clears the flag even if a write
    /// throws.
    /// </summary>
    private void OnXYBoundsChanged(object sender, CogChangedEventArgs e)
    {
      CogRectangle bounds = sender as CogRectangle;
      if (bounds == null || mRunParams == null)
        return;
      double xMin, xMax, yMin, yMax;
      Cog3DVisionDataToolSupport.GetLimits(bounds, out xMin, out xMax, out yMin, out yMax);
      mWritingXYBounds = true;
      try
      {
        mRunParams.OutputImageXMin = xMin;
        mRunParams.OutputImageXMax = xMax;
        mRunParams.OutputImageYMin = yMin;
        mRunParams.OutputImageYMax = yMax;
      }
      finally
      {
        mWritingXYBounds = false;
      }
    }

    /// <summary>The range images of a container of range images, with their keys (null entries left out).</summary>
    private void GetMostlyRangeImages(PellaRioDataContainer container, out CogImage16Range[] rangeImages, out string[] identifiers)
    {
      // Keys come from the same position as each kept image, so images and identifiers stay
      // parallel.
      List<CogImage16Range> ranges = new List<CogImage16Range>();
      List<string> ids = new List<string>();
      for (int i = 0; i < container.Count; i++)
      {
        CogImage16Range range = container[i] as CogImage16Range;
        if (range == null)
          continue;
        ranges.Add(range);
        ids.Add(container.GetKey(i));
      }
      rangeImages = ranges.ToArray();
      identifiers = ids.ToArray();
    }

    /// <summary>The range and grey images of a container of range/grey pairs, with the pairs' keys (null entries left out; a pair may lack either image).</summary>
    private void GetMostlyRangeGreyImagePairs(PellaRioDataContainer container, out CogImage16Range[] rangeImages, out CogImage16Grey[] greyImages,
      out string[] identifiers)
    {
      List<CogImage16Range> ranges = new List<CogImage16Range>();
      List<CogImage16Grey> greys = new List<CogImage16Grey>();
      List<string> ids = new List<string>();
      for (int i = 0; i < container.Count; i++)
      {
        // Each pair adds one slot to every array, null where an image is missing; elements of
        // other types are ignored, and a later element of a type replaces an earlier one.
        PellaRioDataContainer pair = container[i] as PellaRioDataContainer;
        if (pair == null)
          continue;
        CogImage16Range range = null;
        CogImage16Grey grey = null;
        foreach (IPellaRioData element in pair.Values)
        {
          if (element is CogImage16Range) range = (CogImage16Range)element;
          else if (element is CogImage16Grey) grey = (CogImage16Grey)element;
        }
        ranges.Add(range);
        greys.Add(grey);
        ids.Add(container.GetKey(i));
      }
      rangeImages = ranges.ToArray();
      greyImages = greys.ToArray();
      identifiers = ids.ToArray();
    }

    /// <summary>
    /// Applied only to the copy made in GetObjectData.
    /// </summary>
    private static void StripImagesFromVisionDataContainer(PellaRioDataContainer container)
    {
      Cog3DVisionDataToolSupport.StripImages(container);
    }
  

    /// <summary>
    /// Managed members are released only on an explicit dispose; the finally block makes sure the
    /// base is disposed even if releasing them throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          DestroyMembers();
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
  }
}
