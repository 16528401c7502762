/*
 * Mirrors a list-box cell of the InSight results in a drop-down list and writes the user's choice
 * back to the device. UpdateControl rebuilds the items when their count or text differs from the
 * cell's choices. Otherwise it moves the selection only when the cell value differs from
 * mLatchedSelectedIndex. During these programmatic changes it detaches SelectedIndexChanged, so
 * that only user picks reach the handler. The handler latches the new index and sends it through
 * UpdateInSight to SetListBoxIndex.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Cell;
using Cognex.InSight.Internal;
using DevComponents.DotNetBar.Controls;

namespace Cognex.InSight.Controls
{
	public class SolmetorListBoxControl : SolmetorEditControlBase
	{
		private ComboBoxEx cboValue;
		private ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		public SolmetorListBoxControl()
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
				return GetPreferredWidth(cboValue);
			}
		}

		/// <summary>
		/// Returns the widest measured item plus 30 pixels; for example, items measuring 40.7 and
		/// 62.3 give 62 + 30 = 92, and an empty list gives 30.
		/// </summary>
		public static Int32 GetPreferredWidth(ComboBoxEx cboValue)
		{
			Int32 maxWidth = 0;

			using (Graphics g = cboValue.CreateGraphics())
			{
				foreach (Object item in cboValue.Items)
				{
					SizeF size = g.MeasureString(item.ToString(), cboValue.Font);
					Int32 width = (Int32)size.Width;

					if (width > maxWidth)
					{
						maxWidth = width;
					}
				}
			}

			return maxWidth + 30;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cboValue = new DevComponents.DotNetBar.Controls.ComboBoxEx();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// cboValue
			// 
			this.cboValue.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboValue.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboValue.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboValue.FormattingEnabled = true;
			this.cboValue.Location = new System.Drawing.Point(0, 0);
			this.cboValue.Name = "cboValue";
			this.cboValue.Size = new System.Drawing.Size(150, 21);
			this.cboValue.TabIndex = 0;
			this.cboValue.SelectedIndexChanged += new System.EventHandler(this.cboValue_SelectedIndexChanged);
			// 
			// SolmetorListBoxControl
			// 
			this.Controls.Add(this.cboValue);
			this.Name = "SolmetorListBoxControl";
			this.Size = new System.Drawing.Size(150, 24);
			this.ResumeLayout(false);

		}

		protected override void UpdateControl()
		{
			SolmetorCellListBox cellListBox = null;
			SolmetorInSightState state = SolmetorInSightState.NotConnected;

			string comment = String.Empty;

			if (InSight != null)
			{
				state = InSight.State;
				if (state != SolmetorInSightState.NotConnected && InSight.Results != null)
				{
					if (CellLocation.IsValid)
					{
						SolmetorCell cell = InSight.Results.Cells[CellLocation];
						if ((cell != null) && (cell is SolmetorCellListBox))
						{
							cellListBox = (SolmetorCellListBox) cell;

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

			bool enabled = false;
			string[] items = new string[0];
			bool mismatch = false;
			bool itemIndexChanged = false;
			int indexToSelect = -1;

			if (cellListBox != null)
			{
				// The list is editable only when the cell is enabled and not Unlicensed.
				enabled = cellListBox.Enabled &&  cellListBox.ProtectionState != SolmetorCellIPProtection.Unlicensed;

				items = new string[cellListBox.NumSelections];
				for (int i = 0; i < cellListBox.NumSelections; i++)
				{
					items[i] = cellListBox.GetSelection(i);
					// Compares only positions present in both lists; the count check below catches
					// a length difference. On the first mismatch, the cell value becomes the index
					// to select.
					if (!mismatch && i < cboValue.Items.Count)
					{
						string str = (string) (cboValue.Items[i]);
						if (!str.Equals(items[i]))
						{
							mismatch = true;
							indexToSelect = cellListBox.Value;
						}
					}
				}

				// mLatchedSelectedIndex holds the last index seen from the cell or the user, so an
				// unchanged cell value does not reset the selection.
				if (cellListBox.Value != mLatchedSelectedIndex)
				{
					indexToSelect = cellListBox.Value;
					mLatchedSelectedIndex = cellListBox.Value;
					itemIndexChanged = true;
				}
			}
			else
			{
				// With no cell, items stays empty, so a filled list is cleared below and left with
				// no selection.
				itemIndexChanged = true;
			}

			if (cboValue.Enabled != enabled)
			{
				cboValue.Enabled = enabled;
			}

			// Detached so that the selection changes below are not sent back to the device as user
			// picks.
			cboValue.SelectedIndexChanged -= new System.EventHandler(this.cboValue_SelectedIndexChanged);
			if (cboValue.Items.Count != items.Length || mismatch)
			{
				cboValue.Items.Clear();
				cboValue.Items.AddRange(items);
				// An out-of-range cell value selects nothing; for example, value 5 with 3 items
				// gives -1.
				cboValue.SelectedIndex = cellListBox != null && cellListBox.Value >= 0 && cellListBox.Value < items.Length ? cellListBox.Value : -1;
			}
			else if (itemIndexChanged && cboValue.SelectedIndex != mLatchedSelectedIndex)
			{
				// indexToSelect equals the newly latched cell value here.
				cboValue.SelectedIndex = indexToSelect;
			}

			cboValue.SelectedIndexChanged += new System.EventHandler(this.cboValue_SelectedIndexChanged);

			toolTip1.SetToolTip(cboValue, comment);
		}

		/// <summary>
		/// -1 means that no index has been latched yet.
		/// </summary>
		private int mLatchedSelectedIndex = -1;

		private void cboValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			mLatchedSelectedIndex = cboValue.SelectedIndex;
			UpdateInSight(cboValue.SelectedIndex);
		}

		private void UpdateInSight(int val)
		{
			if (InSight != null)
			{
				if (InSight.State != SolmetorInSightState.NotConnected)
				{
					if (CellLocation.IsValid)
					{
						SolmetorCell cell = InSight.Results.Cells[CellLocation];
						if ((cell != null) && (cell is SolmetorCellListBox))
						{
							try
							{
								InSight.SetListBoxIndex(CellLocation, val);
							}
							catch (SolmetorNetworkException )
							{
								// A network failure disables the list until the next UpdateControl
								// recomputes the enabled state.
								cboValue.Enabled = false;
							}
						}
					}
				}
			}

			// Runs whether or not a value was written.
			base.UpdateInSight();
		}
	}
}
