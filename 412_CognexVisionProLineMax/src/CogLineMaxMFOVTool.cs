using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.LineMax.Implementation;
using Cognex.VisionPro.LineMax.Implementation.Internal;

namespace Cognex.VisionPro.LineMax
{
    /// <summary>
    /// <para>
    /// <b>CogLineMaxMFOVTool</b> is a VisionPro tool that finds points along a straight line segment over one or more fields of view (FOVs).
    /// </para>
    /// <para>
    /// The table summarizes the value of classes and interfaces related to the
    /// <b>CogLineMaxMFOVTool</b> tool:
    /// </para>
    /// <list type="table">
    /// <listheader>
    /// <term>Class Name</term>
    /// <description>Description</description>
    /// </listheader>
    /// <item>
    /// <term>CogLineMaxMFOVTool</term>
    /// <description>
    /// A tool that finds points along a straight line segment. There is one input image, region, input image mask and pair of mask offsets per FOV.
    /// </description>
    /// </item>
    /// <item>
    /// <term>CogLineMax</term>
    /// <description>
    /// The run param object for the CogLineMaxMFOVTool object. All the "run" parameter values are specified in this class.
    /// </description>
    /// </item>
    /// <item>
    /// <term>CogLineMaxResults</term>
    /// <description>
    /// This object is the result of the invocation of the Execute method of the CogLineMax run param object.
    /// </description>
    /// </item>
    /// </list>
    /// <para>
    /// In your VisionPro application, you would typically use the CogLineMaxMFOVTool tool as follows:
    /// <list type="number">
    /// <item>
    /// <term>Instantiate a CogLineMaxMFOVTool object.</term>
    /// </item>
    /// <item>
    /// <term>Set NumFOV to the number of fields of view to process.</term>
    /// </item>
    /// <item>
    /// <term>
    /// Specify a grey-scale input image per FOV with InputImages.
    /// </term>
    /// </item>
    /// <item>
    /// <term>If desired, specify a region per FOV with Regions, and optionally an input image mask per FOV with InputImageMasks, InputImageMaskOffsetXs and InputImageMaskOffsetYs.</term>
    /// </item>
    /// <item>
    /// <term>Optionally set the run parameter values through RunParams.</term>
    /// </item>
    /// <item>
    /// <term>Run the tool and access the results.</term>
    /// </item>
    /// </list>
    /// </para>
    /// </summary>
    /// <seealso cref="CogLineMax"/>
    /// <seealso cref="CogLineMaxResults"/>
    [CogDefaultToolInputTerminal(0,  "InputImages.Item[0]",  "InputImages.Item[0]")] [CogDefaultToolOutputTerminal(0,  "Results.Item[0].GetLine()",  "Results.Item[0].GetLine()")] [CogDefaultToolOutputTerminal(1,  "Results.Item[0].GetLineSegment()",  "Results.Item[0].GetLineSegment()")] [Serializable] [Editor("Cognex.VisionPro.LineMax.CogLineMaxMFOVEditV2, Cognex.VisionPro.LineMax.Controls , Version=87.0.0.0 , Culture=neutral, PublicKeyToken=ef0f902af9dee505",  "System.Windows.Forms.Control, System.Windows.Forms, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b77a5c561934e089")]
    public class CogLineMaxMFOVTool : CogLineMaxToolBase
    {
        /// <summary>
        /// This filter threshold constant has the value 1024L.
        /// </summary>
        private const long Sf0 = 1024L;
        
        /// <summary>
        /// This filter threshold constant has the value 1024L. See the CogTool.FilterThreshold.
        /// </summary>
        /// <filterthreshold>
        /// When this filter threshold is activated, the Changed signal indicates
        /// the number of field of views has changed.
        /// </filterthreshold>
        public const long NumFovChangeCode = 1024L;
        
        /// <summary>
        /// This filter threshold constant has the value 2048L. See the CogTool.FilterThreshold.
        /// </summary>
        protected const long SfNextSf = 2048L;

        /// <summary>
        /// This is the specification of the input images.
        /// </summary>
        /// <seealso cref="InputImages"/>
/* Getter-only. Values are set with the InputImages indexable property collection.*/       [CogSerializationOptions(CogSerializationOptionsConstants.IgnoreOnThisType)] private CogSerializableCollectionBase<ICogImage> mInputImages;
        
