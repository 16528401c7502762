/*
 * Holds the training set and settings for a classifier that assigns images to named classes,
 * together with native model state kept behind unmanaged pointers. Active and reserve train-data
 * collections and a class collection make up the serialized state, while a reference-counted table
 * of event sources tracks every train item, image, region and class whose handlers are attached.
 * Nearly every handler ends by clearing the trained status, so any edit to the active training
 * data or to a class it uses marks the pattern untrained with zero health. When a class is removed
 * from the class collection, its active train items move to the reserve collection without a
 * class. Property setters raise change notifications that carry the Sf* bit flags.
 */
using System;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using System.Reflection;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.ELCore;

namespace Cognex.VisionPro.ELClassify
{
    [Serializable]
    public partial class CogELClassifyPattern : CogSerializableChangedEventBase, IDeserializationCallback, IDisposable
    {
        /// <summary>
        /// Base bit from which each state flag below is made by doubling the one before it.
        /// </summary>
        private const Int64 Sf0 = 1;

        /// <summary>
        /// Change flags passed to OnChanged, one bit each: SfTrained is 1, SfModelHealth 2,
        /// SfUseUnclassifiedDetection 4, SfRejectOnUnclassifiedResult 8,
        /// SfRejectOnScoreBelowThreshold 16 and SfHighScoreAcceptanceThreshold 32.
        /// </summary>
        public const Int64 SfTrained = Sf0;
        public const Int64 SfModelHealth = SfTrained << 1;
        public const Int64 SfUseUnclassifiedDetection = SfModelHealth << 1;
        public const Int64 SfRejectOnUnclassifiedResult = SfUseUnclassifiedDetection << 1;
        public const Int64 SfRejectOnScoreBelowThreshold = SfRejectOnUnclassifiedResult << 1;
        public const Int64 SfHighScoreAcceptanceThreshold = SfRejectOnScoreBelowThreshold << 1;

        /// <summary>
        /// Next free bit, 64, so a derived class can add flags that do not overlap these.
        /// </summary>
        protected const Int64 SfNextSf = SfHighScoreAcceptanceThreshold << 1;

        private EventHandler mPredictedResultsGenerated;

        /// <summary>
        /// The add and remove accessors are marked Synchronized, so they lock on this instance
        /// while the delegate is combined or removed.
        /// </summary>
        public event EventHandler PredictedResultsGenerated
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                mPredictedResultsGenerated = (EventHandler)Delegate.Combine(mPredictedResultsGenerated, value);
                GC.KeepAlive(this);
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                mPredictedResultsGenerated = (EventHandler)Delegate.Remove(mPredictedResultsGenerated, value);
                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The built-in class name; LookupClassByName and LookupClassNameByID test for it before
        /// searching mClasses.
        /// </summary>
        [NonSerialized]
        private const string mUnclassifiedClassName = "Unclassified";
        [NonSerialized]
        private const string mUnclassifiedClassID = "3314157C-C9A3-4FDC-B213-8B3291068709";

        /// <summary>
        /// Built by FactoryClass so it carries the fixed ID constant; it is returned for the
        /// built-in name and is not added to mClasses.
        /// </summary>
        [NonSerialized]
        private CogELClass mUnclassifiedClass;
        [NonSerialized]
        private bool mIsDisposed;
        [NonSerialized]
        private bool mIsDeserialized;
        /// <summary>
        /// Named system-wide mutex created unowned in both constructors; processes that open the
        /// same name get the same mutex.
        /// </summary>
        [NonSerialized]
        private Mutex mELMutex;
        [NonSerialized]
        private string mCbdPath;
        /// <summary>
        /// Counts how many times each object has been hooked, so that one shared image, region or
        /// class gets its handlers attached only once.
        /// </summary>
        [NonSerialized]
        private Dictionary<Object, int> mEventSources;

