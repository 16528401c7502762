/*
 * Edits a string cell of the attached SolmetorInSight only when the cell's expression begins with
 * a single quote, holding a string constant. UpdateControl fills a text box with the cell's text,
 * its enabled state and the comment tooltip. UpdateInSight writes the box back as a quoted
 * expression with SetExpression once the text differs from mLastValue. Commits happen on Enter, on
 * leaving the box or through Commit. Key presses set mSuppressUpdates, so refreshes pause until
 * Enter, Escape or Leave.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Edit;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Summary description for SolmetorEditLabelControl.
	/// </summary>
	public class SolmetorEditLabelControl : Cognex.InSight.Controls.SolmetorEditControlBase
	{
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// This is the text last read from or written to the cell. UpdateInSight compares against
		/// it, and Escape restores it.
		/// </summary>
		private string mLastValue = string.Empty;
		private bool mSuppressUpdates = false;

		public SolmetorEditLabelControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public override int PreferredWidth
		{
			get { return GetPreferredWidth( txtValue ); }
		}

		/// <summary>
		/// Get width required to display all characters
		/// </summary>
		/// <param name="txtValue"></param>
		/// <returns></returns>
		static public int GetPreferredWidth(TextBox txtValue)
		{
			// The width is eight pixels of margin plus the measured text width, truncated, so text
			// measuring 57.6 pixels gives 65.
			int width = 8;

			using ( Graphics graphics = txtValue.CreateGraphics() )
			{
				SizeF size = graphics.MeasureString( txtValue.Text, txtValue.Font );
				width += (int) size.Width;
			}

			return width;
		}

		protected override void UpdateControl()
		{
			SolmetorCellString cell = null;
			string state = string.Empty;

			if (InSight != null && InSight.State != SolmetorInSightState.Offline && InSight.Results != null)
			{
				if (CellLocation.IsValid)
				{
					SolmetorCell baseCell = InSight.Results.Cells[ CellLocation ];
					if (baseCell != null)
					{
						string expression = baseCell.GetExpression();
						// A string cell whose expression doesn't start with a quote counts as no
						// cell, so the box stays disabled and empty.
						if (baseCell is SolmetorCellString && expression.StartsWith( "'" ))
						{
							cell = baseCell as SolmetorCellString;
							foreach (SolmetorCellTag tag in InSight.Results.CellTags)
							{
								if (tag.CellRange.Contains( CellLocation ))
								{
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
			}

			if (cell != null)
			{
				if (!mSuppressUpdates)
				{
					txtValue.Enabled = (cell.Enabled && (cell.ProtectionState != SolmetorCellIPProtection.Unlicensed));

					// Editable cells accept up to 32 characters, while the empty, disabled box
					// gets 8.
					txtValue.MaxLength = 32;

					// Remember that we don't want to call text changed while
					// updating the value here.
					txtValue.TextChanged -= new EventHandler(txtValue_TextChanged);
					txtValue.Text = cell.Text;
					mLastValue = cell.Text;
					txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
				}
			}
			else
			{
				txtValue.Enabled = false;

				txtValue.MaxLength = 8;
				txtValue.TextChanged -= new EventHandler(txtValue_TextChanged);
				txtValue.Text = string.Empty;
				txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
				mSuppressUpdates = false;
			}

			toolTip1.SetToolTip( txtValue, state );
		}

		private void txtValue_TextChanged(object sender, System.EventArgs e)
		{
			// Do nothing - we want validation to occur after editing is complete,
			// not as each new character is entered.
		}

		public override void Commit()
		{
			base.Commit();

			UpdateInSight();
		}

		/// <summary>
		/// Routes the control's Text to the inner box, again without raising its TextChanged.
		/// </summary>
		public override string Text
		{
			get { return txtValue.Text; }
			set
			{
				txtValue.TextChanged -= new EventHandler(txtValue_TextChanged);
				txtValue.Text = value;
				txtValue.TextChanged += new EventHandler(txtValue_TextChanged);
			}
		}

		//
		// We want validation to happen when focus is lost.
		//
		private void txtValue_Leave(object sender, System.EventArgs e)
		{
			Commit();
			mSuppressUpdates = false;
		}

		protected override void UpdateInSight()
		{
			// Unchanged text sends nothing and skips base.UpdateInSight, so a repeated Enter or
			// Leave makes no round trip.
			if (txtValue.Text != mLastValue)
			{
				if (InSight != null && InSight.State != SolmetorInSightState.Offline)
				{
					if (CellLocation.IsValid)
					{
						SolmetorCell cell = InSight.Results.Cells[ CellLocation ];
						if (cell != null)
						{
							string expression = cell.GetExpression();
							// The quote check is repeated against the current expression, so a
							// cell that no longer holds a string constant is left untouched.
							if (cell is SolmetorCellString && expression.StartsWith( "'" ))
							{
								try
								{
									// send it to the server as a string constant
									expression = string.Format( Strings.NL("'{0}"), txtValue.Text );
									// Prefixing a quote keeps the value a string constant: typing
									// abc sends 'abc.
									InSight.SetExpression( CellLocation, expression, true);
									mLastValue = txtValue.Text;
								}
								catch (SolmetorNetworkException)
								{
									// A network failure disables the box until a later refresh
									// with a valid cell enables it.
									txtValue.Enabled = false;
								}
							}
						}
					}
				}
				base.UpdateInSight();
			}
		}

		private void txtValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				UpdateInSight();
				txtValue.SelectAll();
				e.Handled = true;
				mSuppressUpdates = false;
			}
			else if (e.KeyCode == Keys.Escape)
			{
				// Escape discards the typing by restoring mLastValue, without sending anything.
				txtValue.Text = mLastValue;
				txtValue.SelectAll();
				e.Handled = true;
				mSuppressUpdates = false;
			}
		}

		private void txtValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Any typed character pauses refreshes until Enter, Escape or Leave clears the flag.
			mSuppressUpdates = true;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
			this.txtValue = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// txtValue
			// 
			this.txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtValue.Location = new System.Drawing.Point(0, 0);
			this.txtValue.Name = "txtValue";
			this.txtValue.Size = new System.Drawing.Size(150, 20);
			this.txtValue.TabIndex = 1;
			this.txtValue.WordWrap = false;
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			this.txtValue.Leave += new System.EventHandler(this.txtValue_Leave);
			this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyUp);
			this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
			// 
			// SolmetorEditLabelControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtValue);
			this.Name = "SolmetorEditLabelControl";
			this.Size = new System.Drawing.Size(150, 24);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
