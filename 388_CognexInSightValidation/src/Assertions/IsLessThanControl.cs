/*
 * Edits the single upper limit of an IsLessThan assertion with one spinner next to the tag label,
 * and pushes each change into the assertion's Limit. The assertion and the device are assigned
 * separately, and GetEditControl does so in that order. The tag's tooltip shows the cell's text
 * once both are set and is refreshed on each ResultsChanged event.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Validation.Assertions;
using Cognex.InSight;

namespace Cognex.InSight.Validation.Assertions
{
	public class IsLessThanControl : UserControl
	{
		private IsLessThan mLessThanAssertion;

		public IsLessThanControl()
		{
			InitializeComponent();
		}

		public IsLessThan LessThanAssertion
		{
			get
			{
				return mLessThanAssertion;
			}
			set
			{
				// The field is assigned before updMax, so the ValueChanged handler writes through
				// to this assertion. Limit must lie within updMax's Minimum and Maximum or the
				// assignment throws.
				mLessThanAssertion = value;
				if (mLessThanAssertion != null)
				{
					lblSymbolicTag.Text = mLessThanAssertion.Tag;
					updMax.Value = (decimal)mLessThanAssertion.Limit;
					UpdateToolTip();
				}
			}
		}

		private SolmetorInSight mInSight;
		public SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
			{
				if (mInSight != null)
				{
					mInSight.ResultsChanged -= mInSight_ResultsChanged;
				}
				mInSight = value;
				if (mInSight != null)
				{
					mInSight.ResultsChanged += mInSight_ResultsChanged;
					UpdateToolTip();
				}
			}
		}

		private void mInSight_ResultsChanged(object sender, EventArgs e)
		{
			UpdateToolTip();
		}

		private void UpdateToolTip()
		{
			if (LessThanAssertion != null && InSight != null)
			{
				Cell.SolmetorCell cell = LessThanAssertion.GetCell(InSight);
				if (cell != null)
				{
					// If the cell is not found, the earlier tooltip text stays.
					toolTip.SetToolTip(lblSymbolicTag, cell.Text);
				}
			}
		}

		private void updMax_ValueChanged(object sender, EventArgs e)
		{
			if (mLessThanAssertion != null)
			{
				mLessThanAssertion.Limit = (float)updMax.Value;
			}
		}

		protected override void Dispose(bool disposing)
		{
			this.InSight = null;
			if (disposing && components != null) {
                components.Dispose();
            }
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label2 = new System.Windows.Forms.Label();
			this.lblSymbolicTag = new System.Windows.Forms.Label();
			this.updMax = new System.Windows.Forms.NumericUpDown();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(162, 2);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(13, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "<";
			// 
			// lblSymbolicTag
			// 
			this.lblSymbolicTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSymbolicTag.Location = new System.Drawing.Point(0, 0);
			this.lblSymbolicTag.Margin = new System.Windows.Forms.Padding(0);
			this.lblSymbolicTag.Name = "lblSymbolicTag";
			this.lblSymbolicTag.Size = new System.Drawing.Size(154, 18);
			this.lblSymbolicTag.TabIndex = 7;
			this.lblSymbolicTag.Text = "Brightness_1.Include_In_Job_Pass";
			// 
			// updMax
			// 
			this.updMax.DecimalPlaces = 3;
			this.updMax.Location = new System.Drawing.Point(186, 0);
			this.updMax.Margin = new System.Windows.Forms.Padding(0);
			this.updMax.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            196608});
			this.updMax.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147287040});
			this.updMax.Name = "updMax";
			this.updMax.Size = new System.Drawing.Size(96, 20);
			this.updMax.TabIndex = 6;
			this.updMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updMax.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
			// 
			// ValidationAssertionLessThanControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSymbolicTag);
			this.Controls.Add(this.updMax);
			this.Name = "ValidationAssertionLessThanControl";
			this.Size = new System.Drawing.Size(291, 28);
			((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private Label label2;
		private Label lblSymbolicTag;
		private NumericUpDown updMax;
		private ToolTip toolTip;
	}
}
