/*
 * Edits a spreadsheet tool block in a document window by wrapping a SpreadsheetEditor and tying it
 * to the block, the block's pins, its run results and the development environment's mode.
 * Assigning SpreadsheetBlock, which is driven by the document subject, creates a TagGenerator that
 * hooks the block's input and output pins. It also creates a results provider whose change events
 * push results onto the display through the UI dispatcher. State and results events from the
 * editor's InSight object rebuild the cell name entries and recompute which of the five
 * cell-tagging actions are enabled. Those actions read the display's selected range, choose unique
 * tag names, write cell attributes through the socket sheet and then request a new result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Cognex.Telvaren.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Project;
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.InSight.IDE.Actions;
using Cognex.Designer.InSight.IDE.Exports.Menu.Toolbars;
using Cognex.Designer.InSight.IDE.Exports.SequenceResults;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Sequences;
using Cognex.Designer.Sequences.IDE;
using Cognex.Designer.Sequences.IDE.Internal;
using Cognex.Designer.Sequences.IDE.Internal.Debugging;
using Cognex.Designer.WebHMI.IDE.HMIConverters;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Internal;
using Cognex.InSight.Remoting.Serialization;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    /// <summary>
    /// Interaction logic for SpreadsheetBlockEditor.xaml
    /// </summary>
    public partial class SpreadsheetBlockEditor : DocumentEditor, ISpreadsheetEditorContainer, IDisplayActionTarget, ICellNameEntryCollectionFactory, ITaskFilmstripTarget, IPersistenceCommandHost, IRunModeAllowed
    {
        /// <summary>
        /// Run mode permission comes entirely from the wrapped spreadsheet editor; this class adds
        /// no condition of its own.
        /// </summary>
        public Boolean IsRunModeAllowed
        {
            get { return SpreadsheetEditor.IsRunModeAllowed; }
        }

        #region Fields
        // Used to switch between setup and run modes
        readonly IDevEnvModeProvider mDevEnvModeProvider;
        // Creates the results providers for the Spreadsheet Block.
        readonly IResultProviderFactory mResultProviderFactory;
        // Handles starting and stopping sequences.
        readonly ISequenceRunnerFactory mSequenceRunnerFactory;
        // Provides a view (Grid, Workspace, etc.)
        readonly IDevEnvViewManager mViewManager;
        // Used to expose Web Pages.
        readonly IObjectToWebElementsConverter mObjectToWebElementsConverter;
        // For shell-specific operations.
        readonly IDocumentManager mDocumentManager;
        // Contains the Spreadsheet Block.
        InSightToolBlock? mSpreadsheetBlock;
        // Generates tags for the pins of the block.
        TagGenerator? mTagGenerator;
        // Set while block results are being displayed.
        Boolean mUpdatingResults;
        /// <summary>
        /// Cached playback state that changes only through the CanPlayback setter, so
        /// CanPlaybackChanged fires once for each real transition.
        /// </summary>
        Boolean mCanPlayback;
        // Implements the PersistenceAdapter for the VisionView.
        RoutedCommandPersistenceAdapter mPersistenceAdapter;
        // Host for all of the spreadsheet-based controls and functions.
        readonly SpreadsheetEditor mSpreadsheetEditor;
        // Allow us to keep track of changes between inspections.
        IBlockResultsProvider? mResultsProvider;
        #endregion

        #region Actions
        /// <summary>
        /// Each of the five actions wraps one of the Do methods below and is exposed through a
        /// read-only property for the context menu. Their enabled state is set only in
        /// UpdateActions.
        /// </summary>
        readonly SolmetorAction mActionGetEditsFromWebPages;
        readonly SolmetorAction mActionGetAsBlockInput;
        readonly SolmetorAction mActionSetAsBlockOutput;
        readonly SolmetorAction mActionPublish;
        readonly SolmetorAction mActionUnpublish;
        #endregion

        #region Constructor
        /// <summary>
        /// Wiring order matters here. The services are stored first, and all five actions exist
        /// before SolmetorAction.InitializeActionFields receives this instance. The
        /// SpreadsheetEditor must be created before Display.StateChanged is hooked, because Display
        /// reads through that editor.
        /// </summary>
        public SpreadsheetBlockEditor(IDevEnvModeProvider modeProvider, IResultProviderFactory resultProviderFactory, ISequenceRunnerFactory sequenceRunnerFactory, IDevEnvViewManager viewManager, IObjectToWebElementsConverter converter, IProjectSource projectSource, IDocumentManager documentManager, IRegister register, ITemporaryPathProvider temporaryPathProvider, ToolbarVisibilityActionBase[] toolbarVisibilityMenus) :
            base(modeProvider, viewManager)
        {
            InitializeComponent();

            mPersistenceAdapter = new RoutedCommandPersistenceAdapter(this);
            mResultProviderFactory = resultProviderFactory;
            mDevEnvModeProvider = modeProvider;
            mSequenceRunnerFactory = sequenceRunnerFactory;
            mViewManager = viewManager;
            mObjectToWebElementsConverter = converter;
            mDocumentManager = documentManager;

            mActionGetEditsFromWebPages = new SolmetorAction(DoGetEditsFromWebPages);
            mActionGetAsBlockInput = new SolmetorAction(DoGetAsBlockInput);
            mActionSetAsBlockOutput = new SolmetorAction(DoSetAsBlockOutput);
            mActionPublish = new SolmetorAction(DoPublish);
            mActionUnpublish = new SolmetorAction(DoUnpublish);
            SolmetorAction.InitializeActionFields(this);

            // This instance is passed to the editor as one of its arguments, so the editor can
            // reach this class's interface members, such as UpdateActions and
            // CreateContextMenuItems, which take a SpreadsheetEditor.
            mSpreadsheetEditor = new SpreadsheetEditor(modeProvider, viewManager, converter, projectSource, register, sequenceRunnerFactory, this, temporaryPathProvider, toolbarVisibilityMenus);
            // Before the InSight object is replaced, both handlers are removed from the outgoing
            // object, so an old connection no longer updates this editor's pins, entries or
            // actions.
            this.SpreadsheetEditor.InSightChanging += () =>
            {
                if (SpreadsheetEditor.InSight is not null)
                {
                    SpreadsheetEditor.InSight.StateChanged -= InSight_StateChanged;
                    SpreadsheetEditor.InSight.ResultsChanged -= InSightOnResultsChanged;
                }
            };
            // After replacement, the handlers are attached to the new object and each is invoked
            // once, because the new object may already hold a state and results that no later
            // event would report.
            this.SpreadsheetEditor.InSightChanged += () =>
            {
                if (SpreadsheetEditor.InSight is not null)
                {
                    SpreadsheetEditor.InSight.StateChanged += InSight_StateChanged;
                    SpreadsheetEditor.InSight.ResultsChanged += InSightOnResultsChanged;

                    // Force an update to the pins so that the tags can be updated from in-sight Results
                    InSight_StateChanged(this, null);
                    // InSightOnResultsChanged ignores its arguments, just as InSight_StateChanged
                    // does, so the null arguments passed here carry no meaning.
                    InSightOnResultsChanged(this, null);
                }
            };

            // Any display state change can change display readiness, which is one of the two
            // inputs to CanPlayback.
            Display.StateChanged += (sender, e) => { UpdateCanPlayback(); };

            Grid.Children.Add(SpreadsheetEditor);
            // Sets the initial playback state; without this call, CanPlayback stays false until
            // the first mode or display state change.
            UpdateCanPlayback();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The explicit interface member forwards to the DocumentEditor's own IsActive.
        /// </summary>
        bool ISpreadsheetEditorContainer.IsActive => base.IsActive;

        /// <summary>
        /// Provides the SpreadsheetEditor as an available view.
        /// </summary>
        public SpreadsheetEditor SpreadsheetEditor
        {
            get => mSpreadsheetEditor;
        }

        /// <summary>
        /// The Spreadsheet Block edited by this editor.
        /// </summary>
        public InSightToolBlock? SpreadsheetBlock
        {
            get
            {
                return this.mSpreadsheetBlock;
            }
            // Order matters in this setter. The old TagGenerator and results provider are cleared
            // while mSpreadsheetBlock still refers to the old block, because clearing the
            // generator runs DisconnectTags, which reads SpreadsheetBlock's pin collections. The
            // new generator is created only after the field holds the new block, so ConnectTags
            // hooks the new pins. Assigning null just detaches everything and clears the editor's
            // spreadsheet.
            set
            {
                if (this.mSpreadsheetBlock is not null)
                {
                    this.TagGenerator = null;
                    // Setting the provider to null unsubscribes from the previous provider and
                    // disposes it.
                    ResultsProvider = null;
                }

                this.mSpreadsheetBlock = value;

                this.SpreadsheetEditor.Spreadsheet = value?.Spreadsheet;

                if (this.mSpreadsheetBlock is not null)
                {
                    this.TagGenerator = new TagGenerator(this.mSpreadsheetBlock);
                    // Each block gets its own provider. The cast throws if the factory returns a
                    // type that is not an IBlockResultsProvider.
                    ResultsProvider = (IBlockResultsProvider)mResultProviderFactory.CreateResultsProviderFor(this.mSpreadsheetBlock);
                }
            }
        }

        /// <summary>
        /// Persist data associated with the Vision View.
        /// </summary>
        /// <param name="data">Dictionary containing serialized data sent by the Persistence Binding.</param>
        public void Save(Dictionary<string, object> data)
        {
            this.mSpreadsheetBlock.DisplayParametersRaw = data;
        }

        /// <summary>
        /// Importing Vision View settings.
        /// </summary>
        /// <returns>
        /// Returns a dictionary containing settings read from the block.
        /// It is used to populate initial values in Persistence Bindings.
        /// </returns>
        public Dictionary<string, object> Load()
        {
            return this.mSpreadsheetBlock.DisplayParametersRaw;
        }

        /// <summary>
        /// The command bindings used by the persistence adapter.
        /// </summary>
        CommandBindingCollection IPersistenceCommandHost.CommandBindings
        {
            get
            {
                // Returns the control's own CommandBindings, so bindings added through this
                // interface apply to this element.
                return base.CommandBindings;
            }
        }

        /// <summary>
        /// Provides the Display of the spreadsheet editor.
        /// </summary>
        public SolmetorInSightDisplay? Display
        {
            get
            {
                // Read through the spreadsheet editor on every access, so it follows whichever
                // display that editor currently holds.
                return this.mSpreadsheetEditor.Display;
            }
        }

        public ActionVisibility ActionVisibility
        {
            get
            {
                return this.mSpreadsheetEditor.ActionVisibility;
            }
        }

        public ISpreadsheetContainer? SpreadsheetContainer
        {
            // Exposes the block as the spreadsheet container; the value is null whenever no block
            // is assigned.
            get { return SpreadsheetBlock; }
        }

        /// <summary>
        /// Contains the TagGenerator.
        /// </summary>
        public TagGenerator? TagGenerator
        {
            get
            {
                return this.mTagGenerator;
            }
            // Replacing the generator first unhooks the pins of the current block, then hooks them
            // for the new generator. Both steps read SpreadsheetBlock, so the block must already
            // be set before a non-null generator is assigned.
            private set
            {
                if (this.mTagGenerator is not null)
                {
                    DisconnectTags();
                }

                this.mTagGenerator = value;
                
                if (value is not null)
                {
                    ConnectTags();
                }
            }
        }

        /// <summary>
        /// Return The Task for this block.
        /// </summary>
        public Cognex.Designer.Sequences.Internal.Task? Task
        {
            // A null container casts to null and the null-conditional yields null. The result is
            // also null when the container's parent is not a Task.
            get { return (((IProjectComponent)this.SpreadsheetContainer)?.Parent as Cognex.Designer.Sequences.Internal.Task); }
        }

        /// <summary>
        /// Delegated to the spreadsheet editor; UpdatePins and InSightOnResultsChanged refresh the
        /// entries it holds.
        /// </summary>
        public CellNameEntryCollection? CellNameEntryCollection => SpreadsheetEditor.CellNameEntryCollection;
        #endregion

        #region Methods
        #region Trace Utilities

        /// <summary>
        /// Access for TraceFunction.
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private IDisposable? TraceFunction(String f)
        {
            // Callers wrap the returned object in a using block, so the trace scope closes even
            // when the body returns early or throws.
            return TracePlugIn.Info.TraceFunction(f);
        }

        /// <summary>
        /// Traces an error message, translated by the spreadsheet when there is one.
        /// </summary>
        /// <param name="id"></param>
        private void TraceId(String id)
        {
            String traceid;
            // Without a spreadsheet, the id is traced unchanged; otherwise the spreadsheet's
            // TraceId result, cast to String, is traced as an error.
            if (this.SpreadsheetBlock?.Spreadsheet == null)
            {
                traceid = id;
            }
            else
            {
                traceid = (String)this.SpreadsheetBlock.Spreadsheet.TraceId(id);
            }

            TracePlugIn.Error.TraceMessage(traceid);
        }

        #endregion
        #region MODE / ACTION

        /// <summary>
        /// The spreadsheet editor and the playback state are updated for every mode. Entering Setup
        /// keeps the current results provider. Any other mode replaces it with a fresh provider
        /// from the factory, or with null when there is no block, and the ResultsProvider setter
        /// disposes the old one.
        /// </summary>
        protected override void OnDevEnvModeChanged(Object sender, DevEnvModeChangedEventArgs args)
        {
            this.SpreadsheetEditor.OnDevEnvModeChanged(sender, args);
            UpdateCanPlayback();
            if (args.Mode == DevEnvMode.Setup)
            {
                return;
            }

            if (this.mSpreadsheetBlock is not null)
            {
                this.ResultsProvider = (IBlockResultsProvider)mResultProviderFactory.CreateResultsProviderFor(this.mSpreadsheetBlock);
            }
            else
            {
                this.ResultsProvider = null;
            }
        }

        /// <summary>
        /// Playback is possible when the display is ready in setup or test mode.
        /// </summary>
        private void UpdateCanPlayback()
        {
            var display = Display;
            // Ready means a display exists and its State equals the enum's default value.
            // CanPlayback also requires Setup or Test mode, so a ready display in any other mode
            // gives false.
            var isDisplayReady = display != null && display.State == default(SolmetorDisplayState);
            CanPlayback = isDisplayReady && (base.DevEnvModeProvider.Mode == DevEnvMode.Setup || base.DevEnvModeProvider.Mode == DevEnvMode.Test);
        }
        #endregion

        #region DocumentEditor
        /// <summary>
        /// Keeps this editor visible while the environment is in test mode.
        /// </summary>
        protected override Boolean GetIsVisibleInTestMode()
        {
            return true;
        }
        protected override Boolean GetHasContentChanged()
        {
            // Short-circuits: pending edits in the spreadsheet editor report a change without
            // asking the base class.
            if (this.SpreadsheetEditor.GetHasContentChanged())
            {
                return true;
            }
            else
            {
                return base.GetHasContentChanged();
            }
        }

        /// <summary>
        /// Commit content in the main editor.
        /// </summary>
        /// <returns> Returns if the save was successful. </returns>
        protected override Boolean SaveChanges()
        {
            // Save inside the spreadsheet editor.
            this.SpreadsheetEditor.SaveChanges();
            // Save inside the base class.
            return base.SaveChanges();
        }

        protected override void OnClose()
        {
            // Close order: the spreadsheet editor first, then the base document, and the display
            // control last, after base.OnClose has run.
            using (this.TraceFunction("OnClose"))
            {
                this.SpreadsheetEditor.Close();

                base.OnClose();
                this.SpreadsheetEditor.CloseDisplayControl();
            }
        }

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // A subject that is not an InSightToolBlock becomes null, which detaches the previous
            // block through the SpreadsheetBlock setter.
            this.SpreadsheetBlock = base.Subject as InSightToolBlock;
        }

        protected override void OnCurrentDocumentChanged(Boolean isCurrent)
        {
            // Only the current document accepts user input on its display; switching to another
            // document disables it.
            if (this.Display is not null)
            {
                this.Display.DisableUserInput = !isCurrent;
            }
        }
        #endregion
        #region Block Results and Tags
        public IBlockResultsProvider? ResultsProvider
        {
            get { return this.mResultsProvider; }
            // The old provider is unsubscribed and disposed before the new one is subscribed, so
            // only one provider at a time can call BlockResultProviderOnResultsChanged. This
            // editor owns every provider assigned here and disposes it when it is replaced.
            set
            {
                if (this.mResultsProvider is not null)
                {
                    this.mResultsProvider.ResultsChanged -= BlockResultProviderOnResultsChanged;
                    this.mResultsProvider.Dispose();
                    this.mResultsProvider = null;
                }

                this.mResultsProvider = value;

                if (this.mResultsProvider is not null)
                {
                    TracePlugIn.Info.TraceMessage("Starting BlockResultProviderOnResultsChanged event...");
                    this.mResultsProvider.ResultsChanged += BlockResultProviderOnResultsChanged;
                }
                else
                {
                    TracePlugIn.Info.TraceMessage("Unbinding BlockResultProviderOnResultsChanged event...");
                }
            }
        }

        /// <summary>
        /// Update results as Block.Results changes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BlockResultProviderOnResultsChanged(Object sender, EventArgs e)
        {
            // Results events always take the waiting path, so each update waits for the display
            // image.
            BlockResultProviderOnResultsChanged(true);
        }

        /// <summary>
        /// Updates results.
        /// </summary>
        private void BlockResultProviderOnResultsChanged(Boolean wait = true)
        {
            using (this.TraceFunction("BlockResultProviderOnResultsChanged"))
            {
                // Reentrancy guard: while an earlier update is still running, a new event is only
                // traced and then dropped, not queued.
                if (mUpdatingResults)
                {
                    TraceId("Recording.");
                    return;
                }

                try
                {
                    var results = this.mResultsProvider.Results;
                    // The results object is cast to BlockStatus. With no results or no Data,
                    // nothing is displayed.
                    IDictionary<string, object>? resultData = results != null ? ((BlockStatus)results).Data : null;

                    if (resultData == null)
                    {
                        return;
                    }

                    // No display work happens without a connected InSight object. These returns
                    // come before the flag is set, so the finally block only clears a flag that is
                    // already false.
                    if (this.SpreadsheetBlock.InSight == null || this.SpreadsheetBlock.InSight.State == SolmetorInSightState.NotConnected)
                    {
                        return;
                    }

                    // From here until the finally block, any overlapping results event is dropped
                    // by the guard above.
                    mUpdatingResults = true;

                    // first update the display results (wait until they are ready)
                    if (wait)
                    {
                        // The first wait lets any pending image update settle before the new
                        // results are applied; its timeout result is not checked.
                        this.Display.WaitForImageUpdateComplete(Spreadsheet.DisplayResultsTimeout);
                    }
                    // Dispatcher.Invoke runs DisplayResults on the UI thread and blocks this
                    // thread until it returns. Because DisplayResults is async, Invoke returns
                    // once that method reaches its first await, if it reaches one.
                    this.Dispatcher.Invoke(new Action<BlockStatus, Boolean>(DisplayResults), new Object[] { this.mResultsProvider.Results, wait });

                    // The second wait covers the image update that DisplayResults starts. A
                    // timeout is only traced, and the processing time is still shown afterwards.
                    if (wait && !this.Display.WaitForImageUpdateComplete(Spreadsheet.DisplayResultsTimeout))
                    {
                        TraceId("Timed out waiting for the display image update.");
                    }

                    // The results are read from the provider again here rather than reusing the
                    // value checked at the top of the method.
                    this.Dispatcher.Invoke(new Action<BlockStatus>(DisplayBlockTimeResults), new Object[] { this.mResultsProvider.Results });
                }
                finally
                {
                    mUpdatingResults = false;
                }
            }
        }

        /// <summary>
        /// Refreshes the spreadsheet with the new results.
        /// </summary>
        /// <param name="blockStatus">The new results.</param>
        private async void DisplayResults(BlockStatus blockStatus, Boolean wait = true)
        {
            using (this.TraceFunction("DisplayResults"))
            {
                // Nothing is shown without data; the message goes through TraceId so the
                // spreadsheet can translate it.
                if (blockStatus?.Data == null)
                {
                    TraceId("Saving a sheet image, the SheetBlock_Results was NULL.");
                    return;
                }

                if (this.SpreadsheetBlock.InSight == null || this.SpreadsheetBlock.InSight.State == SolmetorInSightState.NotConnected)
                {
                    return;
                }

                try
                {
                    // If the property sheet's last cell is not a set event and an edit with an
                    // expression is in progress, that expression is rerun instead of loading the
                    // sheet result. The method then resets the image-update state and returns.
                    var propSheet = this.SpreadsheetBlock.InSight.PropSheet;
                    if (propSheet != null)
                    {
                        var propSheetCell = propSheet.LastPropertySheetCell;
                        if (propSheetCell != null && !propSheetCell.IsSetEvent)
                        {
                            var propResult = propSheet.LastPropertySheetResult;
                            if (propResult?.Expression != null && propSheet.IsEditInProgress)
                            {
                                // Rerun the property sheet edit in progress.
                                await RunLastPropertySheetExpressionAsync();
                                this.Display.ResetImageUpdateComplete();
                                return;
                            }
                        }
                    }

                    // The block data carries a Ref under the SpreadsheetRef key, and its Url is
                    // handed to the socket sheet to load the result. A value that is not a Ref
                    // leaves the sheet unchanged.
                    var remoteRef = blockStatus.Data["SpreadsheetRef"] as Cognex.Designer.Remote.Ref;
                    if (remoteRef is not null)
                    {
                        this.SpreadsheetBlock.InSight.CogSocket.Sheet.UpdateSheetResult(remoteRef.Url);
                        // The image-update state is reset after the sheet is updated, in this
                        // branch and the rerun branch alike, before the caller waits on the
                        // display again.
                        this.Display.ResetImageUpdateComplete();
                    }
                }
                catch (Exception fail)
                {
                    // Failures are traced and not rethrown, so one bad result does not stop later
                    // updates.
                    TracePlugIn.Error.TraceException(fail);
                }
            }
        }

        private async System.Threading.Tasks.Task RunLastPropertySheetExpressionAsync()
        {
            // Reads PropSheet and LastPropertySheetResult again when called, rather than reusing
            // the values the caller checked.
            await this.SpreadsheetBlock.InSight.PropSheet.RunAsync(this.SpreadsheetBlock.InSight.PropSheet.LastPropertySheetResult.Expression);
        }

        /// <summary>
        /// Shows the processing time of the block results.
        /// </summary>
        private void DisplayBlockTimeResults(BlockStatus blockStatus)
        {
            using (this.TraceFunction("DisplayBlockTimeResults"))
            {
                if (blockStatus?.Data is not null)
                {
                    // Formats with up to three decimals and no trailing zeros: 12.34567 becomes
                    // "12.346" and 5 becomes "5".
                    this.SpreadsheetEditor.SetTimeTakenContent(string.Format("{0:0.###}", blockStatus.ProcessingTime));
                }
            }
        }
        #endregion
        #region GetEditsFromWebPages
        /// <summary>
        /// Tags the selected untagged cells that can be shown on web pages.
        /// </summary>
        public SolmetorAction GetEditsFromWebPages => mActionGetEditsFromWebPages;
        private void DoGetEditsFromWebPages()
        {
            using (this.TraceFunction(nameof(DoGetEditsFromWebPages)))
            {
                // The name list starts with every stable entry name, so generated tags do not
                // collide with existing ones. Each new tag is appended, so two cells in one
                // selection cannot receive the same tag.
                var names = new List<string>();
                var cellInfoList = new List<SolmetorCellInfo>();
                foreach (var entry in this.CellNameEntryCollection.StableEntries)
                {
                    names.Add(entry.Name);
                }

                var range = Display.SelectedRange;
                foreach (SolmetorCellLocation location in range)
                {
                    SolmetorCell cell = this.SpreadsheetEditor.InSight.Results.Cells[location];

                    // Skips empty cells, cells that already have a name and cells that cannot be
                    // shown as a web graphic.
                    if (SolmetorCell.IsNullOrEmpty(cell))
                    {
                        continue;
                    }

                    if (!String.IsNullOrEmpty(cell.Name))
                    {
                        continue;
                    }

                    if (!CellExtensions.CanBeHmiGraphic(cell))
                    {
                        continue;
                    }

                    var tagName = ((Spreadsheet)SpreadsheetBlock.Spreadsheet).GetUniqueTagName(names, CellExtensions.GetTagBaseName(cell, SpreadsheetEditor.InSight));
                    names.Add(tagName);
                    // Each entry records the location and the new tag; the cell's current Input
                    // flag is carried over unchanged.
                    cellInfoList.Add(new SolmetorCellInfo(location, tagName, cell.Input, true));
                }

                // All attribute writes finish, or fail and are traced, before a new result is
                // requested, so that result is requested after the new names are written.
                AddTagsToSheetAction(cellInfoList);
                this.SpreadsheetEditor.InSight.MakeNewResult(true, true);
            }
        }
        #endregion

        #region GetAsBlockInput
        /// <summary>
        /// Get as block input.
        /// </summary>
        public SolmetorAction GetAsBlockInput => mActionGetAsBlockInput;
        private void DoGetAsBlockInput()
        {
            using (this.TraceFunction("DoAddInputPins"))
            {
                List<String> names = new List<String>();
                List<SolmetorCellInfo> cellInfoList = new List<SolmetorCellInfo>();
                String desiredEntryName;

                // Names are seeded the same way as for web edits, but here only cells without a
                // name receive a generated one.
                foreach (CellNameEntry entry in this.CellNameEntryCollection.StableEntries)
                {
                    names.Add(entry.Name);
                }

                SolmetorCellRange selectedRange = Display.SelectedRange;
                
                foreach (SolmetorCellLocation location in selectedRange)
                {
                    SolmetorCell cell = this.SpreadsheetEditor.InSight.Results.Cells[location];

                    if (SolmetorCell.IsNullOrEmpty(cell))
                    {
                        continue;
                    }

                    if (!CellExtensions.CanBeInputPin(cell))
                    {
                        continue;
                    }

                    // A cell that already has a name keeps it, so an existing web tag becomes the
                    // input name; the cell's Output flag is carried over.
                    desiredEntryName = cell.Name;
                    if (String.IsNullOrEmpty(desiredEntryName))
                    {
                        desiredEntryName = ((Spreadsheet)SpreadsheetBlock.Spreadsheet).GetUniqueTagName(names, CellExtensions.GetInputBaseName(cell, SpreadsheetEditor.InSight));
                        names.Add(desiredEntryName);
                    }

                    cellInfoList.Add(new SolmetorCellInfo(location, desiredEntryName, true, cell.Output));
                }

                AddTagsToSheetAction(cellInfoList);
                this.SpreadsheetEditor.InSight.MakeNewResult(true, true);
            }
        }
        #endregion

        #region SetAsBlockOutput
        /// <summary>
        /// Set as block output.
        /// </summary>
        public SolmetorAction SetAsBlockOutput => mActionSetAsBlockOutput;
        private void DoSetAsBlockOutput()
        {
            using (this.TraceFunction(nameof(DoSetAsBlockOutput)))
            {
                var cellInfoList = new List<SolmetorCellInfo>();
                var names = new List<String>();
                foreach (CellNameEntry entry in this.CellNameEntryCollection.StableEntries)
                {
                    names.Add(entry.Name);
                }

                SolmetorCellRange selectedRange = Display.SelectedRange;

                String elementName;
                foreach (SolmetorCellLocation location in selectedRange)
                {
                    SolmetorCell cell = this.SpreadsheetEditor.InSight.Results.Cells[location];
                    if (SolmetorCell.IsNullOrEmpty(cell))
                    {
                        continue;
                    }

                    // Besides empty cells and cells that cannot be output pins, cells currently in
                    // error are skipped, which matches the outputEnabled test in UpdateActions.
                    if (!CellExtensions.CanBeOutputPin(cell))
                    {
                        continue;
                    }

                    if (cell.Error)
                    {
                        continue;
                    }

                    // An existing name is reused, a missing one is generated uniquely, and the
                    // cell's Input flag is carried over.
                    elementName = cell.Name;
                    if (String.IsNullOrEmpty(elementName))
                    {
                        elementName = ((Spreadsheet)SpreadsheetBlock.Spreadsheet).GetUniqueTagName(names, CellExtensions.GetOutputBaseName(cell, SpreadsheetEditor.InSight));
                        names.Add(elementName);
                    }

                    cellInfoList.Add(new SolmetorCellInfo(location, elementName, cell.Input, true));
                }

                AddTagsToSheetAction(cellInfoList);
                this.SpreadsheetEditor.InSight.MakeNewResult(true, true);
            }
        }
        #endregion

        #region Publish
        /// <summary>
        /// Publishes the tags of the selected cells to web pages.
        /// </summary>
        public SolmetorAction Publish => mActionPublish;
        private void DoPublish()
        {
            using (this.TraceFunction(nameof(DoPublish)))
            {
                // Publishing is delegated to a helper built on each call from the block's
                // spreadsheet and the web element converter. It receives the whole selected range
                // without the per-cell checks used by the other actions.
                new PublishToWebPageHelper((Spreadsheet)this.SpreadsheetBlock.Spreadsheet, this.mObjectToWebElementsConverter).PublishCellTags(Display.SelectedRange);
            }
        }

        #region Unpublish
        /// <summary>
        /// Remove the Tag name(s) for the selected cell(s)
        /// </summary>
        public SolmetorAction Unpublish => mActionUnpublish;
        private void DoUnpublish()
        {

            // One call clears Name and resets Input and Output for every cell in the selection,
            // tagged or not. Unlike the tagging actions, it does not request a new result
            // afterwards.
            this.SpreadsheetEditor.InSight.CogSocket.Sheet.ApplyCellAttributes(
                Display.SelectedRange,
                true,
                new System.Collections.DictionaryEntry("Name", String.Empty),
                new System.Collections.DictionaryEntry("Input", false),
                new System.Collections.DictionaryEntry("Output", false));
        }
        #endregion

        private void AddTagsToSheetAction(List<SolmetorCellInfo> cellInfoList)
        {
            // Starts one asynchronous attribute write per cell, each on a single-cell range, and
            // then blocks until all of them finish.
            var cogSocket = this.SpreadsheetEditor.InSight.CogSocket;
            var tasks = new List<System.Threading.Tasks.Task>();
            foreach (var cellInfo in cellInfoList)
            {
                tasks.Add(cogSocket.Sheet.ApplyCellAttributesAsync(
                    new SolmetorCellRange(cellInfo.Location),
                    new System.Collections.DictionaryEntry("Name", cellInfo.Name),
                    new System.Collections.DictionaryEntry("Input", cellInfo.Input),
                    new System.Collections.DictionaryEntry("Output", cellInfo.Output)));
            }
            var whenAll = System.Threading.Tasks.Task.WhenAll(tasks);
            try
            {
                // Wait blocks the calling thread. If any write fails, the AggregateException is
                // traced and not rethrown, and the writes that succeeded stay applied. An empty
                // list completes at once.
                whenAll.Wait();
            }
            catch (Exception exception)
            {
                TracePlugIn.Error.TraceException(exception);
            }
        }
        #endregion

        #region ToolBar UI Updates
        /// <summary>
        /// Update the enabling of Actions based on the cells in the selection.
        /// </summary>
        public void UpdateActions(SpreadsheetEditor editor)
        {
            // Without a connected InSight object, every action is disabled.
            if (editor.InSight is null || editor.InSight.State == SolmetorInSightState.NotConnected)
            {
                SolmetorAction.SetEnabled(GetEditsFromWebPages, false);
                SolmetorAction.SetEnabled(GetAsBlockInput, false);
                SolmetorAction.SetEnabled(SetAsBlockOutput, false);
                SolmetorAction.SetEnabled(Publish, false);
                SolmetorAction.SetEnabled(Unpublish, false);
                return;
            }

            // Each flag becomes true if at least one non-empty cell in the selection qualifies.
            // Every test is combined with Setup mode, so outside Setup all five actions end up
            // disabled.
            var anyPublishable = false;
            var webEnabled = false;
            var inputEnabled = false;
            var outputEnabled = false;
            var anyTag = false;
            var isSetupMode = mDevEnvModeProvider.Mode == DevEnvMode.Setup;

            // Walks the selection row by row, setting Row and Column on a single location value
            // for each cell, from the first to the last row and column inclusive.
            var location = Display.SelectedRange.Location;
            if (editor.InSight.Results is not null)
            {
                for (var row = Display.SelectedRange.Row; row <= Display.SelectedRange.LastRow; ++row)
                {
                    location.Row = row;
                    for (var column = Display.SelectedRange.Column; column <= Display.SelectedRange.LastColumn; ++column)
                    {
                        location.Column = column;

                        var sheetCell = editor.InSight.Results.Cells[location];

                        if (SolmetorCell.IsNullOrEmpty(sheetCell))
                        {
                            continue;
                        }

                        var hasTag = !string.IsNullOrEmpty(sheetCell.Name);
                        // Input and output only count when the cell also has a name, so an unnamed
                        // cell with its Input flag set is still offered as an input.
                        var isInput = hasTag && sheetCell.Input;
                        var isOutput = hasTag && sheetCell.Output;

                        anyPublishable |= CellExtensions.IsPublishable(sheetCell) & isSetupMode;
                        webEnabled |= (CellExtensions.CanBeHmiGraphic(sheetCell) && !hasTag) & isSetupMode;
                        inputEnabled |= (CellExtensions.CanBeInputPin(sheetCell) && !isInput) & isSetupMode;
                        outputEnabled |= (CellExtensions.CanBeOutputPin(sheetCell) && !sheetCell.Error && !isOutput) & isSetupMode;
                        anyTag |= hasTag & isSetupMode;
                    }
                }
            }

            // Example: a selection holding a named input cell and an unnamed cell that can be an
            // output, in a block that can add outputs, enables SetAsBlockOutput and Unpublish.
            // Publish stays off because anyTag is true.
            SolmetorAction.SetEnabled(GetEditsFromWebPages, webEnabled);
            SolmetorAction.SetEnabled(GetAsBlockInput, inputEnabled && this.SpreadsheetBlock.CanAddInputs);
            SolmetorAction.SetEnabled(SetAsBlockOutput, outputEnabled && this.SpreadsheetBlock.CanAddOutputs);
            // Publish requires no tagged cell in the selection, plus either a usable pin action or
            // a publishable cell. Because && binds tighter than ||, each pin flag is paired with
            // its own CanAdd check.
            SolmetorAction.SetEnabled(Publish, !anyTag && ((inputEnabled && this.SpreadsheetBlock.CanAddInputs || outputEnabled && this.SpreadsheetBlock.CanAddOutputs) | anyPublishable));
            SolmetorAction.SetEnabled(Unpublish, anyTag);
        }
        #endregion

        #region ITaskFilmstripTarget Members
        /// <summary>
        /// Runs the sequence that owns the block.
        /// </summary>
        /// <param name="dirty">True to run the sequence; false to rerun a remote sequence.</param>
        public void Run(bool dirty)
        {
            // Only a block whose parent is a Sequence can be run. A missing block, sequence or
            // runner ends the call without any action.
            InSightToolBlock? block = Subject as InSightToolBlock;
            if (block is null)
            {
                return;
            }

            var sequence = ((IProjectComponent)block).Parent as Cognex.Designer.Sequences.Internal.Sequence;
            if (sequence is null)
            {
                return;
            }

            var sequenceRunner = mSequenceRunnerFactory.CreateSequenceRunner(sequence);
            if (sequenceRunner == null)
            {
                return;
            }

            // With dirty set to false, only a RemoteSequenceRunner is rerun; any other runner type
            // does nothing in this case.
            if (!dirty)
            {
                RemoteSequenceRunner? remoteSequenceRunner = sequenceRunner as RemoteSequenceRunner;
                if (remoteSequenceRunner != null)
                {
                    // Each continuation runs after the previous task completes, faulted or not,
                    // and may run off the UI thread, so UI work goes through Dispatcher.Invoke.
                    // The chain reactivates the current document, focuses the display and then
                    // disposes the runner.
                    remoteSequenceRunner.ReRun()
                        .ContinueWith(a =>
                        {
                            this.Dispatcher.Invoke(new Action(this.mDocumentManager.CurrentDocument.Activate));
                        })
                        .ContinueWith<bool>(FocusDisplay)
                        .ContinueWith(a =>
                        {
                            this.Dispatcher.Invoke(() => ((IDisposable)sequenceRunner).Dispose());
                        });
                }

                return;
            }

            ((IComponentRunner)sequenceRunner).Run()
                .ContinueWith(a =>
                {
                    // For a dirty run, the chain reactivates the current document, then disposes
                    // the runner and calls UpdateAfterDeploy on the spreadsheet, both on the UI
                    // thread.
                    this.Dispatcher.Invoke(new Action(this.mDocumentManager.CurrentDocument.Activate));
                }) // this should bring the editor to the front
                .ContinueWith(a =>
                {
                    this.Dispatcher.Invoke(() =>
                    {
                        ((IDisposable)sequenceRunner).Dispose();
                        this.SpreadsheetEditor.Spreadsheet.UpdateAfterDeploy();
                    });
                });
        }

        private bool FocusDisplay(System.Threading.Tasks.Task task)
        {
            // Runs the display's Windows Forms Focus on the UI thread and returns its result; the
            // task argument is ignored.
            return this.Dispatcher.Invoke<bool>(new Func<bool>(((System.Windows.Forms.Control)this.SpreadsheetEditor.Display).Focus));
        }

        /// <summary>
        /// Tells whether the filmstrip can be played back.
        /// </summary>
        public bool CanPlayback
        {
            get
            {
                return this.mCanPlayback;
            }
            set
            {
                // The event fires only when the value actually changes; assigning the same value
                // again raises nothing.
                if ((value != mCanPlayback))
                {
                    this.mCanPlayback = value;
                    if ((this.CanPlaybackChanged != null))
                    {
                        this.CanPlaybackChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Represents self updating can playback state of editor.
        /// </summary>
        public event EventHandler CanPlaybackChanged;
        #endregion

        private void InSight_StateChanged(Object sender, SolmetorStateChangedEventArgs args)
        {
            // A state change rebuilds the cell name entries from the current results.
            this.UpdatePins();
        }

        private void InSightOnResultsChanged(Object sender, EventArgs e)
        {
            // The entries are refreshed from the results first, then their editability is set for
            // the display's run mode, and only then is action enablement recomputed.
            CellNameEntryCollection.UpdateEntriesFromInSightResults();
            this.CellNameEntryCollection.UpdateIsEditable(Display.RunMode);
            UpdateActions(this.SpreadsheetEditor);
        }

        private void UpdatePins()
        {
            // Does nothing unless the InSight object exists, is connected and has results. Every
            // non-empty cell from the cell info collection is added to the entry list, and
            // UpdateStableEntries runs once at the end. An exception partway through is traced,
            // and UpdateStableEntries is then skipped.
            using (this.TraceFunction("UpdatePins"))
            {
                if (this.SpreadsheetEditor.InSight is null)
                {
                    return;
                }

                if (this.SpreadsheetEditor.InSight.State != SolmetorInSightState.NotConnected)
                {
                    if (this.SpreadsheetEditor.InSight.Results != null)
                    {
                        try
                        {
                            foreach (INamedOperand namedOperand in ((SolmetorCellCollection) this.SpreadsheetEditor.InSight.Results.Cells).CreateCellInfoCollection())
                            {
                                var cellInfo = (SolmetorCellInfo)namedOperand;
                                var cell = this.SpreadsheetEditor.InSight.Results.Cells[cellInfo.Location];
                                if (SolmetorCell.IsNullOrEmpty(cell))
                                    continue;
                                
                                this.CellNameEntryCollection.AddCellEntryToList(cellInfo, cell);
                            }

                            this.CellNameEntryCollection.UpdateStableEntries();
                        }
                        catch (Exception e)
                        {
                            TracePlugIn.Error.TraceException(e);
                        }
                    }
                }
            }
        }

        private void DisconnectTags()
        {
            // Both calls read SpreadsheetBlock, so they must run while it still refers to the
            // block whose pins are meant.
            DisconnectPins(this.SpreadsheetBlock.Inputs);
            DisconnectPins(this.SpreadsheetBlock.Outputs);
        }

        private void ConnectTags()
        {
            ConnectPins(this.SpreadsheetBlock.Inputs);
            ConnectPins(this.SpreadsheetBlock.Outputs);
        }

        /// <summary>
        /// Subscribes to later additions and removals, then treats every pin already in the
        /// collection as just added, so existing pins are hooked too. DisconnectPins mirrors this
        /// by treating them as removed.
        /// </summary>
        private void ConnectPins(PinCollection pins)
        {
            if (pins is null)
            {
                return;
            }

            pins.PinsAdded += Pins_PinsAdded;
            pins.PinsRemoved += Pins_PinsRemoved;
            this.Pins_PinsAdded(null, new PinsChangedEventArgs(pins.Select(p => p.Value).ToArray()));
        }

        private void DisconnectPins(PinCollection pins)
        {
            if (pins is null)
            {
                return;
            }

            pins.PinsAdded -= Pins_PinsAdded;
            pins.PinsRemoved -= Pins_PinsRemoved;
            this.Pins_PinsRemoved(null, new PinsChangedEventArgs(pins.Select(p => p.Value).ToArray()));
        }

        void Pins_PinsAdded(Object sender, PinsChangedEventArgs e)
        {
            // Applies PinAdded to each pin carried by the event.
            ArrayExtensions.ForEach(e.Pins, PinAdded);
        }

        void Pins_PinsRemoved(Object sender, PinsChangedEventArgs e)
        {
            ArrayExtensions.ForEach(e.Pins, PinRemoved);
        }

        void PinRemoved(Pin pin)
        {
            if (pin is null) return;

            // The handler is called once after unhooking, so the entry tag for this pin's name is
            // refreshed on removal as well.
            pin.OperationChanged -= Pin_OnOperationChanged;
            Pin_OnOperationChanged(pin, null);
        }

        void PinAdded(Pin pin)
        {
            if (pin is null)
            {
                return;
            }

            // Hooks the pin, then refreshes its entry tag at once instead of waiting for the first
            // operation change.
            pin.OperationChanged += Pin_OnOperationChanged;
            Pin_OnOperationChanged(pin, null);
        }

        void Pin_OnOperationChanged(Object? sender, EventArgs? e)
        {
            // PinAdded and PinRemoved pass the pin itself as the sender; any other sender is
            // ignored.
            if (sender is not Pin pin)
            {
                return;
            }

            // Entries are matched by the pin's name.
            CellNameEntryCollection.UpdateEntryTag(pin.Name);
        }

        #region ICellNameEntryCollectionFactory Implementation
        /// <summary>
        /// Create a new collection for use with cell editing.
        /// </summary>
        /// <returns>New unique instance of a controller.</returns>
        public CellNameEntryCollection CreateCellNameEntryCollection()
        {
            // Each call builds a new collection with this editor passed to it.
            return new CellNameEntryCollection(this);
        }
        #endregion

        #region ISpreadsheetEditorContainer Implementation
        /// <summary>
        /// Generate a tag for the provided pin.
        /// </summary>
        /// <param name="pin">A block output or input pin.</param>
        public void GenerateTag(Pin pin)
        {
            if (pin is null) return;
            // Uses the TagGenerator created for the current block; the tag it returns is
            // discarded.
            this.TagGenerator.GetTag(pin);
        }

        /// <summary>
        /// Disconnect the pin from its operation.
        /// </summary>
        /// <param name="pin"></param>
        public void DisconnectTag(Pin pin)
        {
            if (pin is null) return;
            // Only clears the pin's Operation; the pin stays in its collection.
            pin.Operation = null;
        }

        /// <summary>
        /// Creates a context menu for this spreadsheet view to be used by the spreadsheet display.
        /// </summary>
        /// <param name="editor">Display which is being queried.</param>
        /// <returns>The list of context menu items.</returns>
        public List<ISpreadsheetContextMenuItem> CreateContextMenuItems(SpreadsheetEditor editor)
        {
            // A new list is built on every call. The input and output items are collapsed when the
            // current view does not report support for InputPinGeneration or OutputPinGeneration,
            // and the other items are always present. The enabled state of this class's actions
            // comes from UpdateActions.
            return new List<ISpreadsheetContextMenuItem>() {
                new Separator(),
                new SolmetorActionContextMenuItem() {
                    Header = Resources.CreateAWebPageFromSelectedCells, 
                    Action = editor.PublishAsHmiControls,
                    AutomationId = "CreateAWebPageFromSelectedCells"
               },
                new SolmetorActionContextMenuItem() { 
                    Header = Resources.GetAsBlockInput, 
                    Action = this.GetAsBlockInput,
                    AutomationId = "AddInputToolBlock",
                    Visibility = this.mViewManager.CurrentView.IsMenuItemSupported("InputPinGeneration") ? 
                    System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed
                },
                new SolmetorActionContextMenuItem() { 
                    Header = Resources.SetAsBlockOutput, 
                    Action = this.SetAsBlockOutput,
                    AutomationId = "AddOutputToolBlock",
                    Visibility = this.mViewManager.CurrentView.IsMenuItemSupported("OutputPinGeneration") ? 
                    System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed
                },
                new SolmetorActionContextMenuItem() { 
                    Header = Resources.Publish, 
                    Action = this.Publish,
                    AutomationId = "AddWebPageControls"
                },
                new SolmetorActionContextMenuItem() { 
                    Header = Resources.Unpublish, 
                    Action = this.Unpublish,
                    AutomationId = "RemoveWebPageControls" },

                new SolmetorActionContextMenuItem() {
                    Header = Resources.ExportCells,
                    Action = editor.ExportCells,
                    AutomationId = "ExportCellts"
                },
                new SolmetorActionContextMenuItem() { 
                    Header = Resources.WatchCell_2,
                    Action = editor.WatchCell,
                    AutomationId = "SpreadsheetWatchCell"
                }
            };
        }
        #endregion
        #endregion
    }
}
