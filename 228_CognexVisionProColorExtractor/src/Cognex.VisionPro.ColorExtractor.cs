/*
 * Keeps a color pattern in step with its color model: it subscribes to events on the model, on
 * every group in it and on every color in each group, and every handler calls CvtModelClear.
 * Default construction, copying and deserialization each call CvtModelSetup, call CvtModelRebuild
 * only when the source state is IsTrained, and attach handlers with SubscriptionSetup. Replacing
 * ColorModel detaches every handler from the old tree before attaching to the new one.
 * Dispose(true) tears down subscriptions and drops the model; Dispose(false) only calls
 * CvtModelTeardown, and only on the first disposal.
 */
using System;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.ImageProcessing;
using Microsoft.Win32;
using System.Runtime.Serialization;

namespace Cognex.VisionPro.ColorExtractor
{
/// <summary>
/// A CogColorExtractorPattern contains all color information for a trained pattern.
/// </summary>
[System.Serializable()]
public partial class CogColorExtractorPattern :
	Cognex.VisionPro.Implementation.CogSerializableChangedEventBase,
	System.Runtime.Serialization.IDeserializationCallback,
	System.IDisposable
{
	#region Private instance members

	/// <summary>
	/// Not serialized; bhf sets it on the first disposal, and the public accessors throw
	/// ObjectDisposedException once it is true.
	/// </summary>
	[System.NonSerialized()]
	private bool mIsDisposed;
	/// <summary>
	/// Not serialized, so a freshly deserialized object starts with it false; OnDeserialization
	/// sets it so its setup runs at most once per instance.
	/// </summary>
	[System.NonSerialized()]
	private bool mDeserialized;
	private CogColorExtractorColorModel mColorModel;
	/// <summary>
	/// Serialized, unlike the native model pointer, so OnDeserialization can tell whether to call
	/// CvtModelRebuild.
	/// </summary>
	private CogColorExtractorTrainStateConstants mTrainState;
	/// <summary>
	/// A raw pointer is kept out of serialization because its value means nothing after reloading;
	/// CvtModelSetup is called again in OnDeserialization instead.
	/// </summary>
	[System.NonSerialized()]
	private IntPtr mCvtModel;

	/// <summary>
	/// Trained reports true only for IsTrained; both other states read as untrained.
	/// </summary>
	private enum CogColorExtractorTrainStateConstants
	{
		NeedsRebuild = 0,
		NeedsRefresh = 1,
		IsTrained = 2,
	}

	#endregion

	#region Public constants
	private const Int64 Sf0 = 1;
	/// <summary>
	/// whether the pattern is "trained" or needs a subsequent "refresh."
	/// </summary>
	public const Int64 SfTrained = 1;
	/// <summary>
	/// whether the ColorModel has been changed or not
	/// </summary>
	public const Int64 SfColorModel = 2;
	/// <summary>
	/// next bit pattern to use for derived types.
	/// </summary>
	protected const Int64 SfNextSf = 4;
	#endregion

	#region Public instance and static methods

	/// <summary>
	/// copy constructor
	/// </summary>
	public CogColorExtractorPattern(CogColorExtractorPattern Other) :
		base()
	{
		// Null and disposed sources are rejected before any state is copied.
		if (null == Other)
		{
			throw (new System.ArgumentNullException("Other"));
		}
		if (Other.mIsDisposed)
		{
			throw (new System.ArgumentException("Other"));
		}

		mIsDisposed = false;
		mDeserialized = Other.mDeserialized;
		// The model is copied through its own copy constructor, so each pattern subscribes to its
		// own groups and colors rather than to the source's.
		mColorModel = (null != Other.mColorModel) ? new CogColorExtractorColorModel(Other.mColorModel) : null;

		CvtModelSetup();
		// Only a fully trained source is rebuilt; a source in NeedsRefresh or NeedsRebuild yields
		// a copy in NeedsRebuild.
		if (CogColorExtractorTrainStateConstants.IsTrained == Other.mTrainState)
		{
			CvtModelRebuild();
			mTrainState = CogColorExtractorTrainStateConstants.IsTrained;
		}
		else
		{
			mTrainState = CogColorExtractorTrainStateConstants.NeedsRebuild;
		}

		// Handlers go onto the copied model, so later edits to Other's model do not clear this
		// pattern.
		SubscriptionSetup();
	}

	/// <summary>
	/// constructor
	/// </summary>
	public CogColorExtractorPattern()
	{
		mIsDisposed = false;
		mDeserialized = false;
		mTrainState = CogColorExtractorTrainStateConstants.NeedsRebuild;
		mCvtModel = IntPtr.Zero;
		// A default pattern always starts untrained, with a non-null empty model.
		mColorModel = new CogColorExtractorColorModel();

		CvtModelSetup();

		SubscriptionSetup();
	}

	/// <summary>
	/// serialization constructor
	/// </summary>
	protected CogColorExtractorPattern(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt)
	{
	}


	/// <summary>
	/// IDeserializationCallback implementation
	/// </summary>
	public virtual void OnDeserialization(Object sender)
	{
		// The guard makes repeated deserialization callbacks harmless.
		if (!mDeserialized)
		{
			mDeserialized = true;
			CvtModelSetup();
			if (CogColorExtractorTrainStateConstants.IsTrained == mTrainState)
			{
				CvtModelRebuild();
			}
			else
			{
				// A NeedsRefresh state read from the stream is downgraded to NeedsRebuild.
				mTrainState = CogColorExtractorTrainStateConstants.NeedsRebuild;
			}

			SubscriptionSetup();
		}
	}

	#endregion

	#region Public instance and static properties

	/// <summary>
	/// color information
	/// </summary>
	public CogColorExtractorColorModel ColorModel
	{
		get
		{
			if (mIsDisposed)
			{
				throw (new System.ObjectDisposedException("ColorModel"));
			}
			return (mColorModel);
		}
		set
		{
			if (mIsDisposed)
			{
				throw (new System.ObjectDisposedException("ColorModel"));
			}
			if (null == value)
			{
				throw (new System.ArgumentNullException("ColorModel"));
			}

			// Assigning the instance already held is a no-op and raises no Changed event.
			if (!Object.ReferenceEquals(value, mColorModel))
			{
				// Suspending batches the swap so listeners see one Changed event carrying
				// SfColorModel after the new model is fully subscribed.
				this.SuspendChangedEvent();
				{
					// Teardown must run while mColorModel still holds the old model; otherwise
					// handlers on the old tree stay attached and keep clearing this pattern.
					SubscriptionTeardown();
					CvtModelClear();
					mColorModel = value;
					SubscriptionSetup();

					OnChanged(SfColorModel);
				}
				this.ResumeAndRaiseChangedEvent();
			}
		}
	}

	/// <summary>
	/// Whether the pattern is trained and ready to use
	/// </summary>
	public bool Trained
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			if (mIsDisposed)
			{
				throw (new System.ObjectDisposedException("Trained"));
			}
			return (CogColorExtractorTrainStateConstants.IsTrained == mTrainState);
		}
	}
	#endregion

	#region Protected methods

	[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
	{
		if (A_0)
		{
			// bhe drops the managed model references and then calls bhf for the native part.
			bhe();
		}
		else
		{
			// The false path leaves the color model and its event handlers untouched and only does
			// native cleanup.
			bhf();
		}
	}
	#endregion

	#region Private instance and static methods


	/// <summary>
	/// private dispose - full cleanup and unmanaged cleanup.
	/// </summary>
	private void bhe()
	{
		// Subscriptions are removed before the field is nulled so the old model can still be
		// walked; on a second call mColorModel is null and this does nothing.
		SubscriptionTeardown();
		mColorModel = null;
		bhf();
	}

	/// <summary>
	/// private dispose - just do cleanup and unmanaged cleanup
	/// </summary>
    private void bhf()
	{
		// CvtModelTeardown runs only on the first disposal; later calls just leave the flag true.
		if (!mIsDisposed)
		{
			CvtModelTeardown();
		}
		mIsDisposed = true;
	}

	private void SubscriptionColorSetup(CogColorExtractorColor pC)
	{
		if (null != pC)
		{
			pC.Changed += OnColorChanged;
		}
	}
	/// <summary>
	/// Groups are watched both for their own Changed event and for every collection edit of their
	/// colors.
	/// </summary>
	private void SubscriptionGroupMetaSetup(CogColorExtractorColorGroup pG)
	{
		if (null != pG)
		{
			pG.Changed += OnGroupChanged;
			pG.Clearing += OnGroupClearing;
			pG.RemovedItem += OnColorRemoved;
			pG.InsertedItem += OnColorInserted;
			pG.MovedItem += OnColorMoved;
			pG.ReplacedItem += OnColorReplaced;
		}
	}
	private void SubscriptionGroupContentSetup(CogColorExtractorColorGroup pG)
	{
		if (null != pG)
		{
			int nElementCount = 0;
			int nElementLimit = 0;

			nElementLimit = pG.Count;
			for (nElementCount = 0; nElementCount < nElementLimit; ++nElementCount)
			{
				CogColorExtractorColor color = pG[nElementCount];
				SubscriptionColorSetup(color);
			} //for
		}
	}
	private void SubscriptionGroupSetup(CogColorExtractorColorGroup pG)
	{
		if (null != pG)
		{
			SubscriptionGroupMetaSetup(pG);
			SubscriptionGroupContentSetup(pG);
		}
	}
	/// <summary>
	/// The model itself is watched only for collection edits; edits inside it are seen through
	/// group and color Changed events.
	/// </summary>
	private void SubscriptionModelMetaSetup(CogColorExtractorColorModel pM)
	{
		if (null != pM)
		{
			pM.Clearing += OnModelClearing;
			pM.RemovedItem += OnGroupRemoved;
			pM.InsertedItem += OnGroupInserted;
			pM.MovedItem += OnGroupMoved;
			pM.ReplacedItem += OnGroupReplaced;
		}
	}
	private void SubscriptionModelContentSetup(CogColorExtractorColorModel pM)
	{
		if (null != pM)
		{
			int nGroupCount = 0;
			int nGroupLimit = 0;

			nGroupLimit = pM.Count;
			for (nGroupCount = 0; nGroupCount < nGroupLimit; ++nGroupCount)
			{
				CogColorExtractorColorGroup group = pM[nGroupCount];
				SubscriptionGroupSetup(group);
			} //for
		}
	}
	private void SubscriptionModelSetup(CogColorExtractorColorModel pM)
	{
		if (null != pM)
		{
			SubscriptionModelMetaSetup(pM);
			SubscriptionModelContentSetup(pM);
		}
	}
	private void SubscriptionSetup()
	{
		if (null != mColorModel)
		{
			SubscriptionModelSetup(mColorModel);
		}
	}
	private void SubscriptionColorTeardown(CogColorExtractorColor pC)
	{
		if (null != pC)
		{
			pC.Changed -= OnColorChanged;
		}
	}
	private void SubscriptionGroupMetaTeardown(CogColorExtractorColorGroup pG)
	{
		if (null != pG)
		{
			pG.Changed -= OnGroupChanged;
			pG.Clearing -= OnGroupClearing;
			pG.RemovedItem -= OnColorRemoved;
			pG.InsertedItem -= OnColorInserted;
			pG.MovedItem -= OnColorMoved;
			pG.ReplacedItem -= OnColorReplaced;
		}
	}
	private void SubscriptionGroupContentTeardown(CogColorExtractorColorGroup pG)
	{
		if (null != pG)
		{
			int nElementCount = 0;
			int nElementLimit = 0;

			nElementLimit = pG.Count;
			for (nElementCount = 0; nElementCount < nElementLimit; ++nElementCount)
			{
				CogColorExtractorColor color = pG[nElementCount];
				SubscriptionColorTeardown(color);
			} //for
		}
	}	
	/// <summary>
	/// Teardown reverses the setup order: the group's colors first, then the group's own handlers.
	/// </summary>
	private void SubscriptionGroupTeardown(CogColorExtractorColorGroup pG)
	{
		if (null != pG)
		{
			SubscriptionGroupContentTeardown(pG);
			SubscriptionGroupMetaTeardown(pG);
		}
	}	
	private void SubscriptionModelMetaTeardown(CogColorExtractorColorModel pM)
	{
		if (null != pM)
		{
			pM.Clearing -= OnModelClearing;
			pM.RemovedItem -= OnGroupRemoved;
			pM.InsertedItem -= OnGroupInserted;
			pM.MovedItem -= OnGroupMoved;
			pM.ReplacedItem -= OnGroupReplaced;
		}
	}
	private void SubscriptionModelContentTeardown(CogColorExtractorColorModel pM)
	{
		if (null != pM)
		{
			int nGroupCount = 0;
			int nGroupLimit = 0;

			nGroupLimit = pM.Count;
			for (nGroupCount = 0; nGroupCount < nGroupLimit; ++nGroupCount)
			{
				CogColorExtractorColorGroup group = pM[nGroupCount];
				SubscriptionGroupTeardown(group);
			} //for
		}
	}
	private void SubscriptionModelTeardown(CogColorExtractorColorModel pM)
	{
		if (null != pM)
		{
			SubscriptionModelContentTeardown(pM);
			SubscriptionModelMetaTeardown(pM);
		}
	}
	private void SubscriptionTeardown()
	{
		if (null != mColorModel)
		{
			SubscriptionModelTeardown(mColorModel);
		}
	}

	/// <summary>
	/// Only the contents are detached because the model itself stays subscribed; if sender is not a
	/// color model the cast yields null and the helper does nothing.
	/// </summary>
	private void OnModelClearing(System.Object sender, EventArgs e)
	{
		SubscriptionModelContentTeardown(sender as CogColorExtractorColorModel);
		CvtModelClear();
	}
	/// <summary>
	/// A removed group and its colors are fully detached, so editing it after removal no longer
	/// clears this pattern.
	/// </summary>
	private void OnGroupRemoved(System.Object sender, CogCollectionRemoveEventArgs e)
	{
		SubscriptionGroupTeardown(e.Value as CogColorExtractorColorGroup);
		CvtModelClear();
	}
	private void OnGroupInserted(System.Object sender, CogCollectionInsertEventArgs e)
	{
		SubscriptionGroupSetup(e.Value as CogColorExtractorColorGroup);
		CvtModelClear();
	}
	/// <summary>
	/// A move changes no subscriptions but still clears, since group order is part of the model.
	/// </summary>
	private void OnGroupMoved(System.Object sender, CogCollectionMoveEventArgs e)
	{
		CvtModelClear();
	}
	/// <summary>
	/// Replacing group A with group B detaches A and all its colors, then attaches B and all its
	/// colors.
	/// </summary>
	private void OnGroupReplaced(System.Object sender, CogCollectionReplaceEventArgs e)
	{
		SubscriptionGroupTeardown(e.OldValue as CogColorExtractorColorGroup);
		SubscriptionGroupSetup(e.NewValue as CogColorExtractorColorGroup);
		CvtModelClear();
	}
	private void OnGroupChanged(System.Object sender, CogChangedEventArgs e)
	{
		CvtModelClear();
	}
	/// <summary>
	/// As with the model, the group keeps its own handlers and only its colors are detached.
	/// </summary>
	private void OnGroupClearing(System.Object sender, EventArgs e)
	{
		SubscriptionGroupContentTeardown(sender as CogColorExtractorColorGroup);
		CvtModelClear();
	}
	private void OnColorRemoved(System.Object sender, CogCollectionRemoveEventArgs e)
	{
		SubscriptionColorTeardown(e.Value as CogColorExtractorColor);
		CvtModelClear();
	}
	private void OnColorInserted(System.Object sender, CogCollectionInsertEventArgs e)
	{
		SubscriptionColorSetup(e.Value as CogColorExtractorColor);
		CvtModelClear();
	}
	private void OnColorMoved(System.Object sender, CogCollectionMoveEventArgs e)
	{
		CvtModelClear();
	}
	/// <summary>
	/// Same swap as for groups, one level down: the old color loses OnColorChanged and the new one
	/// gains it.
	/// </summary>
	private void OnColorReplaced(System.Object sender, CogCollectionReplaceEventArgs e)
	{
		SubscriptionColorTeardown(e.OldValue as CogColorExtractorColor);
		SubscriptionColorSetup(e.NewValue as CogColorExtractorColor);
		CvtModelClear();
	}

	/// <summary>
	/// Finds the group and color indices of a color within this.mColorModel.
	/// Returns true if the color was found, otherwise false with both indices set to -1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private bool IndicesFromVProColor(CogColorExtractorColor pColor, out int groupIndex, out int colorIndex)
	{
		// Both out values stay -1 unless a match is found.
		groupIndex = -1;
		colorIndex = -1;
		if (null != pColor)
		{
			int nGroupCount = 0;
			int nIndex = 0;
			int nGroupLimit = 0;

			// A null model counts as zero groups, so the method returns false.
			nGroupLimit = this.mColorModel?.Count ?? 0;

			for (nGroupCount = 0; nGroupCount < nGroupLimit; ++nGroupCount)
			{
				CogColorExtractorColorGroup group = mColorModel[nGroupCount];
				// A null group counts as not found and the search continues; the first match in
				// group order wins, e.g. a color at index 2 of group 1 returns true with (1, 2).
				nIndex = group?.IndexOf(pColor) ?? -1;
				if (-1 != nIndex)
				{
					//found it
					groupIndex = nGroupCount;
					colorIndex = nIndex;
					return (true);
				}
			} //for
		} //if
		return (false);
	}
	/// <summary>
	/// whether there is no enabled color in any enabled group
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private bool NoColorsActive()
	{
		int nGroupCount = 0;
		int nGroupLimit = 0;
		int nColorCount = 0;
		int nColorLimit = 0;

		// A null or empty model skips the loop and returns true.
		nGroupLimit = this.mColorModel?.Count ?? 0;

		for (nGroupCount = 0; nGroupCount < nGroupLimit; ++nGroupCount)
		{
			CogColorExtractorColorGroup group = mColorModel[nGroupCount];
			// Colors inside a disabled group are ignored: a disabled group holding an enabled
			// color plus an enabled group of only disabled colors yields true.
			if (group?.Enabled ?? false)
			{
				nColorLimit = group?.Count ?? 0;

				for (nColorCount = 0; nColorCount < nColorLimit; ++nColorCount)
				{
					CogColorExtractorColor color = group[nColorCount];
					if (color?.Enabled ?? false)
					{
						return (false);
					}
				} //for
			}
		} //for
		return (true);
	}

	#endregion

	#region Overrides

	/// <summary>
	/// This is the public (non-virtual) accessor to dispose.
	/// It is a sealed override.  Often (as is the case in CogSerializeableChangedEventBase), 
	/// it is a public virtual function, but it is not guaranteed to remain so.
	/// </summary>
	public sealed override void Dispose()
	{
		// Takes the managed cleanup path, then tells the runtime to skip finalization once cleanup
		// has run.
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	#endregion

}; //CogColorExtractorPattern

}; //namespace
