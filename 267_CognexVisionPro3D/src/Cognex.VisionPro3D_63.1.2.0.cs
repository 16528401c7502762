/*
 * Wraps native point-cloud alignment objects in managed classes that can be serialized.
 * Cog3DAlignPattern holds the training inputs and untrains itself whenever one of them changes,
 * including edits raised by the hooked image or region. Cog3DAlignRunParams keeps its search
 * settings partly in a native struct reached by pointer and partly in managed fields, and every
 * change it raises carries a state-flag bit. Cog3DAlignResults owns the native result set and
 * keeps the space name and trained vision data from the run, and each Cog3DAlignResult reads these
 * back through its owning collection. The pattern, run parameters and results free their native
 * memory through Dispose or the finalizer, and most of their accessors check the disposed flag
 * first.
 */
using System;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Resources;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using System.Drawing.Design;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
namespace Cognex.VisionPro3D {
    [Serializable]
    public partial class Cog3DAlignResult : CogSerializableObjectBase {
        /// <summary>
        /// Owning collection. GetVisionData reads the trained data and the space name through it,
        /// so once the collection is disposed those properties throw ObjectDisposedException.
        /// </summary>
        private Cog3DAlignResults mResults;
        private int mID;

        /// <summary>
        /// Deserialization constructor; it assigns no fields itself.
        /// </summary>
        public Cog3DAlignResult(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt) {
        }

        /// <summary>
        /// Only the internal constructor links a result to its collection and assigns its ID.
        /// </summary>
        internal Cog3DAlignResult(Cog3DAlignResults results, int id) {
            mResults = results;
            mID = id;
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public int ID {
            get {
                return mID;
            }
        }

        /// <summary>
        /// Returns a re-posed clone of the run's trained vision data, or null when the collection
        /// kept none or the clone is not IPellaRioData. The image's root-to-"Pattern3D" transform
        /// is composed with the inverse of this result's pose, and the image gets a fresh space
        /// tree in which the run's source space hangs off "@" through that composed transform.
        /// </summary>
        public IPellaRioData GetVisionData() {
            if (mResults.TrainedVisionData == null) {
                return null;
            }

            // All results share one stored copy of the trained data, so the changes below are made
            // to a clone to leave that copy untouched.
            IPellaRioData dataClone = mResults.TrainedVisionData.Clone() as IPellaRioData;
            if (dataClone == null) {
                return null;
            }
            CogImage16Range im = dataClone.GetCogImage(true) as CogImage16Range;

            ICog3DTransform trainedTransform = im.GetTransform3D("@", "Pattern3D");
            Cog3DTransformRigid result = this.GetPose().Inverse();
            ICog3DTransform composedTransform = trainedTransform.ComposeBase(result);

            // The new tree drops every space the trained image carried, so the returned image
            // holds only "@" and the run's source space. That source space is then made the
            // selected one.
            im.CoordinateSpaceTree3D = new Cog3DCoordinateSpaceTree();
            string sourceSpace = mResults.LastRunSSN3D;
            im.CoordinateSpaceTree3D.AddSpace("@", sourceSpace, composedTransform, CogAddSpaceConstants.ReplaceDuplicate);
            im.SelectedSpaceName3D = sourceSpace;
            return dataClone;
        }
    }

    [Serializable]
    [DefaultMemberAttribute("Item")]
    public partial class Cog3DAlignResults : CogReadOnlyCollectionWithCustomSerialization<Cog3DAlignResult>, IDisposable {
        /// <summary>
        /// Checked by ThrowIfDisposed at the start of every accessor of the collection.
        /// </summary>
        [NonSerialized]
        private bool mIsDisposed;
        /// <summary>
        /// Native result set. As a NonSerialized field it is not written by default serialization.
        /// </summary>
        [NonSerialized]
        private unsafe PointCloudAlignResultSet* mResultSetCVT;
        private Cog3DAlignZoneAngleDecompositionConstants mLastRunDecomp;
        private string mLastRunSSN3D; //What native space was used by this run.
        private IPellaRioData mTrainedVisionData;  //Vision data used to generate the 3d model.

