/*
 * Records the sequence of cells selected on a display so the user can step back and forward
 * through it. The display's CurrentCellChanged event appends entries, while the NavigateBack and
 * NavigateForward actions move an index through the list and set the display's current cell. A
 * flag stops those navigation-driven changes from being recorded again. UpdateHistory recomputes
 * whether each action is enabled after every change, and a ConnectedChanged event resets the list
 * to the current cell alone.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;


namespace Cognex.InSight.Controls.Display
{
  /// <summary>
  /// Class <c>SolmetorInSightDisplayHistory</c> keeps track of cell select history. 
  /// </summary>
  public class SolmetorInSightDisplayHistory {
    
    // Member variables
		SolmetorInSightDisplay mDisplay;
		/// <summary>
		/// Always holds at least one entry, and mHistoryIndex stays within 0..Count-1, pointing at
		/// the entry for the current cell.
		/// </summary>
		readonly List<SolmetorCellLocation> mHistory;
		public const int MaxHistoryCount = 100;
		int mHistoryIndex;
		/// <summary>
		/// True only while DoNavigateBack or DoNavigateForward is setting CurrentCell, so
		/// display_CurrentCellChanged ignores that change instead of truncating the forward
		/// entries.
		/// </summary>
		bool mHistoryNavigating;

	    readonly Hashtable mShortcutKeys;
		readonly SolmetorAction _NavigateBack;
		readonly SolmetorAction _NavigateForward;

    /// <summary>
    /// Class <c>SolmetorInSightDisplayHistory</c> constructor.
    /// </summary>
    public SolmetorInSightDisplayHistory(SolmetorInSightDisplay display) {
      mDisplay = display;
      mHistory = new List<SolmetorCellLocation>();
      mHistory.Add(display.CurrentCell);
      mHistoryIndex = 0;
      mDisplay.CurrentCellChanged += display_CurrentCellChanged;
      mDisplay.ConnectedChanged += display_ConnectedChanged;
			// Entries of the returned table are copied into the editor's shortcut table, when it
			// exists, so the two actions respond to their keys.
			mShortcutKeys = SolmetorAction.InitializeActionFields(this);
		  var shortcuts = display.Edit.ShortcutKeys;
		  if (shortcuts != null)
			  foreach (DictionaryEntry o in mShortcutKeys)
				  shortcuts.Add(o.Key, o.Value);
			UpdateHistory();
		}

    /// <summary>
    /// Method <c>Dispose</c> detaches event handlers
    /// </summary>
    public void Dispose() {
      if (mDisplay != null) {
        mDisplay.CurrentCellChanged -= display_CurrentCellChanged;
	      mDisplay.ConnectedChanged -= display_ConnectedChanged;
	      mDisplay = null;
	    }
    }


		void UpdateHistory() {
			SolmetorAction.SetEnabled(NavigateBack, mDisplay.Connected && mHistoryIndex > 0);
			SolmetorAction.SetEnabled(NavigateForward, mDisplay.Connected && mHistoryIndex < mHistory.Count - 1);
		}


		[SolmetorShortcutAttribute(Keys.LButton | Keys.MButton | Keys.Space | Keys.Alt, null)]
		public SolmetorAction NavigateBack
		{
			get
			{
				return _NavigateBack;
			}
		}

		void DoNavigateBack() {
			if (mHistoryIndex > 0) {
				mHistoryNavigating = true;
				try {
					mHistoryIndex--;
					mDisplay.CurrentCell = mHistory[mHistoryIndex];
          mDisplay.EnsureCellIsVisible(mDisplay.CurrentCell);
				}
				catch (Exception) {
        }
        finally {
          // Cleared in finally so that a failed cell change cannot leave later selections
          // unrecorded.
          mHistoryNavigating = false;
          UpdateHistory();
        }
			}
		}

		[SolmetorShortcutAttribute(Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Alt, null)]
		public SolmetorAction NavigateForward
		{
			get
			{
				return _NavigateForward;
			}
		}

		void DoNavigateForward() {
			if (mHistoryIndex < mHistory.Count - 1) {
				mHistoryNavigating = true;
				try {
					mHistoryIndex++;
					mDisplay.CurrentCell = mHistory[mHistoryIndex];
          mDisplay.EnsureCellIsVisible(mDisplay.CurrentCell);
				}
				catch (Exception) {
        }
        finally {
          mHistoryNavigating = false;
          UpdateHistory();
				}
			}
		}

		void display_ConnectedChanged(object sender, EventArgs e) {
			mHistory.Clear();
      mHistory.Add(mDisplay.CurrentCell);
      mHistoryIndex = 0;
			UpdateHistory();
		}

		void display_CurrentCellChanged(object sender, EventArgs e) {
			if (!mHistoryNavigating && mDisplay.Connected) {
				if (mHistoryIndex < mHistory.Count - 1)
					mHistory.RemoveRange(mHistoryIndex + 1, mHistory.Count - 1 - mHistoryIndex);
				// Drops the oldest entries until there is room, shifting the index down with them;
				// at 100 entries one is removed, then the add brings the count back to 100 with
				// the index on the last entry.
				while (mHistory.Count >= MaxHistoryCount) {
					mHistory.RemoveAt(0);
				  if (mHistoryIndex > 0)
				    mHistoryIndex--;
				}
				mHistory.Add(mDisplay.CurrentCell);
				mHistoryIndex++;
				UpdateHistory();
			}
		}
  }
}
