/*
 * Keeps the editable cells that take part in authorization in step with a set of values, reacts to
 * requests from the sensor, and feeds new results, job loads and the display context interface of
 * the In-Sight display controller. ValidateIsAuthorized, RevertValues and RestoreValues all work
 * on a map from cell location to a boxed value, and RevertValues returns a map of that same shape.
 * Results and job loads are moved onto the UI thread. InSight_LoadCompleted sets mGotNewJob, and
 * GetDisplayedResults clears that flag and calls ReadViewInfoFromJob once it has taken the latest
 * result set. The ISolmetorDisplayContext members mostly forward to the grid, sheet, colors,
 * sensor transform and host control list, and BeginNewState pushes entries onto mStateStack, which
 * EndCurrentDisplayState later pops.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Diagnostics;
using Cognex.Common;
using Cognex.Explorer.Diagnostics;
using Cognex.Explorer.Framework;
using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal.Extensions;
using Cognex.InSight.Controls.Display.Internal.OcrMax;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Cell;
using Cognex.InSight.Extensions;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;
using Newtonsoft.Json;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// User interface components for the <see cref="SolmetorInSightDisplay"/> UI control.
    /// </summary>
    internal partial class SolmetorInSightDisplayController : ISolmetorDisplayContext, IDisposable, IInteractiveGraphicsDisplay
    {
        #region _____ AUTHORIZATION _____

        //*****************************************************************************
        // Checks that the authorized cells still hold the expected values.
        //*****************************************************************************
        private bool ValidateIsAuthorized(Dictionary<SolmetorCellLocation, object> expectedValues)
        {
            // Starts as true and is only ever and-ed down, so an empty map, or one whose cells are
            // all missing or not authorizable, counts as authorized.
            bool isAuthorized = true;
            // Each entry pairs a cell location with the value that cell is expected to hold, for
            // example the map RevertValues returned.
            foreach (KeyValuePair<SolmetorCellLocation, object> expectedValue in expectedValues)
            {
                SolmetorCellLocation location = expectedValue.Key;
                object value = expectedValue.Value;
                SolmetorCell cell = mDisplay.ResultsInternal.Cells[location];
                // Missing cells and cells without authorization support are skipped rather than
                // counted as mismatches; so is an authorizable cell of any type other than the
                // three edit kinds below.
                if (cell != null && cell.SupportsAuthorization)
                {
                    try
                    {
                        if (cell is SolmetorCellEditInt)
                        {
                            SolmetorCellEditInt editInt = (SolmetorCellEditInt)cell;
                            // Equals on a boxed value checks the type as well as the value, so the
                            // stored object must be of exactly the same type as the cell's Value,
                            // or the check fails even when the numbers match.
                            isAuthorized &= value.Equals(editInt.Value);
                        }
                        else if (cell is SolmetorCellEditFloat)
                        {
                            SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)cell;
                            isAuthorized &= value.Equals(editFloat.Value);
                        }
                        else if (cell is SolmetorCellEditString)
                        {
                            // String cells are compared by their displayed Text, the same property
                            // RevertValues records for them.
                            isAuthorized &= value.Equals(cell.Text);
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception, such as a NullReferenceException when the expected value
                        // is null, is treated as a mismatch.
                        isAuthorized = false;
                    }
                    // Stops at the first mismatch, since later cells cannot turn the result back
                    // to true.
                    if (!isAuthorized) break;
                }
            }
            return isAuthorized;
        }

        //*****************************************************************************
        // Writes the given values back into the authorized cells.
        //*****************************************************************************
        private void RestoreValues(Dictionary<SolmetorCellLocation, object> values)
        {
            // Writes each stored value back through the sensor interface, choosing the setter from
            // the cell's current edit type.
            foreach (KeyValuePair<SolmetorCellLocation, object> value in values)
            {
                SolmetorCellLocation location = value.Key;
                SolmetorCell cell = mDisplay.ResultsInternal.Cells[location];
                // Locations whose cell is gone or no longer supports authorization are passed over
                // quietly, so a partial map is allowed.
                if (cell == null || !cell.SupportsAuthorization) continue;

                // The unboxing casts require the stored object to be exactly int, float or string;
                // a failed cast or a failed set is swallowed and the loop goes on with the next
                // cell.
                try
                {
                    if (cell is SolmetorCellEditInt)
                    {
                        mDisplay.InSightInternal.SetInteger(location, (int)value.Value);
                    }
                    else if (cell is SolmetorCellEditFloat)
                    {
                        mDisplay.InSightInternal.SetFloat(location, (float)value.Value);
                    }
                    else if (cell is SolmetorCellEditString)
                    {
                        mDisplay.InSightInternal.SetString(location, (string)value.Value);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        //*****************************************************************************
        // Sets the authorized cells back to their authorized values and returns the
        // values they held before.
        //*****************************************************************************
        private Dictionary<SolmetorCellLocation, object> RevertValues(IEnumerable<SolmetorCellLocation> locations)
        {
            // Collects what each handled cell held before it was overwritten, keyed by location,
            // so the caller can later hand it to RestoreValues.
            Dictionary<SolmetorCellLocation, object> previousValues = new Dictionary<SolmetorCellLocation, object>();
            // The sensor's authorized values are fetched once, before the loop, and looked up by
            // location for each cell.
            Dictionary<SolmetorCellLocation, object> authorizedValues = mDisplay.InSightInternal.GetInternalIsp().GetAuthorizedValues();
            foreach (SolmetorCellLocation location in locations)
            {
                SolmetorCell cell = mDisplay.ResultsInternal.Cells[location];
                if (cell == null || !cell.SupportsAuthorization) continue;

                if (cell is SolmetorCellEditInt)
                {
                    SolmetorCellEditInt editInt = (SolmetorCellEditInt)cell;
                    // The previous value is recorded before the set is tried, so it is in the
                    // returned map even when the set below fails.
                    previousValues[cell.Location] = editInt.Value;
                    try
                    {
                        // A location that is absent from the authorized values raises
                        // KeyNotFoundException, and a value of another type raises
                        // InvalidCastException; both are caught, leaving the cell as it was.
                        mDisplay.InSightInternal.SetInteger(location, (int)authorizedValues[location]);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (cell is SolmetorCellEditFloat)
                {
                    SolmetorCellEditFloat editFloat = (SolmetorCellEditFloat)cell;
                    previousValues[cell.Location] = editFloat.Value;
                    try
                    {
                        mDisplay.InSightInternal.SetFloat(location, (float)authorizedValues[location]);
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (cell is SolmetorCellEditString)
                {
                    // For string cells the visible Text is saved, which matches what
                    // ValidateIsAuthorized compares against.
                    previousValues[cell.Location] = cell.Text;
                    try
                    {
                        mDisplay.InSightInternal.SetString(location, (string)authorizedValues[location]);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return previousValues;
        }

        #endregion _____ AUTHORIZATION _____

        #region _____ SENSOR REQUESTS _____

        //*****************************************************************************
        // Opens the auto tune property sheet when the sensor asks for it.
        //*****************************************************************************
        private void HandleOcrMaxAutoTuneResponse(IspMsgType message, IspReader reader)
        {
            // The handler gets every sensor message, so anything other than an auto tune reply, or
            // a reply to another sub command, is ignored before the reader is used.
            if (message != IspMsgType.OcrMaxAutoTuneResponse) return;
            if (!OcrMaxAutoTuneResponse.IsResponseTo(OcrMaxAutoTuneSubCommands.OpenPropertySheet, reader)) return;

            bool propertySheetOpened = false;
            try
            {
                OcrMaxAutoTuneResponse response = new OcrMaxAutoTuneResponse(reader);
                // Called before any cell lookup, so an error raised here goes straight to the
                // catch blocks and the sheet stays closed.
                response.ThrowError();
                SolmetorCell cell = this.InSight.Results.Cells[response.OcrMaxLocation];
                // Returning here still runs the finally block, so a Waiting state is still ended
                // when the OCR cell no longer exists.
                if (cell == null) return;
                // A hidden cell is refused with a protection exception, which the general catch
                // below shows to the user in a message box.
                if (cell.Hidden)
                {
                    throw new SolmetorCellProtectionException(Cognex.InSight.Resources.InSight.ProtectedCell, response.OcrMaxLocation);
                }

                string expression = cell.GetExpression();
                // The property bag tells OpenPropertySheet to use the auto tune sheet type and
                // passes the location of the cell the sensor named in its reply.
                Hashtable properties = new Hashtable();
                properties["CustomPropertySheet"] = typeof(AutoTunePropertySheet);
                properties["AutoTuneCellLocation"] = response.CellLocation;
                OpenPropertySheet(response.OcrMaxLocation, expression, properties);
                // Set only after OpenPropertySheet has returned, so any exception before this
                // point leaves the flag false.
                propertySheetOpened = true;
            }
            catch (SolmetorCommunicationException)
            {
            }
            catch (Exception ex)
            {
                // Communication errors are dropped without a message, while any other failure is
                // shown as an error box.
                SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                // When the sheet did not open, a pending Waiting state would otherwise be left on
                // the stack, so it is ended without accepting changes.
                if (!propertySheetOpened && State == SolmetorDisplayState.Waiting)
                {
                    EndCurrentDisplayState(false);
                }
            }
        }

        //*****************************************************************************
        // Starts editing a graphic that was requested from outside the display.
        //*****************************************************************************
        private void HandleEditGraphicRequest(object sender, EditGraphicRequestedEventArg args)
        {
            // The request is dropped when it has no graphic, the display has no sensor, or another
            // handler has already claimed it.
            if (args.Request == null || args.Request.Graphic == null || this.InSight == null) return;
            if (args.Handled) return;
            // Graphics are not edited while the sensor is disconnected or acquiring live images.
            if (this.InSight.State == SolmetorInSightState.NotConnected || this.InSight.LiveAcquisition) return;
            // Only a display without a parent display handles these requests.
            if (ParentDisplay != null) return;

            try
            {
                // GetCell may return null; a null cell is not treated as protected, and only a
                // hidden cell blocks the edit.
                SolmetorCell cell = this.InSight.GetCell(args.Request.Graphic.CellLocation);
                if (cell != null && cell.Hidden)
                {
                    throw new SolmetorCellProtectionException(Cognex.InSight.Resources.InSight.ProtectedCell, cell.Location);
                }

                // Editing works on a clone, so the requester's graphic changes only through
                // ApplyChanges once the edit is accepted.
                SolmetorGraphic graphic = args.Request.Graphic.Clone();
                SolmetorEditableDisplayGraphic editableGraphic = GetEditableGraphic(graphic);
                // If no editable wrapper can be made for this graphic, Handled stays false, so
                // another handler can still take the request.
                if (editableGraphic == null) return;

                // Handled is set only after an editable graphic exists, which claims the request
                // from other handlers.
                args.Handled = true;
                // The edit bounds come from the location of the graphic's own cell.
                editableGraphic.EditBounds = GetGraphicsEditBounds(graphic.CellLocation);
                List<SolmetorEditableDisplayGraphic> editableGraphics = new List<SolmetorEditableDisplayGraphic> { editableGraphic };
                // Runs when the edit ends. Only an accepted edit is applied, and errors are shown
                // here, because this delegate runs after the surrounding try has already been
                // left.
                SolmetorEditEventHandler onCompleted = (s, editArgs) =>
                {
                    if (!editArgs.Accept) return;
                    try
                    {
                        args.Request.ApplyChanges(graphic);
                        // An open property sheet on the state stack is told to process its pending
                        // updates, so it reflects the graphic that was just applied.
                        PropertySheetBase propertySheet = mStateStack.FindDialog<PropertySheetBase>();
                        if (propertySheet != null) propertySheet.ProcessPendingUpdates();
                    }
                    catch (Exception ex)
                    {
                        SolmetorAction.ShowError(ex);
                    }
                };
                // Edits one graphic; it is both the only entry in the list and the one selected.
                EditInternalGraphics(editableGraphics, editableGraphic, null, onCompleted);
            }
            catch (SolmetorNetworkException)
            {
            }
            catch (SolmetorException ex)
            {
                // Network errors are dropped without a message, other Solmetor errors are shown,
                // and any other exception type leaves this handler.
                SolmetorAction.ShowError(ex);
            }
        }

        //*****************************************************************************
        // Handles GUI action requests sent by the sensor.
        //*****************************************************************************
        private async void HandleGuiActionRequest(object sender, TelvarenResourceEventArgs args)
        {
            // Yielding first returns control to the event's sender at once; the rest of the
            // handler runs later as a continuation, on the captured synchronization context when
            // there is one.
            await Task.Yield();
            SolmetorTrace.Ise.Info.TraceMessage(string.Format("HandleGuiActionRequest: {0}", args.Identifier));
            try
            {
                // Nothing is done without a connected sensor and its system resource.
                ITelvarenResource systemResource = this.InSight?.GetInternalIsp().SystemResource;
                if (systemResource == null) return;

                // The first event argument carries the request as JSON text, and a missing
                // argument ends in the catch below.
                string json = args[0].ToString();
                // The JSON is read once as the general request to find its identifier, then again
                // as the specific request type when the identifier is known.
                SolmetorGuiActionRequest request = JsonConvert.DeserializeObject<SolmetorGuiActionRequest>(json);
                // selectColors is the only identifier handled; its request object acts on the
                // display itself.
                if (request.IsRequestFor("selectColors"))
                {
                    SolmetorRedLineColorSelectionRequest colorRequest = JsonConvert.DeserializeObject<SolmetorRedLineColorSelectionRequest>(json);
                    colorRequest.Handle(this.Display);
                    return;
                }
                // Unknown identifiers are only traced, and no error is shown.
                SolmetorTrace.Ise.Info.TraceMessage("Unknown request ID");
            }
            catch (Exception ex)
            {
                // Because the method is async void, an exception leaving it could not be observed
                // by the sender, so every failure is traced and shown here.
                SolmetorTrace.Ise.Info.TraceException(ex);
                SolmetorMessageBox.Show(ex.Message, InSightDisplay.ErrorCaption);
            }
        }

        #endregion _____ SENSOR REQUESTS _____

        #region _____ RESULTS AND JOB _____

        //*****************************************************************************
        // New results arrived from the sensor.
        //*****************************************************************************
        private void InSight_ResultsChanged(object sender, EventArgs e)
        {
            TraceVerbose("InSight_ResultsChanged");
            // The sensor can raise this event off the UI thread, so the call is made again
            // synchronously on the display's thread, and the off-thread call returns at once.
            if (mDisplay.InvokeRequired)
            {
                mDisplay.Invoke(new EventHandler(InSight_ResultsChanged), new object[] { sender, e });
                return;
            }

            SolmetorImage image = this.InSight.Results.Image;
            // When there is no image, -1 is cast to uint and used as the acquisition number for
            // the trace cycle.
            uint acquisitionNumber = (uint)(image != null ? image.AcqSeqNum : -1);
            using (TelvarenTrace.GUI.Update.TraceCycle(acquisitionNumber, this.InSight.RemoteIPAddressString))
            {
                // ReadOnly follows whether these results came from the results queue, and it is
                // assigned first, so it is already updated when the Results setter runs.
                ReadOnly = this.InSight.Results.ResultsFromQueue;
                Results = this.InSight.Results;
            }
        }

        //*****************************************************************************
        // A job load finished on the sensor.
        //*****************************************************************************
        private void InSight_LoadCompleted(object sender, SolmetorLoadCompletedEventArgs e)
        {
            // Same thread marshalling as the results handler, so the flags below are only touched
            // on the UI thread.
            TraceVerbose("InSight_LoadCompleted");
            if (mDisplay.InvokeRequired)
            {
                mDisplay.Invoke(new SolmetorLoadCompletedEventHandler(InSight_LoadCompleted), new object[] { sender, e });
                return;
            }

            // The flag is only set here; GetDisplayedResults reads and clears it once the next
            // result set is taken over.
            if (e.JobLoaded) mGotNewJob = true;
            // A successful load updates the image configuration without forcing crop or scale,
            // even when no new job was loaded.
            if (e.Succeeded) UpdateImageConfiguration(ForceCropScale.NoForce);
        }

        //*****************************************************************************
        // Stops sending the view to the sensor until the returned object is disposed.
        //*****************************************************************************
        public IDisposable SuspendSendingInSightView()
        {
            // The returned object must be disposed to end the suspension, as ReadViewInfoFromJob
            // does with a using block.
            return mInSightView.Suspend();
        }

        //*****************************************************************************
        // Makes the latest results the displayed results.
        //*****************************************************************************
        internal void GetDisplayedResults()
        {
            // Compares by reference, so the same result set object arriving again causes no work.
            if (ReferenceEquals(mActiveResultSet.Value, mResultSet.Value)) return;

            // The active set is updated even when the latest set is null; in that case the method
            // stops and the new-job flag is left for a later call.
            mActiveResultSet.Value = mResultSet.Value;
            if (mActiveResultSet.Value == null) return;

            TraceVerbose("GetDisplayedResults - got new results");
            ISolmetorSheet sheet = mSheetInfo.Value;
            // The view may need fixing when the job changed, the sheet's current view differs from
            // the cached one, there is no sheet but a view is still cached, or the custom view
            // settings dialog is open.
            if (!ReferenceEquals(mActiveResultSet.Value.JobInfo, mJobInfo.Value)
                || (sheet != null && !ReferenceEquals(mView.Value, sheet.CurrentView))
                || (sheet == null && mView.Value != null)
                || mOpenDialogs.FindDialog(typeof(CustomViewSettingsDialog)) != null)
            {
                if (mShowCustomViewNow.Value && mView.Value != null)
                {
                    // Only a view that is 0 by 0 gets the display bounds; a view of 0 by 100, for
                    // example, keeps its own bounds.
                    if (mView.Value.Bounds.Height == 0 && mView.Value.Bounds.Width == 0)
                    {
                        mView.Value.Bounds = Bounds;
                    }
                }
            }

            // The flag is cleared before the view is read, so each completed job load leads to at
            // most one ReadViewInfoFromJob.
            if (mGotNewJob)
            {
                mGotNewJob = false;
                ReadViewInfoFromJob();
            }
        }

        //*****************************************************************************
        // Reads the grid scales and view settings stored in the job.
        //*****************************************************************************
        private void ReadViewInfoFromJob()
        {
            // Both grid scales default to 1 when the job stores no usable values.
            double[] gridScales = new double[] { 1d, 1d };
            SolmetorCellTagCollection cellTags = mCellTags.Value;
            // In dialog mode the settings are stored in the tag at the top left of the dialog
            // range; otherwise they are in the tag at cell (0,0).
            SolmetorCellLocation tagLocation = DialogMode ? mDialogRange.Value.Location : new SolmetorCellLocation(0, 0);
            SolmetorCellTag cellTag = cellTags[tagLocation];
            if (cellTag != null)
            {
                // The as cast yields null when the stored item is not a double array, and the
                // length check then falls back to the defaults.
                double[] storedScales = ((SolmetorDictionary)cellTag)[GridScalesKey] as double[];
                // Index 0 holds the normal view scale and index 1 the custom view scale, so a
                // stored {1.5, 2} sets 1.5 and 2.
                if (storedScales != null && storedScales.Length == 2)
                {
                    gridScales = storedScales;
                }
            }

            // Only changed values are written, and a job with the same scales raises no change
            // events.
            if (mNormalViewGridScale.Value != gridScales[0] || mCustomViewGridScale.Value != gridScales[1])
            {
                // The change handlers are detached while the job values are written, so loading
                // the scales does not run GridScalesChanged, and they are attached again right
                // after.
                mNormalViewGridScale.Changed -= GridScalesChanged;
                mCustomViewGridScale.Changed -= GridScalesChanged;
                mNormalViewGridScale.Value = gridScales[0];
                mCustomViewGridScale.Value = gridScales[1];
                mNormalViewGridScale.Changed += GridScalesChanged;
                mCustomViewGridScale.Changed += GridScalesChanged;
            }

            // Grid scales are applied even while disconnected; the view settings below need a
            // connection.
            if (!Connected) return;

            // Changes to ShowCustomView, CurrentCell and GridOffset are made inside the suspension
            // scope and are not sent to the sensor until it is disposed.
            using (SuspendSendingInSightView())
            {
                ISolmetorSheet sheet = mSheetInfo.Value;
                // The custom view flag comes from the sheet when there is one; without a sheet it
                // keeps its current value.
                if (sheet != null) ShowCustomView = sheet.IsCustomView;

                if (mView.Value != null)
                {
                    try
                    {
                        // When an EasyBuilder connection mode is in use, the view's current cell
                        // is reset to (0,0) before it is applied below.
                        if (this.Display.EasyBuilderConnectionMode != SolmetorEasyBuilderConnectionMode.Disabled)
                        {
                            mView.Value.CurrentLocation = new SolmetorCellLocation(0, 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while resetting is only logged, and the cached view is still
                        // applied.
                        ExceptionHelper.Log(ex);
                    }

                    // The current cell and grid offset are taken from the view only when they lie
                    // inside the active range; otherwise the display keeps its present values.
                    if (mActiveRange.Value.Contains(mView.Value.CurrentLocation))
                    {
                        CurrentCell = mView.Value.CurrentLocation;
                    }
                    if (mActiveRange.Value.Contains(mView.Value.VisibleCells.Location))
                    {
                        GridOffset = mView.Value.VisibleCells.Location;
                    }
                }
            }
        }

        #endregion _____ RESULTS AND JOB _____

        #region _____ GRAPHICAL USER INTERFACE _____

        #region _____ CONNECTION _____

        //******************************************************************************
        // Sent by ISolmetorDisplayContext. Passes the host and sensor IDs along with the
        // cell location.
        //
        // hostName:  Name of the host
        // destination:  Destination string
        // cursorPosition:  Cs20 address formatted cell location
        //******************************************************************************
        public void Link(string hostName, string destination, string cursorPosition)
        {
            // All three strings are passed unchanged to the connection object.
            mConnection.Link(hostName, destination, cursorPosition);
        }

        #endregion _____ CONNECTION _____

        #region _____ TOOL BAR _____

        //****
        // Provides icons for the tool bar.
        //****

        Bitmap ISolmetorDisplayContext.GetToolBitmap(bool selected, bool enabled)
        {
            // Picks one of four cached bitmaps from the two flags; for example a selected but
            // disabled tool gets the selected disabled bitmap.
            if (enabled == true)
            {
                return selected ? s_bmpButtonSelected : s_bmpButton;
            }
            else
            {
                return selected ? s_bmpButtonSelectedDisabled : s_bmpButtonDisabled;
            }
        }

        #endregion _____ TOOL BAR _____

        #region _____ GRAPHICS CONTROL - GeneralContextInterfaceViolations _____

        //*****************************************************************************
        // ISolmetorDisplayContext.InSight
        //*****************************************************************************
        SolmetorInSight ISolmetorDisplayContext.InSight
        {
            get { return InSight; }
        }

        #region _____ ADD CONTROL STUFF _____

        //*****************************************************************************
        // ISolmetorDisplayContext.AddControl
        //****
        // Called from 
        //   DataValueContainers
        //   GridControls
        //   
        // Adds a control to the host control collection.
        //****
        //*****************************************************************************
        void ISolmetorDisplayContext.AddControl(SolmetorCellLocation cellLocation, Control control)
        {
            // The control is parented to the display and also recorded with its cell, so
            // RemoveControl and RemoveAllHostControls can find it again.
            mDisplay.Controls.Add(control);
            // Several controls may be recorded for the same cell location.
            HostControlInfo hostControlInfo = new HostControlInfo(cellLocation, control);
            mHostControls.Add(hostControlInfo);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.RemoveControl
        //****
        // Called from 
        //   EditInt32
        //   EditFloat
        //   EditString.
        //      Remove the current control from the host control collection and hide it
        //      when edit is stopped. This is important to consider. Controls are
        //      removed from the host control collection when the edit is STOPPED.
        // 
        // Called from Display.Dispose
        //   Remove all host controls from the collection. The HostControls are controls
        //   that are added and removed to and from the display in custom edit state
        //   modes.
        // 
        // Also called from 
        //   DataInt32
        //   DataFloat
        //   DataString
        //      Remove the current control from the host control collection, unless it's
        //      the one currently being edited.
        //
        // Removes a control from the host control collection.
        //****
        //*****************************************************************************
        void ISolmetorDisplayContext.RemoveControl(SolmetorCellLocation cellLocation, Control control)
        {
            // The search key is the location's hash code, and the loop below then checks the real
            // location so that a different cell sharing that hash is not touched.
            int index = mHostControls.IndexOf(cellLocation.GetHashCode());
            if (index >= 0)
            {
                // Only the run of consecutive entries for this location, starting at the found
                // index, is examined.
                do
                {
                    HostControlInfo hostControlInfo = (HostControlInfo)mHostControls[index];
                    // Leaving at the first entry of another location ends the search, so entries
                    // for one cell are expected to lie next to each other.
                    if (hostControlInfo.CellLocation != cellLocation) break;
                    // With a control given, only that one entry is removed; without one, every
                    // entry of the run is removed.
                    if (control != null)
                    {
                        // A match is removed from the list and from the display's controls, and
                        // the search ends, so only the first match goes.
                        if (hostControlInfo.Control == control)
                        {
                            mHostControls.RemoveAt(index);
                            mDisplay.Controls.Remove(hostControlInfo.Control);
                            break;
                        }
                        else
                            index++; //Allows two or more controls to be in the same cell.
                    }
                    else
                    {
                        //Added for display dispose
                        mHostControls.RemoveAt(index);
                        // After RemoveAt the same index holds the next entry, so the index is not
                        // advanced in this branch.
                        mDisplay.Controls.Remove(hostControlInfo.Control);
                    }

                } while (index < mHostControls.Count);
            }
        }

        /// <summary>
        /// Removes every recorded host control from the display, whatever its cell, and then
        /// empties the list, leaving both collections in step.
        /// </summary>
        internal void RemoveAllHostControls()
        {
            foreach (HostControlInfo hostControlInfo in mHostControls)
            {
                mDisplay.Controls.Remove(hostControlInfo.Control);
            }
            mHostControls.Clear();
        }
        #endregion _____ ADD CONTROL STUFF _____

        #region _____ RECT AND POINT TRANSLATIONS + RESULTS _____

        //*****************************************************************************
        // ISolmetorDisplayContext.PointToScreen
        //*****************************************************************************
        Point ISolmetorDisplayContext.PointToScreen(Point pt)
        {
            return mDisplay.PointToScreen(pt);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.GridToClient
        //*****************************************************************************
        Point ISolmetorDisplayContext.GridToClient(Point pt)
        {
            // Converts grid coordinates to display client coordinates using the current grid
            // dimensions; the rectangle overload below does the same.
            return mGridDimensions.GridToClient(pt);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.GridToClient
        //*****************************************************************************
        Rectangle ISolmetorDisplayContext.GridToClient(Rectangle rect)
        {
            return mGridDimensions.GridToClient(rect);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.RowLocations
        //*****************************************************************************
        int[] ISolmetorDisplayContext.RowLocations
        {
            get { return mGrid.RowGridLocations; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.ColumnLocations
        //*****************************************************************************
        int[] ISolmetorDisplayContext.ColumnLocations
        {
            get { return mGrid.ColumnGridLocations; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.UnscaledColumnWidths
        //*****************************************************************************
        int[] ISolmetorDisplayContext.UnscaledColumnWidths
        {
            get { return mSheet.UnscaledColumnWidths; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.UnscaledRowHeights
        //*****************************************************************************
        int[] ISolmetorDisplayContext.UnscaledRowHeights
        {
            get { return mSheet.UnscaledRowHeights; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.Image
        //*****************************************************************************
        SolmetorImage ISolmetorDisplayContext.Image
        {
            get 
            {
                // With no active result set there is no image, and null is returned rather than
                // thrown.
                if(mActiveResultSet.Value == null) return null;
                return mActiveResultSet.Value.Image; 
            }
        }


        //*****************************************************************************
        // ISolmetorDisplayContext.ImageScale
        //*****************************************************************************
        double ISolmetorDisplayContext.ImageScale
        {
            get
            {
                // When a client sensor transform input is set, its scale replaces the display's
                // own ImageScale; the orientation and bounds below follow the same rule.
                if (mClientSensorTransformInput.Value == null) return ImageScale;
                return mClientSensorTransformInput.Value.ImageScale;
            }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.ImageOrientation
        //*****************************************************************************
        SolmetorImageOrientation ISolmetorDisplayContext.ImageOrientation
        {
            get
            {
                if(mClientSensorTransformInput.Value == null) return mImageOrientation.Value;
                return mClientSensorTransformInput.Value.ImageOrientation;
            }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.ImageBuffer
        //*****************************************************************************
        ISolmetorImageBuffer ISolmetorDisplayContext.ImageBuffer
        {
            get { return mImageBuffer; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.DisplayBounds
        //*****************************************************************************
        Rectangle ISolmetorDisplayContext.DisplayBounds
        {
            get
            { 
                if(mClientSensorTransformInput.Value == null) return mBounds.Value;
                return mClientSensorTransformInput.Value.DisplayBounds;
            }
        }

        //*****************************************************************************
        // Client bounds of the acquired image.
        //*****************************************************************************
        public RectangleF AcquiredClientBounds
        {
            // Taken from the sensor to client map, which positions the acquired image in client
            // coordinates.
            get { return mSensorClientMap.AcquiredClientBounds; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.Focused
        //*****************************************************************************
        bool ISolmetorDisplayContext.Focused
        {
            get { return Focused; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.Invalidate
        //*****************************************************************************
        void ISolmetorDisplayContext.Invalidate()
        {
            mDisplay.Invalidate();
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.KeyboardState
        //*****************************************************************************
        SolmetorKeyboardState ISolmetorDisplayContext.KeyboardState
        {
            get { return mKeyboardState; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.GetColor
        //*****************************************************************************
        Color ISolmetorDisplayContext.GetColor(SolmetorDisplayColor color, SolmetorCellLocation location, SolmetorCellTag tag)
        {
            return mColors.GetColor(color, location, tag);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.GetDrawColor
        //*****************************************************************************
        Color ISolmetorDisplayContext.GetDrawColor(SolmetorCellLocation location, Color color)
        {
            return mColors.GetDrawColor(location, color);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.SelectedColor
        //*****************************************************************************
        Color ISolmetorDisplayContext.SelectedColor
        {
            get { return mSelectedColor; }
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.UnselectedColor
        //*****************************************************************************
        Color ISolmetorDisplayContext.UnselectedColor
        {
            get { return mUnselectedColor; }
        }

        #endregion _____ RECT AND POINT TRANSLATIONS + RESULTS _____

        //*****************************************************************************
        // ISolmetorDisplayContext.InvalidateGridBufferContents
        //*****************************************************************************
        void ISolmetorDisplayContext.InvalidateGridBufferContents()
        {
            // Marks the whole grid buffer as needing to be redrawn.
            mGridBuffer.Invalidate(true);
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.ShowPopup
        //*****************************************************************************
        void ISolmetorDisplayContext.ShowPopup(SolmetorCellLocation location, Form popupForm)
        {
            TraceVerbose("ShowPopup");
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.HidePopup
        //*****************************************************************************
        void ISolmetorDisplayContext.HidePopup(SolmetorCellLocation location, Form popupForm)
        {
            TraceVerbose("HidePopup");
        }

        //*****************************************************************************
        // ISolmetorDisplayContext.GetOpcTag
        //*****************************************************************************
        string ISolmetorDisplayContext.GetOpcTag(SolmetorCell cell)
        {
            // Once an edited tag collection is set it takes precedence, and a cell missing from it
            // yields null instead of falling back to the cell's own tag.
            if (mEditedOpcTags != null)
            {
                SolmetorSymbolicTag symbolicTag = mEditedOpcTags[cell.Location];
                return symbolicTag == null ? null : symbolicTag.Name;
            }
            else
            {
                // With no edited collection, the tag stored on the cell itself is used.
                return cell.SymbolicTag;
            }
        }


        /// <summary>
        /// Setting this, null included, refreshes the tag of every grid control, since GetOpcTag
        /// reads from the collection when it is not null and from the cells when it is.
        /// </summary>
        internal SolmetorSymbolicTagCollection EditedOpcTags
        {
            get { return mEditedOpcTags; }
            set 
            {
                mEditedOpcTags = value;
                foreach (GridControl gridControl in mGridControlsArray)
                {
                    gridControl.UpdateOpcTag();
                }
            }
        }

        #endregion _____ GRAPHICS CONTROL - GeneralContextInterfaceViolations _____

        #endregion _____ GRAPHICAL USER INTERFACE _____

        #region _____ STATE VARIABLES _____

        #region _____ STATE CHANGING _____

        #region _____ BeginNewState _____

        /// <summary>
        /// Short form for a state whose dialog is not exclusive.
        /// </summary>
        private void BeginNewState(SolmetorDisplayState newState, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted, Form dialog)
        {
            BeginNewState(newState, onChanged, onCompleted, dialog, false);
        }

        internal void BeginNewState(SolmetorDisplayState newState, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted, Form dialog, bool exclusive)
        {
            DisplayStateInfo currentStateInfo = StateInfo;
            // The new state keeps the current state's cell expression.
            DisplayStateInfo newStateInfo = new DisplayStateInfo(newState, onChanged, onCompleted, currentStateInfo.CellExpression);
            newStateInfo.Dialog = dialog;
            newStateInfo.DialogIsExclusive = exclusive;
            // Single-init running is enabled only when the dialog is a property sheet.
            newStateInfo.RunSingleInitActive = dialog is PropertySheetBase;
            this.BeginNewState(newStateInfo);
        }
        internal void BeginNewState(DisplayStateInfo newStateInfo)
        {
            // Read before a Waiting state is ended below, so in that case the trace and the
            // transition report Waiting as the previous state.
            DisplayStateInfo currentStateInfo = StateInfo;
            // Edit updates stay suspended until the push, the undo handling and the transition are
            // all done.
            using (mEdit.SuspendUpdate())
            {
                // A Waiting state is ended without accepting changes before the new state is
                // pushed, so it is not left beneath it.
                if (this.State == SolmetorDisplayState.Waiting) EndCurrentDisplayState(false);
                mStateStack.Push(newStateInfo);

                // The previous state's dialog is only hidden, not closed, while the new state is
                // on top.
                if (currentStateInfo.Dialog != null) currentStateInfo.Dialog.Hide();

                switch (newStateInfo.State)
                {
                    case SolmetorDisplayState.EditingGraphics:
                        // An undo entry for graphics editing is pushed only when no EasyBuilder
                        // connection mode is in use.
                        if (mDisplay.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.Disabled)
                        {
                            this.InSight.GetInternalIsp().UndoHandler.PushUndoStack(false, int.MaxValue);
                        }
                        break;
                    case SolmetorDisplayState.Dialog:
                        // A wizard menu dialog always pushes an undo entry; other dialogs push one
                        // only when they are user dialogs.
                        if(newStateInfo.Dialog is SolmetorWizardMenuDialog)
                        {
                            this.InSight.GetInternalIsp().UndoHandler.PushUndoStack();
                        }
                        else
                        {
                            SolmetorUserDialog userDialog = newStateInfo.Dialog as SolmetorUserDialog;
                            // A user dialog pushes no entry while it edits reference ranges or
                            // while a sequential or menu wizard is active.
                            if(userDialog != null && !userDialog.EditingReferenceRanges && !mStateStack.SequentialWizardActive && !mStateStack.MenuWizardActive)
                                this.InSight.GetInternalIsp().UndoHandler.PushUndoStack();
                        }
                        break;
                    // Every wizard state pushes an undo entry, and other states push none.
                    case SolmetorDisplayState.Wizard:
                        this.InSight.GetInternalIsp().UndoHandler.PushUndoStack();
                        break;
                }

                // The arrow is indented by the stack depth, so with three states on the stack
                // three spaces come before the old state.
                TraceInfo(TracePrefix + new string(' ', mStateStack.Count) + currentStateInfo.State + " -> " + newStateInfo.State);
                // The transition runs after the new state is on the stack, so StateInfo already
                // returns the new state here.
                DoStateTransition(currentStateInfo, newStateInfo);
            }
        }
        #endregion

        #region _____ EndCurrentDisplayState _____
        //*****************************************************************************
        void EndCurrentDisplayState(bool acceptChanges)
        {
            // Forwards with false for the second flag.
            EndCurrentDisplayState(acceptChanges, false);
        }
        #endregion

        #endregion _____ STATE CHANGING _____

        #endregion _____ STATE VARIABLES_____
    }
}
