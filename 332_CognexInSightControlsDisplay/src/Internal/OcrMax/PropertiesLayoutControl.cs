/*
 * Builds a scrolling two-column property sheet: each row pairs a name label with an editor
 * control, and a help box shows the name and help text of the selected row. Group header rows,
 * added by GroupStart, get an expander and a focusable empty label. They indent the rows that
 * follow until GroupEnd marks the last row, and collapsing a header hides the rows up to and
 * including that marked row. Every structural change calls UpdateLayout, which positions and shows
 * or hides all rows in list order. Clicks, focus entry and keypad keys move the single selected
 * row through SetCurrentRow, which recolours labels, refreshes help and moves focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
	internal class PropertiesLayoutControl : UserControl
	{
		/// <summary>
		/// A Label that can take focus and tab stops, so a group header row has an editor that
		/// raises Enter like a real edit control.
		/// </summary>
		class SelectableLabel : Label
		{
			public SelectableLabel()
			{
				TabStop = true;

				SetStyle(ControlStyles.Selectable, true);
			}
		}

		/// <summary>
		/// One sheet line; a non-null ExpanderControl marks a group header, and IsGroupEnd marks
		/// the last row a collapsed group hides.
		/// </summary>
		class Row
		{
			public string Name { get; set; }
            public string Help { get; set; }

			public bool IsGroupEnd { get; set; }

			public Label NameControl { get; set; }
            public ExpandControl ExpanderControl { get; set; }
			public Control EditControl { get; set; }
		}

		/// <summary>
		/// Rows in display order; indentation and group visibility are both derived by walking this
		/// list from the start.
		/// </summary>
		private readonly List<Row> mRows = new List<Row>();

		private Row mCurrentRow = null;

		/// <summary>
		/// Normal label colours, captured in AddRow only when a setting row is the very first row;
		/// otherwise the system defaults stay.
		/// </summary>
		private Color mLabelForeColor = SystemColors.ControlText;

		private Color mLabelBackColor = SystemColors.Control;

		/// <summary>
		/// Most recent factor passed to ScaleControl, used to scale the 20 px row height and 9 px
		/// expander size.
		/// </summary>
		private SizeF mScaleFactor = new SizeF(1,1);

		/// <summary>
		/// Set while UpdateLayout runs, so nested layout calls return at once and Control_Enter
		/// ignores focus changes caused by the layout itself.
		/// </summary>
		private bool mUpdatingLayout = false;

		public PropertiesLayoutControl()
		{
			InitializeComponent();
		}

		private Row CurrentRow
		{
			get { return mCurrentRow; }
			set { SetCurrentRow(value, true); }
		}

		/// <summary>
		/// Recolours both the previous and the new row so that only one label is highlighted, then
		/// refreshes help. Focus moves only when asked and the editor is visible, because a hidden
		/// control cannot take focus.
		/// </summary>
		private void SetCurrentRow(Row row, bool setFocus)
		{
			var old = mCurrentRow;

			mCurrentRow = row;

			UpdateLabel(old);
			UpdateLabel(mCurrentRow);

			UpdateHelp();

			if (setFocus && row != null && row.EditControl.Visible)
				row.EditControl.Focus();
		}

		private void UpdateLabel(Row row)
		{
			if (row == null)
				return;

			if (row == mCurrentRow)
			{
				row.NameControl.ForeColor = SystemColors.HighlightText;
				row.NameControl.BackColor = SystemColors.Highlight;
			}
			else
			{
				row.NameControl.ForeColor = mLabelForeColor;
				row.NameControl.BackColor = mLabelBackColor;
			}
		}

		private void UpdateHelp()
		{
			string name = string.Empty;
			string help = string.Empty;

			if(CurrentRow != null)
			{
				name = CurrentRow.Name;
				if(help != null)
				{
					help = CurrentRow.Help;
				}
			}

			labelHelpName.Text = name;
			labelHelpDescription.Text = help;
		}

		/// <summary>
		/// Counts group headers minus group-end rows from the first row through the given index,
		/// clamped to the last row. Example: header, row, row marked end gives 1 at index 1 and 0
		/// at index 2. A header that is itself marked as the end adds and removes one, so it counts
		/// 0.
		/// </summary>
		private int GetIndentLevel(int row)
		{
			int indent = 0;

			row = Math.Min(row, mRows.Count - 1);

			for (int i = 0; i <= row; ++i)
			{
				if (mRows[i].ExpanderControl != null)
					++indent;
				if (mRows[i].IsGroupEnd)
					--indent;
			}

			return indent;
		}

		/// <summary>
		/// Called by WinForms auto-scaling; only the factor is kept, and it is applied the next
		/// time UpdateLayout runs.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			mScaleFactor = factor;

			base.ScaleControl(factor, specified);
		}

		private void UpdateLayout()
		{
			if (mUpdatingLayout)
				return;

			// At factor 1 a row is 20 px high and the expander is 9 px; at 1.5 they become 30 and
			// 14, because 13.5 is rounded up.
			int rowHeight = (int) Math.Ceiling(20 * mScaleFactor.Height);
			int expandWidth = (int)Math.Ceiling(9 * mScaleFactor.Width);
			int expandHeight = (int)Math.Ceiling(9 * mScaleFactor.Height);

			int expandSize = Math.Min(expandWidth, expandHeight);

			try
			{
				mUpdatingLayout = true;

				int labelWidth = 120;

				// The name column fits the widest label, hidden rows included, so its width does
				// not change when groups expand or collapse, and it is never narrower than 120 px.
				foreach (var row in mRows)
					labelWidth = Math.Max(labelWidth, row.NameControl.PreferredWidth);

				// The editor takes what is left after the 20 px indent, the label, a 2 px gap and
				// 30 px of right margin; for example 307 - 20 - 120 - 2 - 30 = 135.
				int editWidth = panelArguments.Width - 20 - labelWidth - 2 - 30;

				// Centres the expander on x = 10 and on the middle of the row; at factor 1 this
				// gives (6, 8).
				Point expandLocation = new Point(10 - expandSize / 2, 2 + rowHeight / 2 - expandSize / 2);
				Size expandSizeVar = new Size(expandSize, expandSize);

				Point labelLocation = new Point(20, 2);
				Size labelSize = new Size(labelWidth, rowHeight);

				Point editLocation = new Point(labelLocation.X + labelSize.Width + 2, labelLocation.Y);
				Size editSize = new Size(editWidth, rowHeight);

				// AutoScrollPosition is zero or negative when scrolled, so offsetting keeps rows
				// placed relative to the scrolled content and not to the visible area.
				expandLocation.Offset(panelArguments.AutoScrollPosition.X, panelArguments.AutoScrollPosition.Y);
				labelLocation.Offset(panelArguments.AutoScrollPosition.X, panelArguments.AutoScrollPosition.Y);
				editLocation.Offset(panelArguments.AutoScrollPosition.X, panelArguments.AutoScrollPosition.Y);

				bool isVisible = true;

				Row expander = null;

				foreach (var row in mRows)
				{
					if (isVisible)
					{
						if (row.ExpanderControl != null)
						{
							row.ExpanderControl.Location = expandLocation;
							row.ExpanderControl.Size = expandSizeVar;
							row.ExpanderControl.Visible = true;

							// A collapsed header hides the rows after it, unless the header itself
							// ends the group; an empty group therefore hides nothing.
							isVisible = row.ExpanderControl.Expanded || row.IsGroupEnd;
							expander = row;
						}

						row.NameControl.Location = labelLocation;
						row.NameControl.Size = labelSize;
						row.NameControl.Visible = true;

						row.EditControl.Location = editLocation;
						row.EditControl.Size = editSize;
						row.EditControl.Visible = true;

						expandLocation.Y += rowHeight;
						labelLocation.Y += rowHeight;
						editLocation.Y += rowHeight;
					}
					else
					{
						// A selected row that is about to be hidden passes the selection to its
						// group header, which is still visible.
						if (row == CurrentRow)
							CurrentRow = expander;

						row.NameControl.Visible = false;
						row.EditControl.Visible = false;

						if (row.ExpanderControl != null)
							row.ExpanderControl.Visible = false;

						// The end row is hidden along with the rest of its group; rows after it
						// are shown again.
						if (row.IsGroupEnd)
							isVisible = true;
					}

					if (row.IsGroupEnd)
						expander = null;
				}
			}
			finally
			{
				mUpdatingLayout = false;
			}
		}

        /// <summary>
        /// Widens each drop-down list to fit its longest item text plus 3 px, never below the
        /// control's own width.
        /// </summary>
        private void UpdateComboDropWidth()
        {
            foreach(var row in mRows)
            {
                var combo = row.EditControl as UI.DropDownList;
                if (combo != null)
                {
                    int width = combo.Width;

                    using (var g = combo.CreateGraphics())
                    {
                        foreach(var item in combo.Items)
                        {
                            var itemWidth = (int)Math.Ceiling(g.MeasureString(item.ToString(), combo.Font).Width + 3);
                            width = Math.Max(width, itemWidth);
                        }
                    }

                    combo.DropDownListElement.DropDownWidth = width;
                }
            }
        }

		public void Clear()
		{
			CurrentRow = null;

			// Labels and expanders are created here; edit controls of setting rows belong to the caller.
			foreach (var row in mRows)
			{
				row.NameControl.Dispose();
				if (row.ExpanderControl != null)
				{
					row.ExpanderControl.Dispose();
					row.EditControl.Dispose();
				}
			}

			mRows.Clear();
			panelArguments.Controls.Clear();

			UpdateLayout();
		}

		/// <summary>
		/// Adds a collapsed group header. Its label also toggles on double-click, and its expander
		/// has no tab stop, so keyboard focus reaches the header through the SelectableLabel.
		/// </summary>
		public void GroupStart(string label)
		{
			var row = new Row { Name = label, IsGroupEnd = false };

			row.NameControl = new Label();
			row.NameControl.Tag = row;
			row.NameControl.Text = label;
			row.NameControl.BorderStyle = BorderStyle.Fixed3D;
			row.NameControl.TextAlign = ContentAlignment.MiddleLeft;
			row.NameControl.MouseDown += new MouseEventHandler(NameControl_MouseDown);
			row.NameControl.DoubleClick += new EventHandler(Name_DoubleClick);
			row.NameControl.Parent = panelArguments;

			panelArguments.Controls.Add(row.NameControl);

			row.ExpanderControl = new ExpandControl();
			row.ExpanderControl.Tag = row;
			row.ExpanderControl.Expanded = false;
			row.ExpanderControl.TabStop = false;
			row.ExpanderControl.MouseDown += new MouseEventHandler(Expander_MouseDown);
			row.ExpanderControl.Parent = panelArguments;

			panelArguments.Controls.Add(row.ExpanderControl);

			row.EditControl = new SelectableLabel();
			row.EditControl.Tag = row;
			row.EditControl.Text = string.Empty;
			row.EditControl.Parent = panelArguments;
			row.EditControl.Enter += new EventHandler(Control_Enter);

			panelArguments.Controls.Add(row.EditControl);

			mRows.Add(row);

			UpdateLayout();
		}

		/// <summary>
		/// Marks the most recently added row as the group's end; with one row or none nothing is
		/// marked.
		/// </summary>
		public void GroupEnd()
		{
			if (mRows.Count <= 1)
				return;

			mRows[mRows.Count - 1].IsGroupEnd = true;

			UpdateLayout();
		}

		/// <summary>
		/// Adds a setting row indented by 4 spaces for each open group level, using the level of
		/// the last existing row. If this is the first row overall it sets the label colours and,
		/// once laid out, becomes the selected row with focus on its editor.
		/// </summary>
		public void AddRow(string name, string help, Control editControl)
		{
			var row = new Row { Name = name, Help = help, IsGroupEnd = false };

			int level = mRows.Count == 0 ? 0 : GetIndentLevel(mRows.Count - 1);
			string formattedLabel = row.Name;

			if (level > 0)
				formattedLabel = new string(' ', level * 4) + formattedLabel;

			row.NameControl = new Label();
			row.NameControl.Tag = row;
			row.NameControl.Text = formattedLabel;
			row.NameControl.BorderStyle = BorderStyle.Fixed3D;
			row.NameControl.TextAlign = ContentAlignment.MiddleLeft;
			row.NameControl.MouseDown += new MouseEventHandler(NameControl_MouseDown);
			row.NameControl.Parent = panelArguments;

			panelArguments.Controls.Add(row.NameControl);

			row.EditControl = editControl;
			row.EditControl.Tag = row;
			row.EditControl.Parent = panelArguments;
			row.EditControl.Enter += new EventHandler(Control_Enter);

			panelArguments.Controls.Add(row.EditControl);
			
			row.ExpanderControl = null;

			if (mRows.Count == 0)
			{
				mLabelForeColor = row.NameControl.ForeColor;
				mLabelBackColor = row.NameControl.BackColor;
			}

			mRows.Add(row);

			UpdateLayout();

			if (mRows.Count == 1)
				CurrentRow = row;
		}

		/// <summary>
		/// Only sets the given control's Enabled flag; rows and layout are untouched.
		/// </summary>
		public void EnableRow(UserControl control, bool enabled)
		{
            control.Enabled = enabled;
		}

		/// <summary>
		/// Expanding acts only on a header that is collapsed. Collapsing from any row searches
		/// backwards for the nearest header, then re-selects that header if the selected row is now
		/// hidden.
		/// </summary>
		private void ExpandGroup(Row row, bool expand)
		{
			if(row == null)
				return;

			if (expand)
			{
				if (row.ExpanderControl == null)
					return;

				if (row.ExpanderControl.Expanded)
					return;

				row.ExpanderControl.Expanded = true;
				UpdateLayout();
			}
			else
			{
				Row expander = null;

				if (row.ExpanderControl != null)
					expander = row;
				else
				{
					int i = mRows.IndexOf(row);

					i--;

					for (; i >= 0; --i)
					{
						if (mRows[i].ExpanderControl != null)
						{
							expander = mRows[i];
							break;
						}
					}
				}

				if (expander == null)
					return;

				if (!expander.ExpanderControl.Expanded)
					return;

				expander.ExpanderControl.Expanded = false;

				UpdateLayout();

				if (CurrentRow != null && !CurrentRow.NameControl.Visible)
					CurrentRow = expander;
			}
		}

		private void Name_DoubleClick(object sender, EventArgs e)
		{
			var control = sender as Label;
			if (control == null)
				return;

			Row row = control.Tag as Row;
			if (row == null)
				return;

			ExpandGroup(row, !row.ExpanderControl.Expanded);
		}

		private void Expander_MouseDown(object sender, MouseEventArgs e)
		{
			var control = sender as ExpandControl;
			if (control == null)
				return;

			Row row = control.Tag as Row;
			if (row == null)
				return;

			ExpandGroup(row, !row.ExpanderControl.Expanded);
		}

		/// <summary>
		/// Keys.Add and Keys.Subtract are the numeric keypad plus and minus keys; they act only
		/// while a group header is selected.
		/// </summary>
		private void SegmentationControl_KeyDown(object sender, KeyEventArgs e)
		{
			if (CurrentRow == null)
				return;

			if (CurrentRow.ExpanderControl == null)
				return;

			if (e.KeyCode == Keys.Add)
			{
				ExpandGroup(CurrentRow, true);
                return;
			}
			else if (e.KeyCode == Keys.Subtract)
			{
				ExpandGroup(CurrentRow, false);
			}
		}

		private void panelArguments_SizeChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A clicked label selects its row and focuses the editor; an editor that gains focus is
		/// selected without refocusing it. A sender that belongs to no row clears the selection.
		/// </summary>
		private void OnEditControlEnter(object sender)
		{
			foreach (var row in mRows)
			{
				if (sender == row.NameControl)
				{
					SetCurrentRow(row, true);
					return;
				}
				else if (sender == row.EditControl)
				{
					SetCurrentRow(row, false);
					return;
				}
			}

			CurrentRow = null;
		}

		private void Control_Enter(object sender, EventArgs e)
		{
			if (mUpdatingLayout)
				return;

			OnEditControlEnter(sender);
		}

		/// <summary>
		/// Labels cannot take focus, so a mouse press on a name is treated the same as entering
		/// that row.
		/// </summary>
		private void NameControl_MouseDown(object sender, MouseEventArgs e)
		{
			OnEditControlEnter(sender);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.panelArguments = new System.Windows.Forms.Panel();
			this.HelpGroupBox = new Cognex.InSight.Controls.UI.GroupBox();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.labelHelpName = new System.Windows.Forms.Label();
			this.labelHelpDescription = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.HelpGroupBox)).BeginInit();
			this.HelpGroupBox.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.HelpGroupBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panelArguments, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(313, 245);
			this.tableLayoutPanel1.TabIndex = 3;
			// 
			// panelArguments
			// 
			this.panelArguments.AutoScroll = true;
			this.panelArguments.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelArguments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelArguments.Location = new System.Drawing.Point(3, 3);
			this.panelArguments.Name = "panelArguments";
			this.panelArguments.Size = new System.Drawing.Size(307, 137);
			this.panelArguments.TabIndex = 0;
			// 
			// HelpGroupBox
			// 
			this.HelpGroupBox.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this.HelpGroupBox.Controls.Add(this.tableLayoutPanel2);
			this.HelpGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.HelpGroupBox.HeaderText = "";
			this.HelpGroupBox.Location = new System.Drawing.Point(3, 146);
			this.HelpGroupBox.Name = "HelpGroupBox";
			this.HelpGroupBox.Padding = new System.Windows.Forms.Padding(2);
			this.HelpGroupBox.RootElement.Padding = new System.Windows.Forms.Padding(2);
			this.HelpGroupBox.Size = new System.Drawing.Size(307, 96);
			this.HelpGroupBox.TabIndex = 1;
			this.HelpGroupBox.TabStop = false;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Controls.Add(this.labelHelpName, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.labelHelpDescription, 0, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 2);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 2;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(303, 92);
			this.tableLayoutPanel2.TabIndex = 2;
			// 
			// labelHelpName
			// 
			this.labelHelpName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelHelpName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHelpName.Location = new System.Drawing.Point(1, 1);
			this.labelHelpName.Margin = new System.Windows.Forms.Padding(1);
			this.labelHelpName.Name = "labelHelpName";
			this.labelHelpName.Size = new System.Drawing.Size(301, 18);
			this.labelHelpName.TabIndex = 0;
			// 
			// labelHelpDescription
			// 
			this.labelHelpDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelHelpDescription.Location = new System.Drawing.Point(1, 21);
			this.labelHelpDescription.Margin = new System.Windows.Forms.Padding(1);
			this.labelHelpDescription.Name = "labelHelpDescription";
			this.labelHelpDescription.Size = new System.Drawing.Size(301, 70);
			this.labelHelpDescription.TabIndex = 1;
			// 
			// PropertiesLayoutControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "PropertiesLayoutControl";
			this.Size = new System.Drawing.Size(313, 245);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.HelpGroupBox)).EndInit();
			this.HelpGroupBox.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

        }
        #endregion
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private UI.GroupBox HelpGroupBox;
        private System.Windows.Forms.Label labelHelpDescription;
        private System.Windows.Forms.Label labelHelpName;
        /// <summary>
        /// Scrolling host for every row's label, expander and editor; Clear removes all of its
        /// children.
        /// </summary>
        private System.Windows.Forms.Panel panelArguments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    }
}
