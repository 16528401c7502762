/*
 * Wraps native blob-analysis results in managed objects: CogBlobScene owns a pointer to a 256-byte
 * native results block and hands out that block, or the scene description and single blobs inside
 * it, through accessors, most of which throw when nothing is there. CogBlobResult pairs a scene
 * reference with a zero-based blob ID and a filtered-out flag. Its measurement members check
 * disposal, then check that a scene exists, then call the matching scene method: GetMeasure,
 * GetLabel, GetNumChildren, GetBoundary, GetBoundingBox or GetMedian. CogBlobResultCollection is a
 * fixed-size array of such results, created empty and filled by SetItem, and exposed through
 * ICollection and a range-checked indexer. Copying a collection copies the first result's scene
 * once and makes every new result share it, while copying one result copies its scene for that
 * result alone. In all three types, both Dispose and the finalizer end in Dispose1.
 */
namespace Cognex.VisionPro.Blob
{
    using System;
    using System.Runtime.Serialization;
    using Cognex.VisionPro;
    using Cognex.VisionPro.Implementation;
    using Cognex.VisionPro.Implementation.Resources;

    [Serializable]
    public partial class CogBlobScene : CogSerializableObjectBase, IDisposable,  ICloneable
    {
        /// <summary>
        /// Not written by the formatter. The public and internal accessors check it and throw
        /// ObjectDisposedException, except the three OrThrow methods.
        /// </summary>
        [NonSerialized] private bool mIsDisposed;
        private bool mSavedSegmentedImage;
        private bool mSavedSegmentedImageBeforeMasking;
        private bool mSavedSegmentedImageBeforeMorphology;
        /// <summary>
        /// Both constructors start this at "." and the setter accepts any value, including null.
        /// </summary>
        private string mSelectedSpaceName;
        private ICogTransform2D mSelectedFromPixelSpaceTransform;
        /// <summary>
        /// The setter stores the caller's reference as given, but the copy constructor gives each
        /// copy its own image through CopyBase.
        /// </summary>
        private ICogImage mInputImageNoPixels;

        static private String strInputImagePixelSpace = "_InputImage#";
        static private String strAddInputImagePixelSpace = "VisionProAlnevanIsAddingASpecialName#InputImage#";

        #region Private construction/copying/destruction

        /// <summary>
        /// The formatter skips this pointer because it is NonSerialized, so GetObjectData writes it
        /// explicitly through Module1.aqk. Null means the scene has no native results.
        /// </summary>
        [NonSerialized]
        private unsafe ccBlob2Results* mNorbelorResults;

        /// <summary>
        /// Deep copy: the flags are copied, the space name is copied as a new string, the transform
        /// and image are copied through CopyBase, and the native results are copied into a new
        /// 256-byte block.
        /// </summary>
        public unsafe CogBlobScene(CogBlobScene Other)
        {
            // Every field is set before the null check because a finalizer still runs on an object
            // whose constructor threw, and it must then find a null native pointer.
            mIsDisposed = false;
            mSavedSegmentedImage = false;
            mSavedSegmentedImageBeforeMasking = false;
            mSavedSegmentedImageBeforeMorphology = false;
            mSelectedSpaceName = ".";
            mSelectedFromPixelSpaceTransform = null;
            mInputImageNoPixels = null;
            mNorbelorResults = null;

            if (Other == null)
            {
                // A null source throws ArgumentException, not ArgumentNullException, with the
                // argument name quoted in the localized message.
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\""));
            }
            mSavedSegmentedImage = Other.mSavedSegmentedImage;
            mSavedSegmentedImageBeforeMasking = Other.mSavedSegmentedImageBeforeMasking;
            mSavedSegmentedImageBeforeMorphology = Other.mSavedSegmentedImageBeforeMorphology;
            // If the source name is null, the copy keeps the default "." instead of null.
            if (Other.mSelectedSpaceName != null)
                mSelectedSpaceName = String.Copy(Other.mSelectedSpaceName);
            ICogTransform2D ot = Other.mSelectedFromPixelSpaceTransform;
            if (ot != null)
                mSelectedFromPixelSpaceTransform = (ICogTransform2D) ot.CopyBase();
            ICogImage oi = Other.mInputImageNoPixels;
            if (oi != null)
                mInputImageNoPixels = (ICogImage)oi.CopyBase(CogImageCopyModeConstants.CopyPixels);

