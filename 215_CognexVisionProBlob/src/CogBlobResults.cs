/*
 * Wraps one blob analysis scene and answers queries about its blobs: the blob lists, the parent,
 * child and sibling links, per-blob measures, and rendered blob and segmented images. Only the
 * scene is serialized. The four result collections are caches that start null and are filled on
 * first use from the scene, with one call that fills the filtered and unfiltered lists together.
 * The top-level lists are then derived from the unfiltered list. Every public member first checks
 * the disposed flag, and disposal drops the scene and all caches.
 */
using Cognex.VisionPro;
using Cognex.VisionPro.Blob;
using Cognex.VisionPro.Implementation;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.Blob
{
	[Serializable]
	public class CogBlobResults : CogSerializableObjectBase, IDisposable, ICloneable, ICogRecordConstructor
	{
		[NonSerialized]
		private bool mIsDisposed;

		[NonSerialized]
		private CogBlobResultCollection mUnfilteredBlobs;

		[NonSerialized]
		private CogBlobResultCollection mFilteredBlobs;

		[NonSerialized]
		private CogBlobResultCollection mTopLevelUnfilteredBlobs;

		[NonSerialized]
		private CogBlobResultCollection mTopLevelFilteredBlobs;

		/// <summary>
		/// The only serialized state; every cache below is rebuilt from it after deserialization,
		/// copying or disposal.
		/// </summary>
		private CogBlobScene mScene;

		/// <summary>
		/// Rebuilds the object from serialized data. The caches start null and fill lazily later.
		/// If the check on "BlobScene" fails, mScene stays null.
		/// </summary>
		protected CogBlobResults(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
		{
			mIsDisposed = false;
			mUnfilteredBlobs = null;
			mFilteredBlobs = null;
			mTopLevelUnfilteredBlobs = null;
			mTopLevelFilteredBlobs = null;
			mScene = null;
			if (global::Module1.apv(Info, "BlobScene"))
			{
				mScene = (CogBlobScene)Info.GetValue("BlobScene", typeof(CogBlobScene));
			}
		}

		/// <summary>
		/// Deep copy. The scene is copied, and each non-null cache is rebuilt with new
		/// CogBlobResult objects bound to the copied scene, keeping each blob's ID, FilteredOut
		/// flag and index. For example, a source with three unfiltered results holding IDs 0, 1 and
		/// 2 yields three new results at indices 0 to 2 that point at mScene instead of the source
		/// scene. A cache that is null in the source stays null and is filled on demand.
		/// </summary>
		public CogBlobResults(CogBlobResults other)
		{
			mIsDisposed = false;
			mUnfilteredBlobs = null;
			mFilteredBlobs = null;
			mTopLevelUnfilteredBlobs = null;
			mTopLevelFilteredBlobs = null;
			mScene = null;
			if (null == other)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgNull_1), "\"other\""));
			}
			CogBlobScene cogBlobScene = other.mScene;
			if (null == cogBlobScene)
			{
				throw new ArgumentException("\"other\"");
			}
			mScene = new CogBlobScene(cogBlobScene);
			CogBlobResultCollection cogBlobResultCollection = other.mUnfilteredBlobs;
			if (null != cogBlobResultCollection)
			{
				CogBlobResultCollection cogBlobResultCollection2 = cogBlobResultCollection;
				int count = cogBlobResultCollection2.Count;
				mUnfilteredBlobs = new CogBlobResultCollection(count);
				int i = 0;
				if (i < count)
				{
					do
					{
						mUnfilteredBlobs.SetItem(new CogBlobResult(mScene, cogBlobResultCollection2[i].ID, cogBlobResultCollection2[i].FilteredOut), i);
						i++;
					}
					while (i < count);
				}
			}
			CogBlobResultCollection cogBlobResultCollection3 = other.mFilteredBlobs;
			if (null != cogBlobResultCollection3)
			{
				CogBlobResultCollection cogBlobResultCollection4 = cogBlobResultCollection3;
				int count2 = cogBlobResultCollection4.Count;
				mFilteredBlobs = new CogBlobResultCollection(count2);
				int j = 0;
				if (j < count2)
				{
					do
					{
						mFilteredBlobs.SetItem(new CogBlobResult(mScene, cogBlobResultCollection4[j].ID, cogBlobResultCollection4[j].FilteredOut), j);
						j++;
					}
					while (j < count2);
				}
			}
			CogBlobResultCollection cogBlobResultCollection5 = other.mTopLevelUnfilteredBlobs;
			if (null != cogBlobResultCollection5)
			{
				CogBlobResultCollection cogBlobResultCollection6 = cogBlobResultCollection5;
				int count3 = cogBlobResultCollection6.Count;
				mTopLevelUnfilteredBlobs = new CogBlobResultCollection(count3);
				int k = 0;
				if (k < count3)
				{
					do
					{
						mTopLevelUnfilteredBlobs.SetItem(new CogBlobResult(mScene, cogBlobResultCollection6[k].ID, cogBlobResultCollection6[k].FilteredOut), k);
						k++;
					}
					while (k < count3);
				}
			}
			CogBlobResultCollection cogBlobResultCollection7 = other.mTopLevelFilteredBlobs;
			if (null != cogBlobResultCollection7)
			{
				CogBlobResultCollection cogBlobResultCollection8 = cogBlobResultCollection7;
				int count4 = cogBlobResultCollection8.Count;
				mTopLevelFilteredBlobs = new CogBlobResultCollection(count4);
				int l = 0;
				if (l < count4)
				{
					do
					{
						mTopLevelFilteredBlobs.SetItem(new CogBlobResult(mScene, cogBlobResultCollection8[l].ID, cogBlobResultCollection8[l].FilteredOut), l);
						l++;
					}
					while (l < count4);
				}
			}
		}

		/// <summary>
		/// Starts from a newly built scene, so the queries below run against that scene's state.
		/// </summary>
		public CogBlobResults()
		{
			mIsDisposed = false;
			mUnfilteredBlobs = null;
			mFilteredBlobs = null;
			mTopLevelUnfilteredBlobs = null;
			mTopLevelFilteredBlobs = null;
			mScene = null;
			mScene = new CogBlobScene();
		}

		private void DisposeManagedResources()
		{
			ReleaseResources();
		}

		/// <summary>
		/// A second call keeps the flag set and changes nothing else. Afterwards every public
		/// member throws ObjectDisposedException.
		/// </summary>
		private void ReleaseResources()
		{
			if (!mIsDisposed)
			{
				mScene = null;
				mUnfilteredBlobs = null;
				mFilteredBlobs = null;
				mTopLevelUnfilteredBlobs = null;
				mTopLevelFilteredBlobs = null;
			}
			mIsDisposed = true;
		}

		public virtual object Clone()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("Clone");
			}
			return new CogBlobResults(this);
		}

		/// <summary>
		/// Same as the overload below with filtered and viewable set to true and a background of 0.
		/// </summary>
		public CogImage8Grey CreateBlobImage()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("CreateBlobImage");
			}
			return mScene.CreateBlobImage(filtered: true, viewable: true, 0);
		}

		public CogImage8Grey CreateBlobImage([MarshalAs(UnmanagedType.U1)] bool filtered, [MarshalAs(UnmanagedType.U1)] bool viewable, int background)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("CreateBlobImage");
			}
			return mScene.CreateBlobImage(filtered, viewable, background);
		}

		/// <summary>
		/// Uses the final segmented image, stretched, as the defaults.
		/// </summary>
		public CogImage8Grey CreateSegmentedImage()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("CreateSegmentedImage");
			}
			return mScene.CreateSegmentedImage(CogBlobSegmentedImageConstants.FinalImage, stretchIt: true);
		}

		public CogImage8Grey CreateSegmentedImage(CogBlobSegmentedImageConstants whichImage, [MarshalAs(UnmanagedType.U1)] bool stretchIt)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("CreateSegmentedImage");
			}
			return mScene.CreateSegmentedImage(whichImage, stretchIt);
		}

		/// <summary>
		/// The ID is range-checked against the unfiltered count and then used directly as an index,
		/// so it relies on unfiltered blob i having ID i. With five unfiltered blobs, IDs 0 to 4
		/// return a result, while -1 or 5 throw ArgumentException. Reading the count fills both
		/// list caches first.
		/// </summary>
		public CogBlobResult GetBlobByID(int blobID)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetBlobByID");
			}
			int count = GetUnfilteredBlobs().Count;
			if (blobID >= 0 && blobID < count)
			{
				return GetUnfilteredBlobs()[blobID];
			}
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys), Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys.RkBlobInvalidID));
		}

		/// <summary>
		/// The no-argument form returns only filtered blobs.
		/// </summary>
		public CogBlobResultCollection GetBlobs()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetBlobs");
			}
			return GetFilteredBlobs();
		}

		public CogBlobResultCollection GetBlobs([MarshalAs(UnmanagedType.U1)] bool filtered)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetBlobs");
			}
			CogBlobResultCollection result;
			if (filtered)
			{
				CogBlobResultCollection filteredBlobs = GetFilteredBlobs();
				result = filteredBlobs;
			}
			else
			{
				CogBlobResultCollection unfilteredBlobs = GetUnfilteredBlobs();
				result = unfilteredBlobs;
			}
			return result;
		}

		/// <summary>
		/// Validates blobID against the unfiltered count, as GetBlobByID does, and then lets the
		/// scene resolve the children from the unfiltered list. The filtered argument is passed on
		/// to the scene.
		/// </summary>
		public CogBlobResultCollection GetChildren(int blobID, [MarshalAs(UnmanagedType.U1)] bool filtered)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetChildren");
			}
			int count = GetUnfilteredBlobs().Count;
			if (blobID >= 0 && blobID < count)
			{
				return mScene.GetChildren(GetUnfilteredBlobs(), blobID, filtered);
			}
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys), Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys.RkBlobInvalidID));
		}

		/// <summary>
		/// Uses the same ID range check. The parent lookup is done by the scene over the unfiltered
		/// list.
		/// </summary>
		public CogBlobResult GetParent(int blobID)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetParent");
			}
			int count = GetUnfilteredBlobs().Count;
			if (blobID >= 0 && blobID < count)
			{
				return mScene.GetParent(GetUnfilteredBlobs(), blobID);
			}
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys), Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys.RkBlobInvalidID));
		}

		/// <summary>
		/// Uses the same ID range check as GetChildren. The sibling search and filtering are left
		/// to the scene.
		/// </summary>
		public CogBlobResultCollection GetSiblings(int blobID, [MarshalAs(UnmanagedType.U1)] bool filtered)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetSiblings");
			}
			int count = GetUnfilteredBlobs().Count;
			if (blobID >= 0 && blobID < count)
			{
				return mScene.GetSiblings(GetUnfilteredBlobs(), blobID, filtered);
			}
			throw new ArgumentException(CogLocalizer.GetString(typeof(Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys), Cognex.VisionPro.Blob.Resources.CogBlobResourceKeys.RkBlobInvalidID));
		}

		/// <summary>
		/// Picks one of two separate lazy caches, so each flag value is computed once per object.
		/// </summary>
		public CogBlobResultCollection GetTopLevelBlobs([MarshalAs(UnmanagedType.U1)] bool filtered)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetTopLevelBlobs");
			}
			CogBlobResultCollection result;
			if (filtered)
			{
				CogBlobResultCollection topLevelFilteredBlobs = GetTopLevelFilteredBlobs();
				result = topLevelFilteredBlobs;
			}
			else
			{
				CogBlobResultCollection topLevelUnfilteredBlobs = GetTopLevelUnfilteredBlobs();
				result = topLevelUnfilteredBlobs;
			}
			return result;
		}

		/// <summary>
		/// Read straight from the scene on each call; no cache is involved.
		/// </summary>
		public int[] GetBlobIDs([MarshalAs(UnmanagedType.U1)] bool filtered)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetBlobIDs");
			}
			return mScene.GetBlobIDs(filtered);
		}

		/// <summary>
		/// Unlike GetBlobByID, the ID is not range-checked here and goes straight to the scene.
		/// </summary>
		public double GetBlobMeasure(CogBlobMeasureConstants measure, int blobID)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetBlobMeasure");
			}
			return mScene.GetMeasure(blobID, measure);
		}

		/// <summary>
		/// The output has the same length and order as blobIDs. An empty array gives an empty
		/// result, and a null array throws ArgumentException.
		/// </summary>
		public double[] GetBlobMeasures(CogBlobMeasureConstants measure, int[] blobIDs)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("GetBlobMeasures");
			}
			if (null == blobIDs)
			{
				throw new ArgumentException(string.Format(CogLocalizer.GetString(typeof(Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys), Cognex.VisionPro.Implementation.Resources.CogCoreResourceKeys.RkInvalidArgNull_1), "\"blobIDs\""));
			}
			int num = blobIDs.Length;
			double[] array = new double[num];
			int i = 0;
			if (i < num)
			{
				do
				{
					int blobID = blobIDs[i];
					array[i] = mScene.GetMeasure(blobID, measure);
					i++;
				}
				while (i < num);
			}
			return array;
		}

		public virtual void ConstructAnnotation(ICogRecord record, int flags)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ConstructAnnotation");
			}
		}

		public virtual void ConstructSubRecords(ICogRecord record, int flags)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ConstructSubRecords");
			}
		}

		/// <summary>
		/// Returns a deep copy through the copy constructor, the same as Clone.
		/// </summary>
		public virtual ICogRecordConstructor Copy()
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("ICogRecordConstructor::Copy");
			}
			return new CogBlobResults(this);
		}

		/// <summary>
		/// Hands out the live scene, not a copy.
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
		/// A single scene call fills both mFilteredBlobs and mUnfilteredBlobs, so whichever getter
		/// runs first also fills the other cache.
		/// </summary>
		private CogBlobResultCollection GetUnfilteredBlobs()
		{
			if (null == mUnfilteredBlobs)
			{
				mScene.GetBlobs(out mFilteredBlobs, out mUnfilteredBlobs);
			}
			return mUnfilteredBlobs;
		}

		/// <summary>
		/// Tests only the filtered cache, but a miss refills both caches.
		/// </summary>
		private CogBlobResultCollection GetFilteredBlobs()
		{
			if (null == mFilteredBlobs)
			{
				mScene.GetBlobs(out mFilteredBlobs, out mUnfilteredBlobs);
			}
			return mFilteredBlobs;
		}

		/// <summary>
		/// The top-level list needs the unfiltered list as input, so that list is loaded first.
		/// </summary>
		private CogBlobResultCollection GetTopLevelUnfilteredBlobs()
		{
			if (null == mUnfilteredBlobs)
			{
				mScene.GetBlobs(out mFilteredBlobs, out mUnfilteredBlobs);
			}
			if (null == mTopLevelUnfilteredBlobs)
			{
				mTopLevelUnfilteredBlobs = mScene.GetTopLevelBlobs(mUnfilteredBlobs, filtered: false);
			}
			return mTopLevelUnfilteredBlobs;
		}

		/// <summary>
		/// The top-level filtered list is also derived from the unfiltered list, with filtered set
		/// to true. It does not use mFilteredBlobs.
		/// </summary>
		private CogBlobResultCollection GetTopLevelFilteredBlobs()
		{
			if (null == mUnfilteredBlobs)
			{
				mScene.GetBlobs(out mFilteredBlobs, out mUnfilteredBlobs);
			}
			if (null == mTopLevelFilteredBlobs)
			{
				mTopLevelFilteredBlobs = mScene.GetTopLevelBlobs(mUnfilteredBlobs, filtered: true);
			}
			return mTopLevelFilteredBlobs;
		}

		/// <summary>
		/// Turns record flag bits into graphic options and builds one composite shape per blob. Tip
		/// text is always included, and each tested bit adds one option. For example, flags 0x10 |
		/// 0x2000 give TipText, BoundingBoxPixelAligned and CenterOfMass drawn over the filtered
		/// list.
		/// </summary>
		private CogGraphicCollection BuildGraphicsContent(int flags, [MarshalAs(UnmanagedType.U1)] bool bNameCheck)
		{
			// Loading the unfiltered list also loads mFilteredBlobs, which the collection choice
			// below reads directly.
			if (null == mUnfilteredBlobs)
			{
				mScene.GetBlobs(out mFilteredBlobs, out mUnfilteredBlobs);
			}
			CogBlobResultGraphicConstants cogBlobResultGraphicConstants = CogBlobResultGraphicConstants.TipText;
			cogBlobResultGraphicConstants = (((flags & 0x10) == 0) ? cogBlobResultGraphicConstants : (CogBlobResultGraphicConstants.TipText | CogBlobResultGraphicConstants.BoundingBoxPixelAligned));
			if ((flags & 0x20) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.BoundingBoxPrincipalAxis;
			}
			if ((flags & 0x40) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.BoundingBoxExtremaAngle;
			}
			if ((flags & 0x80) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.BoundingBoxSelectedSpace;
			}
			if ((flags & 0x100) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.MedianPixelAligned;
			}
			if ((flags & 0x200) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.MedianPrincipalAxis;
			}
			if ((flags & 0x400) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.MedianExtremaAngle;
			}
			if ((flags & 0x800) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.MedianSelectedSpace;
			}
			if ((flags & 0x1000) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.Boundary;
			}
			if ((flags & 0x2000) != 0)
			{
				cogBlobResultGraphicConstants |= CogBlobResultGraphicConstants.CenterOfMass;
			}
			// Bit 0x1000000 switches from the filtered list to the unfiltered list.
			CogBlobResultCollection cogBlobResultCollection = (((flags & 0x1000000) == 0) ? mFilteredBlobs : mUnfilteredBlobs);
			int count = cogBlobResultCollection.Count;
			bool flag = false;
			// Only the first result's space name is examined. When name checking is requested and
			// that name is "#", every shape built below gets "_InputImage#" as its space name.
			if (bNameCheck && count > 0)
			{
				flag |= cogBlobResultCollection[0].SelectedSpaceName == "#";
			}
			CogGraphicCollection cogGraphicCollection = new CogGraphicCollection();
			int i = 0;
			if (i < count)
			{
				do
				{
					CogCompositeShape cogCompositeShape = cogBlobResultCollection[i].CreateResultGraphics(cogBlobResultGraphicConstants);
					if (flag)
					{
						cogCompositeShape.SelectedSpaceName = "_InputImage#";
					}
					cogGraphicCollection.Add(cogCompositeShape);
					i++;
				}
				while (i < count);
			}
			return cogGraphicCollection;
		}

		/// <summary>
		/// Differs from CreateBlobImage only in that any exception from the scene yields null,
		/// while a disposed object still throws.
		/// </summary>
		private CogImage8Grey CreateBlobImageNoThrow([MarshalAs(UnmanagedType.U1)] bool filtered, [MarshalAs(UnmanagedType.U1)] bool viewable, int background)
		{
			if (mIsDisposed)
			{
				throw new ObjectDisposedException("CreateBlobImageNoThrow");
			}
			CogImage8Grey result = null;
			try
			{
				return mScene.CreateBlobImage(filtered, viewable, background);
			}
			catch (Exception)
			{
				return result;
			}
		}

		/// <summary>
		/// Both branches end in ReleaseResources, so disposal does the same work whether or not
		/// disposing is true.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				ReleaseResources();
				return;
			}
			DisposeManagedResources();
		}

		/// <summary>
		/// Suppressing finalization keeps the object from being cleaned up a second time after an
		/// explicit Dispose.
		/// </summary>
		public sealed override void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
