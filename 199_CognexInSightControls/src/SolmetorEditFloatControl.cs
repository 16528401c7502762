/*
 * Edits one float cell of the attached SolmetorInSight through a NumericUpDown. UpdateControl
 * copies the cell's range, value, enabled state, decimal places and comment tooltip into the box.
 * UpdateInSight sends the box's value back with SetFloat, but only when it differs from mLastValue
 * and lies within the cell's range. Any key press sets mSuppressUpdates, and Enter, Escape,
 * leaving the box or losing the cell clears it, so refreshes don't overwrite a value being typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Summary description for SolmetorEditFloatControl.
	/// </summary>
	public class SolmetorEditFloatControl : Cognex.InSight.Controls.SolmetorEditControlBase
	{
		private System.Windows.Forms.NumericUpDown updValue;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This is the value last known to match the cell. UpdateInSight sends nothing while the
		/// box still equals it, and Escape restores it.
		/// </summary>
		private float mLastValue = 0.0f;
		bool mSuppressUpdates = false;

		public SolmetorEditFloatControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.updValue.Name = "updValue";
			this.updValue.Size = new System.Drawing.Size(150, 20);
			this.updValue.TabIndex = 0;
			this.updValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.updValue.ValueChanged += new System.EventHandler(this.updValue_ValueChanged);
			this.updValue.Leave += new System.EventHandler(this.updValue_Leave);
			this.updValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.updValue_KeyUp);
			this.updValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.updValue_KeyPress);
			// 
			// SolmetorEditFloatControl
			// 
			this.Controls.Add(this.updValue);
			this.Name = "SolmetorEditFloatControl";
			this.Size = new System.Drawing.Size(150, 24);
			((System.ComponentModel.ISupportInitialize)(this.updValue)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public override int PreferredWidth
		{
			get { return updValue.PreferredSize.Width; }
		}

		protected override void UpdateControl()
		{
			SolmetorCellEditFloat cell = null;
			// The box shows three places unless a format tag covering the cell says otherwise; if
			// several tags cover it, the last one in CellTags wins.
			int decimals = 3;
			String state = string.Empty;

			if (InSight != null && InSight.State != SolmetorInSightState.Offline && InSight.Results != null)
			{
				if (CellLocation.IsValid)
				{
					SolmetorCell baseCell = InSight.Results.Cells[ CellLocation ];
					if (baseCell != null && baseCell is SolmetorCellEditFloat)
					{
						cell = (SolmetorCellEditFloat) baseCell;
						foreach (SolmetorCellTag tag in InSight.Results.CellTags)
						{
							if (tag.CellRange.Contains( CellLocation ))
							{
								SolmetorCellFormat format = SolmetorCellFormat.FromTag( tag );
								if (format != null)
								{
									decimals = format.DecimalPlaces;
								}
								SolmetorComment comment = SolmetorComment.FromTag( tag );
								if (comment != null)
								{
									state = comment.Text;
								}
							}
						}
					}
				}
			}

			if (cell != null)
			{
				if(!mSuppressUpdates)
				{
					updValue.Enabled = (cell.Enabled && (cell.ProtectionState != SolmetorCellIPProtection.Unlicensed));
					updValue.DecimalPlaces = decimals;

					// The handler is detached because setting Minimum, Maximum or Value can move
					// Value and raise ValueChanged, which would commit the refreshed value
					// straight back.
					updValue.ValueChanged -= new EventHandler(updValue_ValueChanged);

					updValue.Minimum = (decimal) cell.MinValue;
					updValue.Maximum = (decimal) cell.MaxValue;

					// NumericUpDown rejects a Value outside Minimum..Maximum, so an out-of-range
					// cell value leaves the old display, though mLastValue still takes it.
					if (cell.MinValue <= cell.Value && cell.Value <= cell.MaxValue)
					{
						updValue.Value = (decimal) cell.Value;
					}

					mLastValue = cell.Value;
					updValue.ValueChanged += new EventHandler(updValue_ValueChanged);
				}
			}
			else
			{
				updValue.Enabled = false;
				updValue.DecimalPlaces = 3;

				// Remember that we don't want to call text changed while
				// updating the value here.
				updValue.ValueChanged -= new EventHandler(updValue_ValueChanged);
				updValue.Minimum = 0;
				updValue.Maximum = 100;
				updValue.Value = 0;
				updValue.ValueChanged += new EventHandler(updValue_ValueChanged);

				// Losing the cell also ends any edit in progress.
				mSuppressUpdates = false;
			}

			toolTip1.SetToolTip( updValue, state );
		}

		public override void Commit()
		{
			base.Commit();

			UpdateInSight();
		}

		private void updValue_ValueChanged(object sender, System.EventArgs e)
		{
			Commit();
		}

		private void updValue_Leave(object sender, System.EventArgs e)
		{
			mSuppressUpdates = false;
		}

		protected override void UpdateInSight()
		{
			float val = (float) updValue.Value;
			if (val != mLastValue)
			{
				if (InSight != null && InSight.State != SolmetorInSightState.Offline)
				{
					if (CellLocation.IsValid)
					{
						SolmetorCell cell = InSight.Results.Cells[ CellLocation ];
						SolmetorCellEditFloat editNumCell = cell as SolmetorCellEditFloat;
						if (editNumCell != null)
						{
							try
							{
								// An out-of-range value is not sent and mLastValue keeps its old
								// value, so the next commit tries again.
								if (editNumCell.MinValue <= val && val <= editNumCell.MaxValue)
								{
									InSight.SetFloat( CellLocation, val );
									mLastValue = val;
								}
							}
							catch (SolmetorNetworkException)
							{
								// A network failure disables the box; a later UpdateControl with a
								// valid cell and no edit in progress enables it again.
								updValue.Enabled = false;
							}
						}
					}
				}
				base.UpdateInSight();
			}
		}

		private void updValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// Enter commits at once, while Escape puts mLastValue back as text in the current
				// culture's format.
				UpdateInSight();
				updValue.Select(0, updValue.Text.Length);
				e.Handled = true;
				mSuppressUpdates = false;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				updValue.Text = mLastValue.ToString();
				updValue.Select(0, updValue.Text.Length);
				e.Handled = true;
				mSuppressUpdates = false;
			}
		}

		private void updValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			mSuppressUpdates = true;
		}
	}
}
