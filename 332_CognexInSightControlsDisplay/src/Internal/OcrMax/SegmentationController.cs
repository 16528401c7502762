/*
 * Drives the segmentation page of an OCR settings editor, and a dialog for labelling several
 * character images at once. SegmentationController builds one row control per setter argument,
 * with string markers opening and closing groups. It sends user edits to the sensor by rewriting
 * and rerunning the tool's expression, and keeps two enum arguments in step with integer-argument
 * events from the InSight connection. Edits to those two arguments are sent only between
 * OnSegmentationTabSelected, which caches their current argument text, and
 * OnSegmentationTabUnselected, which writes that text back. TrainSelectedCharactersDialog lays out
 * one control per segment side by side and, on OK, collects the first character typed into each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Cognex.Extensions;
using Cognex.InSight.Cell;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Internal;
using static Cognex.InSight.Internal.OcrMaxFont;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{

#pragma warning disable CS0618 // use of obsolete methods
    /// <summary>
    /// Sits between an ISegmentationView and the sensor: the view owns layout and message boxes,
    /// while this class owns the argument controls, the latest event per argument row and the two
    /// cached argument texts that decide whether image-output and diagnostics edits are sent.
    /// InSight must be assigned before Initialize, which otherwise does nothing.
    /// </summary>
    internal class SegmentationController
    {
        //--------------------------------------------------
        //
        //  Constructors
        //
        //--------------------------------------------------

        #region Constructors

        public SegmentationController(ISegmentationView view)
        {
            // The view is fixed for the controller's lifetime; InSight, Display, Setter,
            // Expression and CellLocation all arrive later through properties and Initialize.
            mView = view;
        }

        #endregion Constructors

        //--------------------------------------------------
        //
        //  Methods
        //
        //--------------------------------------------------

        #region Methods

        /// <summary>
        /// Initializes the controller and its controls with the values from the SI based the Setter.
        /// </summary>
        /// <param name="setter">Sets the item with the OCR Max Settings to edit.</param>
        /// <param name="cellExpression"> expression of ocr max tool </param> 
        public void Initialize(string cellExpression, OcrMaxSetter setter, SolmetorCellLocation loc)
        {
            // Without a connection there is no function table to resolve the tool from, so the
            // controller stays uninitialized and the SafeUpdate methods keep ignoring events.
            if (InSight == null) return;

            // Only the first non-empty expression is taken from the caller; after that Expression
            // follows the sensor's Expression events, so a later Initialize keeps the most recent
            // expression rather than the one passed in.
            if (string.IsNullOrEmpty(Expression))
            {
                Expression = cellExpression;
            }

            Setter = setter;
            CellLocation = loc;

            // The tool is resolved from the expression text so its two enum arguments can be
            // built; when Create returns something other than an EnumArgument, the `as` cast
            // leaves the property null and no row is made for it.
            var tool = InSight.GetInternalIsp().FunctionTable.FindFunction(Expression);

            ImageOutputArg = FunctionArgument.Create(tool, 4862) as EnumArgument;
            ShowDiagnosticsArg = FunctionArgument.Create(tool, 5134) as EnumArgument;

            try
            {
                // While this flag is set, OnValueChanged ignores the ValueChanged events raised by
                // filling controls, so building the page sends nothing to the sensor.
                mInitialingControls = true;

                // The view is emptied and then refilled in ArgumentList order.
                mView.Clear();
                foreach (object item in ArgumentList)
                {
                    CreateAndAddArgumentControl(item);
                }

                //In case we've received ArgInteger events before the controls were created.
                foreach (ArgIntegerEventArgs e in mLastArgUpdates.Values)
                {
                    // Passing true applies values directly rather than through the SafeUpdate
                    // methods, which would return early here because mInitialized is still false.
                    UpdateControlValue(e, true);
                }

                // Must run after the controls exist, because it sets each row's enabled state as
                // well as the external-settings text and command states.
                UpdateExternalSettings();
            }
            finally
            {
                // Both flags are set in finally, so an exception while building controls still
                // lets later user edits through and lets later events reach the SafeUpdate
                // methods.
                mInitialingControls = false;
                mInitialized = true;
            }
        }

        /// <summary>
        /// Refreshes the controls with the current Setter values.
        /// </summary>
        public void Refresh()
        {
            try
            {
                // Pushing Setter values into the controls raises ValueChanged; the flag keeps
                // those programmatic changes from being sent back to the sensor.
                mInitialingControls = true;
                mControls.ForEach(control =>
                                      {
                                          control.UpdateValue();
                                      });
            }
            finally
            {
                mInitialingControls = false;
            }
        }

        /// <summary>
        /// Raised after each change this controller sends and that completes without an exception:
        /// value edits, exporting to a cell, restoring tab arguments, setting an enum argument and
        /// resetting. The owner can then refresh whatever depends on the tool's arguments.
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent;

        /// <summary>
        /// Handles SICam's Expression events. Updates the controlLayout to reflect new mExpression values.
        /// </summary>
        private void InSight_Expression(object sender, ExpressionEventArgs e)
        {
            // Keeps the tool's current expression, which later edits rewrite with
            // SolmetorParse.ReplaceArg.
            Expression = e.Expression.Expression;

            // The event may arrive off the UI thread or before Initialize has finished;
            // SafeUpdateExternalSettings handles both cases.
            SafeUpdateExternalSettings();
        }

        /// <summary>
        /// Routes one integer-argument event to whichever enum argument has a FunctionIndex equal
        /// to the event's row. Events for other rows stay only in mLastArgUpdates. Example: with
        /// ImageOutputArg.FunctionIndex 7, an event for row 7 sets ImageOutputArg.Value and
        /// refreshes its control, unless an original image-output text is cached.
        /// </summary>
        private void UpdateControlValue(ArgIntegerEventArgs e, bool initializing)
        {
            if (ImageOutputArg != null)
            {
                if (ImageOutputArg.FunctionIndex == e.IntegerArgument.Location.Row)
                {
                    // The cache is set only between tab selection and deselection, and
                    // SetOutputImage sends user choices only while it is set, so sensor values and
                    // user edits act on this argument in separate periods.
                    if (mOriginalOutputImageExpression == null)
                    {
                        //Only update value when mOriginalOutputImageExpression==null otherwise the GUI will appear to update live.
                        ImageOutputArg.Value = e.IntegerArgument.Value;
                        // During initialization the caller is already on the UI thread and
                        // mInitialized is false, so the direct update is used; event-driven calls
                        // go through the method that marshals to the UI thread.
                        if (initializing)
                        {
                            UpdateImageOutputControl();
                        }
                        else
                        {
                            SafeUpdateImageOutputControl();
                        }
                    }
                    // Once the image-output row has matched, the diagnostics check is skipped,
                    // even when the value was not applied.
                    return;
                }
            }

            if (ShowDiagnosticsArg != null)
            {
                if (ShowDiagnosticsArg.FunctionIndex == e.IntegerArgument.Location.Row)
                {
                    // Same rule as for image output: sensor values are applied only while no
                    // original diagnostics text is cached.
                    if (mOriginalShowDiagnosticsExpression == null)
                    {
                        //Only update value when mOriginalShowDiagnosticsExpression==null otherwise the GUI will appear to update live.
                        ShowDiagnosticsArg.Value = e.IntegerArgument.Value;
                        if (initializing)
                        {
                            UpdateShowDiagnosticsControl();
                        }
                        else
                        {
                            SafeUpdateShowDiagnosticsControl();
                        }
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// SICam Argument Update - Propagates the SICam's Argument updates to each Controls.
        /// </summary>
        private void InSight_ArgInteger(object sender, ArgIntegerEventArgs e)
        {
            // Only the newest event per row is kept, so replaying the dictionary in Initialize or
            // OnSegmentationTabSelected applies each row's latest value once.
            mLastArgUpdates[e.IntegerArgument.Location.Row] = e;
            UpdateControlValue(e, false);
        }

        /// <summary>
        /// Returns the parameter list used to create this controller's View.
        /// </summary>
        private object[] ArgumentList
        {
            // Each entry is either an argument, which becomes one row, or a string that marks a
            // group: the non-empty advanced-group caption opens a group and string.Empty closes
            // it. So the first eighteen setter arguments are ungrouped, the next ten form the
            // advanced group, and the two enum arguments come after the group is closed.
            get
            {
                if (Setter == null)
                {
                    // With no setter there are no rows at all, including the two enum arguments,
                    // since they are listed only in the full array.
                    return new object[] { };
                }
                return new object[]
                {
                    Setter.GetArgument((InternalSettings.ArgumentKey)318706432),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4879),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4869),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4875),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4876),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4870),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4873),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4874),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4877),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4878),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4865),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4866),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4871),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4887),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4880),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4872),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4867),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4868),

                    Resources.InSightDisplay.OcrMaxSegmentationAdvancedGroup,

                    Setter.GetArgument((InternalSettings.ArgumentKey)319951635),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4884),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4885),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4886),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4888),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4892),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4889),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4881),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4890),
                    Setter.GetArgument((InternalSettings.ArgumentKey)4891),

                    string.Empty,
                    ImageOutputArg,
                    ShowDiagnosticsArg
                };
            }
        }

        /// <summary>
        /// Adds an argument to the view.
        /// </summary>
        /// <param name="item"> list item </param>
        private void CreateAndAddArgumentControl(object item)
        {
            // Dispatches on the item's runtime type; any item that is neither a string nor a
            // FunctionArgument, including a null entry, produces no row.
            var group = item as string;
            if (group != null)
            {
                string name = group;
                if (!string.IsNullOrEmpty(name))
                {
                    mView.GroupStart(name);
                }
                else
                {
                    mView.GroupEnd();
                }
            }
            else
            {
                var argument = item as FunctionArgument;
                if (argument != null)
                {
                    // When Create returns null the argument gets no row and is absent from
                    // mControls, so it is never enabled, refreshed or sent.
                    IFunctionArgumentControl ctrl = FunctionArgumentControl.Create(argument);
                    if (ctrl != null)
                    {
                        mControls.Add(ctrl);
                        mView.AddRow(ctrl);

                        // Every control in mControls feeds OnValueChanged through this
                        // subscription.
                        ctrl.ValueChanged += OnValueChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first parameter in tool  whose HelpID is helpId, return its index.
        /// </summary>
        /// <param name="helpId"> help id of the parameter</param>
        private int FindArgumentIndex(int helpId)
        {
            // Returns the matching argument's own Index, not the loop position, and -1 when there
            // is no expression, when the function table has no entry for it, or when no argument
            // has the requested help id.
            if (string.IsNullOrEmpty(Expression))
            {
                return -1;
            }

            var solmetorFunction = InSight.GetInternalIsp().FunctionTable.FindFunction(Expression);

            if (solmetorFunction == null)
            {
                return -1;
            }

            for (int i = 0; i < solmetorFunction.NumberOfArgs; ++i)
            {
                SolmetorFunctionArg arg = solmetorFunction.GetArg(i);
                if (arg != null && arg.HelpID == helpId)
                {
                    return arg.Index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Recomputed from the current Expression on every read; OnRangeSelected reads it twice.
        /// </summary>
        private int OcrMaxSettingsIndex
        {
            get
            {
                return FindArgumentIndex(4848);
            }
        }

        private SolmetorCellLocation OcrMaxSettingsReference
        {
            get
            {
                // A new editor is built on every read, and it is given the expression as a
                // delegate so it reads Expression at query time; UpdateExternalSettings therefore
                // resolves the location three times per refresh.
                ISolmetorOcrMaxExpressionEditor exprReader = new SolmetorOcrMaxSpreadsheetExpressionEditor(InSight, CellLocation, () => Expression);
                return exprReader.OcrMaxSettingsLocation;
            }
        }

        /// <summary>
        /// Disables all controls for each argument contains the expression for external OCR Max settings 
        /// and for each argument where the confidence threshold is not used.
        /// </summary>
        private void EnableArgumentControls()
        {
            SolmetorCellLocation loc = OcrMaxSettingsReference;

            // A valid location means the settings come from another cell, and every row is then
            // disabled; otherwise each row is enabled exactly when Setter.IsArgumentEnabled allows
            // its argument, recomputed on every call.
            bool showExpressionControl = loc.IsValid;
            foreach (IFunctionArgumentControl control in mControls)
            {
                bool enable = !showExpressionControl && Setter.IsArgumentEnabled(control.FunctionArgument);
                mView.EnableRow(control, enable);
            }
        }

        /// <summary>
        /// Brings three pieces of view state in line with whether the settings are external: row
        /// enablement, the reference text together with the export command, and the reset command.
        /// </summary>
        private void UpdateExternalSettings()
        {
            EnableArgumentControls();

            SolmetorCellLocation exprLocation = OcrMaxSettingsReference;
            if (exprLocation.IsValid)
            {
                // The resource is a format string whose placeholder receives the location text;
                // exporting is turned off while the settings already live in another cell.
                mView.ExternalSettingsReference = string.Format(Resources.InSightDisplay.OcrMaxExternalSettingsReference, exprLocation.ToString());
                mView.EnableExternalSettingsCmd = false;
            }
            else
            {
                mView.ExternalSettingsReference = string.Empty;
                mView.EnableExternalSettingsCmd = true;
            }

            UpdateResetSettings();
        }

        /// <summary>
        /// Entry point for event-driven refreshes: it is ignored until Initialize has finished, and
        /// when called off the UI thread the update is queued with BeginInvoke and runs later.
        /// </summary>
        private void SafeUpdateExternalSettings()
        {
            if (!mInitialized)
            {
                return;
            }

            if (mView.InvokeRequired)
            {
                mView.BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateExternalSettings));
            }
            else
            {
                UpdateExternalSettings();
            }
        }

        private void UpdateResetSettings()
        {
            SolmetorCellLocation exprLocation = OcrMaxSettingsReference;
            // Reset is offered only when the sensor's function table has the reset function, which
            // is checked when InSight is assigned, and the settings are not external.
            mView.EnableResetSettingsCmd = mResetSupportedBySensor && !exprLocation.IsValid;
        }

        //--------------------------------------------------
        //
        //  Event Handling
        //
        //--------------------------------------------------

        #region Event Handling

        /// <summary>
        /// Sends an OCR Max update. When controls get updates, they send update to sis.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            // Ignores changes caused by Initialize or Refresh writing values into the controls.
            if (mInitialingControls)
            {
                return;
            }

            if (InSight == null)
            {
                return;
            }

            IFunctionArgumentControl ctrl = sender as IFunctionArgumentControl;
            if (ctrl == null)
            {
                return;
            }

            // ReferenceEquals finds the two enum arguments by instance, because their controls
            // were built from these same objects in ArgumentList. Their edits are sent only while
            // the segmentation tab has cached their originals; SetOutputImage and
            // SetShowDiagnostics return otherwise.
            if (ReferenceEquals(ctrl.FunctionArgument, ImageOutputArg) && ImageOutputArg != null)
            {
                var arg = ctrl.FunctionArgument as EnumArgument;
                SetOutputImage(arg);
            }
            else if (ReferenceEquals(ctrl.FunctionArgument, ShowDiagnosticsArg) && ShowDiagnosticsArg != null)
            {
                var arg = ctrl.FunctionArgument as EnumArgument;
                SetShowDiagnostics(arg);
            }
            else
            {
                try
                {
                    // Make sure the internal settings are called before OCR Max
                    InSight.GetInternalIsp().SendRunSingleRun(Setter.Expression, false, false);
                    // Force a run after editing OCR max
                    InSight.GetInternalIsp().SendRunSingleRun(Expression, false, true);

                    // The event is raised only when both runs succeed; if either run fails, its
                    // message is shown and the event is skipped.
                    if (ProcessArgumentUpdatesEvent != null)
                    {
                        ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from either run is shown, not only communication errors, and
                    // the method still goes on to recompute row enablement.
                    mView.ShowMessage(
                          Resources.InSightDisplay.ErrorCaption
                        , ex.Message
                        , Controls.Internal.SolmetorMessageBoxButtons.OK
                        , Controls.Internal.SolmetorMessageBoxIcons.Error);
                }
            }

            // Row enablement is recomputed from the current Setter and external-settings state
            // after every accepted change, including changes to the two enum arguments.
            EnableArgumentControls();
        }
        #endregion Event Handling

        #endregion Methods
        #region Fields

        private readonly ISegmentationView mView;

        /// <summary>
        /// Controls in creation order; the enum-control lookups scan this list by argument
        /// reference.
        /// </summary>
        private readonly List<IFunctionArgumentControl> mControls = new List<IFunctionArgumentControl>();

        /// <summary>
        /// Used only by ExportToCell, which does nothing while it is null.
        /// </summary>
        public SolmetorInSightDisplay Display { get; set; }

        private SolmetorInSight mInSight;
        private bool mInitialized;
        /// <summary>
        /// True only while Initialize or Refresh is writing values into controls.
        /// </summary>
        private bool mInitialingControls;
        /// <summary>
        /// Image-output argument text captured when the segmentation tab was selected. It is
        /// non-null only until the tab is unselected, and while it is set that argument takes
        /// values from the user instead of from sensor events.
        /// </summary>
        private string mOriginalOutputImageExpression;
        /// <summary>
        /// Diagnostics counterpart of mOriginalOutputImageExpression, with the same lifetime and
        /// effect.
        /// </summary>
        private string mOriginalShowDiagnosticsExpression;

        /// <summary>
        /// Keeps track of the last OCR Max argument updates in order to keep the GUI in sync with
        /// the internal implementation of the OCR Max tool, which eventually tells the camera to 
        /// invalidate itself.
        /// </summary>
        private readonly Dictionary<int, ArgIntegerEventArgs> mLastArgUpdates = new Dictionary<int, ArgIntegerEventArgs>();
        
        /// <summary>
        /// Starts true and is recomputed each time a non-null connection is assigned.
        /// </summary>
        private bool mResetSupportedBySensor = true;

        #endregion Fields

        //--------------------------------------------------
        //
        //  Properties
        //
        //--------------------------------------------------

        #region Properties

        /// <summary>
        /// Gets or sets SolmetorInSight.
        /// </summary>
        public SolmetorInSight InSight
        {
            get
            {
                return mInSight;
            }
            set
            {
                // Handlers are detached from the previous connection before they are attached to
                // the new one, so assigning again, even the same instance, leaves one subscription
                // per event.
                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().Expression -= InSight_Expression;
                    mInSight.GetInternalIsp().ArgInteger -= InSight_ArgInteger;
                }

                mInSight = value;

                if (mInSight != null)
                {
                    mInSight.GetInternalIsp().Expression += InSight_Expression;
                    mInSight.GetInternalIsp().ArgInteger += InSight_ArgInteger;

                    // The reset command is later enabled only if this lookup found the reset
                    // function.
                    mResetSupportedBySensor = mInSight.GetInternalIsp().FunctionTable.FindFunction(OcrMaxDialog.OcrMaxResetSettings) != null;
                }
            }
        }

        /// <summary>
        /// Gets the setter being edited.
        /// </summary>
        public OcrMaxSetter Setter { get; private set; }

        /// <summary>
        /// Gets the Expression of the OCR Max item being edited.
        /// </summary>
        public string Expression { get; private set; }

        /// <summary>
        /// Gets the cell location being edited.
        /// </summary>
        public SolmetorCellLocation CellLocation { get; set; }

        #endregion Properties

        /// <summary>
        /// Opens a cell-reference picker for one cell; the user's choice comes back through the
        /// OnRangeSelected callback.
        /// </summary>
        public void ExportToCell()
        {
            if (Display == null)
                return;

            // The range starts as 1 by 1 at row 0, column 0, with absolute row and column and
            // resizing turned off, so the selection stays a single cell.
            var whaleCell = new SolmetorReferenceRange();
            whaleCell.Range = new SolmetorCellRange(0, 0, 1, 1);
            whaleCell.AbsoluteColumn = true;
            whaleCell.AbsoluteRow = true;
            whaleCell.AllowResize = false;
            Display.EditCellReferences(new SolmetorReferenceRange[] { whaleCell }, null,
                OnRangeSelected, SolmetorCellRange.Empty);
        }

        /// <summary>
        /// Occurs when cell references are selected.
        /// </summary>
        /// <param name="sender">object that called this method.</param>
        /// <param name="args">Cell reference to move to the given location.</param>
        private void OnRangeSelected(object sender, Controls.Display.SolmetorEditEventArgs args)
        {
            // Cancelling, a missing expression, and a selection that is empty or not a
            // reference-range array all end without any change.
            if (!args.Accept)
            {
                return;
            }
            if (string.IsNullOrEmpty(Expression))
            {
                return;
            }

            SolmetorReferenceRange[] refRanges = args.Value as SolmetorReferenceRange[];
            if (refRanges == null)
            {
                return;
            }
            if (refRanges.Length < 1)
            {
                return;
            }
            // Only the first selected range is used.
            var location = refRanges[0].Range.Location;

            // The settings are written into the chosen cell first; if the user declines the
            // overwrite or the write fails, the tool expression is left unchanged.
            if (!ExportExternalSettings(location))
            {
                return;
            }

            // Points the tool's settings argument at the chosen cell, using the location text from
            // ToString(true, true).
            string newExpr = SolmetorParse.ReplaceArg(Expression, OcrMaxSettingsIndex, location.ToString(true, true));
            try
            {
                // The index is read again from the current Expression, and the row and column
                // arrays each hold the single chosen location.
                int index = OcrMaxSettingsIndex;
                // Note: Argument changes are sent separately from row changes, and are set after applying
                InSight.GetInternalIsp().SendRunSingleChange(newExpr, (short)1, (short)0, (short)index, (short)index, new short[] { (short)location.Row }, new short[] { (short)location.Column }, null, (short)0);

                if (ProcessArgumentUpdatesEvent != null)
                {
                    ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                }
            }
            catch (SolmetorCommunicationException ex)
            {
                // Only communication errors are caught here; any other exception leaves this
                // callback.
                mView.ShowMessage(Resources.InSightDisplay.ErrorCaption, ex.Message, Controls.Internal.SolmetorMessageBoxButtons.OK, Controls.Internal.SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Returns true only when the settings expression was written. Cancel on the overwrite
        /// prompt returns false, and so does a communication failure, which shows no message.
        /// </summary>
        private bool ExportExternalSettings(SolmetorCellLocation location)
        {
            //Prompt user to overwrite if cell is not empty.
            SolmetorCell cell = InSight.Results.Cells[location];
            // A non-null cell in the results counts as occupied, and the user must confirm the
            // overwrite.
            if (cell != null)
            {
                var result =
                    mView.ShowMessage(
                        Resources.InSightDisplay.Warning
                        , string.Format(Resources.InSightDisplay.OcrMaxSettingsCellInUseWarning, location.ToString())
                        , Controls.Internal.SolmetorMessageBoxButtons.OKCancel
                        , Controls.Internal.SolmetorMessageBoxIcons.Warning);
                if (result != Controls.Internal.SolmetorDialogResult.OK)
                {
                    return false;
                }
            }

            var ocrSettingsFunction = InSight.GetInternalIsp().FunctionTable.FindFunction(OcrMaxDialog.OcrMaxSettings);
            // The setter renders its current values as an expression of the settings function
            // found in the function table.
            string expression = Setter.ConvertToOcrMaxSettingsExpression(ocrSettingsFunction);

            try
            {
                // The target cell is cleared through the undo handler before the new expression is
                // set.
                InSight.GetInternalIsp().UndoHandler.SendClear(new SolmetorCellRange(location));
                InSight.GetInternalIsp().SetExpression(location, expression, false);
                return true;
            }
            catch (SolmetorCommunicationException)
            {
                return false;
            }
        }

        /// <summary>
        /// First cache the current expression of the OCR tool within the SPMP.
        /// </summary>
        public void OnSegmentationTabSelected()
        {
            // With no connection or an offline one, both caches stay null, so the two enum
            // arguments keep following sensor events and user edits to them are not sent.
            if (mInSight == null || mInSight.State == SolmetorInSightState.Offline)
            {
                return;
            }

            //Update the GUI with the latest values.
            foreach (ArgIntegerEventArgs e in mLastArgUpdates.Values)
            {
                // This replay must come before the caching below, because once the originals are
                // cached UpdateControlValue ignores values for these rows.
                UpdateControlValue(e, true);
            }

            if (ImageOutputArg != null)
            {
                int index = ImageOutputArg.FunctionIndex;
                // Captures the argument text now in the tool expression so
                // OnSegmentationTabUnselected can write it back; from here on, user edits to this
                // argument are sent to the sensor.
                mOriginalOutputImageExpression = SolmetorParse.FindArg(Expression, index);
            }

            if (ShowDiagnosticsArg != null)
            {
                int index = ShowDiagnosticsArg.FunctionIndex;
                mOriginalShowDiagnosticsExpression = SolmetorParse.FindArg(Expression, index);
            }
        }

        /// <summary>
        /// Revert the segmentation arguments i.e. output image, show diagnostics to their original 
        /// state.
        /// </summary>
        public void OnSegmentationTabUnselected()
        {
            // Same guard as on selection; returning here skips the finally block, so the caches
            // are not cleared.
            if (mInSight == null || mInSight.State == SolmetorInSightState.Offline)
            {
                return;
            }

            try
            {
                // Records whether any cached text was applied, so the sensor is run only when
                // something is restored.
                bool argsRestored = false;
                var expression = Expression;

                if (expression == null)
                {
                    // Returning inside the try still runs the finally block, which clears both
                    // caches.
                    return;
                }

                if (ImageOutputArg != null && mOriginalOutputImageExpression != null)
                {
                    argsRestored = true;
                    int index = ImageOutputArg.FunctionIndex;
                    // Replacements are chained on the same local text, so with both caches set the
                    // expression is rewritten twice and sent in a single forced run.
                    expression = SolmetorParse.ReplaceArg(expression, index, mOriginalOutputImageExpression);
                }

                if (ShowDiagnosticsArg != null && mOriginalShowDiagnosticsExpression != null)
                {
                    argsRestored = true;
                    int index = ShowDiagnosticsArg.FunctionIndex;
                    expression = SolmetorParse.ReplaceArg(expression, index, mOriginalShowDiagnosticsExpression);
                }

                if (argsRestored)
                {
                    InSight.GetInternalIsp().SendRunSingleRun(expression, false, /*force*/ true);

                    if (ProcessArgumentUpdatesEvent != null)
                    {
                        ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is shown, and the finally block still clears the caches so that sensor
                // events update these controls again.
                mView.ShowMessage(
                    Resources.InSightDisplay.ErrorCaption
                    , ex.Message
                    , Controls.Internal.SolmetorMessageBoxButtons.OK
                    , Controls.Internal.SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                mOriginalOutputImageExpression = null;
                mOriginalShowDiagnosticsExpression = null;
            }
        }

        /// <summary>
        /// Writes one enum argument's selected code into the tool expression at its FunctionIndex
        /// and forces a run. Example: SelectedCode 3 at index 5 replaces argument 5 with the text
        /// "3"; the invariant culture keeps that text independent of the user's locale.
        /// </summary>
        private void SetOcrMaxArgument(EnumArgument arg)
        {
            if (mInSight == null || mInSight.State == SolmetorInSightState.Offline)
            {
                return;
            }

            if (arg == null)
                return;

            try
            {
                int index = arg.FunctionIndex;
                int value = arg.SelectedCode;

                // Expression is the tool's current expression as last reported by the sensor or
                // passed to Initialize.
                string expression = SolmetorParse.ReplaceArg(Expression, index,
                                               value.ToString(System.Globalization.CultureInfo.InvariantCulture));

                // Run changes, but do not interfere with cache results
                InSight.GetInternalIsp().SendRunSingleRun(expression, false, /*force*/ true);

                if (ProcessArgumentUpdatesEvent != null)
                {
                    ProcessArgumentUpdatesEvent(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                mView.ShowMessage(
                    Resources.InSightDisplay.ErrorCaption
                    , ex.Message
                    , Controls.Internal.SolmetorMessageBoxButtons.OK
                    , Controls.Internal.SolmetorMessageBoxIcons.Error);
            }
        }

        #region ShowDiagnostics

        private EnumArgument ShowDiagnosticsArg { get; set; }

        /// <summary>
        /// Scans mControls for the control built from this exact argument instance; returns null
        /// when the argument or its control is missing, or when that control is not an
        /// EnumArgumentControl.
        /// </summary>
        private EnumArgumentControl ShowDiagnosticsControl
        {
            get
            {
                if (ShowDiagnosticsArg == null)
                {
                    return null;
                }

                foreach (IFunctionArgumentControl control in mControls)
                {
                    if (ReferenceEquals(control.FunctionArgument, ShowDiagnosticsArg))
                    {
                        return control as EnumArgumentControl;
                    }
                }

                return null;
            }
        }

        private void SetShowDiagnostics(EnumArgument enumArg)
        {
            // Diagnostics edits are sent only while the tab has cached the original text, which
            // OnSegmentationTabUnselected later restores.
            if (mOriginalShowDiagnosticsExpression == null)
            {
                return;
            }
            SetOcrMaxArgument(enumArg);
        }

        /// <summary>
        /// Copies the argument's selected item into its control; it is called directly during
        /// initialization and replay, and through SafeUpdateShowDiagnosticsControl for events.
        /// </summary>
        private void UpdateShowDiagnosticsControl()
        {
            if (ShowDiagnosticsArg == null)
            {
                return;
            }

            var control = ShowDiagnosticsControl;
            if (control == null) { return; }

            // The control shows whatever item the argument reports as selected after Value was set
            // from the event.
            control.SelectedValue = ShowDiagnosticsArg.SelectedItem;
        }

        /// <summary>
        /// Same gating as SafeUpdateExternalSettings: nothing happens before Initialize finishes,
        /// and calls made off the UI thread are queued with BeginInvoke.
        /// </summary>
        private void SafeUpdateShowDiagnosticsControl()
        {
            if (!mInitialized)
            {
                return;
            }

            if (mView.InvokeRequired)
            {
                mView.BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateShowDiagnosticsControl));
            }
            else
            {
                UpdateShowDiagnosticsControl();
            }
        }
        #endregion ShowDiagnostics

        #region OutputImage

        private EnumArgument ImageOutputArg { get; set; }

        /// <summary>
        /// Same lookup as ShowDiagnosticsControl, done for ImageOutputArg.
        /// </summary>
        private EnumArgumentControl ImageOutputControl
        {
            get
            {
                if (ImageOutputArg == null)
                {
                    return null;
                }

                foreach (IFunctionArgumentControl control in mControls)
                {
                    if (ReferenceEquals(control.FunctionArgument, ImageOutputArg))
                    {
                        return control as EnumArgumentControl;
                    }
                }

                return null;
            }

        }

        /// <summary>
        /// Same gating as SetShowDiagnostics, using the image-output cache.
        /// </summary>
        private void SetOutputImage(EnumArgument enumArg)
        {
            if (mOriginalOutputImageExpression == null)
            {
                return;
            }
            SetOcrMaxArgument(enumArg);
        }

        /// <summary>
        /// Image-output counterpart of UpdateShowDiagnosticsControl.
        /// </summary>
        private void UpdateImageOutputControl()
        {
            if (ImageOutputArg == null)
            {
                return;
            }

            var control = ImageOutputControl;
            if (control == null) { return; }

            control.SelectedValue = ImageOutputArg.SelectedItem;
        }

        /// <summary>
        /// Same gating and marshalling as SafeUpdateShowDiagnosticsControl.
        /// </summary>
        private void SafeUpdateImageOutputControl()
        {
            if (!mInitialized)
            {
                return;
            }

            if (mView.InvokeRequired)
            {
                mView.BeginInvoke(new System.Windows.Forms.MethodInvoker(UpdateImageOutputControl));
            }
            else
            {
                UpdateImageOutputControl();
            }
        }
        #endregion OutputImage

        /// <summary>
        /// Sends the reset function with argument 0 without forcing, then forces the tool
        /// expression to run, then raises ProcessArgumentUpdatesEvent as if arguments had changed;
        /// the view offers this command only when the sensor supports reset and the settings are
        /// not external.
        /// </summary>
        public void ResetSegmentationSettings()
        {
                InSight.GetInternalIsp().SendRunSingleRun(OcrMaxDialog.OcrMaxResetSettings + @"(0)", false, /*force*/ false);

                // Force a run after editing OCR max
                InSight.GetInternalIsp().SendRunSingleRun(Expression, false, /*force*/ true);

                // Simulate an argument update
                EventHandler eh = ProcessArgumentUpdatesEvent;
                // The handler was copied to a local before this check, so an unsubscription on
                // another thread between the check and the call cannot cause a null call.
                if (eh != null)
                {
                    eh(this, EventArgs.Empty);
                }
        }

    }

    /// <summary>
    /// Allows for training multiple characters at once.
    /// </summary>
    /// <remarks>
    /// The characters must be in segment index order.
    /// </remarks>
    internal class TrainSelectedCharactersDialog : Cognex.InSight.Controls.UI.Dialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        /// <summary>
        /// Keyed by segment index, so focus moves and the first-segment lookup can find a control
        /// from an index alone.
        /// </summary>
        readonly Dictionary<int, TrainSelectedControl> mCharacterControls = new Dictionary<int, TrainSelectedControl>();

        /// <summary>
        /// Starts at int.MaxValue so the first AddCharacter replaces it; if nothing was added, the
        /// Shown handler finds no control and does nothing.
        /// </summary>
        int mFirstSegmentIndex = int.MaxValue;

        public TrainSelectedCharactersDialog()
        {
            InitializeComponent();

            panel1.HorizontalScroll.Visible = true;
            panel1.HorizontalScroll.Enabled = false;

            // Starts empty, so readers get an empty array rather than null when OK was never
            // pressed.
            CharactersToTrain = new TrainCharacterData[0];
        }

        /// <summary>
        /// Adds a character image to allow training the character.
        /// </summary>
        /// <param name="segmentIndex">Index relative to whole expression of the image being trained.</param>
        /// <param name="image">Image to use for training.</param>
        /// <param name="currentLabel">Current training (if any) of the character. Displayed to the user.</param>
        public void AddCharacter(int segmentIndex, Image image, string currentLabel)
        {
            // Keeps the smallest index seen. Example: adding 12, then 9, then 15 leaves 9, and
            // that control gets focus when the dialog is shown.
            mFirstSegmentIndex = Math.Min(mFirstSegmentIndex, segmentIndex);

            var ctrl = new TrainSelectedControl
            {
                SegmentIndex = segmentIndex,
                CharacterImage = image,
                CurrentValue = currentLabel,
            };
            mCharacterControls[segmentIndex] = ctrl;
            panel1.Controls.Add(ctrl);
            ctrl.Parent = panel1;
            // Each control reports typed characters so that focus can move on to the next one.
            ctrl.CharacterEntered += ctrl_CharacterEntered;

            // The layout is redone after each add because every width depends on the aspect ratios
            // of all the controls.
            UpdateCharacterControlLayout();
        }

        public TrainCharacterData[] CharactersToTrain { get; private set; }

        IEnumerable<TrainSelectedControl> CharacterControls
        {
            get
            {
                return mCharacterControls.Values;
            }
        }

        void ActionOnCharacterControl(int segmentIndex, Action<TrainSelectedControl> action)
        {
            TrainSelectedControl control;
            if (mCharacterControls.TryGetValue(segmentIndex, out control))
                action(control);
        }

        /// <summary>
        /// Works in two passes. The first gives each control that has an image the common height
        /// and reads its preferred aspect ratio, keeping the smallest nonzero one. The second
        /// places every control left to right at that height, with a width computed from that
        /// ratio.
        /// </summary>
        void UpdateCharacterControlLayout()
        {
            try
            {
                panel1.SuspendLayout();

                // Layout
                int xLoc = panel1.DisplayRectangle.Left;
                int top = panel1.DisplayRectangle.Top;
                // Client height minus the vertical padding and 2 more pixels; for example, a
                // height of 100 with padding 4 at top and bottom gives 90.
                int height = panel1.ClientRectangle.Height - (panel1.Padding.Vertical + 2);

                // Since a control should be the same width as other images set in the same proportions,
                // we must find the minimum of all proportions, and use that width.
                double minAR = double.MaxValue;
                foreach (TrainSelectedControl ctrl in CharacterControls)
                {
                    if (ctrl.CharacterImage == null)
                    {
                        continue;
                    }
                    double ar = 0.0;
                    ctrl.Height = height;
                    int ctrlWidth = ctrl.CalculatePreferredWidth(out ar);
                    // A zero ratio is left out of the minimum.
                    if (ar != 0.0)
                    {
                        minAR = Math.Min(minAR, ar);
                    }
                }

                // Now that we've determined the minimum preferred aspect ratio, apply the width, position, and height to each item.
                foreach (TrainSelectedControl ctrl in CharacterControls)
                {
                    ctrl.Location = new Point(xLoc, top);
                    ctrl.Height = height;
                    ctrl.Width = ctrl.CalculateWidth(minAR);
                    // Example: two controls 40 wide with horizontal margins totalling 6 start at
                    // Left and at Left + 46.
                    xLoc += ctrl.Width + ctrl.Margin.Horizontal;
                }
            }
            finally
            {
                // In finally, so the panel resumes layout even when a width calculation throws.
                panel1.ResumeLayout();
            }
        }

        /// <summary>
        /// Builds the result from controls with a non-empty label, taking only its first character.
        /// Example: labels "A", "" and "XY" on segments 3, 4 and 5 give (3, 'A') and (5, 'X').
        /// </summary>
        protected override void HandleOkayPressed(CancelEventArgs e)
        {
            var chars = new List<TrainCharacterData>();
            foreach (TrainSelectedControl ctrl in CharacterControls)
            {
                if (!string.IsNullOrEmpty(ctrl.NewLabel))
                {
                    chars.Add(new TrainCharacterData { SegmentIndex = ctrl.SegmentIndex, Label = ctrl.NewLabel[0] });
                }
            }
            CharactersToTrain = chars.ToArray();
        }

        private void panel1_SizeChanged(object sender, EventArgs e)
        {
            // Heights and positions are recomputed whenever the panel is resized.
            UpdateCharacterControlLayout();
        }

        private void TrainSelectedCharactersDialog_Shown(object sender, EventArgs e)
        {
            // The lowest segment index receives the initial focus.
            ActionOnCharacterControl(mFirstSegmentIndex, c =>
                {
                    c.Focus();
                });
        }

        void ctrl_CharacterEntered(object sender, TrainSelectedControl.CharacterEnteredEventArgs e)
        {
            // After a character is typed, focus moves to the next tab stop after that segment's
            // control and wraps to the first at the end.
            ActionOnCharacterControl(e.SegmentIndex, c =>
                {
                    SelectNextControl(c, forward: true, tabStopOnly: true, nested: true, wrap: true);
                });
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container along with the dialog.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: a three-row table holding the caption label, the bordered
        /// panel that hosts the character controls, and the OK/Cancel panel. It also hooks panel
        /// resizing to the relayout and Shown to the initial focus, while text, sizes and placement
        /// come from the resource file through ApplyResources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainSelectedCharactersDialog));
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Name = "panel1";
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // TrainSelectedCharactersDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TrainSelectedCharactersDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Shown += new System.EventHandler(this.TrainSelectedCharactersDialog_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
#pragma warning restore CS0618 // use of obsolete methods
}
