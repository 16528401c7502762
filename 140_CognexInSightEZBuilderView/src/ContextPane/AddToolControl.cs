/*
 * Shows directions for adding a tool, with an optional source-image picker, up to two setup-option
 * drop-downs, and OK/Cancel buttons bound to the display's accept and cancel edit actions. The
 * host first sets EZSystem, which binds the buttons through Display and enables or disables the
 * table when live acquisition changes. It then sets ToolManager, which fills the directions, image
 * list and option rows from the manager. ToolManager must come after a non-null EZSystem because
 * its setter reads mEasyBuilderSystem. User choices are written back into the manager's source
 * cell location and into the option objects, and EditComplete detaches the manager again.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.Controls;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.UI.Components;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

#endregion

namespace Cognex.InSight.EZBuilderView.ContextPane
{
	public class AddToolControl : UserControl, IToolDirectionsControl, IHaveLayoutConstraints
	{
		/// <summary>
		/// The number of setup option rows.
		/// </summary>
		private const int SetupOptionsCount = 2;

		/// <summary>
		/// The table row of the first setup option.
		/// </summary>
		private const int FirstSetupOptionRow = 2;

		/// <summary>
		/// A reference to the container.
		/// </summary>
		private EasyBuilderSystem mEasyBuilderSystem;

		/// <summary>
		/// A reference to the display.
		/// </summary>
		private SolmetorInSightDisplay mDisplay;

		/// <summary>
		/// The manager currently shown; its two events are subscribed only while it is set.
		/// </summary>
		private IEasyBuilderToolMgr mToolManager;

		/// <summary>
		/// True while option drop-downs are refilled, so SetupOption_SelectionChanged ignores the
		/// selection events those fills raise instead of writing them back into the options.
		/// </summary>
		private bool mInitializingSetupOptions;

		/// <summary>
		/// The tool whose ShowImage this control last set, kept so the next selection can reset it
		/// to Invalid first.
		/// </summary>
		private EasyBuilderTool mImageSourceTool;

		private System.ComponentModel.IContainer components;
		private TableLayoutPanel tableDirections;
		private ScrollableLabel lblDirections;
		private Cognex.Controls.Label labelAddToolImage;
		private Cognex.InSight.Controls.UI.DropDownList cboAddToolImage;
		private Cognex.Controls.Label labelSetupOption0;
		private Cognex.InSight.Controls.UI.DropDownList comboSetupOption0;
		private Cognex.Controls.Label labelSetupOption1;
		private Cognex.InSight.Controls.UI.DropDownList comboSetupOption1;
		private Cognex.InSight.Controls.UI.Button btnOK;
		private Cognex.InSight.Controls.UI.Button btnCancel;
		private SolmetorActionObjectList mActionObjectList;
		private RadObjectList mRadObjectList;

		/// <summary>
		/// Constructor.
		/// </summary>
		public AddToolControl()
		{
			InitializeComponent();

		}

		/// <summary>
		/// IDispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region IToolDirectionsControl interface

		EasyBuilderSystem IToolDirectionsControl.EZSystem
		{
			get { return mEasyBuilderSystem; }

			set
			{
				// Display is cleared while the old system is still held, so the Display setter can
				// unbind the buttons from the old actions.
				if (mEasyBuilderSystem != null)
				{
					Display = null;
					mEasyBuilderSystem.InSightLiveAcquisitionChanged -= EasyBuilderSystem_InSightLiveAcquisitionChanged;
				}

				mEasyBuilderSystem = value;

				if (mEasyBuilderSystem != null)
				{
					// Must follow the assignment of mEasyBuilderSystem, because the Display setter
					// binds to mEasyBuilderSystem.Display rather than to its own value.
					Display = mEasyBuilderSystem.Display;
					mEasyBuilderSystem.InSightLiveAcquisitionChanged += EasyBuilderSystem_InSightLiveAcquisitionChanged;
				}
				// Also runs for a null system, which leaves the table disabled.
				UpdateEnable();
			}
		}

		private SolmetorInSightDisplay Display
		{
			get
			{
				return mDisplay;
			}

			set
			{
				if (mDisplay != null)
				{
					// Drops every earlier binding so the buttons never stay attached to a previous
					// display.
					mActionObjectList.UnbindAll();
				}

				mDisplay = value;

				if (mDisplay != null)
				{
					mActionObjectList.Bind(mEasyBuilderSystem.Display.Edit.AcceptChanges, new UIAction(btnOK));
					mActionObjectList.Bind(mEasyBuilderSystem.Display.Edit.CancelChanges, new UIAction(btnCancel));
				}
			}
		}

		IEasyBuilderToolMgr IToolDirectionsControl.ToolManager
		{
			get { return mToolManager; }
			set
			{
				if (mToolManager != null)
				{
					mToolManager.EditComplete -= mToolManager_EditComplete;
					mToolManager.InstructionsChanged -= mToolManager_InstructionsChanged;
				}

				mToolManager = value;

				if (mToolManager != null)
				{
					lblDirections.Text = mToolManager.Instructions;
					btnOK.Visible = mToolManager.ShowOkButton;
					// Resets the source location, so a manager without an image choice keeps
					// Invalid unless the picker selects an image below.
					mToolManager.SourceImageCellLocation = SolmetorCellLocation.Invalid;
					HideAllOutputImages();
					UpdateImageCombo(mToolManager);
					UpdateSetupOptionControls(mToolManager);
					mToolManager.EditComplete += mToolManager_EditComplete;
					mToolManager.InstructionsChanged += mToolManager_InstructionsChanged;
				}
			}
		}

		/// <summary>
		/// Assigning through the interface unsubscribes both handlers; the controls keep showing
		/// the last manager's values.
		/// </summary>
		private void mToolManager_EditComplete(object sender, EventArgs e)
		{
			((IToolDirectionsControl) this).ToolManager = null;
		}

		private void mToolManager_InstructionsChanged(object sender, EventArgs e)
		{
			// Reads the text from the manager that raised the event, not from mToolManager.
			var toolMgr = sender as IEasyBuilderToolMgr;
			lblDirections.Text = toolMgr.Instructions;
		}

		private void UpdateImageCombo(IEasyBuilderToolMgr mgr)
		{
			var images = mEasyBuilderSystem.GetAvailableImages(null);

			// The picker appears only with at least two images and a manager that accepts image
			// input; with zero or one image the label and picker are hidden.
			if ((images.Length > 1) && mgr.SupportsImageInput)
			{
				var itemList = images.Select(i => new RadListDataItem(i.ToString(), i)).ToList();
				mRadObjectList.AddRange(itemList);

				cboAddToolImage.Items.SafeClear();
				cboAddToolImage.Items.AddRange(itemList);
				// A change of index reaches cboAddToolImage_SelectedIndexChanged, which applies
				// the first image through ShowOutputImage.
				cboAddToolImage.SelectedIndex = 0;

				cboAddToolImage.Visible = true;
				labelAddToolImage.Visible = true;
				labelAddToolImage.Text = Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ToolImage;
			}
			else
			{
				cboAddToolImage.Visible = false;
				labelAddToolImage.Visible = false;
			}
		}

		private void UpdateSetupOptionControls(IEasyBuilderToolMgr mgr)
		{
			var options = mgr.SetupOptions;

			mInitializingSetupOptions = true;

			// Walks table rows 2 and 3; when options is null or shorter than two, the leftover
			// rows are hidden, e.g. one option fills row 2 and hides row 3.
			for (var i = 0; i < SetupOptionsCount; i++)
			{
				// Controls are found by grid cell, so InitializeComponent must keep the option
				// label in column 0 and the drop-down in column 1 of these rows.
				var optionLabel = tableDirections.GetControlFromPosition(0, FirstSetupOptionRow + i);
				var optionCombo = tableDirections.GetControlFromPosition(1, FirstSetupOptionRow + i);

				if ((options != null) && (i < options.Length))
				{
					UpdateSetupOptionControls(options[i], optionLabel, optionCombo);
				}
				else
				{
					UpdateSetupOptionControls(null, optionLabel, optionCombo);
				}
			}

			mInitializingSetupOptions = false;
		}

		private void UpdateSetupOptionControls(
			IEasyBuilderToolSetupOption option,
			Control label,
			Control combo)
		{
			// Set here as well so one row can be refilled alone; the flag is cleared at the end,
			// before the caller clears it again.
			mInitializingSetupOptions = true;

			try
			{
				// Any exception in this block, including a failed cast, lands in the catch, which
				// hides the row.
				var dropDownList = (Cognex.InSight.Controls.UI.DropDownList)combo;

				dropDownList.Items.SafeClear();

				if (option != null)
				{
					var itemList =
						(from object v in option.Values
						 select new RadListDataItem(v.ToString(), v)).ToList();

					mRadObjectList.AddRange(itemList);
					label.Text = option.Label;
					dropDownList.Items.AddRange(itemList);
					dropDownList.SelectedValue = option.SelectedValue;
					// Tag holds the option so SetupOption_SelectionChanged knows which option to
					// update.
					dropDownList.Tag = option;
					dropDownList.Visible = true;
					label.Visible = true;
				}
				else
				{
					label.Visible = false;
					dropDownList.Visible = false;
				}
			}
			catch
			{
				if (label != null)
				{
					label.Visible = false;
				}

				if (combo != null)
				{
					combo.Visible = false;
				}
			}

			mInitializingSetupOptions = false;
		}

		void IToolDirectionsControl.ShowDirections()
		{
			Visible = true;
		}

		void IToolDirectionsControl.HideDirections()
		{
			Visible = false;
		}

		/// <summary>
		/// The setup option has changed.
		/// </summary>
		private void SetupOption_SelectionChanged(object sender, PositionChangedEventArgs e)
		{
			if (mInitializingSetupOptions)
			{
				return;
			}

			var dropDownList = sender as Cognex.InSight.Controls.UI.DropDownList;

			if (dropDownList == null)
			{
				return;
			}

			var option = dropDownList.Tag as IEasyBuilderToolSetupOption;

			if (option == null)
			{
				return;
			}

			// Writes the choice into the option object stored in Tag.
			option.SelectedValue = dropDownList.SelectedValue;
		}
		/// <summary>
		/// Update the visibility of tools with output images.
		/// </summary>
		private void cboAddToolImage_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
		{
			// A value that is not an ImageItem becomes null, which ShowOutputImage treats as no
			// source.
			var item = cboAddToolImage.SelectedValue as ImageItem;

			ShowOutputImage(item);
		}

		/// <summary>
		/// Hide all EasyBuilder output images.
		/// </summary>
		private void HideAllOutputImages()
		{
			foreach (var tool in mEasyBuilderSystem.Tools)
			{
				tool.ShowImage = SolmetorCellLocation.Invalid;
			}
		}

		/// <summary>
		/// Show or hide the selectd EasyBuilder output image.
		/// </summary>
		private void ShowOutputImage(
			ImageItem item)
		{
			// The previous tool is reset first, so this control leaves at most one tool showing an
			// image.
			if (mImageSourceTool != null)
			{
				mImageSourceTool.ShowImage = SolmetorCellLocation.Invalid;
				mImageSourceTool = null;
			}

			var cellLocation = SolmetorCellLocation.Invalid;
			// An item at cell (0,0) counts as no selection and maps to Invalid; any other cell
			// location of the item is used.
			if ((item != null) && (item.CellLocation != new SolmetorCellLocation(0, 0)))
			{
				cellLocation = item.CellLocation;
			}

			mImageSourceTool = mEasyBuilderSystem.FindTool(cellLocation);

			// Only a tool found at that location gets ShowImage set and triggers UpdateResults.
			if (mImageSourceTool != null)
			{
				mImageSourceTool.ShowImage = cellLocation;
				mEasyBuilderSystem.UpdateResults();
			}

			if (mToolManager != null)
			{
				// The manager gets the location even when no tool matched.
				mToolManager.SourceImageCellLocation = cellLocation;
			}
		}
		#endregion

		private void UpdateEnable()
		{
			// Disabled when no system is set or while live acquisition is on.
			tableDirections.Enabled = (mEasyBuilderSystem != null) && (!mEasyBuilderSystem.InSightLiveAcquisition);
		}

		private void EasyBuilderSystem_InSightLiveAcquisitionChanged(object sender, EventArgs eventArgs)
		{
			UpdateEnable();
		}

		/// <summary>
		/// Gets the layout constraints relative to how UI elements in the context pane should be aligned with those in the header's InSightView.
		/// </summary>
		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() =>
			new LayoutConstraints
			{
				ButtonsShouldAutosize = true,
			};

		#region Component Designer generated code

		/// <summary>
		/// Grid layout the option code depends on: row 0 directions across three columns, row 1
		/// image picker, rows 2 and 3 setup options, row 4 OK in column 0 and Cancel in column 2.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddToolControl));
			this.tableDirections = new System.Windows.Forms.TableLayoutPanel();
			this.lblDirections = new Cognex.InSight.Controls.UI.ScrollableLabel();
			this.labelAddToolImage = new Cognex.Controls.Label();
			this.cboAddToolImage = new Cognex.InSight.Controls.UI.DropDownList();
			this.labelSetupOption0 = new Cognex.Controls.Label();
			this.comboSetupOption0 = new Cognex.InSight.Controls.UI.DropDownList();
			this.labelSetupOption1 = new Cognex.Controls.Label();
			this.comboSetupOption1 = new Cognex.InSight.Controls.UI.DropDownList();
			this.btnOK = new Cognex.InSight.Controls.UI.Button();
			this.btnCancel = new Cognex.InSight.Controls.UI.Button();
			this.mActionObjectList = new Cognex.InSight.Controls.SolmetorActionObjectList(this.components);
			this.mRadObjectList = new Cognex.InSight.Controls.UI.Components.RadObjectList(this.components);
			this.tableDirections.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboAddToolImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboSetupOption0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboSetupOption1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
			this.SuspendLayout();
			// 
			// tableDirections
			// 
			resources.ApplyResources(this.tableDirections, "tableDirections");
			this.tableDirections.Controls.Add(this.lblDirections, 0, 0);
			this.tableDirections.Controls.Add(this.labelAddToolImage, 0, 1);
			this.tableDirections.Controls.Add(this.cboAddToolImage, 1, 1);
			this.tableDirections.Controls.Add(this.labelSetupOption0, 0, 2);
			this.tableDirections.Controls.Add(this.comboSetupOption0, 1, 2);
			this.tableDirections.Controls.Add(this.labelSetupOption1, 0, 3);
			this.tableDirections.Controls.Add(this.comboSetupOption1, 1, 3);
			this.tableDirections.Controls.Add(this.btnOK, 0, 4);
			this.tableDirections.Controls.Add(this.btnCancel, 2, 4);
			this.tableDirections.Name = "tableDirections";
			// 
			// lblDirections
			// 
			this.tableDirections.SetColumnSpan(this.lblDirections, 3);
			resources.ApplyResources(this.lblDirections, "lblDirections");
			this.lblDirections.Name = "lblDirections";
			// 
			// labelAddToolImage
			// 
			resources.ApplyResources(this.labelAddToolImage, "labelAddToolImage");
			this.labelAddToolImage.BackColor = System.Drawing.Color.Transparent;
			this.labelAddToolImage.Name = "labelAddToolImage";
			// 
			// cboAddToolImage
			// 
			this.tableDirections.SetColumnSpan(this.cboAddToolImage, 2);
			resources.ApplyResources(this.cboAddToolImage, "cboAddToolImage");
			this.cboAddToolImage.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.cboAddToolImage.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboAddToolImage.Name = "cboAddToolImage";
			this.cboAddToolImage.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.cboAddToolImage.SelectedTextValue = null;
			this.cboAddToolImage.SuspendSelectionEvents = false;
			this.cboAddToolImage.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboAddToolImage_SelectedIndexChanged);
			// 
			// labelSetupOption0
			// 
			resources.ApplyResources(this.labelSetupOption0, "labelSetupOption0");
			this.labelSetupOption0.BackColor = System.Drawing.Color.Transparent;
			this.labelSetupOption0.Name = "labelSetupOption0";
			// 
			// comboSetupOption0
			// 
			this.tableDirections.SetColumnSpan(this.comboSetupOption0, 2);
			resources.ApplyResources(this.comboSetupOption0, "comboSetupOption0");
			this.comboSetupOption0.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.comboSetupOption0.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.comboSetupOption0.Name = "comboSetupOption0";
			this.comboSetupOption0.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.comboSetupOption0.SelectedTextValue = null;
			this.comboSetupOption0.SuspendSelectionEvents = false;
			this.comboSetupOption0.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.SetupOption_SelectionChanged);
			// 
			// labelSetupOption1
			// 
			resources.ApplyResources(this.labelSetupOption1, "labelSetupOption1");
			this.labelSetupOption1.BackColor = System.Drawing.Color.Transparent;
			this.labelSetupOption1.Name = "labelSetupOption1";
			// 
			// comboSetupOption1
			// 
			this.tableDirections.SetColumnSpan(this.comboSetupOption1, 2);
			resources.ApplyResources(this.comboSetupOption1, "comboSetupOption1");
			this.comboSetupOption1.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
			this.comboSetupOption1.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.comboSetupOption1.Name = "comboSetupOption1";
			this.comboSetupOption1.RootElement.MinSize = new System.Drawing.Size(20, 20);
			this.comboSetupOption1.SelectedTextValue = null;
			this.comboSetupOption1.SuspendSelectionEvents = false;
			this.comboSetupOption1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.SetupOption_SelectionChanged);
			// 
			// btnOK
			// 
			this.btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.tableDirections.SetColumnSpan(this.btnOK, 2);
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.RootElement.MinSize = new System.Drawing.Size(74, 24);
			// 
			// btnCancel
			// 
			this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RootElement.MinSize = new System.Drawing.Size(74, 24);
			// 
			// AddToolControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableDirections);
			this.Name = "AddToolControl";
			this.tableDirections.ResumeLayout(false);
			this.tableDirections.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.cboAddToolImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboSetupOption0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboSetupOption1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnOK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
