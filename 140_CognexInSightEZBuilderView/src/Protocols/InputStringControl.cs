/*
 * A WinForms control with a Telerik multi-column drop-down that picks which string cell feeds an
 * input-string protocol. Setting EZSystem, or the control becoming visible, rebuilds the list. The
 * list comes from the job's symbolic tags through AssembleTags and FormatElement.Converter, with
 * an "undefined" entry appended. UpdateControl selects the row whose cell matches the protocol's
 * InputCellLocation. A user's pick writes the new location back to the protocol and marks the
 * control Dirty. The popup is grouped by ToolName and sorted by Key, and expanding a group cancels
 * the next popup close so the list stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.EZBuilderView.Resources;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;

using SolmetorCellEditString = Cognex.InSight.Cell.SolmetorCellEditString;

namespace Cognex.InSight.EZBuilderView.Protocols
{
	public class InputStringControl : UserControl, IEasyBuilderProtocolControl
	{
		public InputStringControl()
		{
			// The fallback entry has an invalid cell location. Choosing it sets the protocol's
			// InputCellLocation to Invalid, and UpdateControl selects it whenever no element
			// matches.
			mUndefinedFormatElement = new FormatElement
			                          {
				                          Key = Resources.EZBuilderView.SetupComm_ReadSerialInputName_Undefined,
				                          ToolName = String.Empty,
				                          Name = Resources.EZBuilderView.SetupComm_ReadSerialInputName_Undefined,
				                          Size = 0,
				                          CellLocation = SolmetorCellLocation.Invalid
			                          };
			mFormatElements = new List<FormatElement>();
			InitializeComponent();
			// This runs after InitializeComponent, so its grid settings are applied after the
			// designer's.
			InitializeDropDown();
		}

		#region Protected Methods

		private void InitializeDropDown()
		{
			cboReadSerialInputName.DropDownStyle = RadDropDownStyle.DropDownList;
	   	    // Key serves as both display text and value, so rows are identified by Key.
	   	    cboReadSerialInputName.DisplayMember = "Key";
			cboReadSerialInputName.ValueMember = "Key";

			var grid = cboReadSerialInputName.EditorControl;
			grid.AllowAddNewRow = false;
			grid.AutoGenerateColumns = false;
			grid.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
			grid.EnableGrouping = true;
			grid.ShowGroupedColumns = false;
			grid.ShowGroupPanel = false;
			grid.ShowRowHeaderColumn = false;
			grid.GroupSummaryEvaluate += grid_GroupSummaryEvaluate;

			var element = cboReadSerialInputName.MultiColumnComboBoxElement;
			element.Columns.Add(new GridViewTextBoxColumn("Key") { IsVisible = false });
			element.Columns.Add(new GridViewTextBoxColumn("ToolName") { IsVisible = false });
			element.Columns.Add(new GridViewTextBoxColumn("Name") { HeaderText = Resources.EZBuilderView.ReadSerialComboColumnHeaderName });
			element.Columns.Add(new GridViewTextBoxColumn("DataType") { HeaderText = Resources.EZBuilderView.ReadSerialComboColumnHeaderType });
			element.Columns.Add(new GridViewTextBoxColumn("Size") { IsVisible = false });

			element.PopupOpening += element_PopupOpening;
			element.PopupClosing += element_PopupClosing;
			element.EditorControl.GroupExpanded += EditorControl_GroupExpanded;
		}

		/// <summary>
		/// Groups whose header is empty show the None resource text instead of the summary format.
		/// </summary>
		private void grid_GroupSummaryEvaluate(object sender, GroupSummaryEvaluationEventArgs e)
		{
			if(String.IsNullOrEmpty(e.Group.Header))
			{
				e.FormatString = Resources.EZBuilderView.None;
				return;
			}

			e.FormatString = "{1}";
		}

		private void EditorControl_GroupExpanded(object sender, GroupExpandedEventArgs e)
		{
			// Expanding a group triggers a popup close. This flag lets element_PopupClosing cancel
			// exactly that one close.
			ignoreClose = true;
		}

		private void element_PopupClosing(object sender, RadPopupClosingEventArgs args)
		{
			if(ignoreClose)
			{
				// The flag is cleared when it is used, so only one close is suppressed per
				// expansion.
				ignoreClose = false;
				args.Cancel = true;
			}
		}

		private void element_PopupOpening(object sender, CancelEventArgs e)
		{
			var element = sender as RadMultiColumnComboBoxElement;

			if(element == null)
			{
				return;
			}

			// Sort and group descriptors are added only on the first opening, so later openings
			// don't stack duplicates.
			if(element.EditorControl.SortDescriptors.Count == 0)
			{
				element.EditorControl.SortDescriptors.Add("Key", System.ComponentModel.ListSortDirection.Ascending);
			}

			if(element.EditorControl.GroupDescriptors.Count == 0)
			{
				element.EditorControl.GroupDescriptors.Add("ToolName", System.ComponentModel.ListSortDirection.Ascending);
			}

			element.EditorControl.Columns["Key"].IsVisible = false;
		}

		#endregion

		#region Public Properties

		public EasyBuilderSystem EZSystem
		{
			get { return mEasyBuilderSystem; }
			// A non-null system rebuilds the items. Null only clears the reference and leaves the
			// old list bound.
			set
			{
				mEasyBuilderSystem = value;

				if(mEasyBuilderSystem != null)
				{
					InitInputs();
				}
			}
		}

		public IInputStringProtocol Protocol
		{
			get { return mProtocol; }
			set { mProtocol = value; }
		}

		public bool Dirty
		{
			get { return mDirty; }
			set
			{
				// DirtyChanged fires only on a false-to-true change. Setting Dirty back to false
				// raises nothing.
				if(mDirty != value)
				{
					mDirty = value;

					if(mDirty && DirtyChanged != null)
					{
						DirtyChanged(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler DirtyChanged;

		#endregion

		#region Private Methods

		/// <summary>
		/// Protocol must be assigned before this runs whenever a tag points at a non-edit-string
		/// cell, because that case reads mProtocol.InputCellLocation.
		/// </summary>
		private List<SolmetorSymbolicTag> AssembleTags()
		{
			// Create a list of all tags available on the job except tags we are already using for message strings 
			var tags = new List<SolmetorSymbolicTag>();

			if(mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
			{
				SolmetorCellCollection cellCollection = mEasyBuilderSystem.InSight.Results.Cells;
				SolmetorSymbolicTagCollection tagMapCollection = mEasyBuilderSystem.InSight.GetInternalIsp().EvMessageHandler.TagMapCollection;
				foreach(SolmetorSymbolicTag tag in tagMapCollection)
				{
					SolmetorCell cell = cellCollection[tag.Location];
					// A tag is kept if its cell is an edit-string cell, or if it is already the
					// protocol's input cell, even when that cell is of another type.
					if(!(cell is SolmetorCellEditString) && !tag.Location.Equals(mProtocol.InputCellLocation))
					{
						continue;
					}

					bool excluded = false;

					// Skip tags already connected to our Format String input
					var pro = mProtocol as IFormatOutputStringProtocol;
					if(pro != null)
					{
						// For format-output protocols, tags already referenced by the
						// format-string cell are excluded, so the same cell isn't offered twice.
						excluded = mEasyBuilderSystem.Analyzer.ReferenceConnected(pro.FormatStringLocation,
							tag.Location);
					}

					if(!excluded)
					{
						tags.Add(tag);
					}
				}
			}

			return tags;
		}

		private void InitInputs()
		{
			if(mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
			{
				mFormatElements.Clear();
				// Converter returns a new list. Appending the undefined element last means every
				// rebuild contains it.
				mFormatElements = FormatElement.Converter(mEasyBuilderSystem.InSight.Results, AssembleTags());
				mFormatElements.Add(mUndefinedFormatElement);
			}
			// The handler is detached while the data source is swapped, so rebinding can't write a
			// selection into the protocol or set Dirty.
			cboReadSerialInputName.SelectedIndexChanged -= cboReadSerialInputName_ValueChanged;
			cboReadSerialInputName.DataSource = mFormatElements;
			cboReadSerialInputName.SelectedIndexChanged += cboReadSerialInputName_ValueChanged;
		}

		private void UpdateControl()
		{
			var protocol = mProtocol as EasyBuilderProtocol;

			if(protocol != null && !protocol.IsDisposed)
			{
				var element = (cboReadSerialInputName.SelectedItem as GridViewRowInfo)?.DataBoundItem as FormatElement;
				// The selection is only reset when the current row's cell differs from the
				// protocol's location. An invalid location or no match selects the undefined
				// element.
				if(element == null || !element.CellLocation.Equals(mProtocol.InputCellLocation))
				{
					FormatElement selected = mUndefinedFormatElement;
					SolmetorCellLocation cellLocation = mProtocol.InputCellLocation;
					if(cellLocation.IsValid)
					{
						foreach(FormatElement fe in mFormatElements)
						{
							if(fe.CellLocation.Equals(cellLocation))
							{
								selected = fe;
								break;
							}
						}
					}
					// The row is found by reference to the bound element. If no row holds it,
					// FirstOrDefault gives null.
					cboReadSerialInputName.SelectedItem = cboReadSerialInputName.MultiColumnComboBoxElement.Rows.OfType<GridViewDataRowInfo>().FirstOrDefault(r => r.DataBoundItem == selected);
				}
			}
		}
		#endregion

		#region Event Handlers

		private void cboReadSerialInputName_ValueChanged(object sender, EventArgs e)
		{
			if(mProtocol != null)
			{
				var rowInfo = cboReadSerialInputName.SelectedItem as GridViewRowInfo;
				var element = rowInfo?.DataBoundItem as FormatElement;
				if(element != null)
				{
					var location = element.CellLocation;
					// Reselecting the same cell leaves the protocol untouched and Dirty unchanged.
					if(!mProtocol.InputCellLocation.Equals(location))
					{
						mProtocol.InputCellLocation = location;
						Dirty = true;
					}
				}
			}
		}

		private void cboReadSerialInputName_VisibleChanged(object sender, EventArgs e)
		{
			if(mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
			{
				// The list can be edited only while the InSight is Offline. Otherwise the combo is
				// disabled but still shows the current selection.
				cboReadSerialInputName.Enabled = mEasyBuilderSystem.InSight.State == SolmetorInSightState.Offline;

				UpdateControl();
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			var protocol = mProtocol as EasyBuilderProtocol;

			if(protocol != null && !protocol.IsDisposed)
			{
				if(mEasyBuilderSystem != null && mEasyBuilderSystem.InSight != null)
				{
					// The list is rebuilt before base raises VisibleChanged, but only for a live,
					// undisposed protocol.
					InitInputs();
				}
			}

			base.OnVisibleChanged(e);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(InputStringControl));
			cboReadSerialInputName = new MultiColumnDropDownList();
			lblReadStringToolInputName = new Cognex.InSight.Controls.UI.Label();
			tableLayoutPanel1 = new TableLayoutPanel();
			((ISupportInitialize)(cboReadSerialInputName)).BeginInit();
			((ISupportInitialize)(cboReadSerialInputName.EditorControl)).BeginInit();
			((ISupportInitialize)(cboReadSerialInputName.EditorControl.MasterTemplate)).BeginInit();
			tableLayoutPanel1.SuspendLayout();
			SuspendLayout();
			// 
			// cboReadSerialInputName
			// 
			resources.ApplyResources(cboReadSerialInputName, "cboReadSerialInputName");
			cboReadSerialInputName.EditorControl.BackColor = System.Drawing.SystemColors.Window;
			resources.ApplyResources(cboReadSerialInputName.EditorControl, "cboReadSerialInputName.NestedRadGridView");
			cboReadSerialInputName.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
			cboReadSerialInputName.EditorControl.MasterTemplate.AllowAddNewRow = false;
			cboReadSerialInputName.EditorControl.MasterTemplate.AllowCellContextMenu = false;
			cboReadSerialInputName.EditorControl.MasterTemplate.AllowColumnChooser = false;
			cboReadSerialInputName.EditorControl.MasterTemplate.EnableGrouping = false;
			cboReadSerialInputName.EditorControl.MasterTemplate.ShowFilteringRow = false;
			cboReadSerialInputName.EditorControl.Name = "NestedRadGridView";
			cboReadSerialInputName.EditorControl.ReadOnly = true;
			cboReadSerialInputName.EditorControl.ShowGroupPanel = false;
			cboReadSerialInputName.Name = "cboReadSerialInputName";
			cboReadSerialInputName.TabStop = false;
			cboReadSerialInputName.SelectedIndexChanged += cboReadSerialInputName_ValueChanged;
			cboReadSerialInputName.VisibleChanged += cboReadSerialInputName_VisibleChanged;
			// 
			// lblReadStringToolInputName
			// 
			resources.ApplyResources(lblReadStringToolInputName, "lblReadStringToolInputName");
			lblReadStringToolInputName.Name = "lblReadStringToolInputName";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
			tableLayoutPanel1.Controls.Add(lblReadStringToolInputName, 1, 0);
			tableLayoutPanel1.Controls.Add(cboReadSerialInputName, 2, 0);
			tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// InputStringControl
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tableLayoutPanel1);
			Name = "InputStringControl";
			((ISupportInitialize)(cboReadSerialInputName.EditorControl.MasterTemplate)).EndInit();
			((ISupportInitialize)(cboReadSerialInputName.EditorControl)).EndInit();
			((ISupportInitialize)(cboReadSerialInputName)).EndInit();
			tableLayoutPanel1.ResumeLayout(false);
			tableLayoutPanel1.PerformLayout();
			ResumeLayout(false);
		}

		#region Private Fields

		/// <summary>
		/// This flag is set by EditorControl_GroupExpanded and consumed by element_PopupClosing.
		/// </summary>
		private bool ignoreClose;

		private EasyBuilderSystem mEasyBuilderSystem = null;
		private IInputStringProtocol mProtocol = null;
		private bool mDirty = false;
		/// <summary>
		/// A single instance is reused across rebuilds, so reference comparisons in UpdateControl
		/// still find it.
		/// </summary>
		readonly FormatElement mUndefinedFormatElement;
		List<FormatElement> mFormatElements;

		private IContainer components;
		private MultiColumnDropDownList cboReadSerialInputName;
		private Cognex.InSight.Controls.UI.Label lblReadStringToolInputName;
		private TableLayoutPanel tableLayoutPanel1;

		#endregion
	}
}