        /// <summary>
        /// Managed-disposal path; in the shown code it does the same native release as the
        /// finalizer path.
        /// </summary>
        private void DisposeInternalUnmanagedResources() {
            ReleaseCvtResources();
        }

        public Cog3DAlignZoneAngleDecompositionConstants RuntimeZoneAngleDecomposition {
            get {
                ThrowIfDisposed("RuntimeZoneAngleDecomposition");
                return mLastRunDecomp;
            }
        }

        /// <summary>
        /// Hands out the raw native pointer. The caller must keep this object reachable while using
        /// the pointer, because the finalizer releases the set it points to.
        /// </summary>
        internal unsafe PointCloudAlignResultSet* GetCVT() {
            ThrowIfDisposed("GetCVT");
            return mResultSetCVT;
        }

        internal string LastRunSSN3D {
            get {
                ThrowIfDisposed("LastRunSSN3D");
                return mLastRunSSN3D;
            }
        }

        internal IPellaRioData TrainedVisionData {
            get {
                ThrowIfDisposed("TrainedVisionData");
                return mTrainedVisionData;
            }
        }

        /// <summary>
        /// Registers the native library's persistent types, and ThrowIfError turns a failing return
        /// code into an exception.
        /// </summary>
        private void RegisterCVTSerializableTypes() {
            Cog3DModule.ThrowIfError(Cog3DModule.RegisterPersistentTypesInLibrary());
        }

        /// <summary>
        /// The exception names both the type and the member that was used after disposal.
        /// </summary>
        private void ThrowIfDisposed(string methodName) {
            if (mIsDisposed) {
                throw new ObjectDisposedException("Cog3DAlignResults", methodName);
            }
        }

        /// <summary>
        /// The attribute lets this method deal with corrupted-state exceptions raised from native
        /// code. disposing is true from Dispose() and false from the finalizer.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DisposeInternalUnmanagedResources();
            }
            else {
                ReleaseCvtResources();
            }
        }

        /// <summary>
        /// Safety net for a collection that is never disposed. It only releases native memory and
        /// touches no other managed objects.
        /// </summary>
        ~Cog3DAlignResults() {
            Dispose(false);
        }

        /// <summary>
        /// Finalization is suppressed after the release so the finalizer cannot run a second
        /// release.
        /// </summary>
        public sealed override void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// One of the run parameters' zone angles, identified by mAngleIndex. It keeps a reference to
    /// the owning run parameters.
    /// </summary>
    public class Cog3DAlignZoneAngle: CogChangedEventBase {
        private const long Sf0 = 1L;
        public const long SfLow = 0x4L;
        public const long SfHigh = 0x8L;
        public const long SfOverlap = 0x10L;
        /// <summary>
        /// First flag bit left free for derived classes; it hides the base constant so flag
        /// numbering continues after SfOverlap.
        /// </summary>
        protected new const long SfNextSf = 0x20L;

        private Cog3DAlignRunParams mRunParams;
        private int mAngleIndex;

        internal Cog3DAlignZoneAngle(Cog3DAlignRunParams runParams, int angleIndex) {
            mRunParams = runParams;
            mAngleIndex = angleIndex;
        }
    }

    [Serializable]
    public partial class Cog3DAlignRunParams : CogSerializableChangedEventBase, IDisposable {
        /// <summary>
        /// Each public flag is a distinct bit passed to OnChanged. Several setters pass literals
        /// instead (1L, 8L, 16L, 0x100L, 0x800L), so renumbering a constant must be mirrored in
        /// those calls.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfAcceptThreshold = 0x1L;
        public const long SfNumberToFind = 0x2L;
        public const long SfClutterMultiplier = 0x4L;
        public const long SfTimeout = 0x8L;
        public const long SfTimeoutEnabled = 0x10L;
        public const long SfZoneAngleDecomposition = 0x20L;
        public const long SfPELVILIAOverlap = 0x40L;
        public const long SfLocationConstraintMode = 0x80L;
        public const long SfSaveTrainedVisionDataInResults = 0x100L;
        public const long SfRunMode = 0x200L;
        public const long SfScoreMode = 0x400L;
        public const long SfStartPose = 0x800L;
        protected new const long SfNextSf = 0x1000L;

