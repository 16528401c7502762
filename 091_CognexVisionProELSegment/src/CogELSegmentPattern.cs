/*
 * Keeps a segmentation pattern's trained flag and model health in step with its training inputs by
 * subscribing to change events on the objects reachable from the active train data collection, and
 * marking the pattern untrained when a relevant change arrives. The hook and unhook methods walk
 * the same tree: train data collection, each train data item with its image, region and class
 * regions collection, each class regions entry with its class and shapes collection, and each
 * shape. A reference count in mActiveEventSources attaches handlers to a shared object once and
 * detaches them only when its last parent lets go. Clearing events unhook items while they can
 * still be enumerated, and Inserted, Removed and Replaced events move subscriptions and reset the
 * trained state. The constructor opens a named mutex, sets up native state and hooks the tree;
 * disposal closes the mutex, unhooks everything, asserts that no subscriptions remain and then
 * releases native resources.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using Cognex.VisionPro;
using Cognex.VisionPro.ELCore;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing;

 namespace Cognex.VisionPro.ELSegment {
	[Serializable]
	public partial class CogELSegmentPattern : CogSerializableChangedEventBase, IDeserializationCallback, IDisposable {
		private const long Sf0 = 1L;

		/// <summary>
		/// Bit flags passed to OnChanged by UpdateTrainedStatus: SfTrained is bit 0 and
		/// SfModelHealth is bit 1. Sf0 has the same value as SfTrained, and SfNextSf is the first
		/// bit after the two defined here.
		/// </summary>
		public const long SfTrained = 1L;

		public const long SfModelHealth = 2L;

		protected const long SfNextSf = 4L;

		[NonSerialized]
		private bool mIsDisposed;

		[NonSerialized]
		private bool mIsDeserialized;

		/// <summary>
		/// Named system mutex shared by every instance that opens the same name; it is created
		/// unowned here and closed in ReleaseManagedResources.
		/// </summary>
		[NonSerialized]
		private Mutex mELMutex;

		[NonSerialized]
		private string mCbdPath;

		/// <summary>
		/// Per-object subscription counts: a key is present exactly while this instance's handlers
		/// are attached to that object, and its value counts how many hook calls reached it.
		/// </summary>
		[NonSerialized]
		private Dictionary<object, int> mActiveEventSources;

		private CogELSegmentTrainDataCollection mActiveTrainData;

		/// <summary>
		/// HookAll walks only mActiveTrainData, so edits to this collection are not watched by the
		/// handlers below.
		/// </summary>
		private CogELSegmentTrainDataCollection mReserveTrainData;

		private CogELClassCollection mClasses;

		/// <summary>
		/// Trained state and model health are serialized; UpdateTrainedStatus changes them so
		/// listeners receive a Changed event with the matching flag bits.
		/// </summary>
		private bool mTrained;

		private double mModelHealth;

		/// <summary>
		/// Native pointers are NonSerialized; the deserialization constructor sets mModel to null,
		/// reads mArtifact from the stored entry and creates a fresh train cache.
		/// </summary>
		[NonSerialized]
		private unsafe cartel.el.segmenter.Model* mModel;

		[NonSerialized]
		private unsafe cartel.el.segmenter.TrainCache* mTrainCache;

		[NonSerialized]
		private unsafe std.bi* mArtifact;

		/// <summary>
		/// Each public getter calls ThrowIfDisposed first, so reading any of these properties after
		/// disposal throws ObjectDisposedException.
		/// </summary>
		public bool Trained {
			[return: MarshalAs(UnmanagedType.U1)]
			get {
				ThrowIfDisposed();
				return mTrained;
			}
		}

		public double ModelHealth {
			get {
				ThrowIfDisposed();
				return mModelHealth;
			}
		}

		public CogELSegmentTrainDataCollection ActiveTrainData {
			get {
				ThrowIfDisposed();
				return mActiveTrainData;
			}
		}

		public CogELSegmentTrainDataCollection ReserveTrainData {
			get {
				ThrowIfDisposed();
				return mReserveTrainData;
			}
		}

		public CogELClassCollection Classes {
			get {
				ThrowIfDisposed();
				return mClasses;
			}
		}

		/// <summary>
		/// Deserialization constructor: the mutex, the subscription map, the path and the native
		/// pointers are not stored, so they are rebuilt here. mArtifact is read from the
		/// "mArtifact" entry that GetObjectData writes.
		/// </summary>
		protected unsafe CogELSegmentPattern(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			mIsDisposed = false;
			mIsDeserialized = false;
			mModel = null;
			// The first argument false opens or creates the mutex without taking ownership of it.
			mELMutex = new Mutex(false, "Global\\VProELMutex");
			mActiveEventSources = new Dictionary<object, int>();
			mArtifact = global::Module1.LoadStdString("mArtifact", info);
			mCbdPath = global::Module1.FullPathToCBDFile("segmentation.cbd");
			mTrainCache = CreateTrainCache();
		}

		/// <summary>
		/// Writes mArtifact under the key the deserialization constructor reads. GC.KeepAlive keeps
		/// this object reachable until the native pointer has been used.
		/// </summary>
		protected override unsafe void GetObjectData(SerializationInfo info, StreamingContext context) {
			ThrowIfDisposed();
			base.GetObjectData(info, context);
			global::Module1.SaveStdString("mArtifact", mArtifact, info);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The order matters: UnhookAll must finish before the assertion, which checks that every
		/// HookActiveObj was matched by an UnhookActiveObj. Native resources are released last.
		/// </summary>
		private void ReleaseManagedResources() {
			Mutex mutex = mELMutex;
			if (mutex != null) {
				mutex.Close();
				mELMutex = null;
			}
			UnhookAll();
			// num is 1 when the subscription map is empty, so the assertion fails only if some
			// hook count was left behind.
			byte num = (byte)((mActiveEventSources.Count == 0) ? 1 : 0);
			Debug.Assert(num != 0, "mActiveEventSources->Count != 0");
			ReleaseNativeResources();
		}

		public unsafe CogELSegmentPattern() {
			mIsDisposed = false;
			mIsDeserialized = false;
			mELMutex = null;
			mActiveEventSources = null;
			mTrained = false;
			mModelHealth = 0.0;
			mModel = null;
			mELMutex = new Mutex(false, "Global\\VProELMutex");
			mActiveEventSources = new Dictionary<object, int>();
			mActiveTrainData = new CogELSegmentTrainDataCollection();
			mReserveTrainData = new CogELSegmentTrainDataCollection();
			mClasses = new CogELClassCollection();
			// The path is stored in mCbdPath and is also used right away to build mArtifact.
			string text = (mCbdPath = global::Module1.FullPathToCBDFile("segmentation.cbd"));
			mArtifact = global::Module1.CreateCBDStringFromFile(text);
			mTrainCache = CreateTrainCache();
			// Hooking runs last, after the collections exist; for the new empty train data
			// collection this attaches only the collection-level handlers.
			HookAll();
		}

		private void ThrowIfDisposed() {
			if (mIsDisposed) {
				throw new ObjectDisposedException("CogELSegmentPattern");
			}
		}

		/// <summary>
		/// Collects a bit for each value that actually changed and raises a single event. Example:
		/// trained goes from true to false and health from 0.8 to 0.0, so num = 1 | 2 = 3 and
		/// OnChanged(3) is raised once. Identical values raise nothing.
		/// </summary>
		private void UpdateTrainedStatus([MarshalAs(UnmanagedType.U1)] bool trained, double modelHealth) {
			long num = 0L;
			if (trained != mTrained) {
				mTrained = trained;
				num = 1L;
			}
			if (modelHealth != mModelHealth) {
				mModelHealth = modelHealth;
				num |= 2L;
			}
			if (num != 0L) {
				OnChanged(num);
			}
		}

		/// <summary>
		/// Returns true when at least one train data item with a non-null image has a class regions
		/// entry that is in Shape mode with at least one shape, or in BitmapMask mode with a
		/// non-null mask. It leaves both loops at the first hit, and an empty collection gives
		/// false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool IsSufficientDataForTraining() {
			bool flag = false;
			foreach (CogELSegmentTrainData item in mActiveTrainData) {
				if (item.TrainImage == null) {
					continue;
				}
				foreach (CogELClassRegions classRegions in item.ClassRegionsCollection) {
					if (classRegions.Mode == CogELClassRegionsModeConstants.Shape && classRegions.Shapes.Count > 0) {
						flag = true;
					} else if (classRegions.Mode == CogELClassRegionsModeConstants.BitmapMask && classRegions.GetMaskData() != null) {
						flag = true;
					}
					if (flag) {
						break;
					}
				}
				if (flag) {
					break;
				}
			}
			GC.KeepAlive(this);
			return flag;
		}

		/// <summary>
		/// Builds a mask that has the train image's size. The image checks run before the pCR
		/// check, so a null or unallocated image throws even when pCR is null. A null pCR returns
		/// null, and a mode other than BitmapMask or Shape throws ArgumentException.
		/// </summary>
		private static CogImage8Grey GenerateTrainMask(ICogImage pTrainImage, CogELClassRegions pCR) {
			if (pTrainImage == null) {
				throw new ArgumentNullException("pTrainImage");
			}
			if (!pTrainImage.Allocated) {
				throw new CogImageNoPixelsException();
			}
			if (pCR == null) {
				return null;
			}
			int width = pTrainImage.Width;
			int height = pTrainImage.Height;
			// A mask whose size matches is returned as GetMaskData gave it. A mask of another size
			// is copied into a blank mask of the image size, and any clipping is only written to
			// standard error. A null or unallocated mask gives null.
			if (pCR.Mode == CogELClassRegionsModeConstants.BitmapMask) {
				CogImage8Grey maskData = pCR.GetMaskData();
				if (maskData != null && maskData.Allocated) {
					if (maskData.Width == width && maskData.Height == height) {
						return maskData;
					}
					CogImage8Grey cogImage8Grey = CogELSegmentUtil.CreateBlankMask(width, height);
					CogCopyRegion cogCopyRegion = new CogCopyRegion();
					cogCopyRegion.FillBoundingBox = false;
					cogCopyRegion.FillRegion = false;
					ICogRegion cogRegion = null;
					cogCopyRegion.Execute(maskData, null, cogImage8Grey, out var out_clippedSrc, out var out_clippedDst, out cogRegion);
					if (out_clippedSrc) {
						Console.Error.WriteLine("CogELSegmentPattern::GenerateTrainMask: source mask clipped");
					}
					if (out_clippedDst) {
						Console.Error.WriteLine("CogELSegmentPattern::GenerateTrainMask: destination mask clipped");
					}
					return cogImage8Grey;
				}
				return null;
			}
			// Each shape is mapped from its selected space into the image's pixel space "#" and
			// drawn into one shared blank mask. Shapes that do not map to a region are logged and
			// skipped, and the method returns null if nothing was drawn.
			if (pCR.Mode == CogELClassRegionsModeConstants.Shape) {
				if (pCR.Shapes.Count < 1) {
					return null;
				}
				CogImage8Grey cogImage8Grey2 = CogELSegmentUtil.CreateBlankMask(width, height);
				bool flag = false;
				foreach (ICogShape shape in pCR.Shapes) {
					ICogTransform2D transform = pTrainImage.GetTransform("#", shape.SelectedSpaceName);
					ICogShape cogShape = shape.Map(transform, CogCopyShapeConstants.GeometryOnly);
					cogShape.SelectedSpaceName = "#";
					if (cogShape is ICogRegion cogRegion2) {
						cogRegion2.CreateRLE(byte.MaxValue, 0).DrawIntoImage8Grey(cogImage8Grey2, true, 0);
						flag = true;
					} else {
						Console.Error.WriteLine("CogELSegmentPattern::GenerateTrainMask: " + "mapped shape is not a region");
					}
				}
				return flag ? cogImage8Grey2 : null;
			}
			throw new ArgumentException("pCR");
		}

		/// <summary>
		/// Linear search by ID that returns the name of the first match. It throws
		/// CogCollectionKeyNotFoundException when there is no match or mClasses is null.
		/// </summary>
		private string LookupClassNameByID(string sID) {
			CogELClassCollection classes = mClasses;
			if (classes != null) {
				foreach (CogELClass item in classes) {
					if (item != null && item.ID == sID) {
						string name = item.Name;
						GC.KeepAlive(this);
						return name;
					}
				}
			}
			throw new CogCollectionKeyNotFoundException(sID);
		}

		/// <summary>
		/// True when no class in mClasses has this ID, including when mClasses is null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool ClassIsUnknown(string pID) {
			CogELClassCollection classes = mClasses;
			if (classes != null) {
				foreach (CogELClass item in classes) {
					if (item != null && item.ID == pID) {
						GC.KeepAlive(this);
						return false;
					}
				}
			}
			GC.KeepAlive(this);
			return true;
		}

		/// <summary>
		/// Adds each region's class whose ID is not yet in mClasses. A second class with an
		/// existing ID is skipped, so the first class object seen for an ID is the one kept.
		/// Removal handlers do not take classes out again.
		/// </summary>
		private void UpdateClassCollectionFromNewTrainData(CogELSegmentTrainData pTrainData) {
			if (pTrainData != null) {
				foreach (CogELClassRegions classRegions in pTrainData.ClassRegionsCollection) {
					CogELClass class1 = classRegions.Class;
					if (class1 != null && ClassIsUnknown(class1.ID)) {
						mClasses.Add(class1);
					}
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Only geometry changes, as judged by ShapeOrRegionGeometryChanged, invalidate training;
		/// other shape property changes are ignored.
		/// </summary>
		private void OnActiveShapeChanged(object sender, CogChangedEventArgs args) {
			if (global::Module1.ShapeOrRegionGeometryChanged(sender, args)) {
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		/// <summary>
		/// Enumerates the sender, so the shapes must still be present when Clearing fires. Only
		/// shapes whose count reaches zero lose the handler, and the Cleared handler then resets
		/// the training state.
		/// </summary>
		private void OnActiveShapesCollectionClearing(object sender, EventArgs args) {
			if (!(sender is CogELShapeCollection cogELShapeCollection)) {
				return;
			}
			foreach (ICogShape item in cogELShapeCollection) {
				if (UnhookActiveObj(item)) {
					((ICogChangedEvent)item).Changed -= OnActiveShapeChanged;
				}
			}
			GC.KeepAlive(this);
		}

		private void OnActiveShapesCollectionCleared(object sender, EventArgs args) {
			UpdateTrainedStatus(trained: false, 0.0);
		}

		/// <summary>
		/// args.Value may not be a shape; the "as" cast then yields null, and HookActiveObj returns
		/// false for null, so no handler is attached.
		/// </summary>
		private void OnActiveShapesCollectionInsertedItem(object sender, CogCollectionInsertEventArgs args) {
			if (sender is CogELShapeCollection) {
				ICogShape cogShape = args.Value as ICogShape;
				if (HookActiveObj(cogShape)) {
					((ICogChangedEvent)cogShape).Changed += OnActiveShapeChanged;
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveShapesCollectionRemovedItem(object sender, CogCollectionRemoveEventArgs args) {
			if (sender is CogELShapeCollection) {
				ICogShape cogShape = args.Value as ICogShape;
				if (UnhookActiveObj(cogShape)) {
					((ICogChangedEvent)cogShape).Changed -= OnActiveShapeChanged;
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		/// <summary>
		/// The old item is unhooked before the new one is hooked. If an item replaces itself with a
		/// count of 1, its count drops to 0 with the handler detached, then rises back to 1 with
		/// the handler reattached, leaving the same state.
		/// </summary>
		private void OnActiveShapesCollectionReplacedItem(object sender, CogCollectionReplaceEventArgs args) {
			if (sender is CogELShapeCollection) {
				ICogShape cogShape = args.OldValue as ICogShape;
				ICogShape cogShape2 = args.NewValue as ICogShape;
				if (UnhookActiveObj(cogShape)) {
					((ICogChangedEvent)cogShape).Changed -= OnActiveShapeChanged;
				}
				if (HookActiveObj(cogShape2)) {
					((ICogChangedEvent)cogShape2).Changed += OnActiveShapeChanged;
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveClassChanged(object sender, CogChangedEventArgs args) {
			UpdateTrainedStatus(trained: false, 0.0);
		}

		private void OnActiveClassRegionsChanged(object sender, CogChangedEventArgs args) {
			UpdateTrainedStatus(trained: false, 0.0);
		}

		/// <summary>
		/// Each class regions entry is unhooked with its whole subtree: its class, its shapes
		/// collection and every shape in it.
		/// </summary>
		private void OnActiveClassRegionsCollectionClearing(object sender, EventArgs args) {
			if (!(sender is CogELClassRegionsCollection cogELClassRegionsCollection)) {
				return;
			}
			foreach (CogELClassRegions item in cogELClassRegionsCollection) {
				UnhookActiveClassRegions(item);
			}
			GC.KeepAlive(this);
		}

		private void OnActiveClassRegionsCollectionCleared(object sender, EventArgs args) {
			UpdateTrainedStatus(trained: false, 0.0);
		}

		/// <summary>
		/// Hooking a new entry also hooks its class and its shapes, so later edits inside the entry
		/// also reset training.
		/// </summary>
		private void OnActiveClassRegionsCollectionInsertedItem(object sender, CogCollectionInsertEventArgs args) {
			if (sender is CogELClassRegionsCollection) {
				if (args.Value is CogELClassRegions pCR) {
					HookActiveClassRegions(pCR);
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveClassRegionsCollectionRemovedItem(object sender, CogCollectionRemoveEventArgs args) {
			if (sender is CogELClassRegionsCollection) {
				if (args.Value is CogELClassRegions pCR) {
					UnhookActiveClassRegions(pCR);
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveClassRegionsCollectionReplacedItem(object sender, CogCollectionReplaceEventArgs args) {
			if (sender is CogELClassRegionsCollection) {
				CogELClassRegions cogELClassRegions = args.OldValue as CogELClassRegions;
				CogELClassRegions pCR = args.NewValue as CogELClassRegions;
				if (cogELClassRegions != null) {
					UnhookActiveClassRegions(cogELClassRegions);
				}
				if (pCR != null) {
					HookActiveClassRegions(pCR);
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		/// <summary>
		/// Resets only when the change flags include bit 0 or bit 1 (value 1 or 2); changes
		/// reported with other bits leave the trained state alone.
		/// </summary>
		private void OnActiveTrainDataChanged(object sender, CogChangedEventArgs args) {
			if ((args.StateFlags & 3) != 0) {
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveTrainImageChanged(object sender, CogChangedEventArgs args) {
			UpdateTrainedStatus(trained: false, 0.0);
		}

		private void OnActiveTrainRegionChanged(object sender, CogChangedEventArgs args) {
			if (global::Module1.ShapeOrRegionGeometryChanged(sender, args)) {
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		/// <summary>
		/// Moves the image Changed subscription from the old image to the new one. It does not
		/// reset training; that is left to other handlers.
		/// </summary>
		private void OnReplacingActiveTrainImage(object sender, CogELSegmentReplacingTrainImageEventArgs args) {
			if (sender is CogELSegmentTrainData) {
				ICogImage cogImage = args.OldImage;
				ICogImage cogImage2 = args.NewImage;
				if (UnhookActiveObj(cogImage)) {
					((ICogChangedEvent)cogImage).Changed -= OnActiveTrainImageChanged;
				}
				if (HookActiveObj(cogImage2)) {
					((ICogChangedEvent)cogImage2).Changed += OnActiveTrainImageChanged;
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Like the image case: moves the region Changed subscription to the new region and leaves
		/// the trained state unchanged.
		/// </summary>
		private void OnReplacingActiveTrainRegion(object sender, CogELSegmentReplacingTrainRegionEventArgs args) {
			if (sender is CogELSegmentTrainData) {
				ICogRegion cogRegion = args.OldRegion;
				ICogRegion cogRegion2 = args.NewRegion;
				if (UnhookActiveObj(cogRegion)) {
					((ICogChangedEvent)cogRegion).Changed -= OnActiveTrainRegionChanged;
				}
				if (HookActiveObj(cogRegion2)) {
					((ICogChangedEvent)cogRegion2).Changed += OnActiveTrainRegionChanged;
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Runs while the items are still in the collection and unhooks each train data item's full
		/// tree; the Cleared handler then resets the state.
		/// </summary>
		private void OnActiveTrainDataCollectionClearing(object sender, EventArgs args) {
			if (!(sender is CogELSegmentTrainDataCollection cogELSegmentTrainDataCollection)) {
				return;
			}
			foreach (CogELSegmentTrainData item in cogELSegmentTrainDataCollection) {
				UnhookActiveTrainData(item);
			}
			GC.KeepAlive(this);
		}

		private void OnActiveTrainDataCollectionCleared(object sender, EventArgs args) {
			UpdateTrainedStatus(trained: false, 0.0);
		}

		/// <summary>
		/// A new train data item is hooked across its whole tree, and any classes in it that are
		/// not yet known are added to mClasses.
		/// </summary>
		private void OnActiveTrainDataCollectionInsertedItem(object sender, CogCollectionInsertEventArgs args) {
			if (sender is CogELSegmentTrainDataCollection) {
				if (args.Value is CogELSegmentTrainData cogELSegmentTrainData) {
					HookActiveTrainData(cogELSegmentTrainData);
					UpdateClassCollectionFromNewTrainData(cogELSegmentTrainData);
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveTrainDataCollectionRemovedItem(object sender, CogCollectionRemoveEventArgs args) {
			if (sender is CogELSegmentTrainDataCollection) {
				if (args.Value is CogELSegmentTrainData cogELSegmentTrainData) {
					UnhookActiveTrainData(cogELSegmentTrainData);
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		private void OnActiveTrainDataCollectionReplacedItem(object sender, CogCollectionReplaceEventArgs args) {
			if (sender is CogELSegmentTrainDataCollection) {
				CogELSegmentTrainData cogELSegmentTrainData = args.OldValue as CogELSegmentTrainData;
				CogELSegmentTrainData cogELSegmentTrainData2 = args.NewValue as CogELSegmentTrainData;
				if (cogELSegmentTrainData != null) {
					UnhookActiveTrainData(cogELSegmentTrainData);
				}
				if (cogELSegmentTrainData2 != null) {
					HookActiveTrainData(cogELSegmentTrainData2);
					UpdateClassCollectionFromNewTrainData(cogELSegmentTrainData2);
				}
				UpdateTrainedStatus(trained: false, 0.0);
			}
		}

		/// <summary>
		/// Returns true only on the first hook, when the count goes from absent to 1, which is the
		/// caller's signal to attach handlers. Later calls only increment the count. Example: a
		/// class shared by two regions returns true with count 1, then false with count 2. Null
		/// returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool HookActiveObj(object pObj) {
			if (pObj == null) {
				return false;
			}
			if (mActiveEventSources.ContainsKey(pObj)) {
				int num = mActiveEventSources[pObj] + 1;
				mActiveEventSources[pObj] = num;
				GC.KeepAlive(this);
				return false;
			}
			mActiveEventSources[pObj] = 1;
			GC.KeepAlive(this);
			return true;
		}

		/// <summary>
		/// Returns true only when the last count is dropped and the key is removed, which is the
		/// signal to detach handlers. Continuing the example: from count 2 the call decrements to 1
		/// and returns false, then removes the key and returns true. Null or unknown objects return
		/// false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		private bool UnhookActiveObj(object pObj) {
			if (pObj == null) {
				return false;
			}
			if (mActiveEventSources.ContainsKey(pObj)) {
				if (mActiveEventSources[pObj] < 2) {
					mActiveEventSources.Remove(pObj);
					GC.KeepAlive(this);
					return true;
				}
				int num = mActiveEventSources[pObj] - 1;
				mActiveEventSources[pObj] = num;
				GC.KeepAlive(this);
				return false;
			}
			return false;
		}

		/// <summary>
		/// The collection and each shape are counted separately, and shapes are counted again even
		/// when the collection was already hooked. A collection reached twice therefore has count
		/// 2, and so does each of its shapes, which keeps the unhook path symmetric.
		/// </summary>
		private void HookActiveShapesCollection(CogELShapeCollection pSC) {
			if (pSC == null) {
				return;
			}
			if (HookActiveObj(pSC)) {
				pSC.Clearing += OnActiveShapesCollectionClearing;
				pSC.Cleared += OnActiveShapesCollectionCleared;
				pSC.InsertedItem += OnActiveShapesCollectionInsertedItem;
				pSC.RemovedItem += OnActiveShapesCollectionRemovedItem;
				pSC.ReplacedItem += OnActiveShapesCollectionReplacedItem;
			}
			foreach (ICogShape item in pSC) {
				if (HookActiveObj(item)) {
					((ICogChangedEvent)item).Changed += OnActiveShapeChanged;
				}
			}
			GC.KeepAlive(this);
		}

		private void UnhookActiveShapesCollection(CogELShapeCollection pSC) {
			if (pSC == null) {
				return;
			}
			if (UnhookActiveObj(pSC)) {
				pSC.Clearing -= OnActiveShapesCollectionClearing;
				pSC.Cleared -= OnActiveShapesCollectionCleared;
				pSC.InsertedItem -= OnActiveShapesCollectionInsertedItem;
				pSC.RemovedItem -= OnActiveShapesCollectionRemovedItem;
				pSC.ReplacedItem -= OnActiveShapesCollectionReplacedItem;
			}
			foreach (ICogShape item in pSC) {
				if (UnhookActiveObj(item)) {
					((ICogChangedEvent)item).Changed -= OnActiveShapeChanged;
				}
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// A null Class makes HookActiveObj return false, so no class handler is attached in that
		/// case.
		/// </summary>
		private void HookActiveClassRegions(CogELClassRegions pCR) {
			if (pCR != null) {
				if (HookActiveObj(pCR)) {
					pCR.Changed += OnActiveClassRegionsChanged;
				}
				if (HookActiveObj(pCR.Class)) {
					pCR.Class.Changed += OnActiveClassChanged;
				}
				HookActiveShapesCollection(pCR.Shapes);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Mirrors HookActiveClassRegions step by step, so each count it raised is lowered again.
		/// </summary>
		private void UnhookActiveClassRegions(CogELClassRegions pCR) {
			if (pCR != null) {
				if (UnhookActiveObj(pCR)) {
					pCR.Changed -= OnActiveClassRegionsChanged;
				}
				if (UnhookActiveObj(pCR.Class)) {
					pCR.Class.Changed -= OnActiveClassChanged;
				}
				UnhookActiveShapesCollection(pCR.Shapes);
				GC.KeepAlive(this);
			}
		}

		private void HookActiveClassRegionsCollection(CogELClassRegionsCollection pCRC) {
			if (pCRC == null) {
				return;
			}
			if (HookActiveObj(pCRC)) {
				pCRC.Clearing += OnActiveClassRegionsCollectionClearing;
				pCRC.Cleared += OnActiveClassRegionsCollectionCleared;
				pCRC.InsertedItem += OnActiveClassRegionsCollectionInsertedItem;
				pCRC.RemovedItem += OnActiveClassRegionsCollectionRemovedItem;
				pCRC.ReplacedItem += OnActiveClassRegionsCollectionReplacedItem;
			}
			foreach (CogELClassRegions item in pCRC) {
				HookActiveClassRegions(item);
			}
			GC.KeepAlive(this);
		}

		private void UnhookActiveClassRegionsCollection(CogELClassRegionsCollection pCRC) {
			if (pCRC == null) {
				return;
			}
			if (UnhookActiveObj(pCRC)) {
				pCRC.Clearing -= OnActiveClassRegionsCollectionClearing;
				pCRC.Cleared -= OnActiveClassRegionsCollectionCleared;
				pCRC.InsertedItem -= OnActiveClassRegionsCollectionInsertedItem;
				pCRC.RemovedItem -= OnActiveClassRegionsCollectionRemovedItem;
				pCRC.ReplacedItem -= OnActiveClassRegionsCollectionReplacedItem;
			}
			foreach (CogELClassRegions item in pCRC) {
				UnhookActiveClassRegions(item);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Besides the item's own Changed event, the Replacing events are subscribed so that image
		/// and region subscriptions follow later replacements. A null image or region is skipped by
		/// HookActiveObj.
		/// </summary>
		private void HookActiveTrainData(CogELSegmentTrainData pTD) {
			if (pTD != null) {
				if (HookActiveObj(pTD)) {
					pTD.Changed += OnActiveTrainDataChanged;
					pTD.ReplacingTrainImage += OnReplacingActiveTrainImage;
					pTD.ReplacingTrainRegion += OnReplacingActiveTrainRegion;
				}
				if (HookActiveObj(pTD.TrainImage)) {
					((ICogChangedEvent)pTD.TrainImage).Changed += OnActiveTrainImageChanged;
				}
				if (HookActiveObj(pTD.TrainRegion)) {
					((ICogChangedEvent)pTD.TrainRegion).Changed += OnActiveTrainRegionChanged;
				}
				HookActiveClassRegionsCollection(pTD.ClassRegionsCollection);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Mirror of HookActiveTrainData; it reads the item's current image and region and drops
		/// one count from each.
		/// </summary>
		private void UnhookActiveTrainData(CogELSegmentTrainData pTD) {
			if (pTD != null) {
				if (UnhookActiveObj(pTD)) {
					pTD.Changed -= OnActiveTrainDataChanged;
					pTD.ReplacingTrainImage -= OnReplacingActiveTrainImage;
					pTD.ReplacingTrainRegion -= OnReplacingActiveTrainRegion;
				}
				if (UnhookActiveObj(pTD.TrainImage)) {
					((ICogChangedEvent)pTD.TrainImage).Changed -= OnActiveTrainImageChanged;
				}
				if (UnhookActiveObj(pTD.TrainRegion)) {
					((ICogChangedEvent)pTD.TrainRegion).Changed -= OnActiveTrainRegionChanged;
				}
				UnhookActiveClassRegionsCollection(pTD.ClassRegionsCollection);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Root of the hook walk, starting from the current mActiveTrainData. It is read once into
		/// a local so that the whole walk uses the same collection.
		/// </summary>
		private void HookActiveTrainDataCollection() {
			CogELSegmentTrainDataCollection cogELSegmentTrainDataCollection = mActiveTrainData;
			if (cogELSegmentTrainDataCollection != null) {
				if (HookActiveObj(cogELSegmentTrainDataCollection)) {
					cogELSegmentTrainDataCollection.Clearing += OnActiveTrainDataCollectionClearing;
					cogELSegmentTrainDataCollection.Cleared += OnActiveTrainDataCollectionCleared;
					cogELSegmentTrainDataCollection.InsertedItem += OnActiveTrainDataCollectionInsertedItem;
					cogELSegmentTrainDataCollection.RemovedItem += OnActiveTrainDataCollectionRemovedItem;
					cogELSegmentTrainDataCollection.ReplacedItem += OnActiveTrainDataCollectionReplacedItem;
				}
				foreach (CogELSegmentTrainData item in cogELSegmentTrainDataCollection) {
					HookActiveTrainData(item);
				}
				GC.KeepAlive(this);
			}
		}

		private void UnhookActiveTrainDataCollection() {
			CogELSegmentTrainDataCollection cogELSegmentTrainDataCollection = mActiveTrainData;
			if (cogELSegmentTrainDataCollection != null) {
				if (UnhookActiveObj(cogELSegmentTrainDataCollection)) {
					cogELSegmentTrainDataCollection.Clearing -= OnActiveTrainDataCollectionClearing;
					cogELSegmentTrainDataCollection.Cleared -= OnActiveTrainDataCollectionCleared;
					cogELSegmentTrainDataCollection.InsertedItem -= OnActiveTrainDataCollectionInsertedItem;
					cogELSegmentTrainDataCollection.RemovedItem -= OnActiveTrainDataCollectionRemovedItem;
					cogELSegmentTrainDataCollection.ReplacedItem -= OnActiveTrainDataCollectionReplacedItem;
				}
				foreach (CogELSegmentTrainData item in cogELSegmentTrainDataCollection) {
					UnhookActiveTrainData(item);
				}
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The single entry point for subscribing, used by the default constructor; UnhookAll is
		/// its mirror, used during disposal.
		/// </summary>
		private void HookAll() {
			HookActiveTrainDataCollection();
		}

		private void UnhookAll() {
			UnhookActiveTrainDataCollection();
		}

		/// <summary>
		/// With disposing true, ReleaseManagedResources also calls ReleaseNativeResources, which is
		/// why the method returns early. The false path releases only native resources.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
			if (disposing) {
				ReleaseManagedResources();
				return;
			}
			ReleaseNativeResources();
		}

		/// <summary>
		/// Runs the managed disposal path, then suppresses finalization because native resources
		/// have already been released on that path.
		/// </summary>
		public sealed override void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
