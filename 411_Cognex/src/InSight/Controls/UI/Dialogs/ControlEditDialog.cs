/*
 * A developer tool that shows a form's control hierarchy in a tree, shows the selected control in
 * a property grid and tints it with a translucent overlay. Install attaches the nested
 * ControlEditFormInstall helper to a form, but only when a debugger is attached or the app setting
 * enables it. The helper opens a dialog for the control under the cursor on Ctrl+Alt+Shift with a
 * left click or with F5. ShowFor must set Form before ControlSubject, because ControlSubject looks
 * up its node in the tree that Form builds. Filter text reaches the tree only after a one-second
 * pause in typing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Explorer.Framework;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI.Dialogs
{
    /// <summary>
    /// Provide a simple way to inspect and edit the properties of controls in the current form.
    /// </summary>
    internal class ControlEditDialog : Dialog
    {
        private Form mForm;

        public ControlEditDialog()
        {
            InitializeComponent();

            // One-second debounce interval for the filter; see txtFilter_TextChanged.
            timFilter.Interval = (int)TimeSpan.FromSeconds(1).TotalMilliseconds;

            // Pairs each detail text box with the label one column to its left, so clicking the
            // label copies the value. For example, txtType at column 1, row 0 pairs with label1 at
            // column 0, row 0.
            foreach (var textBox in tableLayoutPanel2.Children().OfType<RadTextBox>())
            {
                textBox.GotFocus += textBox_GotFocus;
                var cell = tableLayoutPanel2.GetPositionFromControl(textBox);
                var control = tableLayoutPanel2.GetControlFromPosition(cell.Column - 1, cell.Row) as RadLabel;
                if (control != null)
                {
                    control.Click += label_Click;
                }
            }
        }

        /// <summary>
        /// Setting this rebuilds the whole tree; null leaves the tree empty.
        /// </summary>
        public Form Form
        {
            get { return mForm; }
            set
            {
                mForm = value;
                UpdateTree();
            }
        }

        /// <summary>
        /// The getter yields null when the grid holds a non-Control object. The setter matches
        /// nodes by reference on Tag; if none matches, the tree selection is cleared while the grid
        /// still shows the value.
        /// </summary>
        public Control ControlSubject
        {
            get { return proControlProperties.SelectedObject as Control; }
            set 
            { 
                proControlProperties.SelectedObject = value;
                var node = treControls.FindNodes(n => n.Tag == value).FirstOrDefault();
                treControls.SelectedNode = node;
                if (node != null)
                {
                    node.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Moves the overlay paint handler from the old control to the new one. Invalidate, Refresh
        /// and Update force an immediate repaint, so the highlight disappears and appears without
        /// waiting for the next paint. Either argument may be null.
        /// </summary>
        private void UpdateSelectedControl(Control old, Control newC)
        {
            if (old != null)
            {
                old.Paint -= control_Paint;
                old.Invalidate();
                old.Refresh();
                old.Update();
            }

            if (newC != null)
            {
                newC.Paint += control_Paint;
                newC.Invalidate();
                newC.Refresh();
                newC.Update();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaches the overlay so no handler stays hooked to an application control after the
            // dialog closes.
            this.UpdateSelectedControl(this.ControlSubject, null);

            base.OnFormClosed(e);
        }

        private void UpdateTree()
        {
            this.treControls.Nodes.Clear();

            var form = this.Form;
            if (form == null)
            {   // No form, leave.
                return;
            }

            this.treControls.Nodes.Add(CreateNodeFor(form));
        }

        /// <summary>
        /// Builds the subtree recursively, one node for each control returned by Children(). Nodes
        /// are labelled by Name, or by the type name when Name is empty. Trim drops the tooltip's
        /// leading newline.
        /// </summary>
        private static RadTreeNode CreateNodeFor(Control control)
        {
            var text = (String.IsNullOrEmpty(control.Name))
                     ? control.GetType().Name
                     : control.Name;
            var debug = String.Format("\n{0}\n  Text: {1}\n  Name: {2}",
                control.GetType().FullName, control.Text, control.Name).Trim();

            var node = new RadTreeNode(text)
                {
                    Tag = control,
                    ToolTipText = debug
                };
            foreach (var child in control.Children().Select(c => CreateNodeFor(c)))
            {
                node.Nodes.Add(child);
            }

            return node;
        }

        // ReSharper disable once InconsistentNaming
        private void treControls_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            // Ignores events that carry no node.
            if (e.Node == null)
            {
                return;
            }

            var control = e.Node.Tag as Control;
            // Must run before ControlSubject is assigned, since it reads the previous subject in
            // order to unhook it.
            this.UpdateSelectedControl(this.ControlSubject, control);

            this.ControlSubject = control;

            if (control == null)
            {
                return;
            }

            this.txtType.Text = control.GetType().FullName;
            this.txtName.Text = control.Name;
            // Uses the first Form or UserControl among the ancestors; the box is empty when there
            // is none.
            var ancestor = control.Ancestors().FirstOrDefault(c => c is Form || c is UserControl);
            this.txtContainer.Text = (ancestor != null) ? ancestor.GetType().FullName : "";
        }

        private void control_Paint(object sender, PaintEventArgs e)
        {
            // Draws nothing once the dialog has no form.
            var ctrl = sender as Control;
            if (ctrl == null || this.mForm == null)
            {
                return;
            }
            // Alpha 30 out of 255 keeps the control readable under the pink tint, which covers its
            // whole client area.
            using (var brush = new SolidBrush(Color.FromArgb(30, Color.DeepPink)))
            {
                e.Graphics.FillRectangle(brush, new Rectangle(Point.Empty, ctrl.Size));
            }
        }

        // ReSharper disable once InconsistentNaming
        private void btnClear_Click(object sender, EventArgs e)
        {
            // Applies the empty filter at once. The TextChanged event that this raises also
            // restarts the timer, so the empty filter is applied again a second later.
            this.txtFilter.Text = "";
            this.treControls.Filter = this.txtFilter.Text;
        }

        // ReSharper disable once InconsistentNaming
        private void timFilter_Tick(object sender, EventArgs e)
        {
            this.treControls.Filter = this.txtFilter.Text;
            // Stopping here makes the timer fire once per pause in typing.
            this.timFilter.Stop();
        }

        // ReSharper disable once InconsistentNaming
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            // Restarting on every change means the filter runs only one second after the last
            // keystroke.
            this.timFilter.Stop();
            this.timFilter.Start();
        }

        private void textBox_GotFocus(object sender, EventArgs e)
        {
            ((RadTextBox)sender).SelectAll();
        }

        // ReSharper disable once InconsistentNaming
        private void label_Click(object sender, EventArgs e)
        {
            // Mirrors the constructor's pairing: the text box sits one column to the right of the
            // clicked label.
            var cell = this.tableLayoutPanel2.GetPositionFromControl((Control)sender);
            var textBox = this.tableLayoutPanel2.GetControlFromPosition(cell.Column + 1, cell.Row) as RadTextBox;
            if (textBox == null)
            {
                return;
            }

            SafeClipboard.SetText(textBox.Text, TextDataFormat.UnicodeText);
        }

        public static ControlEditDialog ShowFor(Control control)
        {
            var dialog = new ControlEditDialog();
            dialog.Show();
            // Uses the nearest Form ancestor. If there is none and the control is itself a Form,
            // that form is used. The dialog is already shown when the tree is built.
            var form = control.Ancestors().OfType<Form>().FirstOrDefault();
            dialog.Form = form ?? control as Form;
            dialog.ControlSubject = control;
            return dialog;
        }

        public static void Install(Form form)
        {
            // A missing setting is null and compares unequal, so only a debugger or a
            // case-insensitive "true" enables the tools.
            var check = Debugger.IsAttached ||
                        String.Equals(System.Configuration.ConfigurationManager.AppSettings["EnableDeveloperTools"],
                                      "true", StringComparison.InvariantCultureIgnoreCase);

            if (check)
            {
                // The instance is not stored; the form's event subscriptions keep it alive.
                var dummy = new ControlEditFormInstall(form);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        private RadPropertyGrid proControlProperties;
        private RadTreeView treControls;
        private RadScrollablePanelContainer PanelContainer;
        private SplitContainer splitContainer1;
        private TableLayoutPanel tableLayoutPanel1;
        private RadTextBox txtFilter;
        private RadButton btnClear;
        private Timer timFilter;
        private TableLayoutPanel tableLayoutPanel2;
        private RadLabel label1;
        private RadLabel label2;
        private RadTextBox txtType;
        private RadTextBox txtName;
        private RadTextBox txtContainer;
        private RadLabel label3;

        private void InitializeComponent()
        {
            this.components = new Container();
            this.proControlProperties = new RadPropertyGrid();
            this.treControls = new RadTreeView();
            this.PanelContainer = new RadScrollablePanelContainer();
            this.splitContainer1 = new SplitContainer();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.txtFilter = new RadTextBox();
            this.btnClear = new RadButton();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.txtContainer = new RadTextBox();
            this.label1 = new RadLabel();
            this.label2 = new RadLabel();
            this.txtType = new RadTextBox();
            this.txtName = new RadTextBox();
            this.label3 = new RadLabel();
            this.timFilter = new Timer(this.components);
            ((ISupportInitialize)(this.proControlProperties)).BeginInit();
            ((ISupportInitialize)(this.treControls)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.txtFilter)).BeginInit();
            ((ISupportInitialize)(this.btnClear)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.txtContainer)).BeginInit();
            ((ISupportInitialize)(this.label1)).BeginInit();
            ((ISupportInitialize)(this.label2)).BeginInit();
            ((ISupportInitialize)(this.txtType)).BeginInit();
            ((ISupportInitialize)(this.txtName)).BeginInit();
            ((ISupportInitialize)(this.label3)).BeginInit();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // proControlProperties
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.proControlProperties, 2);
            this.proControlProperties.Dock = DockStyle.Fill;
            this.proControlProperties.Location = new Point(3, 81);
            this.proControlProperties.MinimumSize = new Size(74, 24);
            this.proControlProperties.Name = "proControlProperties";
            this.proControlProperties.Padding = new Padding(3, 1, 3, 1);
            this.proControlProperties.PropertySort = PropertySort.Alphabetical;
            this.proControlProperties.RootElement.MinSize = new Size(74, 24);
            this.proControlProperties.RootElement.Padding = new Padding(3, 1, 3, 1);
            this.proControlProperties.Size = new Size(308, 506);
            this.proControlProperties.SortOrder = SortOrder.Ascending;
            this.proControlProperties.TabIndex = 0;
            this.proControlProperties.Text = "button1";
            this.proControlProperties.ToolbarVisible = true;
            // 
            // treControls
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.treControls, 2);
            this.treControls.Dock = DockStyle.Fill;
            this.treControls.Location = new Point(3, 33);
            this.treControls.Name = "treControls";
            this.treControls.ShowLines = true;
            this.treControls.ShowNodeToolTips = true;
            this.treControls.Size = new Size(291, 554);
            this.treControls.SpacingBetweenNodes = -1;
            this.treControls.TabIndex = 1;
            this.treControls.Text = "TreeView";
            this.treControls.TreeIndent = 10;
            this.treControls.SelectedNodeChanged += new RadTreeView.RadTreeViewEventHandler(this.treControls_SelectedNodeChanged);
            // 
            // PanelContainer
            // 
            this.PanelContainer.AutoScroll = false;
            this.PanelContainer.Dock = DockStyle.None;
            this.PanelContainer.Location = new Point(0, 0);
            this.PanelContainer.Size = new Size(198, 98);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(10, 10);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
            this.splitContainer1.Size = new Size(615, 590);
            this.splitContainer1.SplitterDistance = 297;
            this.splitContainer1.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.treControls, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtFilter, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnClear, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(297, 590);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtFilter.Location = new Point(3, 5);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.NullText = "Filter";
            this.txtFilter.Size = new Size(261, 20);
            this.txtFilter.TabIndex = 2;
            this.txtFilter.TextChanged += new EventHandler(this.txtFilter_TextChanged);
            // 
            // btnClear
            // 
            this.btnClear.Location = new Point(270, 3);
            this.btnClear.MinimumSize = new Size(24, 24);
            this.btnClear.Name = "btnClear";
            this.btnClear.RootElement.MinSize = new Size(24, 24);
            this.btnClear.RootElement.Padding = new Padding(3, 1, 3, 1);
            this.btnClear.Size = new Size(24, 24);
            this.btnClear.TabIndex = 3;
            this.btnClear.Text = "X";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.txtContainer, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.proControlProperties, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtType, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtName, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 2);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 4;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(314, 590);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // txtContainer
            // 
            this.txtContainer.Dock = DockStyle.Fill;
            this.txtContainer.Location = new Point(60, 55);
            this.txtContainer.Name = "txtContainer";
            this.txtContainer.ReadOnly = true;
            this.txtContainer.Size = new Size(251, 20);
            this.txtContainer.TabIndex = 6;
            this.txtContainer.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Right;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(24, 4);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(33, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "Type:";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            this.label1.TextAlignment = ContentAlignment.MiddleRight;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.Right;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(18, 30);
            this.label2.Margin = new Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new Size(39, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name:";
            this.label2.TextAlign = ContentAlignment.MiddleRight;
            this.label2.TextAlignment = ContentAlignment.MiddleRight;
            // 
            // txtType
            // 
            this.txtType.Dock = DockStyle.Fill;
            this.txtType.Location = new Point(60, 3);
            this.txtType.Name = "txtType";
            this.txtType.ReadOnly = true;
            this.txtType.Size = new Size(251, 20);
            this.txtType.TabIndex = 3;
            this.txtType.TabStop = false;
            // 
            // txtName
            // 
            this.txtName.Dock = DockStyle.Fill;
            this.txtName.Location = new Point(60, 29);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new Size(251, 20);
            this.txtName.TabIndex = 4;
            this.txtName.TabStop = false;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Right;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(0, 56);
            this.label3.Margin = new Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new Size(57, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "Container:";
            this.label3.TextAlign = ContentAlignment.MiddleRight;
            this.label3.TextAlignment = ContentAlignment.MiddleRight;
            // 
            // timFilter
            // 
            this.timFilter.Tick += new EventHandler(this.timFilter_Tick);
            // 
            // ControlEditDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(635, 610);
            this.Controls.Add(this.splitContainer1);
            this.Name = "ControlEditDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.Text = "Edit Control Properties";
            ((ISupportInitialize)(this.proControlProperties)).EndInit();
            ((ISupportInitialize)(this.treControls)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.txtFilter)).EndInit();
            ((ISupportInitialize)(this.btnClear)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.txtContainer)).EndInit();
            ((ISupportInitialize)(this.label1)).EndInit();
            ((ISupportInitialize)(this.label2)).EndInit();
            ((ISupportInitialize)(this.txtType)).EndInit();
            ((ISupportInitialize)(this.txtName)).EndInit();
            ((ISupportInitialize)(this.label3)).EndInit();
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Owns the hotkey and mouse-gesture hooks on one form and the dialogs opened from it.
        /// </summary>
        private class ControlEditFormInstall
        {
            private readonly Form mForm;
            private readonly List<ControlEditDialog> mEditDialogs;
            private bool mDragStarted = false;

            public ControlEditFormInstall(Form form)
            {
                this.mForm = form;
                this.mEditDialogs = new List<ControlEditDialog>();

                // KeyPreview lets the form's KeyUp see keys even while a child control has focus.
                this.mForm.KeyPreview = true;
                this.mForm.Disposed += mForm_Disposed;
                // Closing and disposal share one handler. Its first run unsubscribes everything,
                // so it disposes the dialogs once. Any exception it meets is swallowed.
                this.mForm.Closed += mForm_Disposed;
                this.mForm.MouseDown += mForm_MouseDown;
                this.mForm.MouseUp += mForm_MouseUp;
                this.mForm.KeyUp += mForm_KeyUp;
            }

            // ReSharper disable once InconsistentNaming
            private void mForm_Disposed(object sender, EventArgs e)
            {
                try
                {
                    foreach (var editDialog in this.mEditDialogs)
                    {
                        if (!editDialog.IsDisposed)
                        {
                            editDialog.Dispose();
                        }
                    }

                    this.mForm.Disposed -= mForm_Disposed;
                    this.mForm.Closed -= mForm_Disposed;
                    this.mForm.MouseDown -= mForm_MouseDown;
                    this.mForm.MouseUp -= mForm_MouseUp;
                    this.mForm.KeyUp -= mForm_KeyUp;
                }
                catch (Exception)
                {
                }
            }

            // ReSharper disable once InconsistentNaming
            private void mForm_MouseDown(object sender, MouseEventArgs e)
            {
                // The gesture starts only with the left button while Ctrl, Alt and Shift are all
                // held. It is heard only on the form's own surface, since child controls receive
                // their own mouse events.
                if (e.Button != MouseButtons.Left ||
                    !ModifierKeys.HasFlag(Keys.Control) || !ModifierKeys.HasFlag(Keys.Alt) || !ModifierKeys.HasFlag(Keys.Shift))
                {
                    return;
                }

                this.mDragStarted = true;
                this.mForm.Cursor = Cursors.Cross;
            }

            // ReSharper disable once InconsistentNaming
            private void mForm_MouseUp(object sender, MouseEventArgs e)
            {
                // A release without a started gesture, or with another button, is ignored.
                if (!this.mDragStarted || e.Button != MouseButtons.Left)
                {
                    return;
                }

                this.mForm.Cursor = null;
                this.mDragStarted = false;

                // The cursor is restored first, so letting go of a modifier before the release
                // cancels the gesture cleanly.
                if (!ModifierKeys.HasFlag(Keys.Control) || !ModifierKeys.HasFlag(Keys.Alt) || !ModifierKeys.HasFlag(Keys.Shift))
                {
                    return;
                }

                ShowDialog();
            }

            // ReSharper disable once InconsistentNaming
            private void mForm_KeyUp(object sender, KeyEventArgs e)
            {
                // Requires exactly Ctrl+Alt+Shift; adding any other modifier fails the equality
                // test.
                if (e.KeyCode == Keys.F5 && e.Modifiers == (Keys.Shift | Keys.Control | Keys.Alt))
                {
                    ShowDialog();
                }
            }

            private void ShowDialog()
            {
                // Cursor.Position is in screen coordinates. The list keeps each dialog so it can
                // be disposed along with the form.
                var dialog = ControlEditDialog.ShowFor(GetControlAtPoint(Cursor.Position));
                this.mEditDialogs.Add(dialog);
            }

            private Control GetControlAtPoint(Point position)
            {
                // Descends from the form to the deepest control under the point, and falls back to
                // the form when no child is there. A RadPageView is searched through its selected
                // page, which itself is never returned: with nothing under the point inside the
                // page, the page view is the result. For example, form, then panel, then page
                // view, then a button on its selected page returns the button.
                var child = this.mForm.GetChildAtPoint(mForm.PointToClient(position));
                var control = child ?? this.mForm;
                while (child != null)
                {
                    control = child;
                    var tab = child as RadPageView;
                    if (tab != null && tab.SelectedPage != null)
                    {
                        child = tab.SelectedPage;
                    }

                    child = child.GetChildAtPoint(child.PointToClient(position));
                }

                return control;
            }
        }
    }
}
