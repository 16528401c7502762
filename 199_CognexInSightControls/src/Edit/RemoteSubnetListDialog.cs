using System;
using System.Windows.Forms;
using Cognex.InSight.Controls.Edit.Internal;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// The explorer's list of remote subnets (written from its caller, ExplorerForm.DoRemoteSubnets,
    /// and the view contract <see cref="IRemoteSubnetListView"/>): Add and Edit open
    /// <see cref="AddEditRemoteSubnetDialog"/>, Delete asks first; the edits go to
    /// <see cref="SubnetCollection"/>, which the caller reads back after OK.
    /// </summary>
    public class RemoteSubnetListDialog : Dialog, IRemoteSubnetListView
    {
        private readonly System.Windows.Forms.ListView listSubnets = new System.Windows.Forms.ListView();
        private readonly System.Windows.Forms.Button btnAdd = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.Button btnEdit = new System.Windows.Forms.Button();
        private readonly System.Windows.Forms.Button btnDelete = new System.Windows.Forms.Button();
        private SolmetorRemoteSubnetCollection mSubnets = new SolmetorRemoteSubnetCollection();

        public RemoteSubnetListDialog()
        {
            InitializeComponent();
            UpdateButtons();
        }

        /// <summary>The subnets shown and edited in place.</summary>
        public SolmetorRemoteSubnetCollection SubnetCollection
        {
            get { return mSubnets; }
            set
            {
                mSubnets = value ?? new SolmetorRemoteSubnetCollection();
                listSubnets.Items.Clear();
                foreach (SolmetorRemoteSubnetEntry entry in mSubnets)
                {
                    listSubnets.Items.Add(CreateItem(entry));
                }

                UpdateButtons();
            }
        }

        protected override string GetDialogHelpTopic()
        {
            return "Dialogs/ExplorerRemoteSubnetListDialog.htm";
        }

        #region IRemoteSubnetListView

        public int SelectedItemCount
        {
            get { return listSubnets.SelectedIndices.Count; }
        }

        public int SelectedIndex
        {
            get { return listSubnets.SelectedIndices.Count > 0 ? listSubnets.SelectedIndices[0] : -1; }
        }

        public SolmetorRemoteSubnetEntry this[int index]
        {
            get { return mSubnets[index]; }
            set
            {
                mSubnets[index] = value;
                listSubnets.Items[index] = CreateItem(value);
            }
        }

        public bool AddEnabled
        {
            get { return btnAdd.Enabled; }
            set { btnAdd.Enabled = value; }
        }

        public bool EditEnabled
        {
            get { return btnEdit.Enabled; }
            set { btnEdit.Enabled = value; }
        }

        public bool DeleteEnabled
        {
            get { return btnDelete.Enabled; }
            set { btnDelete.Enabled = value; }
        }

        public void Add(SolmetorRemoteSubnetEntry entry)
        {
            mSubnets.Add(entry);
            listSubnets.Items.Add(CreateItem(entry));
        }

        public bool ConfirmDelete()
        {
            return SolmetorMessageBox.Show(this,
                Cognex.InSight.Explorer.Resources.Resource.GeneralStringConfirmDelete,
                Text, SolmetorMessageBoxButtons.YesNo, SolmetorMessageBoxIcons.Question) == SolmetorDialogResult.Yes;
        }

        public void RemoveAt(int index)
        {
            mSubnets.RemoveAt(index);
            listSubnets.Items.RemoveAt(index);
        }

        #endregion

        private static ListViewItem CreateItem(SolmetorRemoteSubnetEntry entry)
        {
            return new ListViewItem(new[]
            {
                entry.Name ?? string.Empty,
                entry.IPAddressText ?? string.Empty,
                entry.MaskText ?? string.Empty,
                entry.CustomGatewayEnabled ? entry.CustomGatewayText ?? string.Empty : string.Empty
            });
        }

        private void UpdateButtons()
        {
            EditEnabled = SelectedItemCount == 1;
            DeleteEnabled = SelectedItemCount > 0;
        }

        /// <summary>Edits the entry (a copy when editing) in the add/edit dialog; true on OK.</summary>
        private bool EditEntry(SolmetorRemoteSubnetEntry entry)
        {
            using (AddEditRemoteSubnetDialog dialog = new AddEditRemoteSubnetDialog())
            {
                dialog.BindTo(entry);
                return dialog.ShowDialog(this) == DialogResult.OK;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            SolmetorRemoteSubnetEntry entry = new SolmetorRemoteSubnetEntry();
            if (EditEntry(entry))
            {
                Add(entry);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            int index = SelectedIndex;
            if (index < 0)
            {
                return;
            }

            SolmetorRemoteSubnetEntry entry = this[index].Clone();
            if (EditEntry(entry))
            {
                this[index] = entry;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (SelectedItemCount == 0 || !ConfirmDelete())
            {
                return;
            }

            // From the last selected row up, so the indices still to remove stay valid.
            for (int i = listSubnets.SelectedIndices.Count - 1; i >= 0; i--)
            {
                RemoveAt(listSubnets.SelectedIndices[i]);
            }
        }

        private void InitializeComponent()
        {
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5 };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            for (int i = 0; i < 3; i++)
            {
                layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            }

            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            listSubnets.View = View.Details;
            listSubnets.FullRowSelect = true;
            listSubnets.HideSelection = false;
            listSubnets.Dock = DockStyle.Fill;
            listSubnets.Columns.Add("Name", 100);
            listSubnets.Columns.Add("IP Address", 110);
            listSubnets.Columns.Add("Subnet Mask", 110);
            listSubnets.Columns.Add("Gateway", 110);
            listSubnets.SelectedIndexChanged += delegate { UpdateButtons(); };
            listSubnets.DoubleClick += btnEdit_Click;

            btnAdd.Text = "Add...";
            btnAdd.Click += btnAdd_Click;
            btnEdit.Text = "Edit...";
            btnEdit.Click += btnEdit_Click;
            btnDelete.Text = "Delete";
            btnDelete.Click += btnDelete_Click;

            FlowLayoutPanel okCancel = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            System.Windows.Forms.Button btnCancel = new System.Windows.Forms.Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            System.Windows.Forms.Button btnOK = new System.Windows.Forms.Button { Text = "OK", DialogResult = DialogResult.OK };
            okCancel.Controls.Add(btnCancel);
            okCancel.Controls.Add(btnOK);

            layout.Controls.Add(listSubnets, 0, 0);
            layout.SetRowSpan(listSubnets, 4);
            layout.Controls.Add(btnAdd, 1, 0);
            layout.Controls.Add(btnEdit, 1, 1);
            layout.Controls.Add(btnDelete, 1, 2);
            layout.Controls.Add(okCancel, 0, 4);
            layout.SetColumnSpan(okCancel, 2);

            Text = "Remote Subnets";
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(540, 320);
            Controls.Add(layout);
        }
    }
}
