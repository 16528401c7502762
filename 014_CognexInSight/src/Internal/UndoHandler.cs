#region Using Directives

using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;

using Cognex.InSight.Cell;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal.Resources;

#endregion

namespace Cognex.InSight.Internal
{
	/// <summary>
	/// This class handles the undo stack for the SDK.
	/// </summary>
	[ComVisible(false)]
	public sealed class UndoHandler : MarshalByRefObject
	{
		#region Constructors

		/// <summary>
		/// The stack always holds at least one UndoList, so ActiveUndoList can always Peek;
		/// PopUndoStack never removes this base list and Reset keeps it.
		/// </summary>
		public UndoHandler(SolmetorIspClient ispClient)
		{
			mIsp = ispClient;
			mUndoListStack = new Stack();
			mUndoListStack.Push(new UndoList());
		}

		#endregion

		#region Public Methods

		private const int MaxUndoStack = 20;

		/// <summary>
		/// Clears the undo stack.  Used when sending and receiving a
		/// spreadsheet or reseting an Isp.
		/// </summary>
		public void Reset()
		{
			// Listeners get the pre-change event before the stack is cleared and the post-change
			// event after, the same pairing every mutating method uses.
			mIsp.HandlePreUndoChanged(UndoEventType.Reset);
			// clear the stack
			while (mUndoListStack.Count > 1)
			{
				mUndoListStack.Pop();
			}
			// The base list is emptied in place rather than replaced, so its saved sheet, if any,
			// is kept while its actions, cost and index go to zero.
			ActiveUndoList.Clear();
			{ Trace.WriteLineIf(TraceSwitch.TraceInfo, "Reset"); }
			mIsp.HandleUndoChanged(UndoEventType.Reset);
		}


		/// <summary>
		/// Put a blank marker in the undo stack.
		/// This represents a logical split of actions as defined by the UI
		/// (i.e. a new dialog box is started).
		/// </summary>
		public void PushUndoStack()
		{
			// A nested list isolates the actions of one UI step; when popped, they collapse into a
			// single meta action that restores the saved sheet.
			mIsp.HandlePreUndoChanged(UndoEventType.PushStack);
			UndoList list = new UndoList();

			// Save current state if a change may occur
			SolmetorCellRange cellRange = new SolmetorCellRange(0, 0,
				mIsp.ProcessorConstants.SpreadsheetTotalRows,
				mIsp.ProcessorConstants.SpreadsheetColumns);
			// A full-sheet backup is taken only when undo is allowed and the sensor is offline;
			// otherwise SavedSheet stays null and the pop records nothing.
			if (CanUndo(mIsp) && mIsp.State == SolmetorInSightState.Offline)
			{
				list.SavedSheet = mIsp.UndoHandler.SendBackupCopy(cellRange);
			}

			// save sentinel
			mUndoListStack.Push(list);
			{ Trace.WriteLineIf(TraceSwitch.TraceInfo, "PushUndoStack"); }
			mIsp.HandleUndoChanged(UndoEventType.PushStack);
		}

		/// <summary>
		/// Pops all the undo actions until we get to the bottom of an undo stack
		/// or until we find an empty undo action.
		/// </summary>
		public void PopUndoStack(bool changed, string actionText)
		{
			// don't allow a pop until at the bottom of the undo stack
			if (mUndoListStack.Count <= 1)
			{
				// Popping the base list would leave ActiveUndoList with nothing to Peek, so at
				// depth one this returns before raising any event.
				return;
			}
			mIsp.HandlePreUndoChanged(UndoEventType.PopStack);

			// The nested list's own actions are dropped here; only its SavedSheet can survive,
			// wrapped in one meta action on the list below.
			UndoList list = (UndoList)mUndoListStack.Pop();

			// AddUndo raises its own post-change event, so the PopStack post event is raised only
			// on the branch that adds nothing.
			if (changed && mIsp.State != SolmetorInSightState.Online && list.SavedSheet != null)
			{
				AddUndo(new UndoMetaAction(mIsp, list.SavedSheet, actionText));
			}
			else
			{
				mIsp.HandleUndoChanged(UndoEventType.PopStack);
			}
			{ Trace.WriteLineIf(TraceSwitch.TraceInfo, "PopUndoStack"); }
		}

		/// <summary>
		/// Gets a count of how many undo stacks are currently on the stack
		/// (always at least one)
		/// </summary>
		public int StackDepth
		{
			get { return mUndoListStack.Count; }
		}

		/// <summary>
		/// All three conditions must hold; when undo is off, AddUndo still runs the action but
		/// keeps no state to reverse it.
		/// </summary>
		internal static bool CanUndo(SolmetorIspClient isp)
		{
			return isp.ProcessorConstants.IsUndoSupported &&
				!mDisableUndo && isp.Access == SolmetorInSightSecurityAccess.Full;
		}

