/*
 * Shows one cell of the InSight results in a bordered label that fills the control. UpdateControl
 * takes the cell at CellLocation and scans the cell tags whose range contains that location. Float
 * cells are right-aligned and get a decimal count from a format tag. String cells are left-aligned
 * and shown as raw text. Any other case leaves the label empty and disabled. PreferredWidth
 * measures the text UpdateControl last set, so it should be read after an update.
 */
using System;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Internal;
using DevComponents.DotNetBar;
using System.Drawing;

namespace Cognex.InSight.Controls
{
	public class SolmetorFloatDisplayControl : SolmetorEditControlBase
	{
		private LabelX lblValue;
		private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public SolmetorFloatDisplayControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public override Int32 PreferredWidth 
		{
			get
			{
				// Starts from 8 pixels of padding and adds the truncated text width; for example,
				// text measuring 41.6 gives 8 + 41 = 49.
				Int32 width = 8;

				using (Graphics g = lblValue.CreateGraphics())
				{
					SizeF size = g.MeasureString(lblValue.Text, lblValue.Font);
					width += (Int32)size.Width;
				}

				return width;
			}
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.lblValue = new DevComponents.DotNetBar.LabelX();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lblValue
            // 
            this.lblValue.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.lblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblValue.Location = new System.Drawing.Point(0, 0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(150, 24);
            this.lblValue.TabIndex = 1;
            this.lblValue.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // SolmetorFloatDisplayControl
            // 
            this.Controls.Add(this.lblValue);
            this.Name = "SolmetorFloatDisplayControl";
            this.Size = new System.Drawing.Size(150, 24);
            this.ResumeLayout(false);

        }

		protected override void UpdateControl()
		{
			SolmetorCellFloat cellFloat = null;
			SolmetorCellString cellString = null;
			// Used when no format tag covers the cell.
			int decimalPlaces = 3;
			string comment = String.Empty;

			if (InSight != null)
			{
				if (InSight.State != SolmetorInSightState.NotConnected && InSight.Results != null)
				{
					if (CellLocation.IsValid)
					{
						SolmetorCell cell = InSight.Results.Cells[CellLocation];
						if (cell != null)
						{
							if (cell is SolmetorCellFloat)
							{
								cellFloat = (SolmetorCellFloat) cell;

								// Every tag covering the cell is applied in order, so the last
								// matching format or comment wins.
								foreach (SolmetorCellTag tag in InSight.Results.CellTags)
								{
									SolmetorCellRange range = tag.CellRange;
									if (range.Contains(CellLocation))
									{
										SolmetorCellFormat format = SolmetorCellFormat.FromTag(tag);
										if (format != null)
										{
											decimalPlaces = format.DecimalPlaces;
										}

										SolmetorComment commentTag = SolmetorComment.FromTag(tag);
										if (commentTag != null)
										{
											comment = commentTag.Text;
										}
									}
								}
							}
							else if (cell is SolmetorCellString)
							{
								cellString = (SolmetorCellString) cell;

								foreach (SolmetorCellTag tag in InSight.Results.CellTags)
								{
									if (tag.CellRange.Contains(CellLocation))
									{
										SolmetorComment commentTag = SolmetorComment.FromTag(tag);
										if (commentTag != null)
										{
											comment = commentTag.Text;
										}
									}
								}
							}
						}
					}
				}
			}

			if (cellFloat != null)
			{
				lblValue.TextAlignment = StringAlignment.Far;

				String format = Strings.NL("{0}{1}{2}");
				// Builds a fixed-point format whose precision is decimalPlaces; with the default
				// it gives three decimals.
				String bindFormat = String.Format(format, Strings.NL("{0:f"), decimalPlaces, Strings.NL("}"));
				// If there is an error show empty text instead
				if (cellFloat.Error)
				{
					lblValue.Text = String.Empty;
				}
				else
				{
					lblValue.Text = String.Format(bindFormat, cellFloat.Value);
				}

				// Copies the cell's enabled flag so the label greys out with the cell.
				lblValue.Enabled = cellFloat.Enabled;
			}
			else if (cellString != null)
			{
				lblValue.TextAlignment = StringAlignment.Near;

				lblValue.Text = cellString.Text;
				lblValue.Enabled = cellString.Enabled;
				if (comment.Length > 0)
				{
					// The tooltip shows the cell text, with the comment on a second line when one
					// exists.
					toolTip1.SetToolTip(lblValue, String.Format(Strings.NL("{0}\n{1}"), cellString.Text, comment));
				}
				else
				{
					toolTip1.SetToolTip(lblValue, cellString.Text);
				}
			}
			else
			{
				// Reached when there is no InSight, no connection, no results, an invalid
				// location, a missing cell, or another cell type.
				lblValue.Text = String.Empty;
				lblValue.Enabled = false;
			}

			// For cells other than text, the tooltip is set here after the branches above, so the
			// cell comment is what the label finally shows as its tooltip.
			if (cellString == null)
			{
				toolTip1.SetToolTip(lblValue, comment);
			}
		}
	}
}