        /// <summary>
        /// Serialized state; only mActiveTrainData and mClasses get handlers from HookAll, and
        /// mReserveTrainData receives items moved out by ProcessRemovedClass.
        /// </summary>
        private CogELClassifyTrainDataCollection mActiveTrainData;
        private CogELClassifyTrainDataCollection mReserveTrainData;
        private CogELClassCollection mClasses;
        private bool mTrained;
        private double mModelHealth;
        private bool mUseUnclassifiedDetection;
        private bool mRejectOnUnclassifiedResult;
        private bool mRejectOnScoreBelowThreshold;
        private double mHighScoreAcceptanceThreshold;

        /// <summary>
        /// Unmanaged pointers are not serialized; GetObjectData writes the artifact out by hand
        /// under the "mArtifact" key.
        /// </summary>
        [NonSerialized]
        unsafe cartel.el.classifier.Model* mModel;
        [NonSerialized]
        unsafe cartel.el.classifier.TrainCache* mTrainCache;
        [NonSerialized]
        unsafe std.bl* mArtifact;

        /// <summary>
        /// Deserialization constructor that rebuilds the non-serialized members, reads the artifact
        /// back under the same "mArtifact" key GetObjectData writes, and sets mModel to null.
        /// </summary>
        protected unsafe CogELClassifyPattern (
            SerializationInfo info,
            StreamingContext context
        ) : base(info, context)
        {
            mIsDisposed = false;
            mIsDeserialized = false;
            mModel = null;
            mELMutex = new Mutex(false, "Global\\VProELMutex");
            mEventSources = new Dictionary<object, int>();
            mArtifact = Module1.LoadStdString("mArtifact", info);
            mUnclassifiedClass = FactoryClass(mUnclassifiedClassName, mUnclassifiedClassID);
            mCbdPath = Module1.FullPathToCBDFile("classification.cbd");
            mTrainCache = CreateTrainCache();
        }

        /// <summary>
        /// Fields are set to defaults first, then the collections, built-in class and native
        /// members are created, and HookAll runs last because it needs mActiveTrainData and
        /// mClasses to exist.
        /// </summary>
        public unsafe CogELClassifyPattern ()
        {
            mUnclassifiedClass = null;
            mIsDisposed = false;
            mIsDeserialized = false;
            mELMutex = null;
            mEventSources = null;
            mTrained = false;
            mModelHealth = 0.0;
            // Defaults: unclassified detection on, reject on an unclassified result on, reject on
            // a low score off, and an acceptance threshold of 0.8.
            mUseUnclassifiedDetection = true;
            mRejectOnUnclassifiedResult = true;
            mRejectOnScoreBelowThreshold = false;
            mHighScoreAcceptanceThreshold = 0.8;
            mModel = null;

            mELMutex = new Mutex (false, "Global\\VProELMutex");
            mEventSources = new Dictionary<object, int>();
            mActiveTrainData = new CogELClassifyTrainDataCollection();
            mReserveTrainData = new CogELClassifyTrainDataCollection();
            mClasses = new CogELClassCollection();

            mUnclassifiedClass = FactoryClass(mUnclassifiedClassName, mUnclassifiedClassID);

            string pCBDPath = Module1.FullPathToCBDFile("classification.cbd");
            mCbdPath = pCBDPath;
            // Unlike the deserialization path, the artifact here is built from the CBD file at the
            // resolved path.
            mArtifact = Module1.CreateCBDStringFromFile(pCBDPath);
            mTrainCache = CreateTrainCache();
            HookAll();
        }

        protected void raise_PredictedResultsGenerated(object sender, EventArgs e)
        {
            // Copying the delegate into a local first means that a remove on another thread
            // between the null test and the call cannot leave a null delegate to be invoked.
            EventHandler handler = mPredictedResultsGenerated;
            if (handler != null) {
                handler(sender, e);
            }
        }

        protected virtual void OnPredictedResultsGenerated()
        {
            EventArgs e = new EventArgs();
            raise_PredictedResultsGenerated(this, e);
        }

