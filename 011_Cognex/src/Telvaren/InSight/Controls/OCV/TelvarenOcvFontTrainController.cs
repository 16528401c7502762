/*
 * Runs the OCV font-training dialog. It starts a run-single session on the sensor for one training
 * cell, lets the user draw a search region, segments the expected text inside that region, and
 * adds the segments to the font held by SolmetorOcvFontTrainer. The view calls the On... handlers,
 * and most of them change the trainer and then refresh the model tree, segment graphics, button
 * states or difference table from the trainer's state. The fields _selectedCharacter,
 * _selectedInstance and _characterIsSelected link the tree selection to the relabel, delete,
 * enable and image-edit actions. Prompts answer through callbacks, which usually finish by raising
 * EditComplete. InSight must be set before Initialize, and OnClose ends the session once with OK
 * or Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Mediates between the font-training dialog's view and SolmetorOcvFontTrainer. It owns the search
    /// region, the model tree and the difference table, and raises EditComplete when a
    /// prompt-driven edit ends.
    /// </summary>
    internal class TelvarenOcvFontTrainController
    {
        /// <summary>
        /// Key under which each tree node stores its Character or Instance object. RebuildModelTree
        /// writes it, and the selection, relabel, rebuild and image-edit handlers read it back.
        /// </summary>
        public const string TelvarenOcvNodeTagKey = "TelvarenOcvNodeTag";
        /// <summary>
        /// This key and the next two name per-cell tags in the difference table. The first holds
        /// the confusion info, which is null for headers and non-score cells. The other two are
        /// booleans that UpdateCellBackground combines to pick a background.
        /// </summary>
        public const string TelvarenGridCellTagKey = "TelvarenGridCellTag";
        public const string TelvarenGridCellIsHighlightedKey = "TelvarenGridCellIsHighlighted";
        public const string TelvarenGridCellIsSelectedKey = "TelvarenGridCellIsSelected";
        /// <summary>
        /// Width and height of every table cell. CreateCell pins width, height and their minimum
        /// and maximum to this value, so cells stay a fixed square whatever their text.
        /// </summary>
        public const float TelvarenGridCellSize = 60;

        /// <summary>
        /// Cell backgrounds. Highlighted marks a score at or under the confusion threshold.
        /// Selected marks the clicked score cell and wins over highlighted. The plain color applies
        /// when both flags are false, and SetToHeader applies the header color.
        /// </summary>
        public static readonly TelvarenColor __TelvarenGridCellHighlightedColor = new TelvarenColor(255, 255, 0);
        public static readonly TelvarenColor __TelvarenGridCellSelectedColor = new TelvarenColor(83, 119, 86);
        public static readonly TelvarenColor __TelvarenGridCellColor = new TelvarenColor(128, 128, 128);
        public static readonly TelvarenColor __TelvarenGridHeaderCellColor = new TelvarenColor(84, 84, 84);

        // constants
        private const string FontTrainExpression = "TrainFont($A$0,0)"; 
        /// <summary>
        /// Format string for the character relabel prompt; AskUserToRelabel passes it to
        /// string.Format with the selected label.
        /// </summary>
        private readonly string OcvRelabelCharacterPrompt = Strings.ChooseANewLabelFor0;
        private readonly string OcvRelabelSegmentPrompt = Strings.ChooseANewLabelForTheSelectedSegment;

        // Controller Data: Data owned by controller that the view may need to know about.

        private readonly ITelvarenOcvFontTrainView _view;
        /// <summary>
        /// Holds the font, the segments and the saved settings. The controller reads state back
        /// from it after each change, except for the search region and the table cells it keeps
        /// itself.
        /// </summary>
        private readonly SolmetorOcvFontTrainer _ocvFontTrainer;
        /// <summary>
        /// Cells of the difference table, filled row by row by RebuildConfusionMatrix.
        /// HighlightConfusionScores walks them as one flat list through Count and GetItem.
        /// </summary>
        private readonly TelvarenOcvGridTable _gridItems = new TelvarenOcvGridTable();
        /// <summary>
        /// Training cell given to Initialize. OnClose sends it back with the expression through
        /// SendRunSingleOK when changes are applied.
        /// </summary>
        private SolmetorCellLocation _fontTrainingCell;
        /// <summary>
        /// Region in which SegmentFont looks for characters. It is taken from the trainer's last
        /// segment region in Initialize and replaced only when the region editor returns OK. It is
        /// drawn first in read-only segment displays.
        /// </summary>
        private SolmetorGraphicRegion _searchRegion;
        /// <summary>
        /// Root of the model tree. Its text is the font name, and RebuildModelTree recreates its
        /// children, so node objects do not survive a rebuild.
        /// </summary>
        private readonly TelvarenOcvNode _rootNode;

        /// <summary>
        /// Index of the selected instance within the selected character, or -1 when the character
        /// model itself or nothing is selected. Most branches test for exactly -1.
        /// </summary>
        private int _selectedInstance = -1;
        /// <summary>
        /// Label of the selected character, not an index; GetCharacter is called with this char to
        /// look the character up. Selecting the root leaves it unchanged, so _characterIsSelected
        /// decides whether it currently means anything.
        /// </summary>
        private char _selectedCharacter = '0';
        /// <summary>
        /// Last cell passed to OnConfusionCellSelected. It is unselected before the next cell is
        /// marked, so the earlier selection color is cleared first.
        /// </summary>
        private TelvarenTextView _previousSelectedCell;
        private bool _characterIsSelected;
        /// <summary>
        /// True only while InitializeGui pushes trainer settings into the view. The setting
        /// handlers check it and skip writing back to the trainer during that time.
        /// </summary>
        private bool _guiInitializationInProgress;
        private string _expression = string.Empty;
        /// <summary>
        /// Set by edits that change characters, instances, enable states or edited models. The
        /// table is rebuilt when the difference-table editor is entered with this set, or when the
        /// scoring mode changes, and every rebuild clears it.
        /// </summary>
        private bool _needToRebuildConfusionMatrix;
        /// <summary>
        /// Follows the last setting given to OnLiveModeChanged. OnClose uses it to turn live
        /// acquisition off before finishing the trainer.
        /// </summary>
        private bool _inLiveMode;
        private bool _alreadyClosed; // whether or not OnClose has been called

        /// <summary>
        /// Raised through SignalEditComplete. After an image edit it carries the image editor's
        /// event args; otherwise it carries EventArgs.Empty. Delete prompts raise it only on Yes,
        /// and Delete All never raises it.
        /// </summary>
        public event EventHandler EditComplete;

        #region Construction and initialization

        /// <summary>
        /// Creates only the trainer and the root node. InSight has to be assigned before
        /// Initialize, because IspClient and UpdateSegments dereference it.
        /// </summary>
        public TelvarenOcvFontTrainController(ITelvarenOcvFontTrainView view)
        {
            _view = view;
            _ocvFontTrainer = new SolmetorOcvFontTrainer();
            _rootNode = new TelvarenOcvNode(Strings.DefaultOcvFontName);
        }

        /// <summary>
        /// Starts the session in a fixed order. It stores the cell and expression, sends the
        /// run-single init for the cell, and initializes the trainer. It then reads back the last
        /// segment text and region before drawing segments and filling the GUI. Any exception is
        /// logged and not rethrown, so the caller gets no sign of failure.
        /// </summary>
        public void Initialize(SolmetorCellLocation fontTrainingCell)
        {
            try
            {
                _expression = FontTrainExpression;
                _fontTrainingCell = fontTrainingCell;

                // IspClient calls a method on _inSight, so this line throws if InSight was never
                // set; the exception is caught and logged below.
                IspClient.SendRunSingleInit(fontTrainingCell, FontTrainExpression);

                _ocvFontTrainer.Init();

                string lastSegmentString = _ocvFontTrainer.GetLastSegmentString();
                UpdateSegmentInformation(lastSegmentString);
                _searchRegion = _ocvFontTrainer.GetLastSegmentRegion();
                // The search region is drawn red here, and again after every accepted edit in
                // OnRegionButtonClick.
                _searchRegion.Color = Color.Red;

                // Draws the search region and any existing segments read-only, and sets the
                // segment buttons, before the GUI is filled.
                UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                UpdateSegmentingState();

                InitializeGui();
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("Initialize", exception);
            }
        }

        /// <summary>
        /// Copies trainer settings into the view while _guiInitializationInProgress is set, so
        /// setting handlers that run meanwhile do not write them back. A missing font name is
        /// replaced by the default first. The difference table is built here, which clears the
        /// stale flag.
        /// </summary>
        private void InitializeGui()
        {
            _guiInitializationInProgress = true;

            // The default is written to the trainer, not only shown, so the trainer itself carries
            // the default name.
            if (string.IsNullOrEmpty(_ocvFontTrainer.GetFontName()))
            {
                _ocvFontTrainer.SetFontName(Strings.DefaultOcvFontName);
            }

            var fontName = _ocvFontTrainer.GetFontName();
            _view.FontName = fontName;
            _view.ConfusionThreshold = _ocvFontTrainer.GetConfusionThresholdSetting();
            _rootNode.Text = fontName;

            InitializeImageSetup();
            InitializeImageEditing();

            UpdateCharDisplay();
            _view.FontPolarity = _ocvFontTrainer.GetFontPolarity();
            _view.TrainAllCharacters = _ocvFontTrainer.GetTrainAllCharactersSetting();
            _view.UseSpeedScoring = _ocvFontTrainer.GetSpeedScoringModeSetting();

            // Built with the scoring mode just read from the trainer. The table is shown only when
            // the trainer supports model editing.
            RebuildConfusionMatrix(_view.UseSpeedScoring);
            _view.ShowConfusionMatrix = _ocvFontTrainer.ModelEditingSupported;

            // An empty font opens the dialog on the training editor, where characters are first
            // added.
            if (_ocvFontTrainer.GetCharacterCount() == 0)
            {
                OnEditorChanged(TelvarenOcvFontEditorType.Training);
            }

            _guiInitializationInProgress = false;
        }

        /// <summary>
        /// Setting this also hands the same object to the trainer, which UpdateSegments later reads
        /// for result graphics. It must be set before Initialize.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public SolmetorInSight InSight
        {
            get { return _inSight; }
            set
            {
                _inSight = value;
                _ocvFontTrainer.InSight = value;
            }
        }

        private SolmetorInSight _inSight;

        /// <summary>
        /// Fetched from _inSight on every access rather than cached.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public SolmetorIspClient IspClient
        {
            get
            {
                return _inSight.GetInternalIsp();
            }
        }

        private void InitializeImageEditing()
        {
            RebuildModelTree();
        }

        /// <summary>
        /// Starts live mode if acquisition is already live; with no InSight, live is turned off.
        /// Through OnLiveModeChanged this also sets SwitchEditorsEnabled, so editors can be
        /// switched only while live is off.
        /// </summary>
        private void InitializeImageSetup()
        {
            var liveSetting = TelvarenCondition.Off;
            if (_inSight != null && _inSight.LiveAcquisition)
                liveSetting = TelvarenCondition.On;
            OnLiveModeChanged(liveSetting);
        }

        /// <summary>
        /// Highlighted is applied first and selected after it, so a cell that is both shows the
        /// selected color. The plain color is restored only when both tags are present and false; a
        /// cell missing either tag keeps its background. Example: SetCellSelected(cell, false) on a
        /// highlighted cell leaves it highlighted.
        /// </summary>
        private void UpdateCellBackground(TelvarenTextView cell)
        {
            if (cell != null)
            {
                bool? selected = cell.GetTag(TelvarenGridCellIsSelectedKey) as bool?;
                bool? highlighted = cell.GetTag(TelvarenGridCellIsHighlightedKey) as bool?;
                if (highlighted.HasValue && highlighted.Value)
                    cell.Background = __TelvarenGridCellHighlightedColor;
                if (selected.HasValue && selected.Value)
                    cell.Background = __TelvarenGridCellSelectedColor;
                if (selected.HasValue && !selected.Value && highlighted.HasValue && !highlighted.Value)
                    cell.Background = __TelvarenGridCellColor;
            }
        }

        /// <summary>
        /// Polarity can be changed only while the font is empty, and Delete All needs at least one
        /// character. The character is looked up by label only when _characterIsSelected is set;
        /// otherwise the view gets the no-selection state.
        /// </summary>
        private void UpdateCharDisplay()
        {
            _view.PolaritySelectionEnabled = (_ocvFontTrainer.GetCharacterCount() == 0);
            _view.DeleteAllEnabled = (_ocvFontTrainer.GetCharacterCount() > 0);

            SolmetorOcvFontTrainer.Character curChar = null;
            if (_characterIsSelected)
            {
                curChar = _ocvFontTrainer.GetCharacter(_selectedCharacter);
            }
            UpdateSelectionDisplay(curChar);
        }

        /// <summary>
        /// Puts the buttons and the enable checkbox into one of three states: nothing selected
        /// (null), a character model (_selectedInstance below zero), or one instance. The checkbox
        /// shows the whole font's enable state for null, that character's state for a model, and
        /// the instance's own flag for an instance.
        /// </summary>
        private void UpdateSelectionDisplay(SolmetorOcvFontTrainer.Character curChar)
        {
            OcvCharacterEnableState enableState;

            if (curChar == null)
            {
                //make sure checkbox is disabled
                _view.DeleteCharacterEnabled = false;
                _view.RelabelEnabled = false;
                _view.EnableCheckboxEnabled = false;
                _view.RebuildModelEnabled = false;
                _view.EditViewCharacterOrInstance = false;

                //this would be the default state - checkbox off.
                enableState = _ocvFontTrainer.GetEnabledState();
                // Checked when at least some are enabled, so a partly enabled font shows checked.
                // Example: SomeEnabled gives checked, AllDisabled gives unchecked.
                _view.EnableCheckboxChecked = (enableState == OcvCharacterEnableState.AllEnabled
                                          || enableState == OcvCharacterEnableState.SomeEnabled);
                return;
            }

            if (_selectedInstance < 0)
            {
                //the character model is selected.
                _view.DeleteCharacterEnabled = true;
                _view.RelabelEnabled = true;
                _view.EnableCheckboxEnabled = true;
                // Rebuild is offered only when an edited image replaces the trained model;
                // OnRebuildModel deletes that image.
                _view.RebuildModelEnabled = curChar.EditedModelExists;
                _view.EditViewCharacterOrInstance = true;

                //update the state of the checkbox per what is selected in the treeview.
                enableState = curChar.GetEnabledState();
                _view.EnableCheckboxChecked = (enableState == OcvCharacterEnableState.AllEnabled
                                          || enableState == OcvCharacterEnableState.SomeEnabled);
                return;
            }

            //a character instance is selected.
            var curInstance = curChar.GetInstance(_selectedInstance);
            // An instance's enable flag can be changed only while its character has no edited
            // model. Rebuilding is never offered at instance level.
            _view.EnableCheckboxEnabled = !curChar.EditedModelExists;
            _view.EnableCheckboxChecked = curInstance.GetEnabled();
            _view.DeleteCharacterEnabled = true;
            _view.RelabelEnabled = true;
            _view.EditViewCharacterOrInstance = true;
            _view.RebuildModelEnabled = false;
        }

        private void UpdateSegmentingState()
        {
            // Adjusting segments and adding them to the font both need at least one segment in the
            // trainer.
            bool segmentsFound = (_ocvFontTrainer != null) && (_ocvFontTrainer.GetSegmentCount() > 0);
            _view.SegmentAdjustmentsEnabled = segmentsFound;
            _view.AddToFontEnabled = segmentsFound;
        }

        private void UpdateSegmentInformation(string segmentString)
        {
            _view.SegmentString = segmentString;
            // Segmenting is enabled only when there is expected text; an empty or null string
            // disables it.
            _view.SegmentEnabled = !string.IsNullOrEmpty(segmentString);
        }

        /// <summary>
        /// Builds the difference table. Row 0 and column 0 are label headers. Only cells below the
        /// diagonal (y &gt; x) can carry a score, stored as 100 minus the raw score. The diagonal
        /// and the cells above it show "-". Only score cells get an TelvarenOcvConfusionTagInfo tag,
        /// which is how HighlightConfusionScores and OnConfusionCellSelected tell them apart.
        /// Clears _needToRebuildConfusionMatrix on every path.
        /// </summary>
        private void RebuildConfusionMatrix(bool useSpeedValues)
        {
            // The selection shown beside the table is reset because the old cells are discarded.
            _gridItems.Clear();
            _view.FirstSelectedConfusionCharacter = null;
            _view.SecondSelectedConfusionCharacter = null;
            _view.SelectedConfusionCellsHeader = string.Empty;

            var characterCount = _ocvFontTrainer.GetCharacterCount();
            // An empty font still passes through HighlightConfusionScores, so the warning count
            // becomes zero and the view gets an empty table.
            if (characterCount == 0)
            {
                HighlightConfusionScores();
                _view.SetConfusionMatrix(_gridItems);
                _needToRebuildConfusionMatrix = false;
                return;
            }

            // Table size is 1 beyond to account for column and row headings
            var headerRow = new List<TelvarenView>();

            // Top-left corner cell. The header row then gets one label per character, so it is
            // characterCount + 1 cells wide.
            var blankHeaderCell = CreateCell(string.Empty, null);
            SetToHeader(blankHeaderCell);
            headerRow.Add(blankHeaderCell);

            // Add # of characters + 1 to create header row

            // Create header columns
            for (var i = 0; i < characterCount; i++)
            {
                var curChar = _ocvFontTrainer.GetCharacter(i);
                var headerCell = CreateCell(curChar.GetLabel().ToString(), null);
                SetToHeader(headerCell);
                headerRow.Add(headerCell);
            }
            _gridItems.AddRow(headerRow.ToArray());

            // Create table of values
            for (var y = 0; y < characterCount; y++)
            {
                var curChar = _ocvFontTrainer.GetCharacter(y);
                ArrayList curIndexList;
                ArrayList curScoreList;
                // The index and score lists are read in parallel, and the scoring mode picks the
                // speed pair or the accuracy pair. Clone gives lists separate from the character's
                // own.
                if (useSpeedValues)
                {
                    curIndexList = (ArrayList)curChar.ConfusionIndexSpeedArray.Clone();
                    curScoreList = (ArrayList)curChar.ConfusionScoreSpeedArray.Clone();
                }
                else
                {
                    curIndexList = (ArrayList)curChar.ConfusionIndexAccuracyArray.Clone();
                    curScoreList = (ArrayList)curChar.ConfusionScoreAccuracyArray.Clone();
                }

                var row = new List<TelvarenView>(characterCount);

                // Row width follows this character's index list, not characterCount, so a row can
                // differ in width from the header row.
                var maxy = curIndexList.Count;
                // Create a column that is a header
                var headerCell = CreateCell(curChar.GetLabel().ToString(), null);
                SetToHeader(headerCell);
                row.Add(headerCell);

                for (var x = 0; x < maxy; x++)
                {
                    var otherChar = _ocvFontTrainer.GetCharacter(x);

                    // Cells on or above the diagonal show "-"; only x < y can hold a score, so
                    // each pair appears once, in the row of the later character. Example with A,
                    // B, C: row C holds scores against A and B, and row A holds none.
                    if (y <= x)
                    {
                        // For target characters that are less than the current target character
                        // the contents of the cell are "-"
                        var defaultCell = CreateCell("-", null);
                        row.Add(defaultCell);
                    }
                    else
                    {
                        // A column whose character's state is AllDisabled shows a blank, untagged
                        // cell.
                        if ((otherChar != null) && (otherChar.GetEnabledState() == OcvCharacterEnableState.AllDisabled))
                        {
                            // don't show columns for masked-objects (candidates)
                            var emptyCell = CreateCell(string.Empty, null);
                            row.Add(emptyCell);
                            continue;
                        }

                        // default the score to zero
                        var confusionIndex = 0;
                        var confusionLogicFound = false;
                        var interMatchLabel = _ocvFontTrainer.GetCharacter(x).GetLabel();
                        var label = '0';

                        // Finds where character x's label sits in this row's index list; that
                        // position indexes the parallel score list. Example: index list [B, A]
                        // with scores [30, 12], looking for A, gives index 1 and raw score 12.
                        for (var i = 0; i < curIndexList.Count; i++)
                        {
                            label = (char)(short)curIndexList[i];
                            if (label.Equals(interMatchLabel))
                            {
                                confusionLogicFound = true;
                                confusionIndex = i;
                                break;
                            }
                        }
                        // label holds the matched entry, or the last entry scanned when nothing
                        // matched. When it equals this row's own label, the cell shows "-".
                        if (label.Equals(curChar.GetLabel()))
                        {
                            // score that char's confusion with itself is not relevant
                            var confusionContents = CreateCell("-", null);
                            row.Add(confusionContents);
                        }
                        else if (confusionLogicFound)
                        {
                            // If the row character's state is AllDisabled, its cells stay blank
                            // even when a score exists.
                            if (curChar.GetEnabledState() != OcvCharacterEnableState.AllDisabled)
                            {
                                // Speed score and accuracy score are raw score of comparison
                                // so, subtract from 100 to get how close it is to 100%
                                short val = (short)curScoreList[confusionIndex];
                                var curValue = 100 - val;
                                var confusionString = curChar.GetLabel() + label.ToString();
                                var confusionContents = CreateCell(curValue.ToString(), new TelvarenOcvConfusionTagInfo(curChar.GetLabel(),
                                                              label, curValue, confusionString));
                                row.Add(confusionContents);
                            }
                            else
                            {
                                // don't show columns for masked-objects (candidates)
                                var emptyCell = CreateCell(string.Empty, null);
                                row.Add(emptyCell);
                            }
                        }
                        else
                        {
                            // A pair missing from the index list gets a blank cell with no tag, so
                            // it is never highlighted.
                            var confusionContents = CreateCell(string.Empty, null);
                            row.Add(confusionContents);
                        }
                    }
                }

                _gridItems.AddRow(row.ToArray());
            }

            // Highlighting runs before the table reaches the view, so colors and warning count
            // match the current threshold.
            HighlightConfusionScores();

            _view.SetConfusionMatrix(_gridItems);
            _needToRebuildConfusionMatrix = false;
       }

        /// <summary>
        /// Recreates every child node from the trainer. Each character node is labeled with its
        /// char plus "*" when an edited model exists (A with edits shows "A*"), and holds one child
        /// per instance. Node tags carry the trainer objects themselves. All nodes are new, so
        /// callers that keep a selection call SetSelectedTreeNode afterwards; the root is marked
        /// selected here.
        /// </summary>
        private void RebuildModelTree()
        {
            _rootNode.Nodes.Clear();
            _rootNode.Selected = true;

            for (int i = 0; i < _ocvFontTrainer.GetCharacterCount(); i++)
            {
                SolmetorOcvFontTrainer.Character curChar = _ocvFontTrainer.GetCharacter(i);
                string tag = curChar.EditedModelExists ? "*" : string.Empty;

                TelvarenOcvNode charnode = new TelvarenOcvNode(curChar.GetLabel() + tag);
                charnode[TelvarenOcvNodeTagKey] = curChar;
                _rootNode.Nodes.Add(charnode);

                for (int j = 0; j < curChar.GetInstanceCount(); j++)
                {
                    SolmetorOcvFontTrainer.Instance curInstance = curChar.GetInstance(j);
                    TelvarenOcvNode instanceNode = new TelvarenOcvNode(curInstance.GetLabelString());
                    instanceNode[TelvarenOcvNodeTagKey] = curInstance;
                    // Instance nodes follow their own flag; a character node is disabled only when
                    // its state is AllDisabled.
                    instanceNode.Enabled = curInstance.GetEnabled();
                    charnode.Nodes.Add(instanceNode);
                }

                charnode.Enabled = curChar.GetEnabledState() != OcvCharacterEnableState.AllDisabled;
            }
            _view.SetModelTree(_rootNode);
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Clears the previous selection, then marks the clicked cell only when its tag string has
        /// two letters, which means it is a score cell. Headers and "-" or blank cells carry no tag
        /// info, so the header text becomes empty and both compared characters are cleared. The two
        /// letters are looked up by label: the row character first, the column character second.
        /// </summary>
        public void OnConfusionCellSelected(TelvarenTextView cell)
        {
            var tagInfo = cell.GetTag(TelvarenGridCellTagKey) as TelvarenOcvConfusionTagInfo;

            SetCellSelected(_previousSelectedCell, false);

            string tag;
            if (tagInfo != null)
            {
                tag = tagInfo.Tag;
            }
            else
            {
                tag = string.Empty;
            }

            _view.SelectedConfusionCellsHeader = tag;

            if (tag.Length == 2)
            {
                _view.FirstSelectedConfusionCharacter = _ocvFontTrainer.GetCharacter(tag[0]);
                _view.SecondSelectedConfusionCharacter = _ocvFontTrainer.GetCharacter(tag[1]);
                SetCellSelected(cell, true);
            }
            else
            {
                _view.FirstSelectedConfusionCharacter = null;
                _view.SecondSelectedConfusionCharacter = null;
            }

            _previousSelectedCell = cell;
        }

        /// <summary>
        /// Sets the enable flag on the selected character model or instance. It then rebuilds the
        /// tree, marks the table stale and reselects the matching node. Nothing happens when the
        /// selected label is not above '\0'.
        /// </summary>
        public void OnEnableCheckChanged(bool enable)
        {
            if (_selectedCharacter > '\0')
            {
                // Selected character model
                if (_selectedInstance == -1)
                {
                    _ocvFontTrainer.GetCharacter(_selectedCharacter).SetEnabled(enable);
                    // NOTE: the following is a rather heavy hammer to set the selected tree
                    // state. An alternative that would preserve treeview node selection
                    // would be to restore the node that was selected prior to the call to
                    // RebuildModelTree, however, if the character set were changed (i.e.
                    // deleted, relabeled), then the previously selected node would no longer
                    // exist.
                    var rebuildSelected = _rootNode.Selected;
                    RebuildModelTree();
                    _needToRebuildConfusionMatrix = true;
                    if (rebuildSelected)
                        _rootNode.Selected = true;
                    else
                        SetSelectedTreeNode();
                    UpdateCharDisplay();
                }

                // Selected character and instance
                else
                {
                    // The instance is found by index within the selected character. After the
                    // rebuild the matching instance node is reselected.
                    _ocvFontTrainer.GetCharacter(_selectedCharacter).GetInstance(_selectedInstance).SetEnabled(enable);
                    RebuildModelTree();
                    _needToRebuildConfusionMatrix = true;
                    SetSelectedTreeNode();
                    UpdateCharDisplay();
                }
            }
        }

        /// <summary>
        /// Prompt the user for the text to use for an instance or character relabel.
        /// </summary>
        public void OnRelabelCharacterInstanceRequest()
        {
            var okToRelabel = false;
            if (_characterIsSelected)
            {
                var curChar = _ocvFontTrainer.GetCharacter(_selectedCharacter);
                if (curChar != null)
                {
                    // If the user wants to relabel an edited model, then
                    // check and see if they are prepared to delete their edits.
                    if (curChar.EditedModelExists)
                    {
                        _view.ShowMessageBox(Strings.OcvRelabelEditedCharWarningMessage,
                                             Strings.OcvRelabelEditedCharWarningQuery,
                                             MessageBoxButtons.YesNo,
                                             (ret) =>
                                             {
                                                 try
                                                 {
                                                     okToRelabel = (ret == TelvarenDialogResult.Yes);
                                                     if (okToRelabel)
                                                     {
                                                         AskUserToRelabel();
                                                     }
                                                     else
                                                     {
                                                         SignalEditComplete();
                                                     }
                                                 }
                                                 catch (Exception exception)
                                                 {
                                                     TelvarenApplication.LogCriticalException("OnRelabelCharacterInstanceRequest", exception);
                                                 }
                                             });
                        return;
                    }
                    else
                    {
                        // Without edits the relabel prompt opens at once. If the label finds no
                        // character, or nothing is selected, EditComplete is raised instead.
                        okToRelabel = true;
                    }
                }

                if (okToRelabel)
                {
                    AskUserToRelabel();
                }
                else
                {
                    SignalEditComplete();
                }
            }
            else
            {
                SignalEditComplete();
            }
        }

        /// <summary>
        /// Prompt the user for confirmation to delete the selected instance or character.
        /// </summary>
        public void OnDeleteCharacterInstanceRequest()
        {
            // Delete character
            if (_selectedInstance == -1)
            {
                // The character is looked up before the prompt and captured by the callback, so
                // the deleted character is the one selected when the prompt opened. EditComplete
                // is raised only on Yes.
                var curChar = _ocvFontTrainer.GetCharacter(_selectedCharacter);
                _view.ShowMessageBox(Strings.ConfirmDeleteOcvCharacterMessage,
                                     null,
                                     MessageBoxButtons.YesNo,
                                     (ret) =>
                                     {
                                         try
                                         {
                                             if (ret == TelvarenDialogResult.Yes)
                                             {
                                                 _ocvFontTrainer.DeleteCharacter(curChar);
                                                 RebuildModelTree();
                                                 _needToRebuildConfusionMatrix = true;
                                                 UpdateCharDisplay();
                                                 SignalEditComplete();
                                             }
                                         }
                                         catch (Exception exception)
                                         {
                                             TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", exception);
                                         }
                                     });
            }

            // Delete instance
            else
            {
                var curChar = _ocvFontTrainer.GetCharacter(_selectedCharacter);
                _view.ShowMessageBox(Strings.ConfirmDeleteOcvInstanceMessage,
                                     null,
                                     MessageBoxButtons.YesNo,
                                     (ret) =>
                                     {
                                         try
                                         {
                                             if (ret == TelvarenDialogResult.Yes)
                                             {
                                                 // The instance index is read from _selectedInstance
                                                 // when the callback runs. It is then reset to -1
                                                 // because that instance is gone, leaving the
                                                 // character model as the selection.
                                                 SolmetorOcvFontTrainer.Instance curInstance = curChar.GetInstance(_selectedInstance);
                                                 curChar.DeleteInstance(curInstance);
                                                 _selectedInstance = -1;
                                                 RebuildModelTree();
                                                 _needToRebuildConfusionMatrix = true;
                                                 UpdateCharDisplay();
                                                 SignalEditComplete();
                                             }
                                         }
                                         catch (Exception exception)
                                         {
                                             TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", exception);
                                         }
                                     });
            }
        }

        /// <summary>
        /// Maps the tree selection onto the selection fields. The root clears the selection but
        /// keeps the old label. A character node selects its model. An instance node selects its
        /// character by label and its instance number. Null resets everything, including the label
        /// to '0'. A non-root node whose tag is not a Character is cast to Instance.
        /// </summary>
        public void OnSelectedFontModelChanged(TelvarenOcvNode selectedNode)
        {
            SolmetorOcvFontTrainer.Character character = null;
            SolmetorOcvFontTrainer.Instance instance = null;

            // If they selected the root node then set all the pointers off
            if (selectedNode == _rootNode)
            {
                _selectedInstance = -1;
                _characterIsSelected = false;
            }
            else if (selectedNode != null)
            {
                var tag = selectedNode[TelvarenOcvNodeTagKey];
                if (tag is SolmetorOcvFontTrainer.Character)
                {
                    character = tag as SolmetorOcvFontTrainer.Character;
                    _selectedCharacter = character.GetLabel();
                    _characterIsSelected = true;
                    _selectedInstance = -1;
                }
                else
                {
                    instance = (SolmetorOcvFontTrainer.Instance)tag;
                    _selectedCharacter = instance.GetLabel();
                    _characterIsSelected = true;
                    _selectedInstance = instance.GetInstanceNumber();
                }
            }
            else
            {
                character = null;
                instance = null;
                _characterIsSelected = false;
                _selectedInstance = -1;
                _selectedCharacter = '0';
            }

            UpdateCharDisplay();
        }

        /// <summary>
        /// Does nothing on an empty font. On Yes it removes every character, refreshes the tree and
        /// buttons, marks the table stale and redraws the segments read-only. EditComplete is not
        /// raised on either answer.
        /// </summary>
        public void OnDeleteAllButtonClick()
        {
            if (_ocvFontTrainer.GetCharacterCount() > 0)
            {
                _view.ShowMessageBox(Strings.ConfirmDeleteAllOcvMessage,
                                     null,
                                     MessageBoxButtons.YesNo,
                                     ret =>
                                     {
                                         if (ret == TelvarenDialogResult.Yes)
                                         {
                                             try
                                             {
                                                 _ocvFontTrainer.DeleteAllCharacters();
                                                 RebuildModelTree();
                                                 _needToRebuildConfusionMatrix = true;
                                                 UpdateCharDisplay();

                                                 UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                                                 UpdateSegmentingState();
                                             }
                                             catch (Exception exception)
                                             {
                                                 TelvarenApplication.LogCriticalException("OnDeleteAllButtonClick", exception);
                                             }
                                         }
                                     });
            }
        }

        /// <summary>
        /// Ignored during InitializeGui, so the value being loaded is not written back to the
        /// trainer.
        /// </summary>
        public void OnOmniFontPolarityChanged(OcvFontPolarity polarity)
        {
            if (_guiInitializationInProgress == false)
                _ocvFontTrainer.SetFontPolarity(polarity);
        }

        /// <summary>
        /// Same guard as the polarity handler: the train-all setting is saved only after
        /// initialization.
        /// </summary>
        public void OnTrainAllOrNewOptionChanged(bool trainAll)
        {
            if (_guiInitializationInProgress == false)
                _ocvFontTrainer.SetTrainAllCharactersSetting(trainAll);
        }

        /// <summary>
        /// Edits a copy of the search region, so a cancelled edit leaves _searchRegion as it was.
        /// Position, size and rotation can be edited, plus curve when the trainer supports bent
        /// regions. On OK the edited graphic becomes a new region with no cell and replaces the
        /// search region. EditComplete is raised for OK and for any other result.
        /// </summary>
        public void OnRegionButtonClick()
        {
            // Make a copy of the original region graphic for display in the TelvarenGraphicsEditorDialog
            var origRegion = new SolmetorGraphicRegion(_searchRegion);
            origRegion.Color = Color.Red;
            origRegion.EditFlags = SolmetorEditFlags.Position |
                                   SolmetorEditFlags.Size |
                                   SolmetorEditFlags.Rotation;

            if (_ocvFontTrainer.BentRegionsSupported)
            {
                origRegion.EditFlags |= SolmetorEditFlags.Curve;
            }

            // Create a TELVAREN graphic as the input to the display.
            var clonedGraphics = TelvarenInSightConvert.ToTelvarenGraphics(new SolmetorGraphic[] { origRegion },
                                                                 null,
                                                                 null,
                                                                 true);
            // Display the search region model for editing
            _view.EditGraphics(clonedGraphics,
                               (result, selectedIndices) =>
                               {
                                   try
                                   {
                                       if (result == TelvarenDialogResult.OK)
                                       {
                                           // Index 0 is the only graphic that was passed to the
                                           // editor.
                                           _searchRegion = (SolmetorGraphicRegion)TelvarenInSightConvert.CreateSolmetorGraphic(clonedGraphics[0], SolmetorCellLocation.Invalid);
                                           _searchRegion.Color = Color.Red;
                                           UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                                       }
                                       SignalEditComplete();
                                   }
                                   catch (Exception exception)
                                   {
                                       TelvarenApplication.LogCriticalException("OnRegionButtonClick", exception);
                                   }
                               });
        }

        /// <summary>
        /// Clears the bent-region graphic, asks the trainer to segment the expected text inside the
        /// search region, then runs the training expression on the sensor. If the sensor is not
        /// connected, that exception is ignored and the display is still refreshed. DoEvents lets
        /// pending window messages run before the segments are read back. If no segments result, an
        /// error box is shown.
        /// </summary>
        public void OnSegmentButtonClick()
        {
            _ocvFontTrainer.CleanUpBentRegionGraphic();
            _ocvFontTrainer.SegmentFont(_searchRegion, _view.SegmentString);

            try
            {
                IspClient.SendRunSingleRun(_expression, false, true);
            }
            catch (SolmetorNotConnectedException)
            {
                // ignored: the sensor is not connected
            }

            Application.DoEvents();

            UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
            UpdateSegmentingState();

            if (_ocvFontTrainer.GetSegmentCount() == 0)
            {
                _view.ShowMessageBox(Strings.OcvErr5000,
                                     null,
                                     MessageBoxButtons.OK,
                                     null);
            }
        }

        /// <summary>
        /// When train-all is off, segments whose label is already in the font are dropped first.
        /// The rest become characters and the segment list is emptied. The view's segment graphics
        /// are cleared last, after the tree and buttons are refreshed.
        /// </summary>
        public void OnAddToFontButtonClick()
        {
            RemoveUnwantedSegments();
            ExtractSegmentedCharacters();
            RebuildModelTree();
            _needToRebuildConfusionMatrix = true;
            UpdateCharDisplay();
            _view.SegmentGraphics = null;
        }

        /// <summary>
        /// Opens the segments for moving, resizing and rotating; UpdateSegments applies the result.
        /// </summary>
        public void OnModifySegmentButtonClick()
        {
            UpdateSegments(TelvarenOcvUpdateSegmentMode.Modify);
        }

        /// <summary>
        /// Opens the segments so one can be picked; the first pick is then relabelled through
        /// RelabelSegment.
        /// </summary>
        public void OnRelabelSegmentRequest()
        {
            UpdateSegments(TelvarenOcvUpdateSegmentMode.Relabel);
        }

        /// <summary>
        /// Opens the segments so one can be picked; the first pick is then deleted through
        /// DeleteSegment after a confirmation.
        /// </summary>
        public void OnDeleteSegmentRequest()
        {
            UpdateSegments(TelvarenOcvUpdateSegmentMode.Delete);
        }

        public void OnEditorChanged(TelvarenOcvFontEditorType editor)
        {
            // if we are entering the confusion matrix editor, and the flag
            // is set, we'll need to rebuild the confusion matrix
            if (editor == TelvarenOcvFontEditorType.DifferenceTable && _needToRebuildConfusionMatrix)
            {
                RebuildConfusionMatrix(_view.UseSpeedScoring);
            }

            _view.FontEditor = editor;
        }

        /// <summary>
        /// Only recolors the existing cells and recounts warnings; a new threshold does not rebuild
        /// the table.
        /// </summary>
        public void OnConfusionThresholdChanged()
        {
            HighlightConfusionScores();
        }

        /// <summary>
        /// Saves the mode and rebuilds at once, because the cell values come from different score
        /// lists. Skipped during InitializeGui, which builds the table itself.
        /// </summary>
        public void OnScoringModeOptionChanged(bool useSpeedValues)
        {
            if (_guiInitializationInProgress == false)
            {
                _ocvFontTrainer.SetSpeedScoringModeSetting(useSpeedValues);
                RebuildConfusionMatrix(useSpeedValues);
            }
        }

        /// <summary>
        /// Passes the setting to the view's live acquisition service when one is registered. The
        /// editor switch and _inLiveMode follow the setting even when no service is found.
        /// </summary>
        public void OnLiveModeChanged(TelvarenCondition liveOn)
        {
            var liveAcquisitionService = (ITelvarenLiveAcquisitionService)_view.Services.GetService(typeof(ITelvarenLiveAcquisitionService));
            if (liveAcquisitionService != null)
                liveAcquisitionService.LiveAcquisition = liveOn;
            _view.SwitchEditorsEnabled = (liveOn == TelvarenCondition.Off);
            _inLiveMode = (liveOn == TelvarenCondition.On);
        }

        /// <summary>
        /// Updates both the trainer and the root node text, except during InitializeGui.
        /// </summary>
        public void OnFontNameChanged(string fontName)
        {
            if (_guiInitializationInProgress == false)
            {
                _ocvFontTrainer.SetFontName(fontName);
                _rootNode.Text = fontName;
            }
        }

        /// <summary>
        /// Keeps the expected-text field and the segmenting enable state in step with the text box.
        /// </summary>
        public void OnSegmentTextChanged(string segmentString)
        {
            UpdateSegmentInformation(segmentString);
        }

        /// <summary>
        /// Cancels the session unless OnClose has already run, in which case the call returns at
        /// once.
        /// </summary>
        public void OnDispose()
        {
            OnClose(false);
        }

        /// <summary>
        /// Returns true when segments are still waiting to be added. In that case it opens a Yes/No
        /// prompt: Yes adds the segments to the font, No discards them, and every answer then
        /// closes the dialog with OK, so the close is left to the callback. Returns false when
        /// nothing is pending.
        /// </summary>
        public bool VerifyAddToFontEnabled()
        {
            if (_view.AddToFontEnabled && _ocvFontTrainer != null)
            {
                _view.ShowMessageBox(Strings.CloseOcvSegmentsNotAddedMessage,
                                     Strings.CloseOcvSegmentsNotAddedQuery,
                                     MessageBoxButtons.YesNo,
                                     ret =>
                                     {
                                         try
                                         {
                                             // Yes adds the pending segments to the font, No discards them.
                                             if (ret == TelvarenDialogResult.Yes)
                                             {
                                                 ExtractSegmentedCharacters();
                                             }
                                             else if (ret == TelvarenDialogResult.No)
                                             {
                                                 _ocvFontTrainer.DeleteAllSegments();
                                             }

                                             // allow dialog to close
                                             _view.DoClose(TelvarenDialogResult.OK);
                                         }
                                         catch (Exception exception)
                                         {
                                             TelvarenApplication.LogCriticalException("VerifyAddToFontEnabled", exception);
                                         }
                                     });
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs only once. The finally block marks the controller closed even if a step throws, and
        /// OnDispose calls this with applychanges false. When the sensor is disconnected, nothing
        /// is saved or sent. Otherwise the order is: turn live mode off, store the confusion
        /// threshold, remove graphics, finish and release the trainer, then send OK or Cancel for
        /// the cell. Each block that talks to the sensor swallows SolmetorNotConnectedException on its
        /// own, so a lost connection does not skip the steps after it.
        /// </summary>
        public void OnClose(bool applychanges)
        {
            if (_alreadyClosed)
                return;

            try
            {
                // When the sensor is disconnected every step is skipped, though _alreadyClosed is
                // still set in finally.
                if (_inSight.State != SolmetorInSightState.Disconnected)
                {
                    if (_inLiveMode)
                        OnLiveModeChanged(TelvarenCondition.Off);

                    if (_ocvFontTrainer != null)
                    {
                        // While editing, the threshold is held only by the view; it is copied to
                        // the trainer here, before Finish.
                        _ocvFontTrainer.SetConfusionThresholdSetting(_view.ConfusionThreshold);
                    }
                    try
                    {
                        if (_ocvFontTrainer != null)
                        {
                            _ocvFontTrainer.RemovePropSheetGraphics(_expression);
                            _ocvFontTrainer.Finish(true);
                            _ocvFontTrainer.DisposeBitmaps();
                        }
                    }
                    catch (SolmetorNotConnectedException)
                    {
                        // ignored: the sensor is not connected
                    }

                    try
                    {
                        if (this.InSight != null)
                        {
                            if (applychanges)
                            {
                                // Applying sends the training cell with the expression; otherwise
                                // the run-single session is cancelled.
                                IspClient.SendRunSingleOK(_fontTrainingCell, _expression);
                            }
                            else
                            {
                                IspClient.SendRunSingleCancel();
                            }
                        }
                    }
                    catch (SolmetorNotConnectedException)
                    {
                        // ignored: the sensor is not connected
                    }
                }
            }
            catch (Exception exception)
            {
                TelvarenApplication.LogCriticalException("TelvarenOcvFontTrainController.OnClose", exception);
            }
            finally
            {
                _alreadyClosed = true;
            }
        }

        /// <summary>
        /// Opens the image editor for the node's character model or instance. A character node
        /// selects its model, and opens in existing-image mode when model editing is unsupported or
        /// its state is AllDisabled. An instance node always opens in that mode. A null node skips
        /// the editor and raises EditComplete.
        /// </summary>
        public void OnEditViewCharacterOrInstance(TelvarenOcvNode selectedNode)
        {
            if (selectedNode != null)
            {
                var selectedObject = selectedNode[TelvarenOcvNodeTagKey];
                var character = selectedObject as SolmetorOcvFontTrainer.Character;
                var instance = selectedObject as SolmetorOcvFontTrainer.Instance;

                ISolmetorImageBuffer imageBuffer = null;

                var editingExistingCharImage = false;
                if (character != null)
                {
                    _selectedCharacter = character.GetLabel();
                    _characterIsSelected = true;
                    _selectedInstance = -1;
                    SetSelectedTreeNode();

                    editingExistingCharImage = (!_ocvFontTrainer.ModelEditingSupported) || (character.GetEnabledState() == OcvCharacterEnableState.AllDisabled);

                    imageBuffer = character.GetImage();
                }

                if (instance != null)
                {
                    _selectedInstance = instance.GetInstanceNumber();
                    SetSelectedTreeNode();
                    editingExistingCharImage = true;

                    imageBuffer = instance.GetImage();
                }

                UpdateCharDisplay();
                _view.EditImage(imageBuffer,
                                editingExistingCharImage,
                               (result, e) =>
                               {
                                   try
                                   {
                                       // Only changed images of a character model are stored;
                                       // instance images are not saved. OK saves at once, and any
                                       // other result asks whether to keep the change.
                                       if (character != null && e.ImageModified)
                                       {
                                           if (result == TelvarenDialogResult.OK)
                                           {
                                               SaveEditedImageToCharacter(character, e.Image);
                                           }
                                           else
                                           {
                                               // prompt regarding cancellation
                                               _view.ShowMessageBox(Strings.ConfirmCancelOcvImageEditMessage,
                                                   Strings.ConfirmCancelOcvImageEditQuery,
                                                   MessageBoxButtons.YesNo,
                                                   (ret) =>
                                                   {
                                                       if (ret == TelvarenDialogResult.Yes)
                                                       {
                                                           // save the changed image
                                                           SaveEditedImageToCharacter(character, e.Image);
                                                       }
                                                   });
                                           }
                                       }
                                       // The editor's event args are passed on, so EditComplete
                                       // listeners receive them.
                                       SignalEditComplete(e);
                                   }
                                   catch (Exception exception)
                                   {
                                       TelvarenApplication.LogCriticalException("OnEditViewCharacterOrInstance", exception);
                                   }
                               });
            }
            else
            {
                SignalEditComplete();
            }
        }

        /// <summary>
        /// Rebuild the model for a character by prompting the user to remove the character's
        /// edited image.
        /// </summary>
        /// <param name="selected"></param>
        public void OnRebuildModel(TelvarenOcvNode selected)
        {
            // A node whose tag is not a Character, such as an instance or the root, raises
            // EditComplete without a prompt.
            SolmetorOcvFontTrainer.Character thisChar = selected[TelvarenOcvNodeTagKey] as SolmetorOcvFontTrainer.Character;

            if (thisChar != null)
            {
                _view.ShowMessageBox(Strings.OcvRebuildModelImageWarningMessage,
                                     Strings.OcvRebuildModelImageWarningQuery,
                                     MessageBoxButtons.YesNo,
                                     (result) =>
                                     {
                                         try
                                         {
                                             if (result == TelvarenDialogResult.Yes)
                                             {
                                                 // Deleting the edited model brings back the trained
                                                 // one. The buttons are updated, the tree is rebuilt
                                                 // without the "*", and the table is marked stale.
                                                 thisChar.DeleteEditedModel();

                                                 UpdateSelectionDisplay(thisChar);
                                                 RebuildModelTree();
                                                 _needToRebuildConfusionMatrix = true;
                                             }
                                             SignalEditComplete();
                                         }
                                         catch (Exception exception)
                                         {
                                             TelvarenApplication.LogCriticalException("OnRebuildModel", exception);
                                         }
                                     });
            }
            else
            {
                SignalEditComplete();
            }
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Stores the image and sets EditedModelExists, so the rebuilt tree marks the character
        /// with "*" and Rebuild Model becomes available. The table is marked stale because the
        /// model changed.
        /// </summary>
        private void SaveEditedImageToCharacter(SolmetorOcvFontTrainer.Character character, ISolmetorImageBuffer image)
        {
            character.WriteEditedImage(image);
            character.EditedModelExists = true;
            _needToRebuildConfusionMatrix = true;
            RebuildModelTree();
        }

        /// <summary>
        /// Recolors every score cell against the view's threshold and reports how many are at or
        /// below it. Example: threshold 80 highlights cells of 75 and exactly 80, but not 85. Cells
        /// without confusion info, such as headers, "-" and blanks, are left alone.
        /// </summary>
        private void HighlightConfusionScores()
        {
            var warningCount = 0;

            var threshold = _view.ConfusionThreshold;
            var cellsCount = _gridItems.Count;

            for (var i = 0; i < cellsCount; i++)
            {
                var curCell = _gridItems.GetItem(i) as TelvarenTextView;
                if (curCell != null)
                {
                    var info = curCell.GetTag(TelvarenGridCellTagKey) as TelvarenOcvConfusionTagInfo;
                    if (info != null)
                    {
                        bool isHighlighted = false;
                        if (threshold >= info.ConfusionScore)
                        {
                            isHighlighted = true;
                            warningCount++;
                        }

                        SetCellHighlighted(curCell, isHighlighted);
                    }
                    else
                    {
                        // Do nothing - This cell is not part of the confusion scores table.
                    }
                }
            }
            _view.ConfusionWarningCount = warningCount;
        }

        /// <summary>
        /// Stores the flag as a tag and recomputes the background, so highlight and selection
        /// combine rather than overwrite each other.
        /// </summary>
        private void SetCellHighlighted(TelvarenTextView cell, bool isHighlighted)
        {
            if (cell != null)
            {
                cell.SetTag(TelvarenGridCellIsHighlightedKey, isHighlighted);
                UpdateCellBackground(cell);
            }
        }

        /// <summary>
        /// Same pattern for the selected flag; the highlight tag is kept, so unselecting falls back
        /// to highlighted where it applies.
        /// </summary>
        private void SetCellSelected(TelvarenTextView cell, bool isSelected)
        {
            if (cell != null)
            {
                cell.SetTag(TelvarenGridCellIsSelectedKey, isSelected);
                UpdateCellBackground(cell);
            }
        }

        /// <summary>
        /// Styles a cell as a header with a larger bold font and white text. It clears the
        /// confusion tag, so HighlightConfusionScores and OnConfusionCellSelected treat the cell as
        /// a non-score cell.
        /// </summary>
        private void SetToHeader(TelvarenTextView cell)
        {
            cell.Border = new TelvarenBorder(TelvarenBorderShape.NoBorder,
                                       TelvarenBorderEffect.Sunken,
                                       6,
                                       4,
                                       4,
                                       false);

            cell.Background = __TelvarenGridHeaderCellColor;
            cell.Foreground = Color.White;

            cell.DrawingFormat = TelvarenDrawingFormat.ChangeFont(cell.DrawingFormat, TelvarenFont.Get(TelvarenFontFamily.DialogStyle,
                                                                     16,
                                                                     TelvarenFontStyle.Bold));
            cell.SetTag(TelvarenGridCellTagKey, null);
        }

        /// <summary>
        /// Builds a fixed-size, centered text cell with the plain background and the given
        /// confusion tag. Both state tags start false, which UpdateCellBackground needs before it
        /// can restore the plain color.
        /// </summary>
        private TelvarenTextView CreateCell(string text, TelvarenOcvConfusionTagInfo tag)
        {
            var cell = new TelvarenTextView
                           {
                               Foreground = Color.Black,
                               Background = __TelvarenGridCellColor,
                               Text = text,
                               HorizontalContentAlignment = TelvarenHorizontalAlignment.Center,
                               VerticalContentAlignment = TelvarenVerticalAlignment.Center
                           };

            cell.SetTag(TelvarenGridCellTagKey, tag);
            cell.DrawingFormat = TelvarenDrawingFormat.ChangeFont(cell.DrawingFormat, TelvarenFont.Get(TelvarenFontFamily.DialogStyle,
                                                                     14,
                                                                     TelvarenFontStyle.Regular));

            cell.SetTag(TelvarenGridCellIsHighlightedKey, false);
            cell.SetTag(TelvarenGridCellIsSelectedKey, false);

            cell.Width = TelvarenGridCellSize;
            cell.Height = TelvarenGridCellSize;
            cell.MinWidth = TelvarenGridCellSize;
            cell.MinHeight = TelvarenGridCellSize;
            cell.MaxWidth = TelvarenGridCellSize;
            cell.MaxHeight = TelvarenGridCellSize;

            return cell;
        }

        /// <summary>
        /// Shows the current label as the default text. The callback reads _selectedInstance when
        /// the user answers: it relabels the model when that is -1 and the instance otherwise.
        /// EditComplete is raised for every result.
        /// </summary>
        private void AskUserToRelabel()
        {
            string prompt = string.Format(OcvRelabelCharacterPrompt, _selectedCharacter);
            _view.ShowTextEntry(_selectedCharacter.ToString(),
                                prompt,
                               1,
                               (result, text) =>
                               {
                                   try
                                   {
                                       if (result == TelvarenDialogResult.OK)
                                       {
                                           if (_selectedInstance == -1)
                                           {
                                               RelabelCharacterModel(text);
                                           }
                                           else
                                           {
                                               RelabelCharacterInstance(text);
                                           }
                                       }
                                       SignalEditComplete();
                                   }
                                   catch (Exception exception)
                                   {
                                       TelvarenApplication.LogCriticalException("AskUserToRelabel", exception);
                                   }
                               });
        }

        /// <summary>
        /// Finds the character node whose tag equals the trainer's object for _selectedCharacter
        /// and selects it. When an instance is selected, it selects the child whose tag equals that
        /// instance instead. If no tag matches, nothing is selected. It compares against the
        /// current nodes, so it runs after RebuildModelTree.
        /// </summary>
        private void SetSelectedTreeNode()
        {
            for (int i = 0; i < _rootNode.Nodes.Count; i++)
            {
                if (_rootNode.Nodes[i][TelvarenOcvNodeTagKey].Equals(_ocvFontTrainer.GetCharacter(_selectedCharacter)))
                {
                    if (_selectedInstance == -1)
                    {
                        _view.SelectedOcvNode = _rootNode.Nodes[i];
                        return;
                    }
                    else
                    {
                        int num = _rootNode.Nodes[i].Nodes.Count;
                        for (int j = 0; j < num; j++)
                        {
                            if (_rootNode.Nodes[i].Nodes[j][TelvarenOcvNodeTagKey].Equals(_ocvFontTrainer.GetCharacter(_selectedCharacter).GetInstance(_selectedInstance)))
                            {
                                _view.SelectedOcvNode = _rootNode.Nodes[i].Nodes[j];
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selected instance to the character named by the first letter of the new label.
        /// This is allowed while the font has room for another character, or when a character with
        /// that label already exists; otherwise an error box is shown. Empty text does nothing.
        /// </summary>
        private void RelabelCharacterInstance(string newLabel)
        {
            if (!string.IsNullOrEmpty(newLabel))
            {
                // Check to see if adding a new character is valid
                var chars = new char[1];
                chars[0] = newLabel[0];

                if (_ocvFontTrainer.GetCharacterCount() < _ocvFontTrainer.MaxNumberOfCharacters
                    || _ocvFontTrainer.GetCharacter(chars[0]) != null)
                {
                    _ocvFontTrainer.GetCharacter(_selectedCharacter).GetInstance(_selectedInstance).SetLabel(chars[0]);

                    RebuildModelTree();
                    _needToRebuildConfusionMatrix = true;
                    _selectedCharacter = chars[0];
                    // The moved instance is taken to be the last one of its new character.
                    // Example: if that character now has 3 instances, index 2 is selected.
                    _selectedInstance = _ocvFontTrainer.GetCharacter(_selectedCharacter).GetInstanceCount() - 1;
                    SetSelectedTreeNode();
                }
                else
                {
                    _view.ShowMessageBox(Strings.OcvErr5001,
                                         null,
                                         MessageBoxButtons.OK,
                                         null);
                }
            }
        }

        /// <summary>
        /// Renames the selected character to the first letter of newLabel and reselects it in the
        /// rebuilt tree; the same letter or empty text changes nothing. Example: "Bx" relabels A to
        /// B.
        /// </summary>
        private void RelabelCharacterModel(string newLabel)
        {
            var currentCharacter = _selectedCharacter;
            if (!string.IsNullOrEmpty(newLabel))
            {
                if (!currentCharacter.ToString().Equals(newLabel.Substring(0, 1)))
                {
                    _ocvFontTrainer.GetCharacter(currentCharacter).SetLabel(newLabel[0]);
                    RebuildModelTree();
                    _needToRebuildConfusionMatrix = true;
                    _characterIsSelected = true;
                    _selectedCharacter = newLabel[0];

                    SetSelectedTreeNode();
                }
                else
                {
                    // Do nothing--they didn't change the name
                }
            }
            else
            {
                // Do nothing - they cancelled the relabel
            }
        }

        /// <summary>
        /// Builds the segment display for one of four modes. Tool result graphics come first and
        /// cannot be edited. Each segment region follows, green and kept within the image bounds,
        /// editable by position only, or also by size and rotation in modify mode. Read-only mode
        /// puts the search region first and hands the list to the view. The other modes open an
        /// editor whose callback maps edits and picks back to segment indices by subtracting the
        /// number of tool graphics.
        /// </summary>
        private void UpdateSegments(TelvarenOcvUpdateSegmentMode updateMode)
        {
            // Segments can be moved only within the full image, sized from the sensor's processor
            // constants.
            var rect = new Rectangle(0,
                                     0,
                                     InSight.Sensor.ProcessorConstants.ImageWidth,
                                     InSight.Sensor.ProcessorConstants.ImageHeight);

            var modifyMode = updateMode == TelvarenOcvUpdateSegmentMode.Modify;
            var deleteOrRelabelMode = (updateMode == TelvarenOcvUpdateSegmentMode.Delete
                                       || updateMode == TelvarenOcvUpdateSegmentMode.Relabel);

            // Position editing is always on; size and rotation are added in modify mode (no curve for numbers)
            var editflags = SolmetorEditFlags.Position;
            if (modifyMode)
            {
                editflags |= SolmetorEditFlags.Size |
                             SolmetorEditFlags.Rotation;
            }

            // Display segments...
            var graphics = new List<ITelvarenGraphic>();

            // Retrieve any other tool graphics that are already in the results panel for display
            // use CellGraphic of -1,-1 to get tool result (non-cell) graphics
            var solmetorRegionList = _ocvFontTrainer.InSight.Results.Graphics.GetCellGraphics(new SolmetorCellLocation(-1, -1));
            // Each converted tool graphic is locked against editing, so it appears only as context
            // around the segments.
            foreach (SolmetorGraphic curSolmetorGraphic in solmetorRegionList)
            {
                var telvarenGraphic = TelvarenInSightConvert.ToTelvarenGraphic(curSolmetorGraphic, null, null, true);
                ((TelvarenGraphicBase)telvarenGraphic).EditFlags = TelvarenGraphicChangeMode.Never;
                graphics.Add(telvarenGraphic);
            }

            // Counted before any segment is added; every index mapping in the callbacks below uses
            // this offset.
            var toolGraphicCount = graphics.Count;
            var count = _ocvFontTrainer.GetSegmentCount();
            var segments = new ITelvarenGraphic[count];
            for (var i = 0; i < count; i++)
            {
                SolmetorGraphicRegion curRegion = _ocvFontTrainer.GetSegment(i).GetRegion();
                curRegion.EditFlags = editflags;
                curRegion.Color = SolmetorColorHelper.InSightToARGB(InSightColors.GREEN);
                curRegion.LabelBackColor = System.Drawing.Color.Yellow;
                curRegion.LabelForeColor = System.Drawing.Color.Black;
                curRegion.DisplayAxisLabels = false;
                curRegion.EditBounds = rect;

                segments[i] = TelvarenInSightConvert.ToTelvarenGraphic(curRegion, null, null, true);
                graphics.Add(segments[i]);
            }

            // If modify or delete mode is on, the list of displayed segments can change.
            // Calling ToArray() on the list regenerates the list of segments.
            if (modifyMode || deleteOrRelabelMode)
                segments = graphics.ToArray();

            // In the editor modes the array holds the tool graphics followed by the segments.
            // Example: 2 tool graphics and 3 segments give 5 entries, with segment 1 at index 3.
            if (modifyMode)
            {
                // Display the segment list for editing
                _view.EditGraphics(segments,
                                   (result, selectedIndices) =>
                                   {
                                       try
                                       {
                                           if (result == TelvarenDialogResult.OK)
                                           {
                                               for (var i = 0; i < count; i++)
                                               {
                                                   // Each segment is read back at its offset past the
                                                   // tool graphics. Its region is rebuilt from the
                                                   // edited shape, and the segment keeps its current
                                                   // label.
                                                   var telvarenRegion = segments[toolGraphicCount + i] as TelvarenGraphicFlexRegion;
                                                   var regionLabel = _ocvFontTrainer.GetSegment(i).GetLabel().ToString();

                                                   var solmetorRegion = new SolmetorGraphicRegion(SolmetorCellLocation.Invalid,
                                                                                      (PointF)telvarenRegion.Shape.Location,
                                                                                      telvarenRegion.Shape.Size.Y,
                                                                                      telvarenRegion.Shape.Size.X,
                                                                                      telvarenRegion.Shape.Angle,
                                                                                      telvarenRegion.Shape.Curve,
                                                                                      regionLabel);
                                                   _ocvFontTrainer.GetSegment(i).SetRegion(solmetorRegion);
                                               }
                                           }

                                           // Redraws read-only after OK or any other result,
                                           // restoring the normal display.
                                           UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                                           SignalEditComplete();
                                       }
                                       catch (Exception exception)
                                       {
                                           TelvarenApplication.LogCriticalException("UpdateSegments", exception);
                                       }
                                   });
            }
            else if (deleteOrRelabelMode)
            {
                // Display the segment list for selection
                _view.EditGraphics(segments,
                                   (result, selectedIndices) =>
                                   {
                                       try
                                       {
                                           // Apply is treated like OK here.
                                           if ((result == TelvarenDialogResult.OK) || (result == TelvarenDialogResult.Apply))
                                           {
                                               if (selectedIndices.Length > 0)
                                               {
                                                   // Only the first picked graphic counts. Example:
                                                   // with 2 tool graphics, picking index 4 gives
                                                   // segment 2; picking a tool graphic gives a negative
                                                   // index and is ignored.
                                                   var index = selectedIndices[0] - toolGraphicCount;
                                                   if (-1 < index && index < _ocvFontTrainer.GetSegmentCount())
                                                   {
                                                       if (updateMode == TelvarenOcvUpdateSegmentMode.Delete)
                                                       {
                                                           DeleteSegment(index);
                                                       }
                                                       else // must be Relabel
                                                       {
                                                           RelabelSegment(index);
                                                       }
                                                   }
                                               }
                                           }
                                           SignalEditComplete();
                                       }
                                       catch (Exception exception)
                                       {
                                           TelvarenApplication.LogCriticalException("UpdateSegments", exception);
                                       }
                                   });
            }
            else if (updateMode == TelvarenOcvUpdateSegmentMode.ReadOnly)
            {
                // We are now in mode: 'ReadOnly'
                // Insert the read-only search region into the beginning of the
                // graphics list, so that it is the first graphic shown after
                // segmentation has been performed (i.e. UpdateSegments called).
                graphics.Insert(0, TelvarenInSightConvert.ToTelvarenGraphic(_searchRegion, null, null, true));
                // Update the view with that graphics list.
                _view.SegmentGraphics = graphics.ToArray();
            }
        }

        /// <summary>
        /// Prompts with the segment's current label and keeps only the first letter of the answer;
        /// empty text or a cancel changes nothing. The index is checked here and used again inside
        /// the callback.
        /// </summary>
        private void RelabelSegment(int index)
        {
            var count = _ocvFontTrainer.GetSegmentCount();
            if (-1 >= index || index >= count) return;

            string currentLabel = _ocvFontTrainer.GetSegment(index).GetLabel().ToString();

            _view.ShowTextEntry(currentLabel,
                                OcvRelabelSegmentPrompt,
                                1,
                               (result, text) =>
                               {
                                   try
                                   {
                                       // The segments are redrawn only when a label was actually
                                       // set.
                                       if (result == TelvarenDialogResult.OK && !string.IsNullOrEmpty(text))
                                       {
                                           _ocvFontTrainer.GetSegment(index).SetLabel(text[0]);
                                           UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                                       }
                                   }
                                   catch (Exception exception)
                                   {
                                       TelvarenApplication.LogCriticalException("RelabelSegment", exception);
                                   }
                               });
        }

        /// <summary>
        /// Asks for confirmation, then deletes the segment at index. It refreshes the display and
        /// the add and adjust buttons, which turn off if that was the last segment.
        /// </summary>
        private void DeleteSegment(int index)
        {
            var count = _ocvFontTrainer.GetSegmentCount();
            if (-1 >= index || index >= count) return;

            _view.ShowMessageBox(Strings.ConfirmDeleteOcvSegmentMessage,
                                 null,
                                 MessageBoxButtons.YesNo,
                                 (result) =>
                                 {
                                     try
                                     {
                                         if (result == TelvarenDialogResult.Yes)
                                         {
                                             var curSegment = _ocvFontTrainer.GetSegment(index);
                                             _ocvFontTrainer.DeleteSegment(curSegment);
                                             UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                                             UpdateSegmentingState();
                                         }
                                     }
                                     catch (Exception exception)
                                     {
                                         TelvarenApplication.LogCriticalException("DeleteSegments", exception);
                                     }
                                 });
        }

        /// <summary>
        /// Turns the current segments into font characters, then empties the segment list, which
        /// disables the segment buttons.
        /// </summary>
        private void ExtractSegmentedCharacters()
        {
            _ocvFontTrainer.ExtractFont();
            _ocvFontTrainer.DeleteAllSegments();
            UpdateSegmentingState();
        }

        /// <summary>
        /// When train-all is off, drops segments whose label already names a character, so only new
        /// characters are trained. Matches are collected first and deleted after the scan, keeping
        /// indices stable while looping. Example: font A, B with segments A, C leaves only C.
        /// </summary>
        private void RemoveUnwantedSegments()
        {
            var removed = new List<SolmetorOcvFontTrainer.Segment>();
            var found = false;
            if (_view.TrainAllCharacters == false)
            {
                var count = _ocvFontTrainer.GetSegmentCount();

                for (var i = 0; i < count; i++)
                {
                    var curSegment = _ocvFontTrainer.GetSegment(i);

                    var segmentCharacterLabel = curSegment.GetLabel();

                    for (var j = 0; j < _ocvFontTrainer.GetCharacterCount(); j++)
                    {
                        var existingModelCharacterLabel =
                            _ocvFontTrainer.GetCharacter(j).GetLabel();

                        if (segmentCharacterLabel == existingModelCharacterLabel)
                        {
                            removed.Add(curSegment);
                            found = true;
                            break;
                        }
                    }
                }

                if (found)
                {
                    for (var i = 0; i < removed.Count; i++)
                        _ocvFontTrainer.DeleteSegment(removed[i]);
                    removed.Clear();
                }
            }
        }

        /// <summary>
        /// Raises EditComplete with the given args only when there are subscribers.
        /// </summary>
        private void SignalEditComplete(EventArgs e)
        {
            if (EditComplete != null)
                EditComplete(this, e);
        }

        private void SignalEditComplete()
        {
            SignalEditComplete(EventArgs.Empty);
        }

        #endregion
    }
}
