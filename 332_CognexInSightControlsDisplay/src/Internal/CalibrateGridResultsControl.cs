/*
 * A Windows Forms results page for a grid calibration step: it shows features found, average and
 * maximum error in labels, a per-feature data list and a calibrating panel. The constructor builds
 * the designer labels, lays them out with PlaceControls, then creates a CalibrateGridError area
 * below the error rows and a hidden CalibrationDataList. A controller handed in through Initialize
 * drives the view through the ICalibrateGridResultsView members, and resizes are passed back to
 * it. Numeric getters parse the label text back, so what a getter returns is whatever a setter
 * last wrote.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Cognex.InSight;
using Cognex.InSight.Controls;
using System.Resources;

namespace Cognex.InSight.Controls.Display.Internal
{
	internal class CalibrateGridResultsControl : Cognex.InSight.Controls.Display.Internal.CalibrateGridControl, ICalibrateGridResultsView
	{
		private ICalibrateGridResultsController mController;
        private System.Windows.Forms.Label lblMaxErrorUnits;
        private System.Windows.Forms.Label lblAvgErrorUnits;
        private System.Windows.Forms.Label lblMaxError;
        private System.Windows.Forms.Label lblAvgError;
        private System.Windows.Forms.Label lblFeatureFound;
        private System.Windows.Forms.Label lblMaxErrorLabel;
        private System.Windows.Forms.Label lblAvgErrorLabel;
        private System.Windows.Forms.Label lblFeaturesFoundLabel;
        private System.Windows.Forms.Label lblResults;
        private CalibrationDataList mDataList;
		private CalibrateGridError calError;
        private Panel pnlCalibrating;
        private Label lblCalibrating;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

		/// <summary>
		/// ControlSize supplies only the height of the error area, which spans the full width from
		/// the bottom of the maximum-error caption down to that height; for example a caption
		/// bottom of 90 and a height of 300 gives the rectangle (0, 90, Width, 210). PlaceControls
		/// must run first so that Bottom reflects the laid-out position.
		/// </summary>
		public CalibrateGridResultsControl(Rectangle ControlSize)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            PlaceControls();

			calError = new CalibrateGridError(new Rectangle(0, lblMaxErrorLabel.Bottom, this.Width, ControlSize.Height-lblMaxErrorLabel.Bottom), this);
			calError.BackColor = this.BackColor;
			
			mDataList = new CalibrationDataList();
			mDataList.CalibratedLabel = Strings.CalibGridWorld()+Strings.NL(" {0}");
			// The list stays hidden until the DataArea setter has given it a position and size.
			mDataList.Visible = false;
			this.Controls.Add(mDataList);		
		}

		public override string Step
		{
			get
			{
				return lblResults.Text;
			}
			set
			{
				lblResults.Text = value;
			}
		}

		Rectangle mDataArea;
		public Rectangle DataArea
		{
			get 
			{
				return mDataArea;
			}
			set
			{
				// The list is inset 10 pixels on every side, so a DataArea of (0, 100, 400, 200)
				// places it at (10, 110) with size 380 by 180; any assignment also makes it
				// visible.
				mDataArea = value;
				mDataList.Top = mDataArea.Top+10;
				mDataList.Left = mDataArea.Left+10;
				mDataList.Width = mDataArea.Width-20;
				mDataList.Height = mDataArea.Height-20;
				mDataList.Visible = true;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				mDataList.Display = null;
				mController = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        #region Designer

        /// <summary>
        /// Stacks the caption labels 10 pixels apart under the step title and tracks the largest
        /// right edge among them, so all three value labels are aligned against the same edge. It
        /// runs again on every Paint call.
        /// </summary>
        private void PlaceControls()
        {
            int largestW = 0;
            lblResults.Location = new Point(4, 4);

            lblFeaturesFoundLabel.Location = new Point(8, lblResults.Bottom+10);
            if (lblFeaturesFoundLabel.Right > largestW)
                largestW = lblFeaturesFoundLabel.Right;

            lblAvgErrorLabel.Location = new Point(8, lblFeaturesFoundLabel.Bottom+10);
            if (lblAvgErrorLabel.Right > largestW)
                largestW = lblAvgErrorLabel.Right;

            lblMaxErrorLabel.Location = new Point(8, lblAvgErrorLabel.Bottom+10);
            if (lblMaxErrorLabel.Right > largestW)
                largestW = lblMaxErrorLabel.Right;

            AlignControls(lblFeaturesFoundLabel, lblFeatureFound, largestW);
            AlignControls(lblAvgErrorLabel, lblAvgError, largestW);
            AlignControls(lblMaxErrorLabel, lblMaxError, largestW);

            // Unit labels are aligned against their own value label's right edge rather than the
            // shared caption edge.
            AlignControls(lblAvgError, lblAvgErrorUnits, lblAvgError.Right);
            AlignControls(lblMaxError, lblMaxErrorUnits, lblMaxError.Right);

            // The calibrating panel sits 10 pixels below the maximum-error value, inset 10 pixels
            // from each side.
            pnlCalibrating.Top = lblMaxError.Top + lblMaxError.Height + 10;
            pnlCalibrating.Left = 10;
            pnlCalibrating.Width = this.Width - 20;
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CalibrateGridResultsControl));
            this.lblMaxErrorUnits = new System.Windows.Forms.Label();
            this.lblAvgErrorUnits = new System.Windows.Forms.Label();
            this.lblMaxError = new System.Windows.Forms.Label();
            this.lblAvgError = new System.Windows.Forms.Label();
            this.lblFeatureFound = new System.Windows.Forms.Label();
            this.lblMaxErrorLabel = new System.Windows.Forms.Label();
            this.lblAvgErrorLabel = new System.Windows.Forms.Label();
            this.lblFeaturesFoundLabel = new System.Windows.Forms.Label();
            this.lblResults = new System.Windows.Forms.Label();
            this.pnlCalibrating = new System.Windows.Forms.Panel();
            this.lblCalibrating = new System.Windows.Forms.Label();
            this.pnlCalibrating.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMaxErrorUnits
            // 
            this.lblMaxErrorUnits.AccessibleDescription = resources.GetString("lblMaxErrorUnits.AccessibleDescription");
            this.lblMaxErrorUnits.AccessibleName = resources.GetString("lblMaxErrorUnits.AccessibleName");
            this.lblMaxErrorUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaxErrorUnits.Anchor")));
            this.lblMaxErrorUnits.AutoSize = ((bool)(resources.GetObject("lblMaxErrorUnits.AutoSize")));
            this.lblMaxErrorUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaxErrorUnits.Dock")));
            this.lblMaxErrorUnits.Enabled = ((bool)(resources.GetObject("lblMaxErrorUnits.Enabled")));
            this.lblMaxErrorUnits.Font = ((System.Drawing.Font)(resources.GetObject("lblMaxErrorUnits.Font")));
            this.lblMaxErrorUnits.Image = ((System.Drawing.Image)(resources.GetObject("lblMaxErrorUnits.Image")));
            this.lblMaxErrorUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxErrorUnits.ImageAlign")));
            this.lblMaxErrorUnits.ImageIndex = ((int)(resources.GetObject("lblMaxErrorUnits.ImageIndex")));
            this.lblMaxErrorUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaxErrorUnits.ImeMode")));
            this.lblMaxErrorUnits.Location = ((System.Drawing.Point)(resources.GetObject("lblMaxErrorUnits.Location")));
            this.lblMaxErrorUnits.Name = "lblMaxErrorUnits";
            this.lblMaxErrorUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaxErrorUnits.RightToLeft")));
            this.lblMaxErrorUnits.Size = ((System.Drawing.Size)(resources.GetObject("lblMaxErrorUnits.Size")));
            this.lblMaxErrorUnits.TabIndex = ((int)(resources.GetObject("lblMaxErrorUnits.TabIndex")));
            this.lblMaxErrorUnits.Text = resources.GetString("lblMaxErrorUnits.Text");
            this.lblMaxErrorUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxErrorUnits.TextAlign")));
            this.lblMaxErrorUnits.Visible = ((bool)(resources.GetObject("lblMaxErrorUnits.Visible")));
            // 
            // lblAvgErrorUnits
            // 
            this.lblAvgErrorUnits.AccessibleDescription = resources.GetString("lblAvgErrorUnits.AccessibleDescription");
            this.lblAvgErrorUnits.AccessibleName = resources.GetString("lblAvgErrorUnits.AccessibleName");
            this.lblAvgErrorUnits.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAvgErrorUnits.Anchor")));
            this.lblAvgErrorUnits.AutoSize = ((bool)(resources.GetObject("lblAvgErrorUnits.AutoSize")));
            this.lblAvgErrorUnits.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAvgErrorUnits.Dock")));
            this.lblAvgErrorUnits.Enabled = ((bool)(resources.GetObject("lblAvgErrorUnits.Enabled")));
            this.lblAvgErrorUnits.Font = ((System.Drawing.Font)(resources.GetObject("lblAvgErrorUnits.Font")));
            this.lblAvgErrorUnits.Image = ((System.Drawing.Image)(resources.GetObject("lblAvgErrorUnits.Image")));
            this.lblAvgErrorUnits.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAvgErrorUnits.ImageAlign")));
            this.lblAvgErrorUnits.ImageIndex = ((int)(resources.GetObject("lblAvgErrorUnits.ImageIndex")));
            this.lblAvgErrorUnits.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAvgErrorUnits.ImeMode")));
            this.lblAvgErrorUnits.Location = ((System.Drawing.Point)(resources.GetObject("lblAvgErrorUnits.Location")));
            this.lblAvgErrorUnits.Name = "lblAvgErrorUnits";
            this.lblAvgErrorUnits.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAvgErrorUnits.RightToLeft")));
            this.lblAvgErrorUnits.Size = ((System.Drawing.Size)(resources.GetObject("lblAvgErrorUnits.Size")));
            this.lblAvgErrorUnits.TabIndex = ((int)(resources.GetObject("lblAvgErrorUnits.TabIndex")));
            this.lblAvgErrorUnits.Text = resources.GetString("lblAvgErrorUnits.Text");
            this.lblAvgErrorUnits.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAvgErrorUnits.TextAlign")));
            this.lblAvgErrorUnits.Visible = ((bool)(resources.GetObject("lblAvgErrorUnits.Visible")));
            // 
            // lblMaxError
            // 
            this.lblMaxError.AccessibleDescription = resources.GetString("lblMaxError.AccessibleDescription");
            this.lblMaxError.AccessibleName = resources.GetString("lblMaxError.AccessibleName");
            this.lblMaxError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaxError.Anchor")));
            this.lblMaxError.AutoSize = ((bool)(resources.GetObject("lblMaxError.AutoSize")));
            this.lblMaxError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblMaxError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaxError.Dock")));
            this.lblMaxError.Enabled = ((bool)(resources.GetObject("lblMaxError.Enabled")));
            this.lblMaxError.Font = ((System.Drawing.Font)(resources.GetObject("lblMaxError.Font")));
            this.lblMaxError.Image = ((System.Drawing.Image)(resources.GetObject("lblMaxError.Image")));
            this.lblMaxError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxError.ImageAlign")));
            this.lblMaxError.ImageIndex = ((int)(resources.GetObject("lblMaxError.ImageIndex")));
            this.lblMaxError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaxError.ImeMode")));
            this.lblMaxError.Location = ((System.Drawing.Point)(resources.GetObject("lblMaxError.Location")));
            this.lblMaxError.Name = "lblMaxError";
            this.lblMaxError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaxError.RightToLeft")));
            this.lblMaxError.Size = ((System.Drawing.Size)(resources.GetObject("lblMaxError.Size")));
            this.lblMaxError.TabIndex = ((int)(resources.GetObject("lblMaxError.TabIndex")));
            this.lblMaxError.Text = resources.GetString("lblMaxError.Text");
            this.lblMaxError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxError.TextAlign")));
            this.lblMaxError.Visible = ((bool)(resources.GetObject("lblMaxError.Visible")));
            // 
            // lblAvgError
            // 
            this.lblAvgError.AccessibleDescription = resources.GetString("lblAvgError.AccessibleDescription");
            this.lblAvgError.AccessibleName = resources.GetString("lblAvgError.AccessibleName");
            this.lblAvgError.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAvgError.Anchor")));
            this.lblAvgError.AutoSize = ((bool)(resources.GetObject("lblAvgError.AutoSize")));
            this.lblAvgError.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblAvgError.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAvgError.Dock")));
            this.lblAvgError.Enabled = ((bool)(resources.GetObject("lblAvgError.Enabled")));
            this.lblAvgError.Font = ((System.Drawing.Font)(resources.GetObject("lblAvgError.Font")));
            this.lblAvgError.Image = ((System.Drawing.Image)(resources.GetObject("lblAvgError.Image")));
            this.lblAvgError.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAvgError.ImageAlign")));
            this.lblAvgError.ImageIndex = ((int)(resources.GetObject("lblAvgError.ImageIndex")));
            this.lblAvgError.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAvgError.ImeMode")));
            this.lblAvgError.Location = ((System.Drawing.Point)(resources.GetObject("lblAvgError.Location")));
            this.lblAvgError.Name = "lblAvgError";
            this.lblAvgError.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAvgError.RightToLeft")));
            this.lblAvgError.Size = ((System.Drawing.Size)(resources.GetObject("lblAvgError.Size")));
            this.lblAvgError.TabIndex = ((int)(resources.GetObject("lblAvgError.TabIndex")));
            this.lblAvgError.Text = resources.GetString("lblAvgError.Text");
            this.lblAvgError.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAvgError.TextAlign")));
            this.lblAvgError.Visible = ((bool)(resources.GetObject("lblAvgError.Visible")));
            // 
            // lblFeatureFound
            // 
            this.lblFeatureFound.AccessibleDescription = resources.GetString("lblFeatureFound.AccessibleDescription");
            this.lblFeatureFound.AccessibleName = resources.GetString("lblFeatureFound.AccessibleName");
            this.lblFeatureFound.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFeatureFound.Anchor")));
            this.lblFeatureFound.AutoSize = ((bool)(resources.GetObject("lblFeatureFound.AutoSize")));
            this.lblFeatureFound.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblFeatureFound.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFeatureFound.Dock")));
            this.lblFeatureFound.Enabled = ((bool)(resources.GetObject("lblFeatureFound.Enabled")));
            this.lblFeatureFound.Font = ((System.Drawing.Font)(resources.GetObject("lblFeatureFound.Font")));
            this.lblFeatureFound.Image = ((System.Drawing.Image)(resources.GetObject("lblFeatureFound.Image")));
            this.lblFeatureFound.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeatureFound.ImageAlign")));
            this.lblFeatureFound.ImageIndex = ((int)(resources.GetObject("lblFeatureFound.ImageIndex")));
            this.lblFeatureFound.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFeatureFound.ImeMode")));
            this.lblFeatureFound.Location = ((System.Drawing.Point)(resources.GetObject("lblFeatureFound.Location")));
            this.lblFeatureFound.Name = "lblFeatureFound";
            this.lblFeatureFound.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFeatureFound.RightToLeft")));
            this.lblFeatureFound.Size = ((System.Drawing.Size)(resources.GetObject("lblFeatureFound.Size")));
            this.lblFeatureFound.TabIndex = ((int)(resources.GetObject("lblFeatureFound.TabIndex")));
            this.lblFeatureFound.Text = resources.GetString("lblFeatureFound.Text");
            this.lblFeatureFound.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeatureFound.TextAlign")));
            this.lblFeatureFound.Visible = ((bool)(resources.GetObject("lblFeatureFound.Visible")));
            // 
            // lblMaxErrorLabel
            // 
            this.lblMaxErrorLabel.AccessibleDescription = resources.GetString("lblMaxErrorLabel.AccessibleDescription");
            this.lblMaxErrorLabel.AccessibleName = resources.GetString("lblMaxErrorLabel.AccessibleName");
            this.lblMaxErrorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblMaxErrorLabel.Anchor")));
            this.lblMaxErrorLabel.AutoSize = ((bool)(resources.GetObject("lblMaxErrorLabel.AutoSize")));
            this.lblMaxErrorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblMaxErrorLabel.Dock")));
            this.lblMaxErrorLabel.Enabled = ((bool)(resources.GetObject("lblMaxErrorLabel.Enabled")));
            this.lblMaxErrorLabel.Font = ((System.Drawing.Font)(resources.GetObject("lblMaxErrorLabel.Font")));
            this.lblMaxErrorLabel.Image = ((System.Drawing.Image)(resources.GetObject("lblMaxErrorLabel.Image")));
            this.lblMaxErrorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxErrorLabel.ImageAlign")));
            this.lblMaxErrorLabel.ImageIndex = ((int)(resources.GetObject("lblMaxErrorLabel.ImageIndex")));
            this.lblMaxErrorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblMaxErrorLabel.ImeMode")));
            this.lblMaxErrorLabel.Location = ((System.Drawing.Point)(resources.GetObject("lblMaxErrorLabel.Location")));
            this.lblMaxErrorLabel.Name = "lblMaxErrorLabel";
            this.lblMaxErrorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMaxErrorLabel.RightToLeft")));
            this.lblMaxErrorLabel.Size = ((System.Drawing.Size)(resources.GetObject("lblMaxErrorLabel.Size")));
            this.lblMaxErrorLabel.TabIndex = ((int)(resources.GetObject("lblMaxErrorLabel.TabIndex")));
            this.lblMaxErrorLabel.Text = resources.GetString("lblMaxErrorLabel.Text");
            this.lblMaxErrorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMaxErrorLabel.TextAlign")));
            this.lblMaxErrorLabel.Visible = ((bool)(resources.GetObject("lblMaxErrorLabel.Visible")));
            // 
            // lblAvgErrorLabel
            // 
            this.lblAvgErrorLabel.AccessibleDescription = resources.GetString("lblAvgErrorLabel.AccessibleDescription");
            this.lblAvgErrorLabel.AccessibleName = resources.GetString("lblAvgErrorLabel.AccessibleName");
            this.lblAvgErrorLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblAvgErrorLabel.Anchor")));
            this.lblAvgErrorLabel.AutoSize = ((bool)(resources.GetObject("lblAvgErrorLabel.AutoSize")));
            this.lblAvgErrorLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblAvgErrorLabel.Dock")));
            this.lblAvgErrorLabel.Enabled = ((bool)(resources.GetObject("lblAvgErrorLabel.Enabled")));
            this.lblAvgErrorLabel.Font = ((System.Drawing.Font)(resources.GetObject("lblAvgErrorLabel.Font")));
            this.lblAvgErrorLabel.Image = ((System.Drawing.Image)(resources.GetObject("lblAvgErrorLabel.Image")));
            this.lblAvgErrorLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAvgErrorLabel.ImageAlign")));
            this.lblAvgErrorLabel.ImageIndex = ((int)(resources.GetObject("lblAvgErrorLabel.ImageIndex")));
            this.lblAvgErrorLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblAvgErrorLabel.ImeMode")));
            this.lblAvgErrorLabel.Location = ((System.Drawing.Point)(resources.GetObject("lblAvgErrorLabel.Location")));
            this.lblAvgErrorLabel.Name = "lblAvgErrorLabel";
            this.lblAvgErrorLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAvgErrorLabel.RightToLeft")));
            this.lblAvgErrorLabel.Size = ((System.Drawing.Size)(resources.GetObject("lblAvgErrorLabel.Size")));
            this.lblAvgErrorLabel.TabIndex = ((int)(resources.GetObject("lblAvgErrorLabel.TabIndex")));
            this.lblAvgErrorLabel.Text = resources.GetString("lblAvgErrorLabel.Text");
            this.lblAvgErrorLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAvgErrorLabel.TextAlign")));
            this.lblAvgErrorLabel.Visible = ((bool)(resources.GetObject("lblAvgErrorLabel.Visible")));
            // 
            // lblFeaturesFoundLabel
            // 
            this.lblFeaturesFoundLabel.AccessibleDescription = resources.GetString("lblFeaturesFoundLabel.AccessibleDescription");
            this.lblFeaturesFoundLabel.AccessibleName = resources.GetString("lblFeaturesFoundLabel.AccessibleName");
            this.lblFeaturesFoundLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFeaturesFoundLabel.Anchor")));
            this.lblFeaturesFoundLabel.AutoSize = ((bool)(resources.GetObject("lblFeaturesFoundLabel.AutoSize")));
            this.lblFeaturesFoundLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFeaturesFoundLabel.Dock")));
            this.lblFeaturesFoundLabel.Enabled = ((bool)(resources.GetObject("lblFeaturesFoundLabel.Enabled")));
            this.lblFeaturesFoundLabel.Font = ((System.Drawing.Font)(resources.GetObject("lblFeaturesFoundLabel.Font")));
            this.lblFeaturesFoundLabel.Image = ((System.Drawing.Image)(resources.GetObject("lblFeaturesFoundLabel.Image")));
            this.lblFeaturesFoundLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeaturesFoundLabel.ImageAlign")));
            this.lblFeaturesFoundLabel.ImageIndex = ((int)(resources.GetObject("lblFeaturesFoundLabel.ImageIndex")));
            this.lblFeaturesFoundLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFeaturesFoundLabel.ImeMode")));
            this.lblFeaturesFoundLabel.Location = ((System.Drawing.Point)(resources.GetObject("lblFeaturesFoundLabel.Location")));
            this.lblFeaturesFoundLabel.Name = "lblFeaturesFoundLabel";
            this.lblFeaturesFoundLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFeaturesFoundLabel.RightToLeft")));
            this.lblFeaturesFoundLabel.Size = ((System.Drawing.Size)(resources.GetObject("lblFeaturesFoundLabel.Size")));
            this.lblFeaturesFoundLabel.TabIndex = ((int)(resources.GetObject("lblFeaturesFoundLabel.TabIndex")));
            this.lblFeaturesFoundLabel.Text = resources.GetString("lblFeaturesFoundLabel.Text");
            this.lblFeaturesFoundLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFeaturesFoundLabel.TextAlign")));
            this.lblFeaturesFoundLabel.Visible = ((bool)(resources.GetObject("lblFeaturesFoundLabel.Visible")));
            // 
            // lblResults
            // 
            this.lblResults.AccessibleDescription = resources.GetString("lblResults.AccessibleDescription");
            this.lblResults.AccessibleName = resources.GetString("lblResults.AccessibleName");
            this.lblResults.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblResults.Anchor")));
            this.lblResults.AutoSize = ((bool)(resources.GetObject("lblResults.AutoSize")));
            this.lblResults.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblResults.Dock")));
            this.lblResults.Enabled = ((bool)(resources.GetObject("lblResults.Enabled")));
            this.lblResults.Font = ((System.Drawing.Font)(resources.GetObject("lblResults.Font")));
            this.lblResults.Image = ((System.Drawing.Image)(resources.GetObject("lblResults.Image")));
            this.lblResults.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblResults.ImageAlign")));
            this.lblResults.ImageIndex = ((int)(resources.GetObject("lblResults.ImageIndex")));
            this.lblResults.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblResults.ImeMode")));
            this.lblResults.Location = ((System.Drawing.Point)(resources.GetObject("lblResults.Location")));
            this.lblResults.Name = "lblResults";
            this.lblResults.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblResults.RightToLeft")));
            this.lblResults.Size = ((System.Drawing.Size)(resources.GetObject("lblResults.Size")));
            this.lblResults.TabIndex = ((int)(resources.GetObject("lblResults.TabIndex")));
            this.lblResults.Text = resources.GetString("lblResults.Text");
            this.lblResults.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblResults.TextAlign")));
            this.lblResults.Visible = ((bool)(resources.GetObject("lblResults.Visible")));
            // 
            // pnlCalibrating
            // 
            this.pnlCalibrating.AccessibleDescription = resources.GetString("pnlCalibrating.AccessibleDescription");
            this.pnlCalibrating.AccessibleName = resources.GetString("pnlCalibrating.AccessibleName");
            this.pnlCalibrating.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnlCalibrating.Anchor")));
            this.pnlCalibrating.AutoScroll = ((bool)(resources.GetObject("pnlCalibrating.AutoScroll")));
            this.pnlCalibrating.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnlCalibrating.AutoScrollMargin")));
            this.pnlCalibrating.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnlCalibrating.AutoScrollMinSize")));
            this.pnlCalibrating.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlCalibrating.BackgroundImage")));
            this.pnlCalibrating.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCalibrating.Controls.Add(this.lblCalibrating);
            this.pnlCalibrating.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnlCalibrating.Dock")));
            this.pnlCalibrating.Enabled = ((bool)(resources.GetObject("pnlCalibrating.Enabled")));
            this.pnlCalibrating.Font = ((System.Drawing.Font)(resources.GetObject("pnlCalibrating.Font")));
            this.pnlCalibrating.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnlCalibrating.ImeMode")));
            this.pnlCalibrating.Location = ((System.Drawing.Point)(resources.GetObject("pnlCalibrating.Location")));
            this.pnlCalibrating.Name = "pnlCalibrating";
            this.pnlCalibrating.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnlCalibrating.RightToLeft")));
            this.pnlCalibrating.Size = ((System.Drawing.Size)(resources.GetObject("pnlCalibrating.Size")));
            this.pnlCalibrating.TabIndex = ((int)(resources.GetObject("pnlCalibrating.TabIndex")));
            this.pnlCalibrating.Text = resources.GetString("pnlCalibrating.Text");
            this.pnlCalibrating.Visible = ((bool)(resources.GetObject("pnlCalibrating.Visible")));
            // 
            // lblCalibrating
            // 
            this.lblCalibrating.AccessibleDescription = resources.GetString("lblCalibrating.AccessibleDescription");
            this.lblCalibrating.AccessibleName = resources.GetString("lblCalibrating.AccessibleName");
            this.lblCalibrating.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblCalibrating.Anchor")));
            this.lblCalibrating.AutoSize = ((bool)(resources.GetObject("lblCalibrating.AutoSize")));
            this.lblCalibrating.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblCalibrating.Dock")));
            this.lblCalibrating.Enabled = ((bool)(resources.GetObject("lblCalibrating.Enabled")));
            this.lblCalibrating.Font = ((System.Drawing.Font)(resources.GetObject("lblCalibrating.Font")));
            this.lblCalibrating.Image = ((System.Drawing.Image)(resources.GetObject("lblCalibrating.Image")));
            this.lblCalibrating.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCalibrating.ImageAlign")));
            this.lblCalibrating.ImageIndex = ((int)(resources.GetObject("lblCalibrating.ImageIndex")));
            this.lblCalibrating.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblCalibrating.ImeMode")));
            this.lblCalibrating.Location = ((System.Drawing.Point)(resources.GetObject("lblCalibrating.Location")));
            this.lblCalibrating.Name = "lblCalibrating";
            this.lblCalibrating.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCalibrating.RightToLeft")));
            this.lblCalibrating.Size = ((System.Drawing.Size)(resources.GetObject("lblCalibrating.Size")));
            this.lblCalibrating.TabIndex = ((int)(resources.GetObject("lblCalibrating.TabIndex")));
            this.lblCalibrating.Text = resources.GetString("lblCalibrating.Text");
            this.lblCalibrating.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCalibrating.TextAlign")));
            this.lblCalibrating.Visible = ((bool)(resources.GetObject("lblCalibrating.Visible")));
            // 
            // CalibrateGridResultsControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.pnlCalibrating);
            this.Controls.Add(this.lblMaxErrorUnits);
            this.Controls.Add(this.lblAvgErrorUnits);
            this.Controls.Add(this.lblMaxError);
            this.Controls.Add(this.lblAvgError);
            this.Controls.Add(this.lblFeatureFound);
            this.Controls.Add(this.lblMaxErrorLabel);
            this.Controls.Add(this.lblAvgErrorLabel);
            this.Controls.Add(this.lblFeaturesFoundLabel);
            this.Controls.Add(this.lblResults);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "CalibrateGridResultsControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.SizeChanged += new System.EventHandler(this.CalibrateGridResultsControl_SizeChanged);
            this.pnlCalibrating.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		/// <summary>
		/// Until this runs, mController is null and resize events are ignored.
		/// </summary>
		void ICalibrateGridResultsView.Initialize(ICalibrateGridResultsController controller)
		{
			mController = controller;
			this.Invalidate();
		}

		int ICalibrateGridResultsView.FeaturesFound
		{ 
			get
			{
				return Convert.ToInt32(lblFeatureFound.Text); 
			} 
			set
			{ 
				// A negative count clears the label instead of showing a number.
				if (value >= 0)
				{
					lblFeatureFound.Text = value.ToString();
				}
				else
				{
					lblFeatureFound.Text = "";
				}
			}
		}

		double ICalibrateGridResultsView.AvgError
		{
			get
			{
				return Convert.ToDouble(lblAvgError.Text);
			}
			set
			{
				if (value >= 0)
				{
					lblAvgError.Text = value.ToString(Strings.NL("0.000"));
				}
				else
				{
					lblAvgError.Text = Strings.NL("");
				}
				
				// Only the average error is forwarded to the error area, including negative
				// values, and the control is then invalidated to repaint it.
				calError.AverageError = value;
				this.Invalidate();
			}
		}
	
		double ICalibrateGridResultsView.MaxError
		{
			get
			{
				return Convert.ToDouble(lblMaxError.Text);
			}
			set
			{
				if (value >= 0)
				{
					lblMaxError.Text = value.ToString(Strings.NL("0.000"));
				}
				else
				{
					lblMaxError.Text = Strings.NL("");
				}
			}
		}

		/// <summary>
		/// This shares lblFeatureFound with FeaturesFound, so whichever property is set last
		/// decides the shown text.
		/// </summary>
		int ICalibrateGridResultsView.TotalFeatures
		{
			get
			{
				return Convert.ToInt32(lblFeatureFound.Text);
			}
			set
			{
				if (value >= 0)
				{
					lblFeatureFound.Text = value.ToString();
				}
				else
				{
					lblFeatureFound.Text = Strings.NL("");
				}
			}
		}

		Control ICalibrateGridResultsView.GetBarControl()
		{
			return this;
		}

		int ICalibrateGridResultsView.GetBottomControl()
		{
			return lblMaxError.Bottom;
		}

		/// <summary>
		/// The object must be a double[,] or null; null also disables the list.
		/// </summary>
		void ICalibrateGridResultsView.ShowResults(object features)
		{
			mDataList.Features = (double[,])features;
			mDataList.Enabled = (features != null);
		}

		void ICalibrateGridResultsView.Paint()
		{
			PlaceControls();

			// Keeps the error area as wide as the control after a resize.
			if (calError != null && calError.Width != this.Width)
	        {
		        calError.Width = this.Width;
	        }
        }

		void ICalibrateGridResultsView.HideResults()
		{
			mDataList.Features = null;
			mDataList.Enabled = false;			
		}

		private void CalibrateGridResultsControl_SizeChanged(object sender, System.EventArgs e)
		{
			if (mController != null) mController.SizeChanged();
		}

        bool ICalibrateGridResultsView.ShowCalibrating
        {
            get
            {
                return pnlCalibrating.Visible;
            }
            set
            {
                pnlCalibrating.Visible = value;
                // Refresh repaints at once rather than waiting for the next paint message, so the
                // panel change is visible immediately.
                this.Refresh();
            }
        }

        SolmetorInSightDisplay ICalibrateGridResultsView.Display
        {
            get
            {
                return mDataList.Display;
            }
            set
            {
                mDataList.Display = value;
            }
        }
    }
}