		/// <summary>
		/// Add a single undo action to the stack and execute it
		/// </summary>
		/// <param name="action">IUndoAction to undo and re-do.</param>
		public void AddUndo(IUndoAction action)
		{
			if (CanUndo(mIsp))
			{
				try
				{
					mIsp.HandlePreUndoChanged(UndoEventType.Add);
					// Entries before UndoIndex are undone actions waiting for redo; a new action
					// discards that redo history first.
					for (int i = ActiveUndoList.UndoIndex - 1; i >= 0; --i)
					{
						ActiveUndoList.RemoveAt(i);
					}
					ActiveUndoList.UndoIndex = 0;

					// State is saved before Do so Undo can restore what was there; the order of
					// these two calls must not change.
					action.SaveState();
					action.Do();

					// Index 0 is the newest action, so Undo reads at UndoIndex and Redo reads at
					// UndoIndex - 1.
					ActiveUndoList.Insert(0, action);

					// cap the stack at some arbitrary depth
					if (ActiveUndoList.Count > UndoHandler.MaxUndoStack)
					{
						// Trimming from the end drops the oldest actions and keeps the newest
						// MaxUndoStack (20); with 23 entries, indices 22 to 20 go.
						for (int i = ActiveUndoList.Count - 1; i >= UndoHandler.MaxUndoStack; --i)
						{
							ActiveUndoList.RemoveAt(i);
						}
					}
					{ Trace.WriteLineIf(TraceSwitch.TraceInfo, "AddUndo"); }
					mIsp.HandleUndoChanged(UndoEventType.Add);
				}
				catch (SolmetorException)
				{
					mIsp.HandleUndoChanged(UndoEventType.Add);
				}
				catch (Exception e)
				{
					// Convert non-SOLMETOR exception into SolmetorNetworkException
					throw new SolmetorNetworkException(e);
				}
			}
			else
			{
				// Without undo the action is still applied, but it is not recorded and no undo
				// events are raised.
				action.Do();
			}
		}

		/// <summary>
		/// Is there an undo action available to run on the stack?
		/// </summary>
		public bool UndoEnabled
		{
			// UndoIndex counts actions already undone; undo is possible while some remain above
			// it, e.g. Count 3 and UndoIndex 1 leaves two.
			get { return ActiveUndoList.UndoIndex < ActiveUndoList.Count; }
		}

		/// <summary>
		/// Returns the undo action at the top of the stack.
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
		/// Returns a string that describes the action on the top of the
		/// undo stack.
		/// </summary>
		public string UndoText
		{
			get
			{
				if (ActiveUndoList.UndoIndex < ActiveUndoList.Count)
				{
					IUndoAction a = ActiveUndoList[ActiveUndoList.UndoIndex];
					return Strings.UndoHandlerUndoText(a.Text);
				}
				return Strings.UndoHandlerUndoText("");
			}
		}

		/// <summary>
		/// Is there an redo action available to run on the stack?
		/// </summary>
		public bool RedoEnabled
		{
			get
			{
				// Redo needs at least one undone action; an empty list returns false even if
				// UndoIndex were nonzero.
				return ActiveUndoList.UndoIndex >= 1 && !(ActiveUndoList.Count < 1);
			}
		}

		/// <summary>
		/// Returns a string that describes the action that will be redone.
		/// </summary>
		public string RedoText
		{
			get
			{
				if (ActiveUndoList.UndoIndex >= 1 && ActiveUndoList.Count >= 1)
				{
					IUndoAction a = ActiveUndoList[ActiveUndoList.UndoIndex - 1];
					return Strings.UndoHandlerRedoText(a.Text);
				}
				return Strings.UndoHandlerRedoText("");
			}
		}

		/// <summary>
		/// Returns a comprehensive cost for the undo stack.
		/// </summary>
		public int Cost
		{
			get
			{
				int cost = 0;
				// Cost sums every nested list, including the SavedSheet bytes each one holds.
				foreach (UndoList list in mUndoListStack)
					cost += list.Cost;
				return cost;
			}
		}

		/// <summary>
		/// Undo the action at the top of the stack.
		/// </summary>
		public void Undo()
		{
			if (UndoEnabled)
			{
				mIsp.HandlePreUndoChanged(UndoEventType.Undo);
				IUndoAction a = ActiveUndoList[ActiveUndoList.UndoIndex];
				a.Undo();
				// move the marker, not the stack
				ActiveUndoList.UndoIndex += 1;
				mIsp.HandleUndoChanged(UndoEventType.Undo);
			}
		}

		/// <summary>
		/// Redo the action at the top of the stack.
		/// </summary>
		public void Redo()
		{
			if (RedoEnabled)
			{
				mIsp.HandlePreUndoChanged(UndoEventType.Redo);
				IUndoAction a = ActiveUndoList[ActiveUndoList.UndoIndex - 1];
				a.Redo();
				// move the marker, not the stack
				ActiveUndoList.UndoIndex -= 1;
				mIsp.HandleUndoChanged(UndoEventType.Redo);
			}
		}


		/// <summary>
		/// Copy method that makes a copy and adds a single element to the stack.
		/// </summary>
		/// <param name="cellRange">Range to copy</param>
		public SolmetorCellTransferable DoCopy(SolmetorCellRange cellRange)
		{
			// The sensor copy bytes go to the clipboard together with a tab and carriage-return
			// text form of the same range.
			byte[] returnedData = mIsp.UndoHandler.SendCopy(cellRange);

			// convert the data to a simple string that represents the data
			StringBuilder sb = new StringBuilder();
			{
				for (int i = cellRange.Row; i <= cellRange.LastRow; i++)
				{
					for (int j = cellRange.Column; j <= cellRange.LastColumn; j++)
					{
						SolmetorCellLocation loc = new SolmetorCellLocation(i, j);
						SolmetorCell cell;
						// An empty cell adds nothing but its tab separator, so the text grid keeps
						// its shape, e.g. a 2x3 range always has 2 tabs per row and 1 row break.
						cell = mIsp.Results.Cells[loc];
						if (cell != null)
						{
							if (cell.Error)
							{
								sb.Append(Strings.NL("#ERR"));
							}
							else
							{
								sb.Append(cell.ToString());
							}
						}
						if (j < cellRange.LastColumn)
						{
							sb.Append("\t");
						}
					}
					if (i < cellRange.LastRow)
					{
						sb.Append("\r");
					}
				}
			}

			// Put values in the clipboard
			return SolmetorCellTransferable.SetClipboard(returnedData, sb.ToString());
		}

