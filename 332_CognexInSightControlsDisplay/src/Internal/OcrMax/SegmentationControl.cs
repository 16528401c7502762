/*
 * Builds a scrollable, collapsible editor for segmentation arguments and hands all data handling
 * to a SegmentationController created with this control as its view. The view methods Clear,
 * GroupStart, AddRow, GroupEnd and EnableRow build the rows in mRows in call order: a group header
 * is a label, an expander and a focusable placeholder label, and an argument row is a label plus
 * the argument's own editor. GroupEnd marks the most recently added row as the group's last row,
 * so rows must be added before it is called. After each change UpdateLayout stacks the visible
 * rows and hides those inside collapsed groups, while the current row is highlighted and its help
 * text shown below the list.
 */
namespace Cognex.InSight.Controls.Display.Internal.OcrMax
{
	using System;
    using System.Collections.Generic;
    using System.Drawing;
	using System.Windows.Forms;

	using Cognex.InSight.Controls.Internal;
	using Cognex.InSight.Controls.UI.Behavior;

	using ContentAlignment = System.Drawing.ContentAlignment;

    /// <summary>
    /// Control for editing the segmentation settings of an OCR tool.
    /// </summary>
    internal partial class SegmentationControl : System.Windows.Forms.UserControl, ISegmentationView, IHaveLayoutConstraints
	{
        #region _Creation_

        /// <summary>
        /// initializes a new instance of the SegmentationControl class.
        /// </summary>
        public SegmentationControl()
        {
            this.InitializeComponent();

            // The controller receives this control as its ISegmentationView, so it can call back
            // into the row-building members below.
            this.mController = new SegmentationController(this);
        }

        /// <summary>
        /// Forwards to the controller; Dispose sets this to null.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return this.mController.InSight; }     
            set { this.mController.InSight = value; }
        } // InSight property.

        public SolmetorInSightDisplay Display
        {
            get { return this.mController.Display; }
            set { this.mController.Display = value; }
        } // Display property.

        /// <summary>
        /// Read-only: the setter reaches the controller only through Initialize.
        /// </summary>
        public OcrMaxSetter Setter
        {
            get { return this.mController.Setter; }
        } // Setter property


        /// <summary>
        /// Initialize the control for a particular cell
        /// </summary>
        public void Initialize(string cellExpression, OcrMaxSetter setter, SolmetorCellLocation loc)
        {
            // Passes the cell expression, setter and location straight to the controller.
            this.mController.Initialize(cellExpression, setter, loc);
        } // Initialize
        #endregion _Creation_

        #region _Interface_

        /// <summary>
        /// Delegates to the controller's Refresh.
        /// </summary>
        public void UpdateValues()
        {
            this.mController.Refresh();
        }

        /// <summary>
        /// Event that signifies one or more characters need processing
        /// </summary>
        public event EventHandler ProcessArgumentUpdatesEvent
        {
            // Subscriptions are stored on the controller, so handlers added here are raised by the
            // controller.
            add { this.mController.ProcessArgumentUpdatesEvent += value;  }
            remove { this.mController.ProcessArgumentUpdatesEvent -= value; }
        } // Event: ProcessArgumentUpdatesEvent

        /// <summary>
        /// Called when we on the setting tab that wants segmentation
        /// </summary>
        public void OnSegmentationTabSelected()
        {
            this.mController.OnSegmentationTabSelected();
        }

        /// <summary>
        /// Called when we are about to get off the setting tab that wants segmentation
        /// </summary>
        public void OnSegmentationTabUnselected()
        {
            this.mController.OnSegmentationTabUnselected();
        }
        #endregion _Interface_

        /// <summary>
        /// Assigning through this property also moves keyboard focus to the new row's editor when
        /// it is visible; use SetCurrentRow with false to select without moving focus.
        /// </summary>
        private SegmentationControl.RowElements CurrentRow
        {
            get
            {
                return this.mCurrentRow;
            }
            set
            {
                this.SetCurrentRow(value, true);
            }
        } // CurrentRow

