#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using Cognex.Telvaren;
using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Cognex.InSight.Resources;
using Cognex.InSight.UserAccess.Internal;
using Cognex.InSight.UserAccess;
#endregion

namespace Cognex.InSight.Internal
{
	using InSight = Cognex.InSight.Resources.InSight;

	[ComVisible(false)]
	public sealed class UndoHandler : MarshalByRefObject
	{
		#region class UndoList

		/// <summary>
		/// One level of undo history. Index 0 holds the newest action; entries before UndoIndex
		/// have been undone and form the redo side, entries from UndoIndex on can still be undone.
		/// </summary>
		private class UndoList
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UndoList"/> class with default size.
			/// </summary>
			public UndoList() : this(DefaultUndoStackSize)
			{
			}

			/// <summary>
			/// Initializes a new instance of the <see cref="UndoList"/> class with the specified undo size.,
			/// </summary>
			/// <param name="maximumSize">
			/// The number of actions to store at each level.
			/// </param>
			public UndoList(int maximumSize)
			{
				// A size below 1 is raised to 1, so the list can always hold the newest action.
				mMaximumSize = Math.Max(1, maximumSize);
			}

			public int MaximimSize { get { return mMaximumSize; } }
			public int UndoIndex
			{
				get { return mUndoIndex; }
				set { mUndoIndex = value; }
			}
			public byte[] SavedSheet
			{
				get { return mSavedSheet; }
				set { mSavedSheet = value; }
			}
			public void Clear()
			{
				mCost = 0;
				mList.Clear();
				mUndoIndex = 0;
			}
			public void RemoveAt(int index)
			{
				// The cost is subtracted before the removal so the running total stays equal to
				// the sum over the list.
				mCost -= this[index].Cost;
				mList.RemoveAt(index);
			}
			public void Insert(int index, IUndoAction action)
			{
				mCost += action.Cost;
				mList.Insert(index, action);
			}
			public int Count { get { return mList.Count; } }
			public int Cost
			{
				get
				{
					// The backed-up sheet taken when the level was pushed counts toward the cost
					// along with the actions.
					return mSavedSheet == null ? mCost : mCost + mSavedSheet.Length;
				}
			}
			public IUndoAction this[int index] { get { return mList[index]; } }

			private readonly List<IUndoAction> mList = new List<IUndoAction>();
			private int mCost;
			private int mUndoIndex;
			private byte[] mSavedSheet;
			private readonly int mMaximumSize;
		}

		#endregion


		#region Properties

