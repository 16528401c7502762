/*
 * Shows a read-only, full-row-select grid of tool and privilege pairs, and passes the row the user
 * selects to a controller through OnPermissionClick. The controller is created with this view and
 * holds the system and controls objects behind the two forwarding properties. Changes made in code
 * go through the BindingList while mUpdatingPermissions is set, so the selection changes they
 * cause are not taken as user clicks. OnLoad binds the grid and hides every column except name and
 * permission.
 */
using Cognex.InSight.Controls.Display.EZBuilder;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.UserAccess.Internal;
using EZBuilderViewResources = Cognex.InSight.EZBuilderView.Resources.EZBuilderView;

namespace Cognex.InSight.EZBuilderView.UserAccess
{
	/// <summary>
	/// Provides a view into the users privileges
	/// </summary>
	public class ToolPermissionsPaletteControl : UserControl, IToolPermissionsPaletteView
	{
		private ToolPermissionsPaletteController mController;
		private List<ToolPermissionsPaletteItem> mInternalList;
		private BindingList<ToolPermissionsPaletteItem> mPermissions;
		/// <summary>
		/// While true, SelectionChanged is ignored; the mutators reset it in finally so a throw
		/// cannot leave clicks disabled.
		/// </summary>
		private bool mUpdatingPermissions;

		private System.ComponentModel.IContainer components = null;
		private GridView gridToolPermissions;

		public ToolPermissionsPaletteControl()
		{
			InitializeComponent();
			InitializeFields();
		}

		private void InitializeFields()
		{
			mInternalList = new List<ToolPermissionsPaletteItem>();
			// The BindingList wraps mInternalList, so the Permissions getter returns the same
			// storage; edits made straight to that list raise no change events and the grid is not
			// told.
			mPermissions = new BindingList<ToolPermissionsPaletteItem>(mInternalList);
			// Built last, so the list and BindingList already exist when the controller gets this
			// view.
			mController = new ToolPermissionsPaletteController(this);
		}

		private void InitializeGrid()
		{
			gridToolPermissions.AllowAddNewRow = false;
			gridToolPermissions.AllowColumnReorder = false;
			gridToolPermissions.AllowDeleteRow = false;
			gridToolPermissions.AllowEditRow = false;
			gridToolPermissions.AllowRowReorder = false;
			gridToolPermissions.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			gridToolPermissions.HideSelection = false;
			gridToolPermissions.MultiSelect = false;
			gridToolPermissions.SelectionMode = Telerik.WinControls.UI.GridViewSelectionMode.FullRowSelect;
			gridToolPermissions.ShowColumnHeaders = true;
			gridToolPermissions.ShowFilteringRow = false;
			gridToolPermissions.ShowGroupedColumns = false;
			gridToolPermissions.ShowGroupPanel = false;
			gridToolPermissions.ShowRowHeaderColumn = false;
		}

		private void GoToSelectedTool()
		{
			GridViewRowInfo selectedRow = gridToolPermissions.CurrentRow;
			if (selectedRow == null)
				return;

			// The item is null if the row is not bound to a palette item, and it is passed to the
			// controller as it is.
			ToolPermissionsPaletteItem item = selectedRow.DataBoundItem as ToolPermissionsPaletteItem;
			if (mController != null)
				mController.OnPermissionClick(item);
		}

		[
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public EasyBuilderSystem EasyBuilderSystem
		{
			get
			{
				// Never null here, because the constructor always creates the controller.
				return mController.EasyBuilderSystem;
			}

			set
			{
				mController.EasyBuilderSystem = value;
			}
		}

		[
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public EasyBuilderControls EasyBuilderControls
		{
			get
			{
				return mController.Controls;
			}
			set
			{
				mController.Controls = value;
			}
		}

		[
			Browsable( false ),
			DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public List<ToolPermissionsPaletteItem> Permissions
		{
			get
			{
				return mInternalList;
			}
			set
			{
				// A null value throws in the loop after Clear, leaving the list empty; the finally
				// still resets the flag.
				mUpdatingPermissions = true;

				try
				{
					mPermissions.Clear();
					foreach (var item in value)
						mPermissions.Add(item);
				}
				finally
				{
					mUpdatingPermissions = false;
				}
			}
		}

		public void Add(ToolPermissionsPaletteItem item)
		{
			mUpdatingPermissions = true;

			try
			{
				mPermissions.Add(item);
			}
			finally
			{
				mUpdatingPermissions = false;
			}
		}

		public void Remove(ToolPermissionsPaletteItem item)
		{
			mUpdatingPermissions = true;

			try
			{
				mPermissions.Remove(item);
			}
			finally
			{
				mUpdatingPermissions = false;
			}
		}

		public void Insert(int index, ToolPermissionsPaletteItem item)
		{
			mUpdatingPermissions = true;

			try
			{
				mPermissions.Insert(index, item);
			}
			finally
			{
				mUpdatingPermissions = false;
			}
		}

		/// <summary>
		/// Every item whose UID matches under CustomPrivilegeIDComparison is updated, not just the
		/// first; ResetItem raises the change event so the grid redraws the row.
		/// </summary>
		public void Update(string uid, string permission)
		{
			for (int i = 0; i < mPermissions.Count; i++)
				if (CustomPrivilegeIDComparison.Equals(mPermissions[i].UID, uid))
				{
					mPermissions[i].Permission = permission;
					mPermissions.ResetItem(i);
				}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad( e );
			InitializeGrid();

			// This is not wrapped in try/finally; an exception in the lines below would leave
			// selection handling switched off.
			mUpdatingPermissions = true;
			gridToolPermissions.DataSource = mPermissions;

			// These columns were generated from the item's property names when the grid was bound,
			// so renaming a property breaks these lookups.
			gridToolPermissions.Columns["Location"].IsVisible = false;
			gridToolPermissions.Columns["Tool"].IsVisible = false;
			gridToolPermissions.Columns["UID"].IsVisible = false;
			gridToolPermissions.Columns["Permission"].HeaderText = EZBuilderViewResources.PermissionCaption;
			gridToolPermissions.Columns["Name"].HeaderText = EZBuilderViewResources.NameCaption;
			// The grid starts with no current row, so no tool is picked when the control loads.
			gridToolPermissions.ClearSelection();
			gridToolPermissions.CurrentRow = null;
			mUpdatingPermissions = false;
		}

		private void gridToolPermissions_SelectionChanged(object sender, System.EventArgs e)
		{
			if (mUpdatingPermissions)
				return;

			// Selection events that fire before the grid has finished loading are ignored.
			if (!gridToolPermissions.IsLoaded)
				return;

			GoToSelectedTool();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolPermissionsPaletteControl));
			gridToolPermissions = new Cognex.InSight.Controls.UI.GridView();
			((System.ComponentModel.ISupportInitialize)(gridToolPermissions)).BeginInit();
			this.SuspendLayout();
			// 
			// gridToolPermissions
			// 
			resources.ApplyResources(this.gridToolPermissions, "gridToolPermissions");
			this.gridToolPermissions.Name = "gridToolPermissions";
			this.gridToolPermissions.SelectionChanged += new System.EventHandler(this.gridToolPermissions_SelectionChanged);
			// 
			// ToolPermissionsPaletteControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridToolPermissions);
			this.Name = "ToolPermissionsPaletteControl";
			((System.ComponentModel.ISupportInitialize)(this.gridToolPermissions)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Forwards to Control.Enabled so the controller can turn the whole control on or off.
		/// </summary>
		bool IToolPermissionsPaletteView.Enabled
		{
			get
			{
				return Enabled;
			}
			set
			{
				Enabled = value;
			}
		}
	}
}
