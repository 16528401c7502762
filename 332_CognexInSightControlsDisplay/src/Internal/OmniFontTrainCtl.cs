/*
 * A WinForms user control that acts as the view for training an OCV font, and it forwards almost
 * every user action to an OmniFontTrainController. That controller is created in the constructor
 * and calls back through the IOmniFontTrainView members to change what the control shows. Four tab
 * pages hold the parts of the work: training options and segmentation, the image reference source,
 * the font characters, and a confusion matrix grid. Several flag fields stop changes the code
 * makes itself from being reported back to the controller as user input. A static field holds the
 * selected tab index and is shared by every instance, so a new instance reopens on the tab the
 * last one used. Each menu action is held in a SolmetorAction field, and all of them are disposed
 * with the control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal {

    internal partial class OmniFontTrainCtl:UserControl,
        IOmniFontTrainView,
        ITabOrderProvider,
        IRequestResize,
        IHaveLayoutConstraints {
        /// <summary>
        /// Back colour that marks a highlighted confusion-matrix cell.
        /// GetConfusionMatrixDataForCell finds highlighted cells by comparing against this exact
        /// Color, so it must match what ApplyConfusionMatrixData paints.
        /// </summary>
        private static readonly Color HighlightedColor = Color.Yellow;
        /// <summary>
        /// Sentinel score given to any cell whose value is null or does not parse as an int.
        /// gridConfusionMatrix_SelectionChanged treats this score as "no confusion to show".
        /// </summary>
        private const int LargeConfusionMatrixScore=10000;
        // instance members
        private OmniFontTrainController mController;
        /// <summary>
        /// Kept locally so the Display getter can return it; the setter also hands the same display
        /// to the controller.
        /// </summary>
        private SolmetorInSightDisplay mDisplay;
        /// <summary>
        /// Set by InitTree. The tree handlers compare against it so the root node gets no context
        /// menu and cannot be edited inline.
        /// </summary>
        private RadTreeNode mRootNode;
        private bool mShowSelectedItem;
        /// <summary>
        /// Index into lstFontImages of the item the user last picked, or -1 when nothing is
        /// current. btnEdit_Click uses it while the image list is visible.
        /// </summary>
        private int mSelectedItemIndex;
        /// <summary>
        /// Set while a polarity CheckedChanged handler calls the controller, so nested
        /// CheckedChanged events from either radio button are dropped.
        /// </summary>
        private bool mIgnorePolarityOptionChangeEvent;
        /// <summary>
        /// Set while EnableModelOrInstance writes chkEnable, so a value the code sets is not
        /// reported to the controller as a user change.
        /// </summary>
        private bool mIgnoreEnableCheckboxChangeEvent;
        private readonly SolmetorAction _DeleteCharacterLabel;
        private readonly SolmetorAction _RelabelCharacterLabel;
        private readonly SolmetorAction _EditCharacterSelectedFromTree;
        private readonly SolmetorAction _RebuildModelSelectedFromTree;
        private readonly SolmetorAction _DeleteCharacterInstance;
        private readonly SolmetorAction _RelabelCharacterInstance;
        private readonly SolmetorAction _EditCharacterSelectedFromImageList;
        private bool disposed;
        /// <summary>
        /// Set while SelectedItemIndex selects an item in code, so lstFontImages_CurrentItemChanged
        /// does not send that selection back to the controller.
        /// </summary>
        private bool mIgnoreListItemSelectionChange=false;
        /// <summary>
        /// Table returned by SolmetorAction.InitializeActionFields; Dispose walks its values and
        /// disposes each SolmetorAction it finds.
        /// </summary>
        private Hashtable mShortcutKeys;
        /// <summary>
        /// Starts as an empty string rather than null so the Length check in the
        /// SelectedConfusionItemTag setter has a value to test.
        /// </summary>
        private string mSelectedConfusionItemTag="";
        /// <summary>
        /// Holds the cell reference with every '$' removed; the label shows it with a resource
        /// prefix.
        /// </summary>
        private string mImageReferenceCell;
        /// <summary>
        /// Backing fields for the two characters shown side by side under the confusion matrix;
        /// their setters also redraw picSelectedChar1 and picSelectedChar2.
        /// </summary>
        private Cognex.InSight.Internal.SolmetorOcvFontTrainer.Character mFirstSelectedConfusionCharacter;
        private Cognex.InSight.Internal.SolmetorOcvFontTrainer.Character mSecondSelectedConfusionCharacter;
        /// <summary>
        /// Static, so it lives across instances: the constructor passes it to the controller so a
        /// new control opens on the tab last chosen in any instance.
        /// </summary>
        private static OmniFontTrainController.OmniTrainTabControlIndex mLastTabControlIndex=OmniFontTrainController.OmniTrainTabControlIndex.TrainingCategoryTabIndex;
        /// <summary>
        /// Decided on a right mouse-down over lstFontImages and read when contextMenuInstance
        /// opens. False cancels the menu, so right-clicking empty space shows nothing.
        /// </summary>
        private bool mShowContextMenu=true;
        /// <summary>
        /// Setup order matters: InitializeComponent builds the controls and the action fields must
        /// exist before they are bound to menu items. The controller is created only after the tree
        /// icons are loaded. The last tab is restored only after the controller and bindings are
        /// ready.
        /// </summary>
        public OmniFontTrainCtl() {
            InitializeComponent();
            // The designer does not wire LostFocus, so it is hooked here; the threshold is sent to
            // the controller again when the editor loses focus.
            numConfusionThreshold.LostFocus+=new EventHandler(numConfusionThreshold_LostFocus);
            // Initializes the SolmetorAction fields and keeps track of the ShortCutKeys.
            mShortcutKeys=SolmetorAction.InitializeActionFields(this);
            // Overrides the 8-bit depth set in the designer: 32-bit when alpha icons are allowed,
            // otherwise 24-bit.
            if(ExplorerImageList.IsAlphaAllowed) {
                imageListTreeIcons.ColorDepth=ColorDepth.Depth32Bit;
            }else {
                imageListTreeIcons.ColorDepth=ColorDepth.Depth24Bit;
            }
            lstFontImages.SelectLastAddedItem=false;
            // Six folder icons are added under string keys; the tree uses this image list, and its
            // nodes can refer to the icons by these keys.
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderOpen, false, true), imageListTreeIcons, "FolderOpen");
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderOpenDisabled, false, true), imageListTreeIcons, "FolderOpenDisabled");
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderClosed, false, true), imageListTreeIcons, "FolderClosed");
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.FolderCosedDisabled, false, true), imageListTreeIcons, "FolderCosedDisabled");
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.OcvFontFolderOpen, false, true), imageListTreeIcons, "OcvFontFolderOpen");
            ExplorerImageList.AddToImageList(ExplorerImageList.GetIcon(ExplorerIcons.OcvFontFolderClosed, false, true), imageListTreeIcons, "OcvFontFolderClosed");
            // The controller gets this control as its view; from here on most UI events are
            // forwarded to it and it drives the control back through the view properties.
            mController=new OmniFontTrainController(this);
            mController.ImageEditor=this.solmetorImageEditor1;
            // Each tree-menu action is tied to its menu item's Enabled property and Click event,
            // then enabled. EditEnabled and RebuildModelEnabled change two of these actions later.
            DeleteCharacterLabel.Bind(menuButtonItemDelete, "Enabled", "Click");
            RelabelCharacterLabel.Bind(menuButtonItemRelabel, "Enabled", "Click");
            EditCharacterSelectedFromTree.Bind(menuButtonEditFromTree, "Enabled", "Click");
            RebuildModelSelectedFromTree.Bind(menuButtonRebuildModelFromTree, "Enabled", "Click");
            SolmetorAction.SetEnabled(DeleteCharacterLabel, true);
            SolmetorAction.SetEnabled(RelabelCharacterLabel, true);
            SolmetorAction.SetEnabled(EditCharacterSelectedFromTree, true);
            SolmetorAction.SetEnabled(RebuildModelSelectedFromTree, true);
            // The same binding for the three actions on contextMenuInstance, the right-click menu
            // of the image list.
            DeleteCharacterInstance.Bind(menuButtonDeleteInstance, "Enabled", "Click");
            RelabelCharacterInstance.Bind(menuButtonRelabelInstance, "Enabled", "Click");
            EditCharacterSelectedFromImageList.Bind(menuButtonEditFromImageList, "Enabled", "Click");
            SolmetorAction.SetEnabled(DeleteCharacterInstance, true);
            SolmetorAction.SetEnabled(RelabelCharacterInstance, true);
            SolmetorAction.SetEnabled(EditCharacterSelectedFromImageList, true);
            // Reports the remembered tab to the controller as if the user had chosen it, so the
            // controller sets up state for that tab.
            mController.OnTabCategorySelection((int)mLastTabControlIndex);
            // Hooked here and not in the designer; the handler decides whether the instance menu
            // may open.
            contextMenuInstance.DropDownOpening+=new CancelEventHandler(contextMenuInstance_DropDownOpening);
        }

        /// <summary>
        /// Guarded by the disposed flag, so repeat calls only reach base.Dispose. Managed members
        /// (the controller and every action in mShortcutKeys) are released only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(!disposed) {
                if(disposing) {
                    if(mController!=null) {
                        mController.Dispose();
                        mController=null;
                    }
                    // Values that are not SolmetorAction fail the 'as' cast and are skipped; each
                    // action that is found is disposed before the table is cleared and dropped.
                    foreach(DictionaryEntry entry in mShortcutKeys) {
                        SolmetorAction disposable=entry.Value as SolmetorAction;
                        if(null!=disposable) {
                            disposable.Dispose();
                        }
                    }
                    mShortcutKeys.Clear();
                    mShortcutKeys=null;
                }
                // indicate that the instance has been disposed.
                disposed=true;
                // Take yourself off the Finalization queue 
                // to prevent finalization code for this object
                // from executing a second time.
                GC.SuppressFinalize(this);
            }
            // Call Dispose in the base class.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// Passing false skips the managed clean-up.
        /// </summary>
        ~OmniFontTrainCtl() {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }
        /// <summary>
        /// Occurs when the validity of the input data on the form has changed.
        /// </summary>
        public event ControlDataValidEventHandler DataValidChange;
        /// <summary>
        /// Raises DataValidChange when there are subscribers; the OKEnabled setter is what calls
        /// it.
        /// </summary>
        protected virtual void OnDataValidChange(ControlDataValidEventArgs e) {
            if(DataValidChange!=null)
                DataValidChange(this, e);
        }

        #region IOmniFontTrainView implementation
        /// <summary>
        /// Pass-through: the controller holds the InSight object, and this control keeps no copy.
        /// </summary>
        public Cognex.InSight.SolmetorInSight InSight {
            get {
                return mController.InSight;
            }
            set {
                mController.InSight=value;
            }
        }

        [Browsable(false), 
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display {
            // Returns the locally kept display, which the setter also passes to the controller.
            get {
                return mDisplay;
            }
            set {
                mDisplay=value;
                mController.Display=value;
            }
        }

        public string Expression {
            get {
                return mController.Expression;
            }
            set {
                mController.Expression=value;
            }
        }

        /// <summary>
        /// Passes the cell, expression, dialog flag, sensor name and options straight to the
        /// controller, which does all the setup.
        /// </summary>
        public void Initialize(SolmetorCellLocation currentCell, string expr, bool inDialog, string sensorName, Hashtable options) {
            mController.Initialize(currentCell, expr, inDialog, sensorName, options);
        }

        public SolmetorAction DeleteCharacterLabel {
            get {
                return _DeleteCharacterLabel;
            }
        }

        /// <summary>
        /// Uses the same controller delete as btnDelete_Click and DoDeleteCharacterInstance, so the
        /// tree menu, the list menu and the button all delete the same way.
        /// </summary>
        private void DoDeleteCharacterLabel() {
            mController.OnDeleteButtonClick();
        }

        public SolmetorAction RelabelCharacterLabel {
            get {
                return _RelabelCharacterLabel;
            }
        }

        /// <summary>
        /// Same controller relabel as btnRelabel_Click and the image-list menu.
        /// </summary>
        private void DoRelabelCharacterLabel() {
            mController.OnRelabelButtonClick();
        }

        public SolmetorAction EditCharacterSelectedFromTree {
            get {
                return _EditCharacterSelectedFromTree;
            }
        }

        /// <summary>
        /// Passes true as the second argument, as a double-click and btnEdit do; a plain selection
        /// change passes false.
        /// </summary>
        private void DoEditCharacterSelectedFromTree() {
            this.mController.OnSelectedFontModelChanged(this.treeCharacterLabels.SelectedNode, true);
        }

        public SolmetorAction RebuildModelSelectedFromTree {
            get {
                return _RebuildModelSelectedFromTree;
            }
        }

        /// <summary>
        /// Same rebuild path as btnRebuildModel_Click; RebuildModelEnabled keeps this action and
        /// the button enabled or disabled together.
        /// </summary>
        private void DoRebuildModelSelectedFromTree() {
            mController.OnRebuildModel();
        }

        public SolmetorAction DeleteCharacterInstance {
            get {
                return _DeleteCharacterInstance;
            }
        }

        /// <summary>
        /// Deleting from the image-list menu uses the same controller call as deleting from the
        /// tree menu. lstFontImages_MouseDown has already made the clicked item current.
        /// </summary>
        private void DoDeleteCharacterInstance() {
            mController.OnDeleteButtonClick();
        }

        public SolmetorAction RelabelCharacterInstance {
            get {
                return _RelabelCharacterInstance;
            }
        }

        private void DoRelabelCharacterInstance() {
            mController.OnRelabelButtonClick();
        }

        public SolmetorAction EditCharacterSelectedFromImageList {
            get {
                return _EditCharacterSelectedFromImageList;
            }
        }

        /// <summary>
        /// Records the focused item as the selected index and then opens it, as a double-click on
        /// the list does. Both calls read the same CurrentItem, so the two values agree.
        /// </summary>
        private void DoEditCharacterSelectedFromImageList() {
            mSelectedItemIndex=GetFocusedIndex();
            mController.OnListDoubleClick(GetFocusedIndex());
        }

        #endregion
        // Non-IOmniFontTrainView interfaces
        private void optDarkOnLight_CheckedChanged(object sender, EventArgs e) {
            // Either radio button's handler works out the polarity from its own state, so the two
            // agree: unchecking DarkOnLight reports LightOnDark. While the flag is set, events
            // raised by the other button or by the controller writing the options back are
            // ignored.
            if(!mIgnorePolarityOptionChangeEvent) {
                mIgnorePolarityOptionChangeEvent=true; // prevent changed events for the second option from propigating.
                // Checked means this button's polarity, unchecked means the other one; there are
                // only the two polarities.
                if(optDarkOnLight.Checked)
                    mController.OnOmniFontPolarityChanged(OcvFontPolarity.DarkOnLight);
                else
                    mController.OnOmniFontPolarityChanged(OcvFontPolarity.LightOnDark);
                mIgnorePolarityOptionChangeEvent=false;
            }
        }

        private void optLightOnDark_CheckedChanged(object sender, EventArgs e) {
            // Mirror of optDarkOnLight_CheckedChanged with the roles swapped; the two handlers
            // share the same flag.
            if(!mIgnorePolarityOptionChangeEvent) {
                mIgnorePolarityOptionChangeEvent=true; // prevent changed events for the second option from propigating.
                if(optLightOnDark.Checked)
                    mController.OnOmniFontPolarityChanged(OcvFontPolarity.LightOnDark);
                else
                    mController.OnOmniFontPolarityChanged(OcvFontPolarity.DarkOnLight);
                mIgnorePolarityOptionChangeEvent=false;
            }
        }

        private void optTrainAllChars_CheckedChanged(object sender, EventArgs e) {
            // Only the newly checked button reports, so switching between the pair sends one call:
            // true for all characters, false for new characters only.
            if(optTrainAllChars.Checked) {
                mController.OnTrainAllOrNewOptionChanged(true);
            }
        }

        private void optTrainNewCharsOnly_CheckedChanged(object sender, EventArgs e) {
            if(optTrainNewCharsOnly.Checked) {
                mController.OnTrainAllOrNewOptionChanged(false);
            }
        }

        private void optModeSpeed_CheckedChanged(object sender, EventArgs e) {
            // Only the newly checked button reports: true means speed, false means accuracy.
            if(optModeSpeed.Checked) {
                //Reset scrollbar to left-top position
                if(this.gridConfusionMatrix.Rows.Count>0) {
                    // Guarded by the row count because setting the first displayed row on an empty
                    // grid throws; the grid is scrolled back to the top-left before the controller
                    // refills it.
                    this.gridConfusionMatrix.FirstDisplayedScrollingColumnIndex=0;
                    this.gridConfusionMatrix.FirstDisplayedScrollingRowIndex=0;
                }
                mController.OnScoringModeOptionChanged(true);
            }
        }

        private void optModeAccuracy_CheckedChanged(object sender, EventArgs e) {
            // Accuracy counterpart of optModeSpeed_CheckedChanged; it also resets the scroll
            // position before reporting false to the controller.
            if(optModeAccuracy.Checked) {
                //Reset scrollbar to left-top position
                if(this.gridConfusionMatrix.Rows.Count>0) {
                    this.gridConfusionMatrix.FirstDisplayedScrollingColumnIndex=0;
                    this.gridConfusionMatrix.FirstDisplayedScrollingRowIndex=0;
                }
                mController.OnScoringModeOptionChanged(false);
            }
        }

        private void numConfusionThreshold_ValueChanged(object sender, EventArgs e) {
            // The decimal value is cast to int, which drops any fraction; the designer caps the
            // editor at 99.
            mController.OnConfusionThresholdValueChanged((int)numConfusionThreshold.Value);
        }

        /// <summary>
        /// Sends the same value again on focus loss, so the controller may receive one threshold
        /// twice.
        /// </summary>
        private void numConfusionThreshold_LostFocus(object sender, EventArgs e) {
            mController.OnConfusionThresholdValueChanged((int)numConfusionThreshold.Value);
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            // The list and the editor replace each other, so the visible one decides the source:
            // the list item at mSelectedItemIndex, or else the selected tree node.
            if(this.lstFontImages.Visible) {
                this.mController.OnListDoubleClick(this.mSelectedItemIndex);
            } else {
                this.mController.OnSelectedFontModelChanged(this.treeCharacterLabels.SelectedNode, true);
            }
        }

        private void btnDeleteAll_Click(object sender, EventArgs e) {
            mController.OnDeleteAllButtonClick();
        }

        private void btnRelabel_Click(object sender, EventArgs e) {
            mController.OnRelabelButtonClick();
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            mController.OnDeleteButtonClick();
        }

        private void btnRebuildModel_Click(object sender, EventArgs e) {
            mController.OnRebuildModel();
        }

        private void lstFontImages_CurrentItemChanged(object sender, ListViewItemEventArgs e) {
            if(!mIgnoreListItemSelectionChange) {
                // A null item, as when the list is cleared, gives -1; the controller is told in
                // both cases unless SelectedItemIndex is selecting in code.
                mSelectedItemIndex=(null!=e.Item)?lstFontImages.Items.IndexOf(e.Item):-1;
                mController.OnListItemChanged(mSelectedItemIndex);
            }
        }

        private void lstFontImages_SelectedIndexChanged(object sender, EventArgs e) {
            //Intentionally left blank.
        }

        /// <summary>
        /// The focused item, not a stored selection, decides what opens; -1 is passed when no item
        /// is current.
        /// </summary>
        private void lstFontImages_DoubleClick(object sender, EventArgs e) {
            mSelectedItemIndex=GetFocusedIndex();
            mController.OnListDoubleClick(GetFocusedIndex());
        }
        private void contextMenuInstance_DropDownOpening(object sender, CancelEventArgs e) {
            // The cancel flag was set by the last right mouse-down; NormalizeItems runs before the
            // flag is applied.
            contextMenuInstance.NormalizeItems();
            e.Cancel=!mShowContextMenu;
        }
        private void lstFontImages_MouseDown(object sender, MouseEventArgs e) {
            // Right-clicking an item makes it both current and selected, so the menu commands,
            // which read the focused index or the controller's selection, act on the item clicked.
            // A click on empty space blocks the menu instead.
            if(e.Button==MouseButtons.Right) {
                contextMenuInstance.DropDown.SuspendLayout();
                var item=this.lstFontImages.GetItemAt(e.X, e.Y);
                if(null!=item) {
                    mShowContextMenu=true;
                    lstFontImages.CurrentItem=item;
                    lstFontImages.SelectedItem=item;
                }else {
                    mShowContextMenu=false;
                }
                contextMenuInstance.DropDown.ResumeLayout(true);
            }
        }

        /// <summary>
        /// Returns -1 when no item is current, otherwise the item's position in
        /// lstFontImages.Items.
        /// </summary>
        private int GetFocusedIndex() {
            int index=-1;
            ListViewDataItem focusedItem=this.lstFontImages.CurrentItem;
            if(null!=focusedItem) {
                index=lstFontImages.Items.IndexOf(focusedItem);
            }
            return index;
        }

        private void treeCharacterLabels_SelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e) {
            // Swaps the tree's context menu before the selection changes: none for the root or no
            // node, contextMenuChar for any character node.
            if(null==e.Node || e.Node==mRootNode) {
                contextMenuManager.SetRadContextMenu(this.treeCharacterLabels, null);
            }else {
                contextMenuManager.SetRadContextMenu(this.treeCharacterLabels, this.contextMenuChar);
            }
        }

        private void treeCharacterLabels_SelectedNodeChanged(object sender, RadTreeViewEventArgs e) {
            // Passes false, unlike double-click and Edit, which pass true; a cleared selection is
            // not reported.
            if(null!=this.treeCharacterLabels.SelectedNode) {
                this.mController.OnSelectedFontModelChanged(this.treeCharacterLabels.SelectedNode, false);
            }
        }

        private void treeCharacterLabels_ValueChanging(object sender, TreeNodeValueChangingEventArgs e) {
            // A relabel is forwarded only when the edit was not cancelled and the new value is a
            // string; the controller gets the node and its new text.
            string new_text=e.NewValue as string;
            if(!e.Cancel) {
                if(null!=e.Node && null!=new_text) {
                    mController.OnRelabelFontModel(e.Node, new_text);
                }
            } else if(null!=e.Node) {
                e.Cancel=true;
            }
        }

        private void treeCharacterLabels_Editing(object sender, TreeNodeEditingEventArgs e) {
            // Blocks inline editing of the root node; other nodes may be edited.
            if(e.Node==mRootNode) {
                e.Cancel=true;
            }
        }

        private void treeCharacterLabels_DoubleClick(object sender, EventArgs e) {
            mController.OnSelectedFontModelChanged(this.treeCharacterLabels.SelectedNode, true);
        }

        private void treeCharacterLabels_KeyDown(object sender, KeyEventArgs e) {
            // F2 starts inline editing of the selected node, but only while the tree itself allows
            // editing.
            if(e.KeyCode.Equals(Keys.F2)) {
                if(null!=this.treeCharacterLabels.SelectedNode && this.treeCharacterLabels.AllowEdit)
                    this.treeCharacterLabels.SelectedNode.BeginEdit();
            }
        }

        private void txtString_TextChanged(object sender, EventArgs e) {
            // Every text change is sent to the controller, including changes made through the
            // SegmentString setter.
            this.mController.OnTextStringChange(txtString.Text);
        }

        private void txtString_KeyPress(object sender, KeyPressEventArgs e) {
            // A double quote is always rejected; every other key is accepted only if the
            // controller approves the pending change, and setting Handled discards the key.
            if(e.KeyChar.Equals('"')) {
                e.Handled=true;
            } else {
                if(!this.mController.ValidatePendingTextStringChange()) {
                    e.Handled=true;
                }
            }
        }

        private void btnRegion_Click(object sender, EventArgs e) {
            mController.OnRegionButtonClick();
        }

        private void btnSegment_Click(object sender, EventArgs e) {
            mController.OnSegmentButtonClick();
        }

        private void btnAddToFont_Click(object sender, EventArgs e) {
            mController.OnAddToFontButtonClick();
        }

        private void btnModify_Click(object sender, EventArgs e) {
            mController.OnModifySegmentButtonClick();
        }

        private void btnRelabelSegment_Click(object sender, EventArgs e) {
            mController.OnRelabelSegmentButtonClick();
        }

        private void btnDeleteSegment_Click(object sender, EventArgs e) {
            mController.OnDeleteSegmentButtonClick();
        }

        private void tabCategories_SelectedPageChanged(object sender, EventArgs e) {
            //Informs the controller that the user changed the selected tab.
            int selectedIndex=tabCategories.Pages.IndexOf(this.tabCategories.SelectedPage);
            // Indices follow the current page list. Only the last page, the confusion matrix, is
            // ever removed, so pages 0 to 2 keep their indices.
            mController.OnTabCategorySelection(selectedIndex);
        }

        private void btnStartStopLive_Click(object sender, EventArgs e) {
            mController.OnStartStopLiveButtonClick();
        }

        private void btnOpenImage_Click(object sender, EventArgs e) {
            mController.OnOpenImageButtonClick();
        }

        private void btnSelectReferenceImage_Click(object sender, EventArgs e) {
            mController.OnSelectReferenceImageButtonClick();
        }

        private void txtFontName_TextChanged(object sender, EventArgs e) {
            // Each edit of the font name is sent to the controller as it happens.
            mController.OnFontNameChanged(this.txtFontName.Text);
        }

        private void txtFontName_KeyDown(object sender, KeyEventArgs e) {
            // Key checks come from CommonControlSupport: KeyDown checks cut, copy and paste
            // shortcuts, and KeyPress applies the rules for name fields.
            CommonControlSupport.ValidateKeyDownForCutCopyPaste(this.txtFontName, e);
        }

        private void txtFontName_KeyPress(object sender, KeyPressEventArgs e) {
            CommonControlSupport.ValidateKeyPressForNameFields(e);
        }

        private void chkEnable_CheckedChanged(object sender, EventArgs e) {
            // Only user clicks are reported; EnableModelOrInstance sets the flag around changes
            // the code makes.
            if (!this.mIgnoreEnableCheckboxChangeEvent) {
                mController.OnEnableCheckChanged(chkEnable.Checked);
            }
        }

        #region IOmniFontTrainView Members
        /// <summary>
        /// The controller decides, from the dialog result, whether closing may go ahead.
        /// </summary>
        public bool OnClose(DialogResult dialogResult) {
            return mController.OnClose(dialogResult);
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public System.Windows.Forms.Cursor CurrentCursor {
            set {
                this.Cursor=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon) {
            // Exposed through the view interface so the controller can show messages without
            // touching WinForms directly.
            return SolmetorMessageBox.Show(text, caption, buttons, icon);
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseDarkOnLightOmniPolarity {
            get {
                return this.optDarkOnLight.Checked;
            }
            set {
                // Setting Checked can raise optDarkOnLight_CheckedChanged, which reports the
                // polarity to the controller unless a polarity handler is already running.
                this.optDarkOnLight.Checked=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
		public bool UseLightOnDarkOmniPolarity {
            get {
                return this.optLightOnDark.Checked;
            }
            set {
                this.optLightOnDark.Checked=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
		public bool EnableOmniPolarityGroupBox {
            set {
                this.grpPolarity.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseTrainAllCharactersOption {
            get {
                return this.optTrainAllChars.Checked;
            }
            set {
                // Setting this can raise optTrainAllChars_CheckedChanged; only a change to checked
                // reaches the controller.
                this.optTrainAllChars.Checked=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseTrainNewCharactersOnlyOption {
            get {
                return this.optTrainNewCharsOnly.Checked;
            }
            set {
                this.optTrainNewCharsOnly.Checked=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseScoringModeSpeedOption {
            get {
                return optModeSpeed.Checked;
            }
            set {
                optModeSpeed.Checked=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool UseScoringModeAccuracyOption {
            get {
                return optModeAccuracy.Checked;
            }
            set {
                optModeAccuracy.Checked=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ConfusionThreshold {
            get {
                return (int)this.numConfusionThreshold.Value;
            }
            set {
                // Writing Value can raise ValueChanged, so setting the threshold in code also
                // reports it back through numConfusionThreshold_ValueChanged.
                numConfusionThreshold.Value=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedConfusionScore {
            get {
                return txtSelectedConfusionScore.Text;
            }
            set {
                txtSelectedConfusionScore.Text=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ConfusionWarningCountString {
            set {
                txtWarningCountValue.Text=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedConfusionItemTag {
            get {
                return mSelectedConfusionItemTag;
            }
            set {
                mSelectedConfusionItemTag=value;
                // Only a string of exactly two characters fills the labels, one character each,
                // for example "8B" gives "8" and "B". Any other length clears both labels. This
                // matches the row-plus-column string that gridConfusionMatrix_SelectionChanged
                // passes to the controller.
                if(mSelectedConfusionItemTag.Length==2) {
                    char[] chars=mSelectedConfusionItemTag.ToCharArray();
                    char firstChar=chars[0];
                    char secondChar=chars[1];
                    this.txtSelectedConfusionLabel1.Text=firstChar.ToString();
                    this.txtSelectedConfusionLabel2.Text=secondChar.ToString();
                } else {
                    this.txtSelectedConfusionLabel1.Text="";
                    this.txtSelectedConfusionLabel2.Text="";
                }
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorOcvFontTrainer.Character FirstSelectedConfusionCharacter {
            get {
                return mFirstSelectedConfusionCharacter;
            }
            set {
                mFirstSelectedConfusionCharacter=value;
                // Scales the character image to fit picSelectedChar1 without stretching and
                // centres it on the spare axis. Any step that yields no image falls through to the
                // block below, which clears the picture.
                if(null!=mFirstSelectedConfusionCharacter) {
                    var image=mFirstSelectedConfusionCharacter.GetImage();
                    if(null!=image) {
                        using(Image charImage=image.ToBitmap()) {
                            if(null!=charImage) {
                                Image resizedImage=new Bitmap(picSelectedChar1.Width, picSelectedChar1.Height);
                                using(Graphics graph=Graphics.FromImage(resizedImage)) {
                                    Rectangle destRect;
                                    // Uses the smaller ratio. Example: a 40x60 box and a 20x20
                                    // glyph give ratios 2 and 3, so the height becomes 20*2=40 and
                                    // destRect is (0, 10, 40, 40), centred vertically.
                                    double xAxisRatio=picSelectedChar1.Width*1.0/charImage.Width;
                                    double yAxisRatio=picSelectedChar1.Height*1.0/charImage.Height;
                                    if(xAxisRatio<yAxisRatio) {
                                        var newHeight=(int)(charImage.Height*xAxisRatio);
                                        destRect=new Rectangle(0, (picSelectedChar1.Height-newHeight)/2, picSelectedChar1.Width, newHeight);
                                    } else {
                                        var newWidth=(int)(charImage.Width*yAxisRatio);
                                        destRect=new Rectangle((picSelectedChar1.Width-newWidth)/2, 0, newWidth, picSelectedChar1.Height);
                                    }
                                    graph.DrawImage(charImage, destRect);
                                    this.picSelectedChar1.Image=resizedImage;
                                    // Returning here skips the clearing block; it is reached only
                                    // when the bitmap was drawn and assigned.
                                    return;
                                }
                            }
                        }
                    }
                } 
                {
                    // Reached for a null character, a null image or a failed conversion, and
                    // leaves an empty picture box.
                    this.picSelectedChar1.Image=null;
                }
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorOcvFontTrainer.Character SecondSelectedConfusionCharacter {
            get {
                return mSecondSelectedConfusionCharacter;
            }
            set {
                mSecondSelectedConfusionCharacter=value;
                // Same fit-and-centre drawing as FirstSelectedConfusionCharacter, sized to
                // picSelectedChar2.
                if(null!=mSecondSelectedConfusionCharacter) {
                    var image=mSecondSelectedConfusionCharacter.GetImage();
                    if(null!=image) {
                        using(Image charImage=image.ToBitmap()) {
                            if(null!=charImage) {
                                Image resizedImage=new Bitmap(picSelectedChar2.Width, picSelectedChar2.Height);
                                using(Graphics graph=Graphics.FromImage(resizedImage)) {
                                    Rectangle destRect;
                                    double xAxisRatio=1.0*picSelectedChar2.Width/charImage.Width;
                                    double yAxisRatio=1.0*picSelectedChar2.Height/charImage.Height;
                                    if(xAxisRatio<yAxisRatio) {
                                        var newHeight=(int)(charImage.Height*xAxisRatio);
                                        destRect=new Rectangle(0, (picSelectedChar2.Height-newHeight)/2, picSelectedChar2.Width, newHeight);
                                    } else {
                                        var newWidth=(int)(charImage.Width*yAxisRatio);
                                        destRect=new Rectangle((picSelectedChar2.Width-newWidth)/2, 0, newWidth, picSelectedChar2.Height);
                                    }
                                    graph.DrawImage(charImage, destRect);
                                    this.picSelectedChar2.Image=resizedImage;
                                    return;
                                }
                            }
                        }
                    }
                } 
                {
                    // Reached for a null character, a null image or a failed conversion, and
                    // empties picSelectedChar2.
                    this.picSelectedChar2.Image=null;
                }
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowSelectModelImageHelpLabel {
            set {
                this.lblChooseModelToEdit.Visible=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FontNameOmni {
            get {
                return txtFontName.Text;
            }
            set {
                txtFontName.Text=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool EnableModelOrInstance {
            get {
                return chkEnable.Checked;
            }
            set {
                // The flag brackets the write so chkEnable_CheckedChanged ignores it and the
                // controller does not receive its own value back.
                mIgnoreEnableCheckboxChangeEvent=true;
                chkEnable.Checked=value;
                mIgnoreEnableCheckboxChangeEvent=false;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool EnableCheckboxEnabled {
            get {
                return chkEnable.Enabled;
            }
            set {
                chkEnable.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowImageListHideImageEditor {
            set {
                // Exactly one of the image list and the image editor is visible at a time.
                this.lstFontImages.Visible=value;
                this.solmetorImageEditor1.Visible=!value;
                // Edit is on only when the list is shown and has items. Showing the editor, or an
                // empty list, turns it off.
                if(lstFontImages.Items.Count==0) {
                    this.EditEnabled=false;
                }else {
                    this.EditEnabled=value;
                }
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool EditEnabled {
            set {
                // Keeps the Edit button and the tree menu's edit action enabled or disabled
                // together.
                btnEdit.Enabled=value;
                SolmetorAction.SetEnabled(EditCharacterSelectedFromTree, value);
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteAllEnabled {
            get {
                return btnDeleteAll.Enabled;
            }
            set {
                btnDeleteAll.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool RelabelEnabled {
            get {
                return btnRelabel.Enabled;
            }
            set {
                btnRelabel.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteEnabled {
            get {
                return btnDelete.Enabled;
            }
            set {
                btnDelete.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
		public bool RebuildModelEnabled {
            get {
                return btnRebuildModel.Enabled;
            }
            set {
                btnRebuildModel.Enabled=value;
                // The tree menu's rebuild action follows the button's state.
                SolmetorAction.SetEnabled(this.RebuildModelSelectedFromTree, value);
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool OKEnabled {
            set {
                // Has no stored value; each assignment raises DataValidChange with the new
                // validity.
                ControlDataValidEventArgs evnt=new ControlDataValidEventArgs(value);
                OnDataValidChange(evnt);
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageEditInProgress {
            set {
                // Disabling the tree keeps the user from choosing another model while an edit is
                // open.
                this.treeCharacterLabels.Enabled=!value;
                // Pages 0, 1 and 3 are locked while an image is being edited. Page 2, the font
                // characters page with the editor, stays usable. Page 3 is the confusion matrix
                // tab, which is set directly whether or not it is currently shown.
                this.tabCategories.Pages[0].Enabled=!value;
                this.tabCategories.Pages[1].Enabled=!value;
                this.tabConfusionMatrix.Enabled=!value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowModelHasBeenEditedStatusLabel {
            set {
                lblModelImageEdited.Visible=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowSingleCharWarningLabel {
            set {
                lblWarningForSingleChar.Visible=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowConfusionMatrix {
            set {
                // The page count shows whether the confusion page is present: 3 without it, 4 with
                // it. Adding or removing happens only in the matching state, so repeated calls do
                // nothing.
                if(value) {
                    if(tabCategories.Pages.Count==3)
                        tabCategories.Pages.Add(tabConfusionMatrix);
                } else {
                    if(tabCategories.Pages.Count==4) {
                        // Reads the remembered index, not the live page. If it pointed at the
                        // removed page, for example 3 when only 3 pages remain, 3<3 fails and page
                        // 0 is selected.
                        int curIndex=SelectedTabControlIndex;
                        tabCategories.Pages.Remove(tabConfusionMatrix);
                        if(curIndex<tabCategories.Pages.Count)
                            SelectedTabControlIndex=curIndex;
                        else
                            SelectedTabControlIndex=0;
                    }

                }
                // The train-all and train-new-only options are shown only together with the
                // confusion matrix.
                optTrainAllChars.Visible=value;
                optTrainNewCharsOnly.Visible=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SegmentString {
            get {
                return txtString.Text;
            }
            set {
                txtString.Text=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool SegmentButtonEnabled {
            set {
                btnSegment.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool AddToFontButtonEnabled {
            get {
                return btnAddToFont.Enabled;
            }
            set {
                btnAddToFont.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
		public bool EnableSegmentAdjustmentGroupBox {
            set {
                grpSegmentAdjustments.Enabled=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISolmetorImageBuffer SelectedImage {
            set {
                // The buffer is wrapped in a new SolmetorImage, and binary-only drawing is reset
                // to true for every new image; null clears the editor.
                if(null!=value) {
                    this.solmetorImageEditor1.CurrentImage=new SolmetorImage(value);
                    this.solmetorImageEditor1.AllowBinaryDrawingOnly=true;
                }else {
                    this.solmetorImageEditor1.CurrentImage=null;
                }
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorOcvFontTrainer.Character CharacterBeingEdited {
            get {
                return this.solmetorImageEditor1.CurrentOcvSpecificCharacterObject;
            }
            set {
                this.solmetorImageEditor1.CurrentOcvSpecificCharacterObject = value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ImageIsReadOnly {
            get {
                return solmetorImageEditor1.ImageIsReadOnly;
            }
            set {
                // The read-only label is shown or hidden in step with the editor's read-only
                // state.
                solmetorImageEditor1.ImageIsReadOnly=value;
                lblImageIsReadOnly.Visible=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string ReadOnlyWarningText {
            get {
                return lblImageIsReadOnly.Text;
            }
            set {
                lblImageIsReadOnly.Text=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowSelectedItem {
            get {
                return mShowSelectedItem;
            }
            set {
                mShowSelectedItem=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public int SelectedItemIndex {
            get {
                return mSelectedItemIndex;
            }
            set {
                mSelectedItemIndex=value;
                // The index is stored even when it is out of range, but an item is selected only
                // for 0 to Count-1. The flag keeps the selection from being sent back to the
                // controller.
                if(mSelectedItemIndex>=0 && mSelectedItemIndex<this.lstFontImages.Items.Count) {
                    mIgnoreListItemSelectionChange=true;
                    this.lstFontImages.Select(new ListViewDataItem[] { this.lstFontImages.Items[mSelectedItemIndex] });
                    mIgnoreListItemSelectionChange=false;
                }
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public System.Collections.Generic.IEnumerable<ListViewDataItem> SelectedItems {
            get {
                return this.lstFontImages.SelectedItems;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RadTreeNode SelectedTreeNode {
            set {
                this.treeCharacterLabels.SelectedNode=value;
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public int SelectedTabControlIndex {
            get {
                // Returns the static remembered index, which is updated only by this setter and
                // may differ from the page actually shown.
                return (int)mLastTabControlIndex;
            }
            set {
                // Values not below the page count are ignored, so asking for page 3 while the
                // confusion page is hidden changes nothing.
                if(value<this.tabCategories.Pages.Count) {
                    this.tabCategories.SelectedPage=this.tabCategories.Pages[value];
                    mLastTabControlIndex=(OmniFontTrainController.OmniTrainTabControlIndex)value;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ListViewDataItem[] ListItems {
            get {
                // Returns a new array, so changes to the array itself do not change the list; the
                // items inside are the list's own objects.
                ListViewDataItem[] items=new ListViewDataItem[lstFontImages.Items.Count];
                for(int i=0;i<items.Length;++i) {
                    items[i]=lstFontImages.Items[i];
                }
                return items;
            }
            set {
                // Replaces the whole list in one step: clear, then add every given item.
                lstFontImages.Items.Clear();
                lstFontImages.Items.AddRange(value);
            }
        }

        public void AddListItem(ListViewDataItem item) {
            lstFontImages.Items.Add(item);
        }

        public void ClearListItems() {
            lstFontImages.Items.Clear();
        }

        public void ClearListSelection() {
            lstFontImages.SelectedItems.Clear();
        }

        public void SetListItemFontEnableState(int index, bool enabled) {
            // Indices at or past the end are ignored; disabled entries are drawn light slate grey,
            // enabled ones black.
            if(index<lstFontImages.Items.Count) {
                lstFontImages.Items[index].ForeColor=(enabled)?Color.Black:Color.LightSlateGray;
            }
        }
        public void RefreshList() {
            lstFontImages.Refresh();
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public void InitConfusionMatrix(System.Collections.Generic.Dictionary<char, System.Collections.Generic.List<string>> matrix) {
            // Rebuilds the grid from nothing. Both loops walk the same unchanged dictionary, so
            // row order matches column order. For keys '0' and 'O', the cell in row '0', column
            // 'O' holds matrix['0'][1].
            this.gridConfusionMatrix.Rows.Clear();
            this.gridConfusionMatrix.Columns.Clear();
            foreach(char chr in matrix.Keys) {
                // Column names are "column" plus the character; the header text is the character.
                // Each column is as wide as the row headers, so cells come out square.
                int index=this.gridConfusionMatrix.Columns.Add(String.Format("column{0}", chr), chr.ToString());
                this.gridConfusionMatrix.Columns[index].Width=this.gridConfusionMatrix.RowHeadersWidth;
                this.gridConfusionMatrix.Columns[index].SortMode=DataGridViewColumnSortMode.NotSortable;
            }
            foreach(char chr in matrix.Keys) {
                DataGridViewRow gridRow=new DataGridViewRow();
                gridRow.HeaderCell.Value=chr;
                // Each row's list of strings becomes the cell values, taken in column order.
                gridRow.CreateCells(this.gridConfusionMatrix, matrix[chr].ConvertAll<object>(param=>param).ToArray());
                this.gridConfusionMatrix.Rows.Add(gridRow);
            }
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OmniFontTrainConfusionMatrixData[,] ConfusionMatrixData {
            // The get builds a new snapshot of highlight state and scores from the grid; the set
            // repaints highlights from a given array.
            get {
                return this.BuildConfusionMatrixData();
            }
            set {
                this.ApplyConfusionMatrixData(value);
            }
        }

        private void ApplyConfusionMatrixData(OmniFontTrainConfusionMatrixData[,] matrix) {
            // A null array leaves the grid as it is. The first dimension is columns and the second
            // is rows, the same layout BuildConfusionMatrixData produces.
            if(matrix!=null) {
                try {
                    int columnCount=matrix.GetLength(0);
                    int rowCount=matrix.GetLength(1);
                    for(int cRow=0;cRow<rowCount;cRow++) {
                        for(int cCol=0;cCol<columnCount;cCol++) {
                            DataGridViewCell cell=gridConfusionMatrix[cCol, cRow];
                            OmniFontTrainConfusionMatrixData data=matrix[cCol, cRow];
                            cell.Style.BackColor=data.Highlighted ? HighlightedColor : gridConfusionMatrix.DefaultCellStyle.BackColor;
                        }
                    }
                }catch(Exception) {
                    //If the grid data gets scrambled, 
                    //the result is that the user's highlights 
                    //will just get lost.
                }
            }
        }

        private OmniFontTrainConfusionMatrixData[,] BuildConfusionMatrixData() {
            // The array is indexed [column, row]. If reading fails partway, the loop stops and the
            // remaining entries stay null.
            int rowCount=this.gridConfusionMatrix.Rows.Count;
            int columnCount=this.gridConfusionMatrix.Columns.Count;
            OmniFontTrainConfusionMatrixData[,] matrix=new OmniFontTrainConfusionMatrixData[columnCount, rowCount];
            try {
                for(int cRow=0;cRow<rowCount;cRow++) {
                    for(int cCol=0;cCol<columnCount;cCol++) {
                        DataGridViewCell cell=gridConfusionMatrix[cCol, cRow];
                        OmniFontTrainConfusionMatrixData data=this.GetConfusionMatrixDataForCell(cell);
                        matrix[cCol, cRow]=data;
                    }
                }
            }catch(Exception) {
            }
            return matrix;
        }

        private OmniFontTrainConfusionMatrixData GetConfusionMatrixDataForCell(DataGridViewCell cell) {
            OmniFontTrainConfusionMatrixData data=new OmniFontTrainConfusionMatrixData();
            if(null!=cell) {
                //Determine if the cell if highlighted...
                if(null!=cell.Style) {
                    // Color.Equals also compares how a colour was made, so only cells given
                    // HighlightedColor itself count as highlighted.
                    data.Highlighted=cell.Style.BackColor.Equals(HighlightedColor);
                }
                //Determine whether or not the score is "too high"...
                object val=cell.Value;
                // A null or non-integer value, such as an empty cell or "abc", gets the 10000
                // sentinel; a value of "37" gives 37.
                int score=LargeConfusionMatrixScore;
                if(val==null || (val!=null && !Int32.TryParse(val.ToString(), out score))) {
                    score=LargeConfusionMatrixScore;
                }
                data.Score=score;
            }
            return data;
        }

        public void InitTree(RadTreeNode root, RadTreeNode selected) {
            // The root is remembered so the tree handlers can treat it apart; the given node is
            // then selected, which raises the selection events.
            treeCharacterLabels.Nodes.Add(root);
            mRootNode=root;
            treeCharacterLabels.SelectedNode=selected;
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public string ImageReferenceCell {
            get {
                return mImageReferenceCell;
            }
            set {
                // Every '$' is removed, so "$A$5" is stored as "A5".
                string val=value;
                string tmpVal="";
                char[] characters=val.ToCharArray();
                for(int i=0;i<val.Length;i++) {
                    if(characters[i]!='$')
                        tmpVal+=characters[i].ToString(); //strip off the $ (dollar amount)
                }
                mImageReferenceCell=tmpVal;
                // The label shows the resource prefix followed by the stripped cell reference.
                string prefixedCell=string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}{1}", mImageRefCellPrefixString, mImageReferenceCell);
                this.lblImageReferenceCell.Text=prefixedCell;
            }
        }
        /// <summary>
        /// Static and read once from the resources, so it is set before any instance uses it in the
        /// ImageReferenceCell setter.
        /// </summary>
        private static readonly string mImageRefCellPrefixString=Cognex.InSight.Explorer.Resources.Resource.OcvImageReferenceCell;
        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string StartStopLiveButtonText {
            get {
                return this.btnStartStopLive.Text;
            }
            set {
                this.btnStartStopLive.Text=value;
            }
        }

        public bool OpenImageEnabled {
            set {
                this.btnOpenImage.Enabled=value;
            }
        }

        public bool SelectReferenceImageEnabled {
            set {
                this.btnSelectReferenceImage.Enabled=value;
            }
        }

        public bool SelectReferenceImageVisible {
            set {
                btnSelectReferenceImage.Visible=value;
                lblImageReferenceCell.Visible=value;
            }
        }

        public void SetEZBImageReferences(Cognex.InSight.Controls.Display.EZBuilder.ImageItem[] items, int selectedIndex) {
            cboImageReference.Items.SafeClear();
            cboImageReference.Items.AddRange<ImageItem>(items);
            // The handler is removed while the selection is set in code, so the controller is not
            // told about a choice it made itself; it is added back afterwards.
            cboImageReference.SelectedIndexChanged-=cboImageReference_SelectedIndexChanged;
            cboImageReference.SelectedIndex=selectedIndex;
            cboImageReference.SelectedIndexChanged+=cboImageReference_SelectedIndexChanged;
        }

        public bool EZBImageReferencesVisible {
            set {
                tblImageReferenceData.Visible=value;
            }
        }
        #endregion
        #region UserControl override
        internal static void SetDoubleBuffered(Control control, bool value) {
            // DoubleBuffered is protected on Control, so it is set through reflection; any failure
            // is ignored and the control keeps its default buffering.
            try {
                typeof(Control).InvokeMember(
                    "DoubleBuffered",
                    BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.SetProperty,
                    null,
                    control,
                    new object[] { value });
            } catch(Exception) {
            }
        }

        private void gridConfusionMatrix_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e) {
            // Draws each row header's character itself. Rows outside the grid's range are skipped,
            // and drawing errors are swallowed.
            if(e.RowIndex>-1 && e.RowIndex<this.gridConfusionMatrix.Rows.Count) {
                try {
                    // The header area is the left part of the row, as wide as RowHeadersWidth and
                    // as tall as the row.
                    RectangleF headerBounds=new RectangleF(
                        e.RowBounds.X,
                        e.RowBounds.Y,
                        this.gridConfusionMatrix.RowHeadersWidth,
                        e.RowBounds.Height
                        );
                    string rowIdx=string.Empty;
                    object val=this.gridConfusionMatrix.Rows[e.RowIndex].HeaderCell.Value;
                    if(null!=val) {
                        rowIdx=val.ToString();
                    }
                    using(StringFormat centerFormat=new StringFormat()) {
                    centerFormat.Alignment=
                    centerFormat.LineAlignment=StringAlignment.Center;
                    // Background and border are painted first, then the header text is drawn
                    // centred on both axes in the control's font.
                    e.PaintHeader(DataGridViewPaintParts.Background | DataGridViewPaintParts.Border);
                    e.Graphics.DrawString(rowIdx, this.Font, Brushes.Black, headerBounds, centerFormat);
                    }
                }catch(Exception) {
                    //Catching a random "can't access the array" exception... It doesn't seem to mean much...
                }
            }
        }

        private void gridConfusionMatrix_SelectionChanged(object sender, EventArgs e) {
            try {
                string confusionString=String.Empty;
                string score=String.Empty;
                // Only a single selected cell can fill the strings; any other selection sends two
                // empty strings, which the controller gets as the cleared state.
                if(gridConfusionMatrix.SelectedCells.Count==1) {
                    DataGridViewCell cell=gridConfusionMatrix.SelectedCells[0];
                    var data=this.GetConfusionMatrixDataForCell(cell);
                    // Cells holding the sentinel, meaning no parsable score, show nothing.
                    if(data.Score!=LargeConfusionMatrixScore) {
                        string rowValue=gridConfusionMatrix.Rows[cell.RowIndex].HeaderCell.Value.ToString();
                        string colValue=gridConfusionMatrix.Columns[cell.ColumnIndex].HeaderText;
                        // Diagonal cells, where the row and column characters are equal, are
                        // skipped. Row '8' and column 'B' give the string "8B" with the cell's
                        // score.
                        if(!rowValue.Equals(colValue)) {
                            confusionString=rowValue+colValue;
                            score=data.Score.ToString();
                        }
                    }
                }
                // Called on every selection change, even when nothing qualified.
                mController.UpdateSelectedCharacterInfo(confusionString, score);
            }catch(Exception) {
                //Just blindly accepting any exceptions... Row and cell manipulation can be a little finicky...
            }
        }

        protected override void OnLoad(EventArgs e) {
            //Resize the dialog based on the neccesary class library...
            try {
                // If ParentForm is null, the exception is caught here, all the sizing below is
                // skipped, and base.OnLoad still runs.
                this.ParentForm.SuspendLayout();
                this.SuspendLayout();
                // Fixed sizes: 408x480 for the parent form and 404x416 for this control, set while
                // both layouts are suspended.
                this.ParentForm.Size=new Size(408, 480);
                this.Size=new Size(404, 416);
                //Set double-buffering for the matrix...
                SetDoubleBuffered(this.gridConfusionMatrix, true);
                this.ResumeLayout(true);
                this.ParentForm.ResumeLayout(true);
                Cognex.InSight.Controls.UI.Button[] buttons=new Cognex.InSight.Controls.UI.Button[]{this.btnSegment, this.btnAddToFont, this.btnDeleteSegment,
                                              this.btnModify, this.btnRegion, this.btnRelabelSegment};
                // Measures the widest of the six action buttons for column 1. Column 1 of
                // tblTrainCharacters is widened to that width only if it is narrower; it is never
                // shrunk.
                float maxWidth=tblSegmentAdjustments.DetermineColumnSize(1, buttons);
                ColumnStyle currentCol=tblTrainCharacters.ColumnStyles[1];
                if(currentCol.Width<maxWidth) {
                    tblTrainCharacters.SuspendLayout();
                    tblTrainCharacters.ColumnStyles[1]=new ColumnStyle(SizeType.Absolute, maxWidth);
                    tblTrainCharacters.ResumeLayout(true);
                }

            }catch(Exception) {
            }
            base.OnLoad(e);
        }
        #endregion

        private void cboImageReference_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e) {
            var image=cboImageReference.SelectedValue as ImageItem;
            // Anything that is not an ImageItem is ignored; otherwise the chosen item's cell
            // location becomes the controller's image reference.
            if(null!=image) {
                mController.SetImageReference(image.CellLocation);
            }
        }

        #region ITabOrderProvider Members
        Control[] ITabOrderProvider.GetChildrenInTabOrder(Control parentControl) {
            // Inside tableLayoutPanel9, the image editor comes before the image list in tab order;
            // for any other parent this returns null.
            if(parentControl==this.tableLayoutPanel9) {
                return new Control[]{this.solmetorImageEditor1, this.lstFontImages};
            }
            return null;
        }

        #endregion

        #region IRequestResize Members

        ResizeRequest IRequestResize.GetResizeRequest() {
            // Asks that the width of tblTrainCharacters be taken into account, with false as the
            // second argument.
            return ResizeRequest.RequestWidthChange(this.tblTrainCharacters, false);
        }
        #endregion
        #region IHaveLayoutConstraints
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
            // The only constraint given is that buttons should size themselves to fit their
            // content.
            return new LayoutConstraints() {
                ButtonsShouldAutosize=true,
            };
        }
        #endregion
    }
}
