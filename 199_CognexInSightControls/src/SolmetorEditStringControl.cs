using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Internal;
using System.Text;

namespace Cognex.InSight.Controls
{
	/// <summary>
	/// Summary description for SolmetorEditStringControl.
	/// </summary>
	public class SolmetorEditStringControl : Cognex.InSight.Controls.SolmetorEditControlBase
	{
		private System.Windows.Forms.TextBox txtValue;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Text last read from or written to the cell. Commits are skipped while the box still
		/// equals it, and Escape puts it back.
		/// </summary>
		string mLastValue = string.Empty;
		/// <summary>
		/// Set on key press or mouse click and cleared on the key-up of Enter or Escape, on
		/// leaving the box, or on mouse-up, so refresh pauses only while input is in progress.
		/// </summary>
		private bool mSuppressUpdates = false;

		public SolmetorEditStringControl()
		{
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

		/// <summary>
		/// If true, allow multiple lines (and create control with vertical scroll bar).
		/// </summary>
		public bool Multiline
		{
			get 
			{
				return txtValue.Multiline;
			}
			set
			{
				txtValue.Multiline = value;
				if (txtValue.Multiline)
				{
					// Multiline text wraps and scrolls vertically, while a single line stays
					// unwrapped with no scroll bar.
					txtValue.WordWrap = true;
					txtValue.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
				}
				else
				{
					txtValue.WordWrap = false;
					txtValue.ScrollBars = System.Windows.Forms.ScrollBars.None;
				}
			}
		}

		public override int PreferredWidth
		{
			get { return GetPreferredWidth( txtValue ); }
		}

		/// <summary>
		/// Get width required to display all characters.
		/// </summary>
		/// <param name="txtValue"></param>
		/// <returns></returns>
		static public int GetPreferredWidth(TextBox txtValue)
		{
			int width = 8;

			using ( Graphics graphics = txtValue.CreateGraphics() )
			{
				SizeF size = graphics.MeasureString( txtValue.Text, txtValue.Font );
				width += (int) size.Width;
			}

			return width;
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
			this.txtValue.TabIndex = 0;
			this.txtValue.WordWrap = false;
			this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged);
			this.txtValue.Leave += new System.EventHandler(this.txtValue_Leave);
			this.txtValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtValue_KeyUp);
			this.txtValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValue_KeyPress);
			this.txtValue.MouseUp += new MouseEventHandler(this.txtValue_MouseUp);
			this.txtValue.MouseClick += new MouseEventHandler(this.txtValue_MouseClick);
			// 
			// SolmetorEditStringControl
			// 
			this.Controls.Add(this.txtValue);
			this.Name = "SolmetorEditStringControl";
			this.Size = new System.Drawing.Size(150, 24);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void UpdateControl()
		{
			SolmetorCellEditString cell = null;
			string state = string.Empty;

			if (InSight != null && InSight.State != SolmetorInSightState.Offline && InSight.Results != null)
			{
				if (CellLocation.IsValid)
				{
					SolmetorCell baseCell = InSight.Results.Cells[CellLocation];
					if (baseCell != null && baseCell is SolmetorCellEditString)
					{
						cell = (SolmetorCellEditString) baseCell;
						foreach (SolmetorCellTag tag in InSight.Results.CellTags)
						{
							if (tag.CellRange.Contains(CellLocation))
							{
								SolmetorComment comment = SolmetorComment.FromTag(tag);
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
				if (!mSuppressUpdates)
				{
					txtValue.Enabled = (cell.Enabled && (cell.ProtectionState != SolmetorCellIPProtection.Unlicensed));
					// MaxLength comes from the cell and is also used as the byte limit by the
					// trimming in the key-up and mouse-up handlers.
					txtValue.MaxLength = cell.MaxChars;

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
			if (txtValue.Text != mLastValue)
			{
				if (InSight != null && InSight.State != SolmetorInSightState.Offline)
				{
					if (CellLocation.IsValid)
					{
						SolmetorCell cell = InSight.Results.Cells[ CellLocation ];
						// Same cell-type filter as UpdateControl, so only edit-string cells are
						// written.
						if (cell != null && cell is SolmetorCellEditString)
						{
							try
							{
								InSight.SetString( CellLocation, txtValue.Text );
								// Recorded only after success, so a failed write leaves the edit
								// pending.
								mLastValue = txtValue.Text;
							}
							catch (SolmetorNetworkException)
							{
								txtValue.Enabled = false;
							}
						}
					}
				}
				base.UpdateInSight();
			}
		}

		private void txtValue_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// In multiline mode Enter inserts a new line, so the value is committed on leaving the
			// box instead.
			if (e.KeyCode == Keys.Enter && !Multiline)
			{
				UpdateInSight();
				txtValue.SelectAll();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				txtValue.Text = mLastValue;
				txtValue.SelectAll();
			}
			else
			{
				// Trailing characters are removed until the text, encoded with IspEncoding, fits
				// in MaxLength bytes. For example, with MaxLength 4 and three characters of two
				// bytes each (6 bytes), one character is dropped. Empty text ends the loop.
				Encoding encoding = IspEncoding.GetEncoding();
				string test = txtValue.Text;
				while (test.Length > 0 && encoding.GetByteCount(test) > txtValue.MaxLength)
				{
					test = test.Substring(0, test.Length-1);
				}
				if (test != txtValue.Text)
				{
					txtValue.Text = test;
					// Caret moves to the end after trimming so typing continues there.
					txtValue.SelectionStart = txtValue.Text.Length;
					txtValue.ScrollToCaret();
				}
			}

			// Only Enter or Escape clears the flag, so refresh stays paused between keystrokes
			// until the edit is committed or abandoned.
			e.Handled = true;
			if ((e.KeyCode == Keys.Enter && !Multiline) || e.KeyCode == Keys.Escape)
			{
				mSuppressUpdates = false;
			}
		}

		private void txtValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			mSuppressUpdates = true;
		}

		private void txtValue_MouseUp(object sender, MouseEventArgs e)
		{
			// Same byte-limit trimming, applied to changes made with the mouse.
			Encoding encoding = IspEncoding.GetEncoding();
			string test = txtValue.Text;
			while (test.Length > 0 && encoding.GetByteCount(test) > txtValue.MaxLength)
			{
				test = test.Substring(0, test.Length - 1);
			}
			if (test != txtValue.Text)
			{
				txtValue.Text = test;
				txtValue.SelectionStart = txtValue.Text.Length;
				txtValue.ScrollToCaret();
			}
			mSuppressUpdates = false;
		}

		private void txtValue_MouseClick(object sender, MouseEventArgs e)
		{
			// Paired with txtValue_MouseUp, which clears the flag again.
			mSuppressUpdates = true;
		}
	}
}