        [NonSerialized]
        private bool mIsDisposed;
        /// <summary>
        /// AcceptThreshold exists only in this native struct, while Timeout, TimeoutEnabled,
        /// SaveTrainedVisionDataInResults and StartPose are managed fields.
        /// </summary>
        [NonSerialized]
        private unsafe PointCloudAlignRunParams* mRunParamsCVT;
        /// <summary>
        /// The three zone-angle objects are NonSerialized, so default serialization does not write
        /// them.
        /// </summary>
        [NonSerialized]
        private Cog3DAlignZoneAngle mZoneAngleFirst;
        [NonSerialized]
        private Cog3DAlignZoneAngle mZoneAngleSecond;
        [NonSerialized]
        private Cog3DAlignZoneAngle mZoneAngleThird;
        private double mTimeout;
        private bool mTimeoutEnabled;
        private bool mSaveTrainedVisionDataInResults;
        private Cog3DTransformRigid mStartPose;
        private void DisposeInternalUnmanagedResources() {
            ReleaseCvtResources();
        }

        [CogFilterThreshold(CogFilterThresholdConstants.UserFriendly)]
        public unsafe double AcceptThreshold {
            get {
                ThrowIfDisposed("AcceptThreshold");
                double result = mRunParamsCVT->acceptThreshold;
                GC.KeepAlive(this);
                return result;
            }
            set {
                ThrowIfDisposed("AcceptThreshold");
                // The range is inclusive: 0.0 and 1.0 are accepted, while 1.01 or -0.1 throw.
                if (value < 0.0 || value > 1.0)
                    throw new ArgumentOutOfRangeException("AcceptThreshold", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgRange_3, "value", 0.0, 1.0));
                PointCloudAlignRunParams* runParams = mRunParamsCVT;
                // Assigning the current value returns early, so no Changed event is raised.
                if (value == runParams->acceptThreshold)
                    return;
                runParams->acceptThreshold = value;
                GC.KeepAlive(this);
                this.OnChanged(1L);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.UserFriendly)]
        public double Timeout {
            get {
                ThrowIfDisposed("Timeout");
                return mTimeout;
            }
            set {
                ThrowIfDisposed("Timeout");
                // Only negative values are rejected, so a Timeout of 0 is allowed.
                if (value < 0.0)
                    throw new ArgumentOutOfRangeException("Timeout", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0));
                if (value == mTimeout)
                    return;
                mTimeout = value;
                this.OnChanged(8L);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public bool TimeoutEnabled {
            // The U1 marshalling attributes make the bool a single byte when it crosses into
            // native code.
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed("TimeoutEnabled");
                return mTimeoutEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed("TimeoutEnabled");
                if (value == mTimeoutEnabled)
                    return;
                mTimeoutEnabled = value;
                this.OnChanged(16L);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public bool SaveTrainedVisionDataInResults {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed("SaveTrainedVisionDataInResults");
                return mSaveTrainedVisionDataInResults;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed("SaveTrainedVisionDataInReslts");
                if (value == mSaveTrainedVisionDataInResults)
                    return;
                mSaveTrainedVisionDataInResults = value;
                this.OnChanged(0x100L);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.UserFriendly)]
        public Cog3DAlignZoneAngle ZoneAngleFirst {
            get {
                ThrowIfDisposed("ZoneAngleFirst");
                return mZoneAngleFirst;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.UserFriendly)]
        public Cog3DAlignZoneAngle ZoneAngleSecond {
            get {
                ThrowIfDisposed("ZoneAngleSecond");
                return mZoneAngleSecond;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.UserFriendly)]
        public Cog3DAlignZoneAngle ZoneAngleThird {
            get {
                ThrowIfDisposed("ZoneAngleThird");
                return mZoneAngleThird;
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public Cog3DTransformRigid StartPose {
            get {
                ThrowIfDisposed("StartPose");
                return mStartPose;
            }
            set {
                ThrowIfDisposed("StartPose");
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                if (!object.ReferenceEquals(mStartPose, value)) {
                    mStartPose = value;
                    this.OnChanged(0x800L);
                }
            }
        }

        /// <summary>
        /// Both accessors behave identically here: they check disposal and return the raw native
        /// run-parameter pointer.
        /// </summary>
        internal unsafe PointCloudAlignRunParams* GetCVT() {
            return GetCVTNC();
        }

        internal unsafe PointCloudAlignRunParams* GetCVTNC() {
            ThrowIfDisposed("GetCVT");
            return mRunParamsCVT;
        }

        private void ThrowIfDisposed(string methodName) {
            if (mIsDisposed) {
                throw new ObjectDisposedException("Cog3DAlignRunParams", methodName);
            }
        }

        /// <summary>
        /// Same split as the results class: both branches release the native struct.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DisposeInternalUnmanagedResources();
            }
            else {
                ReleaseCvtResources();
            }
        }

        /// <summary>
        /// Finalizer path, used only when Dispose was never called.
        /// </summary>
        ~Cog3DAlignRunParams() {
            Dispose(false);
        }

        public sealed override void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    [Serializable]
    public partial class Cog3DAlignPattern : CogSerializableChangedEventBase, IDeserializationCallback, IDisposable {
        /// <summary>
        /// internalUntrain reports SfTrained | SfTrainedAlgorithm | SfGetTrainedBoundingBox |
        /// SfGetTrainedVisionData, which is 0x4 | 0x400 | 0x200 | 0x800 = 0xE04.
        /// </summary>
        private const long Sf0 = 1L;
        public const long SfTrainVisionData = 0x1L;
        public const long SfTrainRegion = 0x2L;
        public const long SfTrained = 0x4L;
        public const long SfSubsamplingCubeSize = 0x8L;
        public const long SfSubsamplingCubeSizeAutoSelect = 0x10L;
        public const long SfTrainAlgorithm = 0x20L;
        public const long SfTrainTimeout = 0x40L;
        public const long SfTrainTimeoutEnabled = 0x80L;
        public const long SfOrigin = 0x100L;
        public const long SfGetTrainedBoundingBox = 0x200L;
        public const long SfTrainedAlgorithm = 0x400L;
        public const long SfGetTrainedVisionData = 0x800L;
        public const long SfSubsamplingCubeSizeFineFraction = 0x1000L;
        protected new const long SfNextSf = 0x2000L;

        [NonSerialized]
        private bool mIsDisposed;
        /// <summary>
        /// The pattern owns two native objects, the trained model and the training parameters, and
        /// both are released through ReleaseCvtResources.
        /// </summary>
        [NonSerialized]
        private unsafe PointCloudAlignModel* mPatternCVT;
        [NonSerialized]
        private unsafe PointCloudAlignTrainParams* mTrainParamsCVT;
        /// <summary>
        /// Result of the last training. It is cleared on every untrain, unlike mTrainVisionData,
        /// which is the input.
        /// </summary>
        private IPellaRioData mTrainedVisionData;
        private IPellaRioData mTrainVisionData;
        private ICog3DShape mTrainRegion;
        private string mTrainedFQSSN3D;
        private double mTrainTimeout;
        private bool mTrainTimeoutEnabled;
        private Cog3DTransformRigid mOrigin;

        /// <summary>
        /// Handlers are removed before the native release so that later edits to the old image or
        /// region cannot call Untrain on a disposed pattern.
        /// </summary>
        private void DisposeInternalUnmanagedResources() {
            UnhookEvents(mTrainVisionData);
            UnhookEvents(mTrainRegion);
            ReleaseCvtResources();
        }

        /// <summary>
        /// Re-attaches the change handlers to the deserialized training data and region, so later
        /// edits to them untrain the pattern again.
        /// </summary>
        public virtual void OnDeserialization(object sender) {
            HookEvents(mTrainVisionData);
            HookEvents(mTrainRegion);
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public unsafe double SubsamplingCubeSize {
            get {
                ThrowIfDisposed("SubsamplingCubeSize");
                double result = mTrainParamsCVT->subsamplingCubeSize;
                GC.KeepAlive(this);
                return result;
            }
            set {
                ThrowIfDisposed("SubsamplingCubeSize");
                if (value <= 0.0)
                    throw new ArgumentOutOfRangeException("SubsamplingCubeSize", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0));
                if (value == mTrainParamsCVT->subsamplingCubeSize)
                    return;
                // Example: on a trained pattern sfs = 0xE04 | 0x8 = 0xE0C, and on an untrained one
                // it is just 0x8. If the native untrain throws, the new size is never written.
                long sfs = this.internalUntrain() | 0x8L;
                mTrainParamsCVT->subsamplingCubeSize = value;
                GC.KeepAlive(this);
                this.OnChanged(sfs);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public IPellaRioData TrainVisionData {
            get {
                ThrowIfDisposed("TrainVisionData");
                return mTrainVisionData;
            }
            set {
                ThrowIfDisposed("TrainVisionData");
                if (object.ReferenceEquals(value, mTrainVisionData))
                    return;
                long sfs = this.internalUntrain() | 0x1L;
                this.UnhookEvents(mTrainVisionData);
                mTrainVisionData = value;
                this.HookEvents(value);
                this.OnChanged(sfs);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public ICog3DShape TrainRegion {
            get {
                ThrowIfDisposed("TrainRegion");
                return mTrainRegion;
            }
            set {
                ThrowIfDisposed("TrainRegion");
                if (object.ReferenceEquals(value, mTrainRegion))
                    return;
                long sfs = this.internalUntrain() | 0x2L;
                this.UnhookEvents(mTrainRegion);
                mTrainRegion = value;
                this.HookEvents(value);
                this.OnChanged(sfs);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public double TrainTimeout {
            get {
                ThrowIfDisposed("TrainTimeout");
                return mTrainTimeout;
            }
            set {
                ThrowIfDisposed("TrainTimeout");
                if (value < 0.0)
                    throw new ArgumentOutOfRangeException("TrainTimeout", CogLocalizer.FormatString(typeof(CogCoreResourceKeys), CogCoreResourceKeys.RkInvalidArgGT_2, "value", 0));
                if (value == mTrainTimeout)
                    return;
                mTrainTimeout = value;
                this.OnChanged(0x40L);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public bool TrainTimeoutEnabled {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed("TrainTimeoutEnabled");
                return mTrainTimeoutEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed("TrainTimeoutEnabled");
                if (value == mTrainTimeoutEnabled)
                    return;
                mTrainTimeoutEnabled = value;
                this.OnChanged(0x80L);
            }
        }

        [CogFilterThreshold(CogFilterThresholdConstants.Medium)]
        public Cog3DTransformRigid Origin {
            get {
                ThrowIfDisposed("Origin");
                return mOrigin;
            }
            set {
                ThrowIfDisposed("Origin");
                if (value == null) {
                    throw new ArgumentNullException("value");
                }
                if (!object.ReferenceEquals(value, mOrigin)) {
                    SetDotNetAndCVTOrigin(value);
                    this.OnChanged(0x100L);
                }
            }
        }

        /// <summary>
        /// Changed is raised only when the pattern was trained, so repeated calls on an untrained
        /// pattern are silent.
        /// </summary>
        public void Untrain() {
            ThrowIfDisposed("Untrain");
            long sfs = this.internalUntrain();
            if (sfs != 0)
                this.OnChanged(sfs);
        }

        /// <summary>
        /// Throws when untrained and returns null when no trained data was kept. Otherwise it
        /// returns a clone whose space tree gains "Pattern3D" under the image's selected space,
        /// using Origin as the transform.
        /// </summary>
        public IPellaRioData GetTrainedVisionData() {
            ThrowIfDisposed("GetTrainedVisionData");
            if (Trained == false) {
                throw new CogOperatorNotTrainedException();
            }

            if (mTrainedVisionData == null) {
                return null;
            }

            // The stored trained data is cloned so that adding the space does not change it.
            IPellaRioData dataClone = mTrainedVisionData.Clone() as IPellaRioData;
            CogImage16Range im = dataClone.GetCogImage(true) as CogImage16Range;
            im.CoordinateSpaceTree3D.AddSpace(im.SelectedSpaceName3D, "Pattern3D", Origin, CogAddSpaceConstants.ReplaceDuplicate);

            return dataClone;
        }

        private void RegisterCVTSerializableTypes() {
            Cog3DModule.ThrowIfError(Cog3DModule.RegisterPersistentTypesInLibrary());
        }

        private void ThrowIfDisposed(string methodName) {
            if (mIsDisposed) {
                throw new ObjectDisposedException("Cog3DAlignPattern", methodName);
            }
        }

        /// <summary>
        /// Trained is read before anything is cleared because it decides the returned flags: 0xE04
        /// if it was trained, 0 otherwise. The managed trained data is dropped before the native
        /// untrain runs.
        /// </summary>
        private long internalUntrain() {
            bool wasTrained = Trained;
            this.mTrainedVisionData = null;
            int errCod;
            unsafe {
                errCod = mPatternCVT->untrain();
                GC.KeepAlive(this);
            }
            // A failing native code becomes an exception here, after mTrainedVisionData has
            // already been cleared.
            Cog3DModule.ThrowIfError(errCod);
            return wasTrained ? (long)(SfTrained | SfTrainedAlgorithm | SfGetTrainedBoundingBox | SfGetTrainedVisionData) : 0L;
        }

        /// <summary>
        /// Only regions that raise Changed events are watched.
        /// </summary>
        private void HookEvents(ICog3DShape trainRegion) {
            ICogChangedEvent vce = trainRegion as ICogChangedEvent;
            if (vce != null) {
                vce.Changed += new CogChangedEventHandler(OnRegionChanged);
            }
        }

        /// <summary>
        /// Only an image that GetCogImage(false) returns as CogImage16Range gets the handler; other
        /// data is not watched.
        /// </summary>
        private void HookEvents(IPellaRioData trainVD) {
            if (trainVD != null) {
                CogImage16Range im = trainVD.GetCogImage(false) as CogImage16Range;
                if (im != null) {
                    im.Changed += new CogChangedEventHandler(OnImageChanged);
                }
            }
        }

        private void UnhookEvents(ICog3DShape trainRegion) {
            ICogChangedEvent vce = trainRegion as ICogChangedEvent;
            if (vce != null) {
                // The new delegate is equal to the one that was added (same target and method), so
                // this removal really detaches it.
                vce.Changed -= new CogChangedEventHandler(OnRegionChanged);
            }
        }

        private void UnhookEvents(IPellaRioData trainVD) {
            if (trainVD != null) {
                CogImage16Range im = trainVD.GetCogImage(false) as CogImage16Range;
                if (im != null) {
                    im.Changed -= new CogChangedEventHandler(OnImageChanged);
                }
            }
        }

        /// <summary>
        /// Any change to the training image untrains the pattern and, if it was trained, raises
        /// Changed with the untrain flags.
        /// </summary>
        private void OnImageChanged(object sender, CogChangedEventArgs e) {
            Untrain();
        }

        private void OnRegionChanged(object sender, CogChangedEventArgs e) {
            Untrain();
        }

        /// <summary>
        /// Managed disposal also unhooks the input handlers, while the finalizer path only frees
        /// native memory.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                DisposeInternalUnmanagedResources();
            }
            else {
                ReleaseCvtResources();
            }
        }

        ~Cog3DAlignPattern() {
            Dispose(false);
        }

        /// <summary>
        /// Finalization is suppressed so the native model and training parameters are not released
        /// twice.
        /// </summary>
        public sealed override void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
