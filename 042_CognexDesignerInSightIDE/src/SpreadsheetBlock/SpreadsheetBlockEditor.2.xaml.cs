/*
 * Links a spreadsheet editor to the tool block it edits, and keeps pins, cell-name entries, action
 * states and displayed results in step with that block. OnSubjectChanged sets SpreadsheetBlock.
 * That setter passes the block's spreadsheet to the editor, builds a TagGenerator (whose setter
 * subscribes every input and output pin) and creates a results provider. The provider's
 * ResultsChanged event drives rendering. Rendering runs on whatever thread raises that event,
 * waits on the display, and hands DisplayResults and DisplayBlockTimeResults to the dispatcher,
 * with the renderInProcess flag guarding against overlap. The pin actions work on the display's
 * selected range by writing cell attributes to the sheet, and UpdateActions enables them from that
 * same range.
 */
namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Input;

    using Cognex.Designer.Core;
    using Cognex.Designer.Editor.Modes;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.InSight.IDE.Actions;
    using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
    using Cognex.Designer.InSight.IDE.Properties;
    using Cognex.Designer.Remote;
    using Cognex.Designer.Sequences;
    using Cognex.Designer.Sequences.IDE;
    using Cognex.Designer.Sequences.IDE.Internal.Debugging;
    using Cognex.Extensions;
    using Cognex.InSight;
    using Cognex.InSight.Cell;
    using Cognex.InSight.Controls;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.ViewModels;

    using Sequence = Cognex.Designer.Sequences.Internal.Sequence;
    using Task = Cognex.Designer.Sequences.Internal.Task;

    public partial class SpreadsheetBlockEditor : DocumentEditor, ISpreadsheetEditorContainer, IDisplayActionTarget,
                                                  ICellNameEntryCollectionFactory, ITaskFilmstripTarget,
                                                  DisplayPersistence.IPersistenceCommandHost, IRunModeAllowed
    {
        /// <summary>
        /// Forwarded unchanged from the embedded spreadsheet editor; this container adds no rule of
        /// its own.
        /// </summary>
        public bool IsRunModeAllowed => SpreadsheetEditor.IsRunModeAllowed;

        /// <summary>
        /// Any display state change can change CanPlayback, because playback requires the display
        /// to be Online.
        /// </summary>
        private void OnDisplayStateChanged(object sender, SolmetorDisplayStateChangedEventArgs e)
        {
            this.UpdateRunMode();
        }

        /// <summary>
        /// Undoes AttachInSight and must see the same InSight object that was attached; if the
        /// editor's InSight is already null, the handlers are left as they are.
        /// </summary>
        private void DetachInSight()
        {
            if (this.SpreadsheetEditor.InSight == null)
                return;

            this.SpreadsheetEditor.InSight.StateChanged -= this.OnInSightStateChanged;
            this.SpreadsheetEditor.InSight.ResultsChanged -= this.OnInSightResultsChanged;
        }

        /// <summary>
        /// After subscribing, both handlers are called once with null arguments so pins, entries
        /// and action states match the current state at once. Neither handler reads its arguments,
        /// so null is accepted.
        /// </summary>
        private void AttachInSight()
        {
            if (this.SpreadsheetEditor.InSight == null)
                return;

            this.SpreadsheetEditor.InSight.StateChanged += this.OnInSightStateChanged;
            this.SpreadsheetEditor.InSight.ResultsChanged += this.OnInSightResultsChanged;
            this.OnInSightStateChanged(this, null);
            this.OnInSightResultsChanged(this, null);
        }

        /// <summary>
        /// Rebuilds cell-name entries from the current results; UpdatePins itself returns early
        /// when disconnected or when there are no results.
        /// </summary>
        private void OnInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            this.UpdatePins();
        }

        /// <summary>
        /// Order matters here. Entries are refreshed from the new results before their editability
        /// is set from the display's RunMode, and UpdateActions then checks the selection against
        /// those same results.
        /// </summary>
        private void OnInSightResultsChanged(object sender, EventArgs e)
        {
            this.CellNameEntryCollection.UpdateEntriesFromInSightResults();
            this.CellNameEntryCollection.UpdateIsEditable(this.Display.RunMode);
            this.UpdateActions(this.SpreadsheetEditor);
        }

        public SpreadsheetEditor SpreadsheetEditor => this.spreadsheetEditor;

        public InSightToolBlock SpreadsheetBlock
        {
            get { return this.spreadsheetBlock; }
            set
            {
                // The old block's generator and provider are cleared while spreadsheetBlock still
                // points at it, because UnsubscribePins reads SpreadsheetBlock to find the pins to
                // detach. Assigning null leaves the editor with no spreadsheet, generator or
                // provider.
                if (this.spreadsheetBlock != null)
                {
                    this.TagGenerator = null;
                    this.ResultsProvider = null;
                }

                this.spreadsheetBlock = value;
                this.SpreadsheetEditor.Spreadsheet = value?.Spreadsheet;

                if (this.spreadsheetBlock == null)
                    return;

                // Creating the generator subscribes the new block's pins through the TagGenerator
                // setter. The factory result is cast, so it must implement IBlockResultsProvider.
                this.TagGenerator = new TagGenerator(this.spreadsheetBlock);
                this.ResultsProvider = (IBlockResultsProvider)this.resultProviderFactory.CreateResultsProviderFor(this.spreadsheetBlock);
            }
        }

        /// <summary>
        /// Display persistence stores its dictionary directly on the block, so both Save and Load
        /// need SpreadsheetBlock to be set.
        /// </summary>
        public void Save(Dictionary<string, object> data)
        {
            this.spreadsheetBlock.DisplayParametersRaw = data;
        }

        public Dictionary<string, object> Load()
        {
            return this.spreadsheetBlock.DisplayParametersRaw;
        }

        public SolmetorInSightDisplay Display => this.SpreadsheetEditor.Display;

        public ActionVisibility ActionVisibility => this.SpreadsheetEditor.ActionVisibility;

        public ISpreadsheetContainer SpreadsheetContainer => this.SpreadsheetBlock;

        public TagGenerator TagGenerator
        {
            get { return this.tagGenerator; }
            private set
            {
                // All pin subscription changes go through this setter. Clearing or replacing the
                // generator unsubscribes every pin of the current SpreadsheetBlock, and a non-null
                // value subscribes them again.
                if (this.tagGenerator != null)
                    this.UnsubscribePins();

                this.tagGenerator = value;

                if (this.tagGenerator != null)
                    this.SubscribePins();
            }
        }

        public CellNameEntryCollection CellNameEntryCollection => this.SpreadsheetEditor.CellNameEntryCollection;

        /// <summary>
        /// Returns a scope object. Callers wrap a method body in using so the trace spans entry and
        /// exit, with the method name supplied by CallerMemberName.
        /// </summary>
        private IDisposable TraceFunction([CallerMemberName] string functionName = "")
        {
            return TracePlugIn.Info.TraceFunction(functionName);
        }

        /// <summary>
        /// Adds the spreadsheet's trace id to the message when the block has a spreadsheet. It
        /// reads SpreadsheetBlock either way, so a block must be set.
        /// </summary>
        private void EmitProcessingError(string message)
        {
            var text = this.SpreadsheetBlock.Spreadsheet == null
                           ? message
                           : this.SpreadsheetBlock.Spreadsheet.TraceId(message);
            TracePlugIn.Error.TraceMessage(text);
        }

        /// <summary>
        /// The editor is updated first so its state is current before CanPlayback is recomputed.
        /// Entering any mode other than Design replaces the results provider with a new one, and
        /// the setter disposes the old one. Returning to Design keeps the existing provider.
        /// </summary>
        protected override void OnDevEnvModeChanged(object sender, DevEnvModeChangedEventArgs args)
        {
            this.SpreadsheetEditor.OnDevEnvModeChanged(sender, args);
            this.UpdateRunMode();

            if (args.Mode == DevEnvMode.Design)
                return;

            this.ResultsProvider = this.spreadsheetBlock != null
                                       ? (IBlockResultsProvider)this.resultProviderFactory.CreateResultsProviderFor(this.spreadsheetBlock)
                                       : null;
        }

        /// <summary>
        /// Keeps this editor visible while the environment is in test mode.
        /// </summary>
        protected override bool GetIsVisibleInTestMode()
        {
            return true;
        }

        /// <summary>
        /// Reports changes if either the spreadsheet editor or the base document has any.
        /// </summary>
        protected override bool GetHasContentChanged()
        {
            return this.SpreadsheetEditor.GetHasContentChanged() || base.GetHasContentChanged();
        }

        /// <summary>
        /// Spreadsheet content is saved before the base document save, and the base result is
        /// returned.
        /// </summary>
        protected override bool SaveChanges()
        {
            this.SpreadsheetEditor.SaveChanges();
            return base.SaveChanges();
        }

        /// <summary>
        /// The spreadsheet editor closes before the base close, and the display control closes
        /// last, all inside one trace scope.
        /// </summary>
        protected override void OnClose()
        {
            using (this.TraceFunction())
            {
                this.SpreadsheetEditor.Close();
                base.OnClose();
                this.SpreadsheetEditor.CloseDisplayControl();
            }
        }

        /// <summary>
        /// A subject that is not an InSightToolBlock becomes null, which clears the generator, the
        /// provider and the editor's spreadsheet through the SpreadsheetBlock setter.
        /// </summary>
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            this.SpreadsheetBlock = this.Subject as InSightToolBlock;
        }

        /// <summary>
        /// Only the current document accepts user input on its display; if there is no display yet,
        /// nothing changes.
        /// </summary>
        protected override void OnCurrentDocumentChanged(bool isCurrent)
        {
            if (this.Display == null)
                return;

            this.Display.DisableUserInput = !isCurrent;
        }

        public IBlockResultsProvider ResultsProvider
        {
            get { return this.resultsProvider; }
            set
            {
                // Replacing the provider unsubscribes and disposes the previous one, so a provider
                // assigned here is owned by this editor. It must also implement IDisposable for
                // that cast to succeed.
                if (this.resultsProvider != null)
                {
                    this.resultsProvider.ResultsChanged -= this.BlockResultProviderOnResultsChanged;
                    ((IDisposable)this.resultsProvider).Dispose();
                    this.resultsProvider = null;
                }

                if (value != null)
                    TracePlugIn.Info.TraceMessage("Results provider attached.");
                else
                    TracePlugIn.Info.TraceMessage("Results provider cleared.");

                this.resultsProvider = value;

                if (this.resultsProvider == null)
                    return;

                this.resultsProvider.ResultsChanged += this.BlockResultProviderOnResultsChanged;
            }
        }

        /// <summary>
        /// The event path always waits on the display's image update.
        /// </summary>
        private void BlockResultProviderOnResultsChanged(object sender, System.EventArgs e)
        {
            this.BlockResultProviderOnResultsChanged(true);
        }

        /// <summary>
        /// renderInProcess stops a ResultsChanged that arrives mid-render from starting another
        /// render. The overlapping call is logged and dropped, not queued, and the flag is cleared
        /// in finally even when a step throws. Nothing renders without result data or while the
        /// block's InSight is missing or NotConnected.
        /// </summary>
        private void BlockResultProviderOnResultsChanged(bool wait = true)
        {
            using (this.TraceFunction())
            {
                if (renderInProcess)
                {
                    this.EmitProcessingError("Spreadsheet rendering is already in progress.");
                    return;
                }

                try
                {
                    var data = this.resultsProvider.Results?.Data;
                    if (data == null)
                        return;

                    if (this.SpreadsheetBlock.InSight == null)
                        return;

                    if (this.SpreadsheetBlock.InSight.State == SolmetorInSightState.NotConnected)
                        return;

                    renderInProcess = true;

                    // The first wait lets any pending image update finish. Dispatcher.Invoke then
                    // returns when DisplayResults reaches its first await or ends, since that
                    // method is async void. The second wait checks, within
                    // Spreadsheet.DisplayResultsTimeout, that the update it triggered completed; a
                    // timeout is only logged.
                    if (wait)
                        this.Display.WaitForImageUpdateComplete(Spreadsheet.DisplayResultsTimeout);

                    this.Dispatcher.Invoke(new Action<BlockStatus, bool>(this.DisplayResults), this.resultsProvider.Results, wait);

                    if (wait && !this.Display.WaitForImageUpdateComplete(Spreadsheet.DisplayResultsTimeout))
                        this.EmitProcessingError("Could not verify that the display update completed.");

                    // The processing-time label is updated after the results, reading Results from
                    // the provider again.
                    this.Dispatcher.Invoke(new Action<BlockStatus>(this.DisplayBlockTimeResults), this.resultsProvider.Results);
                }
                finally
                {
                    renderInProcess = false;
                }
            }
        }

        /// <summary>
        /// Runs on the dispatcher. Exceptions are traced here because an async void method has no
        /// caller to receive them.
        /// </summary>
        private async void DisplayResults(BlockStatus blockStatus, bool wait = true)
        {
            using (this.TraceFunction())
            {
                if (blockStatus?.Data == null)
                {
                    this.EmitProcessingError("Unable to display spreadsheet results.");
                    return;
                }

                if (this.SpreadsheetBlock.InSight == null)
                    return;

                if (this.SpreadsheetBlock.InSight.State == SolmetorInSightState.NotConnected)
                    return;

                try
                {
                    // While a property sheet edit is in progress and has a last expression, that
                    // expression is run again instead of updating the sheet result.
                    if (this.SpreadsheetBlock.InSight.PropSheet?.LastPropertySheetResult?.Expression != null
                        && this.SpreadsheetBlock.InSight.PropSheet.IsEditInProgress)
                    {
                        await this.RunPropertySheetAsync();
                        // Resetting the image-update-complete state after the rerun is what the
                        // caller's second wait then observes.
                        this.Display.ResetImageUpdateComplete();
                        return;
                    }

                    // The ActiveDisplayNum entry picks which sheet result to update; if it is not
                    // a Ref, nothing is updated or reset.
                    var expression = blockStatus.Data[SolmetorDisplayDefs.cProperty_ActiveDisplayNum] as Ref;
                    if (expression != null)
                    {
                        this.SpreadsheetBlock.InSight.CogSocket.Sheet.UpdateSheetResult(expression.Url);
                        this.Display.ResetImageUpdateComplete();
                    }
                }
                catch (Exception ex)
                {
                    TracePlugIn.Error.TraceException(ex);
                }
            }
        }

        /// <summary>
        /// Awaited by DisplayResults so ResetImageUpdateComplete runs only after the property sheet
        /// run has finished.
        /// </summary>
        private async System.Threading.Tasks.Task RunPropertySheetAsync()
        {
            await this.SpreadsheetBlock.InSight.PropSheet.RunAsync(
                this.SpreadsheetBlock.InSight.PropSheet.LastPropertySheetResult.Expression);
        }

        /// <summary>
        /// Shows ProcessingTime with three decimals, so 12.3456 becomes "12.346 ms."; a null status
        /// or null data shows nothing.
        /// </summary>
        private void DisplayBlockTimeResults(BlockStatus blockStatus)
        {
            using (this.TraceFunction())
            {
                if (blockStatus == null)
                    return;

                var data = blockStatus.Data;
                if (data == null)
                    return;

                this.SpreadsheetEditor.SetTimeTakenContent(string.Format("{0:0.000} ms.", blockStatus.ProcessingTime));
            }
        }

        #region GetEditsFromWebPages Binding

        public SolmetorAction GetEditsFromWebPages => this.getEditsFromWebPagesAction;

        /// <summary>
        /// Names each selected non-empty cell that has no name and can be an HMI graphic, sets its
        /// output flag and keeps its input flag. The attribute writes are awaited together, then a
        /// new result is requested so entries and actions refresh.
        /// </summary>
        private void DoGetEditsFromWebPages()
        {
            using (this.TraceFunction())
            {
                var existingShortNameList = new List<string>();
                var newList = new List<SolmetorCellInfo>();

                // Seeds the uniqueness list with names already in use, so generated names do not
                // clash with existing entries.
                foreach (var name in this.CellNameEntryCollection.StableEntries)
                {
                    existingShortNameList.Add(name.Name);
                }

                foreach (var cellLocation in this.Display.SelectedRange)
                {
                    var cell = this.SpreadsheetEditor.InSight.Results.Cells[cellLocation];
                    if (SolmetorCell.IsNullOrEmpty(cell) || !string.IsNullOrEmpty(cell.Name) || !cell.CanBeHmiGraphic())
                        continue;

                    var cellName = cell.Name;
                    if (string.IsNullOrEmpty(cellName))
                    {
                        cellName = this.SpreadsheetBlock.Spreadsheet.GetUniqueTagName(
                            existingShortNameList,
                            cell.GetTagBaseName(this.SpreadsheetEditor.InSight));
                        // Added at once so a later cell in the same selection cannot get the same
                        // generated name.
                        existingShortNameList.Add(cellName);
                    }

                    newList.Add(new SolmetorCellInfo(cellLocation, cellName, cell.Input, true));
                }

                this.ProcessCellInfoList(newList);
                this.SpreadsheetEditor.InSight.MakeNewResult(true, true);
            }
        }
        #endregion

        #region GetAsBlockInput

        public SolmetorAction GetAsBlockInput => this.getAsBlockInputAction;

        /// <summary>
        /// Marks each selected cell that can be an input pin as an input, keeping its output flag.
        /// Named cells keep their name, so a named output becomes both input and output; only
        /// unnamed cells get a unique name built from their input base name.
        /// </summary>
        private void DoGetAsBlockInput()
        {
            using (this.TraceFunction())
            {
                var existingShortNameList = new List<string>();
                var newList = new List<SolmetorCellInfo>();

                foreach (var name in this.CellNameEntryCollection.StableEntries)
                {
                    existingShortNameList.Add(name.Name);
                }

                foreach (var cellLocation in this.Display.SelectedRange)
                {
                    var cell = this.SpreadsheetEditor.InSight.Results.Cells[cellLocation];
                    // Unlike the web-page action, cells that already have a name are not skipped.
                    if (SolmetorCell.IsNullOrEmpty(cell) || !cell.CanBeInputPin())
                        continue;

                    var cellName = cell.Name;
                    if (string.IsNullOrEmpty(cellName))
                    {
                        cellName = this.SpreadsheetBlock.Spreadsheet.GetUniqueTagName(
                            existingShortNameList,
                            cell.GetInputBaseName(this.SpreadsheetEditor.InSight));
                        existingShortNameList.Add(cellName);
                    }

                    newList.Add(new SolmetorCellInfo(cellLocation, cellName, true, cell.Output));
                }

                this.ProcessCellInfoList(newList);

                this.SpreadsheetEditor.InSight.MakeNewResult(true, true);
            }
        }

        #endregion


        #region SetAsBlockOutput

        public SolmetorAction SetAsBlockOutput => this.setAsBlockOutputAction;

        /// <summary>
        /// Marks selected cells that can be output pins and have no error as outputs, keeping name
        /// and input flag. Unnamed cells get a unique name from their output base name, checked
        /// against existing entries and earlier picks in this loop.
        /// </summary>
        private void DoSetAsBlockOutput()
        {
            using (this.TraceFunction())
            {
                var newList = new List<SolmetorCellInfo>();

                var existingOutputShortNameList = new List<string>();

                foreach (var name in this.CellNameEntryCollection.StableEntries)
                {
                    existingOutputShortNameList.Add(name.Name);
                }

                foreach (var cellLocation in this.Display.SelectedRange)
                {
                    var cell = this.SpreadsheetEditor.InSight.Results.Cells[cellLocation];
                    if (SolmetorCell.IsNullOrEmpty(cell) || !cell.CanBeOutputPin() || cell.Error)
                        continue;

                    var cellName = cell.Name;
                    if (string.IsNullOrEmpty(cellName))
                    {
                        cellName = this.SpreadsheetBlock.Spreadsheet.GetUniqueTagName(
                            existingOutputShortNameList,
                            cell.GetOutputBaseName(this.SpreadsheetEditor.InSight));
                        existingOutputShortNameList.Add(cellName);
                    }

                    newList.Add(new SolmetorCellInfo(cellLocation, cellName, cell.Input, true));
                }

                this.ProcessCellInfoList(newList);

                this.SpreadsheetEditor.InSight.MakeNewResult(true, true);
            }
        }
        #endregion

        #region Publish As

        public SolmetorAction Publish => this.publishAction;

        /// <summary>
        /// Passes the selected range to PublishToWebPageHelper together with the block's
        /// spreadsheet and the web page service.
        /// </summary>
        private void DoPublish()
        {
            using (this.TraceFunction())
            {
                new PublishToWebPageHelper(this.SpreadsheetBlock.Spreadsheet, this.webPageService)
                    .PublishCellTags(this.Display.SelectedRange);
            }
        }

        #endregion

        #region Unpublish

        public SolmetorAction Unpublish => this.unpublishAction;

        /// <summary>
        /// Clears the name and both pin flags across the whole selection in one call. UpdateActions
        /// treats a cell as published only by whether it has a name, so this is what makes
        /// Unpublish apply.
        /// </summary>
        private void DoUnpublish()
        {
            this.SpreadsheetEditor.InSight.CogSocket.Sheet.ApplyCellAttributes(
                this.Display.SelectedRange,
                true,
                new DictionaryEntry(cProp_Name, string.Empty),
                new DictionaryEntry(cProp_Input, false),
                new DictionaryEntry(cProp_Output, false));
        }

        #endregion


        /// <summary>
        /// Starts one attribute write per cell so they run concurrently, then blocks the calling
        /// thread until all are done. Failures come back together from the Wait, are traced and
        /// swallowed, so callers go on to MakeNewResult either way.
        /// </summary>
        private void ProcessCellInfoList(List<SolmetorCellInfo> cellInfoList)
        {
            var tasks = new List<System.Threading.Tasks.Task>();
            foreach (var cellInfo in cellInfoList)
            {
                tasks.Add(this.SpreadsheetEditor.InSight.CogSocket.Sheet.ApplyCellAttributesAsync(
                    new SolmetorCellRange(cellInfo.Location),
                    new DictionaryEntry(cProp_Name, cellInfo.Name),
                    new DictionaryEntry(cProp_Input, cellInfo.Input),
                    new DictionaryEntry(cProp_Output, cellInfo.Output)));
            }

            var t = System.Threading.Tasks.Task.WhenAll(tasks);
            try
            {
                t.Wait();
            }
            catch (Exception ex)
            {
                TracePlugIn.Error.TraceException(ex);
            }
        }

        /// <summary>
        /// Adds an entry for each non-empty cell in the current results' cell info collection, then
        /// lets the collection settle its stable entries. When disconnected or without results,
        /// entries stay as they are.
        /// </summary>
        private void UpdatePins()
        {
            using (this.TraceFunction())
            {
                if (this.SpreadsheetEditor.InSight == null)
                    return;

                if (this.SpreadsheetEditor.InSight.State == SolmetorInSightState.NotConnected)
                    return;

                if (this.SpreadsheetEditor.InSight?.Results == null)
                    return;

                try
                {
                    foreach (SolmetorCellInfo cellInfo in this.SpreadsheetEditor.InSight.Results.Cells.CreateCellInfoCollection())
                    {
                        var cell = this.SpreadsheetEditor.InSight.Results.Cells[cellInfo.Location];
                        if (!SolmetorCell.IsNullOrEmpty(cell))
                        {
                            this.CellNameEntryCollection.AddCellEntryToList(cellInfo, cell);
                        }
                    }

                    this.CellNameEntryCollection.UpdateStableEntries();
                }
                catch (Exception ex)
                {
                    TracePlugIn.Error.TraceException(ex);
                }
            }
        }

        private void SubscribePins()
        {
            // Inputs come from the tool block, and Outputs are read through the Block base type;
            // each call also wires the pins already present.
            this.SubscribePinCollection(this.SpreadsheetBlock.Inputs);
            this.SubscribePinCollection(((Block)this.SpreadsheetBlock).Outputs);
        }

        private void UnsubscribePins()
        {
            this.UnsubscribePinCollection(this.SpreadsheetBlock.Inputs);
            this.UnsubscribePinCollection(((Block)this.SpreadsheetBlock).Outputs);
        }

        /// <summary>
        /// Besides subscribing to collection changes, it replays every existing pin as added so
        /// pins created earlier are wired too; a null collection is ignored.
        /// </summary>
        private void SubscribePinCollection(PinCollection pins)
        {
            if (pins == null)
                return;

            pins.PinsAdded += this.OnPinsAdded;
            pins.PinsRemoved += this.OnPinsRemoved;

            this.OnPinsAdded(null, new PinsChangedEventArgs(pins.Select(p => p.Value).ToArray()));
        }

        /// <summary>
        /// Mirrors SubscribePinCollection: existing pins are replayed as removed so their
        /// OperationChanged handlers are detached.
        /// </summary>
        private void UnsubscribePinCollection(PinCollection pins)
        {
            if (pins == null)
                return;

            pins.PinsAdded -= this.OnPinsAdded;
            pins.PinsRemoved -= this.OnPinsRemoved;

            this.OnPinsRemoved(null, new PinsChangedEventArgs(pins.Select(p => p.Value).ToArray()));
        }

        private void OnPinsAdded(object sender, PinsChangedEventArgs args)
        {
            args.Pins.ForEach(this.SubscribePin);
        }

        private void OnPinsRemoved(object sender, PinsChangedEventArgs args)
        {
            args.Pins.ForEach(this.UnsubscribePin);
        }

        /// <summary>
        /// Calls the handler once so the entry tag for this pin shows its current operation at
        /// once.
        /// </summary>
        private void SubscribePin(Pin pin)
        {
            if (pin == null)
                return;

            pin.OperationChanged += this.PinsOnOperationChanged;
            this.PinsOnOperationChanged(pin, null);
        }

        /// <summary>
        /// After detaching, the handler still runs once so the entry tag is refreshed for the pin
        /// that is leaving.
        /// </summary>
        private void UnsubscribePin(Pin pin)
        {
            if (pin == null)
                return;

            pin.OperationChanged -= this.PinsOnOperationChanged;
            this.PinsOnOperationChanged(pin, null);
        }

        /// <summary>
        /// Entries are found by pin name only, so a pin and an entry correspond only when their
        /// names match.
        /// </summary>
        private void PinsOnOperationChanged(object sender, EventArgs e)
        {
            if (!(sender is Pin pin))
                return;

            this.CellNameEntryCollection.UpdateEntryTag(pin.Name);
        }

        #region Tag Generator Support

        public CellNameEntryCollection CreateCellNameEntryCollection()
        {
            return new CellNameEntryCollection(this);
        }

        /// <summary>
        /// Delegates to the current TagGenerator, which exists only while a block is set.
        /// </summary>
        public void GenerateTag(Pin pin)
        {
            if (pin == null)
                return;

            TagGenerator.GetTag(pin);
        }

        /// <summary>
        /// Disconnects the tag for the pin being passed
        /// </summary>
        public void DisconnectTag(Pin pin)
        {
            if (pin == null)
                return;

            pin.Operation = null;
        }
        #endregion

        /// <summary>
        /// Builds the editor's context menu, starting with a separator. The input and output items
        /// are collapsed when the current view does not support the matching menu feature, and the
        /// web-page, export and watch items use actions owned by the editor, not this container.
        /// </summary>
        public List<ISpreadsheetContextMenuItem> CreateContextMenuItems(SpreadsheetEditor editor)
        {
            return new List<ISpreadsheetContextMenuItem>()
            {
                new Separator(),
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.CreateAWebPageFromSelectedCells,
                    Action = editor.PublishAsHmiControls,
                    AutomationId = "SpreadsheetContextMenu_PublishAs",
                },
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.GetAsBlockInput,
                    Action = this.GetAsBlockInput,
                    AutomationId = "SpreadsheetContextMenu_GetAsBlockInput",
                    Visibility = this.viewManager.CurrentView.IsMenuItemSupported(DisplayFeatures.MenuItem_BlockPinSetup) ? Visibility.Visible : Visibility.Collapsed
                },
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.SetAsBlockOutput,
                    Action = this.SetAsBlockOutput,
                    AutomationId = "SpreadsheetContextMenu_SetAsBlockOutput",
                    Visibility = this.viewManager.CurrentView.IsMenuItemSupported(DisplayFeatures.MenuItem_BlockSetAsOutput) ? Visibility.Visible : Visibility.Collapsed
                },
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.Publish,
                    Action = this.Publish,
                    AutomationId = "SpreadsheetContextMenu_PublishHmi",
                },
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.Unpublish,
                    Action = this.Unpublish,
                    AutomationId = "SpreadsheetContextMenu_UnpublishHmi",
                },
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.ExportCells,
                    Action = editor.ExportCells,
                    AutomationId = "SpreadsheetContextMenu_ExportCells",
                },
                new SolmetorActionContextMenuItem
                {
                    Header = Resources.WatchCell_2,
                    Action = editor.WatchCell,
                    AutomationId = "SpreadsheetContextMenu_WatchCell",
                }
            };
        }

        /// <summary>
        /// With no InSight, or when it is NotConnected, every action owned here is disabled.
        /// Otherwise each flag is an OR over the non-empty cells in the selected rectangle, and all
        /// flags stay false outside Design mode. A cell counts as input or output only if it also
        /// has a name.
        /// </summary>
        public void UpdateActions(SpreadsheetEditor editor)
        {
            if (editor.InSight == null || editor.InSight.State == SolmetorInSightState.NotConnected)
            {
                SolmetorAction.SetEnabled(this.GetEditsFromWebPages, false);
                SolmetorAction.SetEnabled(this.GetAsBlockInput, false);
                SolmetorAction.SetEnabled(this.SetAsBlockOutput, false);
                SolmetorAction.SetEnabled(this.Publish, false);
                SolmetorAction.SetEnabled(this.Unpublish, false);
                return;
            }

            bool canBePublished = false;
            bool canBeMadeIntoHmiGraphic = false;
            bool canBeInputPin = false;
            bool canBeOutputPin = false;
            bool canBeRemovedFromHmi = false;

            var isDesignMode = this.devEnvModeProvider.Mode == DevEnvMode.Design;

            // location is rewritten for each cell while rows and columns run from the selection
            // start to LastRow and LastColumn inclusive; a selection from row 2, column 1 to row
            // 3, column 2 checks four cells.
            var location = this.Display.SelectedRange.Location;
            if (editor.InSight.Results != null)
            {
                for (var row = this.Display.SelectedRange.Row; row <= this.Display.SelectedRange.LastRow; row++)
                {
                    location.Row = row;
                    for (var column = this.Display.SelectedRange.Column; column <= this.Display.SelectedRange.LastColumn; column++)
                    {
                        location.Column = column;

                        var cell = editor.InSight.Results.Cells[location];
                        if (SolmetorCell.IsNullOrEmpty(cell))
                            continue;

                        var hasName = !string.IsNullOrEmpty(cell.Name);
                        var isInput = hasName && cell.Input;
                        var isOutput = hasName && cell.Output;

                        canBePublished |= cell.IsPublishable() && isDesignMode;
                        canBeMadeIntoHmiGraphic |= cell.CanBeHmiGraphic() && !hasName && isDesignMode;
                        canBeInputPin |= cell.CanBeInputPin() && !isInput && isDesignMode;
                        canBeOutputPin |= cell.CanBeOutputPin() && !cell.Error && !isOutput && isDesignMode;
                        canBeRemovedFromHmi |= hasName && isDesignMode;
                    }
                }
            }

            SolmetorAction.SetEnabled(
                this.GetEditsFromWebPages,
                canBeMadeIntoHmiGraphic);
            SolmetorAction.SetEnabled(
                this.GetAsBlockInput,
                canBeInputPin && this.SpreadsheetBlock.CanAddInputs);
            SolmetorAction.SetEnabled(
                this.SetAsBlockOutput,
                canBeOutputPin && this.SpreadsheetBlock.CanAddOutputs);

            // Publish needs a selection with no named cell and at least one cell that could be an
            // allowed input or output or is publishable. For example, one unnamed input-capable
            // cell on a block that can add inputs enables Publish, while adding a named cell to
            // the selection disables Publish and enables Unpublish.
            SolmetorAction.SetEnabled(
                this.Publish,
                !canBeRemovedFromHmi
                && ((canBeInputPin && this.SpreadsheetBlock.CanAddInputs)
                    || (canBeOutputPin && this.SpreadsheetBlock.CanAddOutputs)
                    || canBePublished));
            SolmetorAction.SetEnabled(
                this.Unpublish,
                canBeRemovedFromHmi);
        }

        /// <summary>
        /// Runs the block, rendering all the results in the spreadsheet.
        /// </summary>
        public void Run(bool dirty)
        {
            if (this.Subject is InSightToolBlock block == false)
                return;

            var sequence = ((IProjectComponent)block).Parent as Sequence;
            if (sequence == null)
                return;

            var runner = (ISequenceRunner)this.sequenceRunnerFactory.CreateSequenceRunner(sequence);
            if (runner == null)
                return;

            // A dirty run starts the whole sequence; when it ends, the current document is
            // activated again, the runner is disposed and the spreadsheet is refreshed after
            // deploy. Each continuation runs however the previous step ended, and UI work goes
            // through the dispatcher.
            if (dirty)
                ((IComponentRunner)runner).Run()
                    .ContinueWith(t => this.Dispatcher.Invoke(new Action(this.documentManager.CurrentDocument.Activate)))
                    .ContinueWith(t => this.Dispatcher.Invoke(() =>
                        {
                            ((IDisposable)runner).Dispose();
                            this.SpreadsheetEditor.Spreadsheet.UpdateAfterDeploy();
                        }));
            else
                (runner as RemoteSequenceRunner)?.ReRun()
                    .ContinueWith(t => this.Dispatcher.Invoke(new Action(this.documentManager.CurrentDocument.Activate)))
                    .ContinueWith(t => this.Dispatcher.Invoke<bool>(this.SpreadsheetEditor.Display.Focus))
                    .ContinueWith(t => this.Dispatcher.Invoke(() => ((IDisposable)runner).Dispose()));
        }

        /// <summary>
        /// Playback needs an Online display and Design or Test mode; a missing display or mode
        /// provider gives false, because the null-propagated comparisons fail.
        /// </summary>
        private void UpdateRunMode()
        {
            this.CanPlayback =
                (this.Display?.State == SolmetorDisplayState.Online) && 
                ((this.DevEnvModeProvider?.Mode == DevEnvMode.Design) || (this.DevEnvModeProvider?.Mode == DevEnvMode.Test));
        }

        /// <summary>
        /// Returns the task containing this SpreadsheetEditor.
        /// </summary>
        public Task Task => ((IProjectComponent)this.SpreadsheetContainer)?.Parent as Task;

        public bool CanPlayback
        {
            get { return this.canPlayback; }
            set
            {
                // CanPlaybackChanged is raised only on a real change, so repeated UpdateRunMode
                // calls with the same outcome raise nothing.
                if (value == this.canPlayback) return;
                this.canPlayback = value;
                this.CanPlaybackChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CanPlaybackChanged;

        bool ISpreadsheetEditorContainer.IsActive => this.IsActive;

        /// <summary>
        /// The persistence host works on this control's own command bindings.
        /// </summary>
        CommandBindingCollection DisplayPersistence.IPersistenceCommandHost.CommandBindings => this.CommandBindings;
    }
}
