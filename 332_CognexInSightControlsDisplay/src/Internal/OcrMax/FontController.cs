/*
 * Drives an OCRMax font editor view. It wraps an OcrMaxFont in a tree of nodes: the font at the
 * root, optional groups of characters that share a label, and the individual characters. It pushes
 * that tree to an IOcrMaxFontView and turns view events into font edits: rename, delete, clear,
 * import, export and training. Initialize must run before the other actions, because it stores the
 * font and setter and builds the root FontNode that every refresh uses. After an edit the font is
 * re-queried and the node tree rebuilt. When an EasyBuilder tool is attached, tagged result cells
 * control read-only state, the selected font and the training string, and each ResultsChanged
 * notification re-evaluates them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using Cognex.Common;
using Cognex.Explorer;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Graphic;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using DialogResult = System.Windows.Forms.DialogResult;
using Cognex.InSight.Controls.Display.Resources;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
    /// <summary>
    /// Controller that manages the OcrMax font display.
    /// </summary>
    public class FontController
    {
        /// <summary>
        /// Selects the branch OnTrain takes. All and New train from the training string text, while
        /// Selected opens a dialog built from the latest read results. The mode also decides
        /// whether the training string input is enabled.
        /// </summary>
        public enum TrainingMode { All, New, Selected };
        /// <summary>
        /// Records whether the tree or the character list last had focus. Delete and Rename act on
        /// that part's selection, and EnableEditControls judges toolbar state from the matching
        /// selection.
        /// </summary>
        private enum ToolbarFocus { Tree, List }

        private readonly IOcrMaxFontView mView;
        /// <summary>
        /// Null until Initialize runs; the refresh, edit and training methods use it without a null
        /// check, so Initialize must come first.
        /// </summary>
        private OcrMaxFont mFont;
        /// <summary>
        /// Setter whose FontName SetFontName changes; while it is null, font renames return false.
        /// </summary>
        private OcrMaxSetter mSegmentation;
        /// <summary>
        /// Root of the node tree. Refreshes rebuild its contents rather than replace it. It is null
        /// before Initialize, which GroupCharacters checks.
        /// </summary>
        private FontNode mFontNode;
        /// <summary>
        /// Starts as New and is pushed to the view in Initialize.
        /// </summary>
        private TrainingMode mTrainMode = TrainingMode.New;
        private EasyBuilderTool mEasyBuilderTool;
        private SolmetorInSight mInSight;
        /// <summary>
        /// Grouping is on by default; FontNode.UpdateGroups reads it through GroupCharacters.
        /// </summary>
        private bool mGroupCharacters = true;

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="view">Display view</param>
        public FontController(IOcrMaxFontView view)
        {
            // Starts with the tree focused and -1, meaning no EasyBuilder font index has been
            // recorded yet.
            this.mView = view;
            ToolbarFocusItem = ToolbarFocus.Tree;
            EasyBuilderSelectedFont = -1;
        }

        /// <summary>
        /// Initialize the controller.
        /// </summary>
        /// <param name="expression">Original ISP expression</param>
        /// <param name="font">Font data</param>
        public void Initialize(string expression, OcrMaxFont font, OcrMaxSetter segmentation)
        {
            // The font and setter must be stored before the FontNode is built, because the node
            // constructor enumerates the font and reads GroupCharacters on this controller.
            this.mFont = font;
            this.mSegmentation = segmentation;
            // Keeps an Expression that is already stored, for example one set by
            // ExpressionChangedHandler or by an earlier Initialize; the argument is used only when
            // none is stored yet.
            if (string.IsNullOrEmpty(Expression))
                Expression = expression;

            this.mFontNode = new FontNode(this, mFont);

            // The root is passed both as the tree root and as the node to select.
            mView.UpdateFontTree(mFontNode, mFontNode);
            mView.ExpandFontTree();

            mView.TrainMode = this.mTrainMode;
            // Training string availability depends on the mode just pushed to the view and on the
            // read-only tag.
            EnableTrainingString(IsFontReadOnly());
        }

        #region EasyBuilderTool property

        /// <summary>
        /// EasyBuilderTool.
        /// </summary>
        public EasyBuilderTool EasyBuilderTool
        {
            get { return this.mEasyBuilderTool; }
            set
            {
                // Recording the current list box index here means the next ResultsChanged
                // refreshes the font only if the EasyBuilder selection moves away from this value.
                this.mEasyBuilderTool = value;
                if (this.mEasyBuilderTool != null)
                    EasyBuilderSelectedFont = GetEasyBuilderSelectedFontIndex();
                else
                    EasyBuilderSelectedFont = -1;
            }
        }

        /// <summary>
        /// EasyBuilder library snippet for font name refresh.
        /// </summary>
        public OcrMaxLibrarySnippet EasyBuilderLibrarySnippet { get; set; }

        /// <summary>
        /// EasyBuilder selected font index.
        /// </summary>
        private int EasyBuilderSelectedFont { get; set; }

        /// <summary>
        /// Gets current selected EasyBuilder font index.
        /// </summary>
        /// <returns>Currently selected EasyBuilder font index, or -1 if not in EasyBuilder</returns>
        private int GetEasyBuilderSelectedFontIndex()
        {
            // Returns -1 for each missing piece: no tool, no InSight or results, no OCRMaxFontList
            // tag, or a tagged cell that is not a list box. Otherwise it returns the list box
            // value.
            if (this.EasyBuilderTool == null)
                return -1;
            var results = this.InSight?.Results;
            if (results == null)
                return -1;

            var listboxLoc = this.EasyBuilderTool.FindTaggedLocation("OCRMaxFontList");
            if (!listboxLoc.IsValid)
                return -1;
            var listbox = results.Cells[listboxLoc] as SolmetorCellListBox;
            return listbox != null ? listbox.Value : -1;
        }

        #endregion

        /// <summary>
        /// InSight object.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return this.mInSight; }
            set
            {
                // Unhooks from the previous sensor object before replacing it, so its expression
                // and result events stop reaching this controller. Assigning null only detaches.
                if (this.mInSight != null)
                {
                    this.mInSight.GetInternalIsp().Expression -= ExpressionChangedHandler;
                    this.mInSight.ResultsChanged -= InSight_ResultsChanged;
                }
                this.mInSight = value;
                if (this.mInSight != null)
                {
                    this.mInSight.GetInternalIsp().Expression += ExpressionChangedHandler;
                    this.mInSight.ResultsChanged += InSight_ResultsChanged;
                }
            }
        }

        /// <summary>
        /// SOLMETOR InSight display object of sensor's active file.
        /// </summary>
        public SolmetorInSightDisplay Display { get; set; }

        /// <summary>
        /// Original ISP expression
        /// </summary>
        public string Expression { get; private set; }

        /// <summary>
        /// Group characters with the same label?
        /// </summary>
        public bool GroupCharacters
        {
            get { return this.mGroupCharacters; }
            set
            {
                // Assigning the current value does nothing, which avoids a regroup and a view
                // refresh.
                if (this.mGroupCharacters == value)
                    return;

                this.mGroupCharacters = value;

                // Before Initialize there is no node tree, so the value is only stored and takes
                // effect when the FontNode is built.
                if (this.mFontNode != null)
                {
                    // Regroups first so the refresh shows nodes that match the new setting.
                    // Turning grouping off discards the group nodes, and turning it back on builds
                    // fresh ones from the character labels.
                    UpdateGroupNodes();
                    RefreshNodes();
                }
            }
        }

        #region Event handlers

        private void ExpressionChangedHandler(object sender, ExpressionEventArgs e)
        {
            // Keeps Expression in step with the ISP expression change notifications.
            Expression = e.Expression.Expression;
        }

        private void InSight_ResultsChanged(object sender, EventArgs e)
        {
            // If the sensor is switched, then the protocol will return an error the next time
            // we request results. Check if our InSight object has been cleared, and exit right away.
            if (this.InSight == null)
                return;

            // If not in live view mode and we are in EasyBuilder
            if (!this.InSight.LiveAcquisition && this.EasyBuilderTool != null)
            {
                // A value of -1 means the font list cell could not be read. Controls are updated,
                // but the font display and training string text are left as they are.
                int selectedFont = GetEasyBuilderSelectedFontIndex();
                if (selectedFont == -1)
                {
                    EnableEditControls();
                    return;
                }

                // If different EasyBuilder font is selected, then refresh the display to be for the selected font
                if (this.EasyBuilderSelectedFont != selectedFont)
                {
                    this.EasyBuilderSelectedFont = selectedFont;
                    // RefreshFont() re-queries the font and expands the tree, so the display
                    // switches to the newly selected font's characters.
                    RefreshFont();
                    EnableEditControls();
                }

                // In offline EasyBuilder mode, the training string text follows the TrainString
                // cell on every results update.
                UpdateTrainingStringText();
            }

            // Also runs in live mode and outside EasyBuilder, so entering live acquisition
            // disables editing as soon as results report it.
            EnableEditControls();
        }

        #endregion

        /// <summary>
        /// Check if the font is read-only.
        /// </summary>
        /// <returns>Whether or not IsFontReadOnly is true.</returns>
        private bool IsFontReadOnly()
        {
            // Without an InSight object, or outside EasyBuilder, the font counts as editable.
            if (this.InSight == null)
                return false;

            // If in EasyBuilder, and OCRMaxFontReadOnly tag exists, and its value == 1 then the value is read-only
            if (this.EasyBuilderTool == null)
                return false;

            var tagLoc = this.EasyBuilderTool.FindTaggedLocation("OCRMaxFontReadOnly");
            if (!tagLoc.IsValid)
                return false;

            // A missing cell, or a cell of another type, counts as 0, which means editable. Float
            // values are truncated toward zero: 1.0 becomes 1 (read-only), while 0.5 and -0.7 both
            // become 0 (editable).
            int value = 0;
            var cell = InSight.Results.Cells[tagLoc];
            if (cell != null)
            {
                if (cell is SolmetorCellInt)
                    value = (cell as SolmetorCellInt).Value;
                else if (cell is SolmetorCellFloat)
                    value = (int)(cell as SolmetorCellFloat).Value;
            }

            return value != 0;
        }

        #region Internal methods

        internal void UpdateGroupNodes()
        {
            // Re-derives the group nodes from the current character labels and the GroupCharacters
            // setting; the tree view is not updated until RefreshNodes runs.
            mFontNode.UpdateGroups();
        }

        /// <summary>
        /// Refresh the tree and font character list.
        /// </summary>
        internal void RefreshNodes()
        {
            // Falls back to the root so the view always has a node to show. ShowCharacter receives
            // null whenever the selection is not a character node.
            if (SelectedTreeNode == null)
                SelectedTreeNode = mFontNode;

            mView.UpdateFontTree(mFontNode, this.SelectedTreeNode);

            mView.UpdateFontList(this.SelectedTreeNode);
            mView.ShowCharacter(this.SelectedTreeNode as IOcrMaxFontCharacterNode);
        }

        /// <summary>
        /// Refresh the font. Requery the font and rebuild the display.
        /// </summary>
        /// <param name="expandTree">Should the tree be expanded after the refresh?</param>
        private void RefreshFont(bool expandTree)
        {
            // Requery the font for it's latest contents
            mFont.QueryTrainedData(true);

            // The rebuild replaces every character node with a new one wrapping the re-queried
            // characters and then regroups. The list selection is dropped because it refers to the
            // replaced nodes.
            mFontNode.RebuildCharacterList(mFont);
            SelectedListNodes = null;

            RefreshNodes();

            // Expands the tree only when asked. Delete and clear pass false, import passes true,
            // and training passes true only when the font was empty beforehand.
            if (expandTree)
                mView.ExpandFontTree();
        }

        /// <summary>
        /// Refresh the font. Requery the font and rebuild the display.
        /// </summary>
        public void RefreshFont()
        {
            this.RefreshFont(true);
        }

        internal void RefreshFontNameList()
        {
            // Refreshes the font name list by pressing the OCRMaxFontRefresh button tagged in the
            // library snippet. It is skipped without a snippet or tag, and failures are logged
            // rather than thrown, so the calling operation still completes.
            try
            {
                if (this.EasyBuilderLibrarySnippet != null)
                {
                    var refreshLoc = this.EasyBuilderLibrarySnippet.FindTaggedLocation("OCRMaxFontRefresh");
                    if (refreshLoc.IsValid)
                        this.InSight.ClickButton(refreshLoc);
                }
            }
            catch (Exception exc)
            {
                ExceptionHelper.Log(exc);
            }
        }
        
        /// <summary>
        /// Returns false when the font is read-only, there is no setter, or updating the setter,
        /// executing it or refreshing the name list throws. It returns true once the new name has
        /// been executed.
        /// </summary>
        internal bool SetFontName(string name)
        {
            // Not allowed if read only
            if (IsFontReadOnly())
                return false;

            if (this.mSegmentation == null)
                return false;

            try
            {
                // The rename takes effect by executing the setter's expression after its FontName
                // is changed.
                this.mSegmentation.FontName = name;
                this.mFont.ExecuteSetter(this.mSegmentation.Expression);

                this.RefreshFontNameList();
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clear the font.
        /// </summary>
        /// <returns>True if the font was cleared.</returns>
        internal bool ClearFont()
        {
            // Not allowed if read only
            if (IsFontReadOnly())
                return false;

            // Asks for confirmation. A No answer returns before the try block, so no refresh
            // happens in that case.
            var show = this.mView.ShowMessage(
                InSightDisplay.Warning,
                InSightDisplay.OcrMaxClearFontWarning,
                SolmetorMessageBoxButtons.YesNo,
                SolmetorMessageBoxIcons.Warning);

            if (show != Cognex.InSight.Controls.Internal.SolmetorDialogResult.Yes)
                return false;

            try
            {
                mFont.ClearFont();
                return true;
            }
            catch (Exception exc)
            {
                mView.ShowMessage(
                        InSightDisplay.ErrorCaption,
                        exc.Message,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Error);
                return false;
            }
            finally
            {
                // The refresh in finally runs after success and after a reported error, so the
                // tree reflects what the font actually holds.
                RefreshFont(false);
            }
        }

        /// <summary>
        /// When the font is read-only this returns silently and leaves the label unchanged.
        /// Otherwise the trimmed value must be exactly one character: " b " becomes 'b', while
        /// null, blank text or "ab" throw ArgumentException for the caller to report.
        /// </summary>
        internal void RenameCharacter(OcrMaxFont.Character character, string newValue)
        {
            if (IsFontReadOnly())
                return;
            newValue = (newValue ?? string.Empty).Trim();
            if (newValue.Length != 1)
                throw new ArgumentException(InSightDisplay.OcrMaxFontNameLengthError);

            mFont.SetCharacterLabel(character, newValue[0]);
        }

        /// <summary>
        /// Errors are shown here rather than thrown. The refresh in finally rebuilds the nodes, so
        /// any CharacterNode the caller holds is replaced afterwards.
        /// </summary>
        internal void DeleteCharacter(OcrMaxFont.Character character)
        {
            if (IsFontReadOnly())
                return;
            try
            {
                mFont.DeleteCharacter(character);
            }
            catch (Exception exc)
            {
                mView.ShowMessage(
                        InSightDisplay.ErrorCaption,
                        exc.Message,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                RefreshFont(false);
            }
        }

        internal void DeleteCharacters(IEnumerable<OcrMaxFont.Character> characters)
        {
            if (IsFontReadOnly())
                return;
            try
            {
                // ToArray reads the whole sequence, such as the lazy Select over the list
                // selection in OnDeleteSelected, once before the font changes.
                mFont.DeleteCharacters(characters.ToArray());
            }
            catch (Exception exc)
            {
                mView.ShowMessage(
                        InSightDisplay.ErrorCaption,
                        exc.Message,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                RefreshFont(false);
            }
        }

        /// <summary>
        /// Shared by the node classes to report exceptions from their own actions with the standard
        /// error caption.
        /// </summary>
        internal void ShowError(Exception e)
        {
            mView.ShowMessage(
                InSightDisplay.ErrorCaption,
                e.Message,
                Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK,
                Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Error);
        }

        #endregion

        #region Display action methods

        /// <summary>
        /// The node last selected in the tree. It may be the root, a group or a character node.
        /// </summary>
        private IOcrMaxFontNode SelectedTreeNode { get; set; }

        /// <summary>
        /// The current list multi-selection. It is null until the list reports a selection, and it
        /// is reset to null on each font refresh.
        /// </summary>
        private IOcrMaxFontCharacterNode[] SelectedListNodes { get; set; }

        private IOcrMaxFontNode FocusedListNode { get; set; }

        /// <summary>
        /// Set by OnTreeFocused and OnListFocused; it defaults to Tree from the constructor.
        /// </summary>
        private ToolbarFocus ToolbarFocusItem { get; set; }

        private void EnableEditControls()
        {
            bool liveMode = (this.InSight != null && this.InSight.LiveAcquisition);
            bool readOnly = liveMode || IsFontReadOnly();

            // Delete and Rename are off in live mode or when read-only. Otherwise they follow the
            // focused part's selection: the list allows delete for one or more selected characters
            // and rename for exactly one, and the tree allows both whenever a node is selected.
            if (readOnly || liveMode)
            {
                mView.DeleteEnabled = false;
                mView.RenameEnabled = false;
            }
            else if (ToolbarFocusItem == ToolbarFocus.List)
            {
                mView.DeleteEnabled = SelectedListNodes != null && SelectedListNodes.Length > 0;
                mView.RenameEnabled = SelectedListNodes != null && SelectedListNodes.Length == 1;
            }
            else if (ToolbarFocusItem == ToolbarFocus.Tree)
            {
                mView.DeleteEnabled = SelectedTreeNode != null;
                mView.RenameEnabled = SelectedTreeNode != null;
            }

            mView.ImportEnabled = !liveMode && !readOnly;
            // Export stays available for a read-only font because it does not change the font;
            // only live mode blocks it.
            mView.ExportEnabled = !liveMode;
            mView.TrainAllEnabled = !liveMode && !readOnly;
            mView.TrainNewEnabled = !liveMode && !readOnly;
            mView.TrainSelectedEnabled = !liveMode && !readOnly;

            // The readOnly value passed here already includes live mode.
            EnableTrainingString(readOnly);
        }

        public void OnTreeFocused()
        {
            // Focus changes only switch which selection the toolbar judges, then re-evaluate
            // button states.
            ToolbarFocusItem = ToolbarFocus.Tree;
            EnableEditControls();
        }

        public void OnListFocused()
        {
            ToolbarFocusItem = ToolbarFocus.List;
            EnableEditControls();
        }

        /// <summary>
        /// The tree selection drives the list and the preview. The list shows the node's contents,
        /// and the preview gets the node only when it is a character node, otherwise null.
        /// </summary>
        public void OnTreeNodeSelected(IOcrMaxFontNode node)
        {
            SelectedTreeNode = node;
            mView.UpdateFontList(node);
            mView.ShowCharacter(node as IOcrMaxFontCharacterNode);
            EnableEditControls();
        }

        public void OnListNodeFocusItemChanged(IOcrMaxFontNode node)
        {
            FocusedListNode = node;
            EnableEditControls();
        }

        public void OnListNodesSelected(IOcrMaxFontCharacterNode[] nodes)
        {
            SelectedListNodes = nodes;
            EnableEditControls();
        }

        /// <summary>
        /// Double-clicking a single list character selects the matching node in the tree; with zero
        /// or several characters selected, nothing happens.
        /// </summary>
        public void OnListNodeDoubleClicked()
        {
            if (SelectedListNodes != null && SelectedListNodes.Length == 1)
                mView.SelectFontTreeNode(SelectedListNodes[0]);
        }

        /// <summary>
        /// Deletes from the focused part. In the list, the selected characters are deleted in one
        /// call. In the tree, the node's own Delete runs: the font node clears the whole font after
        /// confirmation, a group deletes all its characters, and a character deletes itself. The
        /// read-only checks happen in the controller methods these reach.
        /// </summary>
        public void OnDeleteSelected()
        {
            if (ToolbarFocusItem == ToolbarFocus.List)
            {
                if (SelectedListNodes == null)
                    return;
                var characters = SelectedListNodes.Select(node => node.Data);
                DeleteCharacters(characters);
            }
            else if (ToolbarFocusItem == ToolbarFocus.Tree)
            {
                if (SelectedTreeNode == null)
                    return;
                SelectedTreeNode.Delete();
            }
        }

        /// <summary>
        /// Only starts in-place label editing; the rename itself is applied later through the
        /// edited node's Rename.
        /// </summary>
        public void OnRenameSelected()
        {
            if (ToolbarFocusItem == ToolbarFocus.List)
            {
                mView.BeginEditListLabel();
            }
            else if (ToolbarFocusItem == ToolbarFocus.Tree)
            {
                mView.BeginEditTreeLabel();
            }
        }

        /// <summary>
        /// The dialog limits file names to the sensor's maximum length and browses the sensor host.
        /// Import runs from the Closed handler with the chosen file name, and Import returns
        /// without changes when that name is empty.
        /// </summary>
        public void OnImport()
        {
            using (var fd = new FileDialog(null, null, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength))
            {
                fd.Filter = InSightDisplay.OcrMaxFilesFilter;
                fd.SetOpenFileMode(this.InSight.Sensor.HostName);

                fd.Closed += (sender, args) => { Import(fd.FileName); };

                mView.ShowDialog(fd);
            }
        }

        public void OnExport()
        {
            using (var fd = new FileDialog(null, null, this.InSight.Sensor.ProcessorConstants.MaxFileNameLength))
            {
                fd.Filter = InSightDisplay.OcrMaxFilesFilter;
                fd.SetSaveFileMode(this.InSight.Sensor.HostName);

                fd.Closed += (sender, args) => { Export(fd.FileName); };

                mView.ShowDialog(fd);
            }
        }

        /// <summary>
        /// Reads the file from the sensor through the remote reader and hands its contents to the
        /// font. Errors are shown with the import error text. The finally block still expands and
        /// refreshes the tree and refreshes the font name list after a failure.
        /// </summary>
        private void Import(string path)
        {
            if (String.IsNullOrEmpty(path))
                return;

            try
            {
                var remote = new RemoteFileReader(this.InSight, this.Display);
                var content = remote.ReadFile(path);
                mFont.Import(content);
            }
            catch (Exception exc)
            {
                mView.ShowMessage(
                    InSightDisplay.ErrorCaption,
                    string.Format(InSightDisplay.OcrMaxImportError, exc.Message),
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                RefreshFont(true);
                RefreshFontNameList();
            }
        }

        /// <summary>
        /// Serializes the current font and writes it to the sensor path. No refresh follows because
        /// the font itself is unchanged.
        /// </summary>
        private void Export(string path)
        {
            if (String.IsNullOrEmpty(path))
                return;

            try
            {
                var content = mFont.Export();
                var remote = new RemoteFileWriter(this.InSight, this.Display);
                remote.WriteFile(path, content);
            }
            catch (Exception exc)
            {
                mView.ShowMessage(
                    InSightDisplay.ErrorCaption,
                    string.Format(InSightDisplay.OcrMaxExportError, exc.Message),
                    SolmetorMessageBoxButtons.OK,
                    SolmetorMessageBoxIcons.Error);
            }
        }

        /// <summary>
        /// Returns null without a tool or without a TrainString tag; otherwise it returns the
        /// result cell at the tagged location.
        /// </summary>
        private SolmetorCell EasyBuilderTrainStringCell
        {
            get
            {
                if (this.mEasyBuilderTool == null)
                    return null;

                var locTrainString = this.mEasyBuilderTool.FindTaggedLocation("TrainString");
                if (!locTrainString.IsValid)
                    return null;

                return this.InSight.Results.Cells[locTrainString];
            }
        }

        /// <summary>
        /// The training string is enabled only when the font is editable, not in live mode, and the
        /// mode is All or New. In EasyBuilder, the tagged TrainString cell must also be a
        /// SolmetorCellEditString; a missing tag gives null and disables the input.
        /// </summary>
        private void EnableTrainingString(bool readOnly)
        {
            bool liveMode = (this.InSight != null && this.InSight.LiveAcquisition);
            bool enable = !readOnly && (!liveMode) && ((this.mTrainMode == TrainingMode.All) || (this.mTrainMode == TrainingMode.New));

            // If EasyBuilder mode ... TrainString must be SolmetorCellEditString
            if (enable)
            {
                if (this.mEasyBuilderTool != null)
                {
                    var cell = EasyBuilderTrainStringCell as SolmetorCellEditString;
                    enable = cell != null;
                }
            }

            mView.TrainingStringEnabled = enable;
        }

        /// <summary>
        /// Copies the TrainString cell's text into the view when the cell is a SolmetorCellString;
        /// otherwise the view text stays as it was.
        /// </summary>
        private void UpdateTrainingStringText()
        {
            if (this.mEasyBuilderTool == null)
                return;

            var cell = EasyBuilderTrainStringCell as SolmetorCellString;
            if (cell != null)
                mView.TrainingStringText = cell.Text;
        }

        /// <summary>
        /// Each mode switch re-evaluates the training string input, since Selected mode trains from
        /// the dialog rather than from the text.
        /// </summary>
        public void OnTrainAllSelected()
        {
            mTrainMode = TrainingMode.All;
            EnableTrainingString(IsFontReadOnly());
        }

        public void OnTrainNewSelected()
        {
            mTrainMode = TrainingMode.New;
            EnableTrainingString(IsFontReadOnly());
        }

        public void OnTrainSelectedSelected()
        {
            mTrainMode = TrainingMode.Selected;
            EnableTrainingString(IsFontReadOnly());
        }

        /// <summary>
        /// Searches the font cell's graphics for an image graphic with Id 0 and uses the first
        /// match. If none is found, it falls back to the main results image.
        /// </summary>
        private SolmetorImage GetInputImage()
        {
            var cellGfx = this.InSight.Results.Graphics.GetCellGraphics(mFont.CellLocation);
            SolmetorImage inputImage = null;
            foreach (SolmetorGraphic gfx in cellGfx)
            {
                if ((gfx.Id == 0) && (gfx as SolmetorGraphicImage != null))
                {
                    inputImage = (gfx as SolmetorGraphicImage).Image;
                    break;
                }
            }
            if (inputImage == null)
                inputImage = this.InSight.Results.Image;
            return inputImage;
        }

        /// <summary>
        /// Re-queries the latest read results and lists each result with a non-whitespace primary
        /// character, along with its image, in a dialog. Only the characters the user picks are
        /// trained, and only on OK. Bitmaps are kept alive until the dialog is disposed, then
        /// released in finally; null entries for results without an image are skipped.
        /// </summary>
        private void TrainSelected()
        {
            this.mFont.QueryResults(true);

            var disposeImages = new List<Image>();
            try
            {
                using (var dialog = new TrainSelectedCharactersDialog())
                {
                    foreach (var res in mFont.Results.CharactersResults)
                    {
                        if (!Char.IsWhiteSpace(res.PrimaryCharacter))
                        {
                            string label = res.PrimaryCharacter.ToString();
                            var bitmap = (res.OutputImage != null) ? res.OutputImage.CreateBitmap() : null;
                            disposeImages.Add(bitmap);
                            dialog.AddCharacter(res.Index, bitmap, label);
                        }
                    }

                    var result = mView.ShowDialog(dialog);
                    if (result == DialogResult.OK)
                        mFont.TrainIndividualCharacters(dialog.CharactersToTrain);
                }
            }
            finally
            {
                foreach (var img in disposeImages)
                {
                    if (img != null)
                        img.Dispose();
                }

            }
        }

        /// <summary>
        /// When the font is read-only this returns without training or refreshing. The character
        /// count is captured before training so the refresh expands the tree only when the font was
        /// empty. For example, the first training of an empty font gives 0 and the tree expands,
        /// while later trainings leave expansion alone.
        /// </summary>
        public void OnTrain(string trainValue)
        {
            if (IsFontReadOnly())
                return;
            int charCount = mFont.CharacterCount;
            try
            {
                switch (mTrainMode)
                {
                    case TrainingMode.All:
                        mFont.TrainAllCharacters(trainValue);
                        break;
                    case TrainingMode.New:
                        mFont.TrainNewCharacters(trainValue);
                        break;
                    case TrainingMode.Selected:
                        this.TrainSelected();
                        break;
                }
            }
            catch (Exception exc)
            {
                mView.ShowMessage(
                        InSightDisplay.ErrorCaption,
                        exc.Message,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxButtons.OK,
                        Cognex.InSight.Controls.Internal.SolmetorMessageBoxIcons.Error);
            }
            finally
            {
                // The refresh is skipped when InSight is null, for example after the sensor object
                // has been cleared.
                if (this.InSight != null)
                    RefreshFont(charCount == 0);
            }
        }
        #endregion

        #region Implementation classes

        /// <summary>
        /// Root node of the tree. It owns the character nodes in font order and a map from label to
        /// group node. Its label is the font name, Rename changes the font name, and Delete clears
        /// the whole font.
        /// </summary>
        private class FontNode : IOcrMaxFontNode, IComparable, IComparable<IOcrMaxFontNode>
        {
            private readonly FontController mController;
            private readonly Dictionary<char, CharGroupNode> mGroups = new Dictionary<char, CharGroupNode>();
            private readonly List<CharacterNode> mCharacters = new List<CharacterNode>();

            public FontNode(FontController controller, IEnumerable<OcrMaxFont.Character> characters)
            {
                this.mController = controller;
                foreach (var character in characters)
                    this.mCharacters.Add(new CharacterNode(this.mController, character));
                UpdateGroups();
            }

            public void RebuildCharacterList(IEnumerable<OcrMaxFont.Character> characters)
            {
                this.mCharacters.Clear();
                foreach (var character in characters)
                    this.mCharacters.Add(new CharacterNode(this.mController, character));

                UpdateGroups();
            }

            /// <summary>
            /// With grouping off, all groups are discarded. Otherwise it works in three steps: it
            /// re-keys groups whose GroupLabel has changed, adds a group for each label without
            /// one, and removes groups with no characters. For example, with groups A and B,
            /// renaming group A to B sets its GroupLabel to B. It moves from key A to key B and
            /// replaces the old B group, and GetCharacters('B') then returns both sets.
            /// </summary>
            public void UpdateGroups()
            {
                if (!mController.GroupCharacters)
                {
                    mGroups.Clear();
                    return;
                }

                // The changed groups are collected first because the dictionary cannot be modified
                // while its keys are being enumerated.
                var modifiedGroups = new Dictionary<char, CharGroupNode>();
                foreach (char key in mGroups.Keys)
                {
                    var group = mGroups[key];
                    if (key != group.GroupLabel)
                        modifiedGroups[key] = group;
                }
                foreach (char key in modifiedGroups.Keys)
                {
                    var group = modifiedGroups[key];
                    mGroups.Remove(key);
                    // Removes any group already stored under the new label, so the renamed group
                    // takes over that key.
                    mGroups.Remove(group.GroupLabel);
                    mGroups[group.GroupLabel] = group;
                }

                foreach (var character in this.mCharacters)
                {
                    var charLabel = character.Data.Label;
                    if (!mGroups.ContainsKey(charLabel))
                        mGroups[charLabel] = new CharGroupNode(this.mController, this, charLabel);
                }

                // Snapshotted with ToArray for the same reason: removing entries while enumerating
                // the dictionary would fail.
                var emptyGroups = this.mGroups.Where(pair => pair.Value.Characters.Length == 0).ToArray();
                foreach (var pair in emptyGroups)
                    mGroups.Remove(pair.Key);
            }

            /// <summary>
            /// Each change to the character list is followed by a regroup, so a new label gets its
            /// group at once.
            /// </summary>
            public void AddCharacterNode(CharacterNode characterNode)
            {
                this.mCharacters.Add(characterNode);
                UpdateGroups();
            }

            /// <summary>
            /// Regrouping afterwards drops the group whose last character was removed.
            /// </summary>
            public void RemoveNode(CharacterNode characterNode)
            {
                this.mCharacters.Remove(characterNode);
                UpdateGroups();
            }

            /// <summary>
            /// Matches on the exact label character and returns a snapshot array in list order, so
            /// callers can relabel characters while iterating it.
            /// </summary>
            internal IOcrMaxFontCharacterNode[] GetCharacters(char label)
            {
                var filtered = this.mCharacters.Where(character => character.Data.Label == label);
                return filtered.ToArray();
            }

            #region IOcrMaxFontNode members

            public string Label
            {
                get { return mController.mFont.Name; }
            }

            /// <summary>
            /// Exceptions from SetFontName are reported here. A false result without an exception
            /// also means the name is unchanged.
            /// </summary>
            public bool Rename(string value)
            {
                try
                {
                    return mController.SetFontName(value);
                }
                catch (Exception exc)
                {
                    mController.ShowError(exc);
                    return false;
                }
            }

            /// <summary>
            /// The local lists are cleared only when ClearFont confirmed and succeeded; by then
            /// ClearFont's refresh has already run.
            /// </summary>
            public void Delete()
            {
                try
                {
                    if (mController.ClearFont())
                    {
                        this.mCharacters.Clear();
                        this.mGroups.Clear();
                    }
                }
                catch (Exception exc)
                {
                    mController.ShowError(exc);
                }
            }

            /// <summary>
            /// Chooses the open or closed folder icon from the tree's expansion state.
            /// </summary>
            public Image CreateImage(bool expanded)
            {
                ExplorerIcons iconIndex = expanded ? ExplorerIcons.OcrMaxFolderOpen : ExplorerIcons.OcrMaxFolderClosed;
                return ExplorerImageList.GetIcon(iconIndex, false, true);
            }

            #endregion

            #region IOcrMaxFontNode children

            /// <summary>
            /// Returns the group nodes when grouping is on and the flat characters when it is off.
            /// Both are sorted by each node's comparison, which orders by Label ignoring case.
            /// </summary>
            public IOcrMaxFontNode[] ChildItems
            {
                get
                {
                    IOcrMaxFontNode[] childItems = null;
                    if (mController.GroupCharacters)
                        childItems = this.mGroups.Values.ToArray();
                    else
                        childItems = this.mCharacters.ToArray();
                    Array.Sort(childItems);

                    return childItems;
                }
            }

            /// <summary>
            /// Always the flat list of all characters, whatever the grouping setting, sorted by
            /// label.
            /// </summary>
            public IOcrMaxFontCharacterNode[] Characters
            {
                get
                {
                    IOcrMaxFontCharacterNode[] nodes = this.mCharacters.ToArray();
                    Array.Sort(nodes);
                    return nodes;
                }
            }

            #endregion

            #region Comparison members

            /// <summary>
            /// Accepts only another FontNode and throws ArgumentException for anything else.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                var other = obj as FontNode;
                if (other == null)
                    throw new ArgumentException();
                return string.Compare(this.Label, other.Label, true);
            }

            int IComparable<IOcrMaxFontNode>.CompareTo(IOcrMaxFontNode other)
            {
                return string.Compare(this.Label, other.Label, true);
            }

            #endregion
        }

        /// <summary>
        /// Holds only a label and asks the font node for its characters on each access, so
        /// membership follows the characters' current labels.
        /// </summary>
        private class CharGroupNode : IOcrMaxFontGroupNode, IOcrMaxFontNode, IComparable, IComparable<IOcrMaxFontNode>
        {
            private readonly FontController mController;
            private readonly FontNode mFontNode;

            public CharGroupNode(FontController controller, FontNode fontNode, char groupLabel)
            {
                this.mController = controller;
                this.mFontNode = fontNode;

                GroupLabel = groupLabel;
            }

            /// <summary>
            /// Changed by Rename. FontNode.UpdateGroups detects the mismatch with the key it is
            /// stored under and re-keys the group.
            /// </summary>
            public char GroupLabel { get; private set; }

            private delegate void PostRenameDelegate();

            #region IOcrMaxFontNode members

            public string Label
            {
                get { return GroupLabel.ToString(); }
            }

            public bool Rename(string value)
            {
                try
                {
                    // Apply the new value to the characters. If an error
                    // occurs, just report it (and count the updated chars).
                    int count = 0;
                    char? newLabel = null;
                    try
                    {
                        // Characters returns a snapshot array, so relabeling characters does not
                        // change the set this loop visits.
                        foreach (var character in Characters)
                        {
                            mController.RenameCharacter(character.Data, value);
                            // Reads the label back from the character rather than taking the
                            // value. When the font is read-only and nothing changed, GroupLabel
                            // keeps its old value.
                            newLabel = character.Data.Label;
                            count++;
                        }
                    }
                    catch (Exception exc)
                    {
                        // A failure on the first character is rethrown to the outer handler, which
                        // reports it and returns false. A later failure is shown, the earlier
                        // renames stay, and GroupLabel takes the last applied label.
                        if (count == 0)
                            throw;

                        mController.ShowError(exc);
                    }

                    if (newLabel != null)
                        GroupLabel = newLabel.Value;

                    // Any failure to schedule the deferred work, including a null Display, is
                    // ignored. The rename still returns true, and regrouping then happens at the
                    // next RefreshFont.
                    try
                    {
                        // Must invoke the rebuild later, so renaming this node does not cause us
                        // to delete it and break the rename process. Any changes to the character
                        // node order, which also causes FontNode.UpdateGroups to run, can crash
                        // the Windows tree control.
                        mController.Display.BeginInvoke((PostRenameDelegate)delegate
                        {
                            mController.UpdateGroupNodes();
                            mController.RefreshNodes();
                        });
                    }
                    catch
                    {
                    }

                    return true;
                }
                catch (Exception exc)
                {
                    mController.ShowError(exc);
                    return false;
                }
            }

            /// <summary>
            /// Deletes every character of the group in one DeleteCharacters call, which means one
            /// refresh.
            /// </summary>
            public void Delete()
            {
                mController.DeleteCharacters(Characters.Select(node => node.Data));
            }

            #endregion

            #region IOcrMaxFontNode children

            /// <summary>
            /// Children and characters are the same set: the font node's characters whose label
            /// equals GroupLabel.
            /// </summary>
            public IOcrMaxFontNode[] ChildItems
            {
                get { return mFontNode.GetCharacters(GroupLabel); }
            }

            public IOcrMaxFontCharacterNode[] Characters
            {
                get { return mFontNode.GetCharacters(GroupLabel); }
            }

            #endregion

            #region Comparison members

            int IComparable.CompareTo(object obj)
            {
                var other = obj as CharGroupNode;
                if (other == null)
                    throw new ArgumentException();
                return string.Compare(this.Label, other.Label, true);
            }

            int IComparable<IOcrMaxFontNode>.CompareTo(IOcrMaxFontNode other)
            {
                return string.Compare(this.Label, other.Label, true);
            }

            #endregion
        }

        /// <summary>
        /// Leaf node wrapping one font character. Its label combines the character with its
        /// position among characters of the same label.
        /// </summary>
        private class CharacterNode : IOcrMaxFontCharacterNode, IOcrMaxFontNode, IComparable, IComparable<IOcrMaxFontNode>, IComparable<IOcrMaxFontCharacterNode>
        {
            private readonly FontController mController;
            private readonly OcrMaxFont.Character mCharacter;

            public CharacterNode(FontController controller, OcrMaxFont.Character character)
            {
                this.mController = controller;
                this.mCharacter = character;
            }

            /// <summary>
            /// Counts the characters with the same label that come before this one in font order.
            /// For example, in a font ordered A, B, A, A, the third entry returns 1.
            /// </summary>
            private int GetInstance()
            {
                int instance = 0;
                foreach (var character in this.mController.mFont)
                {
                    if (character == this.mCharacter)
                        return instance;
                    if (character.Label == this.mCharacter.Label)
                        instance++;
                }

                // We should never get here. If we did we fell
                // off the end of the character list.
                return instance;
            }

            #region IOcrMaxFontNode members

            public OcrMaxFont.Character Data
            {
                get { return this.mCharacter; }
            }

            /// <summary>
            /// Returns null when the character has no image or the bitmap cannot be created. An
            /// empty size returns the full-size bitmap. Otherwise it returns a scaled copy and
            /// disposes the intermediate bitmap.
            /// </summary>
            public Bitmap CreateCharacterImage(Size imageSize)
            {
                if (mCharacter.Image == null)
                    return null;

                var image = mCharacter.Image.CreateBitmap();
                if (image == null)
                    return null;

                if (imageSize.IsEmpty)
                    return image;

                try
                {
                    return CreateScaledImage(image, imageSize);
                }
                finally
                {
                    image.Dispose();
                }
            }

            /// <summary>
            /// Fits the image inside the requested size, keeping its aspect ratio and centring it
            /// on the shorter axis. For example, 40×20 into 64×64 gives scaleX 1.6 and scaleY 3.2,
            /// so the height is 32 and the image is drawn at (0,16) with size 64×32.
            /// </summary>
            private static Bitmap CreateScaledImage(Image image, Size size)
            {
                var scaledImage = new Bitmap(size.Width, size.Height);
                using (var graph = Graphics.FromImage(scaledImage))
                {
                    // Calculate the dest rectangle that preserves the aspect ratio of the source image
                    double scaleX = (double)size.Width / (double)image.Width;
                    double scaleY = (double)size.Height / (double)image.Height;
                    Rectangle destRect;
                    if (scaleX < scaleY)
                    {
                        int height = (int)((double)image.Height * scaleX);
                        destRect = new Rectangle(0, (size.Height - height) / 2, size.Width, height);
                    }
                    else
                    {
                        int width = (int)((double)image.Width * scaleY);
                        destRect = new Rectangle((size.Width - width) / 2, 0, width, size.Height);
                    }
                    graph.DrawImage(image, destRect);
                }

                return scaledImage;
            }

            #endregion

            #region IOcrMaxFontCharacterNode members

            /// <summary>
            /// Produces text such as "A:2" for the second 'A' in font order. Because the number
            /// depends on the order, the label changes when an earlier character with the same
            /// label is deleted or renamed.
            /// </summary>
            public string Label
            {
                get
                {
                    int instance = GetInstance();
                    string labelText = mCharacter.Label.ToString(CultureInfo.InvariantCulture);
                    return string.Format("{0}:{1}", labelText, instance + 1);
                }
            }

            private delegate void PostRenameDelegate();

            /// <summary>
            /// A rename error is reported and returns false. On success the regroup and refresh are
            /// deferred, and any failure to schedule them is ignored.
            /// </summary>
            public bool Rename(string value)
            {
                try
                {
                    mController.RenameCharacter(this.Data, value);
                }
                catch (Exception exc)
                {
                    mController.ShowError(exc);
                    return false;
                }

                try
                {
                    // Must invoke the rebuild later, so renaming this node does not cause us
                    // to delete it and break the rename process. Any changes to the character
                    // node order, which also causes FontNode.UpdateGroups to run, can crash
                    // the Windows tree control.
                    mController.Display.BeginInvoke((PostRenameDelegate)delegate
                    {
                        mController.UpdateGroupNodes();
                        mController.RefreshNodes();
                    });
                }
                catch
                {
                }

                return true;
            }

            /// <summary>
            /// DeleteCharacter already refreshes the font; the regroup and node refresh then run
            /// again on the rebuilt list.
            /// </summary>
            public void Delete()
            {
                try
                {
                    mController.DeleteCharacter(this.Data);
                    mController.UpdateGroupNodes();
                    mController.RefreshNodes();
                }
                catch (Exception exc)
                {
                    mController.ShowError(exc);
                }
            }

            #endregion

            #region IOcrMaxFontNode children

            /// <summary>
            /// Leaf node: both child collections are always empty.
            /// </summary>
            public IOcrMaxFontNode[] ChildItems
            {
                get { return new IOcrMaxFontNode[0]; }
            }

            public IOcrMaxFontCharacterNode[] Characters
            {
                get { return new IOcrMaxFontCharacterNode[0]; }
            }

            #endregion

            #region Comparison members

            /// <summary>
            /// Accepts any character node. The comparison is on the whole text, ignoring case, so
            /// "A:10" sorts before "A:2" and labels that differ only in case compare equal.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                var other = obj as IOcrMaxFontCharacterNode;
                if (other == null)
                    throw new ArgumentException();
                return string.Compare(this.Label, other.Label, true);
            }

            int IComparable<IOcrMaxFontNode>.CompareTo(IOcrMaxFontNode other)
            {
                return string.Compare(this.Label, other.Label, true);
            }

            int IComparable<IOcrMaxFontCharacterNode>.CompareTo(IOcrMaxFontCharacterNode other)
            {
                return string.Compare(this.Label, other.Label, true);
            }

            #endregion
        }

        #endregion
    }
}