        /// <summary>
        /// This is the specification of the regions of operation.
        /// </summary>
        /// <seealso cref="Regions"/>
        private CogSerializableCollectionBase<ICogRegion> mRegions;
        
        /// <summary>
        /// This is the specification of the input image masks.
        /// </summary>
        /// <seealso cref="InputImageMasks"/>
        private CogSerializableCollectionBase<CogImage8Grey> mInputImageMasks;
        
        /// <summary>
        /// This is the specification of the input image mask offset X's.
        /// </summary>
        /// <seealso cref="InputImageMaskOffsetXs"/>
        private CogSerializableCollectionBase<int> mInputImageMaskOffsetXs;
        
        /// <summary>
        /// This is the specification of the input image mask offset Y's.
        /// </summary>
        /// <seealso cref="InputImageMaskOffsetYs"/>
        private CogSerializableCollectionBase<int> mInputImageMaskOffsetYs;
        
        /// <summary>
        /// This is the specification of the expected line-normal graphic managers, one per FOV.
        /// </summary>
        private CogSerializableCollectionBase<CogLineNormalGraphicManager> mExpectedLineNormalGraphicManagers;
        
        /// <summary>
        /// This represents the input images as an enumerable interface and as a collection interface.
        /// </summary>
        /// <seealso cref="InputImages"/>
        [NonSerialized] private CogIndexableCollection<ICogImage> mIndexableInputImages;
        
        /// <summary>
        /// This represents the regions as an enumerable interface and as a collection interface.
        /// </summary>
        /// <seealso cref="Regions"/>
        [NonSerialized] private CogIndexableCollection<ICogRegion> mIndexableRegions;
        
        /// <summary>
        /// This represents the input image masks as an enumerable interface and as a collection interface.
        /// </summary>
        /// <seealso cref="InputImageMasks"/>
        [NonSerialized] private CogIndexableCollection<CogImage8Grey> mIndexableInputImageMasks;
        
        /// <summary>
        /// This represents the input image mask offset X's as an enumerable interface and as a collection interface.
        /// </summary>
        /// <seealso cref="InputImageMaskOffsetXs"/>
        [NonSerialized] private CogIndexableCollection<int> mIndexableInputImageMaskOffsetXs;
        
        /// <summary>
        /// This represents the input image mask offset Y's as an enumerable interface and as a collection interface.
        /// </summary>
        /// <seealso cref="InputImageMaskOffsetYs"/>
        [NonSerialized] private CogIndexableCollection<int> mIndexableInputImageMaskOffsetYs;
        
