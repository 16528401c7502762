/*
 * Hosts the OCRMax font training screen as the view half of a view/controller pair. The
 * constructor checks its inputs, builds the controls and then creates a
 * TelvarenOcrMaxFontTrainController, passing this screen as its view. From then on every button,
 * selector and list event is forwarded to the controller, and the controller drives the screen
 * back through the ITelvarenOcrMaxFontTrainerView members. Selecting a letter fills the instance
 * list with that letter's child nodes. Relabel and delete requests save the selected letter row so
 * it can be reapplied when the controller raises EditComplete.
 */
using System;
using System.Windows.Forms;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Data;
using Cognex.Telvaren.Data.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.InSight.Controls.OCRMax;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.View;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using System.Drawing;

#pragma warning disable 1591


namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Screen used to create and modify character font models for OCR
    /// </summary>
    internal partial class TelvarenOcrMaxFontTrainerScreen : TelvarenScreen, ITelvarenOcrMaxFontTrainerView
    {
        #region -- Declarations--

        /// <summary>
        /// Tag key under which CreateListItemViewFrom stores each item's TelvarenOcvNode; both
        /// selection handlers read the node back with this same key.
        /// </summary>
        private const string TelvarenOcrMaxNodeTag = "Node";
        /// <summary>
        /// Holds the InSight system passed to the constructor; it is exposed through Services and
        /// used to look up the screen container.
        /// </summary>
        private readonly ITelvarenServiceProvider _services;
        private TelvarenOKCancelPresenter _okCancelPresenter;
        /// <summary>
        /// Receives every user request from this screen; Dispose calls its OnDispose when the
        /// screen is disposed.
        /// </summary>
        private readonly TelvarenOcrMaxFontTrainController _ocrMaxFontTrainer;
        /// <summary>
        /// Node of the selected letter, or null when no letter is selected or the item carries no
        /// node; lstModelInstances_SelectionChanged falls back to it.
        /// </summary>
        private TelvarenOcvNode _selectedModelNode;
        /// <summary>
        /// Written by PreserveSelectedLetterRow and read by RestoreSelectedLetterRow; it only means
        /// something while that restore handler is subscribed.
        /// </summary>
        private int _savedSelectedModelLetterRow;

        #endregion

        /// <summary>
        /// The order matters: validate the inputs, create the controls, then the presenter and
        /// controller that are handed those controls, then the panel layout.
        /// </summary>
        public TelvarenOcrMaxFontTrainerScreen(TelvarenInSightSystem inSight, SolmetorCell fontTrainingCell)
        {
            _services = inSight ?? throw new ArgumentNullException("inSight");
            // The cast throws if the service is of another type; a null provider or container ends
            // in the exception below.
            var provider = (ITelvarenScreenContainerProvider)_services.GetService(typeof(ITelvarenScreenContainerProvider));
            var screenContainer = provider?.ScreenContainer;
            if (screenContainer == null)
                throw new ArgumentNullException("No screen container defined for _InSight");

            // An invalid cell location is rejected before any control is created.
            var cell = fontTrainingCell.Location;

            if (!cell.IsValid)
                throw new ArgumentException("Cell is invalid", "fontTrainingCell");

            // Must run before the presenter and controller are built, because they receive btnOK,
            // btnCancel and this screen.
            InitializeComponent();

            this._okCancelPresenter = new TelvarenOKCancelPresenter(this, btnOK, btnCancel);

            this._ocrMaxFontTrainer = new TelvarenOcrMaxFontTrainController(this, inSight, fontTrainingCell);

            // Puts btnDeleteCharacter behind the panel's More button and locks the button order;
            // MoreButton is styled on the next line.
            mcp_Controls.LockControlOrder(mcp_Controls.CreateMoreButton(btnDeleteCharacter));
            this.mcp_Controls.MoreButton.ForeColor = Color.Gold;

            // Arranges the panel once at construction; OnResize arranges it again on each resize.
            AdjustControlPositions();
        }

        #region -- Private Properties --

        /// <summary>
        /// Gets or sets the selected row of the model letters list; -1 when nothing is selected.
        /// </summary>
        private int SelectedLetterRow
        {
            // Returns the first entry of SelectedRows, or -1 when nothing is selected.
            get
            {
                if (this.lstModelLetters.SelectedRows.Length >= 1)
                    return this.lstModelLetters.SelectedRows[0];

                return -1;
            }
            // Does nothing when the list is empty or the value already matches the current row.
            // Otherwise it clears every selection and then selects the value clamped to the last
            // row. With 5 items, setting 9 selects row 4, and any negative value leaves nothing
            // selected.
            set
            {
                var count = this.lstModelLetters.Items.Count;
                if (count > 0 && this.SelectedLetterRow != value)
                {
                    // EndUpdate sits in the finally block, so list updates resume even if a
                    // selection call throws.
                    this.lstModelLetters.BeginUpdate();
                    try
                    {
                        // SelectedRows is read again on each pass, so the loop ends only when no
                        // row is still selected.
                        while (this.lstModelLetters.SelectedRows.Length != 0)
                        {
                            this.lstModelLetters.SelectItemInRow(this.lstModelLetters.SelectedRows[0], false);
                        }

                        if (value >= 0)
                            this.lstModelLetters.SelectItemInRow(Math.Min(value, count - 1), true);
                    }
                    finally
                    {
                        this.lstModelLetters.EndUpdate();
                    }
                }
            }
        }

        #endregion

        #region -- Private Methods --

        /// <summary>
        /// Builds a list row from a node: a centered icon from the node's image, the node text, no
        /// caption editing, opaque icon views, and the node stored under the tag key.
        /// </summary>
        private TelvarenListItemView CreateListItemViewFrom(TelvarenOcvNode node)
        {
            // Create list box item for the node
            var item = new TelvarenListItemView(null);
            var image = GetImageFromNode(node);
            item.Icon = TelvarenOcvUtilities.CenterImage(image);
            item.Text = node.Text;
            item.AllowCaptionEdit = false;

            foreach (TelvarenIconView v in item.GetViews())
            {
                v.IconIsTransparent = false;
            }

            item.SetTag(TelvarenOcrMaxNodeTag, node);
            return item;
        }

        /// <summary>
        /// Returns the image of an OcrMaxFont.Character tag, or the Character image of a
        /// character-instance tag; any other tag yields null.
        /// </summary>
        private ISolmetorImageBuffer GetImageFromNode(TelvarenOcvNode node)
        {
            ISolmetorImageBuffer image = null;
            object tag = node["TelvarenOcrMaxNodeTag"];

            // Node tagged with an OcrMaxFont.Character
            var theFontCharacter = tag as OcrMaxFont.Character;
            if (theFontCharacter != null)
            {
                image = theFontCharacter.Image;
            }

            // Node tagged with a character instance )(used for training)
            var theCharacterInstance = tag as TelvarenOcrMaxFontTrainController.TelvarenOcrMaxCharacterInstance;
            if (theCharacterInstance != null)
            {
                image = theCharacterInstance.Character.Image;
            }

            return image;
        }

        /// <summary>
        /// Saves the current letter row and subscribes the one-shot restore handler before the
        /// controller is asked to change the font.
        /// </summary>
        private void PreserveSelectedLetterRow()
        {
            _savedSelectedModelLetterRow = this.SelectedLetterRow;
            this._ocrMaxFontTrainer.EditComplete -= this.RestoreSelectedLetterRow;       //Make sure we do not subscribe twice to the EditComplete event.
            this._ocrMaxFontTrainer.EditComplete += this.RestoreSelectedLetterRow;
        }

        /// <summary>
        /// Removes itself first, so only the edit that subscribed it restores the row. The setter
        /// clamps the saved row to the new list: with row 2 saved and 2 letters left, row 1 is
        /// selected. Exceptions are logged rather than thrown back into the controller's event.
        /// </summary>
        private void RestoreSelectedLetterRow(object sender, EventArgs e)
        {
            try
            {
                this._ocrMaxFontTrainer.EditComplete -= this.RestoreSelectedLetterRow;
                this.SelectedLetterRow = this._savedSelectedModelLetterRow;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("RestoreSelectedLetterRow", ex);
            }
        }

        #endregion

        #region -- Event Handlers --

        /// <summary>
        /// Always clears the instance list first, so it never shows the children of the previous
        /// letter. The list is refilled only when the selected node has children.
        /// </summary>
        private void lstModelLetters_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                this.lstModelInstances.Items.Clear();
                this.lblCharactersInstances.Text = string.Empty;

                this._selectedModelNode = null;
                var selectedRow = this.SelectedLetterRow;
                if (selectedRow >= 0)
                {
                    var item = this.lstModelLetters.Items[selectedRow] as TelvarenListItemView;
                    if (item != null)
                    {
                        this._selectedModelNode = item.GetTag(TelvarenOcrMaxNodeTag) as TelvarenOcvNode;
                        if (this._selectedModelNode != null && this._selectedModelNode.Nodes.Count > 0)
                        {
                            this.lblCharactersInstances.Text = string.Format(Strings.OcvNodesInstances, _selectedModelNode.Text);

                            foreach (TelvarenOcvNode node in this._selectedModelNode.Nodes)
                            {
                                var viewedNode = this.CreateListItemViewFrom(node);
                                this.lstModelInstances.Items.Add(viewedNode);
                            }
                        }
                    }
                }

                // Runs even when no letter is selected, so the controller is told about
                // deselection with null.
                this._ocrMaxFontTrainer.OnSelectedFontModelChanged(this._selectedModelNode);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("lstModelLetters_SelectionChanged", ex);
            }
        }

        /// <summary>
        /// With exactly one instance selected, that instance's node is sent to the controller.
        /// Otherwise the selected letter node is sent, which may be null, so deselecting an
        /// instance reverts to the letter.
        /// </summary>
        private void lstModelInstances_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                TelvarenOcvNode selectedNode = this._selectedModelNode;
                if (this.lstModelInstances.SelectedRows.Length == 1)
                {
                    int selectedRow = this.lstModelInstances.SelectedRows[0];
                    var item = this.lstModelInstances.Items[selectedRow] as TelvarenListItemView;
                    if (item != null)
                        selectedNode = item.GetTag(TelvarenOcrMaxNodeTag) as TelvarenOcvNode;
                }
                this._ocrMaxFontTrainer.OnSelectedFontModelChanged(selectedNode);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("lstModeInstances_SelectionChanged", ex);
            }
        }

        /// <summary>
        /// The row is saved before the request so the restore handler is already subscribed when
        /// the controller raises EditComplete.
        /// </summary>
        private void btnRelabel_Click(object sender, EventArgs e)
        {
            try
            {
                this.PreserveSelectedLetterRow();
                this._ocrMaxFontTrainer.OnRelabelCharacterInstanceRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRelabel_Click", ex);
            }
        }

        /// <summary>
        /// Clears the selection after deleting; if the list is already empty the setter does
        /// nothing.
        /// </summary>
        private void btnDeleteAll_Click(object sender, System.EventArgs e)
        {
            try
            {
                this._ocrMaxFontTrainer.OnDeleteAllCharactersRequest();
                this.SelectedLetterRow = -1;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDeleteAll_Click", ex);
            }
        }

        /// <summary>
        /// Uses the same save-then-request order as btnRelabel_Click.
        /// </summary>
        private void btnDeleteCharacter_Click(object sender, System.EventArgs e)
        {
            try
            {
                PreserveSelectedLetterRow();
                this._ocrMaxFontTrainer.OnDeleteCharacterRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDeleteCharacter_Click", ex);
            }
        }

        /// <summary>
        /// Handles the click event of the edit button.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // The designer also wires txtTrainingString clicks to this handler, so clicking the
            // training string opens the same edit.
            try
            {
                this._ocrMaxFontTrainer.OnEditTrainingStringRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEdit_Click", ex);
            }
        }

        /// <summary>
        /// Handles the click event of the train button.
        /// </summary>
        private void btnTrain_Click(object sender, EventArgs e)
        {
            try
            {
                this._ocrMaxFontTrainer.OnTrainCharactersRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnTrain_Click", ex);
            }
        }

        private void btnAutoTune_Click(object sender, EventArgs e)
        {
            try
            {
                this._ocrMaxFontTrainer.OnAutoTuneRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnAutoTune_Click", ex);
            }
        }

        /// <summary>
        /// Sends SelectedIndex; the designer's three choices have index and Value equal, 0 through
        /// 2.
        /// </summary>
        private void selTrainingMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this._ocrMaxFontTrainer.OnTrainingModeChanged(this._selTrainingMode.SelectedIndex);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("_selTrainingMode_SelectedIndexChanged", ex);
            }
        }

        /// <summary>
        /// The controller gets true only when the dialog result is OK; every other result,
        /// including Cancel, gives false.
        /// </summary>
        private void TelvarenOcrMaxFontTrainerScreen_Closed(object sender, System.EventArgs e)
        {
            this._ocrMaxFontTrainer.OnClose((base.DialogResult == TelvarenDialogResult.OK) ? true : false);
        }

        #endregion

        #region -- ITelvarenView --

        private void AdjustControlPositions()
        {
            // The null check covers calls made before InitializeComponent has created the panel.
            if (mcp_Controls != null)
                mcp_Controls.Arrange();
        }

        #endregion

        #region -- ITelvarenOcrMaxFontTrainerView Members --

        public bool DeleteCharacterEnabled
        {
            get { return btnDeleteCharacter.Enabled; }
            set { btnDeleteCharacter.Enabled = value; }
        }

        public bool RelabelEnabled
        {
            get { return btnRelabel.Enabled; }
            set{ btnRelabel.Enabled = value; }
        }

        public ITelvarenServiceProvider Services
        {
            get { return _services; }
        }

        /// <summary>
        /// Write-only; null hides the display, and ResizePanel then gives the freed space to the
        /// instance list on the next resize.
        /// </summary>
        public ITelvarenView OcrRegion 
        {
            set
            {
                this.telvarenDisplay.View = value;
                this.telvarenDisplay.Visible = value != null;
            } 
        }

        public string TrainingText
        {
            get { return this.txtTrainingString.Text; }
            set { this.txtTrainingString.Text = value; }
        }

        /// <summary>
        /// Enables or disables the label as well as the button, because clicking the label also
        /// starts editing.
        /// </summary>
        public bool TrainingTextEditingEnabled
        {
            get { return this.btnEdit.Enabled; }
            set 
            { 
                this.btnEdit.Enabled = value;
                this.txtTrainingString.Enabled = value; 
            }
        }

        public bool TrainingEnabled
        {
            get { return btnTrain.Enabled; }
            set{ btnTrain.Enabled = value; }
        }

        public bool TrainingModeSelectionEnabled
        {
            get { return _selTrainingMode.Enabled; }
            set { _selTrainingMode.Enabled = value; }
        }

        /// <summary>
        /// Sets up the top level node for the model tree
        /// </summary>
        /// <param name="node">top node</param>
        public void SetModelTree(TelvarenOcvNode node)
        {
            // Both lists are cleared, so the instance list stays empty until a letter is selected,
            // and no selection survives; relabel and delete rely on PreserveSelectedLetterRow to
            // bring it back.
            this.lstModelLetters.BeginUpdate();
            this.lstModelInstances.BeginUpdate();

            this.lstModelLetters.Clear();
            this.lstModelInstances.Clear();

            lblFontsCharacters.Text = string.Format(Strings.OcvNodesCharacters, node.Text);

            //Add each font character item to the model letters lstbox

            foreach (TelvarenOcvNode childNode in node.Nodes)
            {
                // Create list box item for the node
                var item = this.CreateListItemViewFrom(childNode);
                this.lstModelLetters.Items.Add(item);
            }

            this.lstModelLetters.EndUpdate();
            this.lstModelInstances.EndUpdate();

        }

        public bool AutoTuneEnabled
        {
            get { return btnAutoTune.Enabled;  }
            set { btnAutoTune.Enabled = value; }
        }

        public void ShowMessageBox(string message, string query, MessageBoxButtons buttons, TelvarenScreenClosedHandler onMessageBoxComplete)
        {
            // The callback runs when the message box closes.
            TelvarenMessageBox.Show(this, message, query, buttons, onMessageBoxComplete);
        }

        public void ShowTextEntry(string text, string prompt, int maxLength, TelvarenOcrMaxTextEditCompletedHandler onEntryComplete, EditableStringValidator validator, ITelvarenImage image)
        {
            // Gets the edit service from the screen container; the casts throw if either has
            // another type.
            var target = (ITelvarenEditService)((ITelvarenServiceProvider)base.ScreenContainer).GetService(typeof(ITelvarenEditService));
            // The given text is used both as the current value and as the default value.
            var editText = new TelvarenEditableStringWithImage(new TelvarenNamedItem("EditText", "EditText", ""), text, text, prompt, maxLength);
            editText.Image = image;
            if (validator != null)
            {
                editText.StringValidator = validator;
            }

            // The callback receives the result and the edited value whatever the result, so the
            // caller must check the result before using the value.
            target.BeginEdit(editText, TelvarenDialogResult.OK, null, (TelvarenDialogResult rslt) =>
            {
                onEntryComplete?.Invoke(rslt, editText.Value);
            });
        } 

        #endregion

        #region -- Method Overrides-

        /// <summary>
        /// Reset the screen size based new size
        /// </summary>        
        private void ResizePanel()
        {
            // Skips layout while the screen has no child controls.
            if (base.Controls.Count == 0) return;

            var lblHeight = this.lblCharactersInstances.Height;
            // Integer arithmetic. With Height 700 and lblHeight 30 the available height is 448,
            // and the display gets min(149, 150) = 149. With Height 1000 it gets 748 / 3 = 249,
            // capped at 150.
            var heightAvailable = base.Height - lblHeight - 222;

            //Resize the Character Display region to a third of available height or 150 pixels, which ever is less.
            var telvarenDisplayHeight = Math.Min(heightAvailable / 3, 150);

            // Logical grid column start
            var X = this.lstModelLetters.Location.X + this.lstModelLetters.Width  + 3 ;
            // Logical grid Width
            var width = base.Width - lstModelLetters.Width - mcp_Controls.Width - 15;    

            // With the display shown, the display, label and instance list stack top to bottom,
            // and the list gets the available height minus the display height. Hidden, the label
            // lines up with lblFontsCharacters and the list also takes the label's height.
            if (this.telvarenDisplay.Visible)
            {
                this.telvarenDisplay.Location = new Point(X, lstModelLetters.Location.Y);
                this.telvarenDisplay.Height = telvarenDisplayHeight;
                this.telvarenDisplay.Width = width;

                this.lblCharactersInstances.Location = new Point(X, this.telvarenDisplay.Location.Y + telvarenDisplayHeight);
                this.lblCharactersInstances.Width = width;

                this.lstModelInstances.Location = new Point(X, this.telvarenDisplay.Location.Y + lblHeight + telvarenDisplayHeight);
                this.lstModelInstances.Height = heightAvailable - telvarenDisplayHeight;
                this.lstModelInstances.Width = width;
            }
            else
            {
                this.lblCharactersInstances.Location = new Point(X, this.lblFontsCharacters.Location.Y);
                this.lblCharactersInstances.Width = width;

                this.lstModelInstances.Location = new Point(X, this.lstModelLetters.Location.Y);
                this.lstModelInstances.Height = heightAvailable + lblHeight;
                this.lstModelInstances.Width = width;
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.Resize"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnResize(EventArgs e)
        {
            // The panel is arranged before ResizePanel because the column width depends on
            // mcp_Controls.Width.
            base.OnResize(e);
            AdjustControlPositions();

            ResizePanel();
        }

        #endregion
    }
}
