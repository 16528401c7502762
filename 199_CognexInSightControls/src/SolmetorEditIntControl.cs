using System;
using System.Windows.Forms;

namespace Cognex.InSight.Controls
{
    /// <summary>
    /// A spreadsheet editor control to display and edit an integer cell's data,
    /// based on its current location.
    /// </summary>
    public class SolmetorEditIntControl : SolmetorEditControlBase
    {
        #region Member data

        private NumericUpDown updValue;
        private ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The value last read from or written to the camera. UpdateInSight sends only when the
        /// spinner differs from it, and Escape restores it.
        /// </summary>
        private int mLastValue;

        /// <summary>
        /// Flag to suppress updates, or not.
        /// </summary>
        /// <remarks>
        /// YES - the  control is being manipulated by the user, 
        ///   and it should not be updated by the live image.
        /// NO  - the control is just displaying a value from the image, 
        ///   and it should not affect the live image.
        /// </remarks>
        private bool mSuppressUpdates;

        #endregion

        #region Construction

        /// <summary>
        /// Explicit constructor for IDE support.
        /// </summary>
        public SolmetorEditIntControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        #region Windows Form Designer generated code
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

        #region Overrides

        /// <summary>
        /// Gets the desired width of the editor control.
        /// </summary>
        /// <remarks>
        /// NOTE: Even if this edit control's value changes,
        /// this width will remain the same.
        /// </remarks>
        public override int PreferredWidth
        {
            get
            {
                return this.updValue.PreferredSize.Width;
            }
        }

        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.updValue = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.updValue)).BeginInit();
            this.SuspendLayout();
            // 
            // updValue
            // 
            this.updValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.updValue.Location = new System.Drawing.Point(0, 0);
            this.updValue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.updValue.Name = "updValue";
            this.updValue.Size = new System.Drawing.Size(150, 20);
            this.updValue.TabIndex = 0;
            this.updValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.updValue.ValueChanged += new System.EventHandler(this.updValue_ValueChanged);
            this.updValue.Leave += new System.EventHandler(this.updValue_Leave);
            this.updValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.updValue_KeyUp);
            this.updValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.updValue_KeyPress);
            // 
            // SolmetorEditIntControl
            // 
            this.Controls.Add(this.updValue);
            this.Name = "SolmetorEditIntControl";
            this.Size = new System.Drawing.Size(150, 24);
            ((System.ComponentModel.ISupportInitialize)(this.updValue)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        protected override void UpdateControl()
        {
            Cell.SolmetorCellEditInt intCell = null;
            string toolTip = string.Empty;

            if ((null != this.InSight) && (SolmetorInSightState.Offline != this.InSight.State) && this.InSight.Results != null)
            {
                // Look for the specified cell.
                if (this.CellLocation.IsValid)
                {
                    // Find the corresponding cell.
                    Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                    // Validate the cell type.
                    if (cell != null && cell is Cell.SolmetorCellEditInt)
                    {
                        intCell = cell as Cell.SolmetorCellEditInt;

                        // Look for a comment attached to this cell.
                        foreach (Cognex.InSight.Internal.SolmetorCellTag tag in this.InSight.Results.CellTags)
                        {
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

            if (intCell != null)
            {
                // While the user is typing, live refreshes skip enable state, range and value, so
                // the typed text is not overwritten. The tooltip is still refreshed.
                if (!this.mSuppressUpdates)
                {
                    // Only enable if the cell cell's enable is true and it is not read protected.
                    this.updValue.Enabled = intCell.Enabled && intCell.ProtectionState !=
                        Cell.SolmetorCellIPProtection.Unlicensed;
                    // NumericUpDown clamps Value when Minimum or Maximum changes, which raises
                    // ValueChanged. The handler is detached so neither that nor the Value write
                    // below sends anything back to the camera.
                    this.updValue.ValueChanged -= new EventHandler(updValue_ValueChanged);
                    this.updValue.Minimum = intCell.MinValue;
                    this.updValue.Maximum = intCell.MaxValue;
                    // If the value fits in the new range, set it.
                    if (intCell.MinValue <= intCell.Value &&
                       intCell.Value <= intCell.MaxValue)
                    {
                        this.updValue.Value = intCell.Value;
                    }
                    // Taken from the camera even when not displayed, so an unchanged spinner is
                    // not sent back.
                    this.mLastValue = intCell.Value;
                    this.updValue.ValueChanged += new EventHandler(updValue_ValueChanged);
                }
            }
            else
            {
                this.updValue.Enabled = false;
                this.updValue.ValueChanged -= new EventHandler(updValue_ValueChanged);
                // Restores the designer's 0..255 range and clears the value without triggering a
                // send.
                this.updValue.Minimum = 0;
                this.updValue.Maximum = 255;
                this.updValue.Value = 0;
                this.updValue.ValueChanged += new EventHandler(updValue_ValueChanged);
                    // With no matching cell there is nothing to protect, so suppression ends.
                    this.mSuppressUpdates = false;
            }

            this.toolTip1.SetToolTip(this.updValue, toolTip);
        }

        /// <summary>
        /// Pushes any value typed but not yet sent.
        /// </summary>
        public override void Commit()
        {
            base.Commit();
            UpdateInSight();
        }

        private void updValue_ValueChanged(object sender, EventArgs e)
        {
            UpdateInSight();
        }

        private void updValue_Leave(object sender, EventArgs e)
        {
            this.mSuppressUpdates = false;
        }
        /// <summary>
        /// Sends only when the spinner differs from mLastValue. A value outside the cell's range is
        /// dropped without sending and mLastValue is left unchanged, so the next change or Enter
        /// tries again. base.UpdateInSight runs only when the value differed.
        /// </summary>
        protected override void UpdateInSight()
        {
            int value = (int)this.updValue.Value;
            if (value != this.mLastValue)
            {
                if ((null != this.InSight) && (this.InSight.State != SolmetorInSightState.Offline))
                {
                    // Look for the specified cell.
                    if (this.CellLocation.IsValid)
                    {
                        // Find the corresponding cell.
                        Cell.SolmetorCell cell = this.InSight.Results.Cells[this.CellLocation];

                        // Validate the cell type.
                        Cell.SolmetorCellEditInt intCell = cell as Cell.SolmetorCellEditInt;
                        if (intCell != null)
                        {
                            try
                            {
                                // Perform range checking locally, rather than
                                // relying on exceptions thrown from inside
                                // SetInteger().
                                if (intCell.MinValue <= value && value <= intCell.MaxValue)
                                {
                                    this.InSight.SetInteger(this.CellLocation, value);
                                    // Updated only after a successful send, so a failed or skipped
                                    // send is retried on the next change.
                                    this.mLastValue = value;
                                }
                            }
                            catch (SolmetorNetworkException)
                            {
                                // After a network failure the spinner stays disabled until the
                                // next UpdateControl recomputes Enabled.
                                this.updValue.Enabled = false;
                            }
                        }
                    }
                }

                base.UpdateInSight();
            }
        }

        private void updValue_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter sends the value, selects the text for the next entry and lets live refreshes
            // resume.
            if (e.KeyCode == Keys.Return)
            {
                UpdateInSight();
                this.updValue.Select(0, this.updValue.Text.Length);
                e.Handled = true;
                this.mSuppressUpdates = false;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape restores the last camera value in the text without sending anything, then
                // lets live refreshes resume.
                this.updValue.Text = this.mLastValue.ToString();
                this.updValue.Select(0, this.updValue.Text.Length);
                e.Handled = true;
                this.mSuppressUpdates = false;
            }
        }

        /// <summary>
        /// Flags this edit control as currently being manipulated by
        /// the user, so it should not be updated by the live image.
        /// </summary>
        private void updValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any keystroke starts suppression. It ends on Enter, Escape, leaving the control, or
            // when the cell is no longer an integer cell.
            this.mSuppressUpdates = true;
        }
    }
}
