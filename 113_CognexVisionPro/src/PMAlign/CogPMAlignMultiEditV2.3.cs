/*
 * Edits a CogPMAlignMultiTool: it hands the tool to its gates, listens to the tool's operator for
 * pattern changes, and rebuilds a results grid from the tool's result items. Setting a subject
 * hooks MultiChanged on the current operator and records that instance in mHookedOperator, so a
 * later operator swap unhooks the old one rather than the new one. OnSubjectChanging removes that
 * hook and the per-item Changed handler tracked by mSelectedIndex. Buttons act directly on the
 * operator: loading or saving it as a .vpp file, training, editing and reordering the search-order
 * queue, and lowering grain limits. Load, save and train errors are shown in a message box instead
 * of being thrown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.VisionPro.PMAlign;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign 
{
	/******************************************************************************
	// Summary: 
	// 	PMAlignMultiEditV2 is the edit control for the CogPMAlignMultiTool
	******************************************************************************/
	public partial class CogPMAlignMultiEditV2 : CogToolEditControlBaseV2
	{
		#region Event Handlers

		/// <summary>
		/// Returns early unless the clicked shape is a selected composite holding exactly one
		/// CogPointMarker.
		/// </summary>
		void recordsDisplayShapeClick(object sender, CogShapeEventArgs e)
		{
			CogCompositeShape mShape = e.Shape as CogCompositeShape;
			if (mShape == null)
				return;

			if (!mShape.Selected)
				return;

			if (mShape.Shapes.Count != 1)
				return;

			if (mShape.Shapes[0].GetType() != typeof(CogPointMarker))
				return;

			Int32 ID = mShape.ID;
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The CogPMAlignMultiTool object that is the subject of this edit control.
		/// </summary>
		[BrowsableAttribute(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogPMAlignMultiTool Subject
		{
			get
			{
				// The as cast gives null when the base holds no subject or holds a subject of
				// another type.
				return GetSubject() as CogPMAlignMultiTool;
			}
			set
			{
				SetSubject(value);
			}
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Set internal state from the Subject.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			// The base runs first, so the gates receive the subject only after the base has taken
			// it in.
			base.InitializeFromSubject();
			foreach (ICogGate gate in mGates)
			{
				gate.Subject = Subject;
			}

			if (mInitializeFromSubjectDelegate != null)
			{
				mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1));
			}

			if (Operator != null)
			{
				Operator.MultiChanged += Operator_MultiChanged;
			}
			// Records the instance that got the handler, even when it is null, so
			// SubjectValuesChanged can unhook exactly that object after Subject.Operator is
			// replaced.
			mHookedOperator = Operator;

			UpdateOperator();
			SetupGraphicsTab();
			updateResultCollection();
		}

		/// <summary>
		/// Only the PatternChanged bit triggers work; other operator changes are ignored here.
		/// </summary>
		private void Operator_MultiChanged(object sender, CogPMAlignMultiChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				// Re-enters this method on the UI thread; the return stops the body from also
				// running on the calling thread.
				Invoke(new CogPMAlignMultiChangedEventHandler(Operator_MultiChanged), new object[]{sender, e});
				return;
			}

			if ((e.StateFlags & CogPMAlignMultiChangedStateConstants.PatternChanged) != 0)
			{
				FillNamesAndUniqueIDsLists();
			}
		}

		/// <summary>
		/// Clear the display, remove handlers, dispose of resources
		/// </summary>
		protected override void OnSubjectChanging(EventArgs e)
		{
			base.OnSubjectChanging(e);

			if (Operator != null)
			{
				Operator.MultiChanged -= Operator_MultiChanged;
			}

			updateResultCollection();

			// get rid of handler to item changed
			if (mSelectedIndex != -1)
			{
				// The Count check guards the indexer when the operator has fewer items than the
				// stored index, for example after items were removed.
				if (Subject != null && Subject.Operator != null && Subject.Operator.Count > mSelectedIndex)
				{
					Subject.Operator[mSelectedIndex].Changed -= Item_Changed;
				}
			}
			// -1 marks that no item currently carries the Item_Changed handler.
			mSelectedIndex = -1;
		}

		/// <summary>
		/// Update local state from subject (applies VisionPro (TM) Software style-guide naming convention).
		/// </summary>
		/// /// <param name="sender">The CogPMAlignMultiTool object that is the subject of this edit control.</param>
		/// <param name="e">The event arguments.  The StateFlags property of type <see cref="CogPMAlignMultiStateConstants"/> specifies what has changed in the subject.</param>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);

			// Anyone who wants to hook the SubjectValuesChanged event will receive these (low-level) events.
			if (mSubjectValuesChangedDelegate != null)
			{
				// Subscribers get every raw change event, whatever its flags, before this control
				// reacts.
				mSubjectValuesChangedDelegate(this, e);
			}

			if ((e.StateFlags & CogPMAlignMultiStateConstants.Operator) != 0)
			{
				UpdateOperator();

				// re-register for operator multi changed
				if (mHookedOperator != null)
				{
					// Unhooks through mHookedOperator, not Operator, because by now Operator
					// already returns the replacement and the old instance is reachable only
					// through the field.
					mHookedOperator.MultiChanged -= Operator_MultiChanged;
				}
				mHookedOperator = Operator;
				if (Operator != null)
				{
					Operator.MultiChanged += Operator_MultiChanged;
				}
			}

			if ((e.StateFlags & CogPMAlignMultiStateConstants.RunMode) != 0)
			{
				RuntimeModeEnablement();
			}

			// VisibilityAll is a mask, so a change to any one of its bits rebuilds the graphics
			// tab.
			if ((e.StateFlags & (CogPMAlignMultiStateConstants.VisibilityAll)) != 0)
			{
				SetupGraphicsTab();
			}
			if ((e.StateFlags & (CogPMAlignMultiStateConstants.RunParams)) != 0)
			{
				updateResultCollection();
			}
			
		}

		void updateResultCollection()
		{
			// The grid is cleared first, so with no subject, no results or no item collection it
			// stays empty; otherwise it gets one row per result item holding its name and NumFound
			// as text.
			gridViewResultCollection.Rows.Clear();
			gridViewResultCollection.RowHeadersVisible = false;
			gridViewResultCollection.AllowUserToAddRows = false;
			if (Subject != null && Subject.Results != null && Subject.Results.ResultItemCollection != null)
			{

				for (int i = 0; i<Subject.Results.ResultItemCollection.Count;i++)
				{
					CogPMAlignMultiResultItem item = Subject.Results.ResultItemCollection[i];
					gridViewResultCollection.Rows.Add(new object[] { item.Name, item.NumFound.ToString() }); 


				}
			}
		}

		/// <summary>
		/// Show help when the Help button is pressed (applies VisionPro (TM) Software style-guide naming convention).
		/// </summary>
		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp(
				"CogPMAlignMultiEditV2",
				CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkBrowsigatorCogPMAlignMultiEditV2"),
				@"ControlReference.chm",
				@"Cognex.PMAlign.html");
		}

		#endregion

		#region Private Methods

		private ICogImage InputImage
		{
			get
			{
				// Returns null instead of throwing when no tool is attached.
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				else
				{
					return Subject.InputImage;
				}
			}
		}


		private CogPMAlignMulti mHookedOperator;

		private CogPMAlignMulti Operator
		{
			get
			{
				// Null when no tool is attached, so callers still have to test the result.
				return(Subject == null) ? null : Subject.Operator;
			}
		}

		private void UpdateOperator()
		{
			AssertSafe();
		}

		#region Event Handlers

		private void operatorChanged(object sender, CogChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new CogChangedEventHandler(operatorChanged), new object[]{sender, e});
				return;
			}

			using (mSafeFlag.StartUsing())
			{
			}
		}

		#endregion

		private void PopulateControlStateLabel()
		{
			AssertSafe();
		}

		private void SetupGraphicsTab()
		{
			AssertSafe();
		}

		/// <summary>
		/// Fetches a record from given records.
		/// </summary>
		private ICogRecord fetchRecord(string sKey, ICogRecords aRecords)
		{
			// Any exception from the records indexer, such as one for an unknown key, becomes a
			// null return, so callers test for null instead of catching.
			ICogRecord aICogRecord = null;

			try
			{
				aICogRecord = aRecords[sKey];
			}
			catch (Exception)
			{
				aICogRecord = null;
			}

			return aICogRecord;
		}

		/// <summary>
		/// Sets the graphic selection given the graphicRecord and iD.
		/// </summary>
		private void setGraphicSelection(ICogRecord graphicRecord, int iD)
		{
			// Only CogCompositeShape entries are touched: the one whose ID equals iD is selected
			// and every other composite is deselected. With IDs 3, 5 and 7 and iD 5, only the
			// middle shape ends up selected; other graphic types keep their state.
			if (graphicRecord == null)
			{
				return;
			}

			var scollection = graphicRecord.Content as CogGraphicCollection;
			if (scollection == null)
			{
				return;
			}

			var count = scollection.Count;

			for (var i = 0; i < count; i++)
			{
				var aG = scollection[i] as CogCompositeShape;
				if (aG != null)
				{
					aG.Selected = aG.ID == iD;
				}
			}
		}
		#endregion

		#region Event Handlers

		private void btnAdvRun_Click(object sender, EventArgs e)
		{
		}

		private void btnLoadOperator_Click(object sender, EventArgs e)
		{
			if (Subject != null && Subject.Operator != null)
			{
				var aDlg = new OpenFileDialog();

				aDlg.Filter = @"Files (.vpp)|*.vpp";
				aDlg.Title = LocalizeString("RkLoadCollection");

				if (aDlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// A file holding some other type fails the cast; the resulting exception
						// is caught below and shown.
						var loadedOperator = (CogPMAlignMulti)CogSerializer.LoadObjectFromFile(aDlg.FileName);
						if(mSelectedIndex > -1)
						{
							// The handler has to come off the current operator's item before the
							// operator is replaced, because afterwards mSelectedIndex would index
							// into the new operator.
							Subject.Operator[mSelectedIndex].Changed -= Item_Changed;
						}
						mSelectedIndex = -1;
						Subject.Operator = loadedOperator;
						// Clears the new operator's selection so it agrees with mSelectedIndex
						// being -1.
						Subject.Operator.SelectedIndex = -1;
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}

		private void btnSaveOperator_Click(object sender, EventArgs e)
		{
			if (Subject != null && Subject.Operator != null)
			{
				SaveFileDialog aDlg = new SaveFileDialog();
				aDlg.Filter = @"Files (.vpp)|*.vpp";
				aDlg.FileName = @"Operator.vpp";
				aDlg.Title = LocalizeString("RkSaveCollection");

				if (aDlg.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// Any exception from the serializer is shown to the user and the file
						// dialog result is otherwise ignored.
						CogSerializer.SaveObjectToFile(Subject.Operator, aDlg.FileName);
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message);
					}
				}
			}
		}

		private void btnTrain_Click(object sender, EventArgs e)
		{
			if (Subject != null && Subject.Operator != null)
			{
				try
				{
					// Training errors are reported in a message box titled Train instead of
					// propagating.
					Subject.Operator.Train();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, @"Train");
				}
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			int uniqueID;
			int index = lstPatterns.SelectedIndex;

			if (index != -1)
			{
				// The selected position in lstPatterns is used directly as an index into
				// mEnabledPatternsUniqueIDs, so entry i of that list must belong to list item i.
				uniqueID = (int)mEnabledPatternsUniqueIDs[index];

				if (Subject != null && Subject.Operator != null)
				{
					CogPMAlignMulti op = Subject.Operator;

					op.AddItemToSearchOrderByInternalID(uniqueID);
				}
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			int uniqueID;
			int index = lstQueue.SelectedIndex;

			if (index != -1)
			{
				// Same positional mapping as in btnAdd_Click, here between lstQueue and
				// mInQueuePatternsUniqueIDs.
				uniqueID = (int)mInQueuePatternsUniqueIDs[index];

				if (Subject != null && Subject.Operator != null)
				{
					CogPMAlignMulti op = Subject.Operator;

					op.RemoveItemFromSearchOrderByInternalID(uniqueID);
				}
			}
		}

		private void btnMoveUp_Click(object sender, EventArgs e)
		{
			int selectedQueueIndex = lstQueue.SelectedIndex;

			// The first entry cannot move up, and a single-entry queue has nothing to swap with.
			if (selectedQueueIndex == 0) return;
			if(lstQueue.Items.Count == 1) return;

			if (selectedQueueIndex != -1)
			{
				if (Subject != null && Subject.Operator != null)
				{
					CogPMAlignMulti op = Subject.Operator;

					ArrayList theQueue = op.GetSearchOrderQueue();
					CogPMAlignPatternItem patternItem = (theQueue[selectedQueueIndex] as CogPMAlignPatternItem);
					
					// Set before the queue is written back, so the refresh fired by
					// SetSearchOrderQueue already sees the new position. With entry 2 selected, it
					// is removed at 2 and reinserted at 1, and the selection follows to 1.
					mQueueSelectedIndex = selectedQueueIndex - 1;
					
					theQueue.RemoveAt(selectedQueueIndex);
					theQueue.Insert(selectedQueueIndex - 1, patternItem);

					op.SetSearchOrderQueue(theQueue);  // the insertion will automatically fire update and enable U/D buttons based on selection

					lstQueue.SelectedIndex = selectedQueueIndex - 1;
				}
			}
		}

		private void btnMoveDown_Click(object sender, EventArgs e)
		{
			int selectedQueueIndex = lstQueue.SelectedIndex;

			// Also covers an empty queue with no selection: -1 + 1 equals a Count of 0, so the
			// method returns.
			if (selectedQueueIndex + 1 == lstQueue.Items.Count) return;
			if (lstQueue.Items.Count == 1) return;

			if (selectedQueueIndex != -1)
			{
				if (Subject != null && Subject.Operator != null)
				{
					CogPMAlignMulti op = Subject.Operator;

					ArrayList theQueue = op.GetSearchOrderQueue();
					CogPMAlignPatternItem patternItem = (theQueue[selectedQueueIndex] as CogPMAlignPatternItem);

					// Mirrors btnMoveUp_Click: with entry 1 selected in a queue of 4, it is
					// removed at 1 and reinserted at 2, and the selection moves to 2.
					mQueueSelectedIndex = selectedQueueIndex + 1;

					theQueue.RemoveAt(selectedQueueIndex);
					theQueue.Insert(selectedQueueIndex + 1, patternItem);

					op.SetSearchOrderQueue(theQueue);  // the insertion will automatically fire update and enable U/D buttons based on selection

					lstQueue.SelectedIndex = selectedQueueIndex + 1;
				}
			}
		}

		private void chkShowMatchFeatures_CheckedChanged(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(chkShowMatchFeatures_CheckedChanged), new object[]{sender, e});
				return;
			}

			if (Subject != null && Subject.RunParams != null && Subject.RunParams.PMAlignRunParams != null)
			{
				// Stores whether PMAlign keeps match information on later runs; any null link in
				// the chain leaves the setting unchanged.
				Subject.RunParams.PMAlignRunParams.SaveMatchInfo = chkShowMatchFeatures.Checked;
			}
		}

		private void btnResetResultStatistics_Click(object sender, EventArgs e)
		{
			if (InvokeRequired)
			{
				Invoke(new EventHandler(btnResetResultStatistics_Click), new object[]{sender, e});
				return;
			}

			if (Subject != null && Subject.Operator != null)
			{
				Subject.Operator.ResetResultStatistics();
			}
		}

		private void btnFindFinest_Click(object sender, EventArgs e)
		{
			if (Subject != null && Subject.Operator != null)
			{
				// Lowers the operator's coarse and fine grain limits to the smallest values found
				// among its patterns and never raises them. With an operator coarse limit of 8 and
				// patterns at 6 and 4, the loop sets 6 and then 4.
				for (int i = 0; i < Subject.Operator.Count; i++)
				{
					if (Subject.Operator[i].Pattern.GrainLimitCoarse < Subject.Operator.GrainLimitCoarse)
					{
						Subject.Operator.GrainLimitCoarse = Subject.Operator[i].Pattern.GrainLimitCoarse;
					}
					if (Subject.Operator[i].Pattern.GrainLimitFine < Subject.Operator.GrainLimitFine)
					{
						Subject.Operator.GrainLimitFine = Subject.Operator[i].Pattern.GrainLimitFine;
					}
				}
			}
		}

		private void btnAddAll_Click(object sender, EventArgs e)
		{
			if (Subject != null && Subject.Operator != null)
			{
				CogPMAlignMulti op = Subject.Operator;

				// The operator decides which items are added; this handler only forwards the
				// request when an operator exists.
				op.AddAllItemsToSearchOrder();
			}
		}

		private void btnRemoveAll_Click(object sender, EventArgs e)
		{
			if (Subject != null && Subject.Operator != null)
			{
				CogPMAlignMulti op = Subject.Operator;

				// Empties the search order through the operator; the pattern items themselves are
				// not removed by this call.
				op.RemoveAllItemsFromSearchOrder();
			}
		}

		#endregion


		#region Cog Designer Generated
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Gates are disposed only on an explicit Dispose call, and the base Dispose runs
				// in both cases.
				foreach (Cognex.VisionPro.Implementation.Internal.ICogGate gate in mGates)
				{
					((IDisposable)gate).Dispose();
				}

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

	}

}
