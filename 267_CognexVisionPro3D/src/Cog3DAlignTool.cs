using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;

namespace Cognex.VisionPro3D
{
    /// <summary>
    /// This tool allows users to find 3D shapes and rigid body objects in 3D point cloud image.
    /// </summary>
    [Serializable()]
    [Editor("Cognex.VisionPro3D.Cog3DAlignEditV2, Cognex.VisionPro3D.Controls , Version=63.1.2.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",
            "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    [CogDefaultToolInputTerminal(0, "InputVisionData", "InputVisionData")]
    [CogDefaultToolOutputTerminal(0, "Results.Item[0].GetPose()", "Results.Item[0].GetPose()")]
    [CogDefaultToolOutputTerminal(1, "Results.Item[0].Score", "Results.Item[0].Score")]
    public class Cog3DAlignTool : CogToolBase
    {
        /// <summary>
        /// The base state flag value for this class.
        /// </summary>
        private const long Sf0 = 32L;

        /// <summary>
        /// Low bits sit below Sf0 (32), so these two internal invalidation flags never collide with
        /// the public property flags. For example, SfLastRunRecordEnable is 32 and SfResults is 32
        /// &lt;&lt; 7 = 4096.
        /// </summary>
        private const long SfInvalidateCurrentRecord = 1L;

        /// <summary>
        /// This is raised alone at the start of a run and again together with SfResults at the end,
        /// so the last-run record is rebuilt both when the run starts and when it finishes.
        /// </summary>
        private const long SfInvalidateLastRunRecord = 2L;

        /// <summary>
        /// The state flag for the <see cref="LastRunRecordEnable"/> property.
        /// </summary>
        public const long SfLastRunRecordEnable = Sf0 << 0;

        /// <summary>
        /// The state flag for the <see cref="LastRunRecordDiagEnable"/> property.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = Sf0 << 1;

        /// <summary>
        /// The state flag for the <see cref="CurrentRecordEnable"/> property.
        /// </summary>
        public const long SfCurrentRecordEnable = Sf0 << 2;

        /// <summary>
        /// The state flag for the <see cref="Pattern"/> property.
        /// </summary>
        public const long SfPattern = Sf0 << 3;

        /// <summary>
        /// The state flag for the <see cref="RunParams"/> property.
        /// </summary>
        public const long SfRunParams = Sf0 << 4;

        /// <summary>
        /// The state flag for the <see cref="InputVisionData"/> property.
        /// </summary>
        public const long SfInputVisionData = Sf0 << 5;

        /// <summary>
        /// The state flag for the <see cref="SearchRegion"/> property.
        /// </summary>
        public const long SfSearchRegion = Sf0 << 6;

        /// <summary>
        /// The state flag for the <see cref="Results"/> property.
        /// </summary>
        public const long SfResults = Sf0 << 7;

        /// <summary>
        /// The base state flag value for subclasses of <see cref="Cog3DAlignTool"/>.
        /// </summary>
        protected const long SfNextSf = Sf0 << 8;

        /// <summary>
        /// Not serialized, so every constructor must reset it explicitly; the deserialization
        /// constructor sets it to false.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;

        /// <summary>
        /// The input data is left out of run snapshots, so a snapshot never carries the current
        /// input.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.ExcludeFromRunSnapshot)]
        private IPellaRioData mInputVD;

        private ICog3DShape mSearchRegion;

        private Cog3DAlignPattern mPattern;

        private Cog3DAlignRunParams mRunParams;

        /// <summary>
        /// Results are produced only by InternalRun and are not taken from a partner copy.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.DisableCopyFromPartner)]
        private Cog3DAlignResults mResults;


        /// <summary>
        /// The cached last-run input belongs to this instance and is not taken from a partner copy.
        /// </summary>
        [CogSerializationOptions(CogSerializationOptionsConstants.DisableCopyFromPartner)]
        private IPellaRioData mInputVD_LastRun;

        /// <summary>
        /// Use this constructor to create a subclass that doesn't derive
        /// from this Cog3DAlignTool class.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="ctxt"></param>
        protected Cog3DAlignTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            // The base constructor has already restored the fields. Only the disposed flag and the
            // pattern event hookup need redoing here.
            mIsDisposed = false;

            bool createSucceeded = false;
            try
            {
                // Subscribing lets pattern changes invalidate this tool's current record. A null
                // pattern is skipped.
                HookEvents(mPattern);

                createSucceeded = true;
            }
            finally
            {
                // If construction fails, the base is disposed so a partially built tool does not
                // hold resources.
                if (!createSucceeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// The copy constructor.
        /// </summary>
        /// <param name="other"></param>
        public Cog3DAlignTool(Cog3DAlignTool other) : base(other)
        {
            mIsDisposed = false;

            bool createSucceeded = false;
            try
            {
                // Deep copy input image.
                if (other.mIsDisposed)
                {
                    // Throwing here still reaches the finally block, which disposes the base.
                    throw new ObjectDisposedException(@"Cog3DAlignTool", "other");
                }

                if (other.mInputVD != null)
                {
                    // The input is copied so the clone does not share input data with the source
                    // tool.
                    mInputVD = Module1.CopyVisionData(other.mInputVD);
                }


                // Deep copy other owned types.
                if (other.mSearchRegion != null)
                {
                    // A Clone result that is not an ICog3DShape leaves the region null.
                    mSearchRegion = other.mSearchRegion.Clone() as ICog3DShape;
                }

                if (other.mPattern != null)
                {
                    mPattern = new Cog3DAlignPattern(other.mPattern);
                }

                if (other.mRunParams != null)
                {
                    mRunParams = new Cog3DAlignRunParams(other.mRunParams);
                }

                if (other.mResults != null)
                {
                    mResults = new Cog3DAlignResults(other.mResults);
                }

                // Deep copy cached input image (if it exists).
                if (other.mInputVD_LastRun != null)
                {
                    mInputVD_LastRun = Module1.CopyVisionData(other.mInputVD_LastRun);
                }

                // This hooks the clone's own pattern copy, not the source's pattern, so each tool
                // hears only its own pattern.
                HookEvents(mPattern);

                createSucceeded = true;
            }
            finally
            {
                if (!createSucceeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Constructs an <see cref="Cog3DAlignTool"/>
        /// </summary>
        public Cog3DAlignTool()
        {
            mIsDisposed = false;

            // Create owned types.
            mInputVD = null;
            mSearchRegion = null;
            // A new tool starts with a pattern and run parameters, so only InputVisionData must be
            // set before it can run.
            mPattern = new Cog3DAlignPattern();
            mRunParams = new Cog3DAlignRunParams();
            mResults = null;
            mInputVD_LastRun = null;
            bool createSucceeded = false;
            try
            {
                // By default the current record shows both input and train images. The last-run
                // record shows the input, held by reference.
                CurrentRecordEnable_ = (int)(Cog3DAlignCurrentRecordConstants.InputVisionData |
                                             Cog3DAlignCurrentRecordConstants.TrainVisionData);
                LastRunRecordEnable_ = (int)Cog3DAlignLastRunRecordConstants.None;
                LastRunRecordDiagEnable_ = (int)Cog3DAlignLastRunRecordDiagConstants.InputVisionDataByReference;
                // The last-run copy of the diagnostic setting is initialised to match
                // LastRunRecordDiagEnable.
                LastRunLastRunRecordDiagEnable_ = (int)Cog3DAlignLastRunRecordDiagConstants.InputVisionDataByReference;
                HookEvents(mPattern);

                createSucceeded = true;
            }
                // Dispose of unmanaged resources if exception occurs.
            finally
            {
                if (!createSucceeded)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Dispose of this class' resources.
        /// </summary>
        /// <param name="disposing"></param>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // The flag makes repeated Dispose calls do the field cleanup only once. The
                    // base is still disposed on every call.
                    if (mIsDisposed == false)
                    {
                        // This must run before mPattern is nulled, or the handler stays attached
                        // to a pattern that outlives the tool.
                        UnhookEvents(mPattern);

                        // Dispose of any disposable owned objects.
                        mInputVD = null;
                        mSearchRegion = null;
                        mPattern = null;
                        mRunParams = null;
                        mResults = null;
                        mInputVD_LastRun = null;

                        mIsDisposed = true;
                    }
                }
                finally
                {
                    // This sits in finally so the base is disposed even if unhooking throws.
                    base.Dispose(true);
                }
            }
            else  // disposing==false
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Clone this <see cref="Cog3DAlignTool"/>.
        /// </summary>
        /// <returns>The cloned <see cref="Cog3DAlignTool"/></returns>
        protected override object Clone()
        {
            // Cloning a disposed tool throws here rather than inside the copy constructor.
            ThrowIfDisposed("Clone");
            return (new Cog3DAlignTool(this));
        }

        /// <summary>
        /// Specifies which images are recorded in the current record.
        /// </summary>
        /// <value>
        /// A set of Flags from <see cref="Cog3DAlignCurrentRecordConstants"/> specify which state would be recorded.
        /// The state of current record enable flags would be recorded implicitly if the current
        /// record is being created.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Eq)]
        public Cog3DAlignCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                ThrowIfDisposed("CurrentRecordEnable");
                return ((Cog3DAlignCurrentRecordConstants)CurrentRecordEnable_);
            }
            set
            {
                ThrowIfDisposed("CurrentRecordEnable");
                int val = (int)value;
                // Changed is raised only on a real change. A new record-enable set invalidates the
                // current record.
                if (val != CurrentRecordEnable_)
                {
                    CurrentRecordEnable_ = val;
                    OnChanged(SfCurrentRecordEnable | SfInvalidateCurrentRecord);
                }
            }
        }

        /// <summary>
        /// Specifies whether to record the data of the result.
        /// </summary>
        /// <value>
        /// A non-zero value indicates whether to generate an last run record.
        /// </value>
        [CogFilterThreshold(CogFilterThresholdConstants.Eq)]
        public Cog3DAlignLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                ThrowIfDisposed("LastRunRecordEnable");
                return ((Cog3DAlignLastRunRecordConstants)LastRunRecordEnable_);
            }
            set
            {
                ThrowIfDisposed("LastRunRecordEnable");
                int val = (int)value;
                if (val != LastRunRecordEnable_)
                {
                    LastRunRecordEnable_ = val;
                    OnChanged(SfLastRunRecordEnable | SfInvalidateLastRunRecord);
                }
            }
        }

        /// <summary>
        /// When <see cref="LastRunRecordEnable"/> is enabled, specifies whether to record the current
        /// value of the <see cref="InputVisionData">InputVisionData</see> property.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Eq)]
        public Cog3DAlignLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                ThrowIfDisposed("LastRunRecordDiagEnable");
                return ((Cog3DAlignLastRunRecordDiagConstants)LastRunRecordDiagEnable_);
            }
            set
            {
                ThrowIfDisposed("LastRunRecordDiagEnable");
                int val = (int)value;
                if (val != LastRunRecordDiagEnable_)
                {
                    LastRunRecordDiagEnable_ = val;
                    // This does not invalidate the last-run record. The setting is read by
                    // CacheLastRunRecordData at the start of the next run.
                    OnChanged(SfLastRunRecordDiagEnable);
                }
            }
        }

        /// <summary>
        /// The input image.
        /// This terminal must be assigned before running.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.VerySlowTransition)]
        public IPellaRioData InputVisionData
        {
            get
            {
                ThrowIfDisposed("InputVisionData");
                return mInputVD;
            }
            set
            {
                ThrowIfDisposed("InputVisionData");
                // Reference comparison means reassigning the same object raises no Changed event,
                // even if its contents were altered.
                if (!object.ReferenceEquals(value, mInputVD))
                {
                    // The value is stored by reference, not copied. Null is allowed, but
                    // InternalRun then throws CogOperatorNoInputImageException.
                    mInputVD = value;
                    OnChanged(SfInputVisionData | SfInvalidateCurrentRecord);
                }
            }
        }

        /// <summary>
        /// Gets or sets the search region, or null if no region specified.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.VerySlowTransition)]
        public ICog3DShape SearchRegion
        {
            get
            {
                ThrowIfDisposed("SearchRegion");
                return mSearchRegion;
            }
            set
            {
                ThrowIfDisposed("SearchRegion");
                if (!object.ReferenceEquals(value, mSearchRegion))
                {
                    mSearchRegion = value;
                    // The current record is not invalidated because neither record shows the
                    // search region.
                    OnChanged(SfSearchRegion);
                }
            }
        }

        /// <summary>
        /// The pattern to use in run.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Eq)]
        public Cog3DAlignPattern Pattern
        {
            get
            {
                ThrowIfDisposed("Pattern");
                return (mPattern);
            }
            set
            {
                ThrowIfDisposed("Pattern");
                if (!object.ReferenceEquals(value, mPattern))
                {
                    // The old pattern is unhooked before the new one is hooked, so at most one
                    // pattern drives OnPatternChanged. A null pattern is accepted; InternalRun
                    // then throws CogToolNoOperatorException.
                    UnhookEvents(mPattern);
                    mPattern = value;
                    HookEvents(value);
                    OnChanged(SfPattern | SfInvalidateCurrentRecord);
                }
            }
        }

        /// <summary>
        /// The run time parameters.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.VerySlowTransition)]
        public Cog3DAlignRunParams RunParams
        {
            get
            {
                ThrowIfDisposed("RunParams");
                return (mRunParams);
            }
            set
            {
                ThrowIfDisposed("RunParams");
                if (!object.ReferenceEquals(value, mRunParams))
                {
                    // Null is accepted here; InternalRun then throws
                    // CogOperatorNoRunParamsException.
                    mRunParams = value;
                    OnChanged(SfRunParams);
                }
            }
        }

        /// <summary>
        /// The results of the search.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.VerySlowTransition)]
        public Cog3DAlignResults Results
        {
            get
            {
                ThrowIfDisposed("Results");
                return (mResults);
            }
        }

        /// <summary>
        /// Subclasses implement this method to create a subject
        /// for a record in the current record collection.
        /// </summary>
        /// <remarks>
        /// This method is called on a tool's current record when
        /// <see cref="CogToolBase.CreateCurrentRecord"></see> is called.
        /// <para></para>
        /// The key, usage, subrecord's parent, diagnostic info, and children of
        /// of the specified record are preset to their default values before the
        /// method is invoked.
        /// </remarks>
        /// <param name="newRecord">The subject must be created in this record.</param>
        /// <param name="currentRecordEnable">Flags indicating which record to create.
        /// Usually the <see cref="CurrentRecordEnable">CurrentRecordEnable</see> property.
        /// </param>
        protected override void
        InternalCreateCurrentRecord(ICogRecord newRecord,
                                    int currentRecordEnable)
        {
            ThrowIfDisposed("InternalCreateCurrentRecord");
            //
            // Create subrecords that are enabled.
            //
            if ((currentRecordEnable & ((int)Cog3DAlignCurrentRecordConstants.InputVisionData)) != 0)
            {
                // The subrecord is added even when there is no input. Its subject is then null. It
                // may also be a plain ICogImage rather than a CogImage16Range when conversion
                // fails.
                ICogRecord inRec = new CogRecord(CogRecordKeyConstants.InputImage,
                                                 typeof(CogImage16Range),
                                                 CogRecordUsageConstants.Result,
                                                 false,
                                                 GetImageFromICVD(mInputVD),
                                                 CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                newRecord.SubRecords.Add(inRec);
            }

            // A null pattern yields a null train image rather than an exception.
            IPellaRioData trainVD = (mPattern == null) ? null : mPattern.TrainVisionData;
            if ((currentRecordEnable & ((int)Cog3DAlignCurrentRecordConstants.TrainVisionData)) != 0)
            {
                ICogRecord trainRec = new CogRecord(CogRecordKeyConstants.TrainImage,
                                                    typeof(CogImage16Range),
                                                    CogRecordUsageConstants.Result,
                                                    false,
                                                    GetImageFromICVD(trainVD),
                                                    CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrTrainImage));
                newRecord.SubRecords.Add(trainRec);
            }
        }

        /// <summary>
        /// Subclasses implement this method to create a subject
        /// for a record in the Last run record collection.
        /// </summary>
        /// <remarks>
        /// This method is called on a tool's current record when
        /// <see cref="CogToolBase.CreateLastRunRecord"></see> is called.
        /// <para></para>
        /// The key, usage, subrecord's parent, diagnostic info, and children of
        /// of the specified record are preset to their default values before the
        /// method is invoked.
        /// </remarks>
        /// <param name="newRecord">The subject must be created in this record.</param>
        /// <param name="lastRunRecordEnable">Flags indicating which record to create.
        /// Usually the <see cref="LastRunRecordEnable">LastRunRecordEnable</see> property.
        /// </param>
        /// <param name="lastRunRecordDiagEnable">Flags indicating which record to create.
        /// Usually the <see cref="LastRunRecordDiagEnable">LastRunRecordDiagEnable</see> property.
        /// </param>
        protected override void
        InternalCreateLastRunRecord(ICogRecord newRecord,
                                    int lastRunRecordEnable,
                                    int lastRunRecordDiagEnable)
        {
            ThrowIfDisposed("InternalCreateLastRunRecord");
            //
            // Create subrecords that are enabled.
            //
            if ((lastRunRecordDiagEnable & ((int)(Cog3DAlignLastRunRecordDiagConstants.InputVisionDataDeepCopy
                | Cog3DAlignLastRunRecordDiagConstants.InputVisionDataByReference))) !=
                (int)Cog3DAlignLastRunRecordDiagConstants.None)
            {
                ICogRecord inRec = new CogRecord(CogRecordKeyConstants.InputImage,
                                                 typeof(CogImage16Range),
                                                 CogRecordUsageConstants.Input | CogRecordUsageConstants.Result,
                                                 false,
                                                 GetImageFromICVD(mInputVD_LastRun),
                                                 CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkStrInputImage));
                newRecord.SubRecords.Add(inRec);
            }
        }

        /// <summary>
        /// Run this tool.
        /// </summary>
        /// <param name="msg">Diagnostic messages if run failed.</param>
        /// <returns>
        /// Whether or not the tool encountered an error.
        /// Return CogToolResultConstants.Accept to indicate no errors.
        /// </returns>
        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            ThrowIfDisposed("InternalRun");
            //
            // Clearing results invalidates the tool's output terminals.
            //
            if (mResults != null)
            {
                // Results are cleared first, so a run that throws below leaves Results null and
                // the output terminals invalid.
                mResults = null;
                OnChanged(SfResults);
            }

            // The cache is cleared and refilled before the input checks. A run with no input
            // therefore leaves the last-run input null.
            ClearLastRunCache();

            OnChanged(SfInvalidateLastRunRecord);

            //
            // Cache last run record info
            //
            CacheLastRunRecordData();

            //
            // Run the tool.
            //
            IPellaRioData vd = mInputVD;
            // Inputs are checked in a fixed order: input data, then pattern, then run params. The
            // first missing one decides the exception.
            if (vd == null)
            {
                throw new CogOperatorNoInputImageException();
            }
            Cog3DAlignPattern pattern = mPattern;
            if (pattern == null)
            {
                throw new CogToolNoOperatorException();
            }
            Cog3DAlignRunParams runParams = mRunParams;
            if (runParams == null)
            {
                throw new CogOperatorNoRunParamsException();
            }
            // The search region is passed as is and is null when none is set.
            mResults = pattern.Execute(vd, mSearchRegion, runParams);

            // Results and the last-run record are invalidated only after a successful Execute.
            OnChanged(SfResults | SfInvalidateLastRunRecord);
            return CogToolResultConstants.Accept;
        }