		private UndoHandler.UndoList ActiveUndoList
		{
			get
			{
				// The stack always holds at least one list, so Peek does not throw; Reset and
				// PopUndoStack never remove the bottom level.
				return mUndoListStack.Peek();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Reset the undo system.
		/// </summary>
		/// <remarks>
		/// Calling the reset discards the contents of the undo lists, and unwinds the undo stack.
		/// </remarks>
		public void Reset()
		{
			mIsp.HandlePreUndoChanged(UndoEventType.Reset);
			// Nested levels are dropped without turning them into undo actions, and their saved
			// sheets are discarded with them.
			while (mUndoListStack.Count > 1)
			{
				mUndoListStack.Pop();
			}
			ActiveUndoList.Clear();
			if (TraceSwitch.TraceInfo)
			{
				Trace.WriteLine("ResetUndo, new total: " + Cost + " bytes");
			}
			mIsp.HandleUndoChanged(UndoEventType.Reset);
		}



		/// <summary>
		/// Push a new undo stack onto the stack.
		/// </summary>
		/// <remarks>
		///	Push a new undo stack onto the stack. Changes to the spreadsheet are recorded in the new stack than by
		///	PopUndoStack() removes the stack and add it on top of the undo stack. Notice that the redo list is affected.
		/// </remarks>
		/// <param name="backupSheet">
		/// Indicates if we should back up the entire spreadsheet when pushing.
		/// </param>
		/// <param name="undoStackSize">
		/// Indicates the size in number of undo operations that the new stack can have.
		/// </param>
		public void PushUndoStack(Boolean backupSheet, int undoStackSize)
		{
			mIsp.HandlePreUndoChanged(UndoEventType.PushStack);
			UndoHandler.UndoList savedActiveUndoList = new UndoHandler.UndoList(undoStackSize);
			// The whole sheet is backed up only when undo is allowed and the sensor is offline;
			// otherwise SavedSheet stays null and popping this level adds no undo action.
			if (backupSheet && CanUndo(mIsp) && mIsp.State == SolmetorInSightState.Offline)
			{
				SolmetorCellRange range = new SolmetorCellRange(0, 0, mIsp.ProcessorConstants.SpreadsheetTotalRows, mIsp.ProcessorConstants.SpreadsheetColumns);
				savedActiveUndoList.SavedSheet = mIsp.UndoHandler.SendBackupCopy(range);
			}

			mUndoListStack.Push(savedActiveUndoList);
			if (TraceSwitch.TraceInfo)
			{
				Trace.WriteLine("PushUndoStack, cost: " + savedActiveUndoList.Cost + ", new total: " + Cost + " bytes");
			}
			mIsp.HandleUndoChanged(UndoEventType.PushStack);
		}

		/// <summary>
		/// Push a new undo stack onto the stack with default stack size.
		/// </summary>
		public void PushUndoStack()
		{
			PushUndoStack(true, DefaultUndoStackSize);
		}

		/// <summary>
		/// Pop the active undo stack.
		/// </summary>
		public void PopUndoStack(Boolean changed, string actionText)
		{
			// Popping the bottom level is ignored, so the stack never becomes empty.
			if (mUndoListStack.Count > 1)
			{
				mIsp.HandlePreUndoChanged(UndoEventType.PopStack);
				UndoHandler.UndoList savedActiveUndoList = mUndoListStack.Pop();

				// The popped level's own actions are discarded; its edits come back only as one
				// meta action that restores the saved sheet, and only when something changed and a
				// backup exists.
				if (changed && mIsp.State != SolmetorInSightState.Online && savedActiveUndoList.SavedSheet != null)
				{
					// AddUndo raises HandleUndoChanged itself, so the else branch raises it only
					// for the path that adds nothing.
					AddUndo(new UndoMetaAction(mIsp, savedActiveUndoList.SavedSheet, actionText));
				}
				else
				{
					mIsp.HandleUndoChanged(UndoEventType.PopStack);
				}
				if (TraceSwitch.TraceInfo)
				{
					Trace.WriteLine("PopUndoStack, cost: " + savedActiveUndoList.Cost + ", new total: " + Cost + " bytes");
				}
			}
		}

		/// <summary>
		/// Returns the number of levels in the undo stack.
		/// </summary>
		public Int32 StackDepth
		{
			get
			{
				return mUndoListStack.Count;
			}
		}

		internal static bool CanUndo(SolmetorIspClient isp)
		{
			// Undo can be switched off for the whole process through the DisableUndo application
			// setting, read once in the static constructor.
			return isp.ProcessorConstants.IsUndoSupported && !mDisableUndo &&
				isp.ConnectedUser.HasModifyPermission("IS.EDITJOB");
		}

		/// <summary>
		/// Adds an IUndoAction to the Undo mechanism. 
		/// </summary>
		/// <remarks>
		/// Add a new item to the undo stack. Adding an item to the undo list makes it possible to undo specific
		/// actions. While an action is on the undo stack, a call to Undo() will revert all changes on the
		/// spreadsheet made by the that action.
		/// </remarks>
		public void AddUndo(IUndoAction action)
		{
			if (CanUndo(mIsp))
			{
				try
				{
					mIsp.HandlePreUndoChanged(UndoEventType.Add);
					// Recording a new action discards the redo side: every undone entry in front
					// of UndoIndex is removed, highest index first, so the indexes still to be
					// removed stay valid.
					for (int i = ActiveUndoList.UndoIndex - 1; i >= 0; i--)
					{
						ActiveUndoList.RemoveAt(i);
					}
					ActiveUndoList.UndoIndex = 0;
					// The state must be saved before Do runs so that Undo can bring back the
					// values as they were before the change.
					action.SaveState();
					action.Do();
					// The action is added only after Do succeeds; if Do throws a SolmetorException, the
					// action is not recorded and the changed event is still raised.
					ActiveUndoList.Insert(0, action);
					// When the list grows past its size, the oldest entries at the end are
					// removed. For example, with a size of 20 and 21 entries, index 20 is removed.
					if (ActiveUndoList.Count > ActiveUndoList.MaximimSize)
					{
						for (int i = ActiveUndoList.Count - 1; i >= ActiveUndoList.MaximimSize; i--)
						{
							ActiveUndoList.RemoveAt(i);
						}
					}
					if (TraceSwitch.TraceInfo)
					{
						Trace.WriteLine("AddUndo " + action.GetType().Name + " \"" + action.Text + "\" cost: " + action.Cost + ", new total: " + Cost + " bytes");
					}
					mIsp.HandleUndoChanged(UndoEventType.Add);
				}
				catch (SolmetorException)
				{
					mIsp.HandleUndoChanged(UndoEventType.Add);
				}
				catch (Exception)
				{
					throw;
				}
			}
			else
			{
				// Without undo permission or support, the action runs with no saved state and
				// nothing is recorded.
				action.Do();
			}
		}

		/// <summary>
		/// Checks if there are undo operations in the undo stack.
		/// </summary>
		/// <value>Returns True if there are any undo operations in the undo list.</value>
		public Boolean UndoEnabled
		{
			get
			{
				return ActiveUndoList.UndoIndex < ActiveUndoList.Count;
			}
		}

		/// <summary>
		/// Returns the next action to undo, or null if there is none.
		/// </summary>
		public IUndoAction UndoAction
		{
			get
			{
				IUndoAction undoAction = null;
				if (ActiveUndoList.UndoIndex < ActiveUndoList.Count)
				{
					undoAction = ActiveUndoList[ActiveUndoList.UndoIndex];
				}
				return undoAction;
			}
		}

		/// <summary>
		/// Returns the text the if the application wishes to show the undo-text in a menu-item.
		/// </summary>
		/// <returns>String expressing the human operation to undo next. "" if there are no undo operations in the stack.</returns>
		public string UndoText
		{
			get
			{
				if (ActiveUndoList.UndoIndex < ActiveUndoList.Count)
				{
					IUndoAction action = ActiveUndoList[ActiveUndoList.UndoIndex];
					return String.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerUndoText, action.Text);
				}
				else
				{
					return String.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerUndoText, "");
				}
			}
		}

