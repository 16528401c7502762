/*
 * Holds plain records for merge bookkeeping on a command bar strip. StripMergeHistory keeps one
 * strip and a lazily created stack of StripMergeHistoryItem entries, each recording a merge
 * action, a target item, and its positions in two item collections, with -1 meaning no position.
 * MergeActionIndex pairs an action with an index and offers a shared default whose index is -1.
 */
namespace Cognex.InSight.Controls.UI.Internal
{
	using System.Collections.Generic;
	using Telerik.WinControls;
	using Telerik.WinControls.UI;
	using System.Windows.Forms;

	internal class MergeActionIndex
	{
		public MergeAction Action { get; set; }
		public int Index { get; set; }
		/// <summary>
		/// Returns one shared static instance, and its setters are public, so changing Action or
		/// Index on it changes the default for every caller.
		/// </summary>
		public static MergeActionIndex Default { get { return sDefault; } }

		private static readonly MergeActionIndex sDefault = new MergeActionIndex() { Index = -1 };
	}

	internal class StripMergeHistoryItem
	{
		public MergeAction MergeAction
		{
			get
			{
				return mMergeAction;
			}
		}

		public RadCommandBarBaseItem TargetItem
		{
			get
			{
				return mTargetItem;
			}
			set
			{
				mTargetItem = value;
			}
		}

		public int Index
		{
			get
			{
				return mIndex;
			}
			set
			{
				mIndex = value;
			}
		}

		public int PreviousIndex
		{
			get
			{
				return mPreviousIndex;
			}
			set
			{
				mPreviousIndex = value;
			}
		}

		public RadCommandBarBaseItemCollection  PreviousIndexCollection
		{
			get
			{
				return mPreviousIndexCollection;
			}
			set
			{
				mPreviousIndexCollection = value;
			}
		}

		public RadCommandBarBaseItemCollection IndexCollection
		{
			get
			{
				return mIndexCollection;
			}
			set
			{
				mIndexCollection = value;
			}
		}

		/// <summary>
		/// Both start at -1 until a caller sets a position.
		/// </summary>
		private int mIndex = -1;
		private int mPreviousIndex = -1;

		/// <summary>
		/// The action is fixed at construction, while the target item and both collections can be
		/// set later.
		/// </summary>
		private readonly MergeAction                mMergeAction;
		private      RadCommandBarBaseItem          mTargetItem;
		private      RadCommandBarBaseItemCollection mPreviousIndexCollection;
		private      RadCommandBarBaseItemCollection mIndexCollection;

		public StripMergeHistoryItem(MergeAction mergeAction)
		{
			mMergeAction = mergeAction;
		}
	}

	internal class StripMergeHistory
	{
		public Stack<StripMergeHistoryItem> MergeHistoryItemsStack
		{
			get
			{
				// The stack is created on first access, so this property never returns null.
				if (mMergeHistoryItemsStack == null)
				{
					mMergeHistoryItemsStack = new Stack<StripMergeHistoryItem>();
				}
				return mMergeHistoryItemsStack;
			}
		}

		public CommandBarStripElement MergedToolStrip
		{
			get
			{
				return mMergedToolStrip;
			}
		}

		private Stack<StripMergeHistoryItem>    mMergeHistoryItemsStack;
		private readonly CommandBarStripElement mMergedToolStrip;

		public StripMergeHistory(CommandBarStripElement mergedToolStrip)
		{
			mMergedToolStrip = mergedToolStrip;
		}
	}
}
