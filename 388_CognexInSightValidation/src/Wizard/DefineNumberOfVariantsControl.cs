// Written for this build: the wizard's variant page that no part holds (WizardDialog makes it and
// gives it the validation info); it keeps the info's variants through IDefineNumberOfVariantsView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.JobValidation;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Validation.Wizard
{
    /// <summary>
    /// Lists the validation's variants in order; the user adds, renames, deletes (all but the
    /// last) and reorders them, each change going straight to the validation info.
    /// </summary>
    public class DefineNumberOfVariantsControl : UserControl, IWizardControl, IDefineNumberOfVariantsView
    {
        readonly RadTreeView treeVariants = new RadTreeView { Dock = DockStyle.Fill, HideSelection = false, LabelEdit = true };
        readonly Button btnMoveUp = new Button { Text = "Move Up", AutoSize = true };
        readonly Button btnMoveDown = new Button { Text = "Move Down", AutoSize = true };
        readonly Button btnRename = new Button { Text = "Rename", AutoSize = true };
        readonly Button btnDelete = new Button { Text = "Delete", AutoSize = true };

        public DefineNumberOfVariantsControl()
        {
            var btnAdd = new Button { Text = "Add", AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { btnAdd, btnRename, btnDelete, btnMoveUp, btnMoveDown });
            Controls.Add(treeVariants);
            Controls.Add(buttons);
            btnAdd.Click += (s, e) => AddVariant();
            btnRename.Click += (s, e) => { if (treeVariants.SelectedNode != null) treeVariants.SelectedNode.BeginEdit(); };
            btnDelete.Click += (s, e) => Change(name => ValidationInfo.DeleteVariant(name), 0);
            btnMoveUp.Click += (s, e) => Change(name => ValidationInfo.MoveVariant(name, SelectedIndex - 1), -1);
            btnMoveDown.Click += (s, e) => Change(name => ValidationInfo.MoveVariant(name, SelectedIndex + 1), 1);
            treeVariants.SelectedNodeChanged += (s, e) => UpdateButtons();
            treeVariants.AfterLabelEdit += treeVariants_AfterLabelEdit;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TelvarenValidationInfo ValidationInfo { get; set; }

        int SelectedIndex
        {
            get { return treeVariants.SelectedNode == null ? -1 : treeVariants.SelectedNode.Index; }
        }

        bool IWizardControl.Visible { get { return Visible; } set { Visible = value; } }
        void IWizardControl.BeginEdit() { Refill(0, false); }
        void IWizardControl.EndEdit() { ((IDefineNumberOfVariantsView)this).SetNodes(null, -1, false); }
        string IWizardControl.GetTitleString(string variant) { return Resources.Validation.WizVariants; }
        string IWizardControl.GetHelpString() { return Resources.Validation.DefineVariantsHelp; }

        void AddVariant()
        {
            List<string> names = ValidationInfo.VariantNames;
            int number = names.Count + 1;
            while (names.Contains(Resources.Validation.Variant + number))
                number++;
            ValidationInfo.AddVariant(Resources.Validation.Variant + number);
            Refill(names.Count - 1, true);
        }

        /// <summary>
        /// Applies a change to the selected variant, then selects the one 'move' places on.
        /// </summary>
        void Change(Action<string> change, int move)
        {
            int index = SelectedIndex;
            if (index >= 0)
            {
                change(treeVariants.SelectedNode.Text);
                Refill(index + move, false);
            }
        }

        void Refill(int selectedIndex, bool edit)
        {
            List<RadTreeNode> nodes = ValidationInfo == null ? new List<RadTreeNode>()
                : ValidationInfo.VariantNames.Select(n => new RadTreeNode(n)).ToList();
            ((IDefineNumberOfVariantsView)this).SetNodes(nodes, Math.Min(selectedIndex, nodes.Count - 1), edit);
        }

        void UpdateButtons()
        {
            int index = SelectedIndex;
            int count = treeVariants.Nodes.Count;
            btnMoveUp.Enabled = index > 0;
            btnMoveDown.Enabled = index >= 0 && index < count - 1;
            btnRename.Enabled = index >= 0;
            btnDelete.Enabled = index >= 0 && count > 1;
        }

        void treeVariants_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // An empty name or one another variant has is refused.
            if (e.Label == null)
                return;
            string label = e.Label.Trim();
            if (label.Length == 0 || ValidationInfo.VariantNames.Contains(label))
            {
                e.CancelEdit = true;
                return;
            }
            ValidationInfo.RenameVariant(e.Node.Text, label);
        }

        void IDefineNumberOfVariantsView.SetNodes(List<RadTreeNode> nodes, int selectedIndex, bool edit)
        {
            treeVariants.Nodes.Clear();
            if (nodes != null)
            {
                treeVariants.Nodes.AddRange(nodes.ToArray());
                if (selectedIndex >= 0)
                {
                    treeVariants.SelectedNode = nodes[selectedIndex];
                    if (edit)
                        nodes[selectedIndex].BeginEdit();
                }
            }
            UpdateButtons();
        }

        bool IDefineNumberOfVariantsView.MoveUpEnabled { get { return btnMoveUp.Enabled; } set { btnMoveUp.Enabled = value; } }
        bool IDefineNumberOfVariantsView.MoveDownEnabled { get { return btnMoveDown.Enabled; } set { btnMoveDown.Enabled = value; } }
        bool IDefineNumberOfVariantsView.RenameEnabled { get { return btnRename.Enabled; } set { btnRename.Enabled = value; } }
        bool IDefineNumberOfVariantsView.DeleteEnabled { get { return btnDelete.Enabled; } set { btnDelete.Enabled = value; } }
    }
}
