/*
 * Drives an OCV font-training editor: it talks to an In-Sight sensor through a font trainer and an
 * ISP client, and fills an abstract view with a character/instance tree, a confusion matrix and
 * segment graphics. Initialize sends the train expression to the sensor, reads back the segments
 * and search region, then fills the view. The public On* handlers respond to view events, change
 * the trainer, rebuild or flag the tree and matrix, and raise EditComplete when an asynchronous
 * dialog finishes. Selection is held in shared fields that most handlers read. OnClose ends the
 * session once, with OK or Cancel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Controls.Drawing;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Drawing.Implementation;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Graphic;
using Cognex.InSight.Internal;

using Cognex.Telvaren.UserInterface;

using SolmetorColors = Cognex.InSight.Internal.InSightColors;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Asynchronous view calls (message boxes, text entry, graphic and image editing) take
    /// callbacks, so most handlers only finish their work inside a lambda. Each lambda catches and
    /// logs its own exceptions, and many end by raising EditComplete.
    /// </summary>
    internal class TelvarenOcvFontTrainController
    {
        /// <summary>
        /// Key under which each tree node stores its trainer Character or Instance object;
        /// selection handlers read it back to learn what the user picked.
        /// </summary>
        public const string TelvarenOcvNodeTagKey = "TelvarenOcvNodeTag";
        /// <summary>
        /// Key under which a confusion-matrix cell stores its TelvarenOcvConfusionTagInfo. It is
        /// null for header cells, '-' cells and blank cells, so only scored cells carry it.
        /// </summary>
        public const string TelvarenGridCellTagKey = "TelvarenGridCellTag";
        /// <summary>
        /// Boolean tag keys for highlight and selection. CreateCell sets both to false, and
        /// UpdateCellBackground chooses the background from them.
        /// </summary>
        public const string TelvarenGridCellIsHighlightedKey = "TelvarenGridCellIsHighlighted";
        public const string TelvarenGridCellIsSelectedKey = "TelvarenGridCellIsSelected";

        /// <summary>
        /// Width and height of every matrix cell. CreateCell sets it as the size and also as the
        /// min and max, so cells cannot stretch.
        /// </summary>
        public const float TelvarenGridCellSize = 60;

        public static readonly TelvarenColor __TelvarenGridCellHighlightedColor = new TelvarenColor(255, 255, 0);
        public static readonly TelvarenColor __TelvarenGridCellSelectedColor = new TelvarenColor(83, 119, 86);
        public static readonly TelvarenColor __TelvarenGridCellColor = new TelvarenColor(128, 128, 128);
        public static readonly TelvarenColor __TelvarenGridHeaderCellColor = new TelvarenColor(84, 84, 84);

        /// <summary>
        /// Cell expression sent to the sensor on Initialize and reused for run, OK and
        /// property-sheet cleanup calls.
        /// </summary>
        private const string FontTrainExpression = "TrainFont($A$0,0)";

        private readonly ITelvarenOcvFontTrainView _view;
        private readonly SolmetorOcvFontTrainer _ocvFontTrainer;

        /// <summary>
        /// Format string that takes the selected character label as argument {0}; AskUserToRelabel
        /// fills it in.
        /// </summary>
        private readonly string OcvRelabelCharacterPrompt = Strings.ChooseANewLabelFor0;
        private readonly string OcvRelabelSegmentPrompt = Strings.ChooseANewLabelForTheSelectedSegment;

        private SolmetorInSight _inSight;
        private SolmetorGraphicRegion _searchRegion;
        private readonly TelvarenOcvNode _rootNode;
        /// <summary>
        /// Cells of the confusion matrix. RebuildConfusionMatrix clears and refills it, and
        /// HighlightConfusionScores walks it.
        /// </summary>
        private readonly TelvarenOcvGridTable _gridItems = new TelvarenOcvGridTable();

        /// <summary>
        /// Sheet cell that holds the training expression; OnClose sends it back with the OK
        /// command.
        /// </summary>
        private SolmetorCellLocation _fontTrainingCell;

        /// <summary>
        /// Last matrix cell clicked, kept so its selection tag can be cleared on the next click. It
        /// is replaced even when the new click hits a cell without a tag.
        /// </summary>
        private TelvarenTextView _previousSelectedCell;
        /// <summary>
        /// Index of the selected instance within the selected character; -1 means the character
        /// itself (or nothing) is selected, and many handlers branch on this value.
        /// </summary>
        private int _selectedInstance = -1;
        /// <summary>
        /// Label of the selected character. The trainer looks characters up by this char, and it
        /// only counts when _characterIsSelected is true.
        /// </summary>
        private char _selectedCharacter = '0';
        private bool _characterIsSelected;
        private string _expression = String.Empty;
        /// <summary>
        /// True while InitializeGui pushes trainer settings into the view. The setting handlers
        /// check it and skip writing back to the trainer during that time.
        /// </summary>
        private bool _guiInitializationInProgress;
        /// <summary>
        /// Dirty flag: edits set it instead of rebuilding the matrix right away. OnEditorChanged
        /// rebuilds only when the difference table is shown and this flag is set.
        /// </summary>
        private bool _needToRebuildConfusionMatrix;
        private bool _inLiveMode;
        /// <summary>
        /// Set in OnClose's finally block, so OnClose and OnDispose end the sensor session only
        /// once.
        /// </summary>
        private bool _alreadyClosed;

        /// <summary>
        /// Only builds the trainer and the root tree node. InSight must be set and Initialize
        /// called before any handler runs, because IspClient and UpdateSegments dereference
        /// _inSight.
        /// </summary>
        public TelvarenOcvFontTrainController(ITelvarenOcvFontTrainView view)
        {
            _view = view;
            _ocvFontTrainer = new SolmetorOcvFontTrainer();
            _rootNode = new TelvarenOcvNode(Strings.DefaultOcvFontName);
        }

        public event EventHandler EditComplete;

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorInSight InSight
        {
            get { return _inSight; }

            // Sets the same sensor on the trainer so both objects talk to one device.
            set
            {
                _inSight = value;
                _ocvFontTrainer.InSight = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorIspClient IspClient
        {
            // Read on every use, so it throws if InSight was never set.
            get { return _inSight.GetInternalIsp(); }
        }

        /// <summary>
        /// Startup sequence in order: send run-single init with the train expression to the given
        /// cell, let the trainer init, load the last segment string and region, draw the segments
        /// read-only, set the segment buttons, then fill the GUI. Any exception is logged and the
        /// rest of the sequence is skipped.
        /// </summary>
        public void Initialize(SolmetorCellLocation fontTrainingCell)
        {
            try
            {
                _expression = FontTrainExpression;
                _fontTrainingCell = fontTrainingCell;
                IspClient.SendRunSingleInit(fontTrainingCell, FontTrainExpression);

                _ocvFontTrainer.Init();

                string segString = _ocvFontTrainer.GetLastSegmentString();
                UpdateSegmentInformation(segString);
                // The search region is kept red; OnRegionButtonClick and the read-only segment
                // display reuse this object.
                _searchRegion = _ocvFontTrainer.GetLastSegmentRegion();
                _searchRegion.Color = Color.Red;
                // Read-only mode shows the current segments and search region in the view without
                // opening an editor.
                UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                UpdateSegmentingState();

                InitializeGui();
            }
            catch(Exception ex)
            {
                TelvarenApplication.LogCriticalException("Initialize", ex);
            }
        }

        /// <summary>
        /// Pushes trainer state into the view with _guiInitializationInProgress set. The view
        /// setters can fire change handlers, and those handlers then make no writes back to the
        /// trainer.
        /// </summary>
        private void InitializeGui()
        {
            _guiInitializationInProgress = true;

            // A font with no name gets the default name before it is read, so the view, the root
            // node and the trainer all show the same name.
            if (string.IsNullOrEmpty(_ocvFontTrainer.GetFontName()))
            {
                _ocvFontTrainer.SetFontName(Strings.DefaultOcvFontName);
            }

            string fontName = _ocvFontTrainer.GetFontName();
            _view.FontName = fontName;
            _view.ConfusionThreshold = _ocvFontTrainer.GetConfusionThresholdSetting();
            _rootNode.Text = fontName;

            InitializeImageSetup();
            InitializeImageEditing();
            
            UpdateCharDisplay();

            _view.FontPolarity = _ocvFontTrainer.GetFontPolarity();
            _view.TrainAllCharacters = _ocvFontTrainer.GetTrainAllCharactersSetting();
            _view.UseSpeedScoring = _ocvFontTrainer.GetSpeedScoringModeSetting();
            // The matrix is built with the scoring mode just copied to the view, so it matches the
            // stored setting.
            RebuildConfusionMatrix(_view.UseSpeedScoring);

            _view.ShowConfusionMatrix = _ocvFontTrainer.ModelEditingSupported;

            // An empty font starts in the Training editor because there is nothing to show in the
            // model or difference views yet.
            if (_ocvFontTrainer.GetCharacterCount() == 0)
            {
                OnEditorChanged(TelvarenOcvFontEditorType.Training);
            }

            _guiInitializationInProgress = false;
        }

        private void InitializeImageEditing()
        {
            RebuildModelTree();
        }

        /// <summary>
        /// Mirrors the sensor's current live-acquisition state into the service and the
        /// editor-switch lock; a null sensor counts as Off.
        /// </summary>
        private void InitializeImageSetup()
        {
            TelvarenCondition mode = TelvarenCondition.Off;
            if (_inSight != null && _inSight.LiveAcquisition)
            {
                mode = TelvarenCondition.On;
            }

            OnLiveModeChanged(mode);
        }

        /// <summary>
        /// Picks the background from the two boolean tags. Selected wins over highlighted because
        /// it is applied second, and the plain color is used only when both tags are false.
        /// Example: highlighted=true and selected=true gives the selected color. A cell whose tags
        /// are not bool keeps its current background.
        /// </summary>
        private void UpdateCellBackground(TelvarenTextView cell)
        {
            if (cell != null)
            {
                bool? isSelected = cell.GetTag(TelvarenGridCellIsSelectedKey) as bool?;
                bool? isHighlighted = cell.GetTag(TelvarenGridCellIsHighlightedKey) as bool?;
                if (isHighlighted.HasValue && isHighlighted.Value)
                {
                    cell.Background = __TelvarenGridCellHighlightedColor;
                }

                if (isSelected.HasValue && isSelected.Value)
                {
                    cell.Background = __TelvarenGridCellSelectedColor;
                }

                if (isSelected.HasValue && !isSelected.Value &&
                    isHighlighted.HasValue && !isHighlighted.Value)
                {
                    cell.Background = __TelvarenGridCellColor;
                }
            }
        }

        /// <summary>
        /// Polarity can be changed only while the font has no characters, and Delete All is enabled
        /// only when it has some. The current character is looked up only when one is selected, so
        /// null passed on means "nothing selected".
        /// </summary>
        private void UpdateCharDisplay()
        {
            _view.PolaritySelectionEnabled = _ocvFontTrainer.GetCharacterCount() == 0;
            _view.DeleteAllEnabled = _ocvFontTrainer.GetCharacterCount() > 0;

            SolmetorOcvFontTrainer.Character curChar = null;
            if (_characterIsSelected)
            {
                curChar = _ocvFontTrainer.GetCharacter(_selectedCharacter);
            }

            UpdateSelectionDisplay(curChar);
        }

        /// <summary>
        /// Three cases: no character, a character with _selectedInstance &lt; 0, or a specific
        /// instance. Each case sets the button states and the enable checkbox, and the checkbox
        /// counts MixedState as checked.
        /// </summary>
        private void UpdateSelectionDisplay(SolmetorOcvFontTrainer.Character curChar)
        {
            OcvCharacterEnableState state;

            if (curChar == null)
            {
                _view.DeleteCharacterEnabled = false;
                _view.RelabelEnabled = false;
                _view.EnableCheckboxEnabled = false;
                _view.RebuildModelEnabled = false;
                _view.EditViewCharacterOrInstance = false;

                // With nothing selected, the checkbox shows the font-wide enabled state, though it
                // cannot be clicked.
                state = _ocvFontTrainer.GetEnabledState();
                _view.EnableCheckboxChecked = state == OcvCharacterEnableState.Enabled ||
                                              state == OcvCharacterEnableState.MixedState;
                return;
            }

            if (_selectedInstance < 0)
            {
                _view.DeleteCharacterEnabled = true;
                _view.RelabelEnabled = true;
                _view.EnableCheckboxEnabled = true;
                // Rebuild Model is offered only when the character has an edited model image to
                // throw away.
                _view.RebuildModelEnabled = curChar.EditedModelExists;
                _view.EditViewCharacterOrInstance = true;
                
                state = curChar.GetEnabledState();
                _view.EnableCheckboxChecked = state == OcvCharacterEnableState.Enabled ||
                                              state == OcvCharacterEnableState.MixedState;
                return;
            }

            SolmetorOcvFontTrainer.Instance curInst = curChar.GetInstance(_selectedInstance);
            // An instance's enable box is locked while its character has an edited model, because
            // the edited image then defines the model.
            _view.EnableCheckboxEnabled = !curChar.EditedModelExists;
            _view.EnableCheckboxChecked = curInst.GetEnabled();
            _view.DeleteCharacterEnabled = true;
            _view.RelabelEnabled = true;
            _view.EditViewCharacterOrInstance = true;
            _view.RebuildModelEnabled = false;
        }

        /// <summary>
        /// Segment adjust and Add to Font depend only on whether the trainer holds at least one
        /// segment; VerifyAddToFontEnabled later reads AddToFontEnabled as a sign that segments are
        /// pending.
        /// </summary>
        private void UpdateSegmentingState()
        {
            bool enabled = _ocvFontTrainer != null && _ocvFontTrainer.GetSegmentCount() > 0;
            _view.SegmentAdjustmentsEnabled = enabled;
            _view.AddToFontEnabled = enabled;
        }

        private void UpdateSegmentInformation(string segmentString)
        {
            _view.SegmentString = segmentString;
            // Segmenting is offered only when the expected-string box is not empty.
            _view.SegmentEnabled = !String.IsNullOrEmpty(segmentString);
        }

        /// <summary>
        /// Rebuilds the matrix from scratch. The first row is an empty corner plus one header per
        /// character. Each following row is a header plus one cell per entry of that character's
        /// confusion-index list. The lists are cloned, and the speed or accuracy pair is used
        /// depending on the argument. Selection is reset, highlighting is applied, the grid is
        /// handed to the view, and the dirty flag is cleared.
        /// </summary>
        private void RebuildConfusionMatrix(bool useSpeedValues)
        {
            _gridItems.Clear();
            _view.FirstSelectedConfusionCharacter = null;
            _view.SecondSelectedConfusionCharacter = null;
            _view.SelectedConfusionCellsHeader = String.Empty;

            int charCount = _ocvFontTrainer.GetCharacterCount();
            // With no characters the grid stays empty, but the view still gets it, and the warning
            // count is reset to zero through the highlight pass.
            if (charCount == 0)
            {
                HighlightConfusionScores();
                _view.SetConfusionMatrix(_gridItems);
                _needToRebuildConfusionMatrix = false;
                return;
            }

            List<TelvarenView> row = new List<TelvarenView>();
            TelvarenTextView emptyCell = CreateCell(String.Empty, null);
            SetToHeader(emptyCell);
            row.Add(emptyCell);
            for (int i = 0; i < charCount; i++)
            {
                SolmetorOcvFontTrainer.Character iniChar = _ocvFontTrainer.GetCharacter(i);
                TelvarenTextView headerText = CreateCell(iniChar.GetLabel().ToString(), null);
                SetToHeader(headerText);
                row.Add(headerText);
            }

            _gridItems.AddRow(row.ToArray());
            for (int i = 0; i < charCount; i++)
            {
                SolmetorOcvFontTrainer.Character iniChar = _ocvFontTrainer.GetCharacter(i);
                ArrayList confusionIndex;
                ArrayList confusionScore;
                if (useSpeedValues)
                {
                    confusionIndex = (ArrayList)iniChar.ConfusionIndexSpeedArray.Clone();
                    confusionScore = (ArrayList)iniChar.ConfusionScoreSpeedArray.Clone();
                }
                else
                {
                    confusionIndex = (ArrayList)iniChar.ConfusionIndexAccuracyArray.Clone();
                    confusionScore = (ArrayList)iniChar.ConfusionScoreAccuracyArray.Clone();
                }

                List<TelvarenView> currentRow = new List<TelvarenView>(charCount);

                TelvarenTextView header = CreateCell(iniChar.GetLabel().ToString(), null);
                SetToHeader(header);
                currentRow.Add(header);
                for (int j = 0; j < confusionIndex.Count; j++)
                {
                    _ocvFontTrainer.GetCharacter(j);
                    // Cells on and above the diagonal (column index j >= row index i) show "-", so
                    // each pair of characters is scored once, in the lower triangle.
                    if (i <= j)
                    {
                        TelvarenTextView text = CreateCell("-", null);
                        currentRow.Add(text);
                    }
                    else
                    {
                        SolmetorOcvFontTrainer.Character c = _ocvFontTrainer.GetCharacter(j);
                        // A disabled column character gives a blank cell with no tag, so it is
                        // never highlighted or selectable.
                        if (c != null &&
                            c.GetEnabledState() == OcvCharacterEnableState.Disabled)
                        {
                            TelvarenTextView nonDisplayed = CreateCell(String.Empty, null);
                            currentRow.Add(nonDisplayed);
                        }
                        else
                        {
                            int colIndex = 0;
                            bool ccFound = false;
                            char otherLabel = _ocvFontTrainer.GetCharacter(j).GetLabel();
                            char currentLabel = '0';
                            // Finds the position of the column character's label in this row's
                            // confusion-index list; that position also indexes the matching score.
                            // The entries are stored as shorts and cast to char.
                            for (int k = 0; k < confusionIndex.Count; k++)
                            {
                                currentLabel = (char)(short)confusionIndex[k];
                                if (currentLabel.Equals(otherLabel))
                                {
                                    ccFound = true;
                                    colIndex = k;
                                    break;
                                }
                            }

                            // When the label left in currentLabel after the scan equals the row
                            // character's own label, the cell shows "-" instead of a score.
                            if (currentLabel.Equals(iniChar.GetLabel()))
                            {
                                TelvarenTextView text = CreateCell("-", null);
                                currentRow.Add(text);
                            }
                            else if (ccFound)
                            {
                                if (iniChar.GetEnabledState() != OcvCharacterEnableState.Disabled)
                                {
                                    // The displayed value is 100 minus the stored score. Example:
                                    // a stored score of 87 shows as 13, and a lower number means
                                    // the two characters look more alike. The tag keeps the two
                                    // labels concatenated (for example "BE"), which
                                    // OnConfusionCellSelected later splits.
                                    int confOffset = 100 - (short)confusionScore[colIndex];
                                    string segText = iniChar.GetLabel().ToString() + currentLabel.ToString();
                                    string displayedValue = confOffset.ToString();
                                    TelvarenOcvConfusionTagInfo confusionTag =
                                        new TelvarenOcvConfusionTagInfo(iniChar.GetLabel(), currentLabel, confOffset, segText);

                                    TelvarenTextView text = CreateCell(displayedValue, confusionTag);
                                    currentRow.Add(text);
                                }
                                else
                                {
                                    // A disabled row character gives blank cells across its row,
                                    // even where a score exists.
                                    TelvarenTextView text = CreateCell(String.Empty, null);
                                    currentRow.Add(text);
                                }
                            }
                            else
                            {
                                TelvarenTextView text = CreateCell(String.Empty, null);
                                currentRow.Add(text);
                            }
                        }
                    }
                }

                _gridItems.AddRow(currentRow.ToArray());
            }

            HighlightConfusionScores();
            _view.SetConfusionMatrix(_gridItems);
            _needToRebuildConfusionMatrix = false;
        }

        /// <summary>
        /// Rebuilds the tree from the trainer: one node per character, labeled with its char plus
        /// "*" when an edited model exists (for example "A*"), and one child per instance labeled
        /// by the instance. Each node stores its trainer object under TelvarenOcvNodeTagKey. The
        /// root node is re-marked selected, and callers that need another node selected must call
        /// SetSelectedTreeNode afterwards.
        /// </summary>
        private void RebuildModelTree()
        {
            _rootNode.Nodes.Clear();
            _rootNode.Selected = true;

            for (int i = 0; i < _ocvFontTrainer.GetCharacterCount(); i++)
            {
                SolmetorOcvFontTrainer.Character thisChar = _ocvFontTrainer.GetCharacter(i);
                string editedMarker = thisChar.EditedModelExists ? "*" : String.Empty;
                string charText = thisChar.GetLabel().ToString() + editedMarker;
                TelvarenOcvNode charNode = new TelvarenOcvNode(charText);
                charNode[TelvarenOcvNodeTagKey] = thisChar;

                _rootNode.Nodes.Add(charNode);

                int iCount = thisChar.GetInstanceCount();
                for (int j = 0; j < iCount; j++)
                {
                    SolmetorOcvFontTrainer.Instance thisInst = thisChar.GetInstance(j);
                    TelvarenOcvNode instNode = new TelvarenOcvNode(thisInst.GetLabelString());
                    instNode[TelvarenOcvNodeTagKey] = thisInst;
                    instNode.Enabled = thisInst.GetEnabled();
                    charNode.Nodes.Add(instNode);
                }

                // A character node is greyed out only when fully Disabled; MixedState characters
                // stay enabled.
                charNode.Enabled = thisChar.GetEnabledState() != OcvCharacterEnableState.Disabled;
            }

            _view.SetModelTree(_rootNode);
        }

        /// <summary>
        /// Clears the previous cell's selection, then selects this cell only when its tag is a
        /// two-character pair. In that case the two characters are looked up by label for the
        /// side-by-side view. Header and blank cells carry no tag, so clicking them clears the
        /// comparison.
        /// </summary>
        public void OnConfusionCellSelected(TelvarenTextView cell)
        {
            TelvarenOcvConfusionTagInfo tagInfo =
                cell.GetTag(TelvarenGridCellTagKey) as TelvarenOcvConfusionTagInfo;

            SetCellSelected(_previousSelectedCell, false);

            string tag = tagInfo != null ? tagInfo.Tag : String.Empty;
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
        /// Enables or disables the selected character (when _selectedInstance is -1) or one
        /// instance. The tree is then rebuilt and the matrix flagged as dirty. Because the rebuild
        /// resets the tree selection, the handler restores it, either back to the root or to the
        /// matching node.
        /// </summary>
        public void OnEnableCheckChanged(bool enable)
        {
            if (_selectedCharacter <= '\0')
            {
                return;
            }

            if (_selectedInstance == -1)
            {
                SolmetorOcvFontTrainer.Character curChar =
                    _ocvFontTrainer.GetCharacter(_selectedCharacter);

                curChar.SetEnabled(enable);
                // Read before RebuildModelTree, which always marks the root selected, so it
                // records whether the root was selected before the change.
                bool charSelected = _rootNode.Selected;
                RebuildModelTree();
                _needToRebuildConfusionMatrix = true;
                if (charSelected)
                {
                    _rootNode.Selected = true;
                }
                else
                {
                    SetSelectedTreeNode();
                }

                UpdateCharDisplay();
            }
            else
            {
                SolmetorOcvFontTrainer.Character curChar =
                    _ocvFontTrainer.GetCharacter(_selectedCharacter);

                SolmetorOcvFontTrainer.Instance curInst =
                    curChar.GetInstance(_selectedInstance);

                curInst.SetEnabled(enable);
                RebuildModelTree();
                _needToRebuildConfusionMatrix = true;
                SetSelectedTreeNode();
                UpdateCharDisplay();
            }
        }

        /// <summary>
        /// Relabels only when a character is selected. A character with an edited model first needs
        /// Yes on a warning; the answer is handled in the callback, and the method returns at once.
        /// Any path that does not relabel still raises EditComplete so the view can continue.
        /// </summary>
        public void OnRelabelCharacterInstanceRequest()
        {
            bool okToRelabel = false;
            if (_characterIsSelected)
            {
                SolmetorOcvFontTrainer.Character curChar =
                    _ocvFontTrainer.GetCharacter(_selectedCharacter);

                if (curChar != null)
                {
                    if (curChar.EditedModelExists)
                    {
                        _view.ShowMessageBox(Strings.OcvRelabelEditedCharWarningMessage,
                                             Strings.OcvRelabelEditedCharWarningQuery,
                                             MessageBoxButtons.YesNo,
                                             ret =>
                                                 {
                                                     try
                                                     {
                                                         okToRelabel = ret == TelvarenDialogResult.Yes;
                                                         if (okToRelabel)
                                                         {
                                                             // AskUserToRelabel raises EditComplete itself, so
                                                             // this branch does not raise it again.
                                                             AskUserToRelabel();
                                                         }
                                                         else
                                                         {
                                                             SignalEditComplete();
                                                         }

                                                     }
                                                     catch (Exception ex)
                                                     {
                                                         TelvarenApplication.LogCriticalException(
                                                             "OnRelabelCharacterInstanceRequest", ex);
                                                     }
                                                 });
                        return;
                    }
                    else
                    {
                        okToRelabel = true;
                    }
                }

                if (okToRelabel)
                {
                    AskUserToRelabel();
                    return;
                }
            }

            SignalEditComplete();
        }

        /// <summary>
        /// Asks before deleting. With _selectedInstance at -1 the whole character goes; otherwise
        /// only that instance goes and the selection returns to character level. The character is
        /// looked up before the dialog opens, so the callback acts on that object even if the
        /// selection changes meanwhile.
        /// </summary>
        public void OnDeleteCharacterInstanceRequest()
        {
            if (_selectedInstance == -1)
            {
                SolmetorOcvFontTrainer.Character curChar =
                    _ocvFontTrainer.GetCharacter(_selectedCharacter);

                _view.ShowMessageBox(Strings.ConfirmDeleteOcvCharacterMessage, null, MessageBoxButtons.YesNo,
                                     ret =>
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
                                             catch(Exception ex)
                                             {
                                                 TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", ex);
                                             }
                                         });
            }
            else
            {
                SolmetorOcvFontTrainer.Character curChar =
                    _ocvFontTrainer.GetCharacter(_selectedCharacter);

                _view.ShowMessageBox(Strings.ConfirmDeleteOcvInstanceMessage, null, MessageBoxButtons.YesNo,
                                     ret =>
                                         {
                                             try
                                             {
                                                 if (ret == TelvarenDialogResult.Yes)
                                                 {
                                                     SolmetorOcvFontTrainer.Instance curInst =
                                                         curChar.GetInstance(_selectedInstance);

                                                     curChar.DeleteInstance(curInst);
                                                     // Reset before the tree and buttons refresh, so
                                                     // UpdateCharDisplay does not ask for the deleted
                                                     // instance index.
                                                     _selectedInstance = -1;
                                                     RebuildModelTree();
                                                     _needToRebuildConfusionMatrix = true;
                                                     UpdateCharDisplay();
                                                     SignalEditComplete();
                                                 }
                                             }
                                             catch (Exception ex)
                                             {
                                                 TelvarenApplication.LogCriticalException("OnDeleteCharacterInstanceRequest", ex);
                                             }
                                         });
            }
        }
        
        /// <summary>
        /// Turns a tree selection into the selection fields. The root clears the character and
        /// instance flags but leaves _selectedCharacter unchanged. A Character node selects that
        /// label at character level. Any other tagged node is treated as an Instance, which gives
        /// its label and instance number. A null node resets everything to the '0' default.
        /// </summary>
        public void OnSelectedFontModelChanged(TelvarenOcvNode selectedNode)
        {
            SolmetorOcvFontTrainer.Character selectedCharacter = null;
            SolmetorOcvFontTrainer.Instance selectedInstance = null;

            if (ReferenceEquals(selectedNode, _rootNode))
            {
                _selectedInstance = -1;
                _characterIsSelected = false;
            }
            else if (selectedNode != null)
            {
                object nodetag = selectedNode[TelvarenOcvNodeTagKey];
                if (nodetag is SolmetorOcvFontTrainer.Character)
                {
                    selectedCharacter =
                        (SolmetorOcvFontTrainer.Character) selectedNode[TelvarenOcvNodeTagKey];
                    _selectedCharacter = selectedCharacter.GetLabel();
                    _characterIsSelected = true;
                    _selectedInstance = -1;
                }
                else
                {
                    selectedInstance =
                        (SolmetorOcvFontTrainer.Instance) selectedNode[TelvarenOcvNodeTagKey];
                    _selectedCharacter = selectedInstance.GetLabel();
                    _characterIsSelected = true;
                    _selectedInstance = selectedInstance.GetInstanceNumber();
                }
            }
            else
            {
                selectedCharacter = null;
                selectedInstance = null;
                _characterIsSelected = false;
                _selectedInstance = -1;
                _selectedCharacter = '0';
            }

            UpdateCharDisplay();
        }

        /// <summary>
        /// Does nothing when the font is already empty. After confirmation it clears all characters
        /// and refreshes the tree, the buttons and the read-only segment display, and marks the
        /// matrix as dirty.
        /// </summary>
        public void OnDeleteAllButtonClick()
        {
            if (_ocvFontTrainer.GetCharacterCount() > 0)
                _view.ShowMessageBox(Strings.ConfirmDeleteAllOcvMessage, null, MessageBoxButtons.YesNo, ret =>
                                                                                                                {
                                                                                                                    if (ret == TelvarenDialogResult.Yes)
                                                                                                                    {
                                                                                                                        try
                                                                                                                        {
                                                                                                                            _ocvFontTrainer.DeleteAllCharacters();
                                                                                                                            RebuildModelTree();
                                                                                                                            _needToRebuildConfusionMatrix = true;
                                                                                                                            UpdateCharDisplay();

                                                                                                                            UpdateSegments(
                                                                                                                                TelvarenOcvUpdateSegmentMode.ReadOnly);
                                                                                                                            UpdateSegmentingState();
                                                                                                                        }
                                                                                                                        catch (Exception ex)
                                                                                                                        {
                                                                                                                            TelvarenApplication.LogCriticalException("OnDeleteAllButtonClick", ex);
                                                                                                                        }
                                                                                                                    }
                                                                                                                });
        }

        /// <summary>
        /// Polarity, train-all and font name are written to the trainer only outside GUI
        /// initialization, so filling the view at startup does not write the same values back.
        /// </summary>
        public void OnOmniFontPolarityChanged(OcvFontPolarity polarity)
        {
            if (!_guiInitializationInProgress)
            {
                _ocvFontTrainer.SetFontPolarity(polarity);
            }
        }

        public void OnTrainAllOrNewOptionChanged(bool trainAll)
        {
            if (!_guiInitializationInProgress)
            {
                _ocvFontTrainer.SetTrainAllCharactersSetting(trainAll);
            }
        }

        /// <summary>
        /// Opens a red copy of the search region for full editing, with bending added when the
        /// trainer supports bent regions. On OK the edited graphic is turned back into a sensor
        /// region with no cell location, colored red again, and the segment display is redrawn.
        /// EditComplete is raised whether the edit was accepted or not.
        /// </summary>
        public void OnRegionButtonClick()
        {
            SolmetorGraphicRegion graphic = new SolmetorGraphicRegion(_searchRegion);
            graphic.Color = Color.Red;
            graphic.EditFlags = SolmetorEditFlags.Full;
            if (_ocvFontTrainer.BentRegionsSupported)
            {
                graphic.EditFlags |= SolmetorEditFlags.Bend;
            }

            ITelvarenGraphic[] convertedGraphics = TelvarenInSightConvert.ToTelvarenGraphics(new SolmetorGraphic[] { graphic }, null, null, true);
            _view.EditGraphics(convertedGraphics, (result, selectedIndices) =>
                {
                    try
                    {
                        if (result == TelvarenDialogResult.OK)
                        {
                            _searchRegion = ((SolmetorGraphicRegion) TelvarenInSightConvert.CreateSolmetorGraphic(convertedGraphics[0],
                                                                                                   SolmetorCellLocation.
                                                                                                       Invalid));
                            _searchRegion.Color = Color.Red;
                            UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                        }

                        SignalEditComplete();
                    }
                    catch (Exception ex)
                    {
                        TelvarenApplication.LogCriticalException("OnRegionButtonClick", ex);
                    }
                });
        }

        /// <summary>
        /// Segments inside the search region using the expected string, then runs the expression
        /// once on the sensor. A not-connected error is ignored here so the local display still
        /// updates. DoEvents lets pending UI messages run before the segments are read back. An
        /// error message is shown when no segment was found.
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
            }

            Application.DoEvents();
            UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
            UpdateSegmentingState();
            
            if (_ocvFontTrainer.GetSegmentCount() == 0)
            {
                _view.ShowMessageBox(Strings.OcvErr5000, null, MessageBoxButtons.OK, null);
            }
        }

        /// <summary>
        /// Unless train-all is set, segments whose label already exists in the font are dropped
        /// first. The rest become font characters and the segment list is cleared. Then the tree,
        /// the buttons and the dirty matrix flag are refreshed, and the segment overlay is removed
        /// from the view.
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
        /// These three handlers open the segment graphics in the matching editing mode; the
        /// selection and edit results are handled inside UpdateSegments.
        /// </summary>
        public void OnModifySegmentButtonClick()
        {
            UpdateSegments(TelvarenOcvUpdateSegmentMode.Modify);
        }

        public void OnRelabelSegmentRequest()
        {
            UpdateSegments(TelvarenOcvUpdateSegmentMode.Relabel);
        }

        public void OnDeleteSegmentRequest()
        {
            UpdateSegments(TelvarenOcvUpdateSegmentMode.Delete);
        }

        /// <summary>
        /// The matrix is rebuilt lazily, only when the difference table is about to be shown and an
        /// edit has marked it dirty since the last build.
        /// </summary>
        public void OnEditorChanged(TelvarenOcvFontEditorType editor)
        {
            if (editor == TelvarenOcvFontEditorType.DifferenceTable)
            {
                if (_needToRebuildConfusionMatrix)
                {
                    RebuildConfusionMatrix(_view.UseSpeedScoring);
                }
            }

            _view.FontEditor = editor;
        }

        /// <summary>
        /// A new threshold only changes which cells are highlighted, so the matrix is not rebuilt.
        /// </summary>
        public void OnConfusionThresholdChanged()
        {
            HighlightConfusionScores();
        }

        /// <summary>
        /// Scores differ between speed and accuracy modes, so a change saves the setting and
        /// rebuilds the matrix right away rather than marking it dirty.
        /// </summary>
        public void OnScoringModeOptionChanged(bool useSpeedValues)
        {
            if (!_guiInitializationInProgress)
            {
                _ocvFontTrainer.SetSpeedScoringModeSetting(useSpeedValues);
                RebuildConfusionMatrix(useSpeedValues);
            }
        }

        /// <summary>
        /// Sets live acquisition through the view's service when one is registered. Switching
        /// editors is allowed only while live mode is Off, and _inLiveMode is kept so OnClose can
        /// turn live mode off.
        /// </summary>
        public void OnLiveModeChanged(TelvarenCondition liveOn)
        {
            ITelvarenLiveAcquisitionService liveService =
                (ITelvarenLiveAcquisitionService)_view.Services.GetService(typeof(ITelvarenLiveAcquisitionService));

            if (liveService != null)
            {
                liveService.LiveAcquisition = liveOn;
            }

            _view.SwitchEditorsEnabled = liveOn == TelvarenCondition.Off;
            _inLiveMode = liveOn == TelvarenCondition.On;
        }

        public void OnFontNameChanged(string fontName)
        {
            if (!_guiInitializationInProgress)
            {
                _ocvFontTrainer.SetFontName(fontName);
                _rootNode.Text = fontName;
            }
        }

        public void OnSegmentTextChanged(string segmentString)
        {
            UpdateSegmentInformation(segmentString);
        }

        /// <summary>
        /// Disposal ends the session as a cancel; the _alreadyClosed guard makes this a no-op after
        /// an earlier OnClose.
        /// </summary>
        public void OnDispose()
        {
            OnClose(false);
        }

        /// <summary>
        /// Returns true when segments are still waiting to be added, and a Yes/No question has been
        /// shown. Yes adds them to the font, No deletes them, and any answer then closes the view
        /// with OK, so the caller should not close it itself. Returns false when there is nothing
        /// pending.
        /// </summary>
        public bool VerifyAddToFontEnabled()
        {
            if (_view.AddToFontEnabled && _ocvFontTrainer != null)
            {
                _view.ShowMessageBox(Strings.CloseOcvSegmentsNotAddedMessage,
                                     Strings.CloseOcvSegmentsNotAddedQuery,
                                     MessageBoxButtons.YesNo, ret =>
                                         {
                                             try
                                             {
                                                 if (ret == TelvarenDialogResult.Yes)
                                                 {
                                                     ExtractSegmentedCharacters();
                                                 }
                                                 else if (ret == TelvarenDialogResult.No)
                                                 {
                                                     // Delete Segments
                                                     _ocvFontTrainer.DeleteAllSegments();
                                                 }

                                                 // Close Editor
                                                 _view.DoClose(TelvarenDialogResult.OK);
                                             }
                                             catch (Exception ex)
                                             {
                                                 TelvarenApplication.LogCriticalException("VerifyAddToFontEnabled", ex);
                                             }
                                         });
                return true;
            }

            return false;
        }

        /// <summary>
        /// Ends the session once. When the sensor is connected it leaves live mode, saves the
        /// confusion threshold, removes the property-sheet graphics, finishes the trainer and frees
        /// its bitmaps. It then sends OK with the cell and expression, or Cancel. Not-connected
        /// errors in the sensor calls are ignored so the later steps still run, other errors are
        /// logged, and the finally block always marks the controller closed.
        /// </summary>
        public void OnClose(bool applychanges)
        {
            if (_alreadyClosed)
            {
                return;
            }

            try
            {
                // With a disconnected sensor no cleanup or OK/Cancel is sent, but the controller
                // is still marked closed.
                if( _inSight.State != SolmetorInSightState.NotConnected )
                {
                    if (_inLiveMode)
                    {
                        // Switch Live Mode back to Edit mode.
                        OnLiveModeChanged(TelvarenCondition.Off);
                    }

                    if (_ocvFontTrainer != null)
                    {
                        // Save confusion threshold setting to the font trainer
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
                    }

                    try
                    {
                        if (InSight != null)
                        {
                            if (applychanges )
                            {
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
                    }

                }
            }
            catch (Exception unexpected)
            {
                TelvarenApplication.LogCriticalException("TelvarenOcvFontTrainController.OnClose", unexpected);
            }
            finally
            {
                _alreadyClosed = true;
            }
        }

        /// <summary>
        /// Selects the clicked character or instance and opens its image. A character image can be
        /// edited only if model editing is supported and the character is not fully disabled, and
        /// instance images are always read-only. A null node only raises EditComplete.
        /// </summary>
        public void OnEditViewCharacterOrInstance(TelvarenOcvNode selectedNode)
        {
            if (selectedNode != null)
            {
                object nodeTag = selectedNode[TelvarenOcvNodeTagKey];
                
                SolmetorOcvFontTrainer.Character selectedCharacter =
                    nodeTag as SolmetorOcvFontTrainer.Character;
                SolmetorOcvFontTrainer.Instance selectedInstance =
                    nodeTag as SolmetorOcvFontTrainer.Instance;
                
                ISolmetorImageBuffer image = null;
                bool isReadOnly = false;

                if (selectedCharacter != null)
                {
                    _selectedCharacter = selectedCharacter.GetLabel();
                    _characterIsSelected = true;
                    _selectedInstance = -1;
                    SetSelectedTreeNode();
                    isReadOnly = !_ocvFontTrainer.ModelEditingSupported ||
                                 selectedCharacter.GetEnabledState() == OcvCharacterEnableState.Disabled;
                    image = selectedCharacter.GetImage();
                }

                if (selectedInstance != null)
                {
                    // An instance node keeps the _selectedCharacter already in place and sets only
                    // the instance number before the tree selection is synced.
                    _selectedInstance = selectedInstance.GetInstanceNumber();
                    SetSelectedTreeNode();
                    isReadOnly = true;
                    image = selectedInstance.GetImage();
                }
                
                UpdateCharDisplay();
                _view.EditImage(image, isReadOnly, (result, e) =>
                                                       {
                                                           try
                                                           {
                                                               // Only a modified character image is saved. OK saves
                                                               // at once. Any other result asks for confirmation,
                                                               // and Yes saves anyway. EditComplete is raised with
                                                               // the editor's event args as soon as the editor
                                                               // closes, while that confirmation may still be open.
                                                               if (selectedCharacter != null && e.ImageModified)
                                                               {
                                                                   if (result == TelvarenDialogResult.OK)
                                                                   {
                                                                       SaveEditedImageToCharacter(selectedCharacter, e.Image);
                                                                   }
                                                                   else
                                                                   {
                                                                       _view.ShowMessageBox(
                                                                           Strings.
                                                                               ConfirmCancelOcvImageEditMessage,
                                                                           Strings.ConfirmCancelOcvImageEditQuery,
                                                                           MessageBoxButtons.YesNo,
                                                                           ret =>
                                                                               {
                                                                                   if (ret == TelvarenDialogResult.Yes)
                                                                                   {
                                                                                       SaveEditedImageToCharacter(
                                                                                           selectedCharacter, e.Image);
                                                                                   }
                                                                               });
                                                                   }
                                                               }

                                                               SignalEditComplete(e);
                                                           }
                                                           catch (Exception ex)
                                                           {
                                                               TelvarenApplication.LogCriticalException("OnEditViewCharacterOrInstance", ex);
                                                           }
                                                       });
            }
            else
            {
                SignalEditComplete();
            }
        }

        /// <summary>
        /// Throws away a character's edited model image after confirmation, so the model returns to
        /// its trained instances. The buttons and the tree are refreshed and the matrix marked
        /// dirty. Nodes that are not characters only raise EditComplete.
        /// </summary>
        public void OnRebuildModel(TelvarenOcvNode selected)
        {
            SolmetorOcvFontTrainer.Character thisChar = selected[TelvarenOcvNodeTagKey] as SolmetorOcvFontTrainer.Character;
            if (thisChar != null)
            {
                _view.ShowMessageBox(Strings.OcvRebuildModelImageWarningMessage,
                                     Strings.OcvRebuildModelImageWarningQuery,
                                     MessageBoxButtons.YesNo,
                                     result =>
                                     {
                                         try
                                         {
                                             if (result == TelvarenDialogResult.Yes)
                                             {
                                                 thisChar.DeleteEditedModel();
                                                 UpdateSelectionDisplay(thisChar);
                                                 RebuildModelTree();
                                                 _needToRebuildConfusionMatrix = true;
                                             }
                                             SignalEditComplete();
                                         }
                                         catch (Exception ex)
                                         {
                                             TelvarenApplication.LogCriticalException("OnRebuildModel", ex);   
                                         }
                                     });
            }
            else
            {
                SignalEditComplete();
            }
        }

        /// <summary>
        /// Setting EditedModelExists makes the tree label show "*", enables Rebuild Model and locks
        /// instance enable boxes for this character.
        /// </summary>
        private void SaveEditedImageToCharacter(SolmetorOcvFontTrainer.Character character, ISolmetorImageBuffer image)
        {
            character.WriteEditedImage(image);
            character.EditedModelExists = true;
            _needToRebuildConfusionMatrix = true;
            RebuildModelTree();
        }

        /// <summary>
        /// Walks the grid items, highlights every tagged cell whose displayed score is at or below
        /// the threshold, clears the highlight on the rest, and reports how many were highlighted.
        /// Example: with threshold 20, a cell showing 13 is highlighted and one showing 25 is not.
        /// Untagged cells are left alone.
        /// </summary>
        private void HighlightConfusionScores()
        {
            int numberOfItemsHighlighted = 0;
            int confusionThreshold = _view.ConfusionThreshold;

            int rows = _gridItems.Count;
            for (int i = 0; i < rows; i++)
            {
                TelvarenTextView cell = _gridItems.GetItem(i) as TelvarenTextView;
                if (cell != null)
                {
                    TelvarenOcvConfusionTagInfo tag = cell.GetTag(TelvarenGridCellTagKey) as TelvarenOcvConfusionTagInfo;
                    if (tag != null)
                    {
                        bool highlighted = false;
                        if (confusionThreshold >= tag.ConfusionScore)
                        {
                            highlighted = true;
                            numberOfItemsHighlighted++;
                        }

                        SetCellHighlighted(cell, highlighted);
                    }
                }
            }

            _view.ConfusionWarningCount = numberOfItemsHighlighted;
        }

        private void SetCellHighlighted(TelvarenTextView cell, bool isHighlighted)
        {
            if (cell != null)
            {
                cell.SetTag(TelvarenGridCellIsHighlightedKey, isHighlighted);
                UpdateCellBackground(cell);
            }
        }

        private void SetCellSelected(TelvarenTextView cell, bool isSelected)
        {
            if (cell != null)
            {
                cell.SetTag(TelvarenGridCellIsSelectedKey, isSelected);
                UpdateCellBackground(cell);
            }
        }

        /// <summary>
        /// Turns a new cell into a header cell (raised border, header background, white bold text)
        /// and clears its confusion tag, so selection and highlighting never treat header cells as
        /// score cells.
        /// </summary>
        private void SetToHeader(TelvarenTextView cell)
        {
            cell.Border = new TelvarenBorder(TelvarenBorderShape.Rectangle, TelvarenBorderEffect.Raised, 6, 4, 4, false);
            cell.Background = __TelvarenGridHeaderCellColor;
            cell.Foreground = (TelvarenColor)Color.White;
            cell.DrawingFormat = TelvarenDrawingFormat.ChangeFont(cell.DrawingFormat, TelvarenFont.Get(TelvarenFontFamily.SansSerif, 16, TelvarenFontStyle.Bold));
            cell.SetTag(TelvarenGridCellTagKey, null);
        }
        
        /// <summary>
        /// Every matrix cell starts with both boolean tags false. UpdateCellBackground needs both
        /// to be bool to fall back to the plain background, so cells must be created here.
        /// </summary>
        private TelvarenTextView CreateCell(string text, TelvarenOcvConfusionTagInfo tag)
        {
            TelvarenTextView cell = new TelvarenTextView();
            cell.Foreground = (TelvarenColor)Color.Black;
            cell.Background = __TelvarenGridCellColor;
            cell.Text = text;
            cell.HorizontalContentAlignment = TelvarenHorizontalAlignment.Center;
            cell.VerticalContentAlignment = TelvarenVerticalAlignment.Center;
            cell.SetTag(TelvarenGridCellTagKey, tag);
            cell.DrawingFormat = TelvarenDrawingFormat.ChangeFont(cell.DrawingFormat, TelvarenFont.Get(TelvarenFontFamily.SansSerif, 14, TelvarenFontStyle.Regular));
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
        /// Prompts for a new label with the current one pre-filled. On OK it relabels the whole
        /// character when _selectedInstance is -1 and only the instance otherwise. It raises
        /// EditComplete for every result of the prompt.
        /// </summary>
        private void AskUserToRelabel()
        {
            string message = String.Format(OcvRelabelCharacterPrompt, _selectedCharacter);
            _view.ShowTextEntry(_selectedCharacter.ToString(), message, 1,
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
                                    catch (Exception ex)
                                    {
                                        TelvarenApplication.LogCriticalException("AskUserToRelabel", ex);
                                    }
                                 });
        }

        /// <summary>
        /// Selects the tree node matching the selected character, or the instance under it when
        /// _selectedInstance is not -1, by comparing the node tags with the trainer's objects. The
        /// outer return happens only on a character match; after an instance match only the inner
        /// loop is left.
        /// </summary>
        private void SetSelectedTreeNode()
        {
            for (int iCount = 0; iCount < _rootNode.Nodes.Count; iCount++)
            {
                if (_rootNode.Nodes[iCount][TelvarenOcvNodeTagKey].Equals(
                    _ocvFontTrainer.GetCharacter(_selectedCharacter)))
                {
                    if (_selectedInstance == -1)
                    {
                        _view.SelectedOcvNode = _rootNode.Nodes[iCount];
                        return;
                    }
                    else
                    {
                        int instCount = _rootNode.Nodes[iCount].Nodes.Count;
                        for (int j = 0; j < instCount; j++)
                        {
                            if (_rootNode.Nodes[iCount].Nodes[j][TelvarenOcvNodeTagKey].Equals(
                                _ocvFontTrainer.GetCharacter(
                                    _selectedCharacter).GetInstance(
                                    _selectedInstance)))
                            {
                                _view.SelectedOcvNode = _rootNode.Nodes[iCount].Nodes[j];
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves one instance to another label; only the first character of the text is used. This
        /// is allowed when the font is below its character limit or the target label already
        /// exists, because then no new character is needed. Example: with the limit reached, moving
        /// to an existing 'B' works, but moving to a new 'Z' shows error OcvErr5001. Afterwards the
        /// last instance of the target character is selected.
        /// </summary>
        private void RelabelCharacterInstance(string newLabel)
        {
            if (!String.IsNullOrEmpty(newLabel))
            {
                char[] newCharArray = newLabel.ToCharArray();

                if (_ocvFontTrainer.GetCharacterCount() < _ocvFontTrainer.MaxNumberOfCharacters ||
                    _ocvFontTrainer.GetCharacter(newCharArray[0]) != null)
                {
                    SolmetorOcvFontTrainer.Character character =
                        _ocvFontTrainer.GetCharacter(_selectedCharacter);

                    SolmetorOcvFontTrainer.Instance instance =
                        character.GetInstance(_selectedInstance);

                    instance.SetLabel(newCharArray[0]);
                    RebuildModelTree();
                    _needToRebuildConfusionMatrix = true;
                    _selectedCharacter = newCharArray[0];
                    _selectedInstance =
                        _ocvFontTrainer.GetCharacter(_selectedCharacter).
                        GetInstanceCount() - 1;
                    SetSelectedTreeNode();
                }
                else
                {
                    _view.ShowMessageBox(Strings.OcvErr5001, null, MessageBoxButtons.OK, null);
                }
            }
        }

        /// <summary>
        /// Renames the whole character to the first letter of the text. Nothing happens when the
        /// text is empty or starts with the current label. Example: "BX" renames 'A' to 'B', while
        /// "A" changes nothing.
        /// </summary>
        private void RelabelCharacterModel(string newLabel)
        {
            char oldLabel = _selectedCharacter;
            if (!String.IsNullOrEmpty(newLabel) &&
                !oldLabel.ToString().Equals(newLabel.Substring(0, 1)))
            {
                SolmetorOcvFontTrainer.Character character =
                    _ocvFontTrainer.GetCharacter(oldLabel);

                character.SetLabel(newLabel[0]);
                RebuildModelTree();
                _needToRebuildConfusionMatrix = true;
                _characterIsSelected = true;
                _selectedCharacter = newLabel[0];
                SetSelectedTreeNode();
            }
        }

        /// <summary>
        /// Builds the graphics list in a fixed order. First come all graphics the sensor holds for
        /// cell (-1,-1), made non-editable; their count is contextCount. Then one region per
        /// segment follows, limited to the sensor image size and editable according to the mode.
        /// Modify, Relabel and Delete open the editor on this list, so segment i sits at index i +
        /// contextCount. ReadOnly puts the search region first and only shows the list.
        /// </summary>
        private void UpdateSegments(TelvarenOcvUpdateSegmentMode updateMode)
        {
            Rectangle maxSize = new Rectangle(0, 0,
                                              InSight.Sensor.ProcessorConstants.ImageWidth,
                                              InSight.Sensor.ProcessorConstants.ImageHeight);

            bool modify = updateMode == TelvarenOcvUpdateSegmentMode.Modify;
            bool relabelOrDelete = updateMode == TelvarenOcvUpdateSegmentMode.Delete ||
                                   updateMode == TelvarenOcvUpdateSegmentMode.Relabel;

            // Color editing is always allowed; Modify adds full shape editing.
            SolmetorEditFlags editFlags = SolmetorEditFlags.Color;

            if (modify)
            {
                editFlags |= SolmetorEditFlags.FullIgnoreColor;
            }

            List<ITelvarenGraphic> graphicsList = new List<ITelvarenGraphic>();
            SolmetorGraphicCollection cgc =
                _ocvFontTrainer.InSight.Results.Graphics.GetCellGraphics(
                    new SolmetorCellLocation(-1, -1));
            foreach (SolmetorGraphic gc in cgc)
            {
                ITelvarenGraphic buildGraphic = TelvarenInSightConvert.ToTelvarenGraphic(gc, null, null, true);
                ((TelvarenGraphicBase)buildGraphic).EditFlags = TelvarenGraphicChangeMode.None;
                graphicsList.Add(buildGraphic);
            }

            int contextCount = graphicsList.Count;
            int segmentCount = _ocvFontTrainer.GetSegmentCount();
            ITelvarenGraphic[] cgrs = new ITelvarenGraphic[segmentCount];
            for (int i = 0; i < segmentCount; i++)
            {
                SolmetorGraphicRegion g = _ocvFontTrainer.GetSegment(i).GetRegion();
                g.EditFlags = editFlags;
                g.Color = SolmetorColorHelper.InSightToARGB(SolmetorColors.YellowGreen);
                g.LabelBackColor = Color.Yellow;
                g.LabelForeColor = Color.Black;
                g.DisplayAxisLabels = false;
                g.EditBounds = maxSize;

                cgrs[i] = TelvarenInSightConvert.ToTelvarenGraphic(g, null, null, true);
                graphicsList.Add(cgrs[i]);
            }

            if (modify || relabelOrDelete)
            {
                // In the editing modes the editor gets the full list with context graphics first,
                // so every index the editor returns must have contextCount taken off.
                cgrs = graphicsList.ToArray();
            }

            if (modify)
            {
                _view.EditGraphics(cgrs, (result, selectedIndices) =>
                                             {
                                                 try
                                                 {
                                                     if (result == TelvarenDialogResult.OK)
                                                     {
                                                         // The loop uses the edited array, so segment i is
                                                         // found after the context graphics that come first.
                                                         for (int i = 0; i < segmentCount; i++)
                                                         {
                                                             TelvarenGraphicFlexRegion cgfr = cgrs[i + contextCount] as TelvarenGraphicFlexRegion;
                                                             string curLabel =
                                                                 _ocvFontTrainer.GetSegment(i).GetLabel().ToString();

                                                             // A new region is built from the edited flex shape,
                                                             // with Size.Y passed before Size.X, and it keeps the
                                                             // segment's current label because the shape carries
                                                             // no label.
                                                             SolmetorGraphicRegion cgr =
                                                                 new SolmetorGraphicRegion(SolmetorCellLocation.Invalid,
                                                                                      (SolmetorImageLocation)(PointF)cgfr.Shape.Location,
                                                                                      cgfr.Shape.Size.Y,
                                                                                      cgfr.Shape.Size.X,
                                                                                      cgfr.Shape.Angle,
                                                                                      cgfr.Shape.Curve,
                                                                                      curLabel);
                                                             _ocvFontTrainer.GetSegment(i).SetRegion(cgr);
                                                         }
                                                     }

                                                     // The display is redrawn read-only whatever the
                                                     // result, so the view leaves the editing mode.
                                                     UpdateSegments(TelvarenOcvUpdateSegmentMode.ReadOnly);
                                                     SignalEditComplete();
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     TelvarenApplication.LogCriticalException("UpdateSegments", ex);
                                                 }
                                             });
            }
            else if (relabelOrDelete)
            {
                _view.EditGraphics(cgrs, (result, selectedIndices) =>
                                             {
                                                 try
                                                 {
                                                     // Abort counts like OK here, so a selection made
                                                     // before that result still triggers the action.
                                                     if (result == TelvarenDialogResult.OK || result == TelvarenDialogResult.Abort)
                                                     {
                                                         if (selectedIndices.Length > 0)
                                                         {
                                                             // Maps the first picked graphic back to a segment
                                                             // index. Example: with 3 context graphics, picked
                                                             // index 5 is segment 2. Picks on context graphics
                                                             // give a negative value and are ignored.
                                                             int firstIndex = selectedIndices[0] - contextCount;
                                                             if (firstIndex > -1 &&
                                                                 firstIndex < _ocvFontTrainer.GetSegmentCount())
                                                             {
                                                                 if (updateMode == TelvarenOcvUpdateSegmentMode.Delete)
                                                                 {
                                                                     DeleteSegment(firstIndex);
                                                                 }
                                                                 else
                                                                 {
                                                                     RelabelSegment(firstIndex);
                                                                 }
                                                             }
                                                         }
                                                     }

                                                     SignalEditComplete();
                                                 }
                                                 catch (Exception ex)
                                                 {
                                                     TelvarenApplication.LogCriticalException("UpdateSegments", ex);
                                                 }
                                             });
            }
            else if (updateMode == TelvarenOcvUpdateSegmentMode.ReadOnly)
            {
                graphicsList.Insert(0, TelvarenInSightConvert.ToTelvarenGraphic(_searchRegion, null, null, true));
                _view.SegmentGraphics = graphicsList.ToArray();
            }
        }

        /// <summary>
        /// Checks the index again, then prompts for a new label with the old one pre-filled. On OK
        /// with text, the segment takes the first character and the display is redrawn.
        /// </summary>
        private void RelabelSegment(int index)
        {
            int segmentCount = _ocvFontTrainer.GetSegmentCount();
            if (index < 0 || index >= segmentCount)
            {
                return;
            }

            string oldSegStr = _ocvFontTrainer.GetSegment(index).GetLabel().ToString();
            _view.ShowTextEntry(oldSegStr, OcvRelabelSegmentPrompt, 1, (result, text) =>
                                                                              {
                                                                                  try
                                                                                  {
                                                                                      if (result == TelvarenDialogResult.OK && !String.IsNullOrEmpty(text))
                                                                                      {
                                                                                          _ocvFontTrainer.GetSegment(
                                                                                              index).SetLabel(text[0]);
                                                                                          UpdateSegments(
                                                                                              TelvarenOcvUpdateSegmentMode.
                                                                                                  ReadOnly);
                                                                                      }
                                                                                  }
                                                                                  catch (Exception ex)
                                                                                  {
                                                                                      TelvarenApplication.LogCriticalException("RelabelSegment", ex);
                                                                                  }
                                                                              });
        }

        /// <summary>
        /// Checks the index again, then deletes the segment after confirmation and refreshes the
        /// display and the segment button states.
        /// </summary>
        private void DeleteSegment(int index)
        {
            int segmentCount = _ocvFontTrainer.GetSegmentCount();
            if (index < 0 || index >= segmentCount)
            {
                return;
            }

            _view.ShowMessageBox(Strings.ConfirmDeleteOcvSegmentMessage, null, MessageBoxButtons.YesNo, result =>
                                                                                                               {
                                                                                                                   try
                                                                                                                   {
                                                                                                                       if (result == TelvarenDialogResult.Yes)
                                                                                                                       {
                                                                                                                           SolmetorOcvFontTrainer.Segment
                                                                                                                               seg =
                                                                                                                                   _ocvFontTrainer
                                                                                                                                       .GetSegment
                                                                                                                                       (index);

                                                                                                                           _ocvFontTrainer.DeleteSegment
                                                                                                                               (seg);
                                                                                                                           UpdateSegments(
                                                                                                                               TelvarenOcvUpdateSegmentMode.
                                                                                                                                   ReadOnly);
                                                                                                                           UpdateSegmentingState();
                                                                                                                       }
                                                                                                                   }
                                                                                                                   catch (Exception ex)
                                                                                                                   {
                                                                                                                       TelvarenApplication.LogCriticalException("DeleteSegments", ex);
                                                                                                                   }
                                                                                                               });
        }

        /// <summary>
        /// Adds the segmented characters to the font, then clears the segments and disables the
        /// segment buttons.
        /// </summary>
        private void ExtractSegmentedCharacters()
        {
            _ocvFontTrainer.ExtractFont();
            _ocvFontTrainer.DeleteAllSegments();
            UpdateSegmentingState();
        }

        /// <summary>
        /// Only when train-all is off: every segment whose label already exists as a character is
        /// collected first and deleted afterwards, so the index loop over the segments runs while
        /// the set stays unchanged.
        /// </summary>
        private void RemoveUnwantedSegments()
        {
            List<SolmetorOcvFontTrainer.Segment> unwantedSegments = new List<SolmetorOcvFontTrainer.Segment>();
            bool unwantedSegmentsExist = false;

            if (!_view.TrainAllCharacters)
            {
                for (int i = 0; i < _ocvFontTrainer.GetSegmentCount(); i++)
                {
                    SolmetorOcvFontTrainer.Segment segment =
                        _ocvFontTrainer.GetSegment(i);

                    char l = segment.GetLabel();
                    for (int j = 0; j < _ocvFontTrainer.GetCharacterCount(); j++)
                    {
                        char thisChar = ( _ocvFontTrainer.GetCharacter(j).GetLabel());

                        if (l == thisChar)
                        {
                            unwantedSegments.Add(segment);
                            unwantedSegmentsExist = true;
                            break;
                        }
                    }
                }

                if (unwantedSegmentsExist)
                {
                    for (int i = 0; i < unwantedSegments.Count; i++)
                    {
                        _ocvFontTrainer.DeleteSegment(unwantedSegments[i]);
                    }

                    unwantedSegments.Clear();
                }
            }
        }

        /// <summary>
        /// Raises EditComplete when at least one handler is attached; the overload without
        /// arguments passes EventArgs.Empty.
        /// </summary>
        private void SignalEditComplete(EventArgs e)
        {
            if (EditComplete != null)
            {
                EditComplete(this, e);
            }
        }

        private void SignalEditComplete()
        {
            SignalEditComplete(EventArgs.Empty);
        }
    }
}