        /// <summary>
        /// The previous row is recolored before the new one so that only one label is highlighted;
        /// help is refreshed last because it reads the new current row. A null row clears the
        /// selection and blanks the help area.
        /// </summary>
        private void SetCurrentRow(SegmentationControl.RowElements row, bool setFocus)
        {
            SegmentationControl.RowElements lastRow = this.mCurrentRow;
            this.mCurrentRow = row;
            this.UpdateLabel(lastRow);
            this.UpdateLabel(this.mCurrentRow);
            this.UpdateHelp();

            // Focus is skipped for hidden editors, which belong to rows inside a collapsed group.
            if (setFocus && row != null && row.EditControl.Visible)
            {
                row.EditControl.Focus();
            }
        } // SetCurrentRow

        /// <summary>
        /// The highlight uses system selection colors; other rows get the colors captured from the
        /// first argument label in AddRow, or the system control colors if none was captured.
        /// </summary>
        private void UpdateLabel(SegmentationControl.RowElements row)
        {
            if (row == null)
            {
                return;
            }

            if (row == this.mCurrentRow)
            {
                row.NameControl.ForeColor = SystemColors.HighlightText;
                row.NameControl.BackColor = SystemColors.Highlight;
            }
            else
            {
                row.NameControl.ForeColor = this.mLabelForeColor;
                row.NameControl.BackColor = this.mLabelBackColor;
            }
        } // UpdateLabel

        /// <summary>
        /// Argument rows show the argument's name and help text, group headers show only their
        /// label text with empty help, and no current row blanks both labels.
        /// </summary>
        private void UpdateHelp()
        {
            string name = String.Empty;
            string help = String.Empty;

            if (this.CurrentRow != null && this.CurrentRow.ArgumentControl != null)
            {
                name = this.CurrentRow.ArgumentControl.FunctionArgument.Name;
                help = this.CurrentRow.ArgumentControl.FunctionArgument.FunctionArg.Help;
            }
            else if (this.CurrentRow != null)
            {
                name = this.CurrentRow.NameControl.Text;
            }

            this.labelHelpName.Text = name;
            this.labelHelpDescription.Text = help;
        } // UpdateHelp
        
        /// <summary>
        /// Counts group headers minus group ends from the first row through the given row, clamped
        /// to the last row. Example: rows [header, arg1, arg2 (group end)]: for row 1 the count is
        /// 1, so the next argument gets 4 leading spaces; for row 2 the header adds 1 and arg2
        /// subtracts 1, giving 0.
        /// </summary>
        private int GetIndentLevel(int row)
        {
            // The indent level is based on the number of groups between us and the root.
            // Unclosed groups will still increarse the indent level, but will be ignored
            // in the indent calculation.
            int indentLevel = 0;
            row = Math.Min(row, this.mRows.Count - 1);
            for (int i = 0; i <= row; ++i)
            {
                if (this.mRows[i].ExpanderControl != null)
                {
                    ++indentLevel;
                }

                if (this.mRows[i].IsGroupEnd)
                {
                    --indentLevel;
                }
            }

            return indentLevel;
        } // GetIndentLevel

        /// <summary>
        /// Records the scaling factor so UpdateLayout can turn its fixed pixel sizes into scaled
        /// sizes.
        /// </summary>
        protected override void ScaleControl(SizeF factor, System.Windows.Forms.BoundsSpecified specified)
        {
            this.mScaleFactor = factor;
            base.ScaleControl(factor, specified);
        }

        /// <summary>
        /// Created in the constructor and never replaced; every public member forwards to it.
        /// </summary>
        private readonly SegmentationController mController;
        private SegmentationControl.RowElements mCurrentRow;
        /// <summary>
        /// Set while UpdateLayout runs so that nested layout passes and Enter events caused by
        /// moving focus are ignored.
        /// </summary>
        private bool mUpdatingLayout;
        /// <summary>
        /// Rows in display order; GetIndentLevel, UpdateLayout and ExpandGroup all depend on this
        /// order.
        /// </summary>
        private readonly List<SegmentationControl.RowElements> mRows = new List<SegmentationControl.RowElements>();
        private Color mLabelForeColor = SystemColors.ControlText;
        private Color mLabelBackColor = SystemColors.Control;
        private SizeF mScaleFactor = new SizeF(1.0f, 1.0f);

