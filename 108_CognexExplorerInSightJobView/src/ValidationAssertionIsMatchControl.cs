/*
 * Edits a match validation assertion. The label shows the assertion's tag, and the text box shows
 * its expected string, with each text edit copied straight back to the assertion. Once both the
 * assertion and an InSight object are set, in either order, the tag label's tooltip shows the text
 * of the cell the assertion resolves to. The tooltip is refreshed on each ResultsChanged event,
 * and Dispose clears InSight so the handler is detached.
 */
using Cognex.InSight;
using Cognex.InSight.Cell;

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.Explorer.InSight.JobView
{
	/// <summary>
	/// Summary description for ValidationAssertionIsMatchControl.
	/// </summary>
	public class ValidationAssertionIsMatchControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblSymbolicTag;
		private System.Windows.Forms.TextBox txtExpectedString;
		private System.Windows.Forms.ToolTip toolTip;
		private ValidationAssertionIsMatch mIsMatchAssertion;
		private SolmetorInSight mInSight;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Remove this item's InSight property so the event gets detached
			this.InSight = null;
			if( disposing )
			{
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
			this.txtExpectedString = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(162, 2);
			this.label2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 13);
			this.label2.TabIndex = 12;
			this.label2.Text = "Matches";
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
			// txtExpectedString
			// 
			this.txtExpectedString.Location = new System.Drawing.Point(218, 0);
			this.txtExpectedString.Name = "txtExpectedString";
			this.txtExpectedString.Size = new System.Drawing.Size(100, 20);
			this.txtExpectedString.TabIndex = 13;
			this.txtExpectedString.TextChanged += new System.EventHandler(this.txtExpectedString_TextChanged);
			// 
			// ValidationAssertionIsMatchControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtExpectedString);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblSymbolicTag);
			this.Name = "ValidationAssertionIsMatchControl";
			this.Size = new System.Drawing.Size(334, 32);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public ValidationAssertionIsMatchControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public ValidationAssertionIsMatch IsMatchAssertion
		{
			get
			{
				return mIsMatchAssertion;
			}
			set
			{
				// Assigned before the text box is filled, since setting Text can raise
				// txtExpectedString_TextChanged, which writes the text back into whichever
				// assertion the field holds.
				mIsMatchAssertion = value;
				if (mIsMatchAssertion != null)
				{
					lblSymbolicTag.Text = mIsMatchAssertion.Tag;
					txtExpectedString.Text = mIsMatchAssertion.ExpectedString;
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
				// The old object is detached before the field changes, so only the current InSight
				// triggers refreshes.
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
			if (IsMatchAssertion != null && this.InSight != null)
			{
				SolmetorCell cell = IsMatchAssertion.GetCell(this.InSight);
				if (cell != null)
				{
					toolTip.SetToolTip(lblSymbolicTag, cell.Text);
				}
			}
		}

		private void txtExpectedString_TextChanged(object sender, System.EventArgs e)
		{
			// With no assertion set, typed text stays only in the box.
			if (mIsMatchAssertion != null)
			{
				mIsMatchAssertion.ExpectedString = txtExpectedString.Text;
			}
		}
	}
}
