/*
 * A WinForms control on an OCV font trainer screen that shows two linked lists: the characters of
 * a font node, and the instances of whichever character is selected. BuildListsFrom fills the
 * letter list from a node's children, and selecting a letter fills the instance list. Each row's
 * item view carries its node under a tag, so handlers can map rows back to nodes, and node text
 * and selection events update the matching rows. Buttons and the enable checkbox pass requests to
 * the trainer's controller. The selected letter row is saved before an edit and restored when the
 * controller raises EditComplete.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.View.Implementation;
using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
    /// <summary>
    /// Editing tab for the OCV font
    /// </summary>
    internal class TelvarenOcvFontEditingTab : TelvarenControl
    {
        #region constants
        /// <summary>
        /// Key under which each list item view stores its node; the selection handlers, the button
        /// handlers and FindInfoForNode read it back to turn a row into a node.
        /// </summary>
        private const String TelvarenOcvNodeTag = "Node";
        #endregion
        #region members
        /// <summary>
        /// The owning screen, whose Controller receives every user request from this tab; no
        /// handler checks it for null, so a null trainer makes each handler throw and log.
        /// </summary>
        private readonly TelvarenOcvOcrFontTrainerScreen _trainer = null;
        private TelvarenOcvNode _selectedNode = null;
        /// <summary>
        /// The letter node whose instances fill lstModelInstances; it is reset to null on every
        /// letter selection change and serves as the fallback when no instance row is selected.
        /// </summary>
        private TelvarenOcvNode _selectedModelNode = null;
        /// <summary>
        /// While true, chkEnable_CheckStateChanged does nothing, so code can set the checkbox
        /// without notifying the controller.
        /// </summary>
        private bool _ignoreEnableCheckboxChangeEvent;
        /// <summary>
        /// Letter row remembered across a controller call; -1 means no row, and restoring -1 clears
        /// the letter selection.
        /// </summary>
        private int _savedSelectedModelLetterRow = -1;
        #endregion

        #region Designer members
        private IContainer components;
        internal TelvarenListBox lstModelLetters;
        internal TelvarenListBox lstModelInstances;
        internal TelvarenLabel lblFontsCharacters;
        internal TelvarenLabel lblCharactersInstances;
        internal TelvarenButton btnDeleteAll;
        internal TelvarenButton btnDeleteCharacter;
        internal TelvarenButton btnRelabel;
        internal TelvarenCheckBox chkEnable;
        internal TelvarenButton btnEditView;
        internal TelvarenButton btnRebuild;
        #endregion

        #region Properties
        /// <summary>
        /// The selected node in the list
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public TelvarenOcvNode SelectedNode
        {
            get { return _selectedNode; }
            set
            {
                // A null value throws on the next line, which sets Selected on it.
                _selectedNode = value;
                // Setting Selected raises the node's OnSelectedChanged, which selects the node's
                // row if the node is shown in one of the lists.
                _selectedNode.Selected = true;
            }
        }

        /// <summary>
        /// Whether changes of the enable checkbox are ignored
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IgnoreEnableCheckboxChangeEvent
        {
            get { return _ignoreEnableCheckboxChangeEvent; }
            set { _ignoreEnableCheckboxChangeEvent = value; }
        }

        #endregion
        #region Constructors
        /// <summary>
        /// Constructor that takes the main form; great for accessing controller methods
        /// </summary>
        public TelvarenOcvFontEditingTab(TelvarenOcvOcrFontTrainerScreen trainer)
        {
            InitializeComponent();
            _trainer = trainer;
        }
        #endregion

        /// <summary>
        /// When our size changes, we might need to resize our buttons
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Below 375 pixels of height the five action buttons are restacked at 40 pixels high,
            // 42 pixels apart from top 92, each 187 pixels left of the right edge; for a width of
            // 600, Left becomes 413.
            if (Height < 375)
            {
                // The height test makes this a one-time relayout: once btnRelabel is 40 high,
                // later resizes, including width changes or growing past 375 again, leave the
                // buttons where they are.
                if (btnRelabel.Height != 40)
                {
                    btnRelabel.Height = 40;
                    btnRelabel.Left = Bounds.Width - 187;
                    btnRelabel.Top = 92;

                    btnDeleteCharacter.Height = 40;
                    btnDeleteCharacter.Left = Bounds.Width - 187;
                    btnDeleteCharacter.Top = 134;

                    btnEditView.Height = 40;
                    btnEditView.Left = Bounds.Width - 187;
                    btnEditView.Top = 176;

                    btnRebuild.Height = 40;
                    btnRebuild.Left = Bounds.Width - 187;
                    btnRebuild.Top = 218;

                    btnDeleteAll.Height = 40;
                    btnDeleteAll.Top = 260;
                    btnDeleteAll.Left = Bounds.Width - 187;
                }
            }
        }

        /// <summary>
        /// Creates a font or character instance complex view
        /// </summary>
        private TelvarenListItemView CreateListItemViewFrom(TelvarenOcvNode node)
        {
            // Removing before adding keeps exactly one subscription per node when the same node
            // gets a new view after the lists are rebuilt or a letter is reselected.
            node.OnSelectedChanged -= node_OnSelectedChanged;
            node.OnSelectedChanged += node_OnSelectedChanged;
            node.OnTextChanged -= node_OnTextChanged;
            node.OnTextChanged += node_OnTextChanged;

            TelvarenListItemView complexView = new TelvarenListItemView(null);

            // We need the appropriate icon to show up
            ISolmetorImageBuffer buffer = GetImageFromNode(node);
            complexView.Icon = TelvarenOcvUtilities.CenterImage(buffer);

            complexView.Text = node.Text;
            complexView.AllowCaptionEdit = false;

            // Make icon background opaque
            foreach (var subView in complexView.GetViews())
            {
                ((TelvarenIconView)subView).IconIsTransparent = false;
            }

            // This tag is what lets handlers, FindInfoForNode and the buttons recover the node
            // from a list row.
            complexView.SetTag(TelvarenOcvNodeTag, node);

            return complexView;
        }

        /// <summary>
        /// Gets the appropriate image from the node.
        /// </summary>
        private ISolmetorImageBuffer GetImageFromNode(TelvarenOcvNode node)
        {
            // Stays null when the node's stored item is neither a Character nor an Instance.
            ISolmetorImageBuffer buffer = null;
            // This key is different from the TelvarenOcvNodeTag constant. The constant tags list
            // item views, while this key reads the trainer object stored on the node.
            var item = node["TelvarenOcvNodeTag"];
            var character = item as SolmetorOcvFontTrainer.Character;
            if (character != null)
            {
                buffer = character.GetImage();
            }
            var instance = item as SolmetorOcvFontTrainer.Instance;
            if (instance != null)
            {
                buffer = instance.GetImage();
            }

            return buffer;
        }

        /// <summary>
        /// Centers and image
        /// </summary>
        private TelvarenImage CenterImage(ISolmetorImageBuffer buffer)
        {
            // Fits the buffer into a 32 by 32 box and wraps the result as a TelvarenImage.
            var scaledImage = TelvarenOcvUtilities.ScaleImageToFit(buffer, 32, 32);
            return new TelvarenImage(scaledImage);
        }

        /// <summary>
        /// Builds the letter and instance lists from the selected node.
        /// </summary>
        public void BuildListsFrom(TelvarenOcvNode node)
        {
            // Both lists are cleared so rows from a previously shown font do not remain; the
            // instance list refills only when a letter is selected.
            lstModelLetters.Clear();
            lstModelInstances.Clear();

            lblFontsCharacters.Text = string.Format(Strings.OcvNodesCharacters, node.Text);

            // Now populate the model letters
            foreach (TelvarenOcvNode subNode in node.Nodes)
            {
                TelvarenListItemView view = CreateListItemViewFrom(subNode);
                lstModelLetters.Items.Add(view);
            }

            // select the first one
            if (lstModelLetters.Items.Count > 0)
            {
                var view = lstModelLetters.Items[0] as TelvarenListItemView;
                var modelLetter = view.GetTag(TelvarenOcvNodeTag) as TelvarenOcvNode;
                modelLetter.Selected = true;
            }
        }

        /// <summary>
        /// Gets the currently selected font or character instance item view
        /// </summary>
        private TelvarenListItemView GetSelectedListItemView()
        {
            TelvarenListItemView view = null;

            // get the currently selected ListItemView
            var lstbox = lstModelLetters;
            // Instance selection wins: exactly one selected instance row returns that view,
            // otherwise exactly one selected letter row is used, and null comes back when neither
            // list has exactly one selection.
            if (lstModelInstances.SelectedRows.Length == 1)
            {
                lstbox = lstModelInstances;
            }
            if (lstbox.SelectedRows.Length == 1)
            {
                int selectedItemIndex = lstbox.SelectedRows[0];
                view = lstbox.Items[selectedItemIndex] as TelvarenListItemView;
            }

            return view;
        }

        /// <summary>
        /// Handle the enable change
        /// </summary>
        private void chkEnable_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_ignoreEnableCheckboxChangeEvent)
                {
                    // Disable the checkbox; handling this through the controller may
                    // delay the response. We should disable our control and wait for 
                    // the controller to re-enable it after handling the event. That 
                    // prevents a torrent of re-enable requests.
                    chkEnable.Enabled = false;
                    chkEnable.Refresh();

                    // The row is saved around the controller call and applied again afterwards, in
                    // case handling the change alters the letter selection; a saved row past the
                    // new end selects the last row through SelectedLetterRow.
                    _savedSelectedModelLetterRow = SelectedLetterRow;

                    // Notify the controller of the change
                    _trainer.Controller.OnEnableCheckChanged(chkEnable.Checked);

                    SelectedLetterRow = _savedSelectedModelLetterRow;
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("chkEnable_CheckStateChanged", ex);
            }
            finally
            {
                // Runs on every path, so the checkbox is re-enabled even when the event was
                // ignored or the controller threw.
                chkEnable.Enabled = true;
            }
        }

        /// <summary>
        /// Called when a user wants to relabel a character or character instance
        /// </summary>
        private void btnRelabel_Click(object sender, EventArgs e)
        {
            try
            {
                // The row is saved before the request and restored when the controller raises
                // EditComplete, not when this call returns.
                PreserveSelectedLetterRow();
                _trainer.Controller.OnRelabelCharacterInstanceRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRelabel_Click", ex);
            }
        }

        /// <summary>
        /// Called when a user wants to delete a character or character instance
        /// </summary>
        private void btnDeleteCharacter_Click(object sender, EventArgs e)
        {
            try
            {
                PreserveSelectedLetterRow();
                _trainer.Controller.OnDeleteCharacterInstanceRequest();
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDeleteCharacter_Click", ex);
            }
        }

        /// <summary>
        /// When the user clicks on the Delete All button
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            try
            {
                _trainer.Controller.OnDeleteAllButtonClick();
                // Clears the letter selection; the setter does nothing if the list is already
                // empty.
                SelectedLetterRow = -1;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnDeleteAll_Click", ex);
            }
        }

        /// <summary>
        /// Raised when we have selection.
        /// </summary>
        private void lstModelLetters_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // The instance list and label are reset first, so a cleared or unmapped selection
                // leaves them empty while the controller is still notified, with null.
                lstModelInstances.Items.Clear();
                lblCharactersInstances.Text = string.Empty;
                _selectedModelNode = null;

                int selectedItemRow = SelectedLetterRow;
                if (selectedItemRow >= 0)
                {
                    var view = lstModelLetters.Items[selectedItemRow] as TelvarenListItemView;
                    if (view != null)
                    {
                        _selectedModelNode = view.GetTag(TelvarenOcvNodeTag) as TelvarenOcvNode;
                        if (_selectedModelNode != null)
                        {
                            lblCharactersInstances.Text = string.Format(Strings.OcvNodesInstances, _selectedModelNode.Text);
                            if (_selectedModelNode.Nodes.Count > 0)
                            {
                                // Populate the instances of the selected character
                                foreach (TelvarenOcvNode instance in _selectedModelNode.Nodes)
                                {
                                    TelvarenListItemView newView = CreateListItemViewFrom(instance);
                                    lstModelInstances.Items.Add(newView);
                                }
                            }
                        }
                    }
                }

                // Notify the controller of the change
                _trainer.Controller.OnSelectedFontModelChanged(_selectedModelNode);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("lstModelLetters_SelectionChanged", ex);
            }
        }

        private int SelectedLetterRow
        {
            get
            {
                // Only the first selected row is reported; with single selection that is the whole
                // selection, and -1 means none.
                if (lstModelLetters.SelectedRows.Length >= 1)
                    return lstModelLetters.SelectedRows[0];
                else
                    return -1;
            }
            set
            {
                int count = lstModelLetters.Items.Count;
                // Nothing happens on an empty list or when the row already matches; for example,
                // value -1 with nothing selected reads -1 and changes nothing.
                if ((count > 0) && SelectedLetterRow != value)
                {
                    // BeginUpdate and EndUpdate bracket the change, and the finally block
                    // guarantees EndUpdate even if a selection call throws.
                    lstModelLetters.BeginUpdate();
                    try
                    {
                        // SelectedRows is read again on each pass, so rows are deselected one at a
                        // time until none remain.
                        while (lstModelLetters.SelectedRows.Length != 0)
                            lstModelLetters.SelectItemInRow(lstModelLetters.SelectedRows[0], false);
                        // A value past the end is clamped to the last row: with 5 items, value 9
                        // selects row 4; a negative value leaves nothing selected.
                        if (value >= 0)
                            lstModelLetters.SelectItemInRow(Math.Min(value, count - 1), true);
                    }
                    finally { lstModelLetters.EndUpdate(); }
                }
            }
        }

        /// <summary>
        /// Remembers the selected letter row until the controller completes the edit
        /// </summary>
        private void PreserveSelectedLetterRow()
        {
            // Each new edit overwrites the saved row, so when edits overlap, the latest row is the
            // one restored.
            _savedSelectedModelLetterRow = SelectedLetterRow;
            // Remove-then-add leaves a single subscription even if several edits start before
            // EditComplete is raised.
            _trainer.Controller.EditComplete -= RestoreSelectedLetterRow;
            _trainer.Controller.EditComplete += RestoreSelectedLetterRow;
        }

        /// <summary>
        /// Restores the remembered letter row once the edit is complete
        /// </summary>
        private void RestoreSelectedLetterRow(object sender, EventArgs e)
        {
            try
            {
                // Unsubscribing first means only the next EditComplete restores the row, and later
                // ones leave the user's selection alone.
                _trainer.Controller.EditComplete -= RestoreSelectedLetterRow;
                SelectedLetterRow = _savedSelectedModelLetterRow;
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("RestoreSelectedLetterRow", ex);
            }
        }

        /// <summary>
        /// Raised when we have selection.
        /// </summary>
        private void lstModeInstances_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Falls back to the selected letter node when there is not exactly one instance
                // row selected, so deselecting an instance reports its letter to the controller.
                TelvarenOcvNode modelInstance = _selectedModelNode;
                if (lstModelInstances.SelectedRows.Length == 1)
                {
                    int selectedItemIndex = lstModelInstances.SelectedRows[0];
                    var view = lstModelInstances.Items[selectedItemIndex] as TelvarenListItemView;
                    if (view != null)
                    {
                        modelInstance = view.GetTag(TelvarenOcvNodeTag) as TelvarenOcvNode;
                    }
                }

                // Notify the controller of the change
                _trainer.Controller.OnSelectedFontModelChanged(modelInstance);
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("lstModeInstances_SelectionChanged", ex);
            }
        }

        /// <summary>
        /// When the text of the node changes
        /// always sync the item view
        /// </summary>
        private void node_OnTextChanged(object sender, TelvarenOcvNodePropertyChangedEventArgs<string> e)
        {
            try
            {
                TelvarenOcvNode node = sender as TelvarenOcvNode;
                if (node != null)
                {
                    int index = -1;
                    TelvarenListBox box = null;
                    // FindInfoForNode returns -1 and null when the node has no row in either list,
                    // such as an instance of a letter that is no longer selected; then nothing is
                    // updated.
                    FindInfoForNode(node, out index, out box);
                    if (index > -1 && box != null)
                    {
                        ((TelvarenListItemView)box.Items[index]).Text = e.NewValue;
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("node_OnTextChanged", ex);
            }
        }
        
        /// <summary>
        /// When the selected value of the node changes
        /// always sync it with the item view
        /// </summary>
        private void node_OnSelectedChanged(object sender, TelvarenOcvNodePropertyChangedEventArgs<bool> e)
        {
            try
            {
                TelvarenOcvNode node = sender as TelvarenOcvNode;
                if (node != null)
                {
                    int index = -1;
                    TelvarenListBox box = null;
                    FindInfoForNode(node, out index, out box);
                    if (index > -1 && box != null)
                    {
                        // Passes both selection and deselection of the node on to its row.
                        box.SelectItemInRow(index, e.NewValue);
                    }
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("node_OnSelectedChanged", ex);
            }
        }
        
        /// <summary>
        /// Finds an item view and tells us where it is
        /// </summary>
        private void FindInfoForNode(TelvarenOcvNode node, out int index, out TelvarenListBox lst)
        {
            index = -1;
            lst = null;

            // Same node key as in GetImageFromNode; the stored item's type decides which list is
            // searched, and any other type leaves index -1 and the list null.
            var item = node["TelvarenOcvNodeTag"];

            if (item is SolmetorOcvFontTrainer.Character)
            {
                for (int i = 0; i < lstModelLetters.Items.Count; i++)
                {
                    var currentView = lstModelLetters.Items[i] as TelvarenListItemView;
                    // Compares the node with the tag on each view; a row whose item is not a
                    // TelvarenListItemView would throw here.
                    if (node.Equals(currentView.GetTag(TelvarenOcvNodeTag)))
                    {
                        index = i;
                        lst = lstModelLetters;
                        // Setting i to the count stops the loop at the first match.
                        i = lstModelLetters.Items.Count;
                    }
                }
            }
            else if (item is SolmetorOcvFontTrainer.Instance)
            {
                for (int i = 0; i < lstModelInstances.Items.Count; i++)
                {
                    var currentView = lstModelInstances.Items[i] as TelvarenListItemView;
                    if (node.Equals(currentView.GetTag(TelvarenOcvNodeTag)))
                    {
                        index = i;
                        lst = lstModelInstances;
                        i = lstModelInstances.Items.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Edit a character construction model
        /// </summary>
        private void btnEditView_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the selected instance if there is one, otherwise the selected letter; with
                // no single selection the click does nothing.
                TelvarenListItemView view = GetSelectedListItemView();
                if (view != null)
                {
                    // The letter row is saved before the request so it can be restored when the
                    // controller raises EditComplete.
                    PreserveSelectedLetterRow();
                    _trainer.Controller.OnEditViewCharacterOrInstance(view.GetTag(TelvarenOcvNodeTag) as TelvarenOcvNode);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnEditView_Click", ex);
            }
        }

        /// <summary>
        /// Rebuild the current character
        /// </summary>
        private void btnRebuild_Click(object sender, EventArgs e)
        {
            try
            {
                TelvarenListItemView view = GetSelectedListItemView();
                if (view != null)
                {
                    PreserveSelectedLetterRow();
                    // Sends the node of the selected instance or letter; a view without a node tag
                    // sends null.
                    _trainer.Controller.OnRebuildModel(view.GetTag(TelvarenOcvNodeTag) as TelvarenOcvNode);
                }
            }
            catch (Exception ex)
            {
                TelvarenApplication.LogCriticalException("btnRebuild_Click", ex);
            }
        }

        #region Designer
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call and only when it was
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, applies their localized layout and text from resources, and
        /// wires every event handler in this class, so renaming a handler means updating its
        /// subscription here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TelvarenOcvFontEditingTab));
            lstModelLetters = new TelvarenListBox();
            lstModelInstances = new TelvarenListBox();
            lblFontsCharacters = new TelvarenLabel();
            lblCharactersInstances = new TelvarenLabel();
            btnDeleteAll = new TelvarenButton();
            btnDeleteCharacter = new TelvarenButton();
            btnRelabel = new TelvarenButton();
            chkEnable = new TelvarenCheckBox();
            btnEditView = new TelvarenButton();
            btnRebuild = new TelvarenButton();
            SuspendLayout();
            // 
            // lstModelLetters
            // 
            lstModelLetters.AllowSelection = true;
            resources.ApplyResources(lstModelLetters, "lstModelLetters");
            lstModelLetters.BackColor = Color.Gainsboro;
            lstModelLetters.Border.IndentSize = 6;
            lstModelLetters.Border.Inset = true;
            lstModelLetters.Border.Size = 2;
            lstModelLetters.ForeColor = Color.DarkGreen;
            lstModelLetters.ImageAlign = TelvarenAlignment.MiddleLeft;
            lstModelLetters.MultipleSelection = false;
            lstModelLetters.Name = "lstModelLetters";
            lstModelLetters.RowHeight = 50f;
            lstModelLetters.ScrollBarWidth = 50;
            lstModelLetters.ShowGrid = false;
            lstModelLetters.SingleSelection = true;
            lstModelLetters.TextAlign = TelvarenAlignment.MiddleCenter;
            lstModelLetters.SelectionChanged += lstModelLetters_SelectionChanged;
            // 
            // lstModelInstances
            // 
            lstModelInstances.AllowSelection = true;
            resources.ApplyResources(lstModelInstances, "lstModelInstances");
            lstModelInstances.BackColor = Color.Gainsboro;
            lstModelInstances.Border.IndentSize = 6;
            lstModelInstances.Border.Inset = true;
            lstModelInstances.Border.Size = 2;
            lstModelInstances.ForeColor = Color.DarkGreen;
            lstModelInstances.ImageAlign = TelvarenAlignment.MiddleRight;
            lstModelInstances.MultipleSelection = false;
            lstModelInstances.Name = "lstModelInstances";
            lstModelInstances.RowHeight = 50f;
            lstModelInstances.ScrollBarWidth = 50;
            lstModelInstances.ShowGrid = false;
            lstModelInstances.SingleSelection = true;
            lstModelInstances.TextAlign = TelvarenAlignment.MiddleCenter;
            lstModelInstances.SelectionChanged += lstModeInstances_SelectionChanged;
            // 
            // lblFontsCharacters
            // 
            lblFontsCharacters.BackColor = Color.Transparent;
            lblFontsCharacters.Border.Effect = TelvarenBorderEffect.None;
            lblFontsCharacters.Border.IndentSize = 0;
            lblFontsCharacters.Border.Shape = TelvarenBorderShape.None;
            lblFontsCharacters.TelvarenImage = null;
            resources.ApplyResources(lblFontsCharacters, "lblFontsCharacters");
            lblFontsCharacters.ForeColor = Color.LightGoldenrodYellow;
            lblFontsCharacters.Image = null;
            lblFontsCharacters.ImageAlign = TelvarenAlignment.MiddleRight;
            lblFontsCharacters.Name = "lblFontsCharacters";
            lblFontsCharacters.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // lblCharactersInstances
            // 
            lblCharactersInstances.BackColor = Color.Transparent;
            lblCharactersInstances.Border.Effect = TelvarenBorderEffect.None;
            lblCharactersInstances.Border.IndentSize = 0;
            lblCharactersInstances.Border.Shape = TelvarenBorderShape.None;
            lblCharactersInstances.TelvarenImage = null;
            resources.ApplyResources(lblCharactersInstances, "lblCharactersInstances");
            lblCharactersInstances.ForeColor = Color.LightGoldenrodYellow;
            lblCharactersInstances.Image = null;
            lblCharactersInstances.ImageAlign = TelvarenAlignment.MiddleRight;
            lblCharactersInstances.Name = "lblCharactersInstances";
            lblCharactersInstances.TextAlign = TelvarenAlignment.MiddleCenter;
            // 
            // btnDeleteAll
            // 
            resources.ApplyResources(btnDeleteAll, "btnDeleteAll");
            btnDeleteAll.BackColor = Color.FromArgb(90, 98, 119);
            btnDeleteAll.Border.IndentSize = 2;
            btnDeleteAll.TelvarenDisabledImage = null;
            btnDeleteAll.DisabledForeColor = Color.Gray;
            btnDeleteAll.DisabledImage = null;
            btnDeleteAll.ForeColor = Color.LightGoldenrodYellow;
            btnDeleteAll.Image = Resources.DeleteOcvFont;
            btnDeleteAll.ImageAlign = TelvarenAlignment.MiddleRight;
            btnDeleteAll.LatchColor = Color.FromArgb(0, 128, 0);
            btnDeleteAll.Latched = false;
            btnDeleteAll.Name = "btnDeleteAll";
            btnDeleteAll.Pushed = false;
            btnDeleteAll.PushedBackgroundImage = null;
            btnDeleteAll.TextAlign = TelvarenAlignment.MiddleCenter;
            btnDeleteAll.TextDecoration.DropShadow = true;
            btnDeleteAll.Click += btnDeleteAll_Click;
            // 
            // btnDeleteCharacter
            // 
            resources.ApplyResources(btnDeleteCharacter, "btnDeleteCharacter");
            btnDeleteCharacter.BackColor = Color.FromArgb(90, 98, 119);
            btnDeleteCharacter.Border.IndentSize = 2;
            btnDeleteCharacter.TelvarenDisabledImage = null;
            btnDeleteCharacter.DisabledForeColor = Color.Gray;
            btnDeleteCharacter.DisabledImage = null;
            btnDeleteCharacter.ForeColor = Color.LightGoldenrodYellow;
            btnDeleteCharacter.Image = Resources.DeleteCharacterInstance;
            btnDeleteCharacter.ImageAlign = TelvarenAlignment.MiddleRight;
            btnDeleteCharacter.LatchColor = Color.FromArgb(0, 128, 0);
            btnDeleteCharacter.Latched = false;
            btnDeleteCharacter.Name = "btnDeleteCharacter";
            btnDeleteCharacter.Pushed = false;
            btnDeleteCharacter.PushedBackgroundImage = null;
            btnDeleteCharacter.TextAlign = TelvarenAlignment.MiddleCenter;
            btnDeleteCharacter.TextDecoration.DropShadow = true;
            btnDeleteCharacter.Click += btnDeleteCharacter_Click;
            // 
            // btnRelabel
            // 
            resources.ApplyResources(btnRelabel, "btnRelabel");
            btnRelabel.BackColor = Color.FromArgb(90, 98, 119);
            btnRelabel.Border.IndentSize = 2;
            btnRelabel.TelvarenDisabledImage = null;
            btnRelabel.DisabledForeColor = Color.Gray;
            btnRelabel.DisabledImage = null;
            btnRelabel.ForeColor = Color.LightGoldenrodYellow;
            btnRelabel.Image = Resources.RelabelOcvSegmentTab;
            btnRelabel.ImageAlign = TelvarenAlignment.MiddleRight;
            btnRelabel.LatchColor = Color.FromArgb(0, 128, 0);
            btnRelabel.Latched = false;
            btnRelabel.Name = "btnRelabel";
            btnRelabel.Pushed = false;
            btnRelabel.PushedBackgroundImage = null;
            btnRelabel.TextAlign = TelvarenAlignment.MiddleCenter;
            btnRelabel.TextDecoration.DropShadow = true;
            btnRelabel.Click += btnRelabel_Click;
            // 
            // chkEnable
            // 
            resources.ApplyResources(chkEnable, "chkEnable");
            chkEnable.BackColor = Color.Transparent;
            chkEnable.Border.Effect = TelvarenBorderEffect.None;
            chkEnable.Border.IndentSize = 0;
            chkEnable.Border.Margin = 2;
            chkEnable.Border.Shape = TelvarenBorderShape.None;
            chkEnable.Border.Size = 0;
            chkEnable.BoxFill.Color1 = Color.WhiteSmoke;
            chkEnable.BoxFill.Color2 = Color.Gray;
            chkEnable.BoxSize = 0;
            chkEnable.Checked = false;
            chkEnable.CheckImage = null;
            chkEnable.ForeColor = Color.LightGoldenrodYellow;
            chkEnable.ImageAlign = TelvarenAlignment.MiddleRight;
            chkEnable.Name = "chkEnable";
            chkEnable.TextAlign = TelvarenAlignment.MiddleCenter;
            chkEnable.CheckStateChanged += chkEnable_CheckStateChanged;
            // 
            // btnEditView
            // 
            resources.ApplyResources(btnEditView, "btnEditView");
            btnEditView.BackColor = Color.FromArgb(90, 98, 119);
            btnEditView.Border.IndentSize = 2;
            btnEditView.TelvarenDisabledImage = null;
            btnEditView.DisabledForeColor = Color.Gray;
            btnEditView.DisabledImage = null;
            btnEditView.ForeColor = Color.LightGoldenrodYellow;
            btnEditView.Image = Resources.EditCharacterInstance;
            btnEditView.ImageAlign = TelvarenAlignment.MiddleRight;
            btnEditView.LatchColor = Color.FromArgb(0, 128, 0);
            btnEditView.Latched = false;
            btnEditView.Name = "btnEditView";
            btnEditView.Pushed = false;
            btnEditView.PushedBackgroundImage = null;
            btnEditView.TextAlign = TelvarenAlignment.MiddleCenter;
            btnEditView.TextDecoration.DropShadow = true;
            btnEditView.Click += btnEditView_Click;
            // 
            // btnRebuild
            // 
            resources.ApplyResources(btnRebuild, "btnRebuild");
            btnRebuild.BackColor = Color.FromArgb(90, 98, 119);
            btnRebuild.Border.IndentSize = 2;
            btnRebuild.TelvarenDisabledImage = null;
            btnRebuild.DisabledForeColor = Color.Gray;
            btnRebuild.DisabledImage = null;
            btnRebuild.ForeColor = Color.LightGoldenrodYellow;
            btnRebuild.Image = Resources.RebuildOcvFont;
            btnRebuild.ImageAlign = TelvarenAlignment.MiddleRight;
            btnRebuild.LatchColor = Color.FromArgb(0, 128, 0);
            btnRebuild.Latched = false;
            btnRebuild.Name = "btnRebuild";
            btnRebuild.Pushed = false;
            btnRebuild.PushedBackgroundImage = null;
            btnRebuild.TextAlign = TelvarenAlignment.MiddleCenter;
            btnRebuild.TextDecoration.DropShadow = true;
            btnRebuild.Click += btnRebuild_Click;
            // 
            // TelvarenOcvFontEditingTab
            // 
            BackColor = Color.Transparent;
            Controls.Add(btnRebuild);
            Controls.Add(btnEditView);
            Controls.Add(chkEnable);
            Controls.Add(btnRelabel);
            Controls.Add(btnDeleteCharacter);
            Controls.Add(btnDeleteAll);
            Controls.Add(lblCharactersInstances);
            Controls.Add(lblFontsCharacters);
            Controls.Add(lstModelInstances);
            Controls.Add(lstModelLetters);
            Name = "TelvarenOcvFontEditingTab";
            resources.ApplyResources(this, "$this");
            ResumeLayout(false);
        }
        #endregion
    }
}
