/*
 * Shows two multi-select lists for one tool group: tools that can be added to it, and tools it
 * already holds. The Add and Remove buttons pass the selected tools to the group, then the lists
 * are rebuilt. Init must run before the control is used, because it stores the system and the
 * group and fills both lists. Assigning the system subscribes to its ResultsChanged event, so the
 * buttons stay enabled only while the sensor is online and not acquiring live. Selecting in one
 * list clears the other list's selection. Every add or remove raises GroupChanged and then
 * ToolChanged.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Telvaren.Common;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Docking;

#endregion

namespace Cognex.InSight.EZBuilderView.Tools
{
	/// <summary>
	/// Panel for editing the tools contained in a tool group.
	/// </summary>
	public class ToolGroupControl : UserControl, IToolPanelEditControl, IHaveLayoutConstraints
	{
		#region Private variables
		private EasyBuilderSystem mEasyBuilderSystem;
		private EasyBuilderToolGroup mToolGroup;

		private System.ComponentModel.IContainer components;
		private Cognex.InSight.Controls.UI.ListBox lstTools;
		private Cognex.InSight.Controls.UI.ListBox lstChildTools;
		private Cognex.InSight.Controls.UI.Button btnAdd;
		private Cognex.InSight.Controls.UI.Button btnRemove;
		private TableLayoutPanel tableLayoutPanel1;

		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public ToolGroupControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Dispose of resources
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Setting the system to null detaches the ResultsChanged handler, so the system no
			// longer holds a reference to this disposed control.
			if( disposing )
			{
				EZSystem = null;
			}
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Methods
		/// <summary>
		/// Initialize this form.
		/// </summary>
		/// <param name="easyBuilderSystem"></param>
		/// <param name="toolGroup"></param>
		public void Init(EasyBuilderSystem easyBuilderSystem, EasyBuilderToolGroup toolGroup)
		{
			EZSystem = easyBuilderSystem;
			mToolGroup = toolGroup;
			UpdateLists();
		}

		private EasyBuilderSystem EZSystem
		{
			get { return mEasyBuilderSystem; }
			set
			{
				// The old system is detached before the new one is attached, so calling Init again
				// does not subscribe the handler twice.
				if (mEasyBuilderSystem != null) mEasyBuilderSystem.ResultsChanged -= EasyBuilderSystem_ResultsChanged;
				mEasyBuilderSystem = value;
				if (mEasyBuilderSystem != null) mEasyBuilderSystem.ResultsChanged += EasyBuilderSystem_ResultsChanged;
			}
		}

		/// <summary>
		/// A results change can switch the sensor's online or live-acquisition state, so only the
		/// button states are recomputed here.
		/// </summary>
		private void EasyBuilderSystem_ResultsChanged(object sender, System.EventArgs eventArgs)
		{
			UpdateAddRemove();
		}

		private void UpdateLists()
		{
			// An index of -1 means no selection is restored in that list.
			UpdateLists(-1, -1);
		}
		/// <summary>
		/// Rebuilds both lists from the group and clamps the requested selection to the new item
		/// count. For example, a request for index 5 in a list of 3 items selects index 2, and an
		/// empty list gets no selection.
		/// </summary>
		private void UpdateLists(int selectedToolIndex, int selectedChildIndex)
		{
			List<EasyBuilderTool> childTools = mToolGroup.GetChildTools();
			List<EasyBuilderTool> toolsToAdd = mToolGroup.GetCompatibleTools();

			lstTools.Items.Clear();
			lstChildTools.Items.Clear();
			// Each item shows the tool's ToString text and carries the tool itself as its Value,
			// which the click handlers read back.
			lstTools.Items.AddRange(toolsToAdd.Select(t => new RadListDataItem(t.ToString(), t)));
			lstChildTools.Items.AddRange(childTools.Select(t => new RadListDataItem(t.ToString(), t)));
			if (selectedToolIndex >= 0 && lstTools.Items.Count > 0) lstTools.SelectedIndex = Math.Min(selectedToolIndex, lstTools.Items.Count - 1);
			if (selectedChildIndex >= 0 && lstChildTools.Items.Count > 0) lstChildTools.SelectedIndex = Math.Min(selectedChildIndex, lstChildTools.Items.Count - 1);
			UpdateAddRemove();
		}

		private void LstToolsSelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			// clear the other one
			lstChildTools.SelectedIndexChanged -= LstChildToolsSelectedIndexChanged;
			lstChildTools.SelectedIndex = -1;
			lstChildTools.SelectedIndexChanged += LstChildToolsSelectedIndexChanged;
			UpdateAddRemove();
		}

		private void LstChildToolsSelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			// clear the other one
			lstTools.SelectedIndexChanged -= LstToolsSelectedIndexChanged;
			lstTools.SelectedIndex = -1;
			lstTools.SelectedIndexChanged += LstToolsSelectedIndexChanged;
			UpdateAddRemove();
		}

		private void UpdateAddRemove()
		{
			SolmetorInSight insight = EZSystem?.InSight;
			// A missing system or InSight counts as offline, which disables both buttons.
			bool online = insight != null && insight.State == SolmetorInSightState.Online && (EZSystem.InSightLiveAcquisition == false);
			btnAdd.Enabled = lstTools.SelectedIndex != -1 && online;
			btnRemove.Enabled = lstChildTools.SelectedIndex != -1 && online;
		}

		private void BtnAddClick(object sender, System.EventArgs e)
		{
			// maxIndex tracks the highest selected index, and redundant counts each time that
			// maximum rises while walking SelectedItems. For selected indices visited as 1, 3, 4,
			// the result is maxIndex 4 and redundant 3, so 4 + 1 - 3 = 2 is the index restored.
			int maxIndex = -1;
			int redundant = 0;
			List<EasyBuilderTool> addTools = new List<EasyBuilderTool>();
			foreach (RadListDataItem item in lstTools.SelectedItems)
			{
				int indexer = lstTools.Items.IndexOf(item);
				EasyBuilderTool tool = item.Value as EasyBuilderTool;
				if (tool != null)
				{
					addTools.Add(tool);
					if (indexer > maxIndex)
					{
						maxIndex = indexer;
						redundant++;
					}
				}
			}
			// If the group rejects the tools, the message is shown, but the lists are still
			// rebuilt and both events are still raised.
			try
			{
				mToolGroup.AddTools(addTools);
			}
			catch (SolmetorExpressionException ex)
			{
				SolmetorMessageBox.Show(this, ex.Message, Resources.EZBuilderView.GeneralStringError);
			}
			// The child list gets -1, so it is left with no selection.
			UpdateLists(maxIndex + 1 - redundant, -1);
			FireGroupChanged();
			FireToolChanged();
		}

		private void BtnRemoveClick(object sender, System.EventArgs e)
		{
			int maxIndex = -1;
			int redundant = 0;
			// Uses the same index bookkeeping as BtnAddClick, applied to the child list.
			List<EasyBuilderTool> downgrade = new List<EasyBuilderTool>();
			foreach (RadListDataItem item in lstChildTools.SelectedItems)
			{
				int indexer = lstChildTools.Items.IndexOf(item);
				EasyBuilderTool tool = item.Value as EasyBuilderTool;
				if (tool != null)
				{
					downgrade.Add(tool);
					if (indexer > maxIndex)
					{
						maxIndex = indexer;
						redundant++;
					}
				}
			}
			try
			{
				mToolGroup.RemoveTools(downgrade);
			}
			catch (SolmetorExpressionException ex)
			{
				SolmetorMessageBox.Show(this, ex.Message, Resources.EZBuilderView.GeneralStringError);
			}
			// Only the child list gets a restored selection; the other list is left unselected.
			UpdateLists(-1, maxIndex + 1 - redundant);
			FireGroupChanged();
			FireToolChanged();
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Is fired when a user changes the tool group so that the new tool group can be fetched from mToolGroup.
		/// </summary>
		public event EventHandler GroupChanged;

		private void FireGroupChanged()
		{
			// The event is null when nothing has subscribed.
			if (GroupChanged != null)
			{
				GroupChanged(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Responds to a change in the main inputs to the panel (i.e. change in a tool parameter)
		/// </summary>
		/// <param name="sender">The generator of the event</param>
		/// <param name="e">Any arguments accompanying the event</param>
		public void HandleExpressionChanged(object sender, EventArgs e)
		{
			// A parameter change can alter which tools are compatible, so both lists are fully
			// rebuilt with no selection kept.
			UpdateLists();
		}

		public event EventHandler ToolChanged;

		private void FireToolChanged()
		{
			if (ToolChanged != null)
			{
				ToolChanged(this, EventArgs.Empty);
			}
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			// Asks the hosting layout to size the buttons to their content.
			LayoutConstraints lc = new LayoutConstraints
			{
				ButtonsShouldAutosize = true
			};
			return lc;
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Both lists use MultiExtended selection and each spans three rows of the table. Add sits
		/// in column 1 row 0 and Remove in column 1 row 1, between the two lists.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolGroupControl));
			this.lstTools = new Cognex.InSight.Controls.UI.ListBox();
			this.lstChildTools = new Cognex.InSight.Controls.UI.ListBox();
			this.btnAdd = new Cognex.InSight.Controls.UI.Button();
			this.btnRemove = new Cognex.InSight.Controls.UI.Button();
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			//
			// lstTools
			//
			resources.ApplyResources(this.lstTools, "lstTools");
			this.lstTools.FormattingEnabled = true;
			this.lstTools.Name = "lstTools";
			this.tableLayoutPanel1.SetRowSpan(this.lstTools, 3);
			this.lstTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstTools.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.LstToolsSelectedIndexChanged);
			//
			// lstChildTools
			//
			resources.ApplyResources(this.lstChildTools, "lstChildTools");
			this.lstChildTools.FormattingEnabled = true;
			this.lstChildTools.Name = "lstChildTools";
			this.tableLayoutPanel1.SetRowSpan(this.lstChildTools, 3);
			this.lstChildTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstChildTools.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.LstChildToolsSelectedIndexChanged);
			//
			// btnAdd
			//
			this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Image = null;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Click += new System.EventHandler(this.BtnAddClick);
			//
			// btnRemove
			//
			this.btnRemove.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.Image = null;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Click += new System.EventHandler(this.BtnRemoveClick);
			//
			// tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lstTools, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnRemove, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.lstChildTools, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnAdd, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			// ToolGroupControl
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DoubleBuffered = true;
			this.Name = "ToolGroupControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