        /// <summary>
        /// This is the construct for InputImages serialization.
        /// </summary>
        protected CogLineMaxMFOVTool(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt)
        {
            bool bThrew = true;
            try
            {
                // Serialized data can come without input images, because mInputImages is marked to
                // be ignored when this type is serialized. In that case the list is rebuilt with
                // one null image per stored region, so its length again matches the other per-FOV
                // collections.
                if (mInputImages == null)
                {
                    // This line needs mRegions to have been restored by the base deserialization.
                    // If it is null here, the call throws and the finally block disposes the tool.
                    int regCount = mRegions.Count();
                    mInputImages = new CogSerializableCollectionBase<ICogImage>();
                    if (regCount > 0)
                    {
                        for (int i = regCount; i > 0; --i)
                        {
                            mInputImages.Add(null);
                        }
                    }
                }
                // The indexable wrappers and their event hooks are [NonSerialized], so they do not
                // survive deserialization. They are rebuilt here over the restored collections, in
                // the same order the other constructors use.
                mIndexableInputImages = MakeIndexable(mInputImages);
                mIndexableRegions = MakeIndexable(mRegions);
                mIndexableInputImageMasks = MakeIndexable(mInputImageMasks);
                mIndexableInputImageMaskOffsetXs = MakeIndexable(mInputImageMaskOffsetXs);
                mIndexableInputImageMaskOffsetYs = MakeIndexable(mInputImageMaskOffsetYs);
                HookEvents(mIndexableInputImages);
                HookEvents(mIndexableRegions);
                HookEvents(mIndexableInputImageMasks);
                HookEvents(mIndexableInputImageMaskOffsetXs);
                HookEvents(mIndexableInputImageMaskOffsetYs);
                bThrew = false;
            }
            finally
            {
                // Any exception before bThrew is cleared disposes the partly built object, and the
                // exception still propagates to the caller.
                if (bThrew) Dispose(true);
            }
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="other"> The tool to copy.</param>
        /// <seealso cref="NumFOV"/>
        /// <seealso cref="InputImages"/>
        /// <seealso cref="Regions"/>
        /// <seealso cref="InputImageMasks"/>
        /// <seealso cref="InputImageMaskOffsetXs"/>
        /// <seealso cref="InputImageMaskOffsetYs"/>
        public CogLineMaxMFOVTool(CogLineMaxMFOVTool other) : base(other)
        {
            bool bThrew = true;
            try
            {
                if (other == null) throw new ArgumentNullException("other");
                // The disposed check on the source comes before any of its collections are read.
                if (other.mIsDisposed) throw new ObjectDisposedException("CogLineMaxMFOVTool", "other");

                mInputImages = new CogSerializableCollectionBase<ICogImage>();
                for (int ii = 0; ii < other.mInputImages.Count; ++ii)
                {
                    // Each non-null image is copied with CopyImage, so the copy and the source do
                    // not share the same image object. Null entries stay null, which keeps the
                    // indexes lined up.
                    mInputImages.Add((other.mInputImages[ii] != null) ? CopyImage(other.mInputImages[ii]) : null);
                }

                mRegions = new CogSerializableCollectionBase<ICogRegion>();
                for (int ii = 0; ii < other.mRegions.Count; ++ii)
                {
                    // Each region is cloned together with the source image at the same index, for
                    // the inspection record. This reads other.mInputImages[ii], so it assumes the
                    // source has at least as many images as regions.
                    mRegions.Add((other.mRegions[ii] != null) ? CogToolUtility.CloneRegionForInspectionRecord(other.mRegions[ii], other.mInputImages[ii], CogColorConstants.DarkGreen) : null);
                }

                mInputImageMasks = new CogSerializableCollectionBase<CogImage8Grey>();
                for (int ii = 0; ii < other.mInputImageMasks.Count; ++ii)
                {
                    // Masks are copied through the CogImage8Grey copy constructor. Null masks stay
                    // null.
                    mInputImageMasks.Add((other.mInputImageMasks[ii] != null) ? new CogImage8Grey(other.mInputImageMasks[ii]) : null);
                }

                mInputImageMaskOffsetXs = new CogSerializableCollectionBase<int>();
                for (int ii = 0; ii < other.mInputImageMaskOffsetXs.Count; ++ii)
                {
                    mInputImageMaskOffsetXs.Add(other.mInputImageMaskOffsetXs[ii]);
                }

                mInputImageMaskOffsetYs = new CogSerializableCollectionBase<int>();
                for (int ii = 0; ii < other.mInputImageMaskOffsetYs.Count; ++ii)
                {
                    mInputImageMaskOffsetYs.Add(other.mInputImageMaskOffsetYs[ii]);
                }

                mExpectedLineNormalGraphicManagers = new CogSerializableCollectionBase<CogLineNormalGraphicManager>();
                // New graphic managers are made instead of copying the source's, one for each of
                // the source's managers. Each one is linked to the copied image at the same index
                // and to this tool's RunParams, which base(other) has already set up.
                for (int ii = 0; ii < other.mExpectedLineNormalGraphicManagers.Count; ++ii)
                {
                    var manager = new CogLineNormalGraphicManager();
                    manager.NormalAngle = (RunParams != null) ? RunParams.ExpectedLineNormal : null;
                    // This index into mInputImages assumes the source had at least as many images
                    // as managers. Otherwise it throws, and the tool is disposed.
                    manager.Image = mInputImages[ii];
                    mExpectedLineNormalGraphicManagers.Add(manager);
                }
                
                mIndexableInputImages = MakeIndexable(mInputImages);
                mIndexableRegions = MakeIndexable(mRegions);
                mIndexableInputImageMasks = MakeIndexable(mInputImageMasks);
                mIndexableInputImageMaskOffsetXs = MakeIndexable(mInputImageMaskOffsetXs);
                mIndexableInputImageMaskOffsetYs = MakeIndexable(mInputImageMaskOffsetYs);
                HookEvents(mIndexableInputImages);
                HookEvents(mIndexableRegions);
                HookEvents(mIndexableInputImageMasks);
                HookEvents(mIndexableInputImageMaskOffsetXs);
                HookEvents(mIndexableInputImageMaskOffsetYs);

                // The lengths of the per-FOV collections are checked only after everything has
                // been copied and hooked. A failure here still leads to disposal through bThrew.
                ValidateInternalFOVCollections();

                bThrew = false;
            }
            finally
            {
                if (bThrew) Dispose(true);
            }
        }

        /// <summary>
        /// A default constructor that sets the input images, regions, input image masks, input image mask X and Y offsets and the expected line normal graphic managers to collections holding a single default FOV.
        /// </summary>
        /// <seealso cref="NumFOV"/>
        /// <seealso cref="InputImages"/>
        /// <seealso cref="Regions"/>
        /// <seealso cref="InputImageMasks"/>
        /// <seealso cref="InputImageMaskOffsetXs"/>
        /// <seealso cref="InputImageMaskOffsetYs"/>
        public CogLineMaxMFOVTool()
            : base()
        {
            // Each per-FOV collection starts with one default entry: null for images, regions and
            // masks, and 0 for the offsets. This matches the default NumFOV of 1.
            mInputImages = MakeDefaultFOVCollection<ICogImage>();
            mRegions = MakeDefaultFOVCollection<ICogRegion>();
            mInputImageMasks = MakeDefaultFOVCollection<CogImage8Grey>();
            mInputImageMaskOffsetXs = MakeDefaultFOVCollection<int>();
            mInputImageMaskOffsetYs = MakeDefaultFOVCollection<int>();
            // Unlike the other collections, the manager list starts with a real object rather than
            // null, so that index 0 can be set up just below.
            mExpectedLineNormalGraphicManagers = MakeFOVCollection(new CogLineNormalGraphicManager());
            mIndexableInputImages = MakeIndexable(mInputImages);
            mIndexableRegions = MakeIndexable(mRegions);
            mIndexableInputImageMasks = MakeIndexable(mInputImageMasks);
            mIndexableInputImageMaskOffsetXs = MakeIndexable(mInputImageMaskOffsetXs);
            mIndexableInputImageMaskOffsetYs = MakeIndexable(mInputImageMaskOffsetYs);

            bool bThrew = true;
            try
            {
                HookEvents(mIndexableInputImages);
                HookEvents(mIndexableRegions);
                HookEvents(mIndexableInputImageMasks);
                HookEvents(mIndexableInputImageMaskOffsetXs);
                HookEvents(mIndexableInputImageMaskOffsetYs);
                // This relies on RunParams being non-null after base(). The other constructors and
                // NumFOV check for null instead.
                mExpectedLineNormalGraphicManagers[0].NormalAngle = RunParams.ExpectedLineNormal;
                // This sets the initial image, which is null. After this, the manager follows the
                // image at index 0 through the ReplacedItem hook.
                mExpectedLineNormalGraphicManagers[0].Image = mInputImages[0];
                bThrew = false;
            }
            finally
            {
                if (bThrew) Dispose(true);
            }
        }

        // PROPERTIES
        /// <summary>
        /// This is the number of inspection areas, field of views, to process.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is 1.
        /// </para>
        /// </value>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when value is less than 1.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        /// <seealso cref="NumFovChangeCode"/>
        [CogFilterThreshold(CogFilterThresholdConstants.NeverNotify)]
        public int NumFOV
        {
            get
            {
                // NumFOV is read from mInputImages alone. The other per-FOV collections are
                // expected to have the same length.
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                return (int)mInputImages.Count;
            }
            set
            {
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                // A count below 1 is rejected before anything changes, so there is always at least
                // one FOV. Index 0 can therefore be read safely elsewhere, as the default
                // constructor does.
                if (value < 1) throw new ArgumentOutOfRangeException("NumFOVs", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGE_2, "value", 1));
                if (((int)value) != ((int)mInputImages.Count))
                {
                    // Each pass adds or removes exactly one FOV, so the loop runs until the image
                    // count equals value. For example, going from 3 to 1 removes index 2 and then
                    // index 1, and going from 1 to 3 appends index 1 and then index 2.
                    while (((int)mInputImages.Count) != ((int)value))
                    {
                        int origFovCount = ((int)mInputImages.Count);
                        // All six per-FOV collections must stay the same length as mInputImages,
                        // because every index names the same field of view in each of them. This
                        // check only fires in debug builds; release builds carry on even if the
                        // lengths differ.
                        byte allSame = (byte)((System.Convert.ToByte((((int)mRegions.Count) == origFovCount)) &
                                               System.Convert.ToByte((((int)mInputImageMasks.Count) == origFovCount)) &
                                               System.Convert.ToByte((((int)mInputImageMaskOffsetXs.Count) == origFovCount)) &
                                               System.Convert.ToByte((((int)mInputImageMaskOffsetYs.Count) == origFovCount)) &
                                               System.Convert.ToByte((((int)mExpectedLineNormalGraphicManagers.Count) == origFovCount))));
                        Debug.Assert(allSame != 0);
                        if (((int)mInputImages.Count) < ((int)value))
                        {
                            mInputImages.Add(null);
                            mRegions.Add(null);
                            mInputImageMasks.Add(null);
                            mInputImageMaskOffsetXs.Add(0);
                            mInputImageMaskOffsetYs.Add(0);
                            mExpectedLineNormalGraphicManagers.Add(new CogLineNormalGraphicManager());
                            CogCoordinateSpaceAngle normal = (RunParams != null) ? RunParams.ExpectedLineNormal : null;
                            // The new manager is always the last entry, at origFovCount, because
                            // the count is read before the Add calls. It takes the current
                            // expected line normal from RunParams, or null when RunParams is null.
                            mExpectedLineNormalGraphicManagers[origFovCount].NormalAngle = normal;
                            // The image here is always null, since a null image was just added at
                            // this index. The manager gets its real image later, through
                            // OnInputImagesReplacedItem.
                            mExpectedLineNormalGraphicManagers[origFovCount].Image = mInputImages[origFovCount];
                        }
                        else
                        {
                            // Views are removed only from the end, so the lower indexes and their
                            // images, regions, masks and offsets keep their positions.
                            int lastFov = origFovCount - 1;
                            mInputImages.RemoveAt(lastFov);
                            mRegions.RemoveAt(lastFov);
                            mInputImageMasks.RemoveAt(lastFov);
                            mInputImageMaskOffsetXs.RemoveAt(lastFov);
                            mInputImageMaskOffsetYs.RemoveAt(lastFov);
                            mExpectedLineNormalGraphicManagers.RemoveAt(lastFov);
                        }
                    }
                    // A single Changed event is raised after the loop, however many FOVs were
                    // added or removed. It carries the FOV-count code together with bit 1L, the
                    // same bit that item replacements raise. When the count is unchanged, no event
                    // is raised.
                    OnChanged(NumFovChangeCode | 1L);
                }
            }
        }

