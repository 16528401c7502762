/*
 * Edits a greater-than validation assertion. The label shows the assertion's tag, and the numeric
 * box shows its limit and writes it back, converting between float and decimal. Once both the
 * assertion and an InSight object are set, in either order, the tag label's tooltip shows the text
 * of the cell the assertion resolves to. The tooltip is refreshed on each ResultsChanged event
 * until the InSight is replaced or the control is disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Cell;

namespace Cognex.Explorer.InSight.JobView
{
	/// <summary>
	/// Summary description for ValidationAssertionGreaterThanControl.
	/// </summary>
	public class ValidationAssertionGreaterThanControl : System.Windows.Forms.UserControl
	{
		private ValidationAssertionGreaterThan mGreaterThanAssertion;
		private SolmetorInSight mInSight;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSymbolicTag;
		private System.Windows.Forms.NumericUpDown updMax;
		private System.Windows.Forms.ToolTip toolTip;

		public ValidationAssertionGreaterThanControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ValidationAssertionGreaterThan GreaterThanAssertion
		{
			get
			{
				return mGreaterThanAssertion;
			}
			set
			{
				// The field is assigned before the box is set because setting Value can raise
				// updMax_ValueChanged, which then writes the limit back into this new assertion
				// rather than the previous one.
				mGreaterThanAssertion = value;
				// A null assertion leaves the label, box and tooltip showing earlier values, and
				// later edits are ignored.
				if (mGreaterThanAssertion != null)
				{
					lblSymbolicTag.Text = mGreaterThanAssertion.Tag;
					updMax.Value = (decimal)mGreaterThanAssertion.Limit;
					UpdateToolTip();
				}
			}
		}


		public SolmetorInSight InSight
		{
			get
			{
				return mInSight;
			}
			set
			{
				// Detaching from the previous object first keeps a replaced InSight from
				// refreshing this tooltip.
				if (mInSight != null)
				{
					mInSight.ResultsChanged -= new EventHandler(mInSight_ResultsChanged);
				}
				mInSight = value;
				if (mInSight != null)
				{
					mInSight.ResultsChanged += new EventHandler(mInSight_ResultsChanged);
					UpdateToolTip();
				}
			}
		}

		private void mInSight_ResultsChanged(object sender, System.EventArgs e)
		{
			UpdateToolTip();
		}

		private void UpdateToolTip()
		{
			if (GreaterThanAssertion != null && this.InSight != null)
			{
				SolmetorCell cell = GreaterThanAssertion.GetCell(this.InSight);
				if (cell != null)
				{
					// A null cell leaves the previous tooltip text in place.
					toolTip.SetToolTip(lblSymbolicTag, cell.Text);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (mInSight != null)
				{
					mInSight.ResultsChanged -= new EventHandler(mInSight_ResultsChanged);
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(13, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = ">";
			// 
			// lblSymbolicTag
			// 
			this.lblSymbolicTag.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblSymbolicTag.Location = new System.Drawing.Point(0, 0);
			this.lblSymbolicTag.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.lblSymbolicTag.Name = "lblSymbolicTag";
			this.lblSymbolicTag.Size = new System.Drawing.Size(154, 18);
			this.lblSymbolicTag.TabIndex = 11;
			this.lblSymbolicTag.Text = "Brightness_1.Include_In_Job_Pass";
			// 
			// updMax
			// 
			this.updMax.DecimalPlaces = 3;
			this.updMax.Location = new System.Drawing.Point(186, 0);
			this.updMax.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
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
			this.updMax.TabIndex = 10;
			this.updMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updMax.Value = new decimal(new int[] {
														  9999999,
														  0,
														  0,
														  0});
			this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
			// 
			// ValidationAssertionGreaterThanControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSymbolicTag);
			this.Controls.Add(this.updMax);
			this.Name = "ValidationAssertionGreaterThanControl";
			this.Size = new System.Drawing.Size(299, 27);
			((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void updMax_ValueChanged(object sender, System.EventArgs e)
		{
			if (mGreaterThanAssertion != null)
			{
				mGreaterThanAssertion.Limit = (float)updMax.Value;
			}
		}
	}
}