        /// <summary>
        /// Positions every row on one grid: a 20-pixel row height and a 9-pixel square expander,
        /// both scaled by mScaleFactor and rounded up. Example at scale 1.5: rows are 30 high, the
        /// expander is 14 square, and it sits at X = 10 - 7 = 3 and Y = 2 + 15 - 7 = 10, centred on
        /// the row.
        /// </summary>
        private void UpdateLayout()
        {
            if (this.mUpdatingLayout)
            {
                return;
            }

			// This value is the height of every row and the step between rows, not only of the
			// expander.
			int expanderHeight = (int)Math.Ceiling((20 * this.mScaleFactor.Height));
			int expanderWidth = (int)Math.Ceiling((9 * this.mScaleFactor.Width));
			int expanderHeightScaled = (int)Math.Ceiling((9 * this.mScaleFactor.Height));
			// Taking the smaller side keeps the expander square when horizontal and vertical
			// scaling differ.
			int expanderSize = Math.Min(expanderWidth, expanderHeightScaled);
			
			try
            {
                this.mUpdatingLayout = true;

                // The name column is as wide as the widest label but at least 120 pixels, so all
                // editors start at the same X.
                int nameWidth = 120; // Min size
                foreach (SegmentationControl.RowElements row in this.mRows)
                {
                    nameWidth = Math.Max(nameWidth, row.NameControl.PreferredWidth);
                }

                // The editor fills what is left after a 20-pixel left margin, the name column, a
                // 2-pixel gap and 30 pixels at the right; for a 400-pixel container and a
                // 120-pixel name column this gives 228.
                int editWidth = this.panelArguments.PanelContainer.Width - 20 - nameWidth - 2 - 30;

                Point expanderBounds = new Point(10 - (expanderSize / 2), 2 + expanderHeight / 2 - expanderSize / 2);
                Size expanderSizeSizable = new Size(expanderSize, expanderSize);

                Point nameBounds = new Point(20, 2);
                Size nameSize = new Size(nameWidth, expanderHeight);

                Point editBounds = new Point(nameBounds.X + nameSize.Width + 2, nameBounds.Y);
                Size editSize = new Size(editWidth, expanderHeight);

                // AutoScrollPosition is negative while scrolled, so adding it turns list positions
                // into the container's client coordinates and keeps the rows aligned with the
                // current scroll offset.
                expanderBounds.Offset(this.panelArguments.PanelContainer.AutoScrollPosition.X,
                                      this.panelArguments.PanelContainer.AutoScrollPosition.Y);
                nameBounds.Offset(this.panelArguments.PanelContainer.AutoScrollPosition.X,
                                  this.panelArguments.PanelContainer.AutoScrollPosition.Y);
                editBounds.Offset(this.panelArguments.PanelContainer.AutoScrollPosition.X,
                                  this.panelArguments.PanelContainer.AutoScrollPosition.Y);

                bool show = true;
                // The header of the group being walked; hidden rows fall back to it as the current
                // row.
                SegmentationControl.RowElements lastExpander = null;
                foreach (SegmentationControl.RowElements row in this.mRows)
                {
                    if (show)
                    {
                        if (row.ExpanderControl != null)
                        {
                            row.ExpanderControl.Location = expanderBounds;
                            row.ExpanderControl.Size = expanderSizeSizable;
                            row.ExpanderControl.Visible = true;

                            // Rows after a collapsed group header stay hidden until a row marked
                            // IsGroupEnd is reached; the header itself is always laid out while
                            // show is true, and the header of an empty group is its own end.
                            show = row.ExpanderControl.Expanded || row.IsGroupEnd;
                            lastExpander = row;
                        }

                        row.NameControl.Location = nameBounds;
                        row.NameControl.Size = nameSize;
                        row.NameControl.Visible = true;

                        row.EditControl.Location = editBounds;
                        row.EditControl.Size = editSize;
                        row.EditControl.Visible = true;

                        // Only visible rows advance the position, so hidden groups leave no gaps.
                        expanderBounds.Y += expanderHeight;
                        nameBounds.Y += expanderHeight;
                        editBounds.Y += expanderHeight;
                    }
                    else
                    {
                        // Moving the selection off a row that is being hidden goes through the
                        // CurrentRow setter, which may focus the header's editor; the
                        // mUpdatingLayout flag stops that focus change from coming back through
                        // Control_Enter.
                        if (row == this.CurrentRow)
                        {
                            this.CurrentRow = lastExpander;
                        }

                        row.NameControl.Visible = false;
                        row.EditControl.Visible = false;

                        if (row.ExpanderControl != null)
                        {
                            row.ExpanderControl.Visible = false;
                        }

                        // The group's last row is hidden too, but showing resumes with the row
                        // after it.
                        if (row.IsGroupEnd)
                        {
                            show = true;
                        }
                    }

                    if (row.IsGroupEnd)
                    {
                        lastExpander = null;
                    }
                }
            }
            finally
            {
                this.mUpdatingLayout = false;
            }
        } // UpdateLayout