		/// <summary>
		/// Checks if there are operations to redo.
		/// </summary>
		/// <value>True if there are any redo operations in the stack.</value>
		public Boolean RedoEnabled
		{
			get
			{
				// An UndoIndex of 1 or more means at least one action has been undone; the redo
				// candidate is the entry just before UndoIndex.
				return ActiveUndoList.UndoIndex >= 1 && ActiveUndoList.Count >= 1;
			}
		}

		/// <summary>
		/// Returns the text for the redo operation.
		/// </summary>
		/// <returns>String expressing the human operation to redo next. "" if there are no redo operations in the stack.</returns>
		public string RedoText
		{
			get
			{
				if (ActiveUndoList.UndoIndex >= 1 && ActiveUndoList.Count >= 1)
				{
					IUndoAction action = ActiveUndoList[ActiveUndoList.UndoIndex - 1];
					return String.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerRedoText, action.Text);
				}
				else
				{
					return String.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerRedoText, "");
				}
			}
		}

		/// <summary>
		/// Returns the number os bytes currently used by the undo-mechanism.
		/// </summary>
		public Int32 Cost
		{
			get
			{
				Int32 total = 0;
				// The total spans every nested level, including their saved sheets.
				foreach (UndoHandler.UndoList list in mUndoListStack)
				{
					total += list.Cost;
				}
				return total;
			}
		}

		/// <summary>
		/// Undo the last Undo-operation.
		/// </summary>
		public void Undo()
		{
			if (UndoEnabled)
			{
				mIsp.HandlePreUndoChanged(UndoEventType.Undo);
				// Undo moves UndoIndex toward the older end and Redo moves it back, so the entry
				// at UndoIndex is always the next one to undo.
				IUndoAction action = ActiveUndoList[ActiveUndoList.UndoIndex];
				action.Undo();
				ActiveUndoList.UndoIndex++;
				mIsp.HandleUndoChanged(UndoEventType.Undo);
			}
		}

		/// <summary>
		/// Redo the last undone operation.
		/// </summary>
		public void Redo()
		{
			if (RedoEnabled)
			{
				mIsp.HandlePreUndoChanged(UndoEventType.Redo);
				IUndoAction action = ActiveUndoList[ActiveUndoList.UndoIndex - 1];
				action.Redo();
				ActiveUndoList.UndoIndex--;
				mIsp.HandleUndoChanged(UndoEventType.Redo);
			}
		}

		/// <summary>
		/// Add an Copy-action do the undo-mechanism.
		/// </summary>
		/// <param name="cellRange">
		/// The range of cells in affected.
		/// </param>

		public SolmetorCellTransferable DoCopy(SolmetorCellRange cellRange)
		{
			// read sheetview
			byte[] results = mIsp.UndoHandler.SendCopy(cellRange);

			// get strings
			StringBuilder text = new StringBuilder();
			// The text form is tab-separated within a row and uses a carriage return between rows,
			// with no separator after the last row or column; empty cells add nothing between
			// separators.
			for (int row = cellRange.Row; row <= cellRange.LastRow; row++)
			{
				for (int column = cellRange.Column; column <= cellRange.LastColumn; column++)
				{
					SolmetorCellLocation location = new SolmetorCellLocation(row, column);
					SolmetorCell cell = mIsp.Results.Cells[location];

					if (cell != null)
					{
						if (cell.Error)
						{
							// Cells in error are copied as the text #ERR instead of their value.
							text.Append("#ERR");
						}
						else
						{
							text.Append(cell.ToString());
						}
					}

					if (column < cellRange.LastColumn)
					{
						text.Append('\t');
					}
				}

				if (row < cellRange.LastRow)
				{
					text.Append('\r');
				}
			}
			// write clipboard
			return SolmetorCellTransferable.SetClipboard(results, text.ToString());
		}

		/// <summary>
		/// Add an Paste-action do the undo-mechanism. Assume that the clipboard is non-empty.
		/// </summary>
		/// <param name="cellRange">
		/// The range of cells in affected.
		/// </param>
		public void DoPaste(SolmetorCellRange cellRange)
		{
			AddUndo(new UndoPasteAction(mIsp, cellRange));
		}

		/// <summary>
		/// Add an Paste-action do the undo-mechanism. PasteData is assumed to be non-empty.
		/// </summary>
		/// <param name="cellRange">
		/// The range of cells in affected.
		/// </param>
		/// <param name="pasteData">
		/// The cells to insert.
		/// </param>
		public void DoPaste(SolmetorCellRange cellRange, byte[] pasteData)
		{
			AddUndo(new UndoPasteAction(mIsp, cellRange, pasteData));
		}

		/// <summary>
		/// Add an Paste-action do the undo-mechanism. PasteData is assumed to be non-empty.
		/// </summary>
		/// <param name="cellData">
		/// The cells to insert.
		/// </param>
		public void DoPaste(Dictionary<SolmetorCellLocation, UndoExternalPasteData> cellData)
		{
			AddUndo(new UndoExternalPasteAction(mIsp, cellData));
		}

		/// <summary>
		/// Add an DoCutAndPaste()-action do the undo-mechanism.
		/// </summary>
		/// <param name="cutyRange">
		/// The cell to cut.
		/// </param>
		/// <param name="pasteRange">
		/// The cell to place the items to. The paste range may not be inside the cut-range.
		/// </param>
		public void DoCutAndPaste(SolmetorCellRange cutyRange, SolmetorCellRange pasteRange)
		{
			AddUndo(new UndoCutAndPasteAction(mIsp, cutyRange, pasteRange));
		}

		/// <summary>
		/// Add an Insert-action do the undo-mechanism.
		/// </summary>
		/// <param name="cellRange">
		/// The range of cells to insert new values into, i.e. if any cells are empty. 
		/// </param>
		/// <param name="shift">
		/// The direction to move cells after the inserted cell. 
		/// </param>
		public void DoInsert(SolmetorCellRange cellRange, ShiftCells shift)
		{
			AddUndo(new UndoInsertAction(mIsp, cellRange, shift));
		}

		/// <summary>
		/// Add an Delete-action do the undo-mechanism.
		/// </summary>
		/// <param name="cellRange">
		/// The range of cells to delete.
		/// </param>
		/// <param name="shift">
		/// The direction to move cells into the deleted cell. 
		/// </param>
		public void DoDelete(SolmetorCellRange cellRange, ShiftCells shift)
		{
			AddUndo(new UndoDeleteAction(mIsp, cellRange, shift));
		}

		public void DoClearContents(SolmetorCellRange cellRange)
		{
			AddUndo(new UndoClearContentsAction(mIsp, cellRange));
		}

		public void DoClearFormats(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}

			// Clear all cell format tags except those with Lock property. The Lock property clear with Clear All.
			bool lockValue = new SolmetorCellFormat(SolmetorCellRange.Empty).Locked;
			SolmetorCellTagCollection cellTags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag tag in cellTags)
			{
				SolmetorCellFormat cellFormat = SolmetorCellFormat.FromTag(tag);
				if (cellFormat != null)
				{
					if (cellFormat.Locked != lockValue)
					{
						// Only the Lock property is copied into a fresh format; every other format
						// property is cleared.
						SolmetorCellFormat lockFormat = new SolmetorCellFormat(tag.CellRange);
						lockFormat.Locked = cellFormat.Locked;
						SolmetorCellFormat.ToTag(tag, lockFormat);
					}
					else
					{
						SolmetorCellFormat.ToTag(tag, null);
					}
				}
			}

			string action = string.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerClearFormats, GetRange(cellTags));
			AddUndo(new UndoCellTagsAction(mIsp, cellTags, action));
		}

		public string GetRange(SolmetorCellTagCollection tags)
		{
			// The label spans the union of all tag ranges; with no tags, the range stays Empty.
			SolmetorCellRange range = SolmetorCellRange.Empty;
			for (int i = 0; i < tags.Count; i++)
			{
				range = SolmetorCellRange.Union(range, tags[i].CellRange);
			}
			return range.ToString();
		}

		public void DoClearComments(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}

			// Remove SolmetorComment tag
			SolmetorCellTagCollection cellTags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag tag in cellTags)
			{
				SolmetorComment.ToTag(tag, null);
			}

			string action = string.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerClearComments, GetRange(cellTags));
			AddUndo(new UndoCellTagsAction(mIsp, cellTags, action));
		}

		public void DoClearPermissions(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}

			// Clear SolmetorUserDefinedPrivilegeTag tag
			SolmetorCellTagCollection cellTags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag tag in cellTags)
			{
				SolmetorUserDefinedPrivilegeTag.ToTag(tag, null);
			}

			string action = string.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerClearPermission, GetRange(cellTags));
			AddUndo(new UndoCellTagsAction(mIsp, cellTags, action));
		}

		public void DoClearEasyTags(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}

			// Clear SolmetorEasyTag tag
			SolmetorCellTagCollection cellTags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag tag in cellTags)
			{
				SolmetorEasyTag.ToTag(tag, null);
			}

			string action = string.Format(System.Globalization.CultureInfo.CurrentCulture, 
				InSight.UndoClearEasybuilderTag, GetRange(cellTags));
			AddUndo(new UndoCellTagsAction(mIsp, cellTags, action));
		}

		public void DoClearOpcTags(SolmetorCellRange cellRange)
		{
			AddUndo(new UndoClearOpcTagsAction(mIsp, cellRange));
		}

		public void DoClearAll(SolmetorCellRange cellRange)
		{
			AddUndo(new UndoClearAllAction(mIsp, cellRange));
		}

		public void DoRowHeights(SolmetorCellRange activeRange, int startRow, int endRow, int height)
		{
			UndoRowOrColumnSizeAction undoAction =
				new UndoRowOrColumnSizeAction(activeRange, mIsp, true, startRow, endRow, height);
			if (undoAction.CanDo)
			{
				AddUndo(undoAction);
			}
		}

		public void DoColumnWidths(SolmetorCellRange activeRange, int startColumn, int endColumn, int width)
		{
			UndoRowOrColumnSizeAction undoAction =
				new UndoRowOrColumnSizeAction(activeRange, mIsp, false, startColumn, endColumn, width);
			if (undoAction.CanDo)
			{
				AddUndo(undoAction);
			}
		}

		public void DoHideRows(SolmetorCellRange activeRange, int startRow, int endRow)
		{
			UndoRowOrColumnSizeAction undoAction =
				new UndoRowOrColumnSizeAction(activeRange, mIsp, true, startRow, endRow, true);
			if (undoAction.CanDo)
			{
				AddUndo(undoAction);
			}
		}
		public void DoUnhideRows(SolmetorCellRange activeRange, Int32 startRow, Int32 endRow)
		{
			UndoRowOrColumnSizeAction undoAction =
				new UndoRowOrColumnSizeAction(activeRange, mIsp, true, startRow, endRow, false);
			if (undoAction.CanDo)
			{
				AddUndo(undoAction);
			}
		}

		public void DoHideColumns(SolmetorCellRange activeRange, Int32 startColumn, Int32 endColumn)
		{
			UndoRowOrColumnSizeAction undoAction =
				new UndoRowOrColumnSizeAction(activeRange, mIsp, false, startColumn, endColumn, true);
			if (undoAction.CanDo)
			{
				AddUndo(undoAction);
			}
		}

		public void DoUnhideColumns(SolmetorCellRange activeRange, int startColumn, int endColumn)
		{
			UndoRowOrColumnSizeAction undoAction =
				new UndoRowOrColumnSizeAction(activeRange, mIsp, false, startColumn, endColumn, false);
			if (undoAction.CanDo)
			{
				AddUndo(undoAction);
			}
		}

		public void DoPropertySheetChange(SolmetorCellLocation cell, string expr, SolmetorCellRange activeRange)
		{
			AddUndo(new UndoPropertySheetAction(mIsp, cell, expr, activeRange));
		}

		public void DoScriptChange(SolmetorCellLocation cell, string expr, SolmetorCellRange activeRange)
		{
			AddUndo(new UndoScriptChangeAction(mIsp, cell, expr, activeRange));
		}

		public void DoExpressionChange(SolmetorCellLocation cell, string expr)
		{
			AddUndo(new UndoExpressionAction(mIsp, cell, expr));
		}

        public void DoExpressionChange(SolmetorCellLocation cell, string expr, string text)
        {
            AddUndo(new UndoExpressionAction(mIsp, cell, expr, text));
        }

        public void DoReferenceRedirect(SolmetorCellLocation oldReference, SolmetorCellLocation newReference)
        {
            AddUndo(new UndoReferenceRedirectAction(mIsp, oldReference, newReference));
        }

		public void DoAutoFitRows(SolmetorCellRange activeRange, SolmetorCellRange cellRange, int[] heights)
		{
			AddUndo(new UndoAutoFitRowAction(activeRange, mIsp, cellRange, heights));
		}

		public void DoAutoFitColumns(SolmetorCellRange activeRange, SolmetorCellRange cellRange, int[] widths)
		{
			AddUndo(new UndoAutoFitColumnAction(activeRange, mIsp, cellRange, widths));
		}

		public void DoGraphicChange(string expr, SolmetorGraphic graphic, SolmetorFunctionGraphic graphicDescription)
		{
			AddUndo(new UndoGraphicAction(mIsp, expr, graphic, graphicDescription));
		}

		public void DoGraphicChange(SolmetorGraphic graphic)
		{
			AddUndo(new UndoGraphicAction(mIsp, graphic));
		}

		public void DoCellState(SolmetorCellRange cellRange, string state)
		{
			AddUndo(new UndoCellStateAction(mIsp, cellRange, state));
		}

		public void DoOpcTagEditor(SolmetorSymbolicTagCollection originalTagCollection, SolmetorSymbolicTagCollection newTagCollection)
		{
			AddUndo(new UndoOpcTagEditorAction(mIsp, originalTagCollection, newTagCollection));
		}

		public void DoInsertComment(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}
			if (tags.Count > 0)
			{
				string action = string.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerInsertComments, GetRange(tags));
				AddUndo(new UndoCellTagsAction(mIsp, tags, action));
			}
		}

		public void DoInsertEasyTag(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}
			if (tags.Count > 0)
			{
				string action = string.Format(System.Globalization.CultureInfo.CurrentCulture,
					InSight.UndoInsertEasybuilderTag, GetRange(tags));
				AddUndo(new UndoCellTagsAction(mIsp, tags, action));
			}
		}

		public void DoInsertUserDefinedTags(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}
			if (tags.Count > 0)
			{
				string action = string.Format(System.Globalization.CultureInfo.CurrentCulture,
					InSight.UpdateCustomPrivilege, GetRange(tags));
				AddUndo(new UndoCellTagsAction(mIsp, tags, action));
			}
		}

		public void DoFormatCells(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}
			if (tags.Count > 0)
			{
				string action = string.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerFormatCells, GetRange(tags));
				AddUndo(new UndoCellTagsAction(mIsp, tags, action));
			}
		}

		public void DoFormatCells(SolmetorCellRange cellRange, SolmetorCellTagCollection tags, string password)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}
			if (tags.Count > 0)
			{
				string action = string.Format(CultureInfo.CurrentCulture, InSight.UndoHandlerFormatCells, GetRange(tags));
				AddUndo(new UndoCellTagsAction(mIsp, cellRange, tags, password, action));
			}
		}

		public void DoCellTags(SolmetorCellTagCollection tags, string text)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(InSight.UndoHandlerTagsNotSupported);
			}
			if (tags.Count > 0)
			{
				AddUndo(new UndoCellTagsAction(mIsp, tags, text));
			}
		}

		public byte[] SendCut(SolmetorCellRange selected)
		{
			byte[] cutdata = mIsp.SendCopy(selected, SaveType.CUT);
			return cutdata;
		}

		public byte[] SendBackupCopy(SolmetorCellRange selected)
		{
			byte[] backupdata = mIsp.SendCopy(selected, SaveType.COPY | SaveType.BACKUP);
			return backupdata;
		}

		public byte[] SendCopy(SolmetorCellRange selected)
		{
			byte[] data = mIsp.SendCopy(selected, SaveType.COPY);
			return data;
		}

		public byte[] SendCopyWithEncryption(SolmetorCellRange selected, SolmetorInSightJobEncryption encryption)
		{
			SaveType type = SaveType.COPY;
			switch (encryption)
			{
				case SolmetorInSightJobEncryption.Legacy:
					type = SaveType.COPY | SaveType.LEGACY_ENCRYPTION;
					break;
				case SolmetorInSightJobEncryption.Fast:
					type = SaveType.COPY | SaveType.FAST_ENCRYPTION;
					break;
			}
			byte[] data = mIsp.SendCopy(selected, type);
			return data;
		}

		public byte[] SendCopyTags(SolmetorCellRange selected)
		{
			byte[] data = mIsp.SendCopy(selected, SaveType.COPY | SaveType.CTAGONLY);
			return data;
		}

		public byte[] SendCopyWithoutTags(SolmetorCellRange selected)
		{
			byte[] data = mIsp.SendCopy(selected, SaveType.COPY | SaveType.NOCTAG);
			return data;
		}

		public byte[] SendCopyExportData(SolmetorCellLocation cell)
		{
			byte[] data = mIsp.SendCopy(new SolmetorCellRange(cell), SaveType.COPY | SaveType.EXPORT);
			return data;
		}

		public void SendInsertCells(SolmetorCellRange selected, ShiftCells shift)
		{
			// Identify range and shift direction
			bool columns = selected.Columns == mIsp.ProcessorConstants.SpreadsheetColumns;
			bool rows = selected.Rows == mIsp.ProcessorConstants.SpreadsheetRows;
			if (columns && rows)
			{
				throw new SolmetorInvalidInsertException(selected.Location);
			}

			// Determine direction
			bool isVertical = false;
			if (columns)
			{
				shift = ShiftCells.EntireRow;
			}
			else if (rows)
			{
				shift = ShiftCells.EntireColumn;
			}
			switch (shift)
			{
				case ShiftCells.EntireRow:
					isVertical = true;
					selected.Column = 0;
					selected.Columns = mIsp.ProcessorConstants.SpreadsheetColumns;
					break;
				case ShiftCells.EntireColumn:
					isVertical = false;
					selected.Row = 0;
					selected.Rows = mIsp.ProcessorConstants.SpreadsheetRows;
					break;
				case ShiftCells.Horizontally:
					isVertical = false;
					break;
				case ShiftCells.Vertically:
					isVertical = true;
					break;
			}

			// Look for cells in last columns or rows
			if (isVertical)
			{
				// The trailing rows that would be pushed off the sheet must be empty, otherwise
				// the insert throws before anything on the device changes.
				for (int row = mIsp.ProcessorConstants.SpreadsheetRows - selected.Rows; row < mIsp.ProcessorConstants.SpreadsheetRows; row++)
				{
					for (int column = selected.Column; column <= selected.LastColumn; column++)
					{
						SolmetorCell cell = mIsp.Results.Cells.GetCell(selected.Sheet.Index, row, column);
						if (cell != null)
						{
							throw new SolmetorInvalidInsertException(new SolmetorCellLocation(selected.Sheet, row, column));
						}
					}
				}

				// Get row heights.
				int[] heights = null;
				if (shift == ShiftCells.EntireRow)
				{
					heights = mIsp.JobInfo.GetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange);
				}

				// Cut and paste to new locations
				SolmetorCellRange cutArea = new SolmetorCellRange(selected.Location, selected.Size);
				// Everything from the selection down to the sheet end is cut and pasted lower by
				// the selection height. For example, with 400 rows, a selection starting at row 10
				// and 3 rows high, rows 10 to 396 (387 rows) move down to start at row 13.
				cutArea.Rows = mIsp.ProcessorConstants.SpreadsheetRows - cutArea.Row - cutArea.Rows;
				if (cutArea.Rows > 0)
				{
					byte[] data = SendCut(cutArea);
					cutArea.Row += selected.Rows;
					mIsp.SendPaste(cutArea, data);
					if (shift == ShiftCells.EntireRow)
					{
						// resize table 
						for (int row = heights.Length - 1; row > selected.LastRow; row--)
						{
							heights[row] = heights[row - selected.Rows];
						}
						for (int row = selected.Row; row <= selected.LastRow; row++)
						{
							heights[row] = DefaultUndoStackSize;
						}
						mIsp.JobInfo.SetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange, heights);
					}
				}
			}
			else
			{
				// The trailing columns that would be pushed off the sheet must be empty, otherwise
				// the insert throws.
				for (int column = mIsp.ProcessorConstants.SpreadsheetColumns - selected.Columns; column < mIsp.ProcessorConstants.SpreadsheetColumns; column++)
				{
					for (int row = selected.Row; row <= selected.LastRow; row++)
					{
						SolmetorCell cell = mIsp.Results.Cells.GetCell(selected.Sheet.Index, row, column);
						if (cell != null)
						{
							throw new SolmetorInvalidInsertException(new SolmetorCellLocation(selected.Sheet, row, column));
						}
					}
				}

				// Get column widths.
				int[] widths = null;
				if (shift == ShiftCells.EntireColumn)
				{
					widths = mIsp.JobInfo.GetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange);
				}

				// Cut and paste to new locations
				SolmetorCellRange cutArea = new SolmetorCellRange(selected.Location, selected.Size);
				// Columns from the selection to the sheet end are cut and pasted to the right by
				// the selection width.
				cutArea.Columns = mIsp.ProcessorConstants.SpreadsheetColumns - cutArea.Column - cutArea.Columns;
				if (cutArea.Columns > 0)
				{
					byte[] data = SendCut(cutArea);
					cutArea.Column += selected.Columns;
					mIsp.SendPaste(cutArea, data);
					if (shift == ShiftCells.EntireColumn)
					{
						// resize table 
						for (int column = widths.Length - 1; column > selected.LastColumn; column--)
						{
							widths[column] = widths[column - selected.Columns];
						}
						for (int column = selected.Column; column <= selected.LastColumn; column++)
						{
							widths[column] = 64;
						}
						mIsp.JobInfo.SetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange, widths);
					}
				}
			}
		}

		public void SendRemoveCells(SolmetorCellRange selected, ShiftCells shift)
		{
			// Clear EasyView items
			SolmetorEasyViewHelper.ClearEasyViewItems(selected, mIsp);

			// Remove the selected cells
			SendClear(selected);

			// Identify range and shift direction
			bool columns = selected.Columns == mIsp.ProcessorConstants.SpreadsheetColumns;
			bool rows = selected.Rows == mIsp.ProcessorConstants.SpreadsheetRows;
			if (columns && rows)
			{
				// When the whole sheet was selected, clearing is all that is needed, because
				// nothing remains to shift.
				return;
			}

			// Determine direction
			bool isVertical = false;
			if (columns)
			{
				shift = ShiftCells.EntireRow;
			}
			else if (rows)
			{
				shift = ShiftCells.EntireColumn;
			}
			switch (shift)
			{
				case ShiftCells.EntireRow:
					isVertical = true;
					selected.Column = 0;
					selected.Columns = mIsp.ProcessorConstants.SpreadsheetColumns;
					break;
				case ShiftCells.EntireColumn:
					isVertical = false;
					selected.Row = 0;
					selected.Rows = mIsp.ProcessorConstants.SpreadsheetRows;
					break;
				case ShiftCells.Horizontally:
					isVertical = false;
					break;
				case ShiftCells.Vertically:
					isVertical = true;
					break;
			}

			// Cut and paste to new locations
			if (isVertical)
			{
				// Get row heights.
				int[] heights = null;
				if (shift == ShiftCells.EntireRow)
				{
					heights = mIsp.JobInfo.GetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange);
				}

				// Cut and paste all rows below to new locations
				SolmetorCellRange cutArea = new SolmetorCellRange(selected.Location, selected.Size);
				// The area below the selection moves up by the selection height. For example, with
				// 400 rows and rows 10 to 12 selected, rows 13 to 399 are pasted starting at row
				// 10.
				cutArea.Row += selected.Rows;
				cutArea.Rows = mIsp.ProcessorConstants.SpreadsheetRows - cutArea.Row;
				if (cutArea.Rows > 0)
				{
					byte[] data = SendCut(cutArea);
					cutArea.Row -= selected.Rows;
					mIsp.SendPaste(cutArea, data);
				}

				if (shift == ShiftCells.EntireRow)
				{
					// resize table 
					for (int row = selected.Row; row < (heights.Length - selected.Rows); row++)
					{
						heights[row] = heights[row + selected.Rows];
					}
					for (int row = heights.Length - selected.Rows; row < heights.Length; row++)
					{
						heights[row] = DefaultUndoStackSize;
					}
					mIsp.JobInfo.SetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange, heights);
				}
			}
			else
			{
				// Get column widths.
				int[] widths = null;
				if (shift == ShiftCells.EntireColumn)
				{
					widths = mIsp.JobInfo.GetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange);
				}

				// Cut and paste all columns to the right to new locations
				SolmetorCellRange cutArea = new SolmetorCellRange(selected.Location, selected.Size);
				cutArea.Column += selected.Columns;
				cutArea.Columns = mIsp.ProcessorConstants.SpreadsheetColumns - cutArea.Column;
				// Unlike the vertical branch, the cut here is not guarded by a zero-size check.
				byte[] data = SendCut(cutArea);
				cutArea.Column -= selected.Columns;
				mIsp.SendPaste(cutArea, data);

				if (shift == ShiftCells.EntireColumn)
				{
					// resize table 
					for (int column = selected.Column; column < (widths.Length - selected.Columns); column++)
					{
						widths[column] = widths[column + selected.Columns];
					}
					for (int column = widths.Length - selected.Columns; column < widths.Length; column++)
					{
						widths[column] = 64;
					}
					mIsp.JobInfo.SetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange, widths);
				}
			}
		}

		public void SendClear(SolmetorCellRange selected)
		{
			// Clearing goes through the same device copy request, using the CLEAR save type.
			mIsp.SendCopy(selected, SaveType.CLEAR);
		}

		#endregion

		#region Variables

		private const int DefaultUndoStackSize = 20;
		private readonly SolmetorIspClient mIsp;
		private readonly Stack<UndoHandler.UndoList> mUndoListStack;

		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="UndoHandler"/> class with the specified
		/// broker as the owner.
		/// </summary>
		/// <param name="ispClient">
		/// The ispClient representing the sensor that this UndoHandler will be allowed to 
		/// modify.
		/// </param>
		public UndoHandler(SolmetorIspClient ispClient)
		{
			mIsp = ispClient;
			mUndoListStack = new Stack<UndoList>();
			this.mUndoListStack.Push(new UndoList());
		}

		#endregion

		#region Trace code

		/// <summary>
		/// Define a trace switch for listing trace statements.
		/// </summary>
		internal readonly TraceSwitch TraceSwitch = new TraceSwitch("UndoHandler", "UndoHandler");

        #endregion

		#region DisableUndo code

		private static readonly bool mDisableUndo;
		static UndoHandler()
		{
			// A missing or unparsable value leaves undo enabled, because the field keeps its
			// default of false.
			string value = ConfigurationManager.AppSettings["DisableUndo"];
			if (value != null)
			{
				try
				{
					mDisableUndo = Convert.ToBoolean(value);
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion
	}
}