        /// <summary>
        /// Throws if disposed, lets the base class write its data, then adds the artifact.
        /// </summary>
        protected unsafe override void GetObjectData(
            SerializationInfo info,
            StreamingContext context
        )
        {
            ThrowIfDisposed();
            base.GetObjectData(info, context);
            Module1.SaveStdString("mArtifact", mArtifact, info);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Closes the mutex and detaches every handler, then runs _OnFinalize.
        /// </summary>
        private void _OnDispose()
        {
            if (mELMutex != null) {
                mELMutex.Close();
                mELMutex = null;
            }
            UnhookAll();

            // The assert checks that every HookObj call was matched by an UnhookObj call; it is
            // active only in debug builds.
            byte returnValue = (mEventSources.Count == 0 ? (byte)1 : (byte)0);
            System.Diagnostics.Debug.Assert (returnValue != 0,
                "mEventSources->Count != 0");
            _OnFinalize();
        }

        /// <summary>
        /// Each of these option setters checks for disposal and raises OnChanged with its own flag
        /// only when the value actually changes, so setting the current value again sends no
        /// notification.
        /// </summary>
        public bool UseUnclassifiedDetection
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                return mUseUnclassifiedDetection;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed();
                if (value != mUseUnclassifiedDetection)
                {
                    mUseUnclassifiedDetection = value;
                    OnChanged(SfUseUnclassifiedDetection);
                }
            }
        }