        /// <summary>
        /// Widens each drop-down list of an argument editor to fit its longest item, measured with
        /// the list's own font plus 3 pixels, and never makes it narrower than the list itself.
        /// </summary>
        private void UpdateComboDropWidth()
        {
            foreach (SegmentationControl.RowElements row in this.mRows)
            {
                if (row.ArgumentControl == null)
                {
                    // DropDown widths only apply to enum edits.
                    continue;
                }

                UI.DropDownList combo = row.ArgumentControl.FormsControl as UI.DropDownList;

                if (combo == null)
                {
                    continue;
                }

                int newWidth = combo.Width;

                using (Graphics gfx = combo.CreateGraphics())
                {
                    foreach (object item in combo.Items)
                    {
                        newWidth = Math.Max(newWidth, (int)Math.Ceiling(gfx.MeasureString(item.ToString(), combo.Font).Width + 3));
                    }
                }

                combo.DropDownListElement.DropDownWidth = newWidth;
            }
        } // UpdateComboDropWidth

        #region ISegmentationView Members

        /// <summary>
        /// Clears the field directly rather than through CurrentRow, so no label is recolored and
        /// no focus moves onto rows about to be disposed; UpdateHelp then blanks the help area.
        /// </summary>
        public void Clear()
        {
            this.mCurrentRow = null;
            this.UpdateHelp();

            foreach (SegmentationControl.RowElements row in this.mRows)
            {
                row.NameControl.Dispose();
                if (row.ExpanderControl != null)
                {
                    row.ExpanderControl.Dispose();
                }

                // Only group headers have a null ArgumentControl, so only their placeholder labels
                // are disposed here.
                if (row.ArgumentControl == null)
                {
                    row.EditControl.Dispose();
                }
            }

            this.mRows.Clear();
            // Controls created by this view are disposed above, while argument editors belong to
            // their argument controls; the rows list and the panel are cleared together so that
            // layout never refers to controls that are gone.
            this.panelArguments.PanelContainer.Controls.Clear();

            this.UpdateLayout();
        } // Clear