        /// <summary>
        /// This is the input image indexable iterator.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is <see langword="null"/> for all index values.
        /// If NumFOVs > 1, set InputImages.Item[xxx] with an images state.
        /// </para>
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        /// <seealso cref="CogFilterThresholdConstants.AllValues"/>
        [CogFilterThreshold(CogFilterThresholdConstants.AllValues)]
        public CogIndexableCollection<ICogImage> InputImages
        {
            get 
            {
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                return mIndexableInputImages;
            }
        }

        /// <summary>
        /// This is the region indexable iterator.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is <see langword="null"/> for all index values.
        /// If that's not what you require, set Regions.Item[xxx] with your own region.
        /// </para>
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        /// <seealso cref="CogFilterThresholdConstants.AllValues"/>
        [CogFilterThreshold(CogFilterThresholdConstants.AllValues)]
        public CogIndexableCollection<ICogRegion> Regions
        {
            get
            {
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                return mIndexableRegions;
            }
        }

        /// <summary>
        /// This is the input image mask indexable iterator.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is <see langword="null"/> for all index values.
        /// If that's not what you require, set InputImageMasks.Item[xxx] with an images state.
        /// </para>
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        [CogFilterThreshold(CogFilterThresholdConstants.NeverNotify)]
        public CogIndexableCollection<CogImage8Grey> InputImageMasks
        {
            get 
            {
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                return mIndexableInputImageMasks;
            }
        }

