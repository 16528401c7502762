/*
 * Hosts a grid of host-table entries with Add, Edit and Delete buttons and a DNS-preference
 * checkbox, acting as the view that a HostTableController drives. The public settings pass
 * straight through to the controller, which receives this control when it is constructed. The
 * controller reads and writes the grid rows, button states and checkbox through the explicit
 * IHostTableView members, and it hears user actions through that interface's events. Rows live in
 * a BindingList that the grid is bound to on load, so replacing or resetting list items is what
 * refreshes the grid. Permission updates enable or disable the whole control at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Extensions;
using Cognex.InSight.Controls.Edit.Internal;
using Cognex.InSight.Controls.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Sensor;
using Cognex.InSight.UserAccess;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// A control to view and edit the host-table(s)
    /// </summary>
    /// <remarks>
    /// This provides options to add, remove, and edit the host table entries.
    /// </remarks>
    public partial class HostTableControl : UserControl, IHostTableView, IFenvavelPermissionBased, IHaveLayoutConstraints
    {
        /// <summary>
        /// The grid's data source from OnLoad on; the Items setter and Update edit this list, and
        /// data binding carries those changes to the grid rows.
        /// </summary>
        private readonly BindingList<HostTableItem> mHostItems = new BindingList<HostTableItem>();
        private readonly HostTableController mController;
        /// <summary>
        /// Holds the icon column's wanted visibility until OnLoad can hand over the real column;
        /// see GridViewColumnReference.
        /// </summary>
        private readonly GridViewColumnReference mIconColumn = new GridViewColumnReference();
        /// <summary>
        /// Raised by both the Edit button and a double-click on a data cell, so both actions reach
        /// the same Edit subscribers with this control as sender.
        /// </summary>
        private EventHandler mEditEvent;
        /// <summary>
        /// Raised only by OnOK.
        /// </summary>
        private EventHandler mAcceptEvent;

        /// <summary>
        /// Creates a new instance of <see cref="HostTableControl"/>
        /// </summary>
        public HostTableControl()
        {
            InitializeComponent();
            // Every public setting below forwards to this object, so it must exist before any of
            // them is used.
            mController = new HostTableController(this);

            // A row appended to the bound list becomes the selected row.
            gridHost.MasterTemplate.SelectLastAddedRow = true;
        }

        /// <summary>
        /// Sets a value indicating whether the icon can be specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowIconToBeSpecified
        {
            get { return this.mController.AllowIconToBeSpecified; }
            set { this.mController.AllowIconToBeSpecified = value; }
        }

        /// <summary>
        /// The network settings used by the host table
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorNetworkSettings NetworkSettings
        {
            get { return this.mController.NetworkSettings; }
            set { this.mController.NetworkSettings = value; }
        }

        /// <summary>
        /// Returns a reference to the backing HostTableCollection
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorHostTableCollection HostTableCollection
        {
            get { return this.mController.HostTableCollection; }
            set { this.mController.HostTableCollection = value; }
        }

        /// <summary>
        /// Maximum entries that can be placed in a HostTable
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxEntries
        {
            get { return this.mController.MaxEntries; }
            set { this.mController.MaxEntries = value; }
        }

        /// <summary>
        /// The InSight camera object to associate this control with
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SolmetorInSight InSight
        {
            get { return this.mController.InSight; }
            set
            {
                this.mController.InSight = value;
                this.UpdatePermissionsFromInSight(value);
            }
        }

        /// <summary>
        /// The help topic that is associated with this control
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HelpKeyword
        {
            get { return this.mController.HelpKeyword; }
            set { this.mController.HelpKeyword = value; }
        }

        /// <summary>
        /// Raises the accept event for the current entries.
        /// </summary>
        public void OnOK()
        {
            // Does nothing beyond notifying Accept subscribers; with no subscriber the call has no
            // effect.
            this.mAcceptEvent?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            gridHost.UseSmallStyleGridView();
            // Binding happens here, and the columns read below are looked up by HostTableItem
            // property names.
            gridHost.DataSource = this.mHostItems;

            int width = this.gridHost.Width;

            // nameof of the item type's property is read at compile time, so this runs even when the list is
            // empty.
            var hostColumn = gridHost.Columns[nameof(HostTableItem.HostName)];
            hostColumn.HeaderText = Cognex.InSight.Controls.Resources.EditControls.HostNameColumn;
            // Host and IP each take 30 percent of the grid width rounded up, and the icon column
            // takes the rest; for a width of 333, 99.9 rounds up to 100, giving 100, 100 and 133,
            // which always add up to the full width.
            hostColumn.Width = (int)Math.Ceiling(width * 0.30);

            var ipColumn = gridHost.Columns[nameof(HostTableItem.IPAddress)];
            ipColumn.HeaderText = Cognex.InSight.Controls.Resources.EditControls.IPAddressColumn;
            ipColumn.Width = hostColumn.Width;

            var iconColumn = gridHost.Columns[nameof(HostTableItem.Icon)];
            iconColumn.HeaderText = Cognex.InSight.Controls.Resources.EditControls.SensorTypeColumn;
            iconColumn.Width = width - (hostColumn.Width + ipColumn.Width);

            // The icon column exists only from this point, so any visibility the controller set
            // before load is applied now.
            this.mIconColumn.SetTarget(iconColumn);

            this.tableLayoutPanel1.DetermineColumnSize(1, new UI.Button[] { this.btnAdd, this.btnEdit, this.btnDelete });
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            this.mEditEvent?.Invoke(this, EventArgs.Empty);
        }

        private void gridHost_CellDoubleClick(object sender, GridViewCellEventArgs e)
        {
            // Double-clicks on a header do not raise Edit.
            if (UI.GridView.IsHeader(e))
            {
                return;
            }

            this.mEditEvent?.Invoke(this, EventArgs.Empty);
        }

        #region IHostTableView Members

        bool IHostTableView.FavorHostTableOverDns
        {
            get { return this.chkFavorHostTableOverDns.Checked; }
            set { this.chkFavorHostTableOverDns.Checked = value; }
        }

        bool IHostTableView.ShowFavorHostTableOverDns
        {
            get { return this.chkFavorHostTableOverDns.Visible; }
            set { this.chkFavorHostTableOverDns.Visible = value; }
        }

        bool IHostTableView.AddEnabled
        {
            get { return this.btnAdd.Enabled; }
            set { this.btnAdd.Enabled = value; }
        }

        bool IHostTableView.EditEnabled
        {
            get { return this.btnEdit.Enabled; }
            set { this.btnEdit.Enabled = value; }
        }

        bool IHostTableView.DeleteEnabled
        {
            get { return this.btnDelete.Enabled; }
            set { this.btnDelete.Enabled = value; }
        }

        int IHostTableView.SelectedCount => this.gridHost.SelectedRows.Count;

        IList<HostTableItem> IHostTableView.Items
        {
            get { return this.mHostItems; }
            set
            {
                // DeferRefresh holds grid refreshes until the block ends, so clearing and
                // refilling the list shows as one update rather than one per item.
                using (gridHost.DeferRefresh())
                {
                    this.mHostItems.Clear();
                    this.mHostItems.AddRange(value);
                }
            }
        }

        IEnumerable<HostTableItem> IHostTableView.SelectedItems
        {
            get
            {
                // Rows whose bound item is not a HostTableItem yield null; ToArray takes a
                // snapshot, so later selection changes do not alter the returned sequence.
                return this.gridHost.SelectedRows
                    .Select(r => r.DataBoundItem as HostTableItem)
                    .ToArray();
            }
        }

        bool IHostTableView.IsIconEditable
        {
            get { return this.mIconColumn.IsVisible; }
            set { this.mIconColumn.IsVisible = value; }
        }

        /// <summary>
        /// Add, Remove and SelectionChanged hook the button or grid events directly, so their
        /// sender is that button or the grid, not this control.
        /// </summary>
        event EventHandler IHostTableView.Add
        {
            add { this.btnAdd.Click += value; }
            remove { this.btnAdd.Click -= value; }
        }

        event EventHandler IHostTableView.Edit
        {
            add { this.mEditEvent += value; }
            remove { this.mEditEvent -= value; }
        }

        event EventHandler IHostTableView.Remove
        {
            add { this.btnDelete.Click += value; }
            remove { this.btnDelete.Click -= value; }
        }

        event EventHandler IHostTableView.Accept
        {
            add { this.mAcceptEvent += value; }
            remove { this.mAcceptEvent -= value; }
        }

        event EventHandler IHostTableView.SelectionChanged
        {
            add { this.gridHost.SelectionChanged += value; }
            remove { this.gridHost.SelectionChanged -= value; }
        }

        void IHostTableView.Update(HostTableItem current, HostTableItem desired)
        {
            // current must already be in the list: otherwise IndexOf returns -1 and the indexer
            // throws ArgumentOutOfRangeException. ResetItem then raises a change for that index so
            // the bound grid redraws the row.
            int index = this.mHostItems.IndexOf(current);
            this.mHostItems[index] = desired;
            this.mHostItems.ResetItem(index);
        }

        void IFenvavelPermissionBased.UpdatePermissions(ISolmetorConnectedUser inSightUser, ISolmetorConnectedUser explorerUser)
        {
            // With a camera set, the camera user is checked against IS.CFG; without one, the
            // explorer user is checked against ISE.CFG.
            if (this.InSight != null)
            {
                this.UpdatePermissions(inSightUser, false);
            }
            else
            {
                this.UpdatePermissions(explorerUser, true);
            }
        }

        /// <summary>
        /// Updates the permissions for this element based on the provided user context
        /// </summary>
        /// <param name="user">User context to update with</param>
        /// <param name="checkIsePermissions">true to have Host Table check the ISE permission ("ISE.CFG") else use the IS permission ("IS.CFG")</param>
        public void UpdatePermissions(ISolmetorConnectedUser user, bool checkIsePermissions)
        {
            String permissionId = String.Empty;

            if (checkIsePermissions)
            {
                permissionId = "ISE.CFG";
            }
            else
            {
                permissionId = "IS.CFG";
            }

            // Disabling the control also disables its buttons, grid and checkbox, so no entry can
            // be changed without modify permission.
            this.Enabled = user.HasModifyPermission(permissionId);
        }

        #endregion

        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() => new LayoutConstraints()
        {
            ButtonsShouldAutosize = true
        };

        #endregion

        // Keeps a column reference and remembers the visibility value until the column is set
        private class GridViewColumnReference
        {
            private GridViewColumn mColumn;
            /// <summary>
            /// Defaults to false, so the icon column is hidden once attached unless IsVisible has
            /// been set to true.
            /// </summary>
            private bool mIsVisible;

            public bool IsVisible
            {
                // After SetTarget the column's own state is reported; before it, the stored value.
                get { return (mColumn?.IsVisible) ?? mIsVisible; }
                set { this.mIsVisible = value; this.UpdateColumn(); }
            }

            public void SetTarget(GridViewColumn column)
            {
                this.mColumn = column;
                // Pushes the stored value onto the newly attached column.
                this.UpdateColumn();
            }

            private void UpdateColumn()
            {
                if (this.mColumn != null)
                {
                    this.mColumn.IsVisible = this.mIsVisible;
                }
            }
        }
    }
}