        /// <summary>
        /// Adds a header row whose expander starts collapsed, so rows added after it stay hidden
        /// until the user expands the group. The header label is not indented, and only header
        /// labels respond to double-click.
        /// </summary>
        public void GroupStart(string label)
        {
            SegmentationControl.RowElements row = new RowElements();

            row.NameControl = new Label();
            row.NameControl.Tag = row;
            row.NameControl.Text = label;
            row.NameControl.BorderStyle = BorderStyle.Fixed3D;
            row.NameControl.TextAlign = ContentAlignment.MiddleLeft;
            row.NameControl.MouseDown += this.NameControl_MouseDown;
            row.NameControl.DoubleClick += this.Name_DoubleClick;
            row.NameControl.Parent = this.panelArguments.PanelContainer;
            this.panelArguments.PanelContainer.Controls.Add(row.NameControl);
            
            row.ExpanderControl = new ExpandControl();
            row.ExpanderControl.Tag = row;
            row.ExpanderControl.Expanded = false;
            row.ExpanderControl.TabStop = false;
            row.ExpanderControl.MouseDown += this.Expander_MouseDown;
            row.ExpanderControl.Parent = this.panelArguments.PanelContainer;
            this.panelArguments.PanelContainer.Controls.Add(row.ExpanderControl);

            // A focusable label stands in for an editor so header rows can take focus and become
            // the current row through Control_Enter.
            row.EditControl = new SelectableLabel();
            row.EditControl.Tag = row;
            row.EditControl.Text = string.Empty;
            row.EditControl.Parent = this.panelArguments.PanelContainer;
            row.EditControl.Enter += this.Control_Enter;
            this.panelArguments.PanelContainer.Controls.Add(row.EditControl);
            
            row.ArgumentControl = null;
            row.IsGroupEnd = false;

            this.mRows.Add(row);
            this.UpdateLayout();
        } // GroupStart

        /// <summary>
        /// Marks the last added row, which may be the header itself for an empty group, as the end
        /// of the innermost open group. With one row or none it does nothing.
        /// </summary>
        public void GroupEnd()
        {
            SegmentationControl.RowElements endRow;
            if (this.mRows.Count <= 1)
            {
                return;
            }
                
            endRow = this.mRows[this.mRows.Count - 1];
            endRow.IsGroupEnd = true;

            this.UpdateLayout();
        } // GroupEnd

        public void AddRow(IFunctionArgumentControl control)
        {
            // The indent is taken from the rows already present, so nesting depends on GroupStart
            // and GroupEnd having been called before this row is added.
            int indentLevel = this.mRows.Count == 0 ? 0 : this.GetIndentLevel(this.mRows.Count - 1);

            string name = control.FunctionArgument.Name;
            if (indentLevel > 0)
            {
                name = new string(' ', 4 * indentLevel) + name;
            }

            SegmentationControl.RowElements row = new RowElements();

            row.NameControl = new Label();
            row.NameControl.Tag = row;
            row.NameControl.Text = name;
            row.NameControl.BorderStyle = BorderStyle.Fixed3D;
            row.NameControl.TextAlign = ContentAlignment.MiddleLeft;
            row.NameControl.MouseDown += this.NameControl_MouseDown;
            row.NameControl.Parent = this.panelArguments.PanelContainer;
            this.panelArguments.PanelContainer.Controls.Add(row.NameControl);

            // Take some values from the first row as our default for label controls.
            if (this.mRows.Count == 0)
            {
                this.mLabelForeColor = row.NameControl.ForeColor;
                this.mLabelBackColor = row.NameControl.BackColor;
            }

            row.ArgumentControl = control;
            // The argument's own control is placed in the panel, and Clear leaves it to its owner
            // instead of disposing it.
            row.EditControl = control.FormsControl;
            row.EditControl.Tag = row;
            row.EditControl.Parent = this.panelArguments.PanelContainer;
            row.EditControl.Enter += this.Control_Enter;
            this.panelArguments.PanelContainer.Controls.Add(row.EditControl);

            row.ExpanderControl = null;
            row.IsGroupEnd = false;

            this.mRows.Add(row);
            this.UpdateLayout();

            // The first row becomes current only after layout, so the focus that the setter
            // applies goes to a visible, positioned editor.
            if (this.mRows.Count == 1)
            {
                this.CurrentRow = row;
            }
        } // AddRow