        /// <summary>
        /// This is the input image mask X offset indexable iterator.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is 0 for all index values.
        /// If that's not what you require, set InputImageMaskOffsetXs.Item[xxx] with a value that makes sense.
        /// </para>
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        [CogFilterThreshold(CogFilterThresholdConstants.NeverNotify)]
        public CogIndexableCollection<int> InputImageMaskOffsetXs
        {
            get 
            {
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                return mIndexableInputImageMaskOffsetXs;
            }
        }

        /// <summary>
        /// This is the input image mask Y offset indexable iterator.
        /// </summary>
        /// <value>
        /// <para>
        /// The default value is 0 for all index values.
        /// If that's not what you require, set InputImageMaskOffsetYs.Item[xxx] with a value that makes sense.
        /// </para>
        /// </value>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        [CogFilterThreshold(CogFilterThresholdConstants.NeverNotify)]
        public CogIndexableCollection<int> InputImageMaskOffsetYs
        {
            get 
            {
                if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
                return mIndexableInputImageMaskOffsetYs;
            }
        }

        /// <summary>
        /// This is the clone of the tool. 
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// Thrown when the object is disposed.
        /// </exception>
        protected override object Clone()
        {
            if (mIsDisposed) throw new ObjectDisposedException(new StackTrace().GetFrame(0).GetMethod().Name);
            return new CogLineMaxMFOVTool(this);
        }

