// Written for this build: the wizard's symbol page that no part holds (WizardDialog makes it;
// EditSymbolsController drives it through IEditSymbolsView). Its controls are laid out in code.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Lists the job's symbolic tags; the user adds one by picking a cell on the display, renames
    /// or deletes the selected ones, or tags the job automatically.
    /// </summary>
    public class EditSymbolsControl : UserControl, IWizardControl, IEditSymbolsView
    {
        readonly EditSymbolsController mController;
        readonly ListView lstSymbols = new ListView { Dock = DockStyle.Fill, View = View.Details, LabelEdit = true, FullRowSelect = true, HideSelection = false };
        readonly CheckBox chkEntireSheet = new CheckBox { Text = "Show entire sheet", AutoSize = true };
        readonly Button btnAdd = new Button { Text = "Add", AutoSize = true };
        readonly Button btnAutoTag = new Button { Text = "Auto Tag", AutoSize = true };
        readonly Button btnRename = new Button { Text = "Rename", AutoSize = true };
        readonly Button btnDelete = new Button { Text = "Delete", AutoSize = true };

        public EditSymbolsControl()
        {
            lstSymbols.Columns.Add("Symbol", 200);
            lstSymbols.Columns.Add("Cell", 100);
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnAutoTag, btnRename, btnDelete, chkEntireSheet });
            Controls.Add(lstSymbols);
            Controls.Add(buttons);
            mController = new EditSymbolsController(this);
            btnAdd.Click += (s, e) => mController.OnAdd();
            btnAutoTag.Click += (s, e) => mController.OnAutoTag();
            btnRename.Click += (s, e) => mController.OnRename();
            btnDelete.Click += (s, e) => mController.OnDelete();
            chkEntireSheet.CheckedChanged += (s, e) => { if (Display != null) Display.ShowEntireSheet = chkEntireSheet.Checked; };
            lstSymbols.SelectedIndexChanged += (s, e) => mController.OnSelectedIndexChanged(lstSymbols.SelectedIndices.Count > 0 ? lstSymbols.SelectedIndices[0] : -1);
            lstSymbols.AfterLabelEdit += (s, e) => { if (e.Label != null) e.CancelEdit = !mController.OnLabelEdit(e.Item, e.Label); };
            lstSymbols.ColumnClick += (s, e) => mController.OnColumnClick(e.Column);
            lstSymbols.KeyDown += (s, e) => e.Handled = mController.OnKeyDown(e.KeyCode);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSightDisplay Display { get; set; }

        bool IWizardControl.Visible { get { return Visible; } set { Visible = value; } }
        void IWizardControl.BeginEdit() { mController.BeginEdit(); }
        void IWizardControl.EndEdit() { mController.EndEdit(); }
        string IWizardControl.GetTitleString(string variant) { return Resources.Validation.WizSymbols; }
        string IWizardControl.GetHelpString() { return Resources.Validation.EditSymbolsHelp; }

        void IEditSymbolsView.SetItems(List<ListViewItem> items, int selectedIndex)
        {
            lstSymbols.BeginUpdate();
            lstSymbols.Items.Clear();
            if (items != null)
            {
                lstSymbols.Items.AddRange(items.ToArray());
                if (selectedIndex >= 0 && selectedIndex < items.Count)
                {
                    items[selectedIndex].Selected = true;
                    items[selectedIndex].EnsureVisible();
                }
            }
            lstSymbols.EndUpdate();
        }

        bool IEditSymbolsView.RenameEnabled { get { return btnRename.Enabled; } set { btnRename.Enabled = value; } }
        bool IEditSymbolsView.DeleteEnabled { get { return btnDelete.Enabled; } set { btnDelete.Enabled = value; } }

        void IEditSymbolsView.PrepareForShowingDialogAgain()
        {
            BeginInvoke(new MethodInvoker(mController.OnShowingDialogAgain));
        }

        bool IEditSymbolsView.ShowEntireSheet
        {
            get { return chkEntireSheet.Checked; }
            set { chkEntireSheet.Checked = value; }
        }

        void IEditSymbolsView.ShowCell(SolmetorCellLocation loc)
        {
            if (Display != null)
            {
                Display.CurrentCell = loc;
                Display.EnsureCellIsVisible(loc);
            }
        }

        void IEditSymbolsView.EditCellReferences(SolmetorReferenceRange refRange)
        {
            if (Display != null)
            {
                Display.EditCellReferences(new[] { refRange }, null, (s, e) =>
                {
                    var ranges = e.Value as SolmetorReferenceRange[];
                    if (e.Accept && ranges != null && ranges.Length > 0)
                        mController.OnEditCellReferencesCompleted(ranges[0]);
                }, SolmetorCellRange.Empty);
            }
        }

        int[] IEditSymbolsView.GetSelectedIndices()
        {
            return lstSymbols.SelectedIndices.Cast<int>().ToArray();
        }

        void IEditSymbolsView.BeginRenameItem(int item)
        {
            if (item >= 0 && item < lstSymbols.Items.Count)
                lstSymbols.Items[item].BeginEdit();
        }
    }
}
