using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.Explorer;
using Cognex.InSight.EZBuilderView.ContextPane;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Sensor;

namespace Cognex.InSight.EZBuilderView.Palette
{
	public class ToolTypeTreeControl : UserControl, IToolTypeTreeControl, IHaveLayoutConstraints
	{
		#region Private Data Members
		private bool disposed = false;
		private IContextPane mContextPane;
		private EasyBuilderSystem mEasyBuilderSystem;
		private IEasyBuilderToolMgr mSelectedManager;
		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.Button btnAdd;
		private Cognex.InSight.Controls.UI.TreeView treeView;
		private System.Windows.Forms.ImageList imageList1;
		private Cognex.InSight.Controls.UI.Label lblDescription;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		#endregion

		#region IDispose
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				if (disposing)
				{
					((IToolTypeTreeControl)this).EZSystem = null;
					this.ContextPane = null;

					if (components != null)
						components.Dispose();
				}

				disposed = true;
				GC.SuppressFinalize(this);
			}
			base.Dispose(disposing);
		}
		~ToolTypeTreeControl()
		{
			Dispose(false);
		}
		#endregion

		#region Private/Internal Implementation
		internal ToolTypeTreeControl()
		{
			InitializeComponent();
		}

		// Context Pane
		internal IContextPane ContextPane
		{
			get { return this.mContextPane; }
			set
			{
				if (mContextPane != null)
					mContextPane.StateChanged -= new EventHandler(mContextPane_StateChanged);
				this.mContextPane = value;
				if (mContextPane != null)
					mContextPane.StateChanged += new EventHandler(mContextPane_StateChanged);
				UpdateAddEnabled();
			}
		}

		private void UpdateAddEnabled()
		{
			bool sensorAvailable = false;
			bool canEdit = false;
			if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
			{
				sensorAvailable = (mEasyBuilderSystem.InSight.State == SolmetorInSightState.SolmetorInSightConnected);
				canEdit = mEasyBuilderSystem.InSight.ConnectedUser.HasModifyPermission ("IS.EDITJOB");
			}

			bool inspectionAvailable = (mContextPane != null && mContextPane.State == Cognex.InSight.EZBuilderView.ContextPane.EasyBuilderState.InspectMyPart);

			bool resultValid = false;
			if (this.treeView.Enabled)
			{
				RadTreeNode selectedNode = this.treeView.SelectedNode;
				if (selectedNode != null)
				{
					IEasyBuilderToolMgr tool = selectedNode.Tag as IEasyBuilderToolMgr;
					if (tool != null)
					{
						resultValid = true;
					}
				}
			}

			this.btnAdd.Enabled = sensorAvailable && inspectionAvailable && canEdit && resultValid;
		}

		// Event Handlers
		private void mContextPane_StateChanged(object sender, EventArgs e)
		{
			UpdateAddEnabled();
		}

		private void PopulateToolMgrs()
		{
			treeView.Nodes.Clear();
			imageList1.Images.Clear();

			if (mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
			{
				// Create list of tool groups in order that they were read
				foreach (IEasyBuilderToolMgr it in mEasyBuilderSystem.ToolManagers)
				{
					bool addMgr = true;
					if (mEasyBuilderSystem.InSight != null)
					{
						if (mEasyBuilderSystem.InSight.Sensor.SpreadsheetSupported ||    // all spreadsheet guys
							mEasyBuilderSystem.InSight.Sensor.SystemSubtype == SolmetorSensorSubtype.FiveSeventy ||     // all 570 sensors
							(mEasyBuilderSystem.InSight.Sensor.SystemType == SolmetorHostType.LeopardOrDragonfly && mEasyBuilderSystem.InSight.Sensor.ModelNumber.Contains("ez"))) // ez sensors
						{
							addMgr = false;
						}
					}

					if (addMgr)
					{
						Type t = it.GetType();
						string assemblyLocation1 = t.Assembly.Location.ToLower();
						System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
						string assemblyLocation2 = thisAssembly.Location.ToLower();
						if (!assemblyLocation1.Equals(assemblyLocation2))
							continue; // this tool is from another plugin, and should be ignored
					}

					// Display each manager under the appropriate group node
					if (it.Visible)
					{
						foreach (string strGroup in it.Groups)
						{
							RadTreeNode categoryNode = treeView.Nodes[strGroup];
							if (categoryNode == null)
							{
								categoryNode = treeView.Nodes.Add(strGroup, strGroup, 0);
								ExplorerImageList.AddToImageList(it.GetGroupBitmap(false), imageList1, categoryNode.FullPath);
								categoryNode.ImageIndex = imageList1.Images.Count - 1;

								// Store the category object in the tag of the node
								foreach (EasyBuilderToolCategory c in mEasyBuilderSystem.ToolCategories)
								{
									if (strGroup.Equals(c.CategoryName))
									{
										categoryNode.Tag = c;
										break;
									}
								}
							}

							RadTreeNode toolNode = new RadTreeNode(it.Name);
							toolNode.Enabled = it.Enabled;
							ExplorerImageList.AddToImageList(it.GetBitmap(false), imageList1, it.BrowseName);
							toolNode.ImageIndex = imageList1.Images.Count - 1;

							toolNode.Tag = it;
							categoryNode.Nodes.Add(toolNode);
						}
					}
				}
			}
		}
		#endregion

		#region IToolTypeTreeControl
		// Properties
		EasyBuilderSystem IToolTypeTreeControl.EZSystem
		{
			get { return this.mEasyBuilderSystem; }
			set
			{
				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.InSightChanged -= new EventHandler(mEasyBuilderSystem_InSightChanged);
					mEasyBuilderSystem.InSightStateChanged -= new EventHandler(mEasyBuilderSystem_InSightStateChanged);
				}

				mEasyBuilderSystem = value;

				if (mEasyBuilderSystem != null)
				{
					mEasyBuilderSystem.InSightChanged += new EventHandler(mEasyBuilderSystem_InSightChanged);
					mEasyBuilderSystem.InSightStateChanged += new EventHandler(mEasyBuilderSystem_InSightStateChanged);
				}

				UpdateAddEnabled();
				PopulateToolMgrs();
			}
		}

		// Events
		event EventHandler IToolTypeTreeControl.SelectedToolChanged
		{
			add { this.SelectedToolChanged += value; }
			remove { this.SelectedToolChanged -= value; }
		}
		event EventHandler SelectedToolChanged;

		event BeginToolAddEventHandler IToolTypeTreeControl.BeginToolAdd
		{
			add { this.BeginToolAdd += value; }
			remove { this.BeginToolAdd -= value; }
		}
		event BeginToolAddEventHandler BeginToolAdd;

		IEasyBuilderToolMgr IToolTypeTreeControl.SelectedManager
		{
			get
			{
				return mSelectedManager;
			}
		}
		#endregion

		#region Event/Delegate Helper Methods
		private void FireSelectedToolChanged()
		{
			if (this.SelectedToolChanged != null)
				SelectedToolChanged(this, new EventArgs());
		}
		private void FireBeginToolAdd()
		{
			if (this.BeginToolAdd != null)
			{
				BeginToolAdd(this, new BeginToolAddArgs(mSelectedManager));
			}
		}
		#endregion

		#region Control Event Handlers
		private void treeView_SelectedNodeChanged(object sender, RadTreeViewEventArgs e)
		{
			this.UpdateAddEnabled();
			object objTag = e.Node.Tag;

			if (objTag is IEasyBuilderToolMgr)
			{
				IEasyBuilderToolMgr manager = objTag as IEasyBuilderToolMgr;
				this.lblDescription.Text = manager.Description;
				// workaround for label resizing not working correctly
				Size s = TextRenderer.MeasureText(this.lblDescription.Text, this.lblDescription.Font, this.lblDescription.Size, TextFormatFlags.WordBreak);
				this.lblDescription.Size = new Size(this.lblDescription.Size.Width, s.Height + this.lblDescription.Font.Height);
				mSelectedManager = manager;
			}
			else if (objTag is EasyBuilderToolCategory)
			{
				EasyBuilderToolCategory cat = objTag as EasyBuilderToolCategory;
				this.lblDescription.Text = cat.Description;
				// workaround for label resizing not working correctly
				Size s = TextRenderer.MeasureText(this.lblDescription.Text, this.lblDescription.Font, this.lblDescription.Size, TextFormatFlags.WordBreak);
				this.lblDescription.Size = new Size(this.lblDescription.Size.Width, s.Height + this.lblDescription.Font.Height);
				mSelectedManager = null;
			}
			else
			{
				mSelectedManager = null;
			}
			this.FireSelectedToolChanged();
		}

		private void treeView_EnabledChanged(object sender, EventArgs e)
		{
			this.UpdateAddEnabled();
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			RadTreeNode selectedNode = this.treeView.SelectedNode;
			if (selectedNode != null)
			{
				IEasyBuilderToolMgr tool = selectedNode.Tag as IEasyBuilderToolMgr;
				if (tool != null && tool.Enabled)
				{
					this.FireBeginToolAdd();
				}
			}
		}

		private void treeView_DoubleClick(object sender, EventArgs e)
		{
			RadTreeNode selectedNode = this.treeView.SelectedNode;
			if (selectedNode != null)
			{
				IEasyBuilderToolMgr tool = selectedNode.Tag as IEasyBuilderToolMgr;
				if (tool != null && tool.Enabled)
				{
					this.FireBeginToolAdd();
				}
			}
		}

		private void mEasyBuilderSystem_InSightChanged(object sender, EventArgs e)
		{
			UpdateAddEnabled();
			PopulateToolMgrs();
		}

		private void mEasyBuilderSystem_InSightStateChanged(object sender, EventArgs e)
		{
			UpdateAddEnabled();
		}
		#endregion

		#region IHaveLayoutConstraints
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints()
			{
				ButtonsShouldAutosize = true
			};
		}
		#endregion

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.btnAdd = new Cognex.InSight.Controls.UI.Button();
			this.treeView = new Cognex.InSight.Controls.UI.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lblDescription = new Cognex.InSight.Controls.UI.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeView)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDescription)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnAdd
			// 
			this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.btnAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.btnAdd.AutoSize = true;
			this.btnAdd.Enabled = false;
			this.btnAdd.Location = new System.Drawing.Point(182, 344);
			this.btnAdd.MinimumSize = new System.Drawing.Size(74, 24);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.RootElement.MinSize = new System.Drawing.Size(74, 24);
			this.btnAdd.Size = new System.Drawing.Size(74, 24);
			this.btnAdd.TabIndex = 21;
			this.btnAdd.Text = "Add";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// treeView
			// 
			this.tableLayoutPanel1.SetColumnSpan(this.treeView, 2);
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.HideSelection = false;
			this.treeView.ImageIndex = 0;
			this.treeView.ImageList = this.imageList1;
			this.treeView.Location = new System.Drawing.Point(3, 3);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(253, 200);
			this.treeView.SpacingBetweenNodes = -1;
			this.treeView.TabIndex = 20;
			this.treeView.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeView_SelectedNodeChanged);
			this.treeView.EnabledChanged += new System.EventHandler(this.treeView_EnabledChanged);
			this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblDescription
			// 
			this.lblDescription.AutoSize = false;
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.lblDescription, 2);
			this.lblDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblDescription.Location = new System.Drawing.Point(3, 209);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(253, 129);
			this.lblDescription.TabIndex = 23;
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.Controls.Add(this.lblDescription, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.treeView, 0, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 135F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(259, 371);
			this.tableLayoutPanel1.TabIndex = 24;
			// 
			// ToolTypeTreeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "ToolTypeTreeControl";
			this.Size = new System.Drawing.Size(259, 371);
			((System.ComponentModel.ISupportInitialize)(this.btnAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeView)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lblDescription)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