        // *IMPLEMENTATION OF ABSTRACT MEMBERS*
        private protected override IEnumerable<ICogImage> InnerInputImages
        {
            get { return mInputImages; }
        }
        private protected override IEnumerable<ICogRegion> InnerRegions
        {
            get { return mRegions; }
        }
        private protected override IEnumerable<CogImage8Grey> InnerInputImageMasks
        {
            get { return mInputImageMasks; }
        }
        private protected override IEnumerable<int> InnerInputImageMaskOffsetXs
        {
            get { return mInputImageMaskOffsetXs; }
        }
        private protected override IEnumerable<int> InnerInputImageMaskOffsetYs
        {
            get { return mInputImageMaskOffsetYs; }
        }
        private protected override IEnumerable<CogLineNormalGraphicManager> InnerExpectedLineNormalGraphicManagers
        {
            get { return mExpectedLineNormalGraphicManagers; }
        }
        private protected override string InputImageRecordKey(int index)
        {
            int num_index = (int)index;
            // The record key is InputImage followed by the FOV index, for example an index of 2
            // gives InputImage2. This keeps a separate key for each FOV.
            return CogRecordKeyConstants.InputImage + num_index.ToString();
        }
        private protected override string InputImageRecordAnnotation(int index)
        {
            return CogLocalizer.FormatString(typeof(Implementation.Resources.CogLineMaxResourceKeys), Implementation.Resources.CogLineMaxResourceKeys.RkStrInputImageX, index);
        }
        private protected override CogLineMaxResults InvokeExecute(CogLineMax runParams)
        {
            // The raw collections are passed to Execute, not the indexable wrappers, so every FOV
            // is run in index order. Null regions and masks are passed on unchanged.
            return runParams.Execute(mInputImages, mRegions, mInputImageMasks, mInputImageMaskOffsetXs, mInputImageMaskOffsetYs);
        }

        // *EVENT CALLBACKS*
        private void OnInputImagesReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            // A replaced index is expected to exist in the manager list. This holds only while the
            // image and manager collections have the same length.
            Debug.Assert(((byte)((e.Index < mExpectedLineNormalGraphicManagers.Count) ? 1 : 0)) != 0);
            // The graphic manager is updated before the Changed event is raised, so anything that
            // reacts to the event already sees the new image.
            mExpectedLineNormalGraphicManagers[e.Index].Image = (ICogImage)e.NewValue;
            OnInputsReplacedItem<CogIndexableCollection<ICogImage>>(sender, e);
        }
        private void OnInputsReplacedItem<T>(object sender, CogCollectionReplaceEventArgs e) => OnChanged(1L);

