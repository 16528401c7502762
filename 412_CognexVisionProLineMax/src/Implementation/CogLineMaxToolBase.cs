/*
 * Provides the shared machinery for LineMax tools that work over several fields of view (FOVs).
 * Derived tools supply parallel per-FOV collections of images, regions, masks with offsets and
 * expected-line-normal graphic managers, and this base checks that they all have one count.
 * InternalRun first clears the previous last-run data, then caches inputs according to the
 * LastRunRecordDiagEnable_ bits, runs the CogLineMax parameters through the abstract
 * InvokeExecute, and builds outlier contours from the results. Current and last-run records walk
 * those collections in lockstep, one image record per FOV. A property watcher pushes
 * RunParams.ExpectedLineNormal into every FOV graphic manager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.LineMax.Implementation.Internal;
using Cognex.VisionPro.LineMax.Implementation.Resources;

namespace Cognex.VisionPro.LineMax.Implementation
{
    /// <summary>
    ///     An abstract class that uses IEnumerable collections for input arguments and FOV results.
    ///     Derived tools provide those collections.
    /// </summary>
    [Serializable()]
    public abstract class CogLineMaxToolBase : CogToolBase
    {
        /// <summary>
        /// Base bit for this class's state flags. Each public flag below is Sf0 shifted left by one
        /// more place, so the five flags are distinct single bits that can be OR-ed together and
        /// passed to OnChanged to say which part of the tool changed.
        /// </summary>
        private const long Sf0 = 32L;
        public const long SfRunParams = Sf0;
        public const long SfCurrentRecordEnable = Sf0 << 1;
        public const long SfLastRunRecordEnable = Sf0 << 2;
        public const long SfLastRunRecordDiagEnable = Sf0 << 3;
        public const long SfResults = Sf0 << 4;
        /// <summary>
        /// First bit not used here, one place above SfResults, so derived tools can define their
        /// own flags without colliding with these; it hides the base class's SfNextSf.
        /// </summary>
        protected new const long SfNextSf = SfResults << 1;

        /// <summary>
        ///     Whether the object is disposed.
        /// </summary>
        [NonSerialized()] private protected bool mIsDisposed = false;

        /// <summary>
        ///     Holds the value of the <see cref="RunParams"/> property.
        /// </summary>
        private CogLineMax mRunParams;

        /// <summary>
        /// Watches the property path RunParams.ExpectedLineNormal, built from nameof, and routes
        /// its Changed event to OnExpectedLineNormalReplaced. It is not serialized, so every
        /// constructor creates it again, and DisposeHelper unhooks and disposes it.
        /// </summary>
        [NonSerialized()] private CogPropertyWatcher mExpectedLineNormalRefWatcher;

        /// <summary>
        /// The last-run snapshots are filled during InternalRun by CacheLastRunRecordInputData and
        /// CacheLastRunRecordResultData, and they are read by InternalCreateLastRunRecord. A null
        /// field means that item was not captured for the last run, either because its diagnostic
        /// bit was off or because no images were cached.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.CopyNever)] private IEnumerable<ICogImage> mInputImages_LastRun = null;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.CopyNever)] private IEnumerable<ICogRegion> mRegions_LastRun = null;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.CopyNever)] private IEnumerable<CogMaskGraphic> mImageMasks_LastRun = null;
        /// <summary>
        /// The outlier contours are kept only when they hold at least one segment. Otherwise they
        /// are null, so the last-run record leaves out the entry.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.CopyNever)] private CogGeneralContour mConsideredOutliers_LastRun = null;
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.CopyNever)] private CogGeneralContour mUnconsideredOutliers_LastRun = null;
        /// <summary>
        /// Set from InvokeExecute by InternalRun and cleared at the start of every run. It is
        /// exposed read-only through Results.
        /// </summary>
        [CogSerializationOptionsAttribute(CogSerializationOptionsConstants.CopyNever)] private CogLineMaxResults mResults = null;

        /// <summary>
        /// Per-FOV inputs supplied by the derived tool. All six collections must have the same
        /// count, with item i of each belonging to FOV i. ValidateInternalFOVCollections enforces
        /// this, and the record and cache code enumerate them side by side on that assumption.
        /// </summary>
        private protected abstract IEnumerable<ICogImage> InnerInputImages { get; }
        private protected abstract IEnumerable<ICogRegion> InnerRegions { get; }
        private protected abstract IEnumerable<CogImage8Grey> InnerInputImageMasks { get; }
        private protected abstract IEnumerable<int> InnerInputImageMaskOffsetXs { get; }
        private protected abstract IEnumerable<int> InnerInputImageMaskOffsetYs { get; }
        private protected abstract IEnumerable<CogLineNormalGraphicManager> InnerExpectedLineNormalGraphicManagers { get; }

        /// <summary>
        /// Keys for the sub-records placed under each per-FOV image record.
        /// </summary>
        private protected struct CogRecordKeyConstants
        {
            public static readonly string InputImage = "InputImage";
            public static readonly string Region = "Region";
            public static readonly string ImageMask = "InputImageMask";
            public static readonly string ExpectedLineNormal = "ExpectedLineNormal";
            public static readonly string CompositeResultGraphics = "CompositeResultGraphics";
            public static readonly string ConsideredOutliers = "ConsideredOutliers";
            public static readonly string UnconsideredOutliers = "UnconsideredOutliers";
        }
        /// <summary>
        /// The derived tool supplies the key and annotation of the image record for a zero-based
        /// FOV index, so each FOV gets its own record name.
        /// </summary>
        private protected abstract string InputImageRecordKey(int index);
        private protected abstract string InputImageRecordAnnotation(int index);

        #region serialization
        // //////////////////////////////////////////////////////////////

        protected CogLineMaxToolBase(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            // The success flag guards against a half-built object. If building the watcher throws,
            // the finally block disposes the base before the exception propagates.
            var success = false;
            try
            {
                // The watcher is NonSerialized, so a deserialized tool gets a new one here.
                // Without it, changes to the expected normal would not reach the graphic managers.
                mExpectedLineNormalRefWatcher = new CogPropertyWatcher(this, nameof(RunParams) + "." + nameof(CogLineMax.ExpectedLineNormal));
                mExpectedLineNormalRefWatcher.Changed += OnExpectedLineNormalReplaced;
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        protected CogLineMaxToolBase(CogLineMaxToolBase other) : base(other)
        {
            var success = false;
            try
            {
                // The argument checks sit inside the try, so a failure still reaches the cleanup
                // in finally; base(other) has already run by this point.
                if (other is null)
                {
                    throw new ArgumentNullException(nameof(other));
                }
                if (other.mIsDisposed)
                {
                    throw new ObjectDisposedException(other.GetType().Name, nameof(other));
                }

                // Run parameters, last-run snapshots, outlier contours and results are all rebuilt
                // from other's objects through their constructors instead of sharing other's
                // references.
                this.mRunParams = other.mRunParams is object ?
                                    new CogLineMax(other.mRunParams)
                                    : null;

                mExpectedLineNormalRefWatcher = new CogPropertyWatcher(this, nameof(RunParams) + "." + nameof(CogLineMax.ExpectedLineNormal));
                mExpectedLineNormalRefWatcher.Changed += OnExpectedLineNormalReplaced;

                // Images are duplicated with CopyImage. An image that is neither 8-bit nor 16-bit
                // grey becomes a null entry, which keeps the count aligned with the FOV lists.
                if (other.mInputImages_LastRun is object)
                {
                    var images = new CogSerializableCollectionBase<ICogImage>();
                    foreach (ICogImage oneimage in other.mInputImages_LastRun)
                    {
                        images.Add(CopyImage(oneimage));
                    }
                    mInputImages_LastRun = images;
                }
                else
                {
                    mInputImages_LastRun = null;
                }

                // Regions are kept only when images were kept, because each region is cloned
                // against its matching copied image for the record display. The two enumerators
                // advance together, and running out of images before regions throws.
                if (other.mRegions_LastRun is object && mInputImages_LastRun is object)
                {
                    var regions = new CogSerializableCollectionBase<ICogRegion>();
                    var otheritems = other.mRegions_LastRun.GetEnumerator();
                    var itemitems = mInputImages_LastRun.GetEnumerator();
                    while (otheritems.MoveNext())
                    {
                        if (!itemitems.MoveNext())
                        {
                            throw new NotSupportedException("FOV collections must have same item count");
                        }
                        ICogRegion otheritem = otheritems.Current;
                        ICogImage itemitem = itemitems.Current;

                        // A null region or a null copied image gives a null entry, so later
                        // entries still line up with their FOV positions.
                        regions.Add((otheritem is object && itemitem is object) ?
                                        CogToolUtility.CloneRegionForInspectionRecord(otheritem, itemitem, CogColorConstants.DarkGreen)
                                        : null);
                    }
                    mRegions_LastRun = regions;
                }
                else
                {
                    mRegions_LastRun = null;
                }

                // Masks also depend on images being present. Each non-null mask graphic is rebuilt
                // through its constructor, and null entries stay null.
                if (other.mImageMasks_LastRun is object && mInputImages_LastRun is object)
                {
                    var masks = new CogSerializableCollectionBase<CogMaskGraphic>();
                    foreach (var othermask in other.mImageMasks_LastRun)
                    {
                        masks.Add(othermask is object ? new CogMaskGraphic(othermask) : null);
                    }
                    mImageMasks_LastRun = masks;
                }
                else
                {
                    mImageMasks_LastRun = null;
                }

                var otherConsideredOutliers = other.mConsideredOutliers_LastRun;
                this.mConsideredOutliers_LastRun = otherConsideredOutliers is object ? new CogGeneralContour(otherConsideredOutliers) : null;
                var otherUnconsideredOutliers = other.mUnconsideredOutliers_LastRun;
                this.mUnconsideredOutliers_LastRun = otherUnconsideredOutliers is object ? new CogGeneralContour(otherUnconsideredOutliers) : null;

                var otherResult = other.mResults;
                // Results are copied only when other has any; otherwise this tool also starts with
                // no results.
                this.mResults = otherResult is object ? new CogLineMaxResults(otherResult) : null;

                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Makes an independent image for the last-run record. 8-bit and 16-bit grey images are
        /// rebuilt through their copy constructors. Any other image type, and null, returns null,
        /// which the callers store as a null FOV entry.
        /// </summary>
        protected static ICogImage CopyImage(ICogImage src)
        {
            if (src is CogImage8Grey srcas8bit)
            {
                return new CogImage8Grey(srcas8bit);
            }
            if (src is CogImage16Grey srcas16bit)
            {
                return new CogImage16Grey(srcas16bit);
            }
            return null;
        }

        /// <summary>
        ///     Initialize with default property values.
        /// </summary>
        protected CogLineMaxToolBase()
        {
            // A default tool starts with fresh run parameters and with no last-run data or
            // results.
            mRunParams = new CogLineMax();
            mInputImages_LastRun = null;
            mRegions_LastRun = null;
            mImageMasks_LastRun = null;
            mResults = null;

            var success = false;
            try
            {
                // Validation reads the derived class's abstract collections from inside this base
                // constructor. Derived overrides therefore have to return valid collections before
                // their own constructor bodies run. Empty or mismatched collections throw, and the
                // finally then disposes the base.
                ValidateInternalFOVCollections();

                mExpectedLineNormalRefWatcher = new CogPropertyWatcher(this, nameof(RunParams) + "." + nameof(CogLineMax.ExpectedLineNormal));
                mExpectedLineNormalRefWatcher.Changed += OnExpectedLineNormalReplaced;

                // Record enable masks are set only on this path. The deserialization and copy
                // constructors get them from the base instead.
                InitializeRunRecordSettings();

                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        private void InitializeRunRecordSettings()
        {
            // Default enable masks are stored into the base tool's int fields. The typed
            // properties below read and write these same fields.
            CurrentRecordEnable_ = 15;
            LastRunRecordEnable_ = 6;
            LastRunRecordDiagEnable_ = 53;
            // The diagnostic mask for the last run's last run starts equal to the last-run
            // diagnostic mask.
            LastRunLastRunRecordDiagEnable_ = LastRunRecordDiagEnable_;
        }

        /// <summary>
        ///     After deserialization, checks that the FOV collections provided by the derived tool are consistent.
        /// </summary>
        /// <param name="sender"></param>
        public override void OnDeserialization(object sender)
        {
            // Base deserialization finishes first, so the derived collections exist before they
            // are checked. A mismatch throws from here.
            base.OnDeserialization(sender);

            ValidateInternalFOVCollections();
        }

        /// <summary>
        ///     Called by the public Dispose() method and the Finalize method. Dispose() invokes this method
        ///     with disposing=true.   Finalize invokes this method with disposing=false. When disposing==true,
        ///     this method can reference other objects. When disposing==false, this method should only
        ///     reference unmanaged data.
        ///
        ///     Normally, Dispose() will be called and handle the cleanup.  However, just in case...
        /// </summary>
        /// <param name="disposing">true if the object is being disposed but not when this Dispose is invoked via Finalize</param>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            // Managed cleanup happens only on an explicit Dispose. base.Dispose(true) runs in
            // finally even if DisposeHelper throws.
            if (disposing)
            {
                try
                {
                    // Release unmanaged resources.
                    // Release managed resources.
                    DisposeHelper();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Release unmanaged resources.
                base.Dispose(false);
            }
        }

        /// <summary>
        ///     Part of the Dispose pattern as explained at
        ///     http://msdn.microsoft.com/en-us/library/fs2xkftw.aspx
        ///
        ///     Since we don't have unmanaged resources, we don't want Finalize.  However, we do need Dispose()
        ///     and this is it.  Also, maybe in the future a derived class might need to modify the
        ///     cleanup process. So, the existence of this routine is convenient.
        /// </summary>
        private void DisposeHelper()
        {
            // Guarded by mIsDisposed, so repeated Dispose calls unhook and dispose the watcher
            // only once. Once the flag is set, every property and override here throws
            // ObjectDisposedException.
            if (!mIsDisposed)
            {
                mExpectedLineNormalRefWatcher.Changed -= OnExpectedLineNormalReplaced;
                mExpectedLineNormalRefWatcher.SafeDispose();
                mIsDisposed = true;
            }
        }
        #endregion
        #region parameters
        /// <summary>
        /// <para>Gets or sets the CogLineMax run-time parameters.</para>
        /// </summary>
        [
        CogFilterThreshold(CogFilterThresholdConstants.ToolClassHidden)
        ]
        public CogLineMax RunParams
        {
            get
            {
                if (this.mIsDisposed)
                {
                    // The exception is named after the method in the current stack frame, which is
                    // found at run time through StackTrace.
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                return this.mRunParams;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                // This is a reference comparison. Assigning the instance already held raises no
                // change. A different instance raises SfRunParams even if it holds equal values.
                if (!ReferenceEquals(value, this.mRunParams))
                {
                    this.mRunParams = value;
                    OnChanged(SfRunParams);
                }
            }
        }

        /// <summary>
        /// <para>Gets or sets a value that indicates whether GetCurrentRecord method returns and how much record information.</para>
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.ToolClassAdvanced)]
        public CogLineMaxCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                // A typed view over the int mask CurrentRecordEnable_ kept by the base tool. The
                // cast does not check whether the value is a defined constant.
                return (CogLineMaxCurrentRecordConstants)CurrentRecordEnable_;
            }
                
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                // A change raises this property's flag together with SfCreateCurrentRecord, so
                // listeners learn both that the setting moved and that the current record is
                // affected.
                if ((int)value != this.CurrentRecordEnable_)
                {
                    this.CurrentRecordEnable_ = (int)value;
                    this.OnChanged(SfCurrentRecordEnable | SfCreateCurrentRecord);
                }
            }
        }

        /// <summary>
        /// <para>Gets or sets a value that indicates whether GetLastRunRecord method returns and how much record information.</para>
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.ToolClassAdvanced)]
        public CogLineMaxLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                return (CogLineMaxLastRunRecordConstants)LastRunRecordEnable_;
            }

            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                if ((int)value != this.LastRunRecordEnable_)
                {
                    this.LastRunRecordEnable_ = (int)value;
                    // Raises SfCreateLastRunRecord together with its own flag, as
                    // CurrentRecordEnable does for the current record.
                    this.OnChanged(SfLastRunRecordEnable | SfCreateLastRunRecord);
                }
            }
        }

        /// <summary>
        /// Indicates whether the tool saves some diagnostic items in the last run record for every GetLastRunRecord.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.ToolClassAdvanced)]
        public CogLineMaxLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                return (CogLineMaxLastRunRecordDiagConstants)this.LastRunRecordDiagEnable_;
            }
            set
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                // Raises only its own flag. The new mask is read by CacheLastRunRecordInputData
                // and CacheLastRunRecordResultData, so it shapes the last-run data starting with
                // the next InternalRun.
                if ((int)value != this.LastRunRecordDiagEnable_)
                {
                    this.LastRunRecordDiagEnable_ = (int)value;
                    this.OnChanged(SfLastRunRecordDiagEnable);
                }
            }
        }

        /// <summary>
        /// Output result from the last run.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.ToolClassHidden)]
        public CogLineMaxResults Results
        {
            get
            {
                if (this.mIsDisposed)
                {
                    throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                }
                // Null before any run completes, and after a run that failed once the old results
                // had been cleared.
                return this.mResults;
            }
        }
#endregion
#region run record
        /// <summary>
        /// Virtual method to store tool's current run-time state in a <see cref="Cognex.VisionPro.ICogRecord"/>.
        /// </summary>
        /// <param name="newRecord">The supplied record instance to be filled with state nodes</param>
        /// <param name="currentRecordEnable">The flags for what sub-nodes are desired.</param>
        protected override void InternalCreateCurrentRecord(ICogRecord newRecord, int currentRecordEnable)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
            }
            // The null-conditional calls give null enumerators when a derived collection is null.
            // The loop below then enumerates all six together, and position i in each describes
            // FOV i.
            IEnumerator<ICogImage> innerInputImages = InnerInputImages?.GetEnumerator();
            IEnumerator<ICogRegion> innerRegions = InnerRegions?.GetEnumerator();
            IEnumerator<CogImage8Grey> innerInputImageMasks = InnerInputImageMasks?.GetEnumerator();
            IEnumerator<int> innerInputImageMaskOffsetXs = InnerInputImageMaskOffsetXs?.GetEnumerator();
            IEnumerator<int> innerInputImageMaskOffsetYs = InnerInputImageMaskOffsetYs?.GetEnumerator();
            IEnumerator<CogLineNormalGraphicManager> innerExpectedLineNormalGraphicManagers = InnerExpectedLineNormalGraphicManagers?.GetEnumerator();

            // The (byte) cast keeps only the low eight bits of the masked value. When no AllImages
            // bit is set, the record gets no per-FOV sub-records at all.
            if ((byte)(currentRecordEnable & (int)CogLineMaxCurrentRecordConstants.AllImages) != 0)
            {
                var ix = 0;
                while (innerInputImages.MoveNext())
                {
                    // Every other list must yield an item whenever the image list does. If any
                    // list runs out first, an exception is thrown.
                    if (!innerRegions.MoveNext() || !innerInputImageMasks.MoveNext() || !innerInputImageMaskOffsetXs.MoveNext() || !innerInputImageMaskOffsetYs.MoveNext() || !innerExpectedLineNormalGraphicManagers.MoveNext())
                    {
                        throw new Exception("Internal FOV lists out of sync");
                    }

                    var subrecordkey = InputImageRecordKey(ix);
                    var subrecordannotation = InputImageRecordAnnotation(ix);
                    // One image record is created per FOV even when its image is null. A null
                    // image gets no region, mask or normal sub-records.
                    var inputImageRecord = new CogRecord(subrecordkey, typeof(ICogImage), CogRecordUsageConstants.Result, false, innerInputImages.Current, subrecordannotation);
                    if (innerInputImages.Current is object)
                    {
                        if ((byte)(currentRecordEnable & (int)CogLineMaxCurrentRecordConstants.Region) != 0)
                        {
                            if (innerRegions.Current is object)
                            {
                                // The derived tool's region object itself is the content, with the
                                // Calibration usage.
                                inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.Region, innerRegions.Current.GetType(), CogRecordUsageConstants.Calibration, true, innerRegions.Current, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkRegionOfInterest)));
                            }
                        }
                        if ((byte)(currentRecordEnable & (int)CogLineMaxCurrentRecordConstants.Mask) != 0)
                        {
                            if (innerInputImageMasks.Current is object)
                            {
                                // The mask image and its X and Y offsets are wrapped in a new
                                // CogMaskGraphic each time the record is built.
                                var maskGraphic = new CogMaskGraphic();
                                maskGraphic.Image = innerInputImageMasks.Current;
                                maskGraphic.OffsetX = innerInputImageMaskOffsetXs.Current;
                                maskGraphic.OffsetY = innerInputImageMaskOffsetYs.Current;
                                maskGraphic.Color = unchecked((CogColorConstants)0xFFFFFFFF);
                                inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.ImageMask, typeof(CogMaskGraphic), CogRecordUsageConstants.Result, false, maskGraphic, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkImageMask)));
                            }
                        }
                        if ((byte)(currentRecordEnable & (int)CogLineMaxCurrentRecordConstants.ExpectedLineNormal) != 0)
                        {
                            // The null-conditional check skips FOVs whose manager, or the
                            // manager's graphic, is missing.
                            if (innerExpectedLineNormalGraphicManagers.Current?.LineNormalGraphic is object)
                            {
                                var linenormalgraphic = innerExpectedLineNormalGraphicManagers.Current.LineNormalGraphic;
                                inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.ExpectedLineNormal, linenormalgraphic.GetType(), CogRecordUsageConstants.Calibration, true, linenormalgraphic, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkExpectedLineNormal)));
                            }
                        }
                    }
                    // Records are appended in FOV order, and ix matches the index passed to
                    // InputImageRecordKey and InputImageRecordAnnotation.
                    newRecord.SubRecords.Add(inputImageRecord);
                    ix++;
                }
            }
        }

        /// <summary>
        /// Virtual method to store tool's last run-time state in a <see cref="Cognex.VisionPro.ICogRecord"/>.
        /// </summary>
        /// <param name="newRecord">
        /// The supplied record instance to be filled with state nodes.
        /// </param>
        protected override void InternalCreateLastRunRecord(ICogRecord newRecord, int lastRunRecordEnable, int lastRunRecordDiagEnable)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
            }
            // Built from the snapshots cached in InternalRun, not from the current inputs, so the
            // record shows the inputs as they were for that run. When no images were cached, no
            // per-FOV records are produced.
            var inputImages = mInputImages_LastRun?.GetEnumerator();
            var regions = mRegions_LastRun?.GetEnumerator();
            var imageMasks = mImageMasks_LastRun?.GetEnumerator();
            var ix = 0;
            while (inputImages is object && inputImages.MoveNext())
            {
                // Regions and masks are optional. When they were cached, each must yield an item
                // for every image, or an exception is thrown.
                if ((regions is object && !regions.MoveNext()) || (imageMasks is object && !imageMasks.MoveNext()))
                {
                    throw new Exception("Internal FOV lists out of sync");
                }

                var subrecordkey = InputImageRecordKey(ix);
                var subrecordannotation = InputImageRecordAnnotation(ix);
                var inputImageRecord = new CogRecord(subrecordkey, typeof(ICogImage), CogRecordUsageConstants.Diagnostic, false, inputImages.Current, subrecordannotation);
                if (inputImages.Current is object)
                {
                    if (regions is object && regions.Current is object)
                    {
                        inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.Region, regions.Current.GetType(), CogRecordUsageConstants.Diagnostic, false, regions.Current, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkRegionOfInterest)));
                    }
                    if (imageMasks is object && imageMasks.Current is object)
                    {
                        inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.ImageMask, imageMasks.Current.GetType(), CogRecordUsageConstants.Diagnostic, false, imageMasks.Current, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkImageMask)));
                    }

                    // The outlier contours hold segments from all FOVs. The same contour objects
                    // are attached to each FOV record whose image is present.
                    if (mConsideredOutliers_LastRun is object)
                    {
                        var consideredoutliers = mConsideredOutliers_LastRun;
                        inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.ConsideredOutliers, consideredoutliers.GetType(), CogRecordUsageConstants.Diagnostic, false, consideredoutliers, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkConsideredOutliersUltimatelyNotUsed)));
                    }
                    if (mUnconsideredOutliers_LastRun is object)
                    {
                        var unconsideredoutliers = mUnconsideredOutliers_LastRun;
                        inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.UnconsideredOutliers, unconsideredoutliers.GetType(), CogRecordUsageConstants.Diagnostic, false, unconsideredoutliers, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkUnconsideredOutliers)));
                    }
                    // Composite result graphics are added only when some last-run enable bit is
                    // set and results exist. The record's content is null here, and building it is
                    // left to the adapter, which is handed the results and the lastRunRecordEnable
                    // flags.
                    if (lastRunRecordEnable != 0)
                    {
                        var results = mResults;
                        if (results is object)
                        {
                            inputImageRecord.SubRecords.Add(new CogRecord(CogRecordKeyConstants.CompositeResultGraphics, typeof(CogGraphicCollection), CogRecordUsageConstants.Result, false, null, CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkCompositeResultGraphics), new CogLastRunFromResultGraphicsAdapter(results), lastRunRecordEnable));
                        }
                    }
                }
                newRecord.SubRecords.Add(inputImageRecord);
                ix++;
            }
        }

        /// <summary>
        /// Record constructor that produces the composite result graphics from a CogLineMaxResults
        /// when asked, rather than storing ready-made graphics in the record.
        /// </summary>
        private class CogLastRunFromResultGraphicsAdapter : ICogRecordConstructor
        {
            private CogLineMaxResults _factory; 
            /// <summary>
            /// Used by Copy. The new adapter gets its own results object through the
            /// CogLineMaxResults copy constructor.
            /// </summary>
            public CogLastRunFromResultGraphicsAdapter(CogLastRunFromResultGraphicsAdapter other)
            {
                if (other is null)
                {
                    throw new ArgumentNullException(nameof(other));
                }
                this._factory = new CogLineMaxResults(other._factory);
            }
            public CogLastRunFromResultGraphicsAdapter(CogLineMaxResults resultGraphicFactory)
            {
                // The field is assigned before the null check, but a null argument still throws,
                // so no adapter ever exists with a null source.
                _factory = resultGraphicFactory;
                if (resultGraphicFactory is null)
                {
                    throw new ArgumentNullException(nameof(resultGraphicFactory));
                }
            }
            static void cfConvert(CogLineMaxLastRunRecordConstants src, ref CogLineMaxResultGraphicConstants dest)
            {
                dest = CogLineMaxResultGraphicConstants.None;
                dest |= (byte)(src & CogLineMaxLastRunRecordConstants.FoundLines) != 0 ? CogLineMaxResultGraphicConstants.FoundLine : CogLineMaxResultGraphicConstants.None;
                dest |= (byte)(src & CogLineMaxLastRunRecordConstants.FoundLineSegments) != 0 ? CogLineMaxResultGraphicConstants.FoundLineSegment : CogLineMaxResultGraphicConstants.None;
                dest |= (byte)(src & CogLineMaxLastRunRecordConstants.Inliers) != 0 ? CogLineMaxResultGraphicConstants.Inliers : CogLineMaxResultGraphicConstants.None;
            }

            /// <summary>
            /// Maps the FoundLines, FoundLineSegments and Inliers record bits to the matching
            /// result-graphic bits. For example, flags with FoundLines and Inliers set give
            /// FoundLine | Inliers, and TipText is then added. If none of the three is set,
            /// record.Content is left as it was. Otherwise every result contributes its graphics to
            /// one new collection.
            /// </summary>
            public virtual void ConstructContent(ICogRecord record, int flags)
            {
                var constantsFromLastRunRecordConstants = CogLineMaxResultGraphicConstants.None;
                constantsFromLastRunRecordConstants |= ((flags & (int)CogLineMaxLastRunRecordConstants.FoundLines) != 0) ? CogLineMaxResultGraphicConstants.FoundLine : 0;
                constantsFromLastRunRecordConstants |= ((flags & (int)CogLineMaxLastRunRecordConstants.FoundLineSegments) != 0) ? CogLineMaxResultGraphicConstants.FoundLineSegment : 0;
                constantsFromLastRunRecordConstants |= ((flags & (int)CogLineMaxLastRunRecordConstants.Inliers) != 0) ? CogLineMaxResultGraphicConstants.Inliers : 0;
                if (constantsFromLastRunRecordConstants != 0)
                {
                    constantsFromLastRunRecordConstants |= CogLineMaxResultGraphicConstants.TipText;
                    var compositeGraphics = new CogGraphicCollection();
                    foreach (var result in _factory)
                    {
                        compositeGraphics.Add(result.CreateResultGraphics(constantsFromLastRunRecordConstants));
                    }
                    record.Content = compositeGraphics;
                }
            }

            /// <summary>
            /// Only content is built; this adapter adds no annotation and no sub-records.
            /// </summary>
            public virtual void ConstructAnnotation(ICogRecord record, int flags)
            {
            }

            public virtual void ConstructSubRecords(ICogRecord pRecord, int flags)
            {
            }

            /// <summary>
            /// The copy gets its own results object instead of sharing this adapter's.
            /// </summary>
            public virtual ICogRecordConstructor Copy()
            {
                return new CogLastRunFromResultGraphicsAdapter(this);
            }
        }
#endregion
#region run-time
        /// <summary>
        /// Virtual method called by CogToolBase.Run to do the tool's work.
        /// </summary>
        /// <param name="msg">
        /// If it fails at run-time, the tool should return a string describing why it failed in <paramref name="msg"/>.
        /// </param>
        /// <returns>
        /// Returns a state flag. During its work, <see cref="Run"/> will raise and/or lower this flag's state.  When Run is finished
        /// this method should return the summary result.
        /// </returns>
        /// <seealso cref="CogToolResultConstants">Return a summary result</seealso>
        protected override CogToolResultConstants InternalRun(ref string msg)
        {
            CogChangedEventSuspender chEventsSuspender = null;
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
            }
            // Every OnChanged call of the run happens inside this using block, and the suspender
            // is disposed even when the run throws.
            using (chEventsSuspender = new CogChangedEventSuspender(this))
            {
                // The order matters. Old last-run data and results are cleared first, so a run
                // that throws leaves no stale data from an earlier run. Inputs are cached before
                // execution, so the record shows what was actually run.
                this.PurgeLastRunRecordData();
                if (this.mResults is object)
                {
                    this.mResults = null;
                    this.OnChanged(SfResults);
                }
                this.CacheLastRunRecordInputData();
                OnChanged(SfCreateLastRunRecord);
                // The null-parameter check comes after the inputs are cached. Even this failure
                // therefore leaves last-run input data in place.
                if (this.mRunParams is null)
                {
                    throw new CogToolNoOperatorException();
                }

                // Counts are checked again on every run, and a mismatch throws before
                // InvokeExecute is called.
                this.ValidateInternalFOVCollections();
                var results = this.InvokeExecute(this.mRunParams);

                this.mResults = results;

                // Outlier contours need both the results and the cached images, because each
                // outlier is mapped through its FOV image's transform.
                CacheLastRunRecordResultData(results);
                this.OnChanged(SfResults | SfCreateLastRunRecord);
            }
            // Failures surface as exceptions. A run that gets this far always reports Accept.
            return CogToolResultConstants.Accept;
        }

        /// <summary>
        /// Ignores change notifications whose state flags lack the tested bit. Otherwise it copies
        /// the current expected normal to every FOV's graphic manager, and the value is null when
        /// RunParams is null.
        /// </summary>
        private void OnExpectedLineNormalReplaced(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & 8L) != 0)
            {
                foreach (var graphicManager in InnerExpectedLineNormalGraphicManagers)
                {
                    graphicManager.NormalAngle = RunParams?.ExpectedLineNormal;
                }
            }
        }

        /// <summary>
        /// Requires at least one image, and exactly the image count in every other per-FOV
        /// collection. For example, two images with one region throws. Count() enumerates each
        /// collection, and a null collection makes Count() throw ArgumentNullException.
        /// </summary>
        protected void ValidateInternalFOVCollections()
        {
            var imgCount = InnerInputImages.Count();
            if (imgCount < 1)
            {
                throw new NotSupportedException("Must have at least one FOV");
            }
            if (InnerRegions.Count() != imgCount)
            {
                throw new NotSupportedException("FOV collections must have same item count");
            }
            if (InnerInputImageMasks.Count() != imgCount)
            {
                throw new NotSupportedException("FOV collections must have same item count");
            }
            if (InnerInputImageMaskOffsetXs.Count() != imgCount)
            {
                throw new NotSupportedException("FOV collections must have same item count");
            }
            if (InnerInputImageMaskOffsetYs.Count() != imgCount)
            {
                throw new NotSupportedException("FOV collections must have same item count");
            }
            if (InnerExpectedLineNormalGraphicManagers.Count() != imgCount)
            {
                throw new NotSupportedException("FOV collections must have same item count");
            }
        }
        /// <summary>
        /// The derived tool runs the LineMax operation over its FOVs with the given parameters and
        /// returns the results that InternalRun stores.
        /// </summary>
        private protected abstract CogLineMaxResults InvokeExecute(CogLineMax runParams);

        /// <summary>
        /// Identity function, used when the last-run record should reference the live input images
        /// instead of copies.
        /// </summary>
        private static ICogImage RefImage(ICogImage src)
        {
            return src;
        }

        private void CacheLastRunRecordInputData()
        {
            // Bit 1 of LastRunRecordDiagEnable_ selects copying each image. Failing that, bit 0
            // selects keeping references. With neither bit set, no images are cached, so no
            // regions, masks or outlier contours are kept either, since each of those needs
            // mInputImages_LastRun. A mask with both bits set copies, because bit 1 is tested
            // first.
            Func<ICogImage, ICogImage> imgCopy = ((LastRunRecordDiagEnable_ >> 1) & 1) != 0
                        ? CopyImage
                        : ((LastRunRecordDiagEnable_ & 1) != 0 ? RefImage : (Func<ICogImage, ICogImage>)null);
            if (imgCopy is object)
            {
                var images = new CogSerializableCollectionBase<ICogImage>();
                var enumerator = InnerInputImages.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    var newItem = imgCopy(enumerator.Current);
                    images.Add(newItem);
                }
                mInputImages_LastRun = images;
            }
            else
            {
                mInputImages_LastRun = null;
            }

            // Bit 2 enables caching regions. Each region is cloned against the matching current
            // input image for display in dark green, and a null region or image gives a null
            // entry.
            if (((LastRunRecordDiagEnable_ >> 2) & 1) != 0)
            {
                if (mInputImages_LastRun is object)
                {
                    var regions = new CogSerializableCollectionBase<ICogRegion>();
                    var enumerator = InnerRegions.GetEnumerator();
                    var imageEnumerator = InnerInputImages.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        if (!imageEnumerator.MoveNext())
                        {
                            throw new NotSupportedException("FOV collections must have same item count");
                        }
                        ICogRegion srcitem = enumerator.Current;
                        ICogImage imageitem = imageEnumerator.Current;

                        regions.Add(srcitem is object && imageitem is object ? CogToolUtility.CloneRegionForInspectionRecord(srcitem, imageitem, CogColorConstants.DarkGreen) : null);
                    }
                    this.mRegions_LastRun = regions;
                }
                else
                {
                    this.mRegions_LastRun = null;
                }
            }
            else
            {
                mRegions_LastRun = null;
            }
            // Bit 3 enables caching masks. Each non-null mask image is copied into a new mask
            // graphic with its offsets, and null masks stay null entries so positions still match
            // FOVs.
            if (((LastRunRecordDiagEnable_ >> 3) & 1) != 0)
            {
                if (mInputImages_LastRun is object)
                {
                    var masks = new CogSerializableCollectionBase<CogMaskGraphic>();
                    var maskEnumerator = InnerInputImageMasks.GetEnumerator();
                    var offsetXEnumerator = InnerInputImageMaskOffsetXs.GetEnumerator();
                    var offsetYEnumerator = InnerInputImageMaskOffsetYs.GetEnumerator();
                    while (maskEnumerator.MoveNext())
                    {
                        if (!offsetXEnumerator.MoveNext())
                        {
                            throw new NotSupportedException("FOV collections must have same item count");
                        }
                        if (!offsetYEnumerator.MoveNext())
                        {
                            throw new NotSupportedException("FOV collections must have same item count");
                        }
                        CogImage8Grey srcitem = maskEnumerator.Current;

                        var itemmask = srcitem is null ? null : new CogMaskGraphic();
                        if (itemmask is object)
                        {
                            itemmask.Image = new CogImage8Grey(srcitem);
                            itemmask.OffsetX = offsetXEnumerator.Current;
                            itemmask.OffsetY = offsetYEnumerator.Current;
                            itemmask.Color = unchecked((CogColorConstants)0xffffffff);
                        }
                        masks.Add(itemmask);
                    }
                    this.mImageMasks_LastRun = masks;
                }
                else
                {
                    this.mImageMasks_LastRun = null;
                }
            }
            else
            {
                mImageMasks_LastRun = null;
            }
        }

        private void CacheLastRunRecordResultData(CogLineMaxResults results)
        {
            // Bit 4 enables the considered-outlier contour, drawn in cyan, with one interactive
            // segment per outlier.
            if (((LastRunRecordDiagEnable_ >> 4) & 1) != 0
                && results is object && mInputImages_LastRun is object
                )
            {
                var newGeneralContour = new CogGeneralContour();
                newGeneralContour.Interactive = true;
                newGeneralContour.MouseCursor = CogStandardCursorConstants.Instructional;
                newGeneralContour.Color = CogColorConstants.Cyan;
                newGeneralContour.TipText = CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkConsideredOutlierUltimatelyNotUsed);
                foreach (var item in results.ConsideredOutliers)
                {
                    // FOVIndex picks the cached image of the outlier's FOV. ElementAt walks the
                    // collection, and an index past its end throws.
                    var fovImageAtOutlierFovIndex = mInputImages_LastRun.ElementAt(item.FOVIndex);
                    Debug.Assert(fovImageAtOutlierFovIndex is object);
                    // Null cached images come from CopyImage on an unsupported type. Debug builds
                    // assert on them, and release builds skip the outlier.
                    if (fovImageAtOutlierFovIndex is null)
                    {
                        continue;
                    }
                    // The outlier point is mapped through the image's transform between the two
                    // named spaces into the space the code calls pixels. The segment is built
                    // there, and its ends are mapped back with the inverse transform.
                    var transform = fovImageAtOutlierFovIndex.GetTransform("#", ".");
                    // The segment runs perpendicular to the gradient direction. The gradient angle
                    // is turned by −π/2 and then carried through the transform's linear part at
                    // the origin.
                    var angle = transform.LinearTransform(0, 0).MapAngle(item.GradientDirection - Math.PI / 2);
                    double pixelX, pixelY;
                    transform.MapPoint(item.X, item.Y, out pixelX, out pixelY);
                    // Half the projection length goes on each side, so the segment is
                    // ProjectionLengthInPixels long and centred on the outlier. For example, a
                    // length of 10 at angle 0 puts the ends 5 pixels either side along x.
                    var len = item.ProjectionLengthInPixels * 0.5;
                    var x0 = Math.Cos(angle) * len;
                    var y0 = Math.Sin(angle) * len;

                    double x1, y1, x2, y2;
                    transform.InvertBase().MapPoint(pixelX - x0, pixelY - y0, out x1, out y1);
                    transform.InvertBase().MapPoint(x0 + pixelX, y0 + pixelY, out x2, out y2);
                    newGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.None, x1, y1, CogGeneralContourVertexConstants.None, x2, y2);
                }
                // An empty contour is dropped, so the last-run record leaves out the entry instead
                // of showing an empty graphic.
                if (newGeneralContour.SegmentCount > 0)
                {
                    this.mConsideredOutliers_LastRun = newGeneralContour;
                }
                else
                {
                    this.mConsideredOutliers_LastRun = null;
                }
            }
            else
            {
                this.mConsideredOutliers_LastRun = null;
            }
            // Bit 5 enables the unconsidered-outlier contour, drawn in blue. Its segments are
            // built in the same way as those for considered outliers.
            if (((LastRunRecordDiagEnable_ >> 5) & 1) != 0
                && results is object && mInputImages_LastRun is object
                )
            {
                var newGeneralContour = new CogGeneralContour();
                newGeneralContour.Interactive = true;
                newGeneralContour.MouseCursor = CogStandardCursorConstants.Instructional;
                newGeneralContour.Color = CogColorConstants.Blue;
                newGeneralContour.TipText = CogLocalizer.GetString(typeof(CogLineMaxResourceKeys), CogLineMaxResourceKeys.RkUnconsideredOutlier);
                foreach (var item in results.UnconsideredOutliers)
                {
                    var fovImageAtOutlierFovIndex = mInputImages_LastRun.ElementAt(item.FOVIndex);
                    Debug.Assert(fovImageAtOutlierFovIndex is object);
                    if (fovImageAtOutlierFovIndex is null)
                    {
                        continue;
                    }
                    var transform = fovImageAtOutlierFovIndex.GetTransform("#", ".");
                    var angle = transform.LinearTransform(0, 0).MapAngle(item.GradientDirection - Math.PI / 2);
                    double pixelX, pixelY;
                    transform.MapPoint(item.X, item.Y, out pixelX, out pixelY);
                    var len = item.ProjectionLengthInPixels * 0.5;
                    var x0 = Math.Cos(angle) * len;
                    var y0 = Math.Sin(angle) * len;

                    double x1, y1, x2, y2;
                    transform.InvertBase().MapPoint(pixelX - x0, pixelY - y0, out x1, out y1);
                    transform.InvertBase().MapPoint(x0 + pixelX, y0 + pixelY, out x2, out y2);
                    newGeneralContour.AddLineSegment(null, CogGeneralContourVertexConstants.None, x1, y1, CogGeneralContourVertexConstants.None, x2, y2);
                }
                if (newGeneralContour.SegmentCount > 0)
                {
                    this.mUnconsideredOutliers_LastRun = newGeneralContour;
                }
                else
                {
                    this.mUnconsideredOutliers_LastRun = null;
                }
            }
            else
            {
                this.mUnconsideredOutliers_LastRun = null;
            }
        }

        /// <summary>
        /// Clears every last-run snapshot and raises SfCreateLastRunRecord. Results are cleared
        /// separately by InternalRun, so this alone leaves Results unchanged.
        /// </summary>
        private void PurgeLastRunRecordData()
        {
            mInputImages_LastRun = null;
            mRegions_LastRun = null;
            mImageMasks_LastRun = null;
            this.mConsideredOutliers_LastRun = null;
            this.mUnconsideredOutliers_LastRun = null;
            OnChanged(SfCreateLastRunRecord);
        }
#endregion
    }
}
