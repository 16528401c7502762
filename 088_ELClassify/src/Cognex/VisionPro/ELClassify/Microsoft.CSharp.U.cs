namespace Cognex.VisionPro.ELClassify
{
/// <summary>
/// The quick-build tool for the expert learning classification tool.
/// </summary>
[System.Serializable]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(1,
	"Result.ClassResults.Item[0].Score",
	"Result.ClassResults.Item[0].Score")]
[Cognex.VisionPro.Implementation.CogDefaultToolInputTerminalAttribute(0,
	"InputImage",
	"InputImage")]
[System.ComponentModel.EditorAttribute(@"Cognex.VisionPro.ELClassify.Controls.CogELClassifyEdit, Cognex.VisionPro.ELClassify.Controls", @"System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
[Cognex.VisionPro.Implementation.CogDefaultToolOutputTerminalAttribute(0,
	"Result.ClassResults.Item[0].ClassName",
	"Result.ClassResults.Item[0].ClassName")]
#region 类 CogELClassifyTool
public class CogELClassifyTool
	: 
	global::Cognex.VisionPro.Implementation.CogToolBase
{
	/// <summary>
	/// State flags passed to OnChanged; each property has its own bit starting at 0x20. SfNextSf is
	/// the first free bit for derived classes. 0x1 and 0x2 are ORed in with these flags in the
	/// setters and the run.
	/// </summary>
	private const long Sf0 = (long)0x20L;
	public const long SfLastRunRecordEnable = (long)0x20L;
	public const long SfLastRunRecordDiagEnable = (long)0x40L;
	public const long SfCurrentRecordEnable = (long)0x80L;
	public const long SfPattern = (long)0x100L;
	public const long SfInputImage = (long)0x200L;
	public const long SfRegion = (long)0x400L;
	public const long SfResult = (long)0x800L;
	public const long SfSelectedTrainData = (long)0x1000L;
	public const long SfAutoGrabCount = (long)0x2000L;
	protected const long SfNextSf = (long)0x4000L;

    /// <summary>
    /// True if the DISPOSE() method has been called, otherwise false.
    ///
    /// DISPOSE() calls must be IDEMPOTENT.
    /// </summary>
	[System.NonSerialized]
    private bool mIsDisposed;

    /// <summary>
    /// True if the deserialization constructor called us and we haven't finished pending post-deserialization work.
    /// </summary>
    [System.NonSerialized]
    private bool mDoPostDeserializationSetup;

    /// <summary>
    /// Source object to instance count within this instance.
    /// </summary>
    [System.NonSerialized]
    private System.Collections.Generic.Dictionary<object, System.Int32> mEventSources;

    /// <summary>
	/// The field containing the value of the <see cref="P:Cognex.VisionPro.ELClassify.CogELClassifyTool.Pattern"/> property.
	/// </summary>
    private CogELClassifyPattern mPattern;

    /// <summary>
	/// The field containing the value of the <see cref="P:Cognex.VisionPro.ELClassify.CogELClassifyTool.Region"/> property.
	/// </summary>
	private ICogRegion mRegion;

    /// <summary>
	/// The field containing the value of the <see cref="P:Cognex.VisionPro.ELClassify.CogELClassifyTool.SelectedTrainData"/> property.
	/// </summary>
	private CogELClassifyTrainData mSelectedTrainData;

    /// <summary>
	/// The field containing the value of the <see cref="P:Cognex.VisionPro.ELClassify.CogELClassifyTool.AutoGrabCount"/> property.
	/// </summary>
	private System.Int32 mAutoGrabCount;

    /// <summary>
	/// The field containing the value of the <see cref="P:Cognex.VisionPro.ELClassify.CogELClassifyTool.InputImage"/> property.
	/// </summary>
    [Cognex.VisionPro.CogSerializationOptionsAttribute(Cognex.VisionPro.CogSerializationOptionsConstants.InputImages)]
	private ICogImage mInputImage;

    /// <summary>
	/// The field containing the value of the <see cref="P:Cognex.VisionPro.ELClassify.CogELClassifyTool.Result"/> property.
	/// </summary>
    [Cognex.VisionPro.CogSerializationOptionsAttribute(Cognex.VisionPro.CogSerializationOptionsConstants.Results)]
	private CogELClassifyResult mResult;

    /// <summary>
	/// The field containing the image for the last run, saved at the start of the last run for use in last run records.
	/// </summary>
    [Cognex.VisionPro.CogSerializationOptionsAttribute(Cognex.VisionPro.CogSerializationOptionsConstants.Results)]
    private ICogImage mInputImage_LastRun;

    /// <summary>
	/// The field containing the region for the last run, saved at the start of the last run for use in last run records.
	/// </summary>
    [Cognex.VisionPro.CogSerializationOptionsAttribute(Cognex.VisionPro.CogSerializationOptionsConstants.Results)]
    private ICogRegion mRegion_LastRun;

	/// <summary>
	/// Serialization entry point.
	/// </summary>
    #region CogELClassifyTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    protected CogELClassifyTool(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
        // Because our base class implements a DISPOSE pattern, and
        // because we may throw out of our constructor, we simplify our
        // life some by initializing some key member variables in
        // order to make sure they are in a known state in case our
        // constructor throws.
        //
        // The variables we need to initialize are ones that:
        //  - We use in our dispose logic.
        //  - Could be set non-null from our base-class's serializing constructor.
        //
        // This is generally done all at once at the top of the constructor in order to avoid the
        // chance that we will not initialize one of the variables because some code path
        // was taken and we forgot to initiaize that variable.
        this.mIsDisposed = false;
        // Hooking train-data events is deferred to OnDeserialization, because the object graph may
        // not be fully restored while this constructor runs.
        this.mDoPostDeserializationSetup = true;
        this.mEventSources = null;
    
        bool constructorCompleted = false;
        try
        {
    
            // Created here so the hook helpers have a table once OnDeserialization runs.
            mEventSources = new System.Collections.Generic.Dictionary<object, int>();
    
            constructorCompleted = true;
        }
        finally
        {
            // Releases base-class state if the constructor throws, so a half-built tool does not
            // hold resources.
            if (!constructorCompleted)
                base.Dispose(true);
        }
    }
    #endregion

	
	#region CogELClassifyTool(CogELClassifyTool other)
	/// <summary>
	/// The copy-constructor.
	/// </summary>
    public CogELClassifyTool(CogELClassifyTool other)
        : base(other)
	{
        // Because our base class implements a DISPOSE pattern, and
        // because we may throw out of our constructor, we simplify our
        // life some by initializing some key member variables in
        // order to make sure they are in a known state in case our
        // constructor throws.
        //
        // The variables we need to initialize are ones that:
        //  - We use in our dispose logic.
        //  - Could be set non-null from our base-class's serializing constructor.
        //
        // This is generally done all at once at the top of the constructor in order to avoid the
        // chance that we will not initialize one of the variables because some code path
        // was taken and we forgot to initiaize that variable.
        mIsDisposed = false;
        mDoPostDeserializationSetup = false;
    
        // Because there are translation paths by which our constructor completes
        // without throwing, yet we still haven't set up our object in a consistent
        // state, we keep track of successful construction in a stack variable and
        // Dispose of any partially constructed state if we didn't complete
        // our constructor.
        //
        // This helps article our constructors "all-or-nothing construction"
        // signature more robust.
        bool constructorCompleted = false;
        try
        {
            // Copying from a disposed tool would read fields that Dispose has set to null.
            if (other.mIsDisposed)
                throw new System.ObjectDisposedException("other");
    
            mEventSources = new System.Collections.Generic.Dictionary<object, int>();
    
            // Deep copies keep the new tool from sharing mutable image and region objects with the
            // source.
            mInputImage = CogELClassifyUtil.DeepCopyImage8Or24(other.mInputImage);
            mRegion = CogELClassifyUtil.DeepCopyRegion(other.mRegion);
            mPattern = (other.mPattern != null) ? new CogELClassifyPattern(other.mPattern) : null;
            mResult = (other.mResult != null) ? new CogELClassifyResult(other.mResult) : null;
            mInputImage_LastRun = CogELClassifyUtil.DeepCopyImage8Or24(other.mInputImage_LastRun);
            mRegion_LastRun = CogELClassifyUtil.DeepCopyRegion(other.mRegion_LastRun);
            mAutoGrabCount = other.mAutoGrabCount;
            CogELClassifyTrainData trainData = null;
            if (other.mSelectedTrainData != null)
            {
                // Try to find our index in the original top-level collections,
                // and if we succeed, find the item at that index in the new copy.
                if ((other.mPattern != null) && (this.mPattern != null))
                {
                    // Maps the selection by position: the copied pattern's ActiveTrainData is
                    // searched at the same index as the original, so the copy must keep item order
                    // for this lookup to land on the matching item.
                    int i = other.mPattern.ActiveTrainData.IndexOf(other.mSelectedTrainData);
                    if (0 <= i)
                        if (this.mPattern.ActiveTrainData.Count > i)
                            trainData = this.mPattern.ActiveTrainData[i];
                    if (null == trainData)
                    {
                        // Only searched when the active list gave no match; an item found in both
                        // lists resolves to the active one.
                        i = other.mPattern.ReserveTrainData.IndexOf(other.mSelectedTrainData);
                        if (0 <= i)
                            if (this.mPattern.ReserveTrainData.Count > i)
                                trainData = this.mPattern.ReserveTrainData[i];
                    }
    
                    // If we couldn't find the train-data we make a copy of
                    // the train data in the original so that there's something.
                    if (null == trainData)
                        trainData = new CogELClassifyTrainData(other.mSelectedTrainData);
                }
            }
            // Stays null when the source had no pattern or this copy has none, even if the source
            // had a selection.
            mSelectedTrainData = trainData;
    
            // Must run after mSelectedTrainData is set and after mEventSources exists, because
            // HookObj counts entries in that table.
            HookSelectedTrainData();
    
            constructorCompleted = true;
        }
        finally
        {
            if (!constructorCompleted)
               base.Dispose(true);
        }
	}
	#endregion

	
	#region CogELClassifyTool()
	/// <summary>
	/// The default-constructor.
	/// </summary>
    public CogELClassifyTool()
    {
        // Because our base class implements a DISPOSE pattern, and
        // because we may throw out of our constructor, we simplify our
        // life some by initializing some key member variables in
        // order to make sure they are in a known state in case our
        // constructor throws.
        //
        // The variables we need to initialize are ones that:
        //  - We use in our dispose logic.
        //  - Could be set non-null from our base-class's serializing constructor.
        //
        // This is generally done all at once at the top of the constructor in order to avoid the
        // chance that we will not initialize one of the variables because some code path
        // was taken and we forgot to initiaize that variable.
        this.mIsDisposed = false;
        this.mDoPostDeserializationSetup = false;
        this.mEventSources = null;
        this.mPattern = new CogELClassifyPattern();
        this.mRegion = null;
        this.mSelectedTrainData = null;
        this.mAutoGrabCount = (int)(0);
        this.mInputImage = null;
        this.mResult = null;
        this.mInputImage_LastRun = null;
        this.mRegion_LastRun = null;
    
        // Because there are translation paths by which our constructor completes
        // without throwing, yet we still haven't set up our object in a consistent
        // state, we keep track of successful construction in a stack variable and
        // Dispose of any partially constructed state if we didn't complete
        // our constructor.
        //
        // This helps article our constructors "all-or-nothing construction"
        // signature more robust.
        bool constructorCompleted = false;
        try
        {
            mEventSources = new System.Collections.Generic.Dictionary<object, int>();
            
            // Bit masks: 15 turns on all four current-record bits (image, region, train image,
            // score graphic); 3 turns on the result label and the sampled image for the last-run
            // record; 5 turns on the current input image and the region for the last-run
            // diagnostics.
            CurrentRecordEnable_ = 15;
            LastRunRecordEnable_ = 3;
            LastRunRecordDiagEnable_ = 5;
            LastRunLastRunRecordDiagEnable_ = 5;
    
            constructorCompleted = true;
        }
        finally
        {
            if (!constructorCompleted)
                base.Dispose(true);
        }
        
        
    }
	#endregion

	#region Dispose
	/// <summary>
	/// DISPOSE pattern implementation
	/// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            try
            {
                // Guards the body so repeated Dispose calls release nothing twice; base.Dispose
                // still runs each time.
                if (!this.mIsDisposed)
                {
                    // Must unhook before mEventSources is cleared, since UnhookObj reads that
                    // table.
                    this.UnhookSelectedTrainData();
                    // Every hooked source should have been released by the unhook above; a nonzero
                    // count means a hook/unhook pair is out of balance.
                    System.Diagnostics.Debug.Assert((this.mEventSources.Count == 0), "mEventSources->Count != 0");
                    this.mEventSources = null;
                    this.mPattern = null;
                    this.mRegion = null;
                    this.mInputImage = null;
                    this.mResult = null;
                    this.mSelectedTrainData = null;
                    this.mInputImage_LastRun = null;
                    this.mRegion_LastRun = null;
                    this.mIsDisposed = true;
                }
            }
            finally
            {
                   // Runs in finally so base cleanup happens even if unhooking throws.
                   base.Dispose(true);
            }
        }
        else
        {
            base.Dispose(false);
        }
    }
    #endregion

    /// <summary>
    /// Called by the serialization sub-system when the object graph is restored.
    /// </summary>
	#region void OnDeserialization(object sender)
    public override void OnDeserialization(object sender)
    {
        // If we still have pending deserialization to do, do it now.
        if (this.mDoPostDeserializationSetup)
        {
            // Cleared first so a second notification does not hook the events twice.
            this.mDoPostDeserializationSetup = false;
            this.HookSelectedTrainData();
        }
    }
    #endregion

    #region object Clone()
	/// <summary>
	/// Creates a deep copy of the tool.
	/// </summary>
    protected override object Clone()
    {
        ThrowIfDisposed();
        return new CogELClassifyTool(this);
    }
    #endregion

    #region Properties
    /// <summary>
    /// Selects the CogELClassifyTool features used when creating the current record (the one used to display this tool).
    /// </summary>
    #region CurrentRecordEnable
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Advanced)]
    public CogELClassifyCurrentRecordConstants CurrentRecordEnable
    {
        get
        {
            ThrowIfDisposed();
            return (CogELClassifyCurrentRecordConstants)CurrentRecordEnable_;
        }
        set
        {
            ThrowIfDisposed();
            if ((int)value != CurrentRecordEnable_)
            {
                CurrentRecordEnable_ = (int)value;
                OnChanged(CogELClassifyTool.SfCurrentRecordEnable | 0x1L);
            }
        }
    }
    #endregion
    /// <summary>
    /// Selects the CogELClassifyTool features used when creating the record containing the tool's last input and output.
    /// </summary>
    #region LastRunRecordEnable
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Advanced)]
    public CogELClassifyLastRunRecordConstants LastRunRecordEnable
    {
        get
        {
            ThrowIfDisposed();
            return (CogELClassifyLastRunRecordConstants)LastRunRecordEnable_;
        }
        set
        {
            ThrowIfDisposed();
            if ((int)value != LastRunRecordEnable_)
            {
                LastRunRecordEnable_ = (int)value;
                OnChanged(CogELClassifyTool.SfLastRunRecordEnable | 0x2L);
            }
        }
    }
    #endregion
    /// <summary>
    /// Selects the CogELClassifyTool features used when creating the record containing the tool's last input and output.
    /// </summary>
    #region LastRunRecordDiagEnable
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Advanced)]
    public CogELClassifyLastRunRecordDiagConstants LastRunRecordDiagEnable
    {
        get
        {
            ThrowIfDisposed();
            return (CogELClassifyLastRunRecordDiagConstants)LastRunRecordDiagEnable_;
        }
        set
        {
            ThrowIfDisposed();
            if ((int)value != LastRunRecordDiagEnable_)
            {
                LastRunRecordDiagEnable_ = (int)value;
                OnChanged(CogELClassifyTool.SfLastRunRecordDiagEnable | 0x2L);
            }
        }
    }
    #endregion
    /// <summary>
    /// The pattern.
    /// </summary>
    #region Pattern
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Basic)]
    public CogELClassifyPattern Pattern
    {
        get
        {
            ThrowIfDisposed();
            return mPattern;
        }
        set
        {
            ThrowIfDisposed();
            // Assigning the same instance raises no change event.
            if (object.ReferenceEquals(value, mPattern))
            {
                System.GC.KeepAlive(this);
            }
            else
            {
                mPattern = value;
                OnChanged(CogELClassifyTool.SfPattern | 0x1L);
            }
        }
    }
    #endregion
    /// <summary>
    /// The input image.
    /// </summary>
    #region InputImage
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Basic)]
    public Cognex.VisionPro.ICogImage InputImage
    {
        get
        {
            ThrowIfDisposed();
            return mInputImage;
        }
        set
        {
            ThrowIfDisposed();
            // Only 8-bit grey and 24-bit planar colour images are accepted; null is allowed and
            // clears the input. The test matches the exact type, so subclasses are rejected.
            if ((value != null)
                && (value.GetType() != typeof(Cognex.VisionPro.CogImage8Grey))
                && (value.GetType() != typeof(Cognex.VisionPro.CogImage24PlanarColor)))
            {
                throw new Cognex.VisionPro.Exceptions.CogImageBadTypeException();
            }

            if (object.ReferenceEquals(value, mInputImage))
            {
                System.GC.KeepAlive(this);
            }
            else
            {
                mInputImage = value;
                OnChanged(CogELClassifyTool.SfInputImage | 0x1L);
            }
        }
    }
    #endregion
    /// <summary>
    /// The input region.
    /// </summary>
    #region Region
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Basic)]
    public Cognex.VisionPro.ICogRegion Region
    {
        get
        {
            ThrowIfDisposed();
            return mRegion;
        }
        set
        {
            ThrowIfDisposed();
            // Only an affine rectangle (exact type) may be used as the region; null means the
            // whole image.
            if ((value != null) && (value.GetType() != typeof(Cognex.VisionPro.CogRectangleAffine)))
                throw new System.ArgumentException(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogResourceKeys), "RkCogShapeNotAffineRectException"), "value");

            if (object.ReferenceEquals(value, mRegion) == false)
            {
                mRegion = value;
                OnChanged(CogELClassifyTool.SfRegion | 0x1L);
            }
        }
    }
    #endregion
    /// <summary>
    /// The Result.
    /// </summary>
    #region Result
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Basic)]
    public CogELClassifyResult Result
    {

        get
        {
            ThrowIfDisposed();
            return mResult;
        }

    }
    #endregion
    /// <summary>
    /// The currently selected train data.
    /// </summary>
    #region SelectedTrainData
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Advanced)]
    public CogELClassifyTrainData SelectedTrainData
    {
        get
        {
            ThrowIfDisposed();
            return mSelectedTrainData;
        }
        set
        {
            ThrowIfDisposed();
            if (object.ReferenceEquals(value, mSelectedTrainData))
            {
                System.GC.KeepAlive(this);
            }
            else
            {
                // Unhook the old selection before replacing it so its events stop reaching this
                // tool; hook the new one only after the field holds it.
                UnhookSelectedTrainData();
                mSelectedTrainData = value;
                HookSelectedTrainData();

                OnChanged(CogELClassifyTool.SfSelectedTrainData | 0x1L);
            }
        }
    }
    #endregion
    /// <summary>
    /// Number of images to auto grab when not manually stopped.
    /// </summary>
    #region AutoGrabCount
    [Cognex.VisionPro.Implementation.CogFilterThresholdAttribute(Cognex.VisionPro.Implementation.CogFilterThresholdConstants.Hidden)]
    public int AutoGrabCount
    {
        get
        {
            ThrowIfDisposed();
            return mAutoGrabCount;
        }
        set
        {
            ThrowIfDisposed();
            // Zero is allowed; negative counts are rejected.
            if (value < 0)
            {
                throw new System.ArgumentOutOfRangeException("value", Cognex.VisionPro.CogLocalizer.FormatString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGE_2, "AutoGrabCount", "0"));
            }
            else if (value != this.mAutoGrabCount)
            {
                mAutoGrabCount = value;
                OnChanged(CogELClassifyTool.SfAutoGrabCount);
            }
        }
    }
    #endregion
    #endregion

    #region CogToolBase overrides
    #region InternalRun
    /// <summary>
    /// This method implements the standard tool-run logic.
    /// </summary>
    protected override Cognex.VisionPro.CogToolResultConstants InternalRun(ref string msg)
    {
        ThrowIfDisposed();

        // The old result is dropped before anything that can throw, so a failed run leaves Result
        // null rather than stale.
        if (this.mResult != null)
        {
            this.mResult = null;
            OnChanged(CogELClassifyTool.SfResult);
        }

        // Clear first so the previous run's image and region can be released even when this run
        // caches nothing new.
        ClearLastRunCache();
        CacheLastRunData();
        
        OnChanged(0x2L);

        Cognex.VisionPro.CogToolResultConstants toolResult;
        Cognex.VisionPro.ICogImage inputImage = this.mInputImage;
        // Checked after the cache is filled, so a missing image still leaves last-run data
        // reflecting the empty input.
        if (inputImage == null)
            throw new System.ArgumentNullException("InputImage");

        CogELClassifyPattern pattern = mPattern;
        if (pattern == null)
            throw new Cognex.VisionPro.Exceptions.CogToolNoOperatorException();

        // An empty or null region is passed through to the pattern unchanged.
        mResult = pattern.Execute(inputImage, this.mRegion);
        OnChanged(CogELClassifyTool.SfResult | 0x2L);
        toolResult = mResult.ToolResult;
        // msg is set only for non-accept results; on accept it keeps the caller's value.
        if (toolResult != Cognex.VisionPro.CogToolResultConstants.Accept)
            msg = mResult.ToolResultMessage;

        System.GC.KeepAlive(this);
        return toolResult;
    }
    #endregion

    #region InternalCreateCurrentRecord
	/// <summary>
	/// This method implements the standard tool-current-record generation logic.
	/// </summary>
    protected override void InternalCreateCurrentRecord(
        Cognex.VisionPro.ICogRecord newRecord,
        int currentRecordEnable)
    {
        ThrowIfDisposed();

        // In the current record do the following:
        // 1. Add the input image as a subrecord if user asked for it
        // 2. Add the input region as a child of the above record
        // 3. Add the selected train image as a subrecord
        // 4. if there is at least on result, add the score graphic and a label about the highest scoring result and user selected result

        if ((byte)(currentRecordEnable & 1) != 0)
        {
            Cognex.VisionPro.ICogRecord addedRecord = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sInputImageKey,
                                                                                typeof(Cognex.VisionPro.ICogImage),
                                                                                Cognex.VisionPro.CogRecordUsageConstants.Input,
                                                                                false, mInputImage, CogELClassifyTool.sInputImageKey);
            newRecord.SubRecords.Add(addedRecord);

            // Region bit (bit 1) only takes effect when the image bit (bit 0) is also set, because
            // the region record is nested under the image record.
            if ((byte)(currentRecordEnable >>> 1 & 1) != 0
                && mRegion != null && mInputImage != null)
            {
                Cognex.VisionPro.ICogRegion region = mRegion;
                Cognex.VisionPro.ICogRecord rec = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sRegionKey,
                                                                          region.GetType(),
                                                                          Cognex.VisionPro.CogRecordUsageConstants.Configuration,
                                                                          true, region, CogELClassifyTool.sRegionKey);

                addedRecord.SubRecords.Add(rec);
            }
        }
        // Bit 2 shows the sampled train image; bit 3 adds score graphics and is only read when bit
        // 2 passed.
        if ((byte)(currentRecordEnable >>> 2 & 1) != 0
            && SelectedTrainData != null && SelectedTrainData.TrainImage != null)
        {
            CogELClassifyTrainData sampledTrain = SelectedTrainData;
            Cognex.VisionPro.ICogImage image = CogELClassifyUtil.GenerateSampledImage(sampledTrain.TrainImage, sampledTrain.TrainRegion);
            Cognex.VisionPro.ICogRecord addedRecord = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sSelectedSampledImageKey,
                                                                                typeof(Cognex.VisionPro.ICogImage),
                                                                                Cognex.VisionPro.CogRecordUsageConstants.Result,
                                                                                false, image, CogELClassifyTool.sSelectedSampledImageKey);
            newRecord.SubRecords.Add(addedRecord);

            if ((byte)(currentRecordEnable >>> 3 & 1) != 0
                && sampledTrain.Results != null && sampledTrain.Results.Count > 0)
            {

                // Results[0] is used as the highest-scoring class.
                Cognex.VisionPro.ELClassify.CogELClassifyClassResult topScore = sampledTrain.Results[0];
                Cognex.VisionPro.ELClassify.CogELClassifyClassResult userSelected = null;
                if (sampledTrain.Class != null)
                {
                    foreach (Cognex.VisionPro.ELClassify.CogELClassifyClassResult classResult in sampledTrain.Results)
                    {
                        // Matches by class ID, not by reference; the first match wins.
                        if (classResult.ClassID == sampledTrain.Class.ID)
                        {
                            userSelected = classResult;
                            break;
                        }
                    }
                }

                const double kBorderPercent = 0.04;
                const double kMarginPercent = 0.10;
                int w = image.Width;
                int h = image.Height;
                // For a 200 x 100 image: margin = round(200 * 0.10) = 20, border = round(100 *
                // 0.04) = 4, center = 200 - 20 - 4 = 176.
                int margin = (int)System.Math.Round(w * kMarginPercent);
                int border = (int)System.Math.Round(h * kBorderPercent);
                int center = w - margin - 4;

                string labelStr;
                string labelStrHighScoring = null; //not null if highest scoring is different from train label
                Cognex.VisionPro.ELClassify.CogELClassifyClassResult activeResult;
                if (userSelected == null)
                {
                    activeResult = topScore;
                    labelStr = topScore.ClassName + " (" + topScore.Score.ToString("F2") + ")";
                }
                else if (object.ReferenceEquals(userSelected, topScore))
                {
                    activeResult = userSelected;
                    labelStr = userSelected.ClassName + " (" + userSelected.Score.ToString("F2") + ")";
                }
                else
                {
                    activeResult = userSelected;
                    labelStr = userSelected.ClassName + " (" + userSelected.Score.ToString("F2") + ") - Train Label";
                    labelStrHighScoring = topScore.ClassName + "(" + topScore.Score.ToString("F2") + ")" + "  - Highest Scoring";
                }

                // Images too small to give a margin of 3 or a border of 1 get no score graphic,
                // but the text label is still added.
                if (margin >= 3 && border >= 1)
                {
                    Cognex.VisionPro.CogGraphicCollection gc = activeResult.CreateScoreGraphic(center, 4, margin, border, image);
                    Cognex.VisionPro.ICogRecord rec = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sSelectedResultGraphicKey,
                                                                              typeof(Cognex.VisionPro.CogGraphicCollection),
                                                                              Cognex.VisionPro.CogRecordUsageConstants.Result,
                                                                              false, gc, CogELClassifyTool.sSelectedResultGraphicKey);
                    addedRecord.SubRecords.Add(rec);
                }
                Cognex.VisionPro.CogGraphicLabel label = new Cognex.VisionPro.CogGraphicLabel();
                label.Text = labelStr;
                label.X = 0.0;
                label.Y = 0.0;
                label.SelectedSpaceName = "*";
                label.Alignment = Cognex.VisionPro.CogGraphicLabelAlignmentConstants.TopLeft;

                if (labelStrHighScoring != null)
                {
                    Cognex.VisionPro.CogGraphicLabel scoreLabel = new Cognex.VisionPro.CogGraphicLabel();
                    scoreLabel.Text = labelStrHighScoring;
                    scoreLabel.X = 0.0;
                    scoreLabel.Y = 1.0;
                    // Y = 1.0 in the "$" space places this child label one line below its parent
                    // label.
                    scoreLabel.SelectedSpaceName = "$";
                    scoreLabel.Alignment = Cognex.VisionPro.CogGraphicLabelAlignmentConstants.TopLeft;

                    label.Children.Add(scoreLabel);
                }

                Cognex.VisionPro.ICogRecord addedRecordLabel = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sSelectedResultLabelKey,
                                                                                  typeof(Cognex.VisionPro.CogGraphicLabel),
                                                                                  Cognex.VisionPro.CogRecordUsageConstants.Result,
                                                                                  false, label, CogELClassifyTool.sSelectedResultLabelKey);
                addedRecord.SubRecords.Add(addedRecordLabel);
            }
        }
        
        System.GC.KeepAlive(this);
    }
    #endregion

    #region InternalCreateLastRunRecord
	/// <summary>
	/// This method implements the standard tool-last-run-record generation logic.
	/// </summary>
    protected override void InternalCreateLastRunRecord(
        Cognex.VisionPro.ICogRecord newRecord,
        int lastRunRecordEnable,
        int lastRunRecordDiagEnable)
    {
        ThrowIfDisposed();

        // In the last run record do the following:
        // 1. Add a record of the last run input image and region if user asked for it
        // 2. Add the sampled input image if user asked for it
        // 3. Add a label of the best match of the input if we generated at least one result

        bool add_io;
        bool add_region;
        bool result_rec;
        bool sampled_rec;
        {
            bool io_run;
            bool io_last_run;
            {
                int enable = lastRunRecordDiagEnable;
                // Bits of the diag mask: 0 means current input, 1 means a deep copy of the input,
                // 2 means the region. Either of the first two produces the image record.
                io_run          = (byte)(enable & 1) != 0;
                io_last_run     = (byte)(enable >>> 1 & 1) != 0;
                add_region      = (byte)(enable >>> 2 & 1) != 0;
            }

            add_io = false;
            if (io_run)
            {
                add_io = true;
            }
            else if (io_last_run)
                add_io = true;
        }
        {
            int enable = lastRunRecordEnable;
            result_rec  = (byte)(enable & 1) != 0;
            sampled_rec = (byte)(enable >>> 1 & 1) != 0;
        }

        CogELClassifyClassResult topClassResult = null;
        if (mResult != null && mResult.ClassResults != null && mResult.ClassResults.Count > 0)
        {
            topClassResult = mResult.ClassResults[0];
        }

        if (add_io)
        {
            Cognex.VisionPro.ICogRecord addedRecord = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sInputImageKey,
                typeof(Cognex.VisionPro.ICogImage),
                Cognex.VisionPro.CogRecordUsageConstants.Result,
                false, mInputImage_LastRun, CogELClassifyTool.sInputImageKey);
            newRecord.SubRecords.Add(addedRecord);

            // mRegion_LastRun is set only when an image was cached, so this mirrors
            // CacheLastRunData.
            if (add_region
                && mRegion_LastRun != null && mInputImage_LastRun != null)
            {
                Cognex.VisionPro.ICogRegion region = mRegion_LastRun;
                Cognex.VisionPro.ICogRecord rec = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sRegionKey,
                    region.GetType(),
                    Cognex.VisionPro.CogRecordUsageConstants.Result,
                    false, region, CogELClassifyTool.sRegionKey);

                addedRecord.SubRecords.Add(rec);
            }

            // The label is added under the input image only when there was an image to attach it
            // to.
            if (result_rec && (null != topClassResult) && mInputImage_LastRun != null)
            {
                Cognex.VisionPro.CogGraphicLabel label = GenerateResultLabel(topClassResult);
                Cognex.VisionPro.ICogRecord rec = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sResultLabelKey,
                    typeof(Cognex.VisionPro.CogGraphicLabel),
                    Cognex.VisionPro.CogRecordUsageConstants.Result,
                    false, label, CogELClassifyTool.sResultLabelKey);

                addedRecord.SubRecords.Add(rec);

            }
        }

        //Add the sampled input image of the last result.
        Cognex.VisionPro.ICogImage image = (null != mResult) ? mResult.SampledInputImage : null;
        if (sampled_rec && (null != image))
        {
            Cognex.VisionPro.ICogRecord addedRecord = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sSampledInputImageKey,
                typeof(Cognex.VisionPro.ICogImage),
                Cognex.VisionPro.CogRecordUsageConstants.Result,
                false, image, CogELClassifyTool.sSampledInputImageKey);
            newRecord.SubRecords.Add(addedRecord);

            if (result_rec && (null != topClassResult))
            {
                Cognex.VisionPro.CogGraphicLabel label = GenerateResultLabel(topClassResult);
                Cognex.VisionPro.ICogRecord rec = new Cognex.VisionPro.Implementation.CogRecord(CogELClassifyTool.sResultLabelKey,
                    typeof(Cognex.VisionPro.CogGraphicLabel),
                    Cognex.VisionPro.CogRecordUsageConstants.Result,
                    false, label, CogELClassifyTool.sResultLabelKey);

                addedRecord.SubRecords.Add(rec);
            }
        }
        
        System.GC.KeepAlive(this);
    }
    #endregion
    #endregion

    #region private implementation
    /// <summary>
    /// Throw exception if DISPOSE.
    /// </summary>
    #region void ThrowIfDisposed()
	/// <summary>
	/// Throw exception if DISPOSE.
	/// </summary>
    private void ThrowIfDisposed()
    {
        if (mIsDisposed)
            throw new System.ObjectDisposedException("CogELClassifyTool");
    }
    #endregion

	#region bool HookObj(object pObj)
	/// <summary>
	/// Records an anchored source object within our event-source table.
	/// </summary>
    private bool HookObj(object pObj)
    {
        bool zeroToOne = false;
        if (null != pObj)
        {
            // Reference counting lets the same object be reached through several paths, for
            // example as the train data and as its image, while its event handler is attached only
            // once.
            if (mEventSources.ContainsKey(pObj))
            {
                mEventSources[pObj] = ((int)(mEventSources[pObj])) + 1;
                System.GC.KeepAlive(this);
            }
            else
            {
                // Returns true only on the first hook, so the caller attaches the handler exactly
                // once.
                mEventSources[pObj] = (int)1;
                zeroToOne = true;
                System.GC.KeepAlive(this);
            }
        }
        return zeroToOne;
    }
    #endregion

    #region bool UnhookObj(object pObj)
	/// <summary>
	/// Release an anchored event-source.
	/// </summary>
    private bool UnhookObj(object pObj)
    {
        bool oneToZero = false;
        if (null != pObj)
        {
            if (mEventSources.ContainsKey(pObj))
            {
                // A count below 2 means this is the last reference; the entry is removed and true
                // is returned so the caller detaches the handler.
                if ((int)(mEventSources[pObj]) < (int)(2))
                {
                    mEventSources.Remove(pObj);
                    oneToZero = true;
                    System.GC.KeepAlive(this);
                }
                else
                {
                    mEventSources[pObj] = ((int)(mEventSources[pObj])) - 1;
                    System.GC.KeepAlive(this);
                }
            }
        }
        return oneToZero;
    }
    #endregion
    #region void OnSelectedTrainDataChanged(object sender, CogChangedEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData changed events.
	/// </summary>
    private void OnSelectedTrainDataChanged(object sender, Cognex.VisionPro.CogChangedEventArgs args)
    {
        // Only changes carrying state flag 0x8 from the train data are forwarded as a tool change.
        if ((args.StateFlags & (long)0x8L) != 0)
        {
            OnChanged(0x1L);
        }
    }
    #endregion
    #region void OnSelectedTrainImageChanged(object sender, CogChangedEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData.TrainImage changed events.
	/// </summary>
	private void OnSelectedTrainImageChanged(object sender, Cognex.VisionPro.CogChangedEventArgs args)
    {
        OnChanged(0x1L);
    }
    #endregion
    #region void OnSelectedTrainRegionChanged(object sender, CogChangedEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData.TrainRegion changed events.
	/// </summary>
	private void OnSelectedTrainRegionChanged(object sender, Cognex.VisionPro.CogChangedEventArgs args)
    {
        // Region events that do not affect geometry are ignored.
        if (global::Module1.ShapeOrRegionGeometryChanged(sender, args))
        {
            OnChanged(0x1L);
        }
    }
    #endregion

    #region void OnSelectedClassChanged(object sender, CogChangedEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData.Class changed events.
	/// </summary>
    private void OnSelectedClassChanged(object sender, Cognex.VisionPro.CogChangedEventArgs args)
    {
        OnChanged(0x1L);
    }
    #endregion

    #region void OnReplacingSelectedTrainImage(object sender, CogELClassifyReplacingTrainImageEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData.ReplacingTrainImage changed events.
	/// Ensures that we are not hooked to the train image that is being replaced.
	/// </summary>
    private void OnReplacingSelectedTrainImage(object sender, CogELClassifyReplacingTrainImageEventArgs args)
    {
        if (sender is CogELClassifyTrainData)
        {
            ICogImage oldImage = args.OldImage;
            ICogImage newImage = args.NewImage;

            // Swaps the image hook before the train data replaces it, so the old image stops
            // raising events here and the new one starts.
            if (UnhookObj(oldImage))
            {
                oldImage.Changed -= new CogChangedEventHandler(OnSelectedTrainImageChanged);
            }
            if (HookObj(newImage))
            {
                newImage.Changed += new CogChangedEventHandler(OnSelectedTrainImageChanged);
            }

            System.GC.KeepAlive(this);
        }

    }
    #endregion
    #region void OnReplacingSelectedTrainRegion(object sender, CogELClassifyReplacingTrainRegionEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData.ReplacingTrainRegion changed events.
	/// Ensures that we are not hooked to the train region that is being replaced.
	/// </summary>
    private void OnReplacingSelectedTrainRegion(object sender, CogELClassifyReplacingTrainRegionEventArgs args)
    {
        if (sender is CogELClassifyTrainData)
        {
            ICogRegion oldRegion = args.OldRegion;
            ICogRegion newRegion = args.NewRegion;

            if (UnhookObj(oldRegion))
            {
                oldRegion.Changed -= new CogChangedEventHandler(OnSelectedTrainRegionChanged);
            }
            if (HookObj(newRegion))
            {
                newRegion.Changed += new CogChangedEventHandler(OnSelectedTrainRegionChanged);
            }

            System.GC.KeepAlive(this);
        }

    }
    #endregion

    #region void OnReplacingSelectedClass(object sender, CogELClassifyReplacingClassEventArgs args)
	/// <summary>
	/// Handles SelectedTrainData.ReplacingClass changed events.
	/// Ensures that we are not hooked to the class that is being replaced.
	/// </summary>
    private void OnReplacingSelectedClass(object sender, CogELClassifyReplacingClassEventArgs args)
    {
        if (sender is CogELClassifyTrainData)
        {
            Cognex.VisionPro.ELCore.CogELClass oldClass = args.OldClass;
            Cognex.VisionPro.ELCore.CogELClass newClass = args.NewClass;

            if (UnhookObj(oldClass))
            {
                oldClass.Changed -= new CogChangedEventHandler(OnSelectedClassChanged);
            }
            if (HookObj(newClass))
            {
                newClass.Changed += new CogChangedEventHandler(OnSelectedClassChanged);
            }

            System.GC.KeepAlive(this);
        }

    }
    #endregion

    #region void HookSelectedTrainData()
	/// <summary>
	/// Hooks the change events of the currently selected train data.
	/// </summary>
    private void HookSelectedTrainData()
    {
        CogELClassifyTrainData local_mSelectedTrainData = mSelectedTrainData;
        if (local_mSelectedTrainData != null)
        {
            if (HookObj(local_mSelectedTrainData))
            {
                local_mSelectedTrainData.Changed += new CogChangedEventHandler(OnSelectedTrainDataChanged);
                local_mSelectedTrainData.ReplacingTrainImage += new CogELClassifyReplacingTrainImageEventHandler(this.OnReplacingSelectedTrainImage);
                local_mSelectedTrainData.ReplacingTrainRegion += new CogELClassifyReplacingTrainRegionEventHandler(this.OnReplacingSelectedTrainRegion);
                local_mSelectedTrainData.ReplacingClass += new CogELClassifyReplacingClassEventHandler(this.OnReplacingSelectedClass);
            }

            // Null image, region or class is skipped by HookObj, so partly filled train data is
            // accepted.
            if (HookObj(local_mSelectedTrainData.TrainImage))
            {
                local_mSelectedTrainData.TrainImage.Changed += new CogChangedEventHandler(OnSelectedTrainImageChanged);
            }

            if (HookObj(local_mSelectedTrainData.TrainRegion))
            {
                local_mSelectedTrainData.TrainRegion.Changed += new CogChangedEventHandler(OnSelectedTrainRegionChanged);
            }
            
            if (HookObj(local_mSelectedTrainData.Class))
            {
                local_mSelectedTrainData.Class.Changed += new CogChangedEventHandler(OnSelectedClassChanged);
            }
            System.GC.KeepAlive(this);
        }
    }
    #endregion
    #region void UnhookSelectedTrainData()
	/// <summary>
	/// Unhooks the change events of the currently selected train data.
	/// </summary>
    private void UnhookSelectedTrainData()
    {
        CogELClassifyTrainData local_mSelectedTrainData = mSelectedTrainData;
        if (local_mSelectedTrainData != null)
        {
            if (UnhookObj(local_mSelectedTrainData))
            {
                local_mSelectedTrainData.Changed -= new CogChangedEventHandler(OnSelectedTrainDataChanged);
                local_mSelectedTrainData.ReplacingTrainImage -= new CogELClassifyReplacingTrainImageEventHandler(this.OnReplacingSelectedTrainImage);
                local_mSelectedTrainData.ReplacingTrainRegion -= new CogELClassifyReplacingTrainRegionEventHandler(this.OnReplacingSelectedTrainRegion);
                local_mSelectedTrainData.ReplacingClass -= new CogELClassifyReplacingClassEventHandler(this.OnReplacingSelectedClass);
            }

            if (UnhookObj(local_mSelectedTrainData.TrainImage))
            {
                local_mSelectedTrainData.TrainImage.Changed -= new CogChangedEventHandler(OnSelectedTrainImageChanged);
            }

            if (UnhookObj(local_mSelectedTrainData.TrainRegion))
            {
                local_mSelectedTrainData.TrainRegion.Changed -= new CogChangedEventHandler(OnSelectedTrainRegionChanged);
            }
            
            if (UnhookObj(local_mSelectedTrainData.Class))
            {
                local_mSelectedTrainData.Class.Changed -= new CogChangedEventHandler(OnSelectedClassChanged);
            }
            System.GC.KeepAlive(this);
        }
    }
    #endregion

    #region void ClearLastRunCache()
	/// <summary>
	/// Clear cached pointers of last run data so the objects can be released before the next run.
	/// Postcondition:
	/// mInputImage_LastRun == null;
	/// mRegion_LastRun == null;
	/// </summary>
    private void ClearLastRunCache()
    {
        mInputImage_LastRun = null;
        mRegion_LastRun = null;
    }
    #endregion
    #region void CacheLastRunData()
	/// <summary>
	/// Caches input data into fields for use in last run records.
	/// </summary>
    private void CacheLastRunData()
    {
        // The same bit layout as InternalCreateLastRunRecord. Bit 0 keeps a reference to the live
        // image, bit 1 keeps a deep copy, and bit 0 takes priority when both are set.
        int lastRunRecordDiagEnable = LastRunRecordDiagEnable_;
        bool iof = (byte)(lastRunRecordDiagEnable & 1) != 0;
        bool lastIof = (byte)(lastRunRecordDiagEnable >>> 1 & 1) != 0;
        bool resultOf = (byte)(lastRunRecordDiagEnable >>> 2 & 1) != 0;
        bool cached = false;

        if (iof)
        {
            // Shares the live input, so later edits to that image show in the last-run record.
            this.mInputImage_LastRun = mInputImage;
            cached = true;
        }
        else if (lastIof)
        {
            this.mInputImage_LastRun = CogELClassifyUtil.DeepCopyImage8Or24(mInputImage);
            cached = true;
        }

        // The region is cached only together with an image, since the record nests it under the
        // image.
        if (resultOf && cached)
        {
            this.mRegion_LastRun = CogELClassifyUtil.DeepCopyRegion(mRegion);
        }

        System.GC.KeepAlive(this);
    }
    #endregion
    
    #region CogGraphicLabel GenerateResultLabel(CogELClassifyClassResult pClassResult)
	/// <summary>
	/// Create a graphic label for the highest classification result.
	/// </summary>
    private Cognex.VisionPro.CogGraphicLabel GenerateResultLabel(Cognex.VisionPro.ELClassify.CogELClassifyClassResult pClassResult)
    {
        Cognex.VisionPro.CogGraphicLabel label = new Cognex.VisionPro.CogGraphicLabel();

        string labelStr;
        double score = pClassResult.Score;
        // Formats the score with two decimals; a ClassName of "Pass" with score 0.876 gives
        // "Pass(0.88)".
        labelStr = pClassResult.ClassName + "(" + score.ToString("F2") + ")";

        label.Text = labelStr;
        label.X = 0.0;
        label.Y = 0.0;
        label.SelectedSpaceName = "*";
        label.Alignment = Cognex.VisionPro.CogGraphicLabelAlignmentConstants.TopLeft;
        System.GC.KeepAlive(this);
        return label;
    }
    #endregion
    #endregion

    #region const fields
    /// <summary>
    /// Record keys; display and client code look up subrecords by these names, so changing them
    /// breaks those lookups.
    /// </summary>
    private static string sInputImageKey = "InputImage";
    private static string sRegionKey = "Region";
    private static string sSelectedSampledImageKey = "SelectedSampledImage";
    private static string sSelectedResultGraphicKey = "SelectedResultGraphic";
    private static string sSelectedResultLabelKey = "SelectedResultLabel";
    private static string sResultLabelKey = "ResultLabel";
    private static string sSampledInputImageKey = "SampledInputImage";
    #endregion

}
#endregion
}
