/*
 * Manages the display controller's stack of edit states: editing a cell value, a cell expression,
 * reference ranges or graphics, waiting, wizards and dialogs such as property sheets. Each Edit or
 * Open method first ends any conflicting edit, then pushes a state with BeginNewState and sets up
 * the matching editor. EndCurrentDisplayState is the single exit path for every state. It runs
 * cleanup for that state, settles the undo stack, pops mStateStack, applies the new state's cell
 * expression, and then calls the state's OnCompleted callback. mEditingCellLocation,
 * mInternalFormulaTextBox and ReferenceRanges are shared between the begin and end paths. A child
 * display, one whose ParentDisplay is set, can hand reference and graphic editing to its parent or
 * to another top-level display after pushing a local state of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Linq;
using Cognex.InSight.Controls.Internal;
using Cognex.Explorer.Framework.Resources;
using Cognex.InSight.Extensions;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.Common;
using Cognex.Extensions;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal partial class SolmetorInSightDisplayController : ISolmetorDisplayContext, IDisposable, IInteractiveGraphicsDisplay
	{
		/// <summary>
		/// Ends the top state of mStateStack, applying acceptChanges. Event handlers for the ending
		/// state may overturn that choice, so acceptChanges is reassigned from the event arguments
		/// in several cases.
		/// </summary>
		internal void EndCurrentDisplayState(bool acceptChanges, bool dialogClosed)
		{
			// Edit updates stay suspended for the whole transition, including the pop, the
			// cleanup, the callbacks and the refocus.
			using (mEdit.SuspendUpdate())
			{
				// Focus is read before anything is closed or disposed, because removing the
				// formula text box or a dialog can move focus off the display.
				bool needFocus = mDisplay.ContainsFocus;
				Form stateDialog = StateDialog;
				if (mStateStack.Dialog || mStateStack.DialogEditingReferenceRanges)
				{
					// While the dialog is still open and not yet reported closed, this call only
					// sets its result and closes it. The stack is not popped here.
					if (stateDialog != null && !dialogClosed && mOpenDialogs.Contains(stateDialog))
					{
						stateDialog.DialogResult = acceptChanges ? DialogResult.OK : DialogResult.Cancel;
						stateDialog.Close();
						return;
					}
				}
				
				// The bottom entry is the base state, so with fewer than two entries there is
				// nothing to end and the call is ignored.
				if (mStateStack.Count < 2)
				{
					return; // Invalid state change
				}
				// Captured before any case clears ReferenceRanges, so that the
				// EditingReferenceRanges case can return the ranges through Arguments.Value.
				Cognex.InSight.SolmetorReferenceRange[] priorRanges = ReferenceRanges;
				DisplayStateInfo endingState = mStateStack.StateInfo;
				DisplayStateInfo previousState = mStateStack.PreviousStateInfo;

				// Put on the shared arguments so that completion handlers can read the choice and
				// change it.
				endingState.Arguments.Accept = acceptChanges;
				bool raiseClosed = false;
                switch (endingState.State)
				{
					case SolmetorDisplayState.EditingCellValue:
					{
						// The lookup can yield null when the cell has no grid control; only the
						// edit mode flag depends on it.
						GridControl gc = mGridControls[mEditingCellLocation];
						if (gc != null)
						{
							gc.InEditMode = false;
						}

                        mEditingCellLocation = Cognex.InSight.SolmetorCellLocation.Invalid;
						break;
					}
					case SolmetorDisplayState.EditingReferenceRanges:
					{
						mParser.InsertingReferenceExpression = false;
						endingState.Arguments.Value = priorRanges;
						// Do not clear the ReferenceRanges if there is a parent display 
						// that is editing reference ranges.
						if (ParentDisplay == null ||
							ParentDisplay.State != SolmetorDisplayState.DialogEditingReferenceRanges)
						{
							ReferenceRanges = null;
						}

                        break;
					}
					case SolmetorDisplayState.EditingCellExpression:
					{
						// The parser's finished text is the default value. The completion event
						// below may replace it or turn acceptance off.
						string expression = mParser.Results.FinishedExpression;
						endingState.Arguments.Value = expression;
						endingState.Arguments.CellLocation = CurrentCell;
						ReferenceRanges = null;

						mDisplay.OnEvent(SolmetorInSightDisplay.EditCellExpressionCompletedEvent, endingState.Arguments);
						acceptChanges = endingState.Arguments.Accept;
						// Only a string replacement is honoured. Any other Value left by a handler
						// keeps the parser's expression.
						if (endingState.Arguments.Value is string)
						{
							expression = (string)endingState.Arguments.Value;
						}

						// The expression is written through the undo handler only when connected,
						// returning directly to Normal, accepted, and actually changed. For
						// example, re-entering the same "=A1" writes nothing.
						if (Connected && previousState.State == SolmetorDisplayState.Normal && acceptChanges && previousState.CellExpression != expression)
						{
							try
							{
								InSight.GetInternalIsp().UndoHandler.DoExpressionChange(CurrentCell, expression);
								UpdateImageConfiguration(ForceCropScale.NoForce);
							}
							catch (Cognex.InSight.SolmetorCommunicationException)
							{
							}
							catch (ArgumentException argEx)
							{
                                SolmetorMessageBox.Show(argEx.Message,
									InSightDisplay.Error_UnableToSetExpression,
                                    SolmetorMessageBoxButtons.OK,
                                    SolmetorMessageBoxIcons.Error);
							}
						}

                        break;
					}
					case SolmetorDisplayState.EditingGraphics:
					{
						// Pre-pop the undo list if EasyBuilder is in one-way move mode.
						if (mDisplay.EasyBuilderConnectionMode != Cognex.InSight.Internal.SolmetorEasyBuilderConnectionMode.Disabled)
						{
							this.InSight.GetInternalIsp().UndoHandler.PopUndoStack(false, "");
						}

						// Materialised once, because the array feeds both Arguments.Value and
						// SendCellGraphics below.
						ISolmetorEditableDisplayGraphic[] editedGraphics = mDisplay.InteractiveGraphics.EditGraphicsEnd().ToArray();
						endingState.Arguments.Value = editedGraphics;

						// Raised only when the ending state asks for it and a handler is attached.
						// The handler receives the underlying InSight graphics rather than the
						// display wrappers.
						if(endingState.RaiseEditGraphicsCompleted
							&& mDisplay.HasEventHandler(SolmetorInSightDisplay.EditGraphicsCompletedEvent))
						{
                            var graphics = new Cognex.InSight.Graphic.SolmetorGraphic[editedGraphics.Length];
							for (int i = 0; i < editedGraphics.Length; i++)
							{
								graphics[i] = editedGraphics[i].InSightGraphic;
							}
							var evArgs = new SolmetorEditEventArgs(
								endingState.Arguments.CellLocation,
								graphics,
								endingState.Arguments.Accept);
							mDisplay.OnEvent(SolmetorInSightDisplay.EditGraphicsCompletedEvent, evArgs);
							// A handler that sets Accept to false turns the whole edit into a
							// cancel. Cached graphics are then cleared and the cell graphics are
							// sent as rejected.
							acceptChanges = endingState.Arguments.Accept = evArgs.Accept;
						}

						if (!acceptChanges)
						{
							// Dropping the cached graphics after a cancel keeps edited shapes from
							// staying on screen.
							ClearCachedDisplayableGraphics();
						}

						if (endingState.EditingCellGraphics)
						{
							SendCellGraphics(acceptChanges, editedGraphics);
						}

						SetStatusInformation(null, SolmetorStatusInformationState.None);
                        break;
					}
					case SolmetorDisplayState.Waiting:
					{
						if (mWaitTimer != null)
						{
							// Stops the wait timer so that it cannot fire after the Waiting state
							// has gone.
							mWaitTimer.Enabled = false;
						}

                        break;
					}

					case SolmetorDisplayState.Wizard:
					{
                        // The wizard's undo level is kept as a named entry only when accepted and
                        // undo is enabled. Otherwise it is popped without recording.
                        bool changesMade = acceptChanges && InSight.GetInternalIsp().UndoHandler.UndoEnabled;
                        InSight.GetInternalIsp().UndoHandler.PopUndoStack(changesMade, InSightDisplay.Undo_WizardChanges);
						break;
					}
					case SolmetorDisplayState.Dialog:
					{
						if (endingState.Dialog is SolmetorWizardMenuDialog)
						{
                            bool changesMade = acceptChanges && InSight.GetInternalIsp().UndoHandler.UndoEnabled;
                            InSight.GetInternalIsp().UndoHandler.PopUndoStack(changesMade, InSightDisplay.Undo_WizardChanges);
                            
                        }
						else if (endingState.Dialog is SolmetorUserDialog)
						{
							SolmetorUserDialog userDialog = (SolmetorUserDialog)endingState.Dialog;
							// Unsubscribed before the pop, while raiseClosed delays the one last
							// notification until the stack and parent dialog have settled.
							userDialog.Display.StateChanged -= mDisplay.UserDialogDisplay_StateChanged;
							raiseClosed = true;

							if (!userDialog.EditingReferenceRanges)
							{
								// A running sequential or menu wizard owns its own undo level, so
								// the dialog's changes are not recorded separately here.
								if (!mStateStack.SequentialWizardActive &&
									!mStateStack.MenuWizardActive)
								{
									// Uses the dialog's own result rather than acceptChanges, so
									// the undo entry reflects how the user closed the dialog.
									bool changesMade = userDialog.DialogResult == DialogResult.OK && InSight.GetInternalIsp().UndoHandler.UndoEnabled;
									string actionDescription = string.Format(InSightDisplay.Undo_DialogChanges,
										userDialog.DialogCellLocation.ToString());
                                    InSight.GetInternalIsp().UndoHandler.PopUndoStack(changesMade, actionDescription); 
								}
							}
						}
						else if (endingState.Dialog is PropertySheetBase)
						{
							if (acceptChanges)
							{
								// An accepted property sheet may change the cell's imaging, so the
								// image configuration is refreshed without forcing crop or scale.
								UpdateImageConfiguration(ForceCropScale.NoForce);
							}
						}

                        break;
					}
				}

				if (acceptChanges)
				{
					// The edited expression flows down to the state being resumed only on
					// acceptance. DoStateTransition then pushes it to CurrentCellExpression if it
					// differs.
					previousState.CellExpression = endingState.CellExpression;
				}

				mStateStack.Pop();

				// Indents by depth after the pop, which is Count minus 1 and is at least 0 because
				// Count was at least 2. For example, popping from 3 entries to 2 gives one space.
				// "<<" marks an accepted end and "<-" a cancelled one.
				TraceInfo(TracePrefix + new string(' ', mStateStack.Count - 1)
					+ previousState.State.ToString()
					+ (acceptChanges ? " << " : " <- ")
					+ endingState.State.ToString());

				DoStateTransition(endingState, previousState);

				// Back at Normal, any undo levels left above the base are discarded without
				// recording. This happens only for a connected top-level display, and not when the
				// ended state was opened by a peer.
				if (previousState.State == SolmetorDisplayState.Normal)
				{
					if (Connected &&
						ParentDisplay == null &&
                        endingState.State != SolmetorDisplayState.DialogOpenedByPeer &&
						InSight.GetInternalIsp().UndoHandler.StackDepth > 1)
					{
						while (InSight.GetInternalIsp().UndoHandler.StackDepth > 1)
						{
							InSight.GetInternalIsp().UndoHandler.PopUndoStack(false, "");
						}
					}

					if (mInternalFormulaTextBox != null)
					{
						// Focus is forced back to the display because the box that may hold it is
						// about to be disposed. Handlers are detached first so that disposal
						// raises none of them.
						needFocus = true;
						mInternalFormulaTextBox.ChangesAccepted
							-= mInternalFormulaTextBox_ChangesAccepted;
						mInternalFormulaTextBox.ChangesCancelled
							-= mInternalFormulaTextBox_ChangesCancelled;
						mInternalFormulaTextBox.GotFocus
							-= mInternalFormulaTextBox_FocusChanged;
						mInternalFormulaTextBox.LostFocus
							-= mInternalFormulaTextBox_FocusChanged;
						mInternalFormulaTextBox.Dispose();
						mInternalFormulaTextBox = null;
						mFormulaTextBoxVisible.Value = false;
					}
					// Same rule as in the reference-range case: a parent dialog that is still
					// editing ranges keeps them.
					if (ParentDisplay == null ||
						ParentDisplay.State != SolmetorDisplayState.DialogEditingReferenceRanges)
					{
						ReferenceRanges = null;
					}
				}

				if (endingState.OnCompleted != null)
				{
					// Runs after the pop and cleanup, so the callback sees the previous state as
					// current and may start or end further states.
					endingState.OnCompleted(mDisplay, endingState.Arguments);
				}

				// Test for recursion:  Calling OnCompleted can call methods that call EndCurrentState.  We detect that
				// by checking to see that State is no longer the current state on our pushdown stack.
				if ((object)StateInfo == (object)previousState)
				{
					if (previousState.State == SolmetorDisplayState.Dialog
						|| previousState.State == SolmetorDisplayState.DialogEditingReferenceRanges)
					{
						// A parent dialog that was hidden while the child state ran is reopened.
						// Its DialogResult is reset first so that the earlier close result does
						// not carry over.
						if (previousState.Dialog != null && !previousState.Dialog.Visible)
						{
							previousState.Dialog.DialogResult = DialogResult.None;
							OpenDialogInternal(previousState.Dialog, previousState.DialogIsExclusive);
							previousState.Dialog.Focus();
							needFocus = false;

							if (previousState.Dialog is SolmetorUserDialog)
							{
								SolmetorUserDialog dlg = (SolmetorUserDialog)previousState.Dialog;
								// If the reopened user dialog's own display is still picking
								// reference ranges, that state is ended with the same acceptance.
								if (dlg.Display.State == SolmetorDisplayState.EditingReferenceRanges)
								{
									dlg.Display.Controller.EndCurrentDisplayState(acceptChanges);
								}
							}
						}
					}
				}
				if (raiseClosed)
				{
					mDisplay.UserDialogDisplay_StateChanged(null, EventArgs.Empty);
				}

				// ReturnFromLink is called on reaching Normal, except when the state that ended
				// was only Waiting.
				if (State == SolmetorDisplayState.Normal && endingState.State != SolmetorDisplayState.Waiting && mConnection != null)
				{
					mConnection.ReturnFromLink();
				}

				if (needFocus && !mDisplay.Focused)
				{
					mDisplay.SafeSetFocus();
				}

				// Entering or leaving Waiting changes the cursor feedback, so the cursor is
				// refreshed at once rather than on the next mouse move.
				if (endingState.State == SolmetorDisplayState.Waiting ||
					State == SolmetorDisplayState.Waiting)
				{
					UpdateCursorFeedback();
					mDisplay.UpdateCursor(); //In case the cursor needs to change immediately.
				}
			}
		}

		/// <summary>
		/// Unwinds every state above the base with the same acceptance. Siblings are always reset
		/// with a cancel and resetSiblings false, so they do not cascade back to this display.
		/// </summary>
		internal void ResetToNormalState(bool acceptChanges, bool resetSiblings = true)
		{
			while (mStateStack.Count > 1)
			{
				EndCurrentDisplayState(acceptChanges);
			}

			if (resetSiblings)
			{
				Siblings.ForEach((d) =>
				{
					d.ResetToNormalState(false, false);
				});
			}
		}

		/// <summary>
		/// Repositions or hides the formula box for the resumed state, and sets
		/// CurrentCellExpression only when the two states differ, which avoids a redundant update.
		/// </summary>
		private void DoStateTransition(DisplayStateInfo oldStateInfo, DisplayStateInfo newStateInfo)
		{
			PositionFormulaTextBox(newStateInfo.State);

			if (newStateInfo.CellExpression != oldStateInfo.CellExpression)
			{
				CurrentCellExpression = newStateInfo.CellExpression;
			}
		}

        /// <summary>
        /// Any value edit is ended and any expression edit is committed first. A new state is
        /// pushed only for an existing, editable grid control, so for other cells the call just
        /// ends the current edits.
        /// </summary>
        public void EditCellValue(Cognex.InSight.SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
		{
			EndEditCellValue();
			EndEditCellExpression(true);

			GridControl gridControl = mGridControls[location];
			if (gridControl != null && gridControl.Editable)
			{
				BeginNewState(SolmetorDisplayState.EditingCellValue, onChanged, onCompleted, null);
				mEditingCellLocation = location;
				gridControl.InEditMode = true;
			}
		}

		/// <summary>
		/// Ends the top state only when it is a value edit, accepting the change. Otherwise it does
		/// nothing.
		/// </summary>
		public void EndEditCellValue()
		{
			if (State == SolmetorDisplayState.EditingCellValue)
			{
				EndCurrentDisplayState(true);
			}
		}

		/// <summary>
		/// Returns true when an editor or a property sheet was opened. It returns false, with no
		/// state change, without edit-job permission, while the grid is not shown, or on a
		/// communication error.
		/// </summary>
		internal bool EditCurrentCellExpression(string expression,
			bool usePropertySheet,
			bool formulaEditorVisible,
			SolmetorEditEventHandler onChanged,
			SolmetorEditEventHandler onCompleted)
		{
			if (string.IsNullOrEmpty(expression))
			{
				// With nothing to look up, FindFunction is skipped and the in-place formula editor
				// is used.
				usePropertySheet = false; // an expression cannot be found for them to edit
			}
			try
			{
				if (!HasEditJobPermission)
				{
					return false;
				}
                if (!mShowGridNow.Value)
                {
                    return false;
                }

                EndEditCellValue();
                // Set before either route, because OpenPropertySheet and PositionFormulaTextBox
                // both read the editing location.
                mEditingCellLocation = CurrentCell;

                if (usePropertySheet)
				{
                    Cognex.InSight.Internal.SolmetorFunction function = InSight.GetInternalIsp()
						.FunctionTable.FindFunction(expression);
					if (function != null && function.PropertySheetEdit)
					{
                        // The property sheet route does not push EditingCellExpression here;
                        // OpenPropertySheet manages its own Waiting state.
                        OpenPropertySheet(CurrentCell, expression);
						return true;
					}
				}
				// The state is pushed before the box is created and shown. EndCurrentDisplayState
				// disposes the box when the stack returns to Normal.
				BeginNewState(SolmetorDisplayState.EditingCellExpression, onChanged, onCompleted, null);
				mInternalFormulaTextBox = new SolmetorFormulaTextBox();
                mInternalFormulaTextBox.Font = mDefaultFormat.Value.ScaledFont.TextFont;
				mInternalFormulaTextBox.Name = "mInternalFormulaTextBox";
				mInternalFormulaTextBox.InSight = InSight;
                mInternalFormulaTextBox.Display = mDisplay;
                mInternalFormulaTextBox.Init(expression, CurrentCell, DialogMode);
                mInternalFormulaTextBox.ColorEnabled = true;

                PositionFormulaTextBox(SolmetorDisplayState.EditingCellExpression);
				mDisplay.Controls.Add(mInternalFormulaTextBox);

                mInternalFormulaTextBox.ChangesAccepted += mInternalFormulaTextBox_ChangesAccepted;
				mInternalFormulaTextBox.ChangesCancelled
					+= mInternalFormulaTextBox_ChangesCancelled;
				mInternalFormulaTextBox.GotFocus
					+= mInternalFormulaTextBox_FocusChanged;
				mInternalFormulaTextBox.LostFocus
					+= mInternalFormulaTextBox_FocusChanged;

				mFormulaTextBoxVisible.Value = true;
				// Focus moves into the box only if the display had it, so that starting an edit
				// does not take focus from another control.
				if (Focused && mInternalFormulaTextBox.CanFocus)
				{
					mInternalFormulaTextBox.Focus();
				}

				// The function dialog is opened non-exclusively on top of the in-place editor.
				if (formulaEditorVisible)
				{
					InsertFunctionDialog funDialog = new InsertFunctionDialog(mDisplay);
					OpenDialog(funDialog, false);
				}
                return true;
			}
			catch (Cognex.InSight.SolmetorCommunicationException)
			{
				// We aren't going to allow the in-place editor if the connection is lost.
				return false;
			}
		}

		/// <summary>
		/// Cell size or scroll changes move the edited cell, so the box is re-laid out for the
		/// current state.
		/// </summary>
		private void mCellDimensions_Changed(object sender, EventArgs e)
		{
			PositionFormulaTextBox(State);
		}


        /// <summary>
        /// Shows the box only in EditingCellExpression, and only when the edited cell has a nonzero
        /// size and lies wholly inside the visible cells. While focused, the box stretches to the
        /// grid's right edge less the border. For example, a grid right of 800, a cell left of 100
        /// and a border of 2 give a width of 698.
        /// </summary>
        private void PositionFormulaTextBox(SolmetorDisplayState state)
		{
			if (mInternalFormulaTextBox != null)
			{
				bool visible = state == SolmetorDisplayState.EditingCellExpression;
				Rectangle cellRect = Rectangle.Empty;
				if (visible)
				{
					cellRect = mCellDimensions.CellToGrid(mEditingCellLocation);
					if (cellRect.Width == 0 || cellRect.Height == 0 || !VisibleCellBounds.Contains(cellRect))
					{
						visible = false;
					}
				}

				if (visible)
				{
					Rectangle textboxRect = mGridDimensions.GridToClient(cellRect);
					if (mInternalFormulaTextBox.Focused)
					{
						textboxRect.Width = mGridDimensions.GridBounds.Right - textboxRect.Left - BorderWidth;
					}
					mInternalFormulaTextBox.Bounds = textboxRect;
				}
				mInternalFormulaTextBox.Visible = visible;
			}
		}

		/// <summary>
		/// Ends an expression edit only if one is on top. It then clears the location and, on
		/// acceptance, refreshes the image configuration.
		/// </summary>
		public void EndEditCellExpression(bool acceptChanges)
		{
			if (State == SolmetorDisplayState.EditingCellExpression)
			{
				EndCurrentDisplayState(acceptChanges);
                mEditingCellLocation = Cognex.InSight.SolmetorCellLocation.Invalid;

				if (acceptChanges)
				{
					UpdateImageConfiguration(ForceCropScale.NoForce);
				}
			}
		}

		internal Cognex.InSight.SolmetorCellLocation EditingCellLocation
		{
			get { return mEditingCellLocation; }
		}

        public void OpenPropertySheet(Cognex.InSight.SolmetorCellLocation location, string expression)
		{
			OpenPropertySheet(location, expression, null);
		}

        /// <summary>
        /// A null expression is read from the cell, or is empty when there is no cell. Only one
        /// property sheet may be on the stack at a time; a second request is ignored.
        /// </summary>
        public void OpenPropertySheet(Cognex.InSight.SolmetorCellLocation location, string expression, Hashtable options)
        {
            if (expression == null)
            {
                Cognex.InSight.Cell.SolmetorCell cell = mCells.Value[location];
                if (cell != null)
                {
                    expression = cell.GetExpression();
                }
                else
                {
                    expression = String.Empty;
                }
            }
            if (!CanOpenPropertySheetForExpression(location, expression))
            {
                return;
            }

            if (!mStateStack.ContainsDialog(typeof(PropertySheetBase)))
            {
                Cursor oldCursor = Cursor;
                // The wait cursor is restored in finally, whether the sheet opens, the device is
                // not connected, or another exception escapes.
                Cursor = Cursors.WaitCursor;
                try
                {
                    mEditingCellLocation = location;
                    string selectedHost = CurrentHostNameString();
                    // Waiting is pushed before the sheet is built, so that a failure can unwind it
                    // by checking that Waiting is still on top.
                    BeginNewState(SolmetorDisplayState.Waiting, null, null, null);

                    PropertySheetBase.InitialExpression = expression;
					PropertySheetBase propertySheet = PropertySheetBase.Initialize(InSight, mDisplay,
						location, expression, DialogMode, selectedHost, options);

					OpenDialog(propertySheet, false);
                }
                catch (Cognex.InSight.SolmetorNotConnectedException)
                {
                    // A disconnected device just abandons the open. Other exceptions unwind
                    // Waiting the same way and are then rethrown.
                    if (State == SolmetorDisplayState.Waiting)
                    {
                        EndCurrentDisplayState(false);
                    }
                }
                catch (Exception)
                {
                    if (State == SolmetorDisplayState.Waiting)
                    {
                        EndCurrentDisplayState(false);
                    }
                    throw;
                }
                finally
                {
                    Cursor = oldCursor;
                }
            }
        }

        /// <summary>
        /// Determines whether the named function can be put in the given cell location.
        /// A private utility method for OpenPropertySheet(), and may pop up a message box for the user.
        /// </summary>
        /// <param name="location"></param>
        /// <param name="expression"></param>
        /// <returns>True when we are okay to put this expression in the given cell. False otherwise.</returns>
        private bool CanOpenPropertySheetForExpression(Cognex.InSight.SolmetorCellLocation location, string expression)
        {
            try
            {
                Cognex.InSight.Internal.SolmetorIspClient ispClient = InSight.GetInternalIsp();
                Cognex.InSight.Internal.SolmetorFunction function = ispClient.FunctionTable.FindFunction(expression);
                if (function != null && function.VariableArgumentList && function.EditDialog == null)
                {
                    // Not editable (e.g. Do, Push).
                    return false;
                }

                if (DialogMode
                    // Ask whether the current cell is a parked cell.
                    && ispClient.JobInfo.ProcessorConstants.IsDialogCell(location)
                    && function != null
                    && !function.AllowedInDialog)
                {
                    SolmetorMessageBox.Show(
                        String.Format(FrameworkStrings.PropertySheet_FunctionXIsNotAllowedInADialog, expression),
                        FrameworkStrings.PropertySheet_FunctionNotAllowed);
                    // The function cannot be placed, so a pending in-place expression edit is
                    // cancelled along with the sheet.
                    if (mStateStack.State == SolmetorDisplayState.EditingCellExpression)
                    {
                        EndCurrentDisplayState(false);
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any error during the checks is logged and treated as allowed, so the method
                // falls through to return true.
                ExceptionHelper.LogAndDebug(ex, null);
            }

            return true;
        }

		/// <summary>
		/// Acts only while a property sheet is on the stack. It runs the sheet's current expression
		/// once, then lets the sheet take the resulting updates.
		/// </summary>
		internal void ReinspectPropertySheetCell()
		{
			PropertySheetBase propertySheet = mStateStack.FindDialog<PropertySheetBase>();
			if (propertySheet != null && InSight != null)
			{
				string expression = InSight.GetPropertySheetExpression();
				if (!string.IsNullOrEmpty(expression))
				{
					InSight.GetInternalIsp().SendRunSingleRun(expression, false, true);
					propertySheet.ProcessPendingUpdates();
				}
			}
		}

        /// <summary>
        /// The privilege check comes before the state and null checks. A Dialog state forwards the
        /// click to the open user dialog's display; any state other than Dialog or Normal throws.
        /// </summary>
        public void ClickSpreadsheetControl(Cognex.InSight.SolmetorCellLocation location)
		{
			GridControl gc = mGridControls[location];

			if (!HasControlPrivilege(gc))
			{
				throw new InvalidOperationException("Access Denied.");
			}

			if (State == SolmetorDisplayState.Dialog)
			{
				SolmetorUserDialog userDialog = (SolmetorUserDialog)mStateStack.FindDialog(typeof(SolmetorUserDialog));
				if (userDialog == null)
				{
					return;
				}
				userDialog.Display.ClickSpreadsheetControl(location);
				return;
			}
			if (State != SolmetorDisplayState.Normal)
			{
				throw new InvalidOperationException("This operation is not permitted in the current state.");
			}
			
			if (gc == null)
			{
				return;
			}
			if (!gc.Enabled)
			{
				return;
			}
			// Bounds are validated first so that the simulated press lands inside the control. It
			// falls one pixel inside the top-left corner, for example (41,21) for bounds at
			// (40,20).
			gc.ValidateBoundsAndColumns(true);
			Point cell = new Point(gc.Bounds.X + 1, gc.Bounds.Y + 1);
			gc.OnMouseDown(cell);
			gc.OnMouseUp(cell);
		}

        /// <summary>
        /// The destination is stored before any forwarding, so it is set on this display even when
        /// the parent does the picking.
        /// </summary>
        public void EditCellReferences(Cognex.InSight.SolmetorReferenceRange[] ranges, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted, Cognex.InSight.SolmetorCellRange destination)
		{
			mReferenceDestination.Value = destination;

			SolmetorUserDialog userDialog = mDisplay.ParentForm as SolmetorUserDialog;

			// A display inside a user dialog that is not itself editing ranges pushes a
			// handler-less EditingReferenceRanges state and lets the parent display pick the
			// ranges with the real handlers.
			if (userDialog != null && !userDialog.EditingReferenceRanges && ParentDisplay != null)
			{
				BeginNewState(SolmetorDisplayState.EditingReferenceRanges, null, null, null);
				ParentDisplay.EditCellReferences(ranges, onChanged, onCompleted, destination);
				return;
			}

			// InsertingReferenceExpression is false while an in-place expression edit is active,
			// and true otherwise.
			mParser.InsertingReferenceExpression = !(State == SolmetorDisplayState.EditingCellExpression);
			ReferenceRanges = ranges;
			BeginNewState(SolmetorDisplayState.EditingReferenceRanges, onChanged, onCompleted, null);
			mDisplay.SafeSetFocus();
		}

		/// <summary>
		/// A child display pushes the state cast from 1000 and forwards to its parent.
		/// ParentDisplay_EditingCompleted is chained ahead of the caller's onCompleted. Only a
		/// top-level display starts interactive editing itself.
		/// </summary>
		internal void EditInternalGraphics(List<SolmetorEditableDisplayGraphic> graphics,
			SolmetorEditableDisplayGraphic focusGraphic,
			SolmetorEditEventHandler onChanged,
			SolmetorEditEventHandler onCompleted)
		{
			if (mParentDisplay != null)
			{
				BeginNewState((SolmetorDisplayState)1000, null, null, null);
				SolmetorEditEventHandler completedHandler = ParentDisplay_EditingCompleted;
				if (onCompleted != null)
				{
					completedHandler += onCompleted;
				}
				mParentDisplay.EditInternalGraphics(graphics, focusGraphic, onChanged, completedHandler);
				return;
			}

            InteractiveGraphicsDisplayParameters p = new InteractiveGraphicsDisplayParameters();
			p.GraphicChangedHandler = onChanged;
			p.EditCompletedHandler = onCompleted;
			// Completion is reported only through EditCompletedHandler, not through the public
			// EditGraphicsCompleted event.
			p.RaiseEditGraphicsCompleted = false;
            List<ISolmetorEditableDisplayGraphic> editables = graphics.Cast<ISolmetorEditableDisplayGraphic>().ToList();
            mDisplay.InteractiveGraphics.EditGraphicsStart(editables, focusGraphic, false, p);
		}

        /// <summary>
        /// Color.Empty is passed for both colours.
        /// </summary>
        public void EditGraphics(List<Cognex.InSight.Graphic.ISolmetorEditableGraphic> graphics)
		{
			EditGraphics(graphics, Color.Empty, Color.Empty);
		}

        public void EditGraphics(Cognex.InSight.Graphic.ISolmetorEditableGraphic graphic)
        {
            List<Cognex.InSight.Graphic.ISolmetorEditableGraphic> graphics = new List<Cognex.InSight.Graphic.ISolmetorEditableGraphic>();
            graphics.Add(graphic);
            EditGraphics(graphics, Color.Empty, Color.Empty);
        }

        /// <summary>
        /// Every graphic is validated and wrapped before EditGraphicsStart. A graphic that is not a
        /// SolmetorGraphic, or that has no editable wrapper, throws ArgumentException and starts
        /// nothing.
        /// </summary>
        public void EditGraphics(List<Cognex.InSight.Graphic.ISolmetorEditableGraphic> graphics, Color selectedColor, Color unselectedColor)
		{
            List<ISolmetorEditableDisplayGraphic> graphicsList = new List<ISolmetorEditableDisplayGraphic>(graphics.Count);

			for (int i = 0; i < graphics.Count; ++i)
			{
				Cognex.InSight.Graphic.SolmetorGraphic solmetorGraphic = graphics[i] as Cognex.InSight.Graphic.SolmetorGraphic;
                if (solmetorGraphic == null)
				{
					throw new ArgumentException("The specified graphic does not inherit from SolmetorGraphic");
				}

                SolmetorEditableDisplayGraphic editable = GetEditableGraphic(solmetorGraphic);
                if (editable != null)
				{
					editable.SelectedColor = selectedColor;
					editable.Color = unselectedColor;
					editable.EditFlags = graphics[i].EditFlags;

                    // An empty EditBounds means the whole image, sized from the sensor's image
                    // width and height.
                    if (graphics[i].EditBounds == Rectangle.Empty)
					{
						editable.EditBounds = new RectangleF(0, 0, this.InSight.Sensor.ProcessorConstants.ImageWidth, this.InSight.Sensor.ProcessorConstants.ImageHeight);
					}
					else
					{
						editable.EditBounds = new RectangleF(graphics[i].EditBounds.X, graphics[i].EditBounds.Y, graphics[i].EditBounds.Width, graphics[i].EditBounds.Height);
					}

					graphicsList.Add(editable);
				}
				else
				{
					throw new ArgumentException("There is no editable graphic associated with " + solmetorGraphic.GetType());
				}
			}
			InteractiveGraphicsDisplayParameters p = new InteractiveGraphicsDisplayParameters();
			p.RaiseEditGraphicsCompleted = true;
			mDisplay.InteractiveGraphics.EditGraphicsStart(graphicsList, false, p);
		}

        public void EditCellGraphic(Cognex.InSight.SolmetorCellLocation location, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted)
		{
			EditCellGraphic(location, onChanged, onCompleted, false);
		}

        /// <summary>
        /// Without forceLocal, this picks a top-level display to host the edit, preferring one that
        /// hides its grid (rank 1) over one that shows it (rank 2). Among equal ranks the starting
        /// display, the parent or this one, is kept. For example, if this display shows its grid
        /// and another top-level display hides it, the edit moves there.
        /// </summary>
        private void EditCellGraphic(Cognex.InSight.SolmetorCellLocation location, SolmetorEditEventHandler onChanged,
			SolmetorEditEventHandler onCompleted, bool forceLocal)
		{
			try
			{
				SolmetorInSightDisplay displayForGrid = (mParentDisplay == null) ? mDisplay : mParentDisplay;
                int visibility, bestVisibility;
				if (!forceLocal)
				{
					// visibility: 1=not showing grid, 2=grid visible
					visibility = displayForGrid.ShowGrid ? 2 : 1;
					foreach (SolmetorInSightDisplay d in mConnection.GetDisplays())
					{
						if (d.ParentDisplay == null)
						{
							if (!d.ShowGrid)
							{
								bestVisibility = 1;
							}
							else
							{
								bestVisibility = 2;
							}
							if (bestVisibility < visibility)
							{
								visibility = bestVisibility;
								displayForGrid = d;
							}
						}
					}
				}
                
				if (displayForGrid != this.mDisplay)
				{
					// The local state and chained completion handler mirror EditInternalGraphics.
					// If the chosen display rejects the edit, the pushed state is cancelled before
					// the exception is rethrown.
					BeginNewState((SolmetorDisplayState)1000, null, null, null);
					SolmetorEditEventHandler completedHandler = ParentDisplay_EditingCompleted;
					if (onCompleted != null)
					{
						completedHandler += onCompleted;
					}
					try
					{
						displayForGrid.Controller.EditCellGraphic(location, onChanged, completedHandler, true);
					}
					catch (ArgumentException)
					{
						EndCurrentDisplayState(false);
						throw;
					}
					catch (UnauthorizedAccessException)
					{
						EndCurrentDisplayState(false);
						throw;
					}
				}
				else
				{
					Cognex.InSight.Cell.SolmetorCell cell = mActiveResultSet.Value.Cells[location];
					if (cell != null)
					{
						// Edit-graphic cells need control privilege on their grid control. Other
						// cells need the sensor online and edit-job permission; when offline they
						// are silently skipped.
						if (cell is Cognex.InSight.Cell.SolmetorCellEditGraphic)
						{
							if (HasControlPrivilege(mGridControls[cell.Location]))
							{
								EditGraphicCell(cell as Cognex.InSight.Cell.SolmetorCellEditGraphic, onChanged, onCompleted);
							}
							else
							{
								throw new UnauthorizedAccessException();
							}
						}
					    else if (InSight.State == SolmetorInSightState.Online)
						{
							if (HasEditJobPermission)
							{
								EditDefaultGraphic(cell, onChanged, onCompleted);
							}
							else
							{
								throw new UnauthorizedAccessException();
							}
						}

					}
					else
					{
						throw new ArgumentException("There is no editable graphic associated with cell " + location.ToString(), "location");
					}
				}
			}
			catch (Cognex.InSight.SolmetorCommunicationException)
			{
				// This can occur if the Results become invalid because we lost communication or because of a peer editing.  In that case,
				// we just don't show the editor.
			}
		}

        /// <summary>
        /// A null graphic is fetched and waited for: for the property sheet's (-1,-1) cell while a
        /// sheet is open, otherwise for the current cell. Only region and four-sided graphics
        /// qualify.
        /// </summary>
        internal bool CanMaximizeGraphic(Cognex.InSight.Graphic.SolmetorGraphic graphic)
        {
            //if graphic is null, then try to fetch one. - this is needed for PropertySheet
            if (graphic == null)
            {
                if (mPropertySheetOpen.Value)
                {
                    //For property sheet cases we need the graphic on cell (-1,-1)
                    graphic = WaitForDefaultCellGraphic(new Cognex.InSight.SolmetorCellLocation(-1, -1));
                }
                else
                {
                    graphic = WaitForDefaultCellGraphic(CurrentCell);
                }
            }
            //only allow editing of graphic types that sensor supports
            if ((!(graphic is Cognex.InSight.Graphic.SolmetorGraphicRegion)) && (!(graphic is Cognex.InSight.Graphic.SolmetorGraphic4Side)))
            {
                return false;
            }

            if (mDisplay.EasyBuilderConnectionMode != Cognex.InSight.Internal.SolmetorEasyBuilderConnectionMode.Disabled)
            {
                // In one way move mode, we only allow editing graphics of the cell that EasyBuilder is referencing.
                // We must allow edits if we are embedded EasyBuilder control (Locations are invalid) or if the user
                // the tool settings window is open (Location is PropertySheet)
                bool graphicCellDiffersFromCurrentCell = graphic.CellLocation != Cognex.InSight.SolmetorCellLocation.Invalid && graphic.CellLocation != Cognex.InSight.SolmetorCellLocation.PropertySheet;
                // In EasyBuilder modes, a graphic bound to a real cell other than the current cell
                // cannot be maximised.
                if (graphicCellDiffersFromCurrentCell && graphic.CellLocation != this.CurrentCell)
                {
                    return false;
                }
            }

            //Quick check to see if graphic can be switched to maximized
            if (State == SolmetorDisplayState.EditingGraphics)
            {
                // Already editing graphics, so the remaining checks are skipped and the switch is
                // allowed.
                return true;
            }

            int graphicId = graphic.Id;
            if (graphicId < 0)
            {
                return false;
            }

            if (graphic.CellLocation != Cognex.InSight.SolmetorCellLocation.PropertySheet)
            {
                Cognex.InSight.Cell.SolmetorCell cell = Results.Cells[graphic.CellLocation];
                if (cell != null && cell.Hidden)
                {
                    return false;
                }
            }

            //use the current cell's function to find how many graphics it supports
            Cognex.InSight.Internal.SolmetorFunction solmetorFunction = this.InSight.GetInternalIsp().FunctionTable.FindFunction(this.CurrentCellExpression);
            if (solmetorFunction == null)
            {
                return false;
            }
            // The id must index one of the current cell function's graphics. For example, a
            // function with 2 graphics accepts ids 0 and 1 only.
            return (graphicId < solmetorFunction.NumberOfGraphics);
        }

	}
}
