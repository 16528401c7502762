/*
 * Mirrors a button cell of the InSight spreadsheet results in a docked ButtonX and sends clicks
 * back to the InSight. UpdateControl reads the cell at CellLocation and any comment tags covering
 * it, then sets the button's enabled state, caption and tooltip. A click goes through
 * btnAction_Click to UpdateInSight, which checks again that the target is still a button cell
 * before asking the InSight to click it. Both paths read the InSight and CellLocation kept by the
 * base class.
 */
using System;
using DevComponents.DotNetBar;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A button control for the spreadsheet editor.
    /// </summary>
    public class SolmetorButtonControl : SolmetorEditControlBase
    {
        #region Member data

        /// <summary>
        /// Fills the whole control; its current Text is both the shown caption and the input to
        /// PreferredWidth.
        /// </summary>
        private ButtonX btnAction;
        /// <summary>
        /// Created with the components container, so Dispose releases it along with that container.
        /// </summary>
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Construction

        /// <summary>
        /// Explicit constructor for IDE support
        /// </summary>
        public SolmetorButtonControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        #region Windows Form Designer generated code
        /// <summary>
        /// Releases the container, and with it the tooltip, before the base class disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #endregion

        //-------------------------------------------
        // Override
        //-------------------------------------------
        #region Overrides

        /// <summary>
        /// Gets the desired width of this button.
        /// Based on the length of its current text.
        /// </summary>
        /// <remarks>
        /// NOTE: Even if this button's text changes,
        /// this width will remain the same.
        /// </remarks>
        public override int PreferredWidth
        {
            get
            {
                // Uses the shared static helper, which measures whatever caption the button holds
                // at the moment of the call.
                return GetPreferredWidth(this.btnAction);
            }
        }

        /// <summary>
        /// Determines the preferred width of a button based on its text size.
        /// </summary>
        /// <param name="btnAction">The button whose text is to be measured.</param>
        /// <returns>The preferred width, in pixels.</returns>
        public static int GetPreferredWidth(ButtonX btnAction)
        {
            // A fixed 32 pixel allowance is added to the text width; for example, a caption
            // measuring 60.7 pixels gives 32 + 60 = 92.
            const int BORDERSIZE = 32;
            int width = BORDERSIZE;
            // CreateGraphics gives a drawing surface for the button's font metrics, and the using
            // block disposes it once the text is measured.
            using (System.Drawing.Graphics g = btnAction.CreateGraphics())
            {
                System.Drawing.SizeF sz = g.MeasureString(btnAction.Text, btnAction.Font);
                // The cast drops the fractional part of the measured width instead of rounding it.
                width += (int)sz.Width;
            }
            return width;
        }
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnAction = new DevComponents.DotNetBar.ButtonX();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // btnAction
            // 
            this.btnAction.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAction.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAction.Location = new System.Drawing.Point(0, 0);
            this.btnAction.Name = "btnAction";
            this.btnAction.Size = new System.Drawing.Size(136, 32);
            this.btnAction.TabIndex = 0;
            this.btnAction.Text = "Action";
            this.btnAction.Click += new System.EventHandler(this.btnAction_Click);
            // 
            // SolmetorButtonControl
            // 
            this.Controls.Add(this.btnAction);
            this.Name = "SolmetorButtonControl";
            this.Size = new System.Drawing.Size(136, 32);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The button cell is only picked up when an InSight is set, it is not Offline, results
        /// exist, the location is valid and the cell there is a SolmetorCellButton; any other case
        /// leaves button null and blanks the control.
        /// </summary>
        protected override void UpdateControl()
        {
            Cell.SolmetorCellButton button = null;
            string toolTip = string.Empty;

            if ((null != this.InSight) && (SolmetorInSightState.Offline != this.InSight.State))
            {
                if (this.InSight.Results != null)
                {
                    // Look for the specified cell.
                    if (this.CellLocation.IsValid)
                    {
                        // Find the corresponding cell.
                        Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                        // Validate the cell type.
                        if (cell != null && cell is Cell.SolmetorCellButton)
                        {
                            button = cell as Cell.SolmetorCellButton;

                            // Look for a comment attached to this cell.
                            foreach (Cognex.InSight.Internal.SolmetorCellTag tag in this.InSight.Results.CellTags)
                            {
                                // Every tag whose range covers this cell is checked, so when
                                // several carry comments the last one in CellTags sets the
                                // tooltip.
                                if (tag.CellRange.Contains(this.CellLocation))
                                {
                                    Cognex.InSight.Internal.SolmetorComment comment = Cognex.InSight.Internal.SolmetorComment.FromTag(tag);
                                    if (comment != null)
                                    {
                                        toolTip = comment.Text;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (button != null)
            {
                // The button is clickable only when the cell is enabled and its protection state
                // is not Unlicensed.
                this.btnAction.Enabled = button.Enabled && button.ProtectionState !=
                    Cell.SolmetorCellIPProtection.Unlicensed;
                this.btnAction.Text = button.Text;
            }
            else
            {
                // With no matching cell the button is disabled and shows no caption, so a stale
                // caption from an earlier cell is not left behind.
                this.btnAction.Enabled = false;
                this.btnAction.Text = string.Empty;
            }

            // Always set, so an empty string clears the tooltip of a cell that had a comment
            // before.
            this.toolTip1.SetToolTip(this.btnAction, toolTip);
        }

        /// <summary>
        /// A click sends nothing itself; it goes through UpdateInSight, which does the checks.
        /// </summary>
        private void btnAction_Click(object sender, EventArgs e)
        {
            UpdateInSight();
        }
        protected override void UpdateInSight()
        {
            if ((null != this.InSight) && (this.InSight.State != SolmetorInSightState.Offline))
            {
                // Look for the specified cell.
                if (this.CellLocation.IsValid)
                {
                    // Find the corresponding cell.
                    Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                    // Validate the cell type.
                    if (cell != null && cell is Cell.SolmetorCellButton)
                    {
                        try
                        {
                            // Asks the InSight to press the button cell at this location.
                            this.InSight.ClickButton(this.CellLocation);
                        }
                        catch (SolmetorNetworkException)
                        {
                            // A network failure disables the button, which stays disabled until
                            // the next UpdateControl sets Enabled again from the cell.
                            this.btnAction.Enabled = false;
                        }
                    }
                }
            }
        }
    }
}