        ///////////////////////////////////////////////////////////////////
        // Private
        ///////////////////////////////////////////////////////////////////

        ///////////////////////////////////////////////////////////////////
        // CogRecord key constants
        ///////////////////////////////////////////////////////////////////
        private struct CogRecordKeyConstants
        {
            /// <summary>
            /// These keys identify the input and train subrecords in both record trees.
            /// </summary>
            public readonly static string InputImage = @"InputImage";
            public readonly static string TrainImage = @"TrainImage";
        }

        private void ThrowIfDisposed(string methodName)
        {
            if (mIsDisposed)
            {
                // The method name is passed so the exception names the member that was called
                // after disposal.
                throw (new ObjectDisposedException(@"Cog3DAlignTool", methodName));
            }
        }

        private void ClearLastRunCache()
        {
            mInputVD_LastRun = null;
        }

        private void CacheLastRunRecordData()
        {
            Cog3DAlignLastRunRecordDiagConstants lastSetting = LastRunRecordDiagEnable;
            // When both bits are set, deep copy wins. For example, All (-1) has both bits set and
            // takes the deep-copy branch.
            bool enableDeepCopy = (0 != (lastSetting & Cog3DAlignLastRunRecordDiagConstants.InputVisionDataDeepCopy));
            bool enableByRef = (0 != (lastSetting & Cog3DAlignLastRunRecordDiagConstants.InputVisionDataByReference));

            if (enableDeepCopy)
            {
                // deep copy input image.
                IPellaRioData icvd = InputVisionData;
                // With deep copy enabled and no input, the cache stays null after
                // ClearLastRunCache.
                if (icvd != null)
                {
                    mInputVD_LastRun = Module1.CopyVisionData(icvd);
                }
            }
            else if (enableByRef)
            {
                // The by-reference branch stores the same object, so later edits to that input
                // show in the last-run record.
                mInputVD_LastRun = mInputVD;
            }
        }

        private void HookEvents(Cog3DAlignPattern pattern)
        {
            if (pattern != null)
            {
                pattern.Changed += OnPatternChanged;
            }
        }

        private void UnhookEvents(Cog3DAlignPattern pattern)
        {
            if (pattern != null)
            {
                pattern.Changed -= OnPatternChanged;
            }
        }

        private void OnPatternChanged(object sender, CogChangedEventArgs e)
        {
            // Only current-record invalidation is relayed from the pattern; its other flags are
            // not forwarded as tool changes.
            if ((e.StateFlags & SfInvalidateCurrentRecord) != 0)
            {
                OnChanged(SfInvalidateCurrentRecord);
            }
        }

        private ICogImage GetImageFromICVD(IPellaRioData icvd)
        {
            if (icvd == null)
                return null;

            // If conversion yields null, the data is used directly when it is an ICogImage.
            // Otherwise the result is null.
            CogImage16Range cog16range = Module1.ToImage16Range(icvd, false);
            if (cog16range == null)
                return (icvd as ICogImage);
            return cog16range;
        }
    }

}
