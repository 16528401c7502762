/*
 * Wraps a CogBlob operator as a VisionPro tool. The tool holds an input image, a region and run
 * parameters, executes the operator into CogBlobResults, and builds current and last-run records
 * for display. The property setters and the Changed handlers on RunParams, its SegmentationParams
 * and Region invalidate the histogram cache and raise OnChanged with Sf* flags. InternalRun first
 * clears and refills a last-run snapshot from the live inputs, as selected by
 * LastRunRecordDiagEnable_ and LastRunRecordEnable_. It then checks that any requested
 * segmented-image diagnostics are being saved by the operator, and only then executes.
 * InternalCreateLastRunRecord reads only that snapshot and mResults, while histogram content for
 * current records is built lazily through ConstructContent.
 */
using System;
using System.Runtime.Serialization;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;
namespace Cognex.VisionPro.Blob
{
    /// <summary>
    /// CogBlobTool <tt>Tool</tt> implements the <tt>ICogTool</tt>
    /// interface by using a  <tt>CogBlob</tt> tool.
    /// </summary>
    [Serializable]
    [CogDefaultToolInputTerminalAttribute(0, "InputImage", "InputImage")]
    [CogDefaultToolOutputTerminalAttribute(0, "Results.GetBlobs().Count", "Results.GetBlobs().Count")]
    [CogDefaultToolOutputTerminalAttribute(1, "Results.GetBlobs().Item[0].CenterOfMassX", "Results.GetBlobs().Item[0].CenterOfMassX")]
    [CogDefaultToolOutputTerminalAttribute(2, "Results.GetBlobs().Item[0].CenterOfMassY", "Results.GetBlobs().Item[0].CenterOfMassY")]
    [CogDefaultToolOutputTerminalAttribute(3, "Results.GetBlobs().Item[0].Area", "Results.GetBlobs().Item[0].Area")]
    [System.ComponentModel.Editor(
        "Cognex.VisionPro.Blob.CogBlobEditV2, Cognex.VisionPro.Blob.Controls , " +
        "Version=91.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
        "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, " +
        "Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public partial class CogBlobTool : CogToolBase, ICogRecordConstructor
    {
        #region Protected

        /// <summary>
        /// Deserializing constructor. A stream with no RunParams entry is accepted and leaves every
        /// field at its null or default value. Otherwise ToolName, the three record-enable values,
        /// RunParams, Region and the two last-run modes are required and throw if missing. The
        /// other entries are each read in their own try block and stay null when absent or
        /// unreadable. No event handlers are attached here; OnDeserialization attaches them.
        /// </summary>
        protected unsafe CogBlobTool(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // Every field is reset before anything is read, so a stream that is skipped or only
            // partly readable still leaves each field with a defined value.
            this.mIsDisposed = false;
            this.mRunParams = null;
            this.mInputImage = null;
            this.mRegion = null;
            this.mResults = null;
            this.mSegmentationParams = null;
            this.mLastRunInputImage = null;
            this.mLastRunRegion = null;
            this.mLastRunInputImageMask = null;
            this.mLastRunSubtractionImage = null;
            this.mLastRunHistogramGraphicsRecordContent = null;
            this.mLastRunSegmentationMode = CogBlobSegmentationModeConstants.None;
            this.mLastRunConnectivityMode = CogBlobConnectivityModeConstants.GreyScale;
            this.mLastRunAddSpaceArguments = null;
            this.mLastRunChangeSpaceNameArguments = null;
            this.mCurrentHistogramGraphics = null;
            this.mCurrentSegmentationGraphics = null;
            this.mCurrentHistogramGraphicsRecordContent = null;
            this.mCurrentAddSpaceArguments = null;
            this.mCurrentChangeSpaceNameArguments = null;
            this.mCurrentHistogramStatsPtr = null;
            // flag becomes true only when the body completes or is skipped on purpose. If a
            // required read throws, flag stays false and the finally block disposes the base
            // before the exception propagates.
            bool flag = false;
            try
            {
                // A missing RunParams entry counts as success with nothing read, not as an error.
                if (!BlobModuleGlobals.HasSerializedEntry(info, "RunParams"))
                {
                    flag = true;
                }
                else
                {
                    this.Name = info.GetString("ToolName");
                    // The enable values are stored as plain integers and cast back to their enum
                    // types through the public setters, which raise OnChanged only when the value
                    // differs from the backing field.
                    this.CurrentRecordEnable = (CogBlobCurrentRecordConstants)info.GetInt32("CurrentRecordEnable");
                    this.LastRunRecordEnable = (CogBlobLastRunRecordConstants)info.GetInt32("LastRunRecordEnable");
                    this.LastRunRecordDiagEnable = (CogBlobLastRunRecordDiagConstants)info.GetInt32("LastRunRecordDiagEnable");
                    try
                    {
                        // Optional entry: when it is absent, LastRunLastRunRecordDiagEnable_ keeps
                        // the value it already holds.
                        this.LastRunLastRunRecordDiagEnable_ = (int)info.GetInt32("LastRun_LastRunRecordDiagEnable");
                    }
                    catch (Exception ex)
                    {
                    }
                    try
                    {
                        // The status is stored as a CogRunStatusInternal and rebuilt field by
                        // field into a CogRunStatus before SetRunStatus. If reading it fails, the
                        // base keeps its own status.
                        CogRunStatusInternal runStatusInternal = (CogRunStatusInternal)info.GetValue("RunStatus", typeof(CogRunStatusInternal));
                        CogRunStatus pStatus = new CogRunStatus(runStatusInternal.Result, runStatusInternal.Message, runStatusInternal.ProcessingTime, runStatusInternal.TotalTime, runStatusInternal.Exception);
                        base.SetRunStatus(pStatus);
                    }
                    catch (Exception ex2)
                    {
                    }
                    // The entry is known to exist from the check above. mSegmentationParams is not
                    // read from the stream; OnDeserialization takes it from this restored
                    // operator.
                    this.mRunParams = (CogBlob)info.GetValue("RunParams", typeof(CogBlob));
                    try
                    {
                        // Read as CogImage8Grey inside its own try block, so a missing or
                        // unconvertible image leaves mInputImage null instead of failing the whole
                        // tool.
                        this.mInputImage = (ICogImage)info.GetValue("InputImage", typeof(CogImage8Grey));
                    }
                    catch (Exception ex3)
                    {
                    }
                    // Unlike the input image, Region is not wrapped in a try block, so a stream
                    // without a Region entry aborts deserialization.
                    this.mRegion = (ICogRegion)info.GetValue("Region", typeof(ICogRegion));
                    try
                    {
                        // Results are optional, so a tool saved without them comes back with
                        // Results null until its next run.
                        this.mResults = (CogBlobResults)info.GetValue("Results", typeof(CogBlobResults));
                    }
                    catch (Exception ex4)
                    {
                    }
                    try
                    {
                        // Each last-run snapshot entry is optional on its own, so a partly saved
                        // snapshot restores whichever parts are present.
                        // InternalCreateLastRunRecord tests each of them for null or checks the
                        // matching flags.
                        this.mLastRunInputImage = (ICogImage)info.GetValue("LastRun_InputImage", typeof(CogImage8Grey));
                    }
                    catch (Exception ex5)
                    {
                    }
                    try
                    {
                        this.mLastRunRegion = (ICogRegion)info.GetValue("LastRun_Region", typeof(ICogRegion));
                    }
                    catch (Exception ex6)
                    {
                    }
                    try
                    {
                        this.mLastRunInputImageMask = (CogMaskGraphic)info.GetValue("LastRun_InputImageMask", typeof(CogMaskGraphic));
                    }
                    catch (Exception ex7)
                    {
                    }
                    try
                    {
                        this.mLastRunSubtractionImage = (ICogImage)info.GetValue("LastRun_SubtractionImage", typeof(ICogImage));
                    }
                    catch (Exception ex8)
                    {
                    }
                    try
                    {
                        this.mLastRunHistogramGraphicsRecordContent = (CogGraphicCollection)info.GetValue("LastRun_HistogramGraphicsRecordContent", typeof(CogGraphicCollection));
                    }
                    catch (Exception ex9)
                    {
                    }
                    // Both modes are required. InternalCreateLastRunRecord compares them with
                    // SubtractionImage and Labeled to decide which records to add.
                    this.mLastRunSegmentationMode = (CogBlobSegmentationModeConstants)info.GetInt32("LastRun_SegmentationMode");
                    this.mLastRunConnectivityMode = (CogBlobConnectivityModeConstants)info.GetInt32("LastRun_ConnectivityMode");
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                {
                    // Runs only when an exception escaped the try block, releasing base resources
                    // before the exception leaves the constructor.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// With disposing true, DisposeManagedResources removes the handlers this tool attached and
        /// releases native state, then the base disposes. With disposing false, only
        /// DisposeUnmanagedResources runs before the base. Each base call sits in a finally block,
        /// so it runs even when the cleanup step throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.DisposeUnmanagedResources();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        #region Managed

        /// <summary>
        /// Unsubscribes from the segmentation params, RunParams and Region so those objects stop
        /// calling back into this tool, then releases unmanaged state. The null checks let this run
        /// on a tool whose fields were never filled, for example one built from a stream without
        /// RunParams.
        /// </summary>
        private void DisposeManagedResources()
        {
            // The cached mSegmentationParams is the object that was subscribed, so that object is
            // the one detached here.
            if (this.mSegmentationParams != null)
            {
                this.mSegmentationParams.Changed -= new CogChangedEventHandler(this.OnSegmentationParamsChanged);
            }
            if (this.mRunParams != null)
            {
                this.mRunParams.Changed -= new CogChangedEventHandler(this.OnRunParamsChanged);
            }
            if (this.mRegion != null)
            {
                this.mRegion.Changed -= new CogChangedEventHandler(this.OnRegionChanged);
            }
            this.DisposeUnmanagedResources();
        }

        #endregion

        #endregion

        /// <summary>
        /// Finishes deserialization. It recomputes mSegmentationParams from RunParams and attaches
        /// the three Changed handlers that the deserializing constructor leaves off. mDeserialized
        /// turns any later call into a no-op, so handlers are never added twice to the same
        /// objects.
        /// </summary>
        public override void OnDeserialization(object sender)
        {
            if (!this.mDeserialized)
            {
                this.mDeserialized = true;
                if (this.mRunParams != null)
                {
                    // mSegmentationParams is not serialized, so it must be taken from the restored
                    // operator before its handler can be attached.
                    this.mSegmentationParams = this.mRunParams.SegmentationParams;
                    this.mRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);
                    if (this.mSegmentationParams != null)
                    {
                        this.mSegmentationParams.Changed += new CogChangedEventHandler(this.OnSegmentationParamsChanged);
                    }
                }
                // Region handlers are attached only when a region was restored, matching the
                // null-tolerant Region setter.
                if (this.mRegion != null)
                {
                    this.mRegion.Changed += new CogChangedEventHandler(this.OnRegionChanged);
                }
            }
        }

        /// <summary>
        /// Runs the tool.
        /// </summary>
        public override void Run()
        {
            base.Run();
        }

        #region Public 

        #region CogBlobTool class methods

        /// <summary>
        /// Constructor for a CogBlobTool.
        /// </summary>
        public unsafe CogBlobTool()
        {
            this.mIsDisposed = false;
            this.mDeserialized = false;
            this.mRunParams = null;
            this.mInputImage = null;
            this.mRegion = null;
            this.mResults = null;
            this.mSegmentationParams = null;
            this.mLastRunInputImage = null;
            this.mLastRunRegion = null;
            this.mLastRunInputImageMask = null;
            this.mLastRunSubtractionImage = null;
            this.mLastRunHistogramGraphicsRecordContent = null;
            this.mLastRunSegmentationMode = CogBlobSegmentationModeConstants.None;
            this.mLastRunConnectivityMode = CogBlobConnectivityModeConstants.GreyScale;
            this.mLastRunAddSpaceArguments = null;
            this.mLastRunChangeSpaceNameArguments = null;
            this.mCurrentHistogramGraphics = null;
            this.mCurrentSegmentationGraphics = null;
            this.mCurrentHistogramGraphicsRecordContent = null;
            this.mCurrentAddSpaceArguments = null;
            this.mCurrentChangeSpaceNameArguments = null;
            this.mCurrentHistogramStatsPtr = null;
            // Same guard as in the deserializing constructor: the base is disposed only if
            // something below throws.
            bool flag = false;
            try
            {
                // A fresh CogBlob is created, and its Changed event and the Changed event of its
                // SegmentationParams are both hooked. Edits to either object therefore invalidate
                // the histogram cache and raise OnChanged.
                this.mRunParams = new CogBlob();
                this.mSegmentationParams = this.mRunParams.SegmentationParams;
                this.mRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);
                this.mSegmentationParams.Changed += new CogChangedEventHandler(this.OnSegmentationParamsChanged);
                // Default record masks, traced through this file. 15 sets bits 0 to 3, so the
                // current record gets InputImage, with mask and Region subrecords when those
                // exist, and the Histogram record. 4102 is 2 + 4 + 4096, which adds BlobImage and
                // BlobImageUnfiltered to the last-run record; bit 12 is not tested directly here.
                // 1 keeps a reference to the input image for the last-run record without copying
                // pixels.
                this.CurrentRecordEnable_ = 15;
                this.LastRunRecordEnable_ = 4102;
                this.LastRunRecordDiagEnable_ = 1;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        #endregion

        /// <summary>
        /// The object containing the algorithmic parameters used at runtime.
        /// </summary>
        public CogBlob RunParams
        {
            get
            {
                // Each accessor of this tool throws ObjectDisposedException, named after the
                // member, once mIsDisposed is set.
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("RunParams");
                }
                return this.mRunParams;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("RunParams");
                }
                // The comparison is by reference, so assigning the same instance raises no event
                // and keeps the existing subscriptions.
                if (!object.ReferenceEquals(value, this.mRunParams))
                {
                    // Handlers come off the old operator and its segmentation params before the
                    // fields change, so the old objects no longer notify this tool.
                    if (this.mSegmentationParams != null)
                    {
                        this.mSegmentationParams.Changed -= new CogChangedEventHandler(this.OnSegmentationParamsChanged);
                    }
                    if (this.mRunParams != null)
                    {
                        this.mRunParams.Changed -= new CogChangedEventHandler(this.OnRunParamsChanged);
                    }
                    this.mRunParams = value;
                    // Null is accepted; the tool then has no operator, and InternalRun throws
                    // CogToolNoOperatorException.
                    this.mSegmentationParams = ((value == null) ? null : value.SegmentationParams);
                    if (this.mRunParams != null)
                    {
                        this.mRunParams.Changed += new CogChangedEventHandler(this.OnRunParamsChanged);
                    }
                    if (this.mSegmentationParams != null)
                    {
                        this.mSegmentationParams.Changed += new CogChangedEventHandler(this.OnSegmentationParamsChanged);
                    }
                    // The histogram graphics depend on the operator's settings, so they are
                    // discarded. 1025 is SfRunParams (1024) plus bit 1.
                    this.InvalidateHistogramCache();
                    base.OnChanged(1025U);
                }
            }
        }

        /// <summary>
        /// The input image.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.BasicOperators)]
        public ICogImage InputImage
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("InputImage");
                }
                return this.mInputImage;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("InputImage");
                }
                // A new image invalidates the histogram because the histogram is computed from the
                // image. 513 is SfInputImage (512) plus bit 1.
                if (!object.ReferenceEquals(value, this.mInputImage))
                {
                    this.mInputImage = value;
                    this.InvalidateHistogramCache();
                    base.OnChanged(513U);
                }
            }
        }

        /// <summary>
        /// The region of interest.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.BasicOperators)]
        public ICogRegion Region
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("Region");
                }
                return this.mRegion;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("Region");
                }
                // The comparison is by reference: the same region object raises nothing, and null
                // clears the region and detaches its handler.
                if (!object.ReferenceEquals(value, this.mRegion))
                {
                    if (this.mRegion != null)
                    {
                        this.mRegion.Changed -= new CogChangedEventHandler(this.OnRegionChanged);
                    }
                    this.mRegion = value;
                    // The handler follows the region object, so edits made inside the region later
                    // reach OnRegionChanged. 257 below is SfRegion (256) plus bit 1.
                    if (value != null)
                    {
                        this.mRegion.Changed += new CogChangedEventHandler(this.OnRegionChanged);
                    }
                    this.InvalidateHistogramCache();
                    base.OnChanged(257U);
                }
            }
        }

        /// <summary>
        /// The tool's results componenet.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.BasicOperators)]
        public CogBlobResults Results
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("Results");
                }
                // Null before the first run, after deserialization without saved results, and from
                // the start of InternalRun until Execute returns.
                return this.mResults;
            }
        }

        /// <summary>
        /// Enables the setting of current record generation.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.IntermediateOperators)]
        public CogBlobCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("CurrentRecordEnable");
                }
                return (CogBlobCurrentRecordConstants)this.CurrentRecordEnable_;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("CurrentRecordEnable");
                }
                // The comparison is done on the integer backing field. 0x81 is
                // SfCurrentRecordEnable (128) plus bit 1.
                if ((int)value != this.CurrentRecordEnable_)
                {
                    this.CurrentRecordEnable_ = (int)value;
                    base.OnChanged(0x81U);
                }
            }
        }

        /// <summary>
        /// Enables the setting of last run record generation. This 
        /// allows control of the amount of data available on the
        /// tool's LastRun record.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.IntermediateOperators)]
        public CogBlobLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordEnable");
                }
                return (CogBlobLastRunRecordConstants)this.LastRunRecordEnable_;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordEnable");
                }
                // 0x22 is SfLastRunRecordEnable (32) plus bit 2.
                if ((int)value != this.LastRunRecordEnable_)
                {
                    this.LastRunRecordEnable_ = (int)value;
                    base.OnChanged(0x22U);
                }
            }
        }

        /// <summary>
        /// Enables the setting of diagnostic last run record generation.
        /// </summary>
        [CogFilterThresholdAttribute(CogFilterThresholdConstants.IntermediateOperators)]
        public CogBlobLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordDiagEnable");
                }
                return (CogBlobLastRunRecordDiagConstants)this.LastRunRecordDiagEnable_;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException("LastRunRecordDiagEnable");
                }
                // 0x40 is SfLastRunRecordDiagEnable alone, with no extra low bit, unlike the other
                // setters.
                if ((int)value != this.LastRunRecordDiagEnable_)
                {
                    this.LastRunRecordDiagEnable_ = (int)value;
                    base.OnChanged(0x40U);
                }
            }
        }

        #region Protected

        #region ICogRecordConstructor Members

        /// <summary>
        /// Supplies content for the deferred histogram subrecords that InternalCreateCurrentRecord
        /// creates with this tool as their constructor. Each of the three keys builds the histogram
        /// content on first use, then returns the add-space command, the rename command or the
        /// graphic collection. Any other key leaves record.Content unchanged. string.Equals on two
        /// strings is ordinal and case-sensitive.
        /// </summary>
        public virtual void ConstructContent(ICogRecord record, int flags)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("ConstructContent");
            }
            if (record == null)
            {
                // A null record is rejected with ArgumentException, not ArgumentNullException, and
                // the message comes from the localized core resources.
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1), "\"record\""));
            }
            string recordKey = record.RecordKey;
            if (string.Equals(recordKey, CogBlobTool.sAddHistogramSpaceCmd))
            {
                if (this.mCurrentHistogramGraphicsRecordContent == null)
                {
                    this.CreateHistogramRecordContent();
                }
                // CreateHistogramRecordContent does not assign mCurrentAddSpaceArguments itself,
                // so the content is whatever the histogram build left in that field, which may be
                // null.
                record.Content = this.mCurrentAddSpaceArguments;
                return;
            }
            if (string.Equals(recordKey, CogBlobTool.sChangeHistogramSpaceNameCmd))
            {
                if (this.mCurrentHistogramGraphicsRecordContent == null)
                {
                    this.CreateHistogramRecordContent();
                }
                record.Content = this.mCurrentChangeSpaceNameArguments;
                return;
            }
            if (string.Equals(recordKey, CogBlobTool.sHistogramGraphics))
            {
                if (this.mCurrentHistogramGraphicsRecordContent == null)
                {
                    this.CreateHistogramRecordContent();
                }
                record.Content = this.mCurrentHistogramGraphicsRecordContent;
            }
        }

        /// <summary>
        /// Adds no annotation of its own; only the disposed check runs.
        /// </summary>
        public virtual void ConstructAnnotation(ICogRecord record, int flags)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("ConstructAnnotation");
            }
        }

        /// <summary>
        /// Adds no subrecords; the histogram children are already created in
        /// InternalCreateCurrentRecord.
        /// </summary>
        public virtual void ConstructSubRecords(ICogRecord record, int flags)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("ConstructSubRecords");
            }
        }

        /// <summary>
        /// Both Copy and Clone go through the copy constructor, so a copied record constructor is a
        /// whole new CogBlobTool.
        /// </summary>
        public virtual ICogRecordConstructor Copy()
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("ICogRecordConstructor::Copy");
            }
            return new CogBlobTool(this);
        }

        #endregion

        protected override object Clone()
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("Clone");
            }
            return new CogBlobTool(this);
        }

        /// <summary>
        /// Builds the current record from the live inputs, using bits of currentRecordEnable. Bit 0
        /// adds InputImage; bit 3 adds the operator's input mask and bit 1 the region beneath it.
        /// Bit 4 adds SubtractionImage when the segmentation mode is SubtractionImage. Bit 2 adds a
        /// Histogram record whose three children get their content later through ConstructContent.
        /// The mask and region are reachable only when bit 0 is set. Example: 15 gives InputImage
        /// (with mask and region when present) and Histogram, but no SubtractionImage.
        /// </summary>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("InternalCreateCurrentRecord");
            }
            bool flag = this.mRunParams != null;
            bool flag2 = (currentRecordEnable & 1) != 0;
            bool flag3 = (currentRecordEnable >> 3 & 1) != 0;
            bool flag4 = (currentRecordEnable >> 1 & 1) != 0;
            bool flag5 = this.mRegion != null;
            bool flag6 = (currentRecordEnable >> 2 & 1) != 0;
            bool flag7 = (currentRecordEnable >> 4 & 1) != 0;
            if (flag2)
            {
                CogRecord cogRecord = new CogRecord(string.Copy(CogBlobTool.sInputImage), typeof(ICogImage), CogRecordUsageConstants.Input, false, this.mInputImage, string.Copy(CogBlobTool.sInputImage));
                newRecord.SubRecords.Add(cogRecord);
                if (flag3 && flag)
                {
                    CogImage8Grey inputImageMask = this.mRunParams.InputImageMask;
                    if (inputImageMask != null)
                    {
                        // The mask is shown through a graphic with no colour and with offsets
                        // taken from RunParams. UpdateMaskMap then makes values 1 to 254 fully
                        // transparent.
                        CogMaskGraphic cogMaskGraphic = new CogMaskGraphic();
                        cogMaskGraphic.Image = inputImageMask;
                        cogMaskGraphic.OffsetX = this.mRunParams.InputImageMaskOffsetX;
                        cogMaskGraphic.OffsetY = this.mRunParams.InputImageMaskOffsetY;
                        cogMaskGraphic.Color = CogColorConstants.None;
                        this.UpdateMaskMap(cogMaskGraphic);
                        CogRecord subRecord = new CogRecord(string.Copy(CogBlobTool.sInputImageMask), typeof(CogMaskGraphic), CogRecordUsageConstants.Input, false, cogMaskGraphic, string.Copy(CogBlobTool.sInputImageMask));
                        cogRecord.SubRecords.Add(subRecord);
                    }
                }
                if (flag4 && flag5)
                {
                    ICogRegion region = this.mRegion;
                    // The record carries the concrete region type, Configuration usage and the
                    // live mRegion object itself rather than a snapshot.
                    CogRecord subRecord2 = new CogRecord(string.Copy(CogBlobTool.sRegion), region.GetType(), CogRecordUsageConstants.Configuration, true, region, string.Copy(CogBlobTool.sRegion));
                    cogRecord.SubRecords.Add(subRecord2);
                }
            }
            if (flag)
            {
                // Reached only when RunParams is set, and it reads the segmentation mode from the
                // cached mSegmentationParams.
                if (flag7 && (this.mSegmentationParams.Mode == CogBlobSegmentationModeConstants.SubtractionImage))
                {
                    newRecord.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sSubtractionImage), typeof(ICogImage), CogRecordUsageConstants.Input, false, this.mSegmentationParams.SubtractionImage, string.Copy(CogBlobTool.sSubtractionImage)));
                }
                if (flag6)
                {
                    // The Histogram record carries null content. Its three children pass this tool
                    // and flags 0, so ConstructContent fills them on demand rather than when the
                    // record is created.
                    CogRecord cogRecord2 = new CogRecord(string.Copy(CogBlobTool.sHistogram), typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sHistogram));
                    newRecord.SubRecords.Add(cogRecord2);
                    cogRecord2.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sAddHistogramSpaceCmd), typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sAddSpace), this, 0));
                    cogRecord2.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sChangeHistogramSpaceNameCmd), typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sChangeSpaceName), this, 0));
                    cogRecord2.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sHistogramGraphics), typeof(CogGraphicCollection), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sHistogramGraphics), this, 0));
                }
            }
        }

        /// <summary>
        /// Builds the last-run record only from the snapshot left by CacheLastRunData and from
        /// mResults, so it shows the inputs as they were when the run started. The InputImage block
        /// is gated by diagnostic bits 0 or 2 (mask 5), the same bits that make CacheLastRunData
        /// store mLastRunInputImage. The diagnostic image records pass mResults and a flag value in
        /// the constructor slot, where the histogram records pass this tool.
        /// </summary>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("InternalCreateLastRunRecord");
            }
            // Holds one composite-graphics record that is then added under each later diagnostic
            // image. The same record object can therefore sit under BlobImage, BlobImageUnfiltered
            // and the segmented images.
            CogRecord cogRecord = null;
            if ((lastRunRecordDiagEnable & 5) != 0)
            {
                // Added even when mLastRunInputImage is null, as happens when the run had no input
                // image.
                CogRecord cogRecord2 = new CogRecord(string.Copy(CogBlobTool.sInputImage), typeof(ICogImage), CogRecordUsageConstants.Result, false, this.mLastRunInputImage, string.Copy(CogBlobTool.sInputImage));
                newRecord.SubRecords.Add(cogRecord2);
                if (this.mLastRunInputImageMask != null)
                {
                    CogRecord subRecord = new CogRecord(string.Copy(CogBlobTool.sInputImageMask), typeof(CogMaskGraphic), CogRecordUsageConstants.Result, false, this.mLastRunInputImageMask, string.Copy(CogBlobTool.sInputImageMask));
                    cogRecord2.SubRecords.Add(subRecord);
                }
                // The blob mask graphic needs LastRunRecordEnable bit 3, the same bit that makes
                // CacheLastRunData record the connectivity mode read below.
                if (this.mLastRunInputImage != null && (lastRunRecordEnable & 8) != 0)
                {
                    // The graphic type is 2 when bit 24 of lastRunRecordEnable is set, plus 1 for
                    // Labeled connectivity: both together give 3, and neither gives 0.
                    int iGraphicTypeMask = 0;
                    if ((lastRunRecordEnable & 16777216) != 0)
                    {
                        iGraphicTypeMask = 2;
                    }
                    if (this.mLastRunConnectivityMode == CogBlobConnectivityModeConstants.Labeled)
                    {
                        iGraphicTypeMask = iGraphicTypeMask + 1;
                    }
                    CogRecord cogRecord3 = new CogRecord(string.Copy(CogBlobTool.sBlobImageAsGraphic), typeof(CogMaskGraphic), CogRecordUsageConstants.Diagnostic, false, null, string.Copy(CogBlobTool.sBlobImageAsGraphic), this.mResults, iGraphicTypeMask);
                    cogRecord2.SubRecords.Add(cogRecord3);
                }
                if (this.mLastRunRegion != null)
                {
                    ICogRegion cogRegion = this.mLastRunRegion;
                    CogRecord subRecord2 = new CogRecord(string.Copy(CogBlobTool.sRegion), cogRegion.GetType(), CogRecordUsageConstants.Result, false, cogRegion, string.Copy(CogBlobTool.sRegion));
                    cogRecord2.SubRecords.Add(subRecord2);
                }
                // Added only when lastRunRecordEnable shares a bit with
                // CompositeResultGraphicsEnableMask; the same test gates every later composite
                // subrecord.
                if (this.mLastRunInputImage != null && (BlobModuleGlobals.CompositeResultGraphicsEnableMask & lastRunRecordEnable) != 0)
                {
                    CogRecord cogRecord4 = new CogRecord(string.Copy(CogBlobTool.sCompositeResultGraphics), typeof(CogGraphicCollection), CogRecordUsageConstants.Diagnostic, false, null, string.Copy(CogBlobTool.sCompositeResultGraphics), this.mResults, lastRunRecordEnable);
                    cogRecord2.SubRecords.Add(cogRecord4);
                    // When the input image's selected space is not "#", this record is reused
                    // under the later diagnostic images. When the space is "#", those images share
                    // a CompositeResultGraphics2 record instead.
                    if (!string.Equals(this.mLastRunInputImage.SelectedSpaceName, "#"))
                    {
                        cogRecord = cogRecord4;
                    }
                }
            }
            // Bit 1 adds BlobImage. If no composite record exists yet, one
            // CompositeResultGraphics2 record is made here and shared by the later images.
            if ((lastRunRecordEnable & 2) != 0)
            {
                CogRecord cogRecord5 = new CogRecord(string.Copy(CogBlobTool.sBlobImage), typeof(CogImage8Grey), CogRecordUsageConstants.Diagnostic, false, null, string.Copy(CogBlobTool.sBlobImage), this.mResults, 0);
                newRecord.SubRecords.Add(cogRecord5);
                if ((BlobModuleGlobals.CompositeResultGraphicsEnableMask & lastRunRecordEnable) != 0)
                {
                    if (cogRecord == null)
                    {
                        cogRecord = this.CreateCompositeResultGraphicsRecord2(lastRunRecordEnable);
                    }
                    cogRecord5.SubRecords.Add(cogRecord);
                }
            }
            // Bit 2 adds BlobImageUnfiltered, with the same shared composite child.
            if ((lastRunRecordEnable & 4) != 0)
            {
                CogRecord cogRecord6 = new CogRecord(string.Copy(CogBlobTool.sBlobImageUnfiltered), typeof(CogImage8Grey), CogRecordUsageConstants.Diagnostic, false, null, string.Copy(CogBlobTool.sBlobImageUnfiltered), this.mResults, 0);
                newRecord.SubRecords.Add(cogRecord6);
                if ((BlobModuleGlobals.CompositeResultGraphicsEnableMask & lastRunRecordEnable) != 0)
                {
                    if (cogRecord == null)
                    {
                        cogRecord = this.CreateCompositeResultGraphicsRecord2(lastRunRecordEnable);
                    }
                    cogRecord6.SubRecords.Add(cogRecord);
                }
            }
            // Diagnostic bit 0x10 adds SegmentedImage. InternalRun refuses to run with this bit
            // set unless SaveSegmentedImage is true.
            if ((lastRunRecordDiagEnable & 0x10) != 0)
            {
                CogRecord cogRecord7 = new CogRecord(string.Copy(CogBlobTool.sSegmentedImage), typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sSegmentedImage), this.mResults, 0);
                newRecord.SubRecords.Add(cogRecord7);
                if ((BlobModuleGlobals.CompositeResultGraphicsEnableMask & lastRunRecordEnable) != 0)
                {
                    if (cogRecord == null)
                    {
                        cogRecord = this.CreateCompositeResultGraphicsRecord2(lastRunRecordEnable);
                    }
                    cogRecord7.SubRecords.Add(cogRecord);
                }
            }
            // Diagnostic bit 0x40 adds SegmentedImageBeforeMasking. InternalRun requires
            // SaveSegmentedImageBeforeMasking for it.
            if ((lastRunRecordDiagEnable & 0x40) != 0)
            {
                CogRecord cogRecord8 = new CogRecord(string.Copy(CogBlobTool.sSegmentedImageBeforeMasking), typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sSegmentedImageBeforeMasking), this.mResults, 0);
                newRecord.SubRecords.Add(cogRecord8);
                if ((BlobModuleGlobals.CompositeResultGraphicsEnableMask & lastRunRecordEnable) != 0)
                {
                    if (cogRecord == null)
                    {
                        cogRecord = this.CreateCompositeResultGraphicsRecord2(lastRunRecordEnable);
                    }
                    cogRecord8.SubRecords.Add(cogRecord);
                }
            }
            // Diagnostic bit 0x20 adds SegmentedImageBeforeMorphology. InternalRun requires
            // SaveSegmentedImageBeforeMorphology for it.
            if ((lastRunRecordDiagEnable & 0x20) != 0)
            {
                CogRecord cogRecord9 = new CogRecord(string.Copy(CogBlobTool.sSegmentedImageBeforeMorphology), typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sSegmentedImageBeforeMorphology), this.mResults, 0);
                newRecord.SubRecords.Add(cogRecord9);
                if ((BlobModuleGlobals.CompositeResultGraphicsEnableMask & lastRunRecordEnable) != 0)
                {
                    if (cogRecord == null)
                    {
                        cogRecord = this.CreateCompositeResultGraphicsRecord2(lastRunRecordEnable);
                    }
                    cogRecord9.SubRecords.Add(cogRecord);
                }
            }
            // Both conditions come from diagnostic bit 8 in CacheLastRunData. Without that bit the
            // cached mode stays None, so no SubtractionImage record is added.
            if ((lastRunRecordDiagEnable & 0x100) != 0 && this.mLastRunSegmentationMode == CogBlobSegmentationModeConstants.SubtractionImage)
            {
                newRecord.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sSubtractionImage), typeof(ICogImage), CogRecordUsageConstants.Result, false, this.mLastRunSubtractionImage, string.Copy(CogBlobTool.sSubtractionImage)));
            }
            // Present only when diagnostic bit 9 was set during caching. Unlike the current
            // record, these children hold their content directly and name no constructor. After
            // deserialization the two commands are null, because they are not serialized.
            if (this.mLastRunHistogramGraphicsRecordContent != null)
            {
                CogRecord cogRecord10 = new CogRecord(string.Copy(CogBlobTool.sHistogram), typeof(CogImage8Grey), CogRecordUsageConstants.Result, false, null, string.Copy(CogBlobTool.sHistogram));
                newRecord.SubRecords.Add(cogRecord10);
                cogRecord10.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sAddHistogramSpaceCmd), typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, this.mLastRunAddSpaceArguments, string.Copy(CogBlobTool.sAddSpace)));
                cogRecord10.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sChangeHistogramSpaceNameCmd), typeof(CogRecord.DisplayMethod), CogRecordUsageConstants.Result, false, this.mLastRunChangeSpaceNameArguments, string.Copy(CogBlobTool.sChangeSpaceName)));
                cogRecord10.SubRecords.Add(new CogRecord(string.Copy(CogBlobTool.sHistogramGraphics), typeof(CogGraphicCollection), CogRecordUsageConstants.Result, false, this.mLastRunHistogramGraphicsRecordContent, string.Copy(CogBlobTool.sHistogramGraphics)));
            }
        }

        #region Run

        /// <summary>
        /// Runs the tool using the pixel data contained in an <tt>ICogImage</tt> and optionally
        /// reports a failure condition using a string value.
        /// </summary>
        /// <param name="msg">Status condition returned when a non-exception failure condition occurs.</param>
        /// <returns>Indicates success, warning or failure.</returns>
        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            // Steps run in a fixed order: drop old results and notify, rebuild the last-run
            // snapshot from the current inputs, notify, require an operator, validate the
            // diagnostic requests, then execute. The snapshot is taken before the operator check,
            // so a run without RunParams still leaves a snapshot of its inputs. It returns Accept
            // whenever Execute returns; failures leave as exceptions.
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException("InternalRun");
            }
            // Results are cleared before the snapshot is rebuilt. SfResults is raised here only
            // when there were results to drop.
            if (this.mResults != null)
            {
                this.mResults = null;
                base.OnChanged(2048U);
            }
            this.ClearLastRunCache();
            this.CacheLastRunData();
            base.OnChanged(2U);
            CogBlob cogBlob = this.mRunParams;
            if (cogBlob == null)
            {
                throw new CogToolNoOperatorException();
            }
            // Each diagnostic bit that asks for a segmented image (bits 4, 6 and 5, that is 0x10,
            // 0x40 and 0x20) needs the matching Save flag on the operator. Otherwise the run fails
            // before Execute with its own exception. Example: diagnostic 0x10 with
            // SaveSegmentedImage false throws CogBlobSaveSegmentedImageErrorException.
            bool saveSegmentedImage = cogBlob.SaveSegmentedImage;
            bool flag = (this.LastRunRecordDiagEnable_ >> 4 & 1) != 0;
            if (flag && !saveSegmentedImage)
            {
                throw new CogBlobSaveSegmentedImageErrorException();
            }
            saveSegmentedImage = this.mRunParams.SaveSegmentedImageBeforeMasking;
            flag = ((this.LastRunRecordDiagEnable_ >> 6 & 1) != 0);
            if (flag && !saveSegmentedImage)
            {
                throw new CogBlobSaveSegmentedImageBeforeMaskingErrorException();
            }
            saveSegmentedImage = this.mRunParams.SaveSegmentedImageBeforeMorphology;
            flag = ((this.LastRunRecordDiagEnable_ >> 5 & 1) != 0);
            if (flag && !saveSegmentedImage)
            {
                throw new CogBlobSaveSegmentedImageBeforeMorphologyErrorException();
            }

            // Execute uses the live image and region, not the snapshot. Its result replaces
            // mResults, and SfResults is raised again.
            this.mResults = this.mRunParams.Execute(this.mInputImage, this.mRegion);

            base.OnChanged(2048U);
            return CogToolResultConstants.Accept;
        }

        #endregion


        #endregion

        #region Private

        /// <summary>
        /// Builds the alternative composite record under the CompositeResultGraphics2 key, passing
        /// mResults and lastRunRecordEnable in the constructor slot. InternalCreateLastRunRecord
        /// makes at most one of these per record and shares it.
        /// </summary>
        private CogRecord CreateCompositeResultGraphicsRecord2(int lastRunRecordEnable)
        {
            return new CogRecord(string.Copy(CogBlobTool.sCompositeResultGraphics2), typeof(CogGraphicCollection), CogRecordUsageConstants.Diagnostic, false, null, string.Copy(CogBlobTool.sCompositeResultGraphics2), this.mResults, lastRunRecordEnable);
        }

        /// <summary>
        /// Resets the snapshot to the same defaults as the constructors. The modes return to None
        /// and GreyScale, so a run whose flags do not capture them skips the SubtractionImage and
        /// Labeled branches.
        /// </summary>
        private void ClearLastRunCache()
        {
            this.mLastRunInputImage = null;
            this.mLastRunRegion = null;
            this.mLastRunInputImageMask = null;
            this.mLastRunSubtractionImage = null;
            this.mLastRunHistogramGraphicsRecordContent = null;
            this.mLastRunSegmentationMode = CogBlobSegmentationModeConstants.None;
            this.mLastRunConnectivityMode = CogBlobConnectivityModeConstants.GreyScale;
            this.mLastRunAddSpaceArguments = null;
            this.mLastRunChangeSpaceNameArguments = null;
        }

        /// <summary>
        /// Sets mask values 1 through 254 (254 values) to full transparency; values 0 and 255 keep
        /// the graphic's existing setting.
        /// </summary>
        private void UpdateMaskMap(CogMaskGraphic aMaskGraphic)
        {
            int num = 1;
            do
            {
                aMaskGraphic.SetTransparencyMap((byte)num, CogMaskGraphicTransparencyConstants.Full);
                num++;
            }
            while (num < 255);
        }

        /// <summary>
        /// Adds one interactive cyan vertical line at grey level iValue, drawn in "#" space from y
        /// -266 to 10. With b16, a 16-bit value is scaled by 1/256 and rounded: 1000 gives 4.41,
        /// truncated to 4, and 65535 gives 256.
        /// </summary>
        private void AddSegmentationLine(bool b16, int iValue, string sTipText, CogGraphicCollection aGraphics)
        {
            CogLineSegment cogLineSegment = new CogLineSegment();
            int num;
            if (b16)
            {
                num = (int)((double)iValue * 0.00390625 + 0.5);
            }
            else
            {
                num = iValue;
            }
            double num2 = (double)num;
            cogLineSegment.SetStartEnd(num2, -266.0, num2, 10.0);
            cogLineSegment.SelectedSpaceName = "#";
            cogLineSegment.Color = CogColorConstants.Cyan;
            if (sTipText != null)
            {
                cogLineSegment.TipText = sTipText;
            }
            cogLineSegment.SelectedColor = CogColorConstants.Cyan;
            cogLineSegment.Interactive = true;
            cogLineSegment.MouseCursor = CogStandardCursorConstants.Default;
            aGraphics.Add(cogLineSegment);
        }

        /// <summary>
        /// Adds one contour in "#" space for the grey-level mapping. It spans levels between
        /// ckScaleLineBottom (-64) and ckScaleLineTop (-192), 128 units apart, and runs from
        /// ckScaleLineLeft to ckScaleLineRight. iMode 0 (ckScalingLine) draws a ramp, and 1
        /// (ckHardScaleLine), or 2 with zero softness, draws a sharp step at the high bound. Any
        /// other case draws a staircase between the bounds. b16 scales both bounds by 1/256, as in
        /// AddSegmentationLine.
        /// </summary>
        private void AddScaleLine(int iMode, bool b16, int iValLow, int iValHigh, int iSoftness, CogBlobSegmentationPolarityConstants ePolarity, CogGraphicCollection aGraphics)
        {
            int num;
            int num2;
            if (b16)
            {
                num = (int)((double)iValLow * 0.00390625 + 0.5);
                num2 = (int)((double)iValHigh * 0.00390625 + 0.5);
            }
            else
            {
                num = iValLow;
                num2 = iValHigh;
            }
            CogGeneralContour cogGeneralContour = new CogGeneralContour();
            cogGeneralContour.SelectedSpaceName = "#";
            CogColorConstants color = CogColorConstants.Magenta;
            if (iMode == 0)
            {
                // The ramp is flat at the bottom from the left edge to x 0, rises to the top at x
                // high, then stays flat to the right edge.
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Outside, (double)CogBlobTool.ckScaleLineLeft, (double)CogBlobTool.ckScaleLineBottom, CogGeneralContourVertexConstants.Outside, 0.0, (double)CogBlobTool.ckScaleLineBottom);
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, (double)num2, (double)CogBlobTool.ckScaleLineTop);
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, (double)CogBlobTool.ckScaleLineRight, (double)CogBlobTool.ckScaleLineTop);
                // A low bound above the high bound turns the ramp red and attaches a warning tip.
                if (num > num2)
                {
                    color = CogColorConstants.Red;
                    cogGeneralContour.TipText = "Warning: The InputImage contains pixel values which are greater than the ScalingValue.";
                }
            }
            else if (iMode == 1 || (iMode == 2 && iSoftness == 0))
            {
                int num3 = CogBlobTool.ckScaleLineTop;
                int num4 = CogBlobTool.ckScaleLineBottom;
                // For the step, LightBlobs starts at the bottom and jumps to the top at the high
                // bound; the other polarities start at the top and drop.
                if (ePolarity == CogBlobSegmentationPolarityConstants.LightBlobs)
                {
                    num3 = CogBlobTool.ckScaleLineBottom;
                    num4 = CogBlobTool.ckScaleLineTop;
                }
                double num5 = (double)num3;
                double num6 = (double)num2;
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Outside, (double)CogBlobTool.ckScaleLineLeft, num5, CogGeneralContourVertexConstants.Outside, num6, num5);
                double num7 = (double)num4;
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, (double)num2, num7);
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, (double)CogBlobTool.ckScaleLineRight, num7);
            }
            else
            {
                int num8 = CogBlobTool.ckScaleLineTop;
                int num9 = CogBlobTool.ckScaleLineBottom;
                if (ePolarity == CogBlobSegmentationPolarityConstants.LightBlobs)
                {
                    num8 = CogBlobTool.ckScaleLineBottom;
                    num9 = CogBlobTool.ckScaleLineTop;
                }
                double num5 = (double)num8;
                double num6 = (double)num;
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Outside, (double)CogBlobTool.ckScaleLineLeft, num5, CogGeneralContourVertexConstants.Outside, num6, num5);
                // The staircase starts flat up to the low bound. Step width num14 is
                // range/softness and level increment num13 is (softness+1)/(range+1), each clamped
                // to at least 1. DarkBlobs starts the level counter at softness+1 and counts down.
                // A level L maps to y = bottom - round(L)/(softness+1)*128, so levels 0 to
                // softness+1 cover the full 128 units.
                uint num10 = 0u;
                byte b2 = (byte)(iSoftness + 1);
                double num11 = (double)(iSoftness + 1);
                int num12 = num2 - num;
                double num13 = num11 / (double)(num12 + 1);
                double num14 = (double)num12 / (double)iSoftness;
                if (num13 < 1.0)
                {
                    num13 = 1.0;
                }
                if (num14 < 1.0)
                {
                    num14 = 1.0;
                }
                if (ePolarity == CogBlobSegmentationPolarityConstants.DarkBlobs)
                {
                    num10 = (uint)b2;
                    num13 = -num13;
                }
                double num15 = (double)num10;
                double num16 = num6;
                // Example: low 100, high 110, softness 5, LightBlobs. num13 is 6/11, clamped to 1,
                // and num14 is 2, so steps fall at x 102, 104, 106, 108 and 110, with y going from
                // -85.3 to -170.7. The last segments then reach the top at x 110 and run on to the
                // right edge. num16 grows by at least 1 each pass, so the loop always ends. When
                // low is not below high, no steps are drawn.
                if (num < num2)
                {
                    double num17 = num6;
                    int num18;
                    do
                    {
                        num15 += num13;
                        num16 += num14;
                        double y = (double)CogBlobTool.ckScaleLineBottom - (double)(int)(num15 + 0.5) / num11 * 128.0;
                        cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, num17, y);
                        num18 = (int)(num16 + 0.5);
                        num17 = (double)num18;
                        cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, num17, y);
                    }
                    while (num18 < num2);
                }
                double num19 = (double)num9;
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, (double)num2, num19);
                cogGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.Inside, 0.0, 0.0, CogGeneralContourVertexConstants.Outside, (double)CogBlobTool.ckScaleLineRight, num19);
            }
            // The same colour is used for the normal and selected states: magenta, or red for the
            // scaling warning.
            cogGeneralContour.SelectedColor = color;
            cogGeneralContour.Interactive = true;
            cogGeneralContour.MouseCursor = CogStandardCursorConstants.Default;
            cogGeneralContour.Color = color;
            aGraphics.Add(cogGeneralContour);
        }

        /// <summary>
        /// Builds a reflective InvokeMethod call to UserPixelTree.AddSpace with five arguments:
        /// "^", the special histogram space name, a CogTransform2DLinear built from the axes
        /// transform, false and Replace. CacheLastRunData casts the arguments back assuming exactly
        /// this order and these types.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogRecord.DisplayMethod BuildHistogramAddSpaceCmd(CogCoordinateAxes aAxes)
        {
            CogTransform2DLinear cogTransform2DLinear = new CogTransform2DLinear(aAxes.Transform);
            object[] array = new object[5];
            array[0] = string.Copy("^");
            array[1] = string.Copy(CogBlobTool.sAddHistogramSpace);
            array[2] = cogTransform2DLinear;
            array[3] = false;
            array[4] = CogAddSpaceConstants.Replace;
            return new CogRecord.DisplayMethod(string.Copy(CogBlobTool.sAddSpace), array, BindingFlags.InvokeMethod);
        }

        /// <summary>
        /// Builds the paired call to UserPixelTree.ChangeName, from the special name used by the
        /// add command to "_HistogramSpace". It refers to the space that the add command creates.
        /// </summary>
        private Cognex.VisionPro.Implementation.CogRecord.DisplayMethod BuildHistogramChangeSpaceNameCmd()
        {
            object[] array = new object[2];
            array[0] = string.Copy(CogBlobTool.sAddHistogramSpace);
            array[1] = string.Copy(CogBlobTool.sHistogramSpace);
            return new CogRecord.DisplayMethod(string.Copy(CogBlobTool.sChangeSpaceName), array, BindingFlags.InvokeMethod);
        }

        /// <summary>
        /// Adds a yellow, non-interactive tick 8 units tall at the grey level, from y 4 to -4 in
        /// "#" space.
        /// </summary>
        private void AddTickMark(int iGreyLevel, CogGraphicCollection aGraphics)
        {
            CogLineSegment cogLineSegment = new CogLineSegment();
            double num = (double)iGreyLevel;
            cogLineSegment.SetStartEnd(num, 4.0, num, -4.0);
            cogLineSegment.SelectedSpaceName = "#";
            cogLineSegment.Color = CogColorConstants.Yellow;
            aGraphics.Add(cogLineSegment);
        }

        /// <summary>
        /// Each call makes a new collection holding the histogram graphics followed by the
        /// segmentation graphics, sharing the same graphic objects. The two sources are built only
        /// while they are still null, and both must be non-null afterwards for the loops below.
        /// </summary>
        private void CreateHistogramRecordContent()
        {
            if (this.mCurrentHistogramGraphics == null)
            {
                this.CreateHistogramData();
            }
            if (this.mCurrentSegmentationGraphics == null)
            {
                this.CreateSegmentationGraphics();
            }
            this.mCurrentHistogramGraphicsRecordContent = new CogGraphicCollection();
            int binCount = this.mCurrentHistogramGraphics.Count;
            for (int i = 0; i < binCount; i++)
            {
                this.mCurrentHistogramGraphicsRecordContent.Add(this.mCurrentHistogramGraphics[i]);
            }
            binCount = this.mCurrentSegmentationGraphics.Count;
            for (int i = 0; i < binCount; i++)
            {
                this.mCurrentHistogramGraphicsRecordContent.Add(this.mCurrentSegmentationGraphics[i]);
            }
        }

        /// <summary>
        /// Captures the snapshot chosen by LastRunRecordDiagEnable_. Bit 2 copies the input image's
        /// pixels, and bit 0 alone keeps the same image reference. With either bit, bit 10 clones
        /// the region in dark green, bit 12 copies the input mask, and LastRunRecordEnable bit 3
        /// saves the connectivity mode. Independently, bit 8 saves the segmentation mode and
        /// subtraction image, and bit 9 saves the histogram content and commands.
        /// </summary>
        private void CacheLastRunData()
        {
            int lastRunRecordDiagEnable_ = this.LastRunRecordDiagEnable_;
            bool flag = (lastRunRecordDiagEnable_ >> 2 & 1) != 0;
            bool flag2 = ((lastRunRecordDiagEnable_ & 1) != 0);
            if (flag || flag2)
            {
                ICogImage cogImage = this.mInputImage;
                if (cogImage != null)
                {
                    if (flag)
                    {
                        // A pixel copy keeps the last-run image fixed if the caller later changes
                        // its image, while a plain reference shows those later changes.
                        this.mLastRunInputImage = (ICogImage)cogImage.CopyBase(CogImageCopyModeConstants.CopyPixels);
                    }
                    else
                    {
                        this.mLastRunInputImage = cogImage;
                    }
                }
                if ((lastRunRecordDiagEnable_ >> 10 & 1) != 0)
                {
                    ICogRegion cogRegion = this.mRegion;
                    if (cogRegion != null)
                    {
                        this.mLastRunRegion = CogToolUtility.CloneRegionForInspectionRecord(cogRegion, this.mInputImage, CogColorConstants.DarkGreen);
                    }
                }
                // Needs bit 12, an operator and a mask. The mask pixels are copied into a new
                // uncoloured mask graphic with the operator's offsets.
                if ((lastRunRecordDiagEnable_ >> 12 & 1) != 0 && this.mRunParams != null && this.mRunParams.InputImageMask != null)
                {
                    this.mLastRunInputImageMask = new CogMaskGraphic();
                    this.mLastRunInputImageMask.Image = this.mRunParams.InputImageMask.Copy(CogImageCopyModeConstants.CopyPixels);
                    this.mLastRunInputImageMask.OffsetX = this.mRunParams.InputImageMaskOffsetX;
                    this.mLastRunInputImageMask.OffsetY = this.mRunParams.InputImageMaskOffsetY;
                    this.mLastRunInputImageMask.Color = CogColorConstants.None;
                    this.UpdateMaskMap(this.mLastRunInputImageMask);
                }
                if ((this.LastRunRecordEnable_ >> 3 & 1) != 0)
                {
                    CogBlob cogBlob = this.mRunParams;
                    if (cogBlob != null)
                    {
                        this.mLastRunConnectivityMode = cogBlob.ConnectivityMode;
                    }
                }
            }
            if ((lastRunRecordDiagEnable_ >> 8 & 1) != 0)
            {
                CogBlob cogBlob2 = this.mRunParams;
                if (cogBlob2 != null)
                {
                    CogBlobSegmentationParams cogBlobSegmentationParams = cogBlob2.SegmentationParams;
                    // The mode is always recorded, while the subtraction image is kept, by
                    // reference, only when the mode is SubtractionImage.
                    this.mLastRunSubtractionImage = cogBlobSegmentationParams.SubtractionImage;
                    CogBlobSegmentationModeConstants cogBlobSegmentationModeConstants = (this.mLastRunSegmentationMode = cogBlobSegmentationParams.Mode);
                    if (cogBlobSegmentationModeConstants != CogBlobSegmentationModeConstants.SubtractionImage)
                    {
                        this.mLastRunSubtractionImage = null;
                    }
                }
            }
            // The histogram snapshot shares the current graphic collection object, whereas both
            // commands are rebuilt below from copied strings and a new transform.
            if ((lastRunRecordDiagEnable_ >> 9 & 1) != 0 && this.mRunParams != null)
            {
                if (this.mCurrentHistogramGraphicsRecordContent == null)
                {
                    this.CreateHistogramRecordContent();
                }
                this.mLastRunHistogramGraphicsRecordContent = this.mCurrentHistogramGraphicsRecordContent;
                // In InternalRun this follows ClearLastRunCache, so the commands are null here and
                // are copied again on every run in which current commands exist.
                if (this.mLastRunAddSpaceArguments == null)
                {
                    CogRecord.DisplayMethod currentAddSpaceArguments = this.mCurrentAddSpaceArguments;
                    if (currentAddSpaceArguments != null)
                    {
                        string name = currentAddSpaceArguments.Name;
                        BindingFlags bindingType = this.mCurrentAddSpaceArguments.BindingType;
                        object[] arguments = this.mCurrentAddSpaceArguments.Arguments;
                        // These casts assume the argument layout built by
                        // BuildHistogramAddSpaceCmd; any other layout throws InvalidCastException.
                        string text = (string)arguments[0];
                        string text2 = (string)arguments[1];
                        CogTransform2DLinear cogTransform2DLinear = (CogTransform2DLinear)arguments[2];
                        bool flag3 = (bool)arguments[3];
                        CogAddSpaceConstants cogAddSpaceConstants = (CogAddSpaceConstants)arguments[4];
                        object[] array = new object[5];
                        array[0] = string.Copy(text);
                        array[1] = string.Copy(text2);
                        array[2] = new CogTransform2DLinear(cogTransform2DLinear);
                        array[3] = flag3;
                        array[4] = cogAddSpaceConstants;
                        this.mLastRunAddSpaceArguments = new CogRecord.DisplayMethod(string.Copy(name), array, bindingType);
                    }
                }
                if (this.mLastRunChangeSpaceNameArguments == null)
                {
                    CogRecord.DisplayMethod currentChangeSpaceNameArguments = this.mCurrentChangeSpaceNameArguments;
                    if (currentChangeSpaceNameArguments != null)
                    {
                        string name2 = currentChangeSpaceNameArguments.Name;
                        BindingFlags bindingType2 = this.mCurrentChangeSpaceNameArguments.BindingType;
                        object[] arguments2 = this.mCurrentChangeSpaceNameArguments.Arguments;
                        // Both arguments are expected to be strings, matching
                        // BuildHistogramChangeSpaceNameCmd.
                        string text3 = (string)arguments2[0];
                        string text4 = (string)arguments2[1];
                        string text5 = string.Copy(text3);
                        string text6 = string.Copy(text4);
                        object[] array2 = new object[2];
                        array2[0] = text5;
                        array2[1] = text6;
                        this.mLastRunChangeSpaceNameArguments = new CogRecord.DisplayMethod(string.Copy(name2), array2, bindingType2);
                    }
                }
            }
        }

        private void InvalidateHistogramCache()
        {
            // The parameterless form used by the setters and OnRegionChanged passes true;
            // OnSegmentationParamsChanged passes false.
            this.InvalidateHistogramCache(true);
        }

        /// <summary>
        /// Only changes whose state flags fall outside the bits cleared by the mask invalidate the
        /// cache and raise OnChanged(1). Other changes to the segmentation params are ignored here.
        /// </summary>
        private void OnSegmentationParamsChanged(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & -110593L) != 0L)
            {
                this.InvalidateHistogramCache(false);
                base.OnChanged(1U);
            }
        }

        private void OnRegionChanged(object sender, CogChangedEventArgs e)
        {
            // Same filtering with its own mask, but it invalidates through the parameterless
            // overload, which passes true.
            if ((e.StateFlags & -123579094269951L) != 0L)
            {
                this.InvalidateHistogramCache();
                base.OnChanged(1U);
            }
        }

        /// <summary>
        /// Sets the scale-line coordinates. Top and bottom are 128 units apart, which matches the
        /// factor 128 in AddScaleLine's staircase. It also sets the mode numbers tested by
        /// AddScaleLine and the record keys and display method names used throughout.
        /// </summary>
        static CogBlobTool()
        {
            CogBlobTool.ckScaleLineRight = 270;
            CogBlobTool.ckScaleLineLeft = -14;
            CogBlobTool.ckScaleLineBottom = -64;
            CogBlobTool.ckScaleLineTop = -192;
            CogBlobTool.ckSoftScaleLine = 2;
            CogBlobTool.ckHardScaleLine = 1;
            CogBlobTool.ckScalingLine = 0;
            CogBlobTool.sInputImage = "InputImage";
            CogBlobTool.sRegion = "Region";
            CogBlobTool.sInputImageMask = "InputImageMask";
            CogBlobTool.sSubtractionImage = "SubtractionImage";
            CogBlobTool.sHistogram = "Histogram";
            CogBlobTool.sAddHistogramSpaceCmd = "AddHistogramSpaceCmd";
            CogBlobTool.sChangeHistogramSpaceNameCmd = "ChangeHistogramSpaceNameCmd";
            CogBlobTool.sHistogramGraphics = "HistogramGraphics";
            CogBlobTool.sBlobImage = "BlobImage";
            CogBlobTool.sBlobImageUnfiltered = "BlobImageUnfiltered";
            CogBlobTool.sSegmentedImage = "SegmentedImage";
            CogBlobTool.sSegmentedImageBeforeMasking = "SegmentedImageBeforeMasking";
            CogBlobTool.sSegmentedImageBeforeMorphology = "SegmentedImageBeforeMorphology";
            CogBlobTool.sBlobImageAsGraphic = "BlobImageAsGraphic";
            CogBlobTool.sCompositeResultGraphics = "CompositeResultGraphics";
            CogBlobTool.sCompositeResultGraphics2 = "CompositeResultGraphics2";
            CogBlobTool.sBackColor = "BackColor";
            CogBlobTool.sAddSpace = "UserPixelTree.AddSpace";
            CogBlobTool.sChangeSpaceName = "UserPixelTree.ChangeName";
            CogBlobTool.sAddHistogramSpace = "VisionProCognoidIsAddingASpecialName#HistogramSpace#";
            CogBlobTool.sHistogramSpace = "_HistogramSpace";
        }


        #endregion

        #region Private data members

        /// <summary>
        /// Not serialized, and checked by every accessor and record method in this file.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;
        /// <summary>
        /// Not serialized, so each deserialized instance starts with it false and OnDeserialization
        /// runs its body once.
        /// </summary>
        [NonSerialized]
        private bool mDeserialized;
        /// <summary>
        /// The operator; its presence in a stream decides whether the deserializing constructor
        /// reads anything.
        /// </summary>
        private CogBlob mRunParams;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.InputImages)]
        private ICogImage mInputImage;
        private ICogRegion mRegion;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Minimum)]
        private CogBlobResults mResults;
        /// <summary>
        /// Cached reference to RunParams.SegmentationParams, kept in step by the RunParams setter,
        /// so handlers are always removed from the same object they were added to.
        /// </summary>
        [NonSerialized]
        private CogBlobSegmentationParams mSegmentationParams;
        /// <summary>
        /// The last-run snapshot fields are saved with the Minimum serialization option and
        /// restored one by one in the deserializing constructor.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Minimum)]
        private ICogImage mLastRunInputImage;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Minimum)]
        private ICogRegion mLastRunRegion;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Minimum)]
        private CogMaskGraphic mLastRunInputImageMask;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Minimum)]
        private ICogImage mLastRunSubtractionImage;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.Minimum)]
        private CogGraphicCollection mLastRunHistogramGraphicsRecordContent;
        /// <summary>
        /// Written and read as integers; the deserializing constructor requires both.
        /// </summary>
        private CogBlobSegmentationModeConstants mLastRunSegmentationMode;
        private CogBlobConnectivityModeConstants mLastRunConnectivityMode;
        /// <summary>
        /// The last-run commands are not serialized; after deserialization they stay null until the
        /// next run.
        /// </summary>
        [NonSerialized]
        private CogRecord.DisplayMethod mLastRunAddSpaceArguments;
        [NonSerialized]
        private CogRecord.DisplayMethod mLastRunChangeSpaceNameArguments;
        /// <summary>
        /// Current histogram caches, rebuilt on demand by CreateHistogramRecordContent and never
        /// serialized.
        /// </summary>
        [NonSerialized]
        private CogGraphicCollection mCurrentHistogramGraphics;
        [NonSerialized]
        private CogGraphicCollection mCurrentSegmentationGraphics;
        [NonSerialized]
        private CogGraphicCollection mCurrentHistogramGraphicsRecordContent;
        [NonSerialized]
        private CogRecord.DisplayMethod mCurrentAddSpaceArguments;
        [NonSerialized]
        private CogRecord.DisplayMethod mCurrentChangeSpaceNameArguments;
        /// <summary>
        /// Native pointer, excluded from serialization.
        /// </summary>
        [NonSerialized]
        private unsafe ccHistoStats* mCurrentHistogramStatsPtr;
        /// <summary>
        /// Mode numbers passed as iMode to AddScaleLine: 0 ramp, 1 hard step, 2 soft staircase.
        /// </summary>
        private static int ckScalingLine;
        private static int ckHardScaleLine;
        private static int ckSoftScaleLine;
        /// <summary>
        /// Histogram-space coordinates in "#" space used by AddScaleLine.
        /// </summary>
        private static int ckScaleLineTop;
        private static int ckScaleLineBottom;
        private static int ckScaleLineLeft;
        private static int ckScaleLineRight;
        /// <summary>
        /// Record keys and display method names; ConstructContent matches record keys against these
        /// strings ordinally.
        /// </summary>
        private static string sInputImage;
        private static string sRegion;
        private static string sInputImageMask;
        private static string sSubtractionImage;
        private static string sHistogram;
        private static string sAddHistogramSpaceCmd;
        private static string sChangeHistogramSpaceNameCmd;
        private static string sHistogramGraphics;
        private static string sBlobImage;
        private static string sBlobImageUnfiltered;
        private static string sSegmentedImage;
        private static string sSegmentedImageBeforeMasking;
        private static string sSegmentedImageBeforeMorphology;
        private static string sBlobImageAsGraphic;
        private static string sCompositeResultGraphics;
        private static string sCompositeResultGraphics2;
        private static string sBackColor;
        private static string sAddSpace;
        private static string sChangeSpaceName;
        private static string sAddHistogramSpace;
        private static string sHistogramSpace;

        /// <summary>
        /// Sf* values are single bits passed to OnChanged, often combined with a low bit. SfNextSf
        /// is the next bit after SfResults and is visible to derived classes.
        /// </summary>
        private const long Sf0 = 32L;
        public const long SfLastRunRecordEnable = 32L;
        public const long SfLastRunRecordDiagEnable = 64L;
        public const long SfCurrentRecordEnable = 128L;
        public const long SfRegion = 256L;
        public const long SfInputImage = 512L;
        public const long SfRunParams = 1024L;
        public const long SfResults = 2048L;
        protected const long SfNextSf = 4096L;

        #endregion
        #endregion
    }
}