		/// <summary>
		/// Paste method that puts sensor paste data in the sensor and
		/// handles undo
		/// </summary>
		/// <param name="cellRange">Cell range to which to paste</param>
		public void DoPaste(SolmetorCellRange cellRange)
		{
			// create an undo
			AddUndo(new UndoPasteAction(mIsp, cellRange));
		}

		/// <summary>
		/// Paste method that puts sensor paste data in the sensor and
		/// handles undo
		/// </summary>
		/// <param name="cellRange">cell range to paste into.</param>
		/// <param name="pasteData">Current paste data, retrieved from Windows clipboard.</param>
		public void DoPaste(SolmetorCellRange cellRange, byte[] pasteData)
		{
			// create an undo
			AddUndo(new UndoPasteAction(mIsp, cellRange, pasteData));
		}

		/// <summary>
		/// Paste method that puts sensor paste data in the sensor and
		/// handles undo
		/// </summary>
		/// <param name="cutyRange">Range from which to cut</param>
		/// <param name="pasteRange">Range to which to paste.</param>
		public void DoCutAndPaste(SolmetorCellRange cutyRange, SolmetorCellRange pasteRange)
		{
			// create an undo
			AddUndo(new UndoCutAndPasteAction(mIsp, cutyRange, pasteRange));
		}

		/// <summary>
		/// Method to put the insert action in the undo stack
		/// </summary>
		public void DoInsert(SolmetorCellRange cellRange, ShiftCells shift)
		{
			// create an undo
			AddUndo(new UndoInsertAction(mIsp, cellRange, shift));
		}

		/// <summary>
		/// Method to put the delete action in the undo stack
		/// </summary>
		public void DoDelete(SolmetorCellRange cellRange, ShiftCells shift)
		{
			// create an undo
			AddUndo(new UndoDeleteAction(mIsp, cellRange, shift));
		}

		/// <summary>
		/// Undoable method for clearing cell contents
		/// </summary>
		/// <param name="cellRange">Range of cells that will be cleared</param>
		public void DoClearContents(SolmetorCellRange cellRange)
		{
			// create an undo
			AddUndo(new UndoClearContentsAction(mIsp, cellRange));
		}

		/// <summary>
		/// Undoable method for clearing cell formats
		/// </summary>
		/// <param name="cellRange">Range of cells that will be cleared</param>
		public void DoClearFormats(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}

			// The Locked value of a default format is the baseline: a tag whose lock differs keeps
			// only its lock, any other format is removed.
			bool localFormat = new SolmetorCellFormat(SolmetorCellRange.Empty).Locked;