        // *EVENT HOOK LOGIC*
        private void HookEvents<T>(CogIndexableCollection<T> collection)
        {
            // The generic overload is used for regions, masks and offsets. For images, overload
            // resolution picks the non-generic ICogImage overload, which also keeps the graphic
            // managers in step.
            if (collection != null) collection.ReplacedItem += new CogCollectionReplaceEventHandler(OnInputsReplacedItem<T>);
        }
        private void HookEvents(CogIndexableCollection<ICogImage> images)
        {
            if (images != null) images.ReplacedItem += new CogCollectionReplaceEventHandler(OnInputImagesReplacedItem);
        }
        private void UnhookEvents<T>(CogIndexableCollection<T> collection)
        {
            // Removing the handler only works if the same overload is used as when it was added.
            // Otherwise the delegate does not match and the handler stays attached.
            if (collection != null) collection.ReplacedItem -= new CogCollectionReplaceEventHandler(OnInputsReplacedItem<T>);
        }
        private void UnhookEvents(CogIndexableCollection<ICogImage> images)
        {
            if (images != null) images.ReplacedItem -= new CogCollectionReplaceEventHandler(OnInputImagesReplacedItem);
        }

        // *DEFAULT FOV COLLECTION MAKERS*
        private static CogSerializableCollectionBase<T> MakeDefaultFOVCollection<T>()
        {
            CogSerializableCollectionBase<T> collectionBase = new CogSerializableCollectionBase<T>();
            T defaultFOV = default(T);
            collectionBase.Add(defaultFOV);
            return collectionBase;
        }

        // *FOV NON-DEFAULT COLLECTION MAKERS*
        private static CogSerializableCollectionBase<T> MakeFOVCollection<T>(T item)
        {
            CogSerializableCollectionBase<T> collectionBase = new CogSerializableCollectionBase<T>();
            collectionBase.Add(item);
            return collectionBase;
        }

        // *INDEXABLE COLLECTION MAKERS*
        private static CogIndexableCollection<int> MakeIndexable(CogSerializableCollectionBase<int> innerCollection) => CogIndexableCollection<int>.CreateInstance(innerCollection); 
        private static CogIndexableCollection<CogImage8Grey> MakeIndexable(CogSerializableCollectionBase<CogImage8Grey> innerCollection) => CogIndexableCollection<CogImage8Grey>.CreateInstance(innerCollection); 
        private static CogIndexableCollection<ICogRegion> MakeIndexable(CogSerializableCollectionBase<ICogRegion> innerCollection) => CogIndexableCollection<ICogRegion>.CreateInstance(innerCollection);
        private static CogIndexableCollection<ICogImage> MakeIndexable(CogSerializableCollectionBase<ICogImage> innerCollection) => CogIndexableCollection<ICogImage>.CreateInstance(innerCollection);
    }
}

namespace Cognex.VisionPro.LineMax.Implementation.Internal
{
    [Serializable]
    internal class MorphableSerializationHelper : ISerializable
    {
        private readonly string _fieldKey;
        private readonly object _fieldValue;

        protected MorphableSerializationHelper(SerializationInfo info, string fieldKey, Type fieldType)
        {
            _fieldKey = fieldKey;
            // The stored value is read under the given key and written back under the same key in
            // GetObjectData. This lets the value be re-serialized without knowing its concrete
            // type.
            _fieldValue = info.GetValue(fieldKey, fieldType);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(_fieldKey, _fieldValue);
        }
        
        public virtual object FieldValue => _fieldValue;
    }
    [Serializable]
    internal class Morphable1SerializationHelper : MorphableSerializationHelper
    {
        /// <summary>
        /// This helper always reads and writes the field named _item, typed as Object.
        /// </summary>
        protected Morphable1SerializationHelper(SerializationInfo info, StreamingContext context)
            : base(info, "_item", typeof(Object))
        {
        }
    }
}
