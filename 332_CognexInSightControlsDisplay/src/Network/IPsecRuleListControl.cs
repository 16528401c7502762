/*
 * Shows a collection of IPsec rules as a grid of pre-formatted text and passes button clicks,
 * double-clicks and the Delete key to a controller built in the constructor, along with the
 * positions of the selected rows. The grid is bound to an internal binding list of display items,
 * and RefreshListBox rebuilds that list from the controller's Subject by turning each rule's
 * fields into strings. Grid binding and column headers are set up only in OnLoad. After a rebuild,
 * ShowSelectedItem and SelectedItemIndex decide whether a row is reselected and scrolled into
 * view.
 */
using Cognex.Telvaren.Controls;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Explorer.Resources;
using Cognex.InSight.Sensor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Network
{
    internal partial class IPsecRuleListControl : UserControl, IIPsecRuleListControlView, ITabOrderProvider, IHaveLayoutConstraints
    {
        /// <summary>
        /// After each RefreshListBox, item N here is built from rule N of Subject. That is why the
        /// positions in SelectedIndices can be handed to the controller as rule indices.
        /// </summary>
        private readonly BindingList<IPsecRuleListItem> mItems = new BindingList<IPsecRuleListItem>();

        /// <summary>
        /// Subject and InSight live in the controller, not in this control; the properties below
        /// only forward to it.
        /// </summary>
        private readonly IPsecRuleListController mController;

        /// <summary>
        /// Read only at the end of RefreshListBox, where the index picks the item in mItems to
        /// select again after the rebuild.
        /// </summary>
        private bool mShowSelectedItem;
        private int mSelectedItemIndex;
        private string mEnabledString;
        private string mDisabledString;
        /// <summary>
        /// Text for the Enabled column, chosen by each rule's Enabled flag.
        /// </summary>
        private readonly string mYesString;
        private readonly string mNoString;

        /// <summary>
        /// RefreshListBox indexes this table directly, so a rule whose Protocol is not one of these
        /// four keys makes the refresh throw KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<SolmetorProtocols, string> mProtocolStrings;

        /// <summary>
        /// Starts true and gates every button in UpdateControls, including Add.
        /// </summary>
        private bool mEditEnabled = true;

        public IPsecRuleListControl()
        {
            InitializeComponent();

            // The controller gets this view before the protocol table and the arrow images below
            // are set.
            mController = new IPsecRuleListController(this);

            mEnabledString = Resource.GeneralStringEnabled;
            mDisabledString = Resource.GeneralStringDisabled;
            mYesString = Resource.GeneralStringYes;
            mNoString = Resource.GeneralStringNo;

            // Any and None use localized text, while TCP and UDP show the enum names.
            mProtocolStrings = new Dictionary<SolmetorProtocols, string>
            {
                {SolmetorProtocols.Any, Resources.InSightDisplay.Any},
                {SolmetorProtocols.None, Resources.InSightDisplay.None},
                {SolmetorProtocols.TCP, SolmetorProtocols.TCP.ToString()},
                {SolmetorProtocols.UDP,  SolmetorProtocols.UDP.ToString()},
            };

            // The images are read from resources embedded in the assembly that defines the runtime
            // type. If the resource name is not found the stream is null and Image.FromStream
            // throws.
            btnUp.Image = System.Drawing.Image.FromStream(System.Reflection.Assembly.GetAssembly(GetType()).GetManifestResourceStream("Cognex.InSight.Controls.Display.Resources.up_arrow.png"));
            btnDown.Image = System.Drawing.Image.FromStream(System.Reflection.Assembly.GetAssembly(GetType()).GetManifestResourceStream("Cognex.InSight.Controls.Display.Resources.down_arrow.png"));
        }

        /// <summary>
        /// The column keys must match the property names of IPsecRuleListItem, because the columns
        /// come from binding to that type; renaming a property means changing the string here.
        /// </summary>
        private void InitializeGridView()
        {
            lstIPsecRules.SetPropertiesToList(false);
            lstIPsecRules.UseSmallStyleGridView();
            lstIPsecRules.ShowColumnHeaders = true;
            // With sorting off, the displayed order stays the same as mItems and the rule order,
            // which the up/down moves and the index mapping depend on.
            lstIPsecRules.EnableSorting = false;

            lstIPsecRules.DataSource = mItems;
            lstIPsecRules.Columns["Enabled"].HeaderText = Resources.InSightDisplay.Enabled;
            lstIPsecRules.Columns["Source"].HeaderText = Resources.InSightDisplay.Source;
            lstIPsecRules.Columns["Destination"].HeaderText = Resources.InSightDisplay.Destination;
            lstIPsecRules.Columns["Protocol"].HeaderText = Resources.InSightDisplay.Protocol;
            lstIPsecRules.Columns["SrcPorts"].HeaderText = Resources.InSightDisplay.Source_Ports;
            lstIPsecRules.Columns["DestPorts"].HeaderText = Resources.InSightDisplay.Destination_Ports;
            lstIPsecRules.Columns["AuthenAlgorithm"].HeaderText = Resources.InSightDisplay.Authentication;
            lstIPsecRules.Columns["EncryptAlgorithm"].HeaderText = Resources.InSightDisplay.Encryption;
            lstIPsecRules.Columns["Key"].HeaderText = Resources.InSightDisplay.PresharedKey;

            // Subscribed here rather than in the designer, so selection changes reach the
            // controller only after OnLoad has run.
            lstIPsecRules.SelectionChanged += lstIPsecRules_SelectionChanged;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            InitializeGridView();
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorIPsecRuleCollection Subject
        {
            get { return mController.Subject; }
            set { mController.Subject = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set { mController.InSight = value; }
        }

        /// <summary>
        /// Write-only switches that let the controller enable or disable single buttons.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool AddEnabled
        {
            set { btnAdd.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool EditEnabled
        {
            set { btnEdit.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteEnabled
        {
            set { btnDelete.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool DeleteAllEnabled
        {
            set { btnDelAll.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool MoveUpEnabled
        {
            set { btnUp.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool MoveDownEnabled
        {
            set { btnDown.Enabled = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShowSelectedItem
        {
            get { return mShowSelectedItem; }
            set { mShowSelectedItem = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int SelectedItemIndex
        {
            get { return mSelectedItemIndex; }
            set { mSelectedItemIndex = value; }
        }

        /// <summary>
        /// Maps each selected row back to the position of its bound item in mItems, in the order
        /// SelectedRows gives. For example, selecting the first and third rows yields {0, 2}; a
        /// bound item not found in mItems gives -1.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int[] SelectedIndices => lstIPsecRules
            .SelectedRows
            .Select(r => r.DataBoundItem as IPsecRuleListItem)
            .Select(i => mItems.IndexOf(i))
            .ToArray();

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RefreshListBox()
        {
            // With no Subject the method returns before clearing, so the rows from the last
            // refresh stay on screen.
            SolmetorIPsecRuleCollection ipsecRuleCollection = mController.Subject;
            if (ipsecRuleCollection == null) return;

            // All the clears and adds below are batched, so the grid redraws once when the using
            // block ends.
            using (lstIPsecRules.DeferRefresh())
            {
                mItems.Clear();

                for (int i = 0; i < ipsecRuleCollection.Count; i++)
                {
                    IPsecRuleListItem item = new IPsecRuleListItem();
                    // The item is added before its fields are filled. IPsecRuleListItem raises no
                    // change notifications, so the values set afterwards show through the deferred
                    // refresh.
                    mItems.Add(item);

                    string strProtocol = mProtocolStrings[ipsecRuleCollection[i].Protocol];

                    item.Enabled = ipsecRuleCollection[i].Enabled ? mYesString : mNoString;

                    string strRemoteAddresses = SolmetorIPsecHelper.ConvertIpAddressesToString(ipsecRuleCollection[i].DestIPAddress, ipsecRuleCollection[i].LastDestIPAddress);

                    // For an outbound rule the device address is the source and the remote end is
                    // the destination; for an inbound rule the two are swapped. On either side a
                    // non-empty host name wins over the address range.
                    if (ipsecRuleCollection[i].Outbound)
                    {
                        // Reads InSight from the controller, so that property must be set before
                        // any rule can be shown.
                        item.Source = InSight.RemoteIPAddressString;
                        if (!string.IsNullOrEmpty(ipsecRuleCollection[i].HostName))
                        {
                            item.Destination = ipsecRuleCollection[i].HostName;
                        }
                        else
                        {
                            item.Destination = strRemoteAddresses;
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(ipsecRuleCollection[i].HostName))
                        {
                            item.Source = ipsecRuleCollection[i].HostName;
                        }
                        else
                        {
                            item.Source = strRemoteAddresses;
                        }
                        item.Destination = InSight.RemoteIPAddressString;
                    }
                    item.Protocol = strProtocol;
                    // Only a range with both ends zero shows as Any. For example, 0/0 shows Any,
                    // while 80/0 is passed to ConvertPortsToString.
                    if (ipsecRuleCollection[i].SrcPort == 0 && ipsecRuleCollection[i].LastSrcPort == 0)
                        item.SrcPorts = Resources.InSightDisplay.Any;
                    else
                        item.SrcPorts =
                            SolmetorIPsecHelper.ConvertPortsToString(ipsecRuleCollection[i].SrcPort, ipsecRuleCollection[i].LastSrcPort);
                    if (ipsecRuleCollection[i].DestPort == 0 && ipsecRuleCollection[i].LastDestPort == 0)
                        item.DestPorts = Resources.InSightDisplay.Any;
                    else
                        item.DestPorts =
                            SolmetorIPsecHelper.ConvertPortsToString(ipsecRuleCollection[i].DestPort, ipsecRuleCollection[i].LastDestPort);

                    item.AuthenAlgorithm = SolmetorIPsecHelper.ConvertAuthenticationAlgorithmToString(
                        ipsecRuleCollection[i].AuthenticationAlgorithm, true);
                    item.EncryptAlgorithm = SolmetorIPsecHelper.ConvertEncryptionAlgorithmToString(
                        ipsecRuleCollection[i].EncryptionAlgorithm, true);

                    // The key itself is never shown: null gives an empty cell, and any other
                    // value, even an empty string, gives six asterisks.
                    item.Key = ipsecRuleCollection[i].PresharedKey == null ? string.Empty : "******";
                }
            }

            // The catch swallows an out-of-range SelectedItemIndex and a null row alike, leaving
            // the rebuilt list with no forced selection.
            if (ShowSelectedItem)
            {
                try
                {
                    var item = mItems[SelectedItemIndex];
                    // Matches the row by reference to the item just rebuilt at that index.
                    var row = lstIPsecRules.Rows.SingleOrDefault(r => r.DataBoundItem == item);
                    row.IsSelected = true;
                    row.EnsureVisible();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Forwards the dialog's OK action to the controller.
        /// </summary>
        public void OnOK()
        {
            mController.OnOK();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            mController.OnAdd();
        }

        /// <summary>
        /// Passes every selected position; the controller decides how to handle several.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            mController.OnEdit(SelectedIndices);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            mController.OnDelete(SelectedIndices);
        }

        private void btnDelAll_Click(object sender, EventArgs e)
        {
            mController.OnDeleteAll();
        }

        /// <summary>
        /// The selection is reported first, so the controller sees the current row count before the
        /// edit starts. The edit runs only when at least one row is selected.
        /// </summary>
        private void lstIPsecRules_DoubleClick(object sender, EventArgs e)
        {
            HandleSelectionChange();

            if (lstIPsecRules.SelectedRows.Count > 0)
            {
                mController.OnEdit(SelectedIndices);
            }
        }

        private void HandleSelectionChange()
        {
            // Only the number of selected rows is sent, not which rows they are.
            mController.OnSelectedIndexChanged(lstIPsecRules.SelectedRows.Count);
        }

        private void lstIPsecRules_KeyDown(object sender, KeyEventArgs e)
        {
            // Same as the Delete button: every selected position is passed to the controller.
            if (e.KeyCode == Keys.Delete)
            {
                mController.OnDelete(SelectedIndices);
            }
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            mController.OnUp(SelectedIndices);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            mController.OnDown(SelectedIndices);
        }

        private void lstIPsecRules_SelectionChanged(object sender, EventArgs e)
        {
            HandleSelectionChange();
        }

        /// <summary>
        /// With an empty list every button except Add is turned off. Otherwise the row buttons need
        /// a selection and editing to be enabled, while Delete All needs only editing to be
        /// enabled.
        /// </summary>
        private void UpdateControls(bool selected)
        {
            btnAdd.Enabled = mEditEnabled;

            if (mItems.Count > 0)
            {
                btnUp.Enabled = selected && mEditEnabled;
                btnDown.Enabled = selected && mEditEnabled;
                btnEdit.Enabled = selected && mEditEnabled;
                btnDelete.Enabled = selected && mEditEnabled;
                btnDelAll.Enabled = mEditEnabled;
            }
            else
            {
                btnUp.Enabled = false;
                btnDown.Enabled = false;
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                btnDelAll.Enabled = false;
            }
        }

        #region ITabOrderProvider Interface Implementation

        /// <summary>
        /// Gives an explicit tab order for the button panel only, with the arrow buttons first and
        /// then the action buttons. Any other parent gets null.
        /// </summary>
        public Control[] GetChildrenInTabOrder(Control parentControl)
        {
            if (parentControl == pnlControl)
            {
                return new Control[]
                {
                    btnUp,
                    btnDown,

                    btnAdd,
                    btnEdit,
                    btnDelete,
                    btnDelAll
                };
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region IHaveLayoutConstraints Interface Implementation

        /// <summary>
        /// Asks the hosting layout to autosize this control's buttons.
        /// </summary>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true
            };
        }

        #endregion

        /// <summary>
        /// Display-only row for the grid: every field holds text already formatted by
        /// RefreshListBox, and each property name is also the key of its column.
        /// </summary>
        private class IPsecRuleListItem
        {
            public string Enabled { get; set; }

            public string Source { get; set; }

            public string Destination { get; set; }

            public string Protocol { get; set; }

            public string SrcPorts { get; set; }

            public string DestPorts { get; set; }

            public string AuthenAlgorithm { get; set; }

            public string EncryptAlgorithm { get; set; }

            public string Key { get; set; }
        }
    }
}
