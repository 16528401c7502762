/*
 * Edits the lower and upper limits of an IsInRange assertion with two spinners placed either side
 * of the tag label, and writes each change straight into MinLimit or MaxLimit. The assertion and
 * the device are assigned separately. The label's tooltip shows the tag's cell text only once both
 * are set, and it is refreshed on each ResultsChanged event from the device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.InSight.Validation.Assertions;
using Cognex.InSight;

namespace Cognex.InSight.Validation.Assertions
{
	public class IsInRangeControl : UserControl
	{
		public IsInRangeControl()
		{
			InitializeComponent();
		}

		private IsInRange mInRangeAssertion;

		public IsInRange InRangeAssertion
		{
			get
			{
				return mInRangeAssertion;
			}
			set
			{
				// The field is stored before the spinners are set, so their ValueChanged handlers,
				// when they fire, write back to this assertion. A limit outside a spinner's
				// Minimum and Maximum makes the Value assignment throw.
				mInRangeAssertion = value;
				if (mInRangeAssertion != null)
				{
					lblSymbolicTag.Text = mInRangeAssertion.Tag;
					updMin.Value = (decimal)mInRangeAssertion.MinLimit;
					updMax.Value = (decimal)mInRangeAssertion.MaxLimit;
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
				// Unhooking the previous device first keeps at most one subscription alive at a
				// time.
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
			if (InRangeAssertion != null && InSight != null)
			{
				Cell.SolmetorCell cell = InRangeAssertion.GetCell(InSight);
				if (cell != null)
				{
					toolTip.SetToolTip(lblSymbolicTag, cell.Text);
				}
			}
		}

		private void updMin_ValueChanged(object sender, EventArgs e)
		{
			if (mInRangeAssertion != null)
			{
				mInRangeAssertion.MinLimit = (float)updMin.Value;
			}
		}

		private void updMax_ValueChanged(object sender, EventArgs e)
		{
			if (mInRangeAssertion != null)
			{
				mInRangeAssertion.MaxLimit = (float)updMax.Value;
			}
		}


		protected override void Dispose(bool disposing)
		{
			// Assigning null goes through the setter, which unhooks ResultsChanged so the device
			// stops calling into the disposed control.
			InSight = null;
			if (disposing && components != null) {
                components.Dispose();
            }
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.updMin = new System.Windows.Forms.NumericUpDown();
			this.updMax = new System.Windows.Forms.NumericUpDown();
			this.lblSymbolicTag = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.updMin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
			this.SuspendLayout();
			// 
			// updMin
			// 
			this.updMin.DecimalPlaces = 3;
			this.updMin.Location = new System.Drawing.Point(0, 0);
			this.updMin.Margin = new System.Windows.Forms.Padding(0);
			this.updMin.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            196608});
			this.updMin.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147287040});
			this.updMin.Name = "updMin";
			this.updMin.Size = new System.Drawing.Size(96, 20);
			this.updMin.TabIndex = 0;
			this.updMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updMin.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updMin.ValueChanged += new System.EventHandler(this.updMin_ValueChanged);
			// 
			// updMax
			// 
			this.updMax.DecimalPlaces = 3;
			this.updMax.Location = new System.Drawing.Point(319, 0);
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
			this.updMax.TabIndex = 1;
			this.updMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updMax.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
			// 
			// lblSymbolicTag
			// 
			this.lblSymbolicTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSymbolicTag.Location = new System.Drawing.Point(131, 0);
			this.lblSymbolicTag.Margin = new System.Windows.Forms.Padding(0);
			this.lblSymbolicTag.Name = "lblSymbolicTag";
			this.lblSymbolicTag.Size = new System.Drawing.Size(154, 18);
			this.lblSymbolicTag.TabIndex = 2;
			this.lblSymbolicTag.Text = "Brightness_1.Include_In_Job_Pass";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(104, 2);
			this.label1.Margin = new System.Windows.Forms.Padding(0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(19, 13);
			this.label1.TabIndex = 3;
			this.label1.Text = "<=";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(293, 2);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(19, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "<=";
			// 
			// ValidationAssertionInRangeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblSymbolicTag);
			this.Controls.Add(this.updMax);
			this.Controls.Add(this.updMin);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ValidationAssertionInRangeControl";
			this.Size = new System.Drawing.Size(416, 35);
			((System.ComponentModel.ISupportInitialize)(this.updMin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private NumericUpDown updMin;
		private NumericUpDown updMax;
		private Label lblSymbolicTag;
		private Label label1;
		private Label label2;
		private ToolTip toolTip;
	}
}
