/*
 * Provides a wizard page for defining setup actions. It has a checkable tree of symbols, an
 * ordered tree of actions, a panel for editing the selected item, and move up and move down
 * buttons. The page holds almost no logic: user events go to a DefineSetupActionsController, which
 * is created with this view and a WizardState and pushes trees, images, selections and the edit
 * control back through the IDefineSetupActionsView members. The sensor connection and the
 * validation info live on the controller, while the display is kept here and used for sheet and
 * cell viewing. When the controller sets tree contents or selection, the matching selection
 * handler is detached first, so the controller is not called back for its own changes.
 */
using Cognex.Telvaren.JobValidation;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Validation.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// A wizard screen for defining actions for a validation variant.
    /// </summary>
    public partial class DefineSetupActionsControl : UserControl, IWizardControl, IDefineSetupActionsView, IHaveLayoutConstraints
    {
        #region Member Variables
        /// <summary>
        /// The supporting controller.
        /// </summary>
        readonly DefineSetupActionsController mController;
        /// <summary>
        /// Held only by this view and may be null; while it is null, ShowEntireSheet reads false
        /// and the sheet and cell calls do nothing.
        /// </summary>
        private SolmetorInSightDisplay mDisplay;
        #endregion Member Variables

        #region Constructor
        /// <summary>
        /// Creates a defining setup actions wizard control.
        /// </summary>
        public DefineSetupActionsControl()
            : this(WizardState.DefineSetupActions)
        {
        }

        /// <summary>
        /// Creates a defining setup actions wizard control.
        /// </summary>
        public DefineSetupActionsControl(WizardState state)
        {
            InitializeComponent();
            // Created after InitializeComponent, so the trees, buttons and panel built by the
            // designer already exist if the controller calls back into this view. The
            // parameterless constructor passes WizardState.DefineSetupActions.
            mController = new DefineSetupActionsController(this, state);
        }
        #endregion Constructor

        #region Properties

        /// <summary>
        /// An editable reference to the connection with a sensor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get
            {
                return mController.InSight;
            }
            set
            {
                // Nothing is stored in this control; the value lives on the controller, so the
                // controller and the wizard share the same connection.
                mController.InSight = value;
            }
        }

        /// <summary>
        /// The InSight display associated with the Sensor.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display
        {
            get
            {
                return mDisplay;
            }
            set
            {
                mDisplay = value;
            }
        }

        /// <summary>
        /// An editable reference to the validation info - contains entire job validation data.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo
        {
            get
            {
                return mController.ValidationInfo;
            }
            set
            {
                // Passes straight through to the controller, like InSight.
                mController.ValidationInfo = value;
            }
        }

        /// <summary>
        /// Sets the starting validation action for the wizard.
        /// </summary>
        /// <param name="actionBase">The starting validation action.</param>
        public void SetStartingAction(TelvarenValidationActionBase actionBase)
        {
            mController.SetStartingAction(actionBase);
        }

        #endregion

        #region IWizardControl Implementation

        bool IWizardControl.Visible
        {
            get
            {
                return Visible;
            }
            set
            {
                Visible = value;
            }
        }

        void IWizardControl.BeginEdit()
        {
            mController.BeginEdit();
        }

        void IWizardControl.EndEdit()
        {
            mController.EndEdit();
        }

        string IWizardControl.GetTitleString(string variant)
        {
            string title = string.Empty;
            // Title depends on the controller's state. Only DefineSetupActions uses variant, as
            // the format argument to VariantSettings. Any state not listed returns an empty
            // string.
            switch (mController.WizardState)
            {
                case WizardState.DefineSetupActions:
                    title = string.Format(Resources.Validation.VariantSettings, variant);
                    break;
                case WizardState.HardwareSetupActions:
                    title = Resources.Validation.HardwareSetupActions;
                    break;
                case WizardState.CleanupActions:
                    title = Resources.Validation.CleanupActions;
                    break;
            }

            return title;
        }

        string IWizardControl.GetHelpString()
        {
            string title = string.Empty;
            // Same state mapping as the title, returning help text. A state not listed returns an
            // empty string.
            switch (mController.WizardState)
            {
                case WizardState.DefineSetupActions:
                    title = Resources.Validation.SetupActionsHelp;
                    break;
                case WizardState.HardwareSetupActions:
                    title = Resources.Validation.HardwareSetupActionsHelp;
                    break;
                case WizardState.CleanupActions:
                    title = Resources.Validation.CleanupActionsHelp;
                    break;
            }

            return title;
        }
        #endregion

        #region IDefineSetupActionsView Implementation

        void IDefineSetupActionsView.SetSymbols(List<RadTreeNode> nodes)
        {
            // Detached while the tree is cleared and refilled, so the changes do not reach
            // controller.OnNodeSelected with nodes the controller supplied itself. A null list
            // leaves the tree empty.
            treeSettings.SelectedNodeChanged -= treeSettings_SelectedNodeChanged;
            treeSettings.Nodes.Clear();
            if (nodes != null)
            {
                treeSettings.Nodes.AddRange(nodes.ToArray());
            }

            treeSettings.SelectedNodeChanged += treeSettings_SelectedNodeChanged;
        }

        void IDefineSetupActionsView.SetSymbolImages(List<Image> images)
        {
            // Appends to any images already present rather than replacing them, so node image
            // indexes follow the order of addition. The list must be non-null.
            imgSettings.Images.AddRange(images.ToArray());
        }

        void IDefineSetupActionsView.SetEditControl(Control editCtl)
        {
            // The previous edit control is removed and disposed here, so a control handed to this
            // method belongs to the view once replaced and must not be reused. Passing null just
            // empties the panel.
            if (pnlEditControl.Controls.Count >= 1)
            {
                Control ctrl = pnlEditControl.Controls[0];
                pnlEditControl.Controls.Clear();
                ctrl.Dispose();
            }

            if (editCtl != null)
            {
                // Docked to fill so the editor resizes with the panel.
                editCtl.Dock = DockStyle.Fill;
                pnlEditControl.Controls.Add(editCtl);
            }
        }

        void IDefineSetupActionsView.SetActionList(List<RadTreeNode> nodes)
        {
            // Same detach, refill and reattach pattern as SetSymbols, applied to the action tree.
            treeActions.SelectedNodeChanged -= treeActions_SelectedNodeChanged;

            treeActions.Nodes.Clear();
            if (nodes != null)
            {
                treeActions.Nodes.AddRange(nodes.ToArray());
            }

            treeActions.SelectedNodeChanged += treeActions_SelectedNodeChanged;
        }

        void IDefineSetupActionsView.SetSelectedNode(RadTreeNode node)
        {
            treeSettings.SelectedNodeChanged -= treeSettings_SelectedNodeChanged;
            // Selecting in code with the handler detached keeps the controller from receiving its
            // own selection as a user event.
            treeSettings.SelectedNode = node;
            treeSettings.SelectedNodeChanged += treeSettings_SelectedNodeChanged;
        }

        bool IDefineSetupActionsView.ShowEntireSheet
        {
            get
            {
                bool wholeSheet = false;
                // With no display attached, the view reports that the whole sheet is not shown.
                if (Display != null)
                {
                    wholeSheet = Display.ShowEntireSheet;
                }
                return wholeSheet;
            }
            set
            {
                if (Display != null)
                {
                    Display.ShowEntireSheet = value;
                }
            }
        }

        void IDefineSetupActionsView.ShowCell(SolmetorCellLocation loc)
        {
            if (Display != null)
            {
                // Sets the current cell first, then scrolls so that cell is visible.
                Display.CurrentCell = loc;
                Display.EnsureCellIsVisible(loc);
            }
        }

        void IDefineSetupActionsView.SetSelectedAction(RadTreeNode node)
        {
            treeActions.SelectedNodeChanged -= treeActions_SelectedNodeChanged;
            // Same guard as SetSelectedNode, for the action tree.
            treeActions.SelectedNode = node;
            treeActions.SelectedNodeChanged += treeActions_SelectedNodeChanged;
        }

        bool IDefineSetupActionsView.MoveUpEnabled
        {
            // Enabled state is driven by the controller, for example after an action is selected
            // or moved.
            get { return btnMoveUp.Enabled; }
            set { btnMoveUp.Enabled = value; }
        }

        bool IDefineSetupActionsView.MoveDownEnabled
        {
            get { return btnMoveDown.Enabled; }
            set { btnMoveDown.Enabled = value; }
        }

        #endregion

        #region Event handlers

        private void treeSettings_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnNodeSelected(e.Node);
        }

        private void treeSettings_NodeCheckedChanged(object sender, TreeNodeCheckedEventArgs e)
        {
            // Detached while the controller handles the check, so any check changes made during
            // that handling do not re-enter OnNodeChecked.
            treeSettings.NodeCheckedChanged -= treeSettings_NodeCheckedChanged;
            mController.OnNodeChecked(e.Node);
            treeSettings.NodeCheckedChanged += treeSettings_NodeCheckedChanged;
        }

        private void treeActions_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnActionSelected(e.Node);
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Reordering and any refresh of the action list are left to the controller.
            mController.OnMoveUp();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            mController.OnMoveDown();
        }
        #endregion Event handlers

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            LayoutConstraints constraints = new LayoutConstraints();
            // Only ButtonsShouldAutosize is set; every other constraint keeps its default.
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }
        #endregion


    }
}