        /// <summary>
        /// Finds the row by reference to its argument control and ignores controls that are not in
        /// the list; only the editor is enabled or disabled, while the label stays active.
        /// </summary>
        public void EnableRow(IFunctionArgumentControl control, bool enabled)
        {
            SegmentationControl.RowElements row = this.mRows.Find(r => control == r.ArgumentControl);
            if (row == null)
            {
                return;
            }

            row.EditControl.Enabled = enabled;
        } // EnableRow

        #endregion ISegmentationView Members

        /// <summary>
        /// Expanding works only on a header that is currently collapsed. Collapsing from a header
        /// uses that header; from an argument row it walks back to the nearest earlier header.
        /// Nothing happens if no header is found or it is already collapsed.
        /// </summary>
        private void ExpandGroup(SegmentationControl.RowElements row, bool expand)
        {
            if (row == null)
            {
                return;
            }

            if (expand)
            {
                if (row.ExpanderControl == null)
                {
                    return;
                }

                if (row.ExpanderControl.Expanded)
                {
                    return;
                }

                row.ExpanderControl.Expanded = true;
                this.UpdateLayout();
                return;
            }

            SegmentationControl.RowElements expandRow = null;

            if (row.ExpanderControl != null)
            {
                // We are collapsing the row we were on - move to the expander that was clicked.
                expandRow = row;
            }
            else
            {
                int index = this.mRows.IndexOf(row);
                // Starting one row above the given row finds the header the row sits under rather
                // than the row itself.
                --index; // Search the earlier rows only.

                while (index >= 0)
                {
                    if (this.mRows[index].ExpanderControl != null)
                    {
                        expandRow = this.mRows[index];
                        break;
                    }

                    --index;
                }
            }

            if (expandRow == null)
            {
                return;
            }

            if (!expandRow.ExpanderControl.Expanded)
            {
                return;
            }

            expandRow.ExpanderControl.Expanded = false;
            this.UpdateLayout();

            // If selected row isn't visible, set the selected row to the expander row we closed
            if (this.CurrentRow != null && !this.CurrentRow.NameControl.Visible)
            {
                // The selection moves to the collapsed header when the row that was current is now
                // hidden.
                this.CurrentRow = expandRow;
            }
        } // ExpandGroup

        #region Events

        /// <summary>
        /// Subscribed only on header labels, so the row always has an expander here.
        /// </summary>
        private void Name_DoubleClick(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label == null)
            {
                return;
            }

            SegmentationControl.RowElements row = label.Tag as SegmentationControl.RowElements;
            if (row == null)
            {
                return;
            }