            {
                // A source scene with no native results yields a copy whose mNorbelorResults stays
                // null, and the OrThrow accessors on that copy throw InvalidOperationException.
                if (Other.mNorbelorResults != null)
                {
                    // The size 256 must match the size passed to Module1.delete in the finally
                    // blocks of both constructors.
                    ccBlob2Results* pNewNORBELORResult = (ccBlob2Results*)Module1.@new(256);
                    // If copying the native results fails or returns null, the finally frees the
                    // raw block so it does not leak; once mNorbelorResults holds it, the scene owns it.
                    try {
                        if (pNewNORBELORResult != null)
                        {
                            // The value bgr returns is stored as the scene's results pointer. A
                            // null return leaves the field null and triggers the free below.
                            mNorbelorResults = Module1.bgr(pNewNORBELORResult, Other.mNorbelorResults);
                        }
                    } finally { if (mNorbelorResults == null) Module1.delete(pNewNORBELORResult, 256); }
                }
            }

            // Keeps Other reachable until its native pointer has been read, so the garbage
            // collector cannot finalize it while the copy is in progress.
            GC.KeepAlive(Other);
        }

        /// <summary>
        /// Starts with fresh native results and no input image or transform, all three saved-image
        /// flags false and the space name ".".
        /// </summary>
        public unsafe CogBlobScene()
        {
            mIsDisposed = false;
            mSavedSegmentedImage = false;
            mSavedSegmentedImageBeforeMasking = false;
            mSavedSegmentedImageBeforeMorphology = false;
            mSelectedSpaceName = ".";
            mSelectedFromPixelSpaceTransform = null;
            mInputImageNoPixels = null;
            mNorbelorResults = null;

            // Same 256-byte allocation as the copy constructor; a failed or null bgr result leaves
            // mNorbelorResults null and the block is freed below.
            ccBlob2Results* pNewNORBELORResult = (ccBlob2Results*)Module1.@new(256);
            // The block is handed to the object only when bgr returns non-null. In every other
            // case, including an exception, the finally releases it.
            try
            {
                if (pNewNORBELORResult != null)
                {
                    mNorbelorResults = Module1.bgr(pNewNORBELORResult);
                }
            }
            finally
            {
                if (mNorbelorResults == null)
                    Module1.delete(pNewNORBELORResult, 256);
            }
        }

        /// <summary>
        /// The finalizer passes disposing = false, which goes straight to Dispose1.
        /// </summary>
        ~CogBlobScene()
        {
            Dispose(false);
        }

        /// <summary>
        /// The explicit-dispose path. It currently does the same work as the finalizer path.
        /// </summary>
        private void Dispose0()
        {
            Dispose1();
        }

        #endregion Private construction/copying/destruction

        #region Public methods

        /// <summary>
        /// Returns a deep copy made by the copy constructor, so the clone owns a separate native
        /// results block.
        /// </summary>
        public virtual Object Clone()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Clone");
            }
            return new CogBlobScene(this);
        }

        protected override unsafe void GetObjectData(System.Runtime.Serialization.SerializationInfo Info, StreamingContext Ctxt)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetObjectData");
            }
            // The base data is written first, then the native results under their own key.
            base.GetObjectData(Info, Ctxt);
            // The native results are written under the key "mNorbelorResults"; a deserializing
            // constructor has to read that same key.
            Module1.aqk("mNorbelorResults", mNorbelorResults, Info, Ctxt);
            // Keeps this object alive until aqk has finished with mNorbelorResults, so the
            // finalizer cannot run during serialization.
            GC.KeepAlive(this);
        }

        #endregion Public methods

        /// <summary>
        /// Checks disposal, but unlike the OrThrow methods it may return null when the scene has no
        /// native results.
        /// </summary>
        internal unsafe ccBlob2Results* GetNORBELOR()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetNORBELOR");
            }
            return mNorbelorResults;
        }

        /// <summary>
        /// Unlike GetNORBELOR, this does not check disposal; it only throws when there are no native
        /// results.
        /// </summary>
        internal unsafe ccBlob2Results* GetNORBELORResultsOrThrow()
        {
            // The field is read once into a local, so the null test and the returned value are the
            // same pointer.
            ccBlob2Results* pResult = mNorbelorResults;
            if (pResult == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogToolNoResultException"));
            }
            return pResult;
        }

        /// <summary>
        /// Throws the same "no result" InvalidOperationException in two cases: when there are no
        /// native results, and when Module1.bda returns null for them.
        /// </summary>
        internal unsafe ccBlob2SceneDescription* GetNORBELORSceneOrThrow()
        {
            ccBlob2SceneDescription* pScene = null;
            ccBlob2Results* pResult = mNorbelorResults;
            if (pResult != null)
            {
                pScene = Module1.bda(pResult);
            }
            if (pScene == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogToolNoResultException"));
            }
            return pScene;
        }

        /// <summary>
        /// Takes a zero-based blob ID and returns the native blob, or throws
        /// InvalidOperationException when the results, the scene description or the blob lookup
        /// yields null. No range check is done here.
        /// </summary>
        internal unsafe ccBlob2* GetNORBELORBlobOrThrow(int iD)
        {
            ccBlob2* pBlob = null;
            ccBlob2Results* pResult = mNorbelorResults;
            if (pResult != null)
            {
                ccBlob2SceneDescription* pScene = Module1.bda(pResult);
                if (pScene != null)
                {
                    // The ID is shifted by one before the lookup; for example, result ID 0 is
                    // looked up as 1 and ID 4 as 5.
                    pBlob = Module1.bfp(pScene, iD + 1);
                }
            }
            if (pBlob == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogToolNoResultException"));
            }
            return pBlob;
        }

        /// <summary>
        /// This and the following internal properties all throw ObjectDisposedException after
        /// disposal. Their setters store the value as given, with no copy or validation.
        /// </summary>
        internal string SelectedSpaceName
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedSpaceName");
                }
                return mSelectedSpaceName;
            }
            set 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedSpaceName");
                }
                mSelectedSpaceName = value;
            }
        }

        internal bool SavedSegmentedImage
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SavedSegmentedImage");
                }
                return mSavedSegmentedImage;
            }
            set 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SavedSegmentedImage");
                }
                mSavedSegmentedImage = value;
            }
        }

        internal bool SavedSegmentedImageBeforeMasking
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SavedSegmentedImageBeforeMasking");
                }
                return mSavedSegmentedImageBeforeMasking;
            }
            set 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SavedSegmentedImageBeforeMasking");
                }
                mSavedSegmentedImageBeforeMasking = value;
            }
        }
                
        internal bool SavedSegmentedImageBeforeMorphology
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SavedSegmentedImageBeforeMorphology");
                }
                return mSavedSegmentedImageBeforeMorphology;
            }
            set 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SavedSegmentedImageBeforeMorphology");
                }
                mSavedSegmentedImageBeforeMorphology = value;
            }
        }
        
        /// <summary>
        /// The setter stores the caller's reference, so the scene and caller share one transform
        /// until the scene is cloned.
        /// </summary>
        internal ICogTransform2D SelectedFromPixelSpaceTransform
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedFromPixelSpaceTransform");
                }
                return mSelectedFromPixelSpaceTransform;
            }
            set 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedFromPixelSpaceTransform");
                }
                mSelectedFromPixelSpaceTransform = value;
            }
        }

        internal ICogImage InputImageNoPixels
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InputImageNoPixels");
                }
                return mInputImageNoPixels;
            }
            set
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InputImageNoPixels");
                }
                mInputImageNoPixels = value;
            }
        }

        /// <summary>
        /// Both branches end in Dispose1. The disposing flag only chooses whether the call goes
        /// through Dispose0 first.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Dispose0();
            }
            else
            {
                Dispose1();
            }
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose stops the finalizer from running
        /// Dispose1 a second time.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// CogBlobResult contains the result of a blob measurement.
    /// </summary>
    [Serializable]
    public class CogBlobResult : CogSerializableObjectBase, IDisposable, ICloneable
    {
        // construction/copying/destruction
        [NonSerialized] private bool mIsDisposed;

        /// <summary>
        /// Zero-based ID of this result.
        /// </summary>
        private Int32 mBlobID;

        /// <summary>
        /// Was the blob filtered out?
        /// </summary>
        private bool mFilteredOut;

        /// <summary>
        /// The scene this result reads its measures from. Results built by a collection, or by its
        /// copy constructor, share one scene, and null means the result has no data.
        /// </summary>
        private CogBlobScene mScene;

        /// <summary>
        /// Throws the localized "no result" InvalidOperationException when no scene is attached.
        /// Every public accessor except Clone calls this after its disposal check.
        /// </summary>
        private void ValidOperationCheck()
        {
            if (mScene == null)
            {
                throw new InvalidOperationException(CogLocalizer.GetString(typeof(CogResourceKeys), "RkCogToolNoResultException"));
            }
        }

        /// <summary>
        /// Stores the scene reference without copying it, so many results can point at one scene
        /// and differ only in ID and flag.
        /// </summary>
        internal CogBlobResult(CogBlobScene scene, Int32 blobID, bool filteredOut)
        {
            mIsDisposed = false;
            mBlobID = blobID;
            mFilteredOut = filteredOut;
            mScene = scene;
        }

        /// <summary>
        /// The scene, ID and flag are read only when the Module1.apv check on "BlobScene" passes.
        /// Otherwise mScene stays null and mBlobID and mFilteredOut keep the field defaults 0 and
        /// false, unlike the -1 and true set by the parameterless constructor.
        /// </summary>
        protected CogBlobResult(System.Runtime.Serialization.SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
            mIsDisposed = false;
            if (Module1.apv(Info, "BlobScene"))
            {
                mScene = (CogBlobScene)Info.GetValue("BlobScene", typeof(CogBlobScene));
                mBlobID = Info.GetInt32("ID");
                mFilteredOut = Info.GetBoolean("FilteredOut");
            }
        }

        /// <summary>
        /// Unlike the collection copy, this gives the new result its own scene copy. A result
        /// without a scene copies as scene-less, and a null other throws NullReferenceException on
        /// the first field read.
        /// </summary>
        public CogBlobResult(CogBlobResult other)
        {
            mIsDisposed = false;
            mBlobID = other.mBlobID;
            mFilteredOut = other.mFilteredOut;
            mScene = other.mScene == null ? null : new CogBlobScene(other.mScene);
        }

        /// <summary>
        /// An empty result: ID -1, filtered out, and no scene. Every accessor except Clone and
        /// Scene therefore throws InvalidOperationException.
        /// </summary>
        public CogBlobResult()
        {
            mIsDisposed = false;
            mBlobID = -1;
            mFilteredOut = true;
            mScene = null;
        }
        
        ~CogBlobResult()
        {
            Dispose(false);
        }

        private void Dispose0()
        {
            Dispose1();
        }

        /// <summary>
        /// Only drops the scene reference and does not dispose the scene, since other results may
        /// share it. Repeated calls leave the object disposed.
        /// </summary>
        private void Dispose1()
        {
            if (!mIsDisposed)
            {
                mScene = null;
            }
            mIsDisposed = true;
        }

        private static String sBlobMedianTipText = "ID = {0:d}, {1:s} XY={2:s}";

        #region Public methods

        public virtual Object Clone()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Clone");
            }
            return new CogBlobResult(this);
        }

        /// <summary>
        /// Each measurement property below follows the same order: disposal check, then
        /// ValidOperationCheck, then the scene's GetMeasure with this result's mBlobID and its own
        /// CogBlobMeasureConstants value.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double Acircularity
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Acircularity");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.Acircularity);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double AcircularityRms
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("AcircularityRms");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.AcircularityRms);
            }
        }

        [CogPropertyTypeAdapter(typeof(Cognex.VisionPro.CogRadian))]
        [CogFilterThreshold(CogFilterThresholdConstants.MinimumAndMaximum)]
        public double Angle
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Angle");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.Angle);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.MinimumAndMaximum)]
        public double Area
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Area");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.Area);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.MinimumAndMaximum)]
        public double CenterOfMassX
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CenterOfMassX");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.CenterMassX);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.MinimumAndMaximum)]
        public double CenterOfMassY
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("CenterOfMassY");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.CenterMassY);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double Elongation
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Elongation");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.Elongation);
            }
        }

        /// <summary>
        /// The flag is stored in this object, yet reading it still requires a scene, so a
        /// scene-less result throws here too.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public bool FilteredOut
        {
            [return: 
                System.Runtime.InteropServices.MarshalAs(
                    System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("FilteredOut");
                }
                ValidOperationCheck();
                return mFilteredOut;
            }
        }

        /// <summary>
        /// Returns the stored zero-based ID. This also requires a scene, so the -1 of a
        /// default-constructed result cannot be read through this property.
        /// </summary>
        [CogFilterThreshold(CogFilterThresholdConstants.MinimumAndMaximum)]
        public Int32 ID
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("ID");
                }
                ValidOperationCheck();
                return mBlobID;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double InertiaMax
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InertiaMax");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.InertiaMax);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double InertiaMin
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InertiaMin");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.InertiaMin);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double InertiaX
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InertiaX");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.InertiaX);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double InertiaY
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("InertiaY");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.InertiaY);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public CogBlobLabelConstants Label
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Label");
                }
                ValidOperationCheck();
                // The scene returns a numeric label that is cast directly to
                // CogBlobLabelConstants, with no check that the value is a defined member.
                return (CogBlobLabelConstants)mScene.GetLabel(mBlobID);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public double NotClipped
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("NotClipped");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.NotClipped);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public Int32 NumChildren
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("NumChildren");
                }
                ValidOperationCheck();
                // Differs from NumUnfilteredChildren only in the true flag passed to the scene's
                // GetNumChildren.
                return mScene.GetNumChildren(mBlobID, true);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Minimum)]
        public Int32 NumUnfilteredChildren
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("NumUnfilteredChildren");
                }
                ValidOperationCheck();
                return mScene.GetNumChildren(mBlobID, false);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.MinimumAndMaximum)]
        public double Perimeter
        {
            get 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Perimeter");
                }
                ValidOperationCheck();
                return mScene.GetMeasure(mBlobID, CogBlobMeasureConstants.Perimeter);
            }
        }

        /// <summary>
        /// Reads the scene's shared name, so setting the name on a scene changes what every result
        /// sharing that scene reports.
        /// </summary>
        public String SelectedSpaceName
        {
            get 
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SelectedSpaceName");
                }
                ValidOperationCheck();
                return mScene.SelectedSpaceName;
            }
        }

        public CogPolygon GetBoundary()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetBoundary");
            }
            ValidOperationCheck();
            // Builds the polygon through the scene on each call. Callers that need it repeatedly
            // should keep the returned CogPolygon.
            return mScene.GetBoundary(mBlobID);
        }

        public CogRectangleAffine GetBoundingBox(CogBlobAxisConstants axis)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetBoundingBox");
            }
            ValidOperationCheck();

            // Axis None is rejected here because None is the value that selects the explicit-angle
            // mode of the scene's GetBoundingBox. Any other axis is passed with angle 0.
            if (axis == CogBlobAxisConstants.None)
            {
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgEnum_1), "\"Axis\""));
            }

            return mScene.GetBoundingBox(mBlobID, axis, 0);
        }

        public CogRectangleAffine GetBoundingBoxAtAngle(double angle)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetBoundingBoxAtAngle");
            }
            ValidOperationCheck();
            
            // Passes axis None so the scene uses the given angle instead of a named axis.
            return mScene.GetBoundingBox(mBlobID, CogBlobAxisConstants.None, angle);
        }

        /// <summary>
        /// The general form of the measurement properties: any CogBlobMeasureConstants value is
        /// passed to the scene unchecked.
        /// </summary>
        public double GetMeasure(CogBlobMeasureConstants measure)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetMeasure");
            }
            ValidOperationCheck();
            return mScene.GetMeasure(mBlobID, measure);
        }

        /// <summary>
        /// Calls the scene's GetMedian and keeps only X, discarding Y and the distance. Reading
        /// both coordinates through GetMedianX and GetMedianY runs the median computation twice.
        /// </summary>
        public double GetMedianX(CogBlobAxisConstants axis)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetMedianX");
            }
            ValidOperationCheck();
            double dX;
            double dY;
            double dDistance;
            mScene.GetMedian(mBlobID, axis, out dX, out dY, out dDistance);
            return dX;
        }

        public double GetMedianY(CogBlobAxisConstants axis)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetMedianY");
            }
            ValidOperationCheck();
            double dX;
            double dY;
            double dDistance;
            mScene.GetMedian(mBlobID, axis, out dX, out dY, out dDistance);
            return dY;
        }

        #endregion Public methods

        /// <summary>
        /// Skips ValidOperationCheck, so it returns null for a scene-less result instead of
        /// throwing. The collection copy constructor relies on it to reach the shared scene.
        /// </summary>
        internal CogBlobScene Scene
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Scene");
                }
                return mScene;
            }
        }

        /// <summary>
        /// Replaces the scene, ID and flag in place, with no disposal check and without disposing
        /// the previous scene.
        /// </summary>
        internal void Init(CogBlobScene scene, Int32 blobID, bool filteredOut)
        {
            mScene = scene;
            mBlobID = blobID;
            mFilteredOut = filteredOut;
        }

        /// <summary>
        /// Values from 1000 up to, but not including, 1000000 print as whole numbers, for example
        /// 2500.4 as "2500". All others use three significant digits: 500 stays "500", 1234567
        /// becomes "1.23e+06", and -5000 becomes "-5e+03".
        /// </summary>
        private String ValueToString(double val)
        {
            if (val < 1000 || val >= 1000000)
                return String.Format("{0:g3}", val);
            else
                return String.Format("{0:f0}", val);
        }

        private String ValuePairToStringComma(double val1, double val2)
        {
            // The fixed-point form is used only when both values fall in the thousands range. For
            // example, (1500, 2500) gives "(1500,2500)", while (1500, 20) gives "(1.5e+03,20)".
            if ((val1 >= 1000) && (val1 < 1000000) && (val2 >= 1000) && (val2 <= 1000000))
                return String.Format("({0:f0},{1:f0})", val1, val2);
            else
                return String.Format("({0:g3},{1:g3})", val1, val2);
        }

        private String ValuePairToStringX(double val1, double val2)
        {
            if ((val1 >= 1000) && (val1 < 1000000) && (val2 >= 1000) && (val2 <= 1000000))
                return String.Format("({0:f0}x{1:f0})", val1, val2);
            else
                return String.Format("({0:g3}x{1:g3})", val1, val2);
        }

        /// <summary>
        /// Returns null instead of propagating any exception from the scene, including the one
        /// thrown when mScene is null.
        /// </summary>
        private CogRectangleAffine CreateResultBoundingBox(CogBlobAxisConstants axis, double angle)
        {
            CogRectangleAffine boundingBox = null;
            try
            {
                boundingBox = mScene.GetBoundingBox(mBlobID, axis, angle);
            }
            catch (Exception)
            {
            }
            return boundingBox;
        }

        /// <summary>
        /// Both branches end in Dispose1. The disposing flag only chooses whether the call goes
        /// through Dispose0 first.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Dispose0();
            }
            else
            {
                Dispose1();
            }
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose stops the finalizer from running
        /// Dispose1 a second time.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    [Serializable]
    public class CogBlobResultCollection : CogSerializableObjectBase, IDisposable, ICloneable, System.Collections.ICollection
    {
        [NonSerialized] private bool mIsDisposed;

        /// <summary>
        /// A fixed-size backing array. Its length is set at construction and never changes, and it
        /// is set to null by Dispose1.
        /// </summary>
        private CogBlobResult[] mArray;
        
        /// <summary>
        /// Creates nItems null slots that SetItem fills afterwards. Until a slot is filled, the
        /// indexer returns null for it, and a negative nItems throws OverflowException.
        /// </summary>
        internal CogBlobResultCollection(int nItems)
        {
            mIsDisposed = false;
            mArray = new CogBlobResult[nItems];
        }

        /// <summary>
        /// When the Module1.apv check on "Item0" passes, the array is sized from Info.MemberCount
        /// and filled from entries "Item0", "Item1" and so on. Otherwise mArray stays null.
        /// </summary>
        protected CogBlobResultCollection(System.Runtime.Serialization.SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
        {
            mIsDisposed = false;
            if (Module1.apv(Info, "Item0"))
            {
                int count = Info.MemberCount;
                mArray = new CogBlobResult[count];
                for (int i = 0; i < count; i++)
                {
                    string name = string.Format("Item{0}", i);
                    CogBlobResult result;
                    result = (CogBlobResult)Info.GetValue(name, typeof(CogBlobResult));
                    mArray[i] = result;
                }
            }
        }

        public CogBlobResultCollection(CogBlobResultCollection other)
        {
            mIsDisposed = false;
            mArray = null;
            if (other == null)
            {
                throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgNull_1), "\"Other\""));
            }
            // Reads the source array's length, so a disposed source, whose array is null, throws
            // NullReferenceException here.
            int count = other.mArray.Length;
            mArray = new CogBlobResult[count];
            if (count > 0)
            {
                CogBlobResult r0 = other.mArray[0];
                // One scene copy serves every new result, built from the first result's scene. A
                // first result without a scene makes the scene copy constructor throw
                // ArgumentException.
                CogBlobScene newScene = new CogBlobScene(r0.Scene);
                for (int i = 0; i < count; i++)
                {
                    CogBlobResult r = other.mArray[i];
                    // Reading ID and FilteredOut runs ValidOperationCheck, so every source result
                    // must still have a scene or the copy throws InvalidOperationException.
                    Int32 iD = r.ID;
                    bool filteredOut = r.FilteredOut;
                    CogBlobResult nr = new CogBlobResult(newScene, iD, filteredOut);
                    mArray[i] = nr;
                }
            }
        }

        /// <summary>
        /// The finalizer passes disposing = false, which goes straight to Dispose1.
        /// </summary>
        ~CogBlobResultCollection()
        {
            Dispose(false);
        }

        /// <summary>
        /// An empty collection: Count is 0 and any index throws ArgumentOutOfRangeException.
        /// </summary>
        public CogBlobResultCollection()
        {
            mIsDisposed = false;
            mArray = new CogBlobResult[0];
        }

        private void Dispose0()
        {
            Dispose1();
        }

        /// <summary>
        /// Drops the array without disposing the results it held, so they and their shared scene
        /// stay usable by anyone still holding them.
        /// </summary>
        private void Dispose1()
        {
            if (!mIsDisposed)
            {
                mArray = null;
            }
            mIsDisposed = true;
        }

        #region Public methods

        public virtual Object Clone()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("Clone");
            }
            return new CogBlobResultCollection(this);
        }

        public virtual int Count
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Count");
                }
                // The array length, which includes any slots SetItem has not filled yet.
                return mArray.Length;
            }
        }

        public virtual bool IsSynchronized
        {
            [return: 
                System.Runtime.InteropServices.MarshalAs(
                    System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("IsSynchronized");
                }
                // Reports the array's own value, which is false for ordinary arrays, so the
                // collection is not thread-safe by itself.
                return mArray.IsSynchronized;
            }
        }

        public virtual Object SyncRoot
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("SyncRoot");
                }
                return mArray.SyncRoot;
            }
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("GetEnumerator");
            }
            // Enumerates the backing array directly, yielding null for any unfilled slot.
            return mArray.GetEnumerator();
        }

        public CogBlobResult this[int index]
        {
            get
            {
                if (mIsDisposed)
                {
                    throw new ObjectDisposedException("Item");
                }
                // Valid indices run from 0 to Count - 1; for example, with Count 3, indices 3 and
                // -1 both throw ArgumentOutOfRangeException.
                if (index >= 0 && index < mArray.Length)
                {
                    return mArray[index];
                }
                else
                {
                    throw new ArgumentOutOfRangeException("index", string.Format(CogLocalizer.GetString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGEandLT_3), "index", "0", "Count"));
                }
            }
        }

        public virtual void CopyTo(Array array, int index)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("CopyTo");
            }
            // Copies the references only. The target shares the same result objects and scenes.
            mArray.CopyTo(array, index);
        }

        public Int32 IndexOf(CogBlobResult value)
        {
            if (mIsDisposed)
            {
                throw new ObjectDisposedException("IndexOf");
            }
            // Returns the first matching slot, or -1 when the value is not present.
            return Array.IndexOf(mArray, value);
        }
        #endregion Public methods

        internal void SetItem(CogBlobResult aResult, int iNdx)
        {
            // No disposal or range check; an index outside the array throws
            // IndexOutOfRangeException, and a disposed collection throws NullReferenceException.
            mArray[iNdx] = aResult;
        }

        /// <summary>
        /// Both branches end in Dispose1. The disposing flag only chooses whether the call goes
        /// through Dispose0 first.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Dispose0();
            }
            else
            {
                Dispose1();
            }
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose stops the finalizer from running
        /// Dispose1 a second time.
        /// </summary>
        public sealed override void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
