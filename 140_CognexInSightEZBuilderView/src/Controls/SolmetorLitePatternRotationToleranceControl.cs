/*
 * Two rotation-tolerance track bars sit side by side in a two-column table: the left one is built
 * in negative mode and the right one in positive mode. Write-only properties give both bars the
 * same InSight, cell location and graphic cell location, so they read and write one shared integer
 * cell. When either bar is dragged, its TrackBarValueChanged handler pushes the new magnitude into
 * the other bar so the two stay mirrored. Each bar's InSightValueChanged is re-raised as this
 * control's own event, and Dispose unhooks all four handlers before the components are released.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Cognex.Explorer.Framework.Common;
using Cognex.Explorer.Framework;
using Cognex.InSight.Cell;
using Cognex.InSight.EZBuilderView.Properties;
using Cognex.InSight.EZBuilderView.Tools;
using Cognex.InSight.Extensions;
using Cognex.InSight.Graphic;
using Cognex.Explorer.Framework.Resources;
using Telerik.WinControls.UI;

namespace Cognex.InSight.EZBuilderView.Controls
{
    /// <summary>
    /// Control to specify a angle tolerance of a pattern tool using two modified track bars.
    /// </summary>
    public class SolmetorLitePatternRotationToleranceControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tlpMain;

        private readonly SolmetorLitePatternRotationToleranceTrackBarControl mTrbNegative;
        private readonly SolmetorLitePatternRotationToleranceTrackBarControl mTrbPositive;

        #region Public events

        /// <summary>
        /// Occurs when the track bar value has changed.
        /// </summary>
        public event EventHandler InSightValueChanged;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of SolmetorLitePatternRotationToleranceControl.
        /// </summary>
        public SolmetorLitePatternRotationToleranceControl()
        {
            InitializeComponent();

            // Passing true builds the negative-side bar, whose raw position is reversed against
            // its maximum; it goes in column 0, left of the positive bar in column 1.
            mTrbNegative = new SolmetorLitePatternRotationToleranceTrackBarControl(true);
            mTrbNegative.Dock = DockStyle.Fill;
            mTrbNegative.AutoSize = true;
            // The two subscriptions do different jobs: TrackBarValueChanged drives mirroring into
            // the partner bar, and InSightValueChanged is only forwarded to this control's
            // listeners.
            mTrbNegative.TrackBarValueChanged += mTrbNegative_TrackBarValueChanged;
            mTrbNegative.InSightValueChanged += mTrbNegative_InSightValueChanged;
            tlpMain.Controls.Add(mTrbNegative, 0, 0);

            mTrbPositive = new SolmetorLitePatternRotationToleranceTrackBarControl();
            mTrbPositive.Dock = DockStyle.Fill;
            mTrbPositive.AutoSize = true;
            mTrbPositive.TrackBarValueChanged += mTrbPositive_TrackBarValueChanged;
            mTrbPositive.InSightValueChanged += mTrbPositive_InSightValueChanged;
            tlpMain.Controls.Add(mTrbPositive, 1, 0);
        }

        #endregion

        #region Private disposing methods

        /// <summary>
        /// Releases the unmanaged resources used by the SolmetorLitePatternRotationToleranceControl and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing"> True to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (mTrbNegative != null))
            {
                mTrbNegative.TrackBarValueChanged -= mTrbNegative_TrackBarValueChanged;
                mTrbNegative.InSightValueChanged -= mTrbNegative_InSightValueChanged;
            }

            if (disposing && (mTrbPositive != null))
            {
                mTrbPositive.TrackBarValueChanged -= mTrbPositive_TrackBarValueChanged;
                mTrbPositive.InSightValueChanged -= mTrbPositive_InSightValueChanged;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Private event methods

        private void mTrbPositive_InSightValueChanged(object sender, EventArgs e)
        {
            FireInSightValueChanged();
        }

        private void mTrbNegative_InSightValueChanged(object sender, EventArgs e)
        {
            FireInSightValueChanged();
        }

        /// <summary>
        /// NewValue is the tolerance magnitude, and the negative bar turns it back into its
        /// reversed position: with maximum 180, a positive setting of 10 puts the negative bar's
        /// raw value at 170. The partner records that position as already synced, so only the bar
        /// the user moved writes to the sensor.
        /// </summary>
        private void mTrbPositive_TrackBarValueChanged(object sender, SolmetorLitePatternRotationToleranceTrackBarControl.TrackBarValueChangedEventArgs e)
        {
            mTrbNegative.UpdateValue(e.NewValue);
        }

        /// <summary>
        /// The same mirroring runs the other way: a negative bar at raw 170 with maximum 180
        /// reports 10, and the positive bar is set to 10.
        /// </summary>
        private void mTrbNegative_TrackBarValueChanged(object sender, SolmetorLitePatternRotationToleranceTrackBarControl.TrackBarValueChangedEventArgs e)
        {
            mTrbPositive.UpdateValue(e.NewValue);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Both bars get the same cell, so the two sides edit one integer tolerance value rather
        /// than two separate limits.
        /// </summary>
        public SolmetorCellLocation CellLocation
        {
            set
            {
                mTrbNegative.CellLocation = value;
                mTrbPositive.CellLocation = value;
            }
        }

        /// <summary>
        /// Setting this on a bar makes it reload its value and its thumbnail image.
        /// </summary>
        public SolmetorCellLocation GraphicCellLocation
        {
            set
            {
                mTrbNegative.GraphicCellLocation = value;
                mTrbPositive.GraphicCellLocation = value;
            }
        }

        public SolmetorInSight InSight
        {
            set
            {
                mTrbNegative.InSight = value;
                mTrbPositive.InSight = value;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// The delegate is copied into a local before the null check, so a handler removed between
        /// the check and the call cannot cause a null reference.
        /// </summary>
        private void FireInSightValueChanged()
        {
            EventHandler handler = InSightValueChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Private designer methods

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.AutoSize = true;
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 1;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 93F));
            this.tlpMain.Size = new System.Drawing.Size(100, 20);
            this.tlpMain.TabIndex = 0;
            // 
            // SolmetorPatternToolAngleToleranceControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.tlpMain);
            this.Name = "SolmetorPatternToolAngleToleranceControl";
            this.Size = new System.Drawing.Size(100, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