            this.ExpandGroup(row, !row.ExpanderControl.Expanded);
        } // Name_DoubleClick

        /// <summary>
        /// Toggles on mouse press rather than on click.
        /// </summary>
        private void Expander_MouseDown(object sender, MouseEventArgs e)
        {
            ExpandControl expander = sender as ExpandControl;
            if (expander == null)
            {
                return;
            }

            SegmentationControl.RowElements row = expander.Tag as SegmentationControl.RowElements;
            if (row == null)
            {
                return;
            }

            this.ExpandGroup(row, !row.ExpanderControl.Expanded);
        } // Expander_MouseDown

        /// <summary>
        /// Numeric keypad plus expands and minus collapses, but only while a group header is the
        /// current row.
        /// </summary>
        private void SegmentationControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.CurrentRow == null)
            {
                return;
            }

            if (this.CurrentRow.ExpanderControl == null)
            {
                return;
            }

            if (e.KeyCode == Keys.Add)
            {
                this.ExpandGroup(this.CurrentRow, true);
                return;
            }

            if (e.KeyCode == Keys.Subtract)
            {
                this.ExpandGroup(this.CurrentRow, false);
            }
        } // SegmentationControl_KeyDown

        /// <summary>
        /// Runs a layout pass and recalculates drop-down widths whenever the panel is resized,
        /// except while a layout pass is already running.
        /// </summary>
        private void panelArguments_SizeChanged(object sender, EventArgs e)
        {
            if (this.mUpdatingLayout)
            {
                return;
            }

            this.UpdateLayout();
            this.UpdateComboDropWidth(); // We only need to do this once, but doing it now makes the code easier.
        } // panelArguments_SizeChanged

        /// <summary>
        /// Clicking a name label selects its row and moves focus to the row's editor, while
        /// entering an editor selects its row without refocusing it. Any other sender clears the
        /// selection.
        /// </summary>
        private void OnEditControlEnter(object sender)
        {
            foreach (SegmentationControl.RowElements row in this.mRows)
            {
                if (sender == row.NameControl)
                {
                    this.SetCurrentRow(row, true);
                    return;
                }

                if (sender == row.EditControl)
                {
                    this.SetCurrentRow(row, false);
                    return;
                }
            }

            this.CurrentRow = null;
        } // OnEditControlEnter

        /// <summary>
        /// Focus changes made during UpdateLayout are ignored so that layout does not change the
        /// selection a second time.
        /// </summary>
        private void Control_Enter(object sender, EventArgs e)
        {
            if (this.mUpdatingLayout)
            {
                return;
            }

            this.OnEditControlEnter(sender);
        } // Control_Enter

        /// <summary>
        /// Uses the same path as entering an editor, so clicking a label selects and focuses its
        /// row.
        /// </summary>
        private void NameControl_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnEditControlEnter(sender);
        }
        #endregion Events

        #region ISegmentationView Members

        /// <summary>
        /// Note the order: the box takes the message first and the title second, the reverse of
        /// this method's parameters.
        /// </summary>
        public SolmetorDialogResult ShowMessage(string title, string message, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons)
        {
            return SolmetorMessageBox.Show(message, title, buttons, icons);
        }

        #endregion

        #region ISegmentationView Members

        bool ISegmentationView.EnableExternalSettingsCmd
        {
            set
            {
                this.buttonExportToCell.Enabled = value;
            }
        }

        bool ISegmentationView.EnableResetSettingsCmd
        {
            set
            {
                this.buttonReset.Enabled = value;
            }
        }

        string ISegmentationView.ExternalSettingsReference
        {
            set
            {
                this.labelSettingsExported.Text = value;
            }
        }

        /// <summary>
        /// Forwards to Control.BeginInvoke so the controller can queue work onto this control's UI
        /// thread.
        /// </summary>
        IAsyncResult ISegmentationView.BeginInvoke(Delegate method)
        {
            return this.BeginInvoke(method);
        }
        #endregion

        private void buttonExportToCell_Click(object sender, EventArgs e)
        {
            // Export and reset are carried out by the controller; the view only toggles the
            // buttons and shows the reference text through the setters above.
            this.mController.ExportToCell();
        }

        private void buttonReset_Click(object sender, EventArgs e)
        {
            this.mController.ResetSegmentationSettings();
        }

        #region IHaveLayoutConstraints Members

        /// <summary>
        /// Asks the host to let the buttons size themselves; no other constraint is set.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            LayoutConstraints constraints = new LayoutConstraints();
            constraints.ButtonsShouldAutosize = true;
            return constraints;
        }

        #endregion

        /// <summary>
        /// A plain label cannot take focus; the Selectable style and TabStop let a header row be
        /// reached by Tab and raise Enter.
        /// </summary>
        private class SelectableLabel : Label
        {
            public SelectableLabel()
            {
                this.TabStop = true;
                this.SetStyle(ControlStyles.Selectable, true);
            }
        } // class SelectableLabel

        /// <summary>
        /// For a header row ArgumentControl is null and ExpanderControl is set; for an argument row
        /// it is the reverse. IsGroupEnd marks the last row of a group, and each control's Tag
        /// points back to its row so event handlers can find it.
        /// </summary>
        private class RowElements
        {
            public IFunctionArgumentControl ArgumentControl;
            public bool IsGroupEnd;

            public Label NameControl { get; set; }

            public ExpandControl ExpanderControl { get; set; }

            public Control EditControl { get; set; }
        } // class RowElements
    } // class SegmentationControl
} // namespace Cognex.InSight.Controls.Display.Internal.OcrMax