			// extract before clearing formats so it can undo
			SolmetorCellTagCollection tags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag t in tags)
			{
				// clear formats:
				SolmetorCellFormat f = SolmetorCellFormat.FromTag(t);
				if (f != null)
				{
					if (f.Locked != localFormat)
					{
						SolmetorCellFormat nf = new SolmetorCellFormat(t.CellRange);
						nf.Locked = f.Locked;
						SolmetorCellFormat.ToTag(t, nf);
					}
					else
					{
						SolmetorCellFormat.ToTag(t, null);
					}
				}
			}
			AddUndo(new UndoCellTagsAction(mIsp, tags, Strings.UndoHandlerClearFormats(GetRange(tags))));
		}

		/// <summary>
		/// Gets a range of a tag collection.
		/// </summary>
		/// <param name="tags">Tag collection to represent.</param>
		/// <returns>A range of the tags received</returns>
		public string GetRange(SolmetorCellTagCollection tags)
		{
			// Starts from Empty and unions each tag's range; with no tags the result is Empty's
			// string.
			SolmetorCellRange res = SolmetorCellRange.Empty;
			for (int i = 0; i < tags.Count; ++i)
			{
				res = SolmetorCellRange.Union(res, tags[i].CellRange);
			}
			return res.ToString();
		}

		/// <summary>
		/// Undoable method for deleting comments from cells
		/// </summary>
		/// <param name="cellRange">Range of cells from which comments
		/// will be deleted</param>
		public void DoClearComments(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}

			// extract before clearing comments so it can undo
			SolmetorCellTagCollection tags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag t in tags)
			{
				// clear comments
				SolmetorComment.ToTag(t, null);
			}
			AddUndo(new UndoCellTagsAction(mIsp, tags, Strings.UndoHandlerClearComments(GetRange(tags))));
		}

		/// <summary>
		/// Undoable method for deleting permissions from cells
		/// </summary>
		/// <param name="cellRange">Range of cells from which 
		/// permissions
		/// will be deleted</param>
		public void DoClearPermissions(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}

			// extract before clearing permissions so it can undo
			SolmetorCellTagCollection tags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag t in tags)
			{
				// clear permissions
				UserAccess.Internal.SolmetorUserDefinedPrivilegeTag.ToTag(t, null);
			}
			AddUndo(new UndoCellTagsAction(mIsp, tags, Strings.UndoHandlerClearPermission(GetRange(tags))));
		}

		/// <summary>
		/// Undoable method for deleting easy builder tags from cells
		/// </summary>
		/// <param name="cellRange">Range of cells from which easy builder tags
		/// will be deleted</param>
		public void DoClearEasyTags(SolmetorCellRange cellRange)
		{
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}

			// extract before clearing tags so it can undo
			SolmetorCellTagCollection tags = mIsp.Results.CellTags.ExtractCellTags(cellRange, false);
			foreach (SolmetorCellTag tag in tags)
			{
				// clear easy builder tags
				SolmetorEasyTag.ToTag(tag, null);
			}
			string undoText = String.Format(Strings.UndoClearEasybuilderTag(this.GetRange(tags)));
			AddUndo(new UndoCellTagsAction(mIsp, tags, undoText));
		}

		/// <summary>
		/// Undoable method for deleting OPC tag associations from cells
		/// </summary>
		/// <param name="cellRange">Range of cells from which OPC tag associations
		/// will be deleted</param>
		public void DoClearOpcTags(SolmetorCellRange cellRange)
		{
			AddUndo(new UndoClearOpcTagsAction(mIsp, cellRange));
		}

		/// <summary>
		/// Undoable method for clearing contents, formats,
		/// comments, and permissions
		/// </summary>
		/// <param name="cellRange">Range of cells that will be cleared</param>
		public void DoClearAll(SolmetorCellRange cellRange)
		{
			AddUndo(new UndoClearAllAction(mIsp, cellRange));
		}

		/// <summary>
		/// Undoable method for setting row heights.
		/// </summary>
		/// <param name="activeRange">Current selection range</param>
		/// <param name="startRow">First row to resize</param>
		/// <param name="endRow">Last row to resize.</param>
		/// <param name="height">Height in pixels of the rows</param>
		public void DoRowHeights(SolmetorCellRange activeRange, int startRow, int endRow, int height)
		{
			UndoRowOrColumnSizeAction a = new UndoRowOrColumnSizeAction(activeRange, mIsp, true, startRow, endRow, height);
			if (a.CanDo)
				AddUndo(a);
		}

		/// <summary>
		/// Undoable method for setting column widths.
		/// </summary>
		/// <param name="activeRange">Current selection range</param>
		/// <param name="startColumn">First column to resize</param>
		/// <param name="endColumn">Last column to resize.</param>
		/// <param name="width">Width in pixels of the columns</param>
		public void DoColumnWidths(SolmetorCellRange activeRange, int startColumn, int endColumn, int width)
		{
			UndoRowOrColumnSizeAction a = new UndoRowOrColumnSizeAction(activeRange, mIsp, false, startColumn, endColumn, width);
			if (a.CanDo)
				AddUndo(a);
		}

		/// <summary>
		/// Undoable method for hiding rows
		/// </summary>
		/// <param name="activeRange">Current selection range</param>
		/// <param name="startRow">First row to resize</param>
		/// <param name="endRow">Last row to resize.</param>
		public void DoHideRows(SolmetorCellRange activeRange, int startRow, int endRow)
		{
			UndoRowOrColumnSizeAction a = new UndoRowOrColumnSizeAction(activeRange, mIsp, true, startRow, endRow, true);
			if (a.CanDo)
				AddUndo(a);
		}

		/// <summary>
		/// Undoable method for unhiding rows.
		/// </summary>
		/// <param name="activeRange">Current selection range</param>
		/// <param name="startRow">First row to unhide</param>
		/// <param name="endRow">Last row to unhide.</param>
		public void DoUnhideRows(SolmetorCellRange activeRange, int startRow, int endRow)
		{
			UndoRowOrColumnSizeAction a = new UndoRowOrColumnSizeAction(activeRange, mIsp, true, startRow, endRow, false);
			if (a.CanDo)
				AddUndo(a);
		}

		/// <summary>
		/// Undoable method for hiding columns
		/// </summary>
		/// <param name="activeRange">Current selection range</param>
		/// <param name="startColumn">First column to hide</param>
		/// <param name="endColumn">Last column to hide.</param>
		public void DoHideColumns(SolmetorCellRange activeRange, int startColumn, int endColumn)
		{
			UndoRowOrColumnSizeAction a = new UndoRowOrColumnSizeAction(activeRange, mIsp, false, startColumn, endColumn, true);
			if (a.CanDo)
				AddUndo(a);
		}

		/// <summary>
		/// Undoable method for unhiding columns.
		/// </summary>
		/// <param name="activeRange">Current selection range</param>
		/// <param name="startColumn">First column to unhide</param>
		/// <param name="endColumn">Last column to unhide.</param>
		public void DoUnhideColumns(SolmetorCellRange activeRange, int startColumn, int endColumn)
		{
			UndoRowOrColumnSizeAction a = new UndoRowOrColumnSizeAction(activeRange, mIsp, false, startColumn, endColumn, false);
			if (a.CanDo)
				AddUndo(a);
		}

		/// <summary>
		/// Undoable method for changing an expression using the property sheet.
		/// </summary>
		/// <param name="cell">Location of the cell that will be changed</param>
		/// <param name="expr">New expression for the cell.</param>
		/// <param name="activeRange">Selection range of the cell (or merged block of cells on this
		/// cell of the spreadsheet.</param>
		public void DoPropertySheetChange(SolmetorCellLocation cell, string expr, SolmetorCellRange activeRange)
		{
			// create an undo
			AddUndo(new UndoPropertySheetAction(mIsp, cell, expr, activeRange));
		}

		/// <summary>
		/// General purpose Undo Method for setting cell values.
		/// </summary>
		/// <param name="cell">Location of the cell that will be changed</param>
		/// <param name="expr">New expression for the cell.</param>
		public void DoExpressionChange(SolmetorCellLocation cell, string expr)
		{
			// create an undo
			AddUndo(new UndoExpressionAction(mIsp, cell, expr));
		}

		/// <summary>
		/// General purpose Undo Method for setting cell values.
		/// </summary>
		/// <param name="cell">Location of the cell that will be changed</param>
		/// <param name="expr">New expression for the cell.</param>
		/// <param name="text">An action to be applied to the cell</param>
		public void DoExpressionChange(SolmetorCellLocation cell, string expr, string text)
		{
			// create an undo
			AddUndo(new UndoExpressionAction(mIsp, cell, expr, text));
		}

		/// <summary>
		/// Undoable method for changing cell references
		/// </summary>
		/// <param name="oldReference">Point the reference used to
		///  point to</param>
		/// <param name="newReference">Point the reference now points to</param>
		public void DoReferenceRedirect(SolmetorCellLocation oldReference, SolmetorCellLocation newReference)
		{
			// create an undo
			AddUndo(new UndoReferenceRedirectAction(mIsp, oldReference, newReference));
		}

		/// <summary>
		/// Undoable Method for autofitting rows.
		/// </summary>
		/// <param name="activeRange">Active range of the spreadsheet (selection)</param>
		/// <param name="cellRange">Cell range to which the fit applies</param>
		/// <param name="heights">Autofit heights</param>
		public void DoAutoFitRows(SolmetorCellRange activeRange, SolmetorCellRange cellRange, int[] heights)
		{
			AddUndo(new UndoAutoFitRowAction(activeRange, mIsp, cellRange, heights));
		}

		/// <summary>
		/// Undoable Method for autofitting columns.
		/// </summary>
		/// <param name="activeRange">Active range of the spreadsheet (selection)</param>
		/// <param name="cellRange">Cell range to which the fit applies</param>
		/// <param name="widths">Autofit widths</param>
		public void DoAutoFitColumns(SolmetorCellRange activeRange, SolmetorCellRange cellRange, int[] widths)
		{
			AddUndo(new UndoAutoFitColumnAction(activeRange, mIsp, cellRange, widths));
		}

		/// <summary>
		/// Undoable method for changing a graphic, eg. changing the color.
		/// </summary>
		/// <param name="expr">Cell to change</param>
		/// <param name="graphic">New graphic to use</param>
		/// <param name="graphicDescription">Graphic description (used for gr: refs only)</param>
		public void DoGraphicChange(string expr, SolmetorGraphic graphic, SolmetorFunctionGraphic graphicDescription)
		{
			AddUndo(new UndoGraphicAction(mIsp, expr, graphic, graphicDescription));
		}

		/// <summary>
		/// Undoable method for changing a graphic, eg. changing the color.
		/// </summary>
		/// <param name="graphic">New graphic to use</param>
		public void DoGraphicChange(SolmetorGraphic graphic)
		{
			AddUndo(new UndoGraphicAction(mIsp, graphic));
		}

		/// <summary>
		/// Undoable method for changing the cell state.
		/// NOTE: should only be used to change the state of gr: refs.
		/// </summary>
		/// <param name="cellRange">Cell rang with state to change</param>
		/// <param name="state">New state to set</param>
		public void DoCellState(SolmetorCellRange cellRange, string state)
		{
			AddUndo(new UndoCellStateAction(mIsp, cellRange, state));
		}

		/// <summary>
		/// Undoable method for changing the tag editor (from OPC)
		/// </summary>
		/// <param name="originalTagCollection">The original symbolic tag</param>
		/// <param name="newTagCollection">The new symbolic tag</param>
		public void DoOpcTagEditor(SolmetorSymbolicTagCollection originalTagCollection, SolmetorSymbolicTagCollection newTagCollection)
		{
			AddUndo(new UndoOpcTagEditorAction(mIsp, originalTagCollection, newTagCollection));
		}

		/// <summary>
		/// Undoable method for inserting comments into their cells
		/// tags should have been generated via SolmetorComment.ToTag
		/// </summary>
		/// <param name="tags">The comments (as cell tags) to insert</param>
		public void DoInsertComment(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}
			// An empty collection adds no undo entry and changes nothing.
			if (tags.Count > 0)
			{
				AddUndo(new UndoCellTagsAction(mIsp, tags, Strings.UndoHandlerInsertComments(GetRange(tags))));
			}
		}

		/// <summary>
		/// Undoable method for inserting easy tags into their cells
		/// tags should have been generated via SolmetorEasyTag.ToTag.
		/// </summary>
		/// <param name="tags">The easy tags (as cell tags) to insert.</param>
		public void DoInsertEasyTag(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}
			if (tags.Count > 0)
			{
				string undoText = String.Format(Strings.UndoInsertEasybuilderTag(GetRange(tags)));
				AddUndo(new UndoCellTagsAction(mIsp, tags, Strings.NL(undoText)));
			}
		}

		/// <summary>
		/// Undoable method for formatting cells with the Cell Formatter.
		/// </summary>
		///<param name="tags">The format tags to insert.</param>
		public void DoFormatCells(SolmetorCellTagCollection tags)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}
			if (tags.Count > 0)
			{
				AddUndo(new UndoCellTagsAction(mIsp, tags, Strings.UndoHandlerFormatCells(GetRange(tags))));
			}
		}

		/// <summary>
		/// Undoable method for formatting cells with the Cell Formatter. This variant is used when
		/// access profiles are involved.
		/// </summary>
		///<param name="cellRange">The range of cells spanned by the tags.</param>
		///<param name="tags">The tag collection.</param>
		///<param name="password">The password with which the sheet is accessed.</param>
		public void DoFormatCells(SolmetorCellRange cellRange, SolmetorCellTagCollection tags, string password)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}
			if (tags.Count > 0)
			{
				AddUndo(new UndoCellTagsAction(mIsp, cellRange, tags, password, Strings.UndoHandlerFormatCells(GetRange(tags))));
			}
		}

		/// <summary>
		/// Undoable method for generic cell tags. This version does not validate the
		/// UDPT.
		/// tags should have been generated via SolmetorCellTagCollection.FromSource
		/// </summary>
		/// <param name="tags">The tags to insert.</param>
		/// <param name="text">Display text for this handler</param>
		public void DoCellTags(SolmetorCellTagCollection tags, string text)
		{
			if (tags == null)
			{
				throw new ArgumentNullException();
			}
			if (!mIsp.ProcessorConstants.IsJobTagSupported)
			{
				throw new NotSupportedException(Strings.UndoHandlerTagsNotSupported());
			}
			if (tags.Count > 0)
			{
				AddUndo(new UndoCellTagsAction(mIsp, tags, text));
			}
		}

		#endregion

		#region RLCode Send commands


		/// <summary>
		/// clears the selected cells and returns a copy.
		/// </summary>
		/// <param name="selected">CellRange to cut</param>
		/// <returns>Spreadsheet data with cell data needed to restore cut range.</returns>
		public byte[] SendCut(SolmetorCellRange selected)
		{
			byte[] ret = mIsp.SendCopy(selected, SaveType.CUT);
			return ret;
		}

		/// <summary>
		/// Makes a backup copy of a cell range without clearing it.
		/// </summary>
		/// <param name="selected">CellRange at which to start</param>
		/// <returns>Byte array that contains save spreadsheet data.  Needs
		/// to be deciphered by parsing PPROs</returns>
		public byte[] SendBackupCopy(SolmetorCellRange selected)
		{
			byte[] ret = mIsp.SendCopy(selected, SaveType.COPY | SaveType.BACKUP);
			return ret;
		}


		/// <summary>
		/// Makes a copy of a cell range.
		/// </summary>
		/// <param name="selected">CellRange to copy</param>
		/// <returns>Spreadsheet data with cell data needed to restore cut range.</returns>
		public byte[] SendCopy(SolmetorCellRange selected)
		{
			byte[] ret = mIsp.SendCopy(selected, SaveType.COPY);
			return ret;
		}

		/// <summary>
		/// Makes a copy of a cell range of using an encrypted file format
		/// </summary>
		/// <param name="selected">CellRange to copy</param>
		/// <param name="encryption">Encryption to use</param>
		/// <returns>Spreadsheet data with cell data needed to restore cut range.</returns>
		public byte[] SendCopyWithEncryption(SolmetorCellRange selected, SolmetorInSightJobEncryption encryption)
		{
			SaveType saveType = SaveType.COPY;
			switch (encryption)
			{
				case SolmetorInSightJobEncryption.Fast:
					saveType = SaveType.COPY | SaveType.ENCRYPT;
					break;
				case SolmetorInSightJobEncryption.Legacy:
					saveType = SaveType.COPY | SaveType.ENCRYPT_LEGACY;
					break;
			}
			byte[] ret = mIsp.SendCopy(selected, saveType);
			return ret;
		}


		/// <summary>
		/// Makes a copy of a cell range including its tag types.
		/// </summary>
		/// <param name="selected">CellRange to copy</param>
		/// <returns>Spreadsheet data with cell data needed to restore cut range.</returns>
		public byte[] SendCopyTags(SolmetorCellRange selected)
		{
			byte[] ret = mIsp.SendCopy(selected, SaveType.COPY | SaveType.TAG_TYPES);
			return ret;
		}

		/// <summary>
		/// Makes a copy of a cell range but not the tags.
		/// </summary>
		/// <param name="selected">CellRange to copy</param>
		/// <returns>Spreadsheet data with cell data needed to restore cut range.</returns>
		public byte[] SendCopyWithoutTags(SolmetorCellRange selected)
		{
			byte[] ret = mIsp.SendCopy(selected, SaveType.COPY | SaveType.NO_TAGS);
			return ret;
		}

		/// <summary>
		/// Send a copy command that requests export data for a cell.
		/// </summary>
		/// <param name="cell">Cell to export</param>
		/// <returns>Returned data</returns>
		public byte[] SendCopyExportData(SolmetorCellLocation cell)
		{
			byte[] ret = mIsp.SendCopy(new SolmetorCellRange(cell), SaveType.COPY | SaveType.EXPORT_DATA);
			return ret;
		}

		/// <summary>
		/// Sends commands to PAL that handle cell movement.
		/// </summary>
		/// <param name="selected">Range that is selected</param>
		/// <param name="shift">The shift type</param>
		public void SendInsertCells(SolmetorCellRange selected, ShiftCells shift)
		{
			// A range that spans all columns and all rows is the whole sheet, and insert then does
			// nothing.
			bool entireRow = (selected.Columns == mIsp.ProcessorConstants.SpreadsheetColumns);
			bool entireColumn = (selected.Rows == mIsp.ProcessorConstants.SpreadsheetRows);
			if (!entireRow || !entireColumn)
			{
				bool vertical = false;
				// if we're selecting entire rows or columns shift them as a whole
				if (entireRow)
				{
					shift = ShiftCells.EntireRow;
				}
				else if (entireColumn)
				{
					shift = ShiftCells.EntireColumn;
				}
				switch (shift)
				{
					case ShiftCells.EntireRow:
						vertical = true;
						selected.Column = 0;
						selected.Columns = mIsp.ProcessorConstants.SpreadsheetColumns;
						break;
					case ShiftCells.EntireColumn:
						vertical = false;
						selected.Row = 0;
						selected.Rows = mIsp.ProcessorConstants.SpreadsheetRows;
						break;
					case ShiftCells.Horizontally:
						vertical = false;
						break;
					case ShiftCells.Vertically:
						vertical = true;
						break;
				}


				// if it will push any data over the edge, cancel the movement
				bool cellsExist = false;
				if (vertical)
				{
					// Scans the last selected.Rows rows; if any cell there holds data, shifting
					// would push it off the sheet, so the insert is cancelled.
					for (int i = mIsp.ProcessorConstants.SpreadsheetRows - selected.Rows; !cellsExist && i < mIsp.ProcessorConstants.SpreadsheetRows; i++)
					{
						for (int j = selected.Column; j <= selected.LastColumn; j++)
						{
							SolmetorCell c = mIsp.Results.Cells.GetCell(i, j);
							if (c != null)
							{
								cellsExist = true;
								break;
							}
						}
					}
					if (!cellsExist)
					{
						int[] heights = null;
						if (shift == ShiftCells.EntireRow)
						{
							heights = mIsp.JobInfo.GetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange);
						}
						SolmetorCellRange cr = new SolmetorCellRange(selected.Location, selected.Size);
						// The block from the selection down to the last row that still fits, e.g.
						// 400 rows with selection at row 10 of 3 rows leaves 387 rows to move down
						// by 3.
						cr.Rows = mIsp.ProcessorConstants.SpreadsheetRows - cr.Row - cr.Rows;
						// if shifting down, non-entire areas will be pushed lower
						if (cr.Rows > 0)
						{
							byte[] data = SendCut(cr);
							cr.Row = cr.Row + selected.Rows;
							mIsp.SendPaste(cr, data);
							if (shift == ShiftCells.EntireRow)
							{
								// Heights are shifted from the bottom up so each source is read
								// before it is overwritten; new rows get height 20.
								for (int i = heights.Length - 1; i > selected.LastRow; --i)
								{
									heights[i] = heights[i - selected.Rows];
								}
								for (int i = selected.Row; i <= selected.LastRow; ++i)
								{
									heights[i] = 20;
								}
								mIsp.JobInfo.SetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange, heights);
							}
						}
					}
				}
				else
				{
					// Same edge check as rows, over the last selected.Columns columns.
					for (int i = mIsp.ProcessorConstants.SpreadsheetColumns - selected.Columns; !cellsExist && i < mIsp.ProcessorConstants.SpreadsheetColumns; i++)
					{
						for (int j = selected.Row; j <= selected.LastRow; j++)
						{
							SolmetorCell c = mIsp.Results.Cells.GetCell(j, i);
							if (c != null)
							{
								cellsExist = true;
								break;
							}
						}
					}
					if (!cellsExist)
					{
						int[] widths = null;
						if (shift == ShiftCells.EntireColumn)
						{
							widths = mIsp.JobInfo.GetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange);
						}
						SolmetorCellRange cr = new SolmetorCellRange(selected.Location, selected.Size);
						cr.Columns = mIsp.ProcessorConstants.SpreadsheetColumns - cr.Column - cr.Columns;
						// if shifting right, non-entire areas will be pushed to the right
						if (cr.Columns > 0)
						{
							byte[] data = SendCut(cr);
							cr.Column = cr.Column + selected.Columns;
							mIsp.SendPaste(cr, data);
							if (shift == ShiftCells.EntireColumn)
							{
								// Widths are shifted from the right so no source is overwritten
								// early; inserted columns get width 64.
								for (int i = widths.Length - 1; i > selected.LastColumn; --i)
								{
									widths[i] = widths[i - selected.Columns];
								}
								for (int i = selected.Column; i <= selected.LastColumn; ++i)
								{
									widths[i] = 64;
								}
								mIsp.JobInfo.SetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange, widths);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Sends commands to PAL that handle cell movement.
		/// </summary>
		/// <param name="selected">Range that is selected</param>
		/// <param name="shift">The shift type</param>
		public void SendRemoveCells(SolmetorCellRange selected, ShiftCells shift)
		{
			// The selection is cleared first so its content does not survive the move that covers
			// it.
			SendClear(selected);
			bool entireRow = (selected.Columns == mIsp.ProcessorConstants.SpreadsheetColumns);
			bool entireColumn = (selected.Rows == mIsp.ProcessorConstants.SpreadsheetRows);
			if (!entireRow || !entireColumn)
			{
				bool vertical = false;
				// if we're selecting entire rows or columns shift them as a whole
				if (entireRow)
				{
					shift = ShiftCells.EntireRow;
				}
				else if (entireColumn)
				{
					shift = ShiftCells.EntireColumn;
				}
				switch (shift)
				{
					case ShiftCells.EntireRow:
						vertical = true;
						selected.Column = 0;
						selected.Columns = mIsp.ProcessorConstants.SpreadsheetColumns;
						break;
					case ShiftCells.EntireColumn:
						vertical = false;
						selected.Row = 0;
						selected.Rows = mIsp.ProcessorConstants.SpreadsheetRows;
						break;
					case ShiftCells.Horizontally:
						vertical = false;
						break;
					case ShiftCells.Vertically:
						vertical = true;
						break;
				}


				if (vertical)
				{
					int[] heights = null;
					if (shift == ShiftCells.EntireRow)
					{
						heights = mIsp.JobInfo.GetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange);
					}
					SolmetorCellRange cr = new SolmetorCellRange(selected.Location, selected.Size);
					cr.Row = cr.Row + selected.Rows;
					// Everything below the selection moves up by selected.Rows; if nothing lies
					// below, no cut or paste is sent.
					cr.Rows = mIsp.ProcessorConstants.SpreadsheetRows - cr.Row;
					if (cr.Rows > 0)
					{
						byte[] data = SendCut(cr);
						cr.Row = cr.Row - selected.Rows;
						mIsp.SendPaste(cr, data);
						
					}
					if (shift == ShiftCells.EntireRow)
					{
						// redo heights
						for (int i = selected.Row; i < heights.Length - selected.Rows; ++i)
						{
							heights[i] = heights[i + selected.Rows];
						}
						for (int i = heights.Length - selected.Rows; i < heights.Length; ++i)
						{
							heights[i] = 20;
						}
						mIsp.JobInfo.SetRowHeights(mIsp.ProcessorConstants.SpreadsheetRange, heights);
					}
				}
				else
				{
					int[] widths = null;
					if (shift == ShiftCells.EntireColumn)
					{
						widths = mIsp.JobInfo.GetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange);
					}
					SolmetorCellRange cr = new SolmetorCellRange(selected.Location, selected.Size);
					// Unlike the row branch, the cut and paste are sent even when no columns lie
					// to the right.
					cr.Column = cr.Column + selected.Columns;
					cr.Columns = mIsp.ProcessorConstants.SpreadsheetColumns - cr.Column;
					byte[] data = SendCut(cr);
					cr.Column = cr.Column - selected.Columns;
					mIsp.SendPaste(cr, data);
					if (shift == ShiftCells.EntireColumn)
					{
						// redo widths
						for (int i = selected.Column; i < widths.Length - selected.Columns; ++i)
						{
							widths[i] = widths[i + selected.Columns];
						}
						for (int i = widths.Length - selected.Columns; i < widths.Length; ++i)
						{
							widths[i] = 64;
						}
						mIsp.JobInfo.SetColumnWidths(mIsp.ProcessorConstants.SpreadsheetRange, widths);
					}
				}
			}
		}

		/// <summary>
		/// Send a clear of a cell range.
		/// </summary>
		/// <param name="selected">Range to clear</param>
		public void SendClear(SolmetorCellRange selected)
		{
			// A CLEAR save type empties the range; the returned data is not used.
			mIsp.SendCopy(selected, SaveType.CLEAR);
		}

		#endregion

		#region Inner Classes

		private readonly SolmetorIspClient mIsp;

		/// <summary>
		/// This class is a list of undo commands.
		/// </summary>
		private class UndoList
		{
			public int UndoIndex
			{
				get
				{
					return mUndoIndex;
				}
				set
				{
					mUndoIndex = value;
				}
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
				// Cost is updated from the item before it is removed, so the running total matches
				// the list.
				mCost -= this[index].Cost;
				mList.RemoveAt(index);
			}

			public void Insert(int index, IUndoAction action)
			{
				mCost += action.Cost;
				mList.Insert(index, action);
			}

			public int Count
			{
				get { return mList.Count; }
			}

			public int Cost
			{
				get
				{
					if (mSavedSheet == null)
						return mCost;
					// A saved sheet counts its byte length toward the list's cost.
					return mCost + mSavedSheet.Length;
				}
			}

			private readonly ArrayList mList = new ArrayList();
			private int mCost = 0;
			private int mUndoIndex = 0;
			private byte[] mSavedSheet;

			public IUndoAction this[int index]
			{
				get { return (IUndoAction)mList[index]; }
			}
		}

		/// <summary>
		/// Stack of undo lists.
		/// </summary>
		private readonly Stack mUndoListStack;

		/// <summary>
		/// Get the top most list in the stack
		/// </summary>
		private UndoList ActiveUndoList
		{
			get
			{
				return (UndoList)mUndoListStack.Peek();
			}
		}
		internal readonly TraceSwitch TraceSwitch = new TraceSwitch("UndoHandler", "UndoHandler");
		private static readonly bool mDisableUndo = false;


		#endregion
	}
}
