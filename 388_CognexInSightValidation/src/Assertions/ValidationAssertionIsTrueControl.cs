/*
 * Shows the tag of an IsTrue assertion next to a fixed "Is True" caption, with no editable value.
 * Its tooltip carries the current text of the tag's cell, read from the device once both the
 * assertion and the device are assigned. The tooltip is refreshed on each ResultsChanged event.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Validation.Assertions;
using Cognex.InSight;

namespace Cognex.InSight.Validation.Assertions
{
	public class ValidationAssertionIsTrueControl : UserControl
	{
		private IsTrue mIsTrueAssertion;

		public ValidationAssertionIsTrueControl()
		{
			InitializeComponent();
		}

		public IsTrue IsTrueAssertion
		{
			get
			{
				return mIsTrueAssertion;
			}
			set
			{
				mIsTrueAssertion = value;
				if (mIsTrueAssertion != null)
				{
					lblSymbolicTag.Text = mIsTrueAssertion.Tag;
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
				// The old device is unhooked before the new one is stored, so a control never
				// listens to two devices.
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
			if (IsTrueAssertion != null && InSight != null)
			{
				Cell.SolmetorCell cell = IsTrueAssertion.GetCell(InSight);
				if (cell != null)
				{
					toolTip.SetToolTip(lblSymbolicTag, cell.Text);
				}
			}
		}


		protected override void Dispose(bool disposing)
		{
			// Setting InSight to null runs its setter, which unhooks ResultsChanged from the
			// device before the control is disposed.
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(162, 2);
			this.label2.Margin = new System.Windows.Forms.Padding(0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 13);
			this.label2.TabIndex = 9;
			this.label2.Text = "Is True";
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
			// ValidationAssertionIsTrueControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSymbolicTag);
			this.Name = "ValidationAssertionIsTrueControl";
			this.Size = new System.Drawing.Size(228, 28);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private Label label2;
		private Label lblSymbolicTag;
		private ToolTip toolTip;
	}
}