        public bool RejectOnUnclassifiedResult
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                return mRejectOnUnclassifiedResult;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed();
                if (value != mRejectOnUnclassifiedResult)
                {
                    mRejectOnUnclassifiedResult = value;
                    OnChanged(SfRejectOnUnclassifiedResult);
                }
            }
        }

        public bool RejectOnScoreBelowThreshold
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                return mRejectOnScoreBelowThreshold;
            }

            [param: MarshalAs(UnmanagedType.U1)]
            set {
                ThrowIfDisposed();
                if (value != mRejectOnScoreBelowThreshold)
                {
                    mRejectOnScoreBelowThreshold = value;
                    OnChanged(SfRejectOnScoreBelowThreshold);
                }
            }
        }

        public double HighScoreAcceptanceThreshold
        {
            get {
                ThrowIfDisposed();
                return mHighScoreAcceptanceThreshold;
            }

            set {
                ThrowIfDisposed();
                // The accepted range is (0, 1]: 1.0 is stored, while 0.0, a negative value or NaN
                // (every comparison with it is false) falls through to the throw.
                if (value > 0.0 && value <= 1.0)
                {
                    // Setting 0.8 again on a new pattern passes the range test but raises no
                    // change.
                    if (value != mHighScoreAcceptanceThreshold)
                    {
                        mHighScoreAcceptanceThreshold = value;
                        OnChanged(SfHighScoreAcceptanceThreshold);
                    }
                }
                else {
                    throw new ArgumentOutOfRangeException(
                        "value",
                        String.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgGTandLE_3), "value", "0.0", "1.0"));
                }
            }
        }

        /// <summary>
        /// Read-only; set only through UpdateTrainedStatus.
        /// </summary>
        public bool Trained
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get {
                ThrowIfDisposed();
                return mTrained;
            }
        }

        public double ModelHealth
        {
            get {
                ThrowIfDisposed();
                return mModelHealth;
            }
        }

        public CogELClassifyTrainDataCollection ActiveTrainData
        {
            get {
                ThrowIfDisposed();
                return mActiveTrainData;
            }
        }

        public CogELClassifyTrainDataCollection ReserveTrainData
        {
            get {
                ThrowIfDisposed();
                return mReserveTrainData;
            }
        }

        public CogELClassCollection Classes
        {
            get {
                ThrowIfDisposed();
                return mClasses;
            }
        }

        /// <summary>
        /// A name that is only whitespace is rejected the same way as a null name, with
        /// ArgumentNullException.
        /// </summary>
        public void AddActiveTrainItem(ICogImage cogImage, string className)
        {
            if (cogImage == null)
            {
                throw new ArgumentNullException (nameof (cogImage));
            }

            if (String.IsNullOrWhiteSpace (className))
            {
                throw new ArgumentNullException (nameof (className));
            }

            // "Unclassified" resolves to the built-in class; an unknown name creates a fresh
            // class, which the InsertedItem handler then adds to mClasses.
            CogELClass pClass = LookupClassByName (className);

            if (pClass == null) {
                pClass = new CogELClass(className);
            }

            // The region is left null; adding to the hooked active collection fires
            // OnTrainDataCollectionInsertedItem, which hooks the item, registers its class and
            // clears the trained status.
            ActiveTrainData.Add (
                new CogELClassifyTrainData (cogImage, null, pClass));

            GC.KeepAlive(this);
        }

        /// <summary>
        /// Every public member calls this first, and it throws while mIsDisposed is set.
        /// </summary>
        private void ThrowIfDisposed()
        {
            if (mIsDisposed) {
                throw new ObjectDisposedException("CogELClassifyPattern");
            }
        }

        /// <summary>
        /// Gathers the changed flags so that a single OnChanged call covers both values: going from
        /// trained with health 0.9 to (false, 0.0) sends 1 | 2 = 3, and a call that changes nothing
        /// sends nothing.
        /// </summary>
        private void UpdateTrainedStatus(
            [
                MarshalAs(UnmanagedType.U1)
            ] bool trained, 
            double modelHealth
        ) {
            Int64 num = 0;

            if (trained != mTrained) {
                mTrained = trained;
                num = SfTrained;
            }

            if (modelHealth != mModelHealth) {
                mModelHealth = modelHealth;
                num |= SfModelHealth;
            }

            if (num != 0) {
                OnChanged(num);
            }
        }

        /// <summary>
        /// Returns true at the first non-null item that has a train image, and false for an empty
        /// collection or one whose items all lack images.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsSufficientDataForTraining()
        {
            foreach (CogELClassifyTrainData data in mActiveTrainData) {
                if (data == null) {
                    continue;
                }

                if (data.TrainImage == null) {
                    continue;
                }

                GC.KeepAlive(this);
                return true;
            }

            GC.KeepAlive(this);
            return false;
        }

        /// <summary>
        /// Matches IDs with ordinal string equality and tests the built-in ID before searching the
        /// collection; when nothing matches it throws CogCollectionKeyNotFoundException or returns
        /// null, depending on throwIfNotFound.
        /// </summary>
        private string LookupClassNameByID(
            string sID, 
            [MarshalAs(UnmanagedType.U1)] bool throwIfNotFound)
        {
            if (sID == mUnclassifiedClassID) {
                GC.KeepAlive(this);
                return mUnclassifiedClassName;
            }

            CogELClassCollection classes = mClasses;

            if (classes != null) {
                foreach (CogELClass pClass in classes) {
                    if (pClass == null) {
                        continue;
                    }

                    if (pClass.ID == sID) {
                        string returnValue = pClass.Name;
                        GC.KeepAlive(this);
                        return returnValue;
                    }
                }
            }

            if (throwIfNotFound) {
                throw new CogCollectionKeyNotFoundException(sID);
            }

            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// Returns whatever GetClassByName gives for the name; AddActiveTrainItem treats a null
        /// result as "no such class".
        /// </summary>
        private CogELClass LookupClassByName(string className)
        {
            if (className == mUnclassifiedClassName) {
                GC.KeepAlive(this);
                return mUnclassifiedClass;
            }

            CogELClassCollection classes = mClasses;

            if (classes != null) {
                CogELClass returnValue = classes.GetClassByName(className);
                GC.KeepAlive(this);
                return returnValue;
            }

            GC.KeepAlive(this);
            return null;
        }

        /// <summary>
        /// A null argument means every class was removed, as when the class collection is cleared;
        /// otherwise only items whose class ID matches the removed class are affected.
        /// </summary>
        private void ProcessRemovedClass(CogELClass pRemovedClass)
        {
            // In the reserve collection, items simply lose their class and stay where they are.
            foreach (CogELClassifyTrainData data in mReserveTrainData) {
                if (data == null) {
                    continue;
                }

                if (data.Class == null) {
                    continue;
                }

                if (pRemovedClass == null) {
                    data.Class = null;
                }
                else if (data.Class.ID == pRemovedClass.ID) {
                    data.Class = null;
                }
            }

            // Matching active items are gathered first so the active collection is not changed
            // while it is being enumerated.
            List<CogELClassifyTrainData> forRemoval = new List<CogELClassifyTrainData>();

            foreach (CogELClassifyTrainData data in mActiveTrainData) {
                if (data == null) {
                    continue;
                }

                // When clearing, active items with no class are moved as well, while a single
                // removal skips them.
                if (pRemovedClass == null) {
                    forRemoval.Add (data);
                }
                else {
                    if (data.Class == null) {
                        continue;
                    }

                    if (data.Class.ID == pRemovedClass.ID) {
                        forRemoval.Add (data);
                    }
                }
            }

            // Each Remove fires the hooked RemovedItem handler, which unhooks the item and clears
            // the trained status; the item then goes to the reserve collection with no class.
            foreach (CogELClassifyTrainData data in forRemoval) {
                mActiveTrainData.Remove (data);
                data.Class = null;
                mReserveTrainData.Add (data);
            }

            GC.KeepAlive(this);
        }

        private void OnClassesClearing(object sender, EventArgs args)
        {
            ProcessRemovedClass(null);
        }

        private void OnClassesRemovedItem(
            object sender,
            CogCollectionRemoveEventArgs args
        ) {
            // The null check matters because ProcessRemovedClass reads null as "all classes", so
            // removing a non-class value must not move all of the training data.
            CogELClass pRemovedClass = args.Value as CogELClass;
            if (pRemovedClass != null) {
                ProcessRemovedClass(pRemovedClass);
            }
        }

        private void OnClassesReplacedItem(
            object sender,
            CogCollectionReplaceEventArgs args
        ) {
            CogELClass pOldClass = args.OldValue as CogELClass;
            if (pOldClass != null) {
                ProcessRemovedClass(pOldClass);
            }
        }

        private void OnTrainImageChanged(object sender, CogChangedEventArgs args)
        {
            UpdateTrainedStatus(false, 0.0);
        }

        /// <summary>
        /// Only geometry changes to a region clear the trained status, as judged by
        /// Module1.ShapeOrRegionGeometryChanged.
        /// </summary>
        private void OnTrainRegionChanged(object sender, CogChangedEventArgs args)
        {
            if (Module1.ShapeOrRegionGeometryChanged(sender, args)) {
                UpdateTrainedStatus(false, 0.0);
            }
        }

        private void OnClassChanged(object sender, CogChangedEventArgs args)
        {
            UpdateTrainedStatus(false, 0.0);
        }

        private void OnTrainDataChanged(object sender, CogChangedEventArgs args)
        {
            // Only changes whose state flags overlap this mask clear the trained status; other
            // train-item changes leave it alone.
            if ((args.StateFlags & 7) != 0)
            {
                UpdateTrainedStatus(false, 0.0);
            }
        }

        /// <summary>
        /// Raised by a train item before its image is swapped, so the Changed handler can move from
        /// the old image to the new one; the reference counts keep an image shared with other items
        /// hooked.
        /// </summary>
        private void OnReplacingTrainImage(
            object sender,
            CogELClassifyReplacingTrainImageEventArgs args
        ) {
            if (sender is CogELClassifyTrainData) {
                ICogImage otherImage1 = args.OldImage;
                ICogImage otherImage2 = args.NewImage;

                // If the image is still used by another item, UnhookObj returns false and its
                // handler stays attached.
                if (UnhookObj(otherImage1)) {
                    ((ICogChangedEvent)otherImage1).Changed -= OnTrainImageChanged;
                }

                if (HookObj(otherImage2)) {
                    ((ICogChangedEvent)otherImage2).Changed += OnTrainImageChanged;
                }

                UpdateTrainedStatus(false, 0.0);
            }
        }

        private void OnReplacingTrainRegion(
            object sender,
            CogELClassifyReplacingTrainRegionEventArgs args
        ) {
            if (sender is CogELClassifyTrainData) {
                ICogRegion otherRegion1 = args.OldRegion;
                ICogRegion otherRegion2 = args.NewRegion;

                if (UnhookObj(otherRegion1)) {
                    ((ICogChangedEvent)otherRegion1).Changed -= OnTrainRegionChanged;
                }

                if (HookObj(otherRegion2)) {
                    ((ICogChangedEvent)otherRegion2).Changed += OnTrainRegionChanged;
                }

                UpdateTrainedStatus(false, 0.0);
            }
        }

        private void OnReplacingClass(
            object sender,
            CogELClassifyReplacingClassEventArgs args
        ) {
            if (sender is CogELClassifyTrainData) {
                CogELClass pOldClass = args.OldClass;
                CogELClass pNewClass = args.NewClass;

                if (UnhookObj(pOldClass)) {
                    ((CogSerializableChangedEventBase)pOldClass).Changed -= OnClassChanged;
                }

                if (HookObj(pNewClass)) {
                    ((CogSerializableChangedEventBase)pNewClass).Changed += OnClassChanged;
                }

                UpdateTrainedStatus(false, 0.0);
            }
        }

        /// <summary>
        /// Unhooks each item before the collection is emptied, because Cleared arrives after the
        /// items are gone.
        /// </summary>
        private void OnTrainDataCollectionClearing(object sender, EventArgs args)
        {
            CogELClassifyTrainDataCollection pTrainDataCollection = sender as CogELClassifyTrainDataCollection;

            if (pTrainDataCollection != null) {
                foreach (CogELClassifyTrainData data in pTrainDataCollection) {
                    UnhookTrainData(data);
                }

                GC.KeepAlive(this);
            }
        }

        private void OnTrainDataCollectionCleared(object sender, EventArgs args)
        {
            UpdateTrainedStatus(false, 0.0);
        }

        /// <summary>
        /// Returns true when no non-null class in mClasses has the given ID, and also when mClasses
        /// is null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool ClassIsUnknown(string pID)
        {
            CogELClassCollection classes = mClasses;

            if (classes != null) {
                foreach (CogELClass pClass in classes) {
                    if (pClass == null) {
                        continue;
                    }

                    if (pClass.ID == pID) {
                        GC.KeepAlive(this);
                        return false;
                    }
                }
            }

            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Adds a new item's class to mClasses unless the item has no class, the class is the
        /// built-in one, or a class with the same ID is already present.
        /// </summary>
        private void UpdateClassCollectionFromNewTrainData(
            CogELClassifyTrainData pTrainData
        ) {
            if (pTrainData != null) {
                if (pTrainData.Class == null) {
                    GC.KeepAlive(this);
                    return;
                }

                string pID = pTrainData.Class.ID;
                if (pID != mUnclassifiedClassID && ClassIsUnknown(pID)) {
                    mClasses.Add(pTrainData.Class);
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Hooks the new item before registering its class, then clears the trained status even
        /// when the inserted value is not a train item.
        /// </summary>
        private void OnTrainDataCollectionInsertedItem(
            object sender,
            CogCollectionInsertEventArgs args
        ) {
            if (sender is CogELClassifyTrainDataCollection) {
                CogELClassifyTrainData pNewValue = args.Value as CogELClassifyTrainData;
                if (pNewValue != null) {
                    HookTrainData(pNewValue);
                    UpdateClassCollectionFromNewTrainData(pNewValue);
                }

                UpdateTrainedStatus(false, 0.0);
            }
        }

        private void OnTrainDataCollectionRemovedItem(
            object sender,
            CogCollectionRemoveEventArgs args
        ) {
            if (sender is CogELClassifyTrainDataCollection) {
                CogELClassifyTrainData pOldValue = args.Value as CogELClassifyTrainData;
                if (pOldValue != null) {
                    UnhookTrainData(pOldValue);
                }

                UpdateTrainedStatus(false, 0.0);
            }
        }

        /// <summary>
        /// The old item is unhooked before the new one is hooked, so replacing an item with itself
        /// drops and then restores its count and handlers.
        /// </summary>
        private void OnTrainDataCollectionReplacedItem(
            object sender,
            CogCollectionReplaceEventArgs args
        ) {
            if (sender is CogELClassifyTrainDataCollection) {
                CogELClassifyTrainData obj1 = args.OldValue as CogELClassifyTrainData;
                CogELClassifyTrainData obj2 = args.NewValue as CogELClassifyTrainData;

                if (obj1 != null) {
                    UnhookTrainData(obj1);
                }

                if (obj2 != null) {
                    HookTrainData(obj2);
                    UpdateClassCollectionFromNewTrainData(obj2);
                }

                UpdateTrainedStatus(false, 0.0);
            }
        }

        /// <summary>
        /// Returns true only on the first hook of an object, the one time the caller should attach
        /// handlers: a first call stores 1 and returns true, a second call stores 2 and returns
        /// false, and null returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool HookObj(Object pObj)
        {
            if (pObj == null) {
                return false;
            }

            if (mEventSources.ContainsKey(pObj)) {
                int val = mEventSources[pObj] + 1;
                mEventSources[pObj] = val;
                GC.KeepAlive(this);
                return false;
            }

            mEventSources[pObj] = 1;
            GC.KeepAlive(this);
            return true;
        }

        /// <summary>
        /// Returns true only when the last hook goes away: a count of 2 drops to 1 and returns
        /// false, a count of 1 removes the entry and returns true, and an object that was never
        /// hooked returns false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool UnhookObj(Object pObj)
        {
            if (pObj == null) {
                return false;
            }

            if (mEventSources.ContainsKey(pObj)) {
                if (mEventSources[pObj] < 2) {
                    mEventSources.Remove (pObj);
                    GC.KeepAlive(this);
                    return true;
                }

                int val = mEventSources[pObj] - 1;
                mEventSources[pObj] = val;
                GC.KeepAlive(this);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Hooks the item, then its current image, region and class, each through the reference
        /// count; two items that share one class therefore attach OnClassChanged once, with a count
        /// of 2.
        /// </summary>
        private void HookTrainData(CogELClassifyTrainData pTD)
        {
            if (pTD != null) {
                if (HookObj(pTD)) {
                    pTD.Changed += OnTrainDataChanged;
                    pTD.ReplacingTrainImage += OnReplacingTrainImage;
                    pTD.ReplacingTrainRegion += OnReplacingTrainRegion;
                    pTD.ReplacingClass += OnReplacingClass;
                }

                if (HookObj(pTD.TrainImage)) {
                    ((ICogChangedEvent)pTD.TrainImage).Changed += OnTrainImageChanged;
                }

                if (HookObj(pTD.TrainRegion)) {
                    ((ICogChangedEvent)pTD.TrainRegion).Changed += OnTrainRegionChanged;
                }

                if (HookObj(pTD.Class)) {
                    ((CogSerializableChangedEventBase)pTD.Class).Changed += OnClassChanged;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Reads the item's current image, region and class, so these must match what was hooked;
        /// the Replacing* handlers keep them in step.
        /// </summary>
        private void UnhookTrainData(CogELClassifyTrainData pTD)
        {
            if (pTD != null) {
                if (UnhookObj(pTD)) {
                    pTD.Changed -= OnTrainDataChanged;
                    pTD.ReplacingTrainImage -= OnReplacingTrainImage;
                    pTD.ReplacingTrainRegion -= OnReplacingTrainRegion;
                    pTD.ReplacingClass -= OnReplacingClass;
                }

                if (UnhookObj(pTD.TrainImage)) {
                    ((ICogChangedEvent)pTD.TrainImage).Changed -= OnTrainImageChanged;
                }

                if (UnhookObj(pTD.TrainRegion)) {
                    ((ICogChangedEvent)pTD.TrainRegion).Changed -= OnTrainRegionChanged;
                }

                if (UnhookObj(pTD.Class)) {
                    ((CogSerializableChangedEventBase)pTD.Class).Changed -= OnClassChanged;
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// The collection handlers are attached on the first hook only, but every item is still
        /// hooked on each call, so each item's count goes up with each collection hook.
        /// </summary>
        private void HookTrainDataCollection(CogELClassifyTrainDataCollection pTDC)
        {
            if (pTDC != null) {
                if (HookObj(pTDC)) {
                    pTDC.Clearing += OnTrainDataCollectionClearing;
                    pTDC.Cleared += OnTrainDataCollectionCleared;
                    pTDC.InsertedItem += OnTrainDataCollectionInsertedItem;
                    pTDC.RemovedItem += OnTrainDataCollectionRemovedItem;
                    pTDC.ReplacedItem += OnTrainDataCollectionReplacedItem;
                }

                foreach (CogELClassifyTrainData data in pTDC) {
                    HookTrainData(data);
                }

                GC.KeepAlive(this);
            }
        }

        private void UnhookTrainDataCollection(CogELClassifyTrainDataCollection pTDC)
        {
            if (pTDC != null) {
                if (UnhookObj(pTDC)) {
                    pTDC.Clearing -= OnTrainDataCollectionClearing;
                    pTDC.Cleared -= OnTrainDataCollectionCleared;
                    pTDC.InsertedItem -= OnTrainDataCollectionInsertedItem;
                    pTDC.RemovedItem -= OnTrainDataCollectionRemovedItem;
                    pTDC.ReplacedItem -= OnTrainDataCollectionReplacedItem;
                }

                foreach (CogELClassifyTrainData data in pTDC) {
                    UnhookTrainData(data);
                }

                GC.KeepAlive(this);
            }
        }

        /// <summary>
        /// Class-collection events are attached here without reference counting, so HookAll and
        /// UnhookAll must be called in matching pairs.
        /// </summary>
        private void HookAll()
        {
            HookTrainDataCollection(mActiveTrainData);
            mClasses.Clearing += OnClassesClearing;
            mClasses.RemovedItem += OnClassesRemovedItem;
            mClasses.ReplacedItem += OnClassesReplacedItem;
            GC.KeepAlive(this);
        }

        private void UnhookAll()
        {
            UnhookTrainDataCollection(mActiveTrainData);
            mClasses.Clearing -= OnClassesClearing;
            mClasses.RemovedItem -= OnClassesRemovedItem;
            mClasses.ReplacedItem -= OnClassesReplacedItem;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Uses reflection to call CogELClass's non-public instance constructor that takes a name
        /// and an ID; the result is null if the instance created is not a CogELClass.
        /// </summary>
        private static CogELClass FactoryClass(string sName, string sID)
        {
            return typeof(CogELClass).Assembly.CreateInstance(
                typeof(CogELClass).FullName, 
                false, 
                BindingFlags.Instance | BindingFlags.NonPublic, 
                null,
                new object[] { sName, sID },
                null,
                null) as CogELClass;
        }

        /// <summary>
        /// A disposing call does the full managed cleanup in _OnDispose, which ends with
        /// _OnFinalize; the finalizer path runs only _OnFinalize.
        /// </summary>
        protected virtual void Dispose(
            [MarshalAs(UnmanagedType.U1)] bool disposing
        ) {
            if (disposing) {
                _OnDispose();
            }
            else {
                _OnFinalize();
            }
        }

        /// <summary>
        /// After the managed cleanup the finalizer is suppressed, so _OnFinalize does not run a
        /// second time.
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
