/*
 * Hosts the add/edit panel for an Easy Builder tool. Setting EZSystem binds the display's accept
 * and cancel actions to the OK and Cancel buttons, and setting ToolManager fills the directions
 * label and the option combos from that manager. The combos write selections back: the image
 * choice goes to the manager and to the matching tool's shown image, and each region choice goes
 * to the setup option stored in that combo's Tag. Three flags decide which of the three option
 * columns are shown. EZSystem must be set before ToolManager, because the image combo update
 * queries the system for images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display.EZBuilder;
namespace Cognex.InSight.EZBuilderView {
    using Cognex.InSight;
    using Cognex.InSight.EZBuilderView.Controls;

    public partial class AddEditToolControl : UserControl, IAddEditToolControl {

        private EasyBuilderSystem mEasyBuilderSystem;
        private SolmetorInSightDisplay mDisplay;
        private EasyBuilderTool mAddToolImageSourceTool;
        private IEasyBuilderToolMgr mToolManager;

        /// <summary>
        /// Column visibility flags. UpdateOptionTableLayout reads them in the order image, region
        /// 0, region 1, which matches columns 0 to 2 of tableLayoutPanel2.
        /// </summary>
        bool mShowRegion0Combo = true;
        bool mShowRegion1Combo = true;
        bool mShowImageCombo = true;

        #region Constructor
        /// Initializes a new instance of the <see cref="AddEditToolControl" /> class.
        public AddEditToolControl() {
            InitializeComponent();
        }
        /// Releases unmanaged and - optionally - managed resources.
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            GC.SuppressFinalize(this);
            base.Dispose(disposing);
        }
        /// <summary>Show the Directions to the user.</summary>
        public void ShowDirections() {
            // Toggles the whole control, not only the directions label.
            Visible = true;
        }

        /// <summary>Hides the Directions from the user.</summary>
        public void HideDirections() {
            Visible = false;
        }

        /// <summary>The Easy Builder system this control monitors.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EasyBuilderSystem EZSystem {
            get { return mEasyBuilderSystem; }
            set {
                // Clearing the old display first runs UnbindAll, so the buttons stop driving the
                // previous system's edit actions.
                if (mEasyBuilderSystem != null)
                    Display = null;
                mEasyBuilderSystem = value;
                if (mEasyBuilderSystem != null)
                    Display = mEasyBuilderSystem.Display;
            }
        }

        private SolmetorInSightDisplay Display {
            set {
                if (mDisplay != null) {
                    mActionObjectList.UnbindAll();
                }
                mDisplay = value;
                if (mDisplay != null) {
                    // The display's accept and cancel actions are now driven by btnOK and
                    // btnCancel.
                    mActionObjectList.Bind(mDisplay.Edit.AcceptChanges, new EZAction(btnOK));
                    mActionObjectList.Bind(mDisplay.Edit.CancelChanges, new EZAction(btnCancel));
                }
            }
        }

        void CboAddToolImageSelectedIndexChanged(object sender, EventArgs e) {
            ImageItem item = cboAddToolImage.SelectedValue as ImageItem;
            // The previously chosen tool is reset to Invalid before the new lookup, so it stops
            // showing its image.
            if (mAddToolImageSourceTool != null)
                mAddToolImageSourceTool.ShowImage = SolmetorCellLocation.Invalid;
            mAddToolImageSourceTool = mEasyBuilderSystem.FindTool(item.CellLocation);
            if (mAddToolImageSourceTool != null) {
                mAddToolImageSourceTool.ShowImage = item.CellLocation;
                mEasyBuilderSystem.UpdateResults();
            }

            // The manager gets the chosen cell location even when no tool matches it.
            if (ToolManager != null) {
                ToolManager.SourceImageCellLocation = item.CellLocation;
            }
        }
        #endregion

        public IEasyBuilderToolMgr ToolManager {
            get { return mToolManager; }
            set {
                // Unhooking the old manager keeps its EditComplete and InstructionsChanged events
                // from reaching this control after it is replaced.
                if (mToolManager != null) {
                    mToolManager.EditComplete -= ToolManagerEditComplete;
                    mToolManager.InstructionsChanged -= ToolManagerInstructionsChanged;
                }

                mToolManager = value;

                if (mToolManager != null) {
                    lblDirections.Text = mToolManager.Instructions;
                    Size textSize = TextRenderer.MeasureText(lblDirections.Text, lblDirections.Font, lblDirections.Size, TextFormatFlags.WordBreak);
                    // The label height is the word-wrapped text height at the current width plus
                    // one extra font line. For example, text 26 pixels high in a 13-pixel font
                    // gives a height of 39.
                    lblDirections.Size = new Size(lblDirections.Size.Width, textSize.Height + lblDirections.Font.Height);

                    btnOK.Visible = mToolManager.ShowOkButton;

                    // Both updates end in UpdateOptionTableLayout. Because the region update runs
                    // second, its call sees all three final flags.
                    UpdateImageCombo();
                    UpdateRegionTypeCombo();

                    mToolManager.EditComplete += ToolManagerEditComplete;
                    mToolManager.InstructionsChanged += ToolManagerInstructionsChanged;
                }
            }
        }

        void UpdateImageCombo() {
            tableLayoutPanel2.GetColumn(cboAddToolImage);
            ImageItem[] sourceImages = mEasyBuilderSystem.GetAvailableImages(null);
            // The combo shows only for two or more images and a manager that takes image input.
            // Otherwise the manager gets a default cell location.
            if((sourceImages.Length > 1) && ToolManager.SupportsImageInput) {
                cboAddToolImage.Items.SafeClear();
                cboAddToolImage.Items.AddRange(sourceImages);
                // If setting the index raises SelectedIndexChanged,
                // CboAddToolImageSelectedIndexChanged passes the first image to its tool and to
                // the manager.
                cboAddToolImage.SelectedIndex = 0;
                mShowImageCombo = true;
            } else {
                mShowImageCombo = false;
                ToolManager.SourceImageCellLocation = new SolmetorCellLocation();
            }
            UpdateOptionTableLayout();
        }


        void ToolManagerEditComplete(object sender, EventArgs e) {
            // Setting ToolManager to null also unsubscribes both manager events.
            Visible = false;
            ToolManager = null;
        }

        void ToolManagerInstructionsChanged(object sender, EventArgs e) {
            IEasyBuilderToolMgr mgr = sender as IEasyBuilderToolMgr;
            lblDirections.Text = mgr.Instructions;
            Size textSize = TextRenderer.MeasureText(lblDirections.Text, lblDirections.Font, lblDirections.Size, TextFormatFlags.WordBreak);
            lblDirections.Size = new Size(lblDirections.Size.Width, textSize.Height + lblDirections.Font.Height);
        }

        void UpdateOptionTableLayout() {
            // Index i is both the column and the flag: 0 is the image, 1 is region option 0, and 2
            // is region option 1.
            bool[] showCombo = new bool[3]{mShowImageCombo, mShowRegion0Combo, mShowRegion1Combo};
            int numVisibleColumns = 0;
            Array.ForEach(showCombo, delegate(bool show) {
                if(show) numVisibleColumns++;
            });
            if(numVisibleColumns > 0) {
                for(int i = 0; i < showCombo.Length; ++i) {
                    ColumnStyle style = tableLayoutPanel2.ColumnStyles[i];
                    style.SizeType = SizeType.Percent;
                    // Visible columns share 100 percent evenly. For example, with the image hidden
                    // and two region options, the count is 2, so columns 1 and 2 get 50 each and
                    // column 0 gets 0.
                    style.Width = showCombo[i] ? (float)(100.0/numVisibleColumns) : 0;
                    // Row 0 holds each column's label and row 1 its combo, so both are hidden
                    // together. Every cell in the first three columns must hold a control.
                    tableLayoutPanel2.GetControlFromPosition(i, 0).Visible = showCombo[i];
                    tableLayoutPanel2.GetControlFromPosition(i, 1).Visible = showCombo[i];
                }
                tableLayoutPanel2.Visible = true;
            } else {
                // With no options to show, the whole panel is hidden rather than left with only
                // zero-width columns.
                tableLayoutPanel2.Visible = false;
            }
        }

        void UpdateRegionTypeCombo() {
            tableLayoutPanel2.GetColumn(cboRegionOption0);
            tableLayoutPanel2.GetColumn(cboRegionOption1);

            IEasyBuilderToolMgr mgr = ToolManager;
            IEasyBuilderToolSetupOption[] setupOptions = mgr.SetupOptions;

            if((setupOptions == null) || (setupOptions.Length == 0)) {
                mShowRegion0Combo = false;
                mShowRegion1Combo = false;
            } else {
                // In this branch the length is at least 1, so region 0 always shows, and region 1
                // shows only when there is a second option.
                mShowRegion0Combo = setupOptions.Length > 0;
                mShowRegion1Combo = setupOptions.Length > 1;

                cboRegionOption0.Items.SafeClear();
                cboRegionOption0.AddRange((Object[])setupOptions[0].Values);
                cboRegionOption0.SelectedValue = setupOptions[0].SelectedValue;
                // The Tag keeps the option so CboRegionSelectionSelectedIndexChanged can write the
                // user's choice back to it.
                cboRegionOption0.Tag = setupOptions[0];
                labelRegionOption0.Text = setupOptions[0].Label;


                
                // With a single option, the second combo keeps its earlier items but is hidden by
                // its flag.
                if(setupOptions.Length > 1) {
                    cboRegionOption1.Items.SafeClear();
                    cboRegionOption1.AddRange((Object[])setupOptions[1].Values);
                    cboRegionOption1.SelectedValue = setupOptions[1].SelectedValue;
                    cboRegionOption1.Tag = setupOptions[1];
                    labelRegionOption1.Text = setupOptions[1].Label;
                }
            }
            UpdateOptionTableLayout();
            
        }


        private void CboRegionSelectionSelectedIndexChanged(object sender, EventArgs e) {
            // Both region combos share this handler. A sender whose Tag holds no setup option is
            // ignored.
            DropDownList cb = sender as DropDownList;
            if (cb == null)
                return;
            object tag = cb.Tag;
            IEasyBuilderToolSetupOption option = tag as IEasyBuilderToolSetupOption;
            if (option != null) {
                option.SelectedValue = cb.SelectedValue;
            }
        }
    }
}
