/*
 * Adds in-place cell editing to a CogIOListView. A left mouse-up on the list first ends any open
 * edit, then hit-tests the click and shows the editor control that belongs to the hit item or
 * subitem over the cell, filled with its text and sized to the column. Tab, Return, a combo
 * selection or loss of focus commits the edit, and Escape discards it. Committing raises
 * Validating and, unless it is cancelled, writes the control's text back through the item's
 * IEditableItem indexer under the item or subitem name. After that the control is hidden, its
 * handlers are detached and EditCompleted is raised.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro.QuickBuild.Internal;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    class CogIOListViewCustomBehaviors
    {
        CogIOListViewCustomEditHandler customEditor;
        public CogIOListViewCustomBehaviors(CogIOListView list)
        {
            customEditor = new CogIOListViewCustomEditHandler(list);
        }

        public CogIOListViewCustomEditHandler Editor
        {
            get
            {
                return customEditor;
            }
        }
    }

    internal class CogIOListViewCustomEditHandler
    {
        public event CancelEventHandler Validating;
        public event EventHandler EditCompleted;
        private CogIOListView list;


        private struct Cell
        {
            public CogIOListViewItem item;
            public int row, col;
            public Control control;
        }

        /// <summary>
        /// Holds the cell being edited. A non-null control means an edit is open, which blocks
        /// BeginEdit. The item is never cleared, so it still refers to the last edited row after
        /// the edit ends.
        /// </summary>
        private Cell activeCell;

        /// <summary>
        /// Guards EndEdit against nested calls, for example from the editor's own focus handler
        /// while the control is being hidden. A nested call returns at once and reports success.
        /// </summary>
        private bool isEnding = false;
        /// <summary>
        /// Set from the last Validating result. With no Validating subscriber it keeps its previous
        /// value, which starts as true.
        /// </summary>
        private bool isValidated = true;

        public CogIOListViewCustomEditHandler(CogIOListView list)
        {
            this.list = list;
            this.list.MouseDown += new MouseEventHandler(MouseDown);
            this.list.MouseClick += new MouseEventHandler(MouseClick);
            this.list.MouseUp += new MouseEventHandler(MouseUp);
        }

        private void MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Opens a new edit only when the current one has ended. If EndEdit fails because the
        /// write-back threw, the old editor stays active and no new cell opens.
        /// </summary>
        private void MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (EndEdit())
                {
                    list.Focus();
                    BeginEdit(e);
                }
            }
        }

        private void Control_MouseClick(object sender, MouseEventArgs e)
        {
            Control cont = sender as Control;
            if (cont != null)
            {
                if (cont.Location.X <= e.X && e.X <= cont.Location.X + cont.Width &&
                    cont.Location.Y <= e.Y && e.Y <= cont.Location.Y + cont.Height)
                {
                    EndEdit();
                }
            }
        }

        /// <summary>
        /// NumericUpDown editors are not committed on lost focus; they end through Tab, Return,
        /// Escape or the next mouse-up on the list.
        /// </summary>
        private void Control_LostFocus(object sender, EventArgs e)
        {
            if (!(sender is NumericUpDown))
                EndEdit();
        }

        /// <summary>
        /// Tab and Return commit the edit. Escape calls EndEdit with ignoreChanges, which skips the
        /// write-back but still hides the editor.
        /// </summary>
        private void Control_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Return:
                    EndEdit();
                    break;
                case Keys.Escape:
                    EndEdit(true);
                    break;
            }
        }

        /// <summary>
        /// Casts to CogIOIPAddressTextBox because its Text hides rather than overrides the base
        /// property. Without the cast the padded mask text would be compared and set instead of the
        /// compact address. Text is assigned only when it differs.
        /// </summary>
        private void SetText(Control control, string text)
        {
            if (control is CogIOIPAddressTextBox)
            {
                if (text != ((CogIOIPAddressTextBox)control).Text)
                {
                    ((CogIOIPAddressTextBox)control).Text = text;
                }
            }
            else
            {
                if (text != control.Text)
                {
                    control.Text = text;
                }
            }
        }

        private string GetText(Control control)
        {
            if (control is CogIOIPAddressTextBox)
            {
                return ((CogIOIPAddressTextBox)control).Text;
            }
            else
            {
                return control.Text;
            }
        }

        /// <summary>
        /// Does nothing while an edit is open. Column 0 edits through the item's ViewControl, and
        /// other columns through the control stored on a CogIOListViewSubItem; a hit on a cell with
        /// no control leaves the list unchanged.
        /// </summary>
        public void BeginEdit(MouseEventArgs e)
        {
            if (activeCell.control == null)
            {
                CogIOListViewItem item = null;
                int row = 0, col = 0;
                Control control = null;
                if (list.HitTest(e.X, e.Y, out row, out col, out item))
                {
                    if (col == 0)
                    {
                        control = item.ViewControl;
                        if (control != null)
                        {
                            // Positions the editor in the list's parent coordinates by adding the
                            // list's own location to the item position.
                            control.Location = new Point(list.Location.X + item.Position.X, list.Location.Y + item.Position.Y);
                            SetText(control, item.Text);
                        }
                    }
                    else
                    {
                        CogIOListViewSubItem subItem = item.SubItems[col] as CogIOListViewSubItem;
                        if (subItem != null)
                        {
                            if (subItem.control != null)
                            {
                                control = subItem.control;
                                if (control != null)
                                {
                                    // The offsets of 3 and 1 pixels place the editor inside the
                                    // subitem's bounds rather than on its border.
                                    control.Location = new Point(list.Location.X + subItem.Bounds.Location.X + 3, list.Location.Y + subItem.Bounds.Location.Y + 1);
                                    SetText(control, subItem.Text);
                                }
                            }
                        }
                    }
                    // These handlers are added on every BeginEdit. EndEdit removes them; the
                    // combo handler also removes itself when the selection changes.
                    if (control != null)
                    {
                        control.KeyUp += new KeyEventHandler(Control_KeyUp);
                        control.LostFocus += new EventHandler(Control_LostFocus);
                        if (control is ComboBox)
                            ((ComboBox)control).SelectedIndexChanged += new EventHandler(CogIOListViewCustomEditHandler_SelectedIndexChanged);

                        control.Width = list.Columns[col].Width;
                        control.Visible = true;
                        if (control.Visible)
                        {
                            control.BringToFront();
                            control.Focus();
                        }
                    }

                }
                if (control != null)
                {
                    activeCell.control = control;
                    activeCell.row = row;
                    activeCell.col = col;
                    activeCell.item = item;
                    // If the control could not be shown, the edit is ended at once so that
                    // activeCell does not stay blocked by an invisible editor.
                    if (!activeCell.control.Visible)
                    {
                        EndEdit();
                    }
                }

            }
        }

        /// <summary>
        /// A combo box commits as soon as its selection changes. The handler detaches itself first,
        /// so the edit ends only once.
        /// </summary>
        private void CogIOListViewCustomEditHandler_SelectedIndexChanged(object sender, EventArgs e)
        {
            ((ComboBox)sender).SelectedIndexChanged -= new EventHandler(CogIOListViewCustomEditHandler_SelectedIndexChanged);
            EndEdit();
        }

        public bool EndEdit()
        {
            return EndEdit(false);
        }

        public bool EndEdit(bool ignoreChanges)
        {
            bool canceled = false;

            EndEdit(out canceled, ignoreChanges);
            return !canceled;
        }

        /// <summary>
        /// Returns true and leaves canceled false on success, and also on a nested call that
        /// isEnding rejects. A cancelled validation still hides the editor; it only skips the
        /// write-back.
        /// </summary>
        public bool EndEdit(out bool canceled, bool ignoreChanges)
        {
            canceled = false;
            
            if (!isEnding)
                isEnding = true;
            else
                return canceled;
            
            if (activeCell.control != null)
            {
                try
                {
                    CancelEventArgs cea = new CancelEventArgs();
                    if (Validating != null)
                    {
                        Validating(activeCell.control, cea);
                        isValidated = !cea.Cancel;
                    }

                    // The write-back goes through the IEditableItem indexer keyed by name, which
                    // for TCP/IP rows sets the wrapper property of that name.
                    if (!ignoreChanges && isValidated)
                    {
                        {
                            if (activeCell.col == 0)
                            {
                                if (activeCell.item != null)
                                {
                                    ((IEditableItem)activeCell.item)[activeCell.item.Name] = GetText(activeCell.control);
                                }
                            }
                            else
                            {
                                if (activeCell.item != null)
                                {
                                    CogIOListViewSubItem subItem = activeCell.item.SubItems[activeCell.col] as CogIOListViewSubItem;
                                    if (subItem != null)
                                        ((IEditableItem)activeCell.item)[subItem.Name] = GetText(activeCell.control);
                                }
                            }
                        }
                    }
                    // Handlers are removed with new delegate instances; this works because
                    // delegate removal matches on target and method, not on the instance.
                    Control control = activeCell.control;

                    control.Visible = false;
                    control.KeyUp -= new KeyEventHandler(Control_KeyUp);
                    control.LostFocus -= new EventHandler(Control_LostFocus);
                    if (control is ComboBox)
                        ((ComboBox)control).SelectedIndexChanged -= new EventHandler(CogIOListViewCustomEditHandler_SelectedIndexChanged);
                    activeCell.control = null;
                }
                catch (Exception)
                {
                    // Any exception during validation, write-back or cleanup leaves
                    // activeCell.control set and the editor attached, and EndEdit then returns
                    // false.
                    canceled = true;
                }
            }

            // Raised on every EndEdit that passes the isEnding guard, even when no edit was open,
            // with the last edited item (possibly null) as sender.
            if (EditCompleted != null)
            {
                EditCompleted(activeCell.item, EventArgs.Empty);
            }

            isEnding = false;
            return !canceled;
        }

        /// <summary>
        /// Returns the last item that entered editing, which stays set after the edit has ended.
        /// </summary>
        public CogIOListViewItem EditingItem
        {
            get
            {
                return activeCell.item;
            }
        }
    }
}
