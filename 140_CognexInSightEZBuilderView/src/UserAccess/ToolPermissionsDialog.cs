/*
 * Shows each tool in a grid grouped by group name and lets the user pick a privilege for it from a
 * drop-down, or create a new custom privilege. BindTo must run before the dialog is shown and OK
 * is pressed: it swaps empty UIDs for the NoneID sentinel and binds the caller's own items, so
 * grid edits land in those objects. The Load handler builds the columns and fills the drop-down
 * with the none entry plus every cached privilege. OK turns the sentinel back into empty strings.
 * Privileges created here are added to the drop-down and collected in AddedPrivileges for the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UserAccess;
using EZBuilderViewResources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;
using Cognex.InSight.UserAccess.Internal;
using Telerik.WinControls.UI;
using Button = Cognex.InSight.Controls.UI.Button;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
	public class ToolPermissionsDialog : Dialog, IHaveLayoutConstraints
	{
		/// <summary>
		/// Privileges created while this dialog is open; PrivilegeExists checks them alongside the
		/// cache so a new ID cannot repeat one made earlier in the same session.
		/// </summary>
		private readonly List<SolmetorPrivilege> addedPrivileges = new List<SolmetorPrivilege>();
		private BindingList<ToolPermissionsItem> toolPermissions;
		private BindingList<ValueDisplay> valueList;
		/// <summary>
		/// Sentinel UID for rows with no privilege, so they match the none entry that Load puts
		/// first in the drop-down list.
		/// </summary>
		private readonly static string NoneID = @"}-{30A7925C$A0BF$4C44$83A7$CE2931DFE02C}-{";

		#region Designer

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private Button btnCreatePrivileges;
		private GridView gridPermissions;
		private OkayCancelPanel pnlOkayCancel;

		#endregion

		// Replace empty UIDs with the NoneID placeholder.
		private static void TranslateToNoneID(IEnumerable<ToolPermissionsItem> permissions)
		{
			foreach (var permission in permissions)
				if (string.IsNullOrEmpty(permission.UID))
					permission.UID = NoneID;
		}

		// Restore the NoneID placeholder to an empty string.
		private static void TranslateFromNoneID(IEnumerable<ToolPermissionsItem> permissions)
		{
			foreach (var permission in permissions)
				if (string.Equals(permission.UID, NoneID))
					permission.UID = string.Empty;
		}

		/// <summary>
		/// An iterator over the list, so callers can read the created privileges but cannot change
		/// the list through this property.
		/// </summary>
		public IEnumerable<SolmetorPrivilege> AddedPrivileges
		{
			get
			{
				foreach (var privilege in addedPrivileges)
				{
					yield return privilege;
				}
			}
		}
		/// <summary>
		/// Only changes the title of the create-privilege dialog.
		/// </summary>
		public bool IsLocal { get; set; }

		public ToolPermissionsDialog()
		{
			InitializeComponent();

			InitializeGrid();
		}

		private void InitializeGrid()
		{
			gridPermissions.AllowAddNewRow = false;
			gridPermissions.AllowColumnReorder = false;
			gridPermissions.AllowDeleteRow = false;
			gridPermissions.AllowEditRow = true;
			gridPermissions.AutoGenerateColumns = false;
			gridPermissions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridPermissions.BeginEditMode = Telerik.WinControls.RadGridViewBeginEditMode.BeginEditOnF2;
			gridPermissions.HideSelection = false;
			gridPermissions.MultiSelect = false;
			gridPermissions.ShowColumnHeaders = true;
			gridPermissions.ShowGroupedColumns = false;
			gridPermissions.ShowGroupPanel = false;
			gridPermissions.ShowRowHeaderColumn = false;
			gridPermissions.SetStandardGroupHeaderFormat("(none)");
		}

		/// <summary>
		/// The BindingList wraps the given list, and the item objects are not copied, so both the
		/// sentinel swap and later edits in the UID column change the caller's items.
		/// </summary>
		public void BindTo(List<ToolPermissionsItem> permissions)
		{
			TranslateToNoneID(permissions);
			toolPermissions = new BindingList<ToolPermissionsItem>(permissions);
			gridPermissions.DataSource = toolPermissions;
		}

		private bool PrivilegeExists(string uid)
		{
			// Privileges added in this dialog are checked first, then the cache.
			if ((from p in addedPrivileges where CustomPrivilegeIDComparison.Equals(p.UID, uid) select p).Any())
				return true;

			return CustomPrivilegesCache.Exists(uid);
		}

		private bool CheckAssignedPermissions()
		{
			var result = true;

			return result;
		}

		private void ToolPermissionsDialog_Load(object sender, EventArgs e)
		{
			// No header text is set; this column only feeds the GroupName grouping added at the
			// end of Load.
			var groupNameColumn = new GridViewTextBoxColumn("GroupName");
			gridPermissions.Columns.Add(groupNameColumn);

			var nameColumn = new GridViewTextBoxColumn("Name");
			nameColumn.HeaderText = EZBuilderViewResources.NameCaption;
			nameColumn.ReadOnly = true;
			gridPermissions.Columns.Add(nameColumn);

			var permissionColumn = new GridViewComboBoxColumn("UID");
			permissionColumn.HeaderText = EZBuilderViewResources.PermissionCaption;
			permissionColumn.TextAlignment = ContentAlignment.MiddleRight;
			// For example, a 500-pixel client width gives 150.
			permissionColumn.Width = (int)Math.Round(gridPermissions.ClientSize.Width * 0.3);
			gridPermissions.Columns.Add(permissionColumn);

			valueList = new BindingList<ValueDisplay>();
			valueList.Add(new ValueDisplay(NoneID, EZBuilderViewResources.NonePrivilege));
			var allPrivileges = CustomPrivilegesCache.Privileges.ToList( );

			if (allPrivileges.Count > 0)
			{
				// Each entry pairs the privilege UID, which is stored, with its localized name,
				// which is shown.
				foreach (var privilege in allPrivileges)
					valueList.Add(new ValueDisplay(privilege.UID, privilege.GetBestLocalizedName(null)));
			}

			permissionColumn.DataSource = valueList;
			permissionColumn.DisplayMember = "Display";
			permissionColumn.ValueMember = "Value";
			permissionColumn.DisplayMemberSort = true;
			gridPermissions.GroupDescriptors.Add("GroupName", ListSortDirection.Ascending);
			gridPermissions.BestFitColumns(BestFitColumnMode.SystemCells | BestFitColumnMode.DataCells | BestFitColumnMode.DisplayedDataCells);

			// Rows[0] throws when no items were bound; the empty catch lets an empty list still
			// load.
			try
			{
				// latent bug in telerik's grid implementation, looks like it messes up if there are no
				// rows in the grid when .BestFitColumns is called
				gridPermissions.CurrentRow = gridPermissions.Rows[0];
			}
			catch
			{
			}
		}

		protected override void HandleOkayPressed(CancelEventArgs e)
		{
			// This runs before the cancel decision, so the sentinel is removed even if closing is
			// cancelled.
			TranslateFromNoneID(toolPermissions);

			e.Cancel = !CheckAssignedPermissions();
		}

		private void btnCreatePrivileges_Click(object sender, EventArgs e)
		{
			using (var dialog = new CreateCustomPrivilegeDialog())
			{
				// The title gets a space and the local suffix only when IsLocal is set.
				dialog.Text = string.Format("{0}{1}", EZBuilderViewResources.AddCustomPrivilegeTitle, IsLocal ? " " + EZBuilderViewResources.LocalCustomPrivileges : string.Empty);
				// The create dialog uses this delegate to reject IDs that already exist in this
				// dialog or in the cache.
				dialog.PrivilegeExists = PrivilegeExists;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					SolmetorPrivilege newPrivilege = dialog.CreatePrivilege();
					// The new privilege is not put into CustomPrivilegesCache here; it is recorded
					// for the caller and made selectable at once.
					addedPrivileges.Add(newPrivilege);
					valueList.Add(new ValueDisplay(newPrivilege.UID, newPrivilege.GetBestLocalizedName(null)));
				}
			}
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints
			{
				ButtonsShouldAutosize = true,
			};
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolPermissionsDialog));
			tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			btnCreatePrivileges = new Button();
			gridPermissions = new GridView();
			pnlOkayCancel = new OkayCancelPanel();
			tableLayoutPanel1.SuspendLayout();
			tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(btnCreatePrivileges)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridPermissions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(gridPermissions.MasterTemplate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(tableLayoutPanel2, 0, 1);
			tableLayoutPanel1.Controls.Add(gridPermissions, 0, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
			tableLayoutPanel2.Controls.Add(btnCreatePrivileges, 0, 0);
			tableLayoutPanel2.Controls.Add(pnlOkayCancel, 1, 0);
			tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// btnCreatePrivileges
			// 
			resources.ApplyResources(btnCreatePrivileges, "btnCreatePrivileges");
			btnCreatePrivileges.Name = "btnCreatePrivileges";
			btnCreatePrivileges.RootElement.MinSize = new System.Drawing.Size(74, 24);
			btnCreatePrivileges.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnCreatePrivileges.RootElement.Padding")));
			btnCreatePrivileges.Click += new System.EventHandler(btnCreatePrivileges_Click);
			// 
			// gridPermissions
			// 
			resources.ApplyResources(gridPermissions, "gridPermissions");
			gridPermissions.MasterTemplate.AllowCellContextMenu = false;
			gridPermissions.MasterTemplate.AllowColumnHeaderContextMenu = false;
			gridPermissions.Name = "gridPermissions";
			gridPermissions.ShowCellToolTips = false;
			gridPermissions.ShowNoDataText = false;
			// 
			// pnlOkayCancel
			// 
			resources.ApplyResources(pnlOkayCancel, "pnlOkayCancel");
			pnlOkayCancel.Name = "pnlOkayCancel";
			pnlOkayCancel.OkayErrorProviderMessage = "";
			pnlOkayCancel.OkayWarningProviderMessage = "";
			pnlOkayCancel.OkEnabled = true;
			pnlOkayCancel.OkErrorProviderMessage = "";
			pnlOkayCancel.OkVisible = true;
			// 
			// ToolPermissionsDialog
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			Name = "ToolPermissionsDialog";
			RootElement.ApplyShapeToControl = true;
			Load += new System.EventHandler(ToolPermissionsDialog_Load);
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel2.ResumeLayout(false);
			tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(btnCreatePrivileges)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridPermissions.MasterTemplate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(gridPermissions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			ResumeLayout(false);

		}

		#endregion
		/// <summary>
		/// The property names must match the "Display" and "Value" strings set on the combo column,
		/// or the binding fails.
		/// </summary>
		class ValueDisplay
		{
			public string Value { get; set; }
			public string Display { get; set; }
			public ValueDisplay() : this("", "") { }
			public ValueDisplay(string value, string display)
			{
				Value = value;
				Display = display;
			}
		}
	}
}
