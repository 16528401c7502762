/*
 * Provides the editor control for an image-processing tool whose subject holds an ordered
 * collection of operators, an input image and a region. The Settings tab lists the operators in a
 * grid; selecting a row hands that operator to a dynamic editor below it, whose subject feeds a
 * gate on OperatorName that keeps the group caption current. Gates made through CreateGate are
 * kept in mGates, rebound to each new subject in InitializeFromSubject and disposed in Dispose.
 * While the subject is in use, subject swaps are pushed onto the property provider's loop-safe
 * delegate queue instead of being done inline. The constructor must run InitializeComponent before
 * the helper initializers, because they use the designer-created controls.
 */
#pragma warning disable 1591
using System.Windows.Forms;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;

using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Drawing;

namespace Cognex.VisionPro.ImageProcessing
{
	/// <summary>
	/// Summary description for CogIPOneImageEditV2.
	/// </summary>
	[ToolboxItem(true), ToolboxBitmap(typeof(CogIPOneImageEditV2))]
	public class CogIPOneImageEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Holds every gate made by CreateGate, so each can be rebound to a new subject and
		/// disposed later; mSelectedOperatorNameGate is kept apart because its subject is the
		/// selected operator, not the tool.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();
		/// <summary>
		/// Watches OperatorName on whatever ctrlDynamicEdit is editing; its Changed event drives
		/// the caption of grpSubControl.
		/// </summary>
		private ICogGate mSelectedOperatorNameGate;
		/// <summary>
		/// Format string for the operator editor caption, filled in RefreshGrpSubControlText with
		/// the selected row index and the operator name as arguments.
		/// </summary>
		private static readonly string mOperatorEditorCaption;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblShowInputImage;
		private System.Windows.Forms.CheckBox chkShowRegion;
		private System.Windows.Forms.RadioButton radShowInputImageNone;
		private System.Windows.Forms.RadioButton radShowInputImageWithoutCopy;
		private System.Windows.Forms.RadioButton radShowInputImageWithCopy;
		private System.Windows.Forms.CheckBox chkShowTransformedRegionImages;
		private System.Windows.Forms.CheckBox chkShowIntermediateImages;
		private System.Windows.Forms.GroupBox grpDiagnostics;
		private System.Windows.Forms.RadioButton radRegionModeBoundingBox;
		private System.Windows.Forms.RadioButton radRegionModeAffineTransform;
		private System.Windows.Forms.GroupBox grpRegionMode;
		private System.Windows.Forms.GroupBox grpSubControl;
		private System.Windows.Forms.TabPage tpgRegion;
		private System.Windows.Forms.TabPage tpgGraphics;
		private Cognex.VisionPro.CogToolRegionEditV2 ctrlToolRegion1;
		private Cognex.VisionPro.Implementation.CogEditGrid ctrlEditGrid;
		private Cognex.VisionPro.CogDynamicEdit ctrlDynamicEdit;
		private System.Windows.Forms.RadioButton radRegionModeBoundingBoxAdjustMask;

		static CogIPOneImageEditV2()
		{
			// Loaded once per type, which is why LocalizeString is static.
			mOperatorEditorCaption = LocalizeString("RkIPOneImageOperatorEditCaption");
		}

		public CogIPOneImageEditV2()
		{
			InitializeComponent();

			// Created with a null subject and pointed at the selected operator later; it must
			// exist before InitializeGrpSubControl subscribes to its Changed event.
			mSelectedOperatorNameGate =
				new CogGate(this, null, new string[] { "OperatorName" });
			InitializeCtrlEditGrid();
			InitializeGrpSubControl();
			InitializeCtrlDynamicEdit();
			// Both this and InitializeRegionModes create gates against the Subject held at
			// construction time; InitializeFromSubject later rebinds them when a real subject
			// arrives.
			InitializeCtrlToolRegion1();
			InitializeRegionModes();

			// Runs last so the localized text replaces the designer's placeholder strings set in
			// InitializeComponent.
			LocalizeStrings();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogIPOneImageTool Subject
		{
			get
			{
				// The getter casts whatever the base class holds to the tool type.
				return (CogIPOneImageTool)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		protected override void ElectricRunMethod()
		{
			// The wait cursor object is disposed when the base run returns or throws.
			using (new CogWaitCursor())
			{
				base.ElectricRunMethod();
			}
		}

		protected override void OnRunClick()
		{
			using (new CogWaitCursor())
			{
				base.OnRunClick();
			}
		}

		protected override void InitializeFromSubject()
		{
			// The base runs first; then each watcher gate and the region editor are moved to the
			// new subject, and the tool strip enablement is recomputed for the new subject's
			// in-use state.
			base.InitializeFromSubject();
			foreach (ICogGate gate in mGates)
			{
				gate.Subject = Subject;
			}
			
			ctrlToolRegion1.Subject = Subject;

			RefreshCtrlEditGridEnablement();
		}

		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();

			// Keeps the grid's tool strip disabled for exactly as long as the subject is in use.
			RefreshCtrlEditGridEnablement();
		}

		//-------------------------------------------------------
		// START Help section (can be cut-and-pasted to other controls)
		protected override void OnHelpClick()
		{
			base.ShowBrowsigatorHelp(
				"CogIPOneImageEditV2",  // idref of topic in documentation
				CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogIPOneImageEditV2"),  // title for Browsigator page
				"ControlReference.chm",
				"Cognex.IPOneImage.html");
		}
		// END Help section
		//-------------------------------------------------------
		#region CtrlEditGrid management

		private void InitializeCtrlEditGrid()
		{
			//-------------------------------------------------------
			// START ToolStrip section
			ctrlEditGrid.ToolStripItemRemoveClicked += ctrlEditGrid_ToolStripItemRemoveClicked;
			// Applies the initial enablement before the addition menu is attached.
			RefreshCtrlEditGridEnablement();
			ctrlEditGrid.AdditionMenu = CreateAdditionMenu();
			// END ToolStrip section
			//-------------------------------------------------------

			DataGridViewColumn numColumn = new DataGridViewTextBoxColumn();
			// Display-only sequence column; PopulateNumColumn writes the row index into it, so the
			// first row shows 0.
			numColumn.HeaderText = LocalizeString("RkIPOneImage1200");  // "#"
			numColumn.ToolTipText = "";
			numColumn.ReadOnly = true;
			numColumn.Width = 60;
			numColumn.ValueType = typeof(int);
			numColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			numColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			numColumn.CellTemplate.Style.BackColor = SystemColors.Control;
			numColumn.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
			numColumn.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
			numColumn.Frozen = true;

			// Bound to each operator's OperatorName; it stays editable even while the tool is in
			// use and does not trigger an electric run.
			CogGridViewTextBoxColumn nameColumn = new CogGridViewTextBoxColumn();
			nameColumn.HeaderText = LocalizeString("RkIPOneImage3001");  // "Operator Name"
			nameColumn.Path = "OperatorName";
			nameColumn.ToolTipText = "";
			nameColumn.Electric = false;
			nameColumn.Width = 222;
			nameColumn.SubjectInUseMode = CogSubjectInUseModeConstants.ForceEnabled;  // textbox remains enabled
			nameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			nameColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			nameColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

			// Bound to each operator's Enabled flag; toggling it can trigger an electric run, but
			// the electric icon is not drawn.
			CogGridViewCheckBoxColumn enabledColumn = new CogGridViewCheckBoxColumn();
			enabledColumn.HeaderText = LocalizeString("RkIPOneImage3002");  // "Enable"
			enabledColumn.Path = "Enabled";
			enabledColumn.ToolTipText = "";
			enabledColumn.Electric = true;
			enabledColumn.ElectricIconHidden = true;
			enabledColumn.Width = 45;
			enabledColumn.SubjectInUseMode = CogSubjectInUseModeConstants.ForceEnabled;  // checkbox remains enabled

			DataGridView dataGrid = ctrlEditGrid.DataGridView;
			dataGrid.RowHeadersVisible = false;
			// Single full-row selection means SelectedRows holds at most one row, which the remove
			// and selection handlers rely on when they read index 0.
			dataGrid.MultiSelect = false;
			dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGrid.ShowCellToolTips = false;
			dataGrid.RowTemplate.Resizable = DataGridViewTriState.False;
			dataGrid.Columns.Add(numColumn);
			dataGrid.Columns.Add(nameColumn);
			dataGrid.Columns.Add(enabledColumn);
			dataGrid.RowTemplate.Height = 18;
			dataGrid.RowsAdded += ctrlEditGrid_RowsAdded;
			dataGrid.RowsRemoved += ctrlEditGrid_RowsRemoved;
			dataGrid.SelectionChanged += ctrlEditGrid_SelectionChanged;
			RegisterComponent(ctrlEditGrid);
			// Binds the grid to the subject's Operators collection.
			RegisterSubcontrolPath(ctrlEditGrid, "Operators");
		}

		void ctrlEditGrid_ToolStripItemRemoveClicked(object sender, System.ComponentModel.CancelEventArgs e)
		{
			AssertSafe();

			DataGridView dataGrid = ctrlEditGrid.DataGridView;
			// Nothing is removed unless exactly one row is selected and the user answers Yes;
			// e.Cancel is set in every case.
			if (dataGrid.SelectedRows.Count == 1 &&
				MessageBox.Show(LocalizeString("RkIPOneImageDeleteSelectedOperator"),
				                LocalizeString("RkIPOneImageDeleteOperator"),
				                MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// remove the row from the Operators collection
				int selIndex = dataGrid.SelectedRows[0].Index;
				// The grid row index is used directly as the collection index; the grid's
				// RowsRemoved then renumbers the sequence column.
				Subject.Operators.RemoveAt(selIndex);
				// When electric mode is on, the tool is re-run right after the removal.
				if (mElectricProvider.Active && mPropertyProvider.ExecuteElectricDelegate != null)
				{
					mPropertyProvider.ExecuteElectricDelegate();
				}
			}

			// don't let base class attempt a removal, as there a many more changes that need to happen
			// which are handled by this class.
			e.Cancel = true;
		}

		void ctrlEditGrid_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			// Any row addition renumbers every row.
			PopulateNumColumn();
		}

		void ctrlEditGrid_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
		{
			// Example: removing row 2 of rows 0 to 4 makes the former rows 3 and 4 show 2 and 3.
			PopulateNumColumn();
		}

		void ctrlEditGrid_SelectionChanged(object sender, System.EventArgs e)
		{
			DataGridView dataGrid = ctrlEditGrid.DataGridView;
			CogGridViewRow selRow =
				(dataGrid.SelectedRows.Count > 0) ?
				(CogGridViewRow)dataGrid.SelectedRows[0] :
				null;

			// Column 1 is the operator name column; with no selection the caption is built from an
			// empty name.
			string operatorName = (selRow != null) ? selRow.Cells[1].FormattedValue.ToString() : "";
			RefreshGrpSubControlText(operatorName);

			// Note: we have to move this to the event queue to make sure it executes after 
			// BeginEdit in CogGridView::OnSelectionChanged() and BeginRecord in CogEditGrid::edit->SelectionChanged().
			// If we don't wait till the next event queue iteration, the other functions would undo our
			// changes when we returned (because the the grid DataGridViewSelectionMode would change back)
			object subjToMonitor = (selRow != null) ? selRow.Item : null;
			// While the tool is in use, the operator editor is hidden, and its subject is
			// swapped and the editor shown again only from the queued delegate, after the
			// grid's own edit handling.
			if (SubjectInUse)
			{
				// Hidden until the queued delegate has swapped its subject, so the user never sees
				// the old operator in the in-use state.
				ctrlDynamicEdit.Visible = false;
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
					new DelegateQueueItem(new System.Windows.Forms.MethodInvoker(() =>
					{
						// The lambda captures subjToMonitor, so the queued call uses the selection
						// as it was when this event fired.
						ctrlDynamicEdit.SetSubjectAndInitialize(subjToMonitor);
						ctrlDynamicEdit.Visible = true; 
					}),
					null));
			}
			else
			{
				// When the subject is not in use the swap happens immediately.
				ctrlDynamicEdit.SetSubjectAndInitialize(subjToMonitor);
			}
		}

		#endregion CtrlEditGrid management

		#region grpSubControl management

		private void InitializeGrpSubControl()
		{
			// Forms the chain editor subject, then gate subject, then gate Changed, then caption
			// refresh.
			ctrlDynamicEdit.SubjectChanged += ctrlDynamicEdit_SubjectChanged;
			mSelectedOperatorNameGate.Changed += _selectedOperatorNameGate_Changed;
		}

		void ctrlDynamicEdit_SubjectChanged(object sender, System.EventArgs e)
		{
			// Deferred through the same queue as the editor swap while the tool is in use, so the
			// gate follows the editor's subject in order.
			if (SubjectInUse)
			{
				mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
					new DelegateQueueItem(new System.Windows.Forms.MethodInvoker(UnsafeSetSelectedOperatorNameGateSubject), null));
			}
			else
			{
				UnsafeSetSelectedOperatorNameGateSubject();
			}
		}

		void UnsafeSetSelectedOperatorNameGateSubject()
		{
			AssertSafe();

			// The gate follows whatever the dynamic editor shows, including null when nothing is
			// selected.
			mSelectedOperatorNameGate.Subject = ctrlDynamicEdit.Subject;
		}

		void _selectedOperatorNameGate_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();

			// When the gate is not connected, for example with no operator selected, the name
			// falls back to an empty string.
			string selOperatorName =
				(mSelectedOperatorNameGate.ValueProxy.IsConnected) ?
				(string)mSelectedOperatorNameGate.ValueProxy.Value :
				string.Empty;
			RefreshGrpSubControlText(selOperatorName);
		}
		#endregion grpSubControl management

		#region CtrlDynamicEdit management

		private void InitializeCtrlDynamicEdit()
		{
			RegisterComponent(ctrlDynamicEdit);
		}

		#endregion CtrlDynamicEdit management

		#region ctrlToolRegion1 management

		private void InitializeCtrlToolRegion1()
		{
			// Registers the region editor and gives it the current subject and input image.
			AssertSafe();

			RegisterComponent(ctrlToolRegion1);
			ctrlToolRegion1.Subject = Subject;

			// Each change of the subject's InputImage is pushed to the region editor, since the
			// designer cannot bind that property.
			ICogGate inputImageWatcher = CreateGate("InputImage");
			inputImageWatcher.Changed +=
				delegate(object sender, CogChangedEventArgs e)
				{
					AssertSafe();

					ctrlToolRegion1.Image = InputImage;
				};
			// we can't binding to the Image in the designer, so we have to initialize it directly
			ctrlToolRegion1.Image = InputImage;
		}

		#endregion ctrlToolRegion1 management

		#region ctrl region mode management

		private void InitializeRegionModes()
		{
			AssertSafe();

			// watch region
			ICogGate regionWatcher = CreateGate("Region");
			// Each change of the subject's Region recomputes which region-mode buttons are
			// allowed.
			regionWatcher.Changed += regionWatcher_Changed;
		}

		void regionWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			AssertSafe();

			// Affine Transform is allowed only for a CogRectangleAffine region; both bounding-box
			// modes need only a non-null region. Example: a null region disables all three, while
			// any other non-null shape disables just Affine Transform.
			mPropertyProvider.SetForceDisabled(
				radRegionModeAffineTransform,
				ToolRegion is CogRectangleAffine == false);
			mPropertyProvider.SetForceDisabled(
				radRegionModeBoundingBox,
				ToolRegion == null);
			mPropertyProvider.SetForceDisabled(
				radRegionModeBoundingBoxAdjustMask,
				ToolRegion == null);
		}
		#endregion ctrl region mode management

		#region Observer management

		ICogGate CreateGate(params string[] path)
		{
			AssertSafe();

			// Binds to the Subject current at call time and records the gate for later rebinding
			// and disposal; each call adds another gate, and none is removed before Dispose.
			ICogGate result = new CogGate(this, Subject, path);
			mGates.Add(result);
			return result;
		}
		#endregion Observer management

		#region Misc private methods

		private static string LocalizeString(string key)
		{
			// Every localized string in this control, including operator menu captions, comes from
			// the same resource key table.
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}

		private void SetToolTip(Control ctrl, string key)
		{
			// Tool tips go through the base class's shared tool tip component.
			mToolTips.SetToolTip(ctrl, LocalizeString(key));
		}

		private void LocalizeStrings()
		{
			#region Localize control text

			tpgSettings.Text = LocalizeString("RkIPOneImage1001");
			tpgRegion.Text = LocalizeString("RkImageConvRegion");
			tpgGraphics.Text = LocalizeString("Rk1002");  // "Graphics"

			grpRegionMode.Text = LocalizeString("Rk1033");  // "Region Mode"
			radRegionModeAffineTransform.Text = LocalizeString("RkIPOneImage1007");  // "Affine Transform"
			radRegionModeBoundingBox.Text = LocalizeString("Rk1037");  // "Bounding Box"
			radRegionModeBoundingBoxAdjustMask.Text = LocalizeString("Rk1035");  // "Masked Region"

			grpDiagnostics.Text = LocalizeString("RkIPOneImage1017");  // "Diagnostics..."
			chkShowIntermediateImages.Text = LocalizeString("RkIPOneImage1019");  // "Show Intermediate Images"
			chkShowTransformedRegionImages.Text = LocalizeString("RkIPOneImage1021");  // "Show Transformed Region Image"
			chkShowRegion.Text = LocalizeString("Rk1026");  // "Show Region"
			radShowInputImageWithoutCopy.Text = LocalizeString("Rk1022");  // "Without Copy"
			radShowInputImageWithCopy.Text = LocalizeString("Rk1020");  // "With Copy"
			radShowInputImageNone.Text = LocalizeString("Rk1024");  // "None"
			lblShowInputImage.Text = LocalizeString("RkIPOneImage1306");
			#endregion Localize control text

			#region Localize tool tips

			SetToolTip(lblShowInputImage, "RkIPOneImage1307");
			SetToolTip(grpRegionMode, "RkIPOneImage1006");
			SetToolTip(radRegionModeAffineTransform, "RkIPOneImage1008");
			SetToolTip(radRegionModeBoundingBox, "Rk1038");
			SetToolTip(radRegionModeBoundingBoxAdjustMask, "Rk1036");
			SetToolTip(chkShowIntermediateImages, "RkIPOneImage1020");
			SetToolTip(chkShowTransformedRegionImages, "RkIPOneImage1022");
			SetToolTip(chkShowRegion, "Rk1027");
			SetToolTip(radShowInputImageWithCopy, "RkIPOneImage1301");
			SetToolTip(radShowInputImageWithoutCopy, "RkIPOneImage1303");
			SetToolTip(radShowInputImageNone, "RkIPOneImage1305");
			#endregion Localize tool tips
		}

		private void PopulateNumColumn()
		{
			DataGridView dataGrid = ctrlEditGrid.DataGridView;
			// Rewrites every row, so the numbers stay contiguous after any insert or delete.
			foreach (DataGridViewRow row in dataGrid.Rows)
			{
				row.Cells[0].Value = row.Index;
			}
		}

		private ContextMenuStrip CreateAdditionMenu()
		{
			// Builds one menu entry per operator type, 19 in all, in the listed order.
			ContextMenuStrip retVal = new ContextMenuStrip();
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageAddSubtractConstant>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageConvolve3x3>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageConvolveNxM>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageEqualize>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageExpand>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageFlipRotate>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageGaussSampler>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageGreyMorphology>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageGreyMorphologyNxM>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageHighPassFilter>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageMedian3x3>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageMedianNxM>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageMissingPixel>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImagePelSet>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageMultiplyConstant>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImagePixelMap>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageQuantize>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageSampleConvolve>(this));
			retVal.Items.Add(new CogToolStripOperatorItem<CogIPOneImageSubSampler>(this));
			return retVal;
		}

		/// <summary>
		/// The new() constraint lets each entry create a fresh operator of its type when clicked.
		/// </summary>
		private class CogToolStripOperatorItem<T> : ToolStripButton where T : ICogIPOneImageOperatorParams, new()
		{
			private readonly CogIPOneImageEditV2 _editControl;

			public CogToolStripOperatorItem(CogIPOneImageEditV2 editControl)
			{
				if (editControl == null)
				{
					throw new ArgumentNullException("editControl");
				}

				editControl.AssertSafe();
				_editControl = editControl;

				// The caption comes from the type name with "Cog" replaced by "Rk" to form a
				// resource key, so CogIPOneImageEqualize looks up RkIPOneImageEqualize.
				Text = FormatTypenameForDisplay(typeof(T).Name);
				Click += CogToolStripOperatorItem_Click;
			}

			void CogToolStripOperatorItem_Click(object sender, EventArgs e)
			{
				// Note: I'm assuming that clicking this menu item will ALWAYS
				// result in ctrlEditGrid.DataGridView::RowsAdded being called,
				// which takes care of refreshing the sequence numbers.

				if (_editControl.Operators != null)
				{
					// Only reached when the tool has an operator collection; with no subject the
					// click does nothing.
					_editControl.ctrlEditGrid.AddNewItemSafely(new T());
				}
			}

			private string FormatTypenameForDisplay(string typename)
			{
				// string.Replace changes every occurrence of "Cog" in the name, not just the
				// prefix.
				string retVal = typename.Replace(@"Cog", @"Rk");
				return LocalizeString(retVal);
			}
		}

		private void RefreshCtrlEditGridEnablement()
		{
			// The tool strip covers add, remove and reorder, so none of these is offered while the
			// tool is in use.
			ctrlEditGrid.ForceDisableToolStrip = SubjectInUse;
		}

		private delegate void RefreshGrpSubControlTextDelegate(string operatorName);

		private void RefreshGrpSubControlText(string operatorName)
		{
			// When called off the UI thread, the call is marshalled and waits for the UI thread to
			// re-enter this method.
			if (InvokeRequired)
			{
				Invoke(new RefreshGrpSubControlTextDelegate(RefreshGrpSubControlText), new object[] { operatorName });
				return;
			}

			DataGridView dataGrid = ctrlEditGrid.DataGridView;
			CogGridViewRow selRow =
				(dataGrid.SelectedRows.Count > 0) ?
				(CogGridViewRow)dataGrid.SelectedRows[0] :
				null;

			if (selRow != null)
			{
				// The index comes from the grid's current selection, while the name comes from the
				// caller.
				grpSubControl.Text = string.Format(mOperatorEditorCaption, selRow.Index, operatorName);
			}
			else
			{
				// With no selected row the caption is cleared, whatever name was passed.
				grpSubControl.Text = "";
			}
		}
		#endregion

        #region Private Bindings

		private ICogImage InputImage
		{
			get
			{
				AssertSafe();

				// Each of these bindings yields null when there is no subject, instead of
				// throwing.
				return (Subject == null) ? null : Subject.InputImage;
			}
		}

		private ICogRegion ToolRegion
		{
			get
			{
				AssertSafe();

				return (Subject == null) ? null : Subject.Region;
			}
		}

		private CogIPOneImageOperators Operators
		{
			get
			{
				AssertSafe();

				return (Subject == null) ? null : Subject.Operators;
			}
		}

	

		#endregion Private Bindings

		#region Component Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Gates are released only on an explicit dispose, not when called from a
				// finalizer.
				foreach (ICogGate gate in mGates)
				{
					gate.Dispose();
				}

				// Disposed separately because it is not held in mGates.
				mSelectedOperatorNameGate.Dispose();

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the region-mode radio buttons share the RegionMode path and carry
		/// distinct values, and the diagnostics controls map bits of LastRunRecordDiagEnable
		/// through the property provider's masks.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogIPOneImageEditV2));
            this.tpgRegion = new System.Windows.Forms.TabPage();
            this.ctrlToolRegion1 = new Cognex.VisionPro.CogToolRegionEditV2();
            this.grpRegionMode = new System.Windows.Forms.GroupBox();
            this.radRegionModeBoundingBoxAdjustMask = new System.Windows.Forms.RadioButton();
            this.radRegionModeBoundingBox = new System.Windows.Forms.RadioButton();
            this.radRegionModeAffineTransform = new System.Windows.Forms.RadioButton();
            this.tpgGraphics = new System.Windows.Forms.TabPage();
            this.grpDiagnostics = new System.Windows.Forms.GroupBox();
            this.lblShowInputImage = new System.Windows.Forms.Label();
            this.chkShowRegion = new System.Windows.Forms.CheckBox();
            this.radShowInputImageNone = new System.Windows.Forms.RadioButton();
            this.radShowInputImageWithoutCopy = new System.Windows.Forms.RadioButton();
            this.radShowInputImageWithCopy = new System.Windows.Forms.RadioButton();
            this.chkShowTransformedRegionImages = new System.Windows.Forms.CheckBox();
            this.chkShowIntermediateImages = new System.Windows.Forms.CheckBox();
            this.grpSubControl = new System.Windows.Forms.GroupBox();
            this.ctrlDynamicEdit = new Cognex.VisionPro.CogDynamicEdit();
            this.ctrlEditGrid = new Cognex.VisionPro.Implementation.CogEditGrid();
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tpgSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).BeginInit();
            this.mainSplitContainer.Panel1.SuspendLayout();
            this.mainSplitContainer.Panel2.SuspendLayout();
            this.mainSplitContainer.SuspendLayout();
            this.tpgRegion.SuspendLayout();
            this.grpRegionMode.SuspendLayout();
            this.tpgGraphics.SuspendLayout();
            this.grpDiagnostics.SuspendLayout();
            this.grpSubControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // sbrStatus
            // 
            this.sbrStatus.Location = new System.Drawing.Point(0, 437);
            this.sbrStatus.Size = new System.Drawing.Size(748, 17);
            // 
            // tbrButtons
            // 
            this.tbrButtons.Size = new System.Drawing.Size(748, 28);
            // 
            // sbpStatusMessage
            // 
            this.sbpStatusMessage.Width = 501;
            // 
            // imlButtons
            // 
            this.imlButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlButtons.ImageStream")));
            this.imlButtons.Images.SetKeyName(0, "");
            this.imlButtons.Images.SetKeyName(1, "");
            this.imlButtons.Images.SetKeyName(2, "");
            this.imlButtons.Images.SetKeyName(3, "");
            this.imlButtons.Images.SetKeyName(4, "");
            this.imlButtons.Images.SetKeyName(5, "");
            this.imlButtons.Images.SetKeyName(6, "");
            this.imlButtons.Images.SetKeyName(7, "");
            this.imlButtons.Images.SetKeyName(8, "");
            this.imlButtons.Images.SetKeyName(9, "");
            this.imlButtons.Images.SetKeyName(10, "");
            // 
            // tbbSave
            // 
            this.tbbSave.Enabled = true;
            // 
            // tbbSaveAs
            // 
            this.tbbSaveAs.Enabled = true;
            // 
            // sbpProcessingTime
            // 
            this.sbpProcessingTime.Text = "";
            // 
            // sbpTotalTime
            // 
            this.sbpTotalTime.Text = "";
            // 
            // mCogRecordsDisplay
            // 
            this.mCogRecordsDisplay.Size = new System.Drawing.Size(255, 409);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tpgRegion);
            this.tabControl.Controls.Add(this.tpgGraphics);
            this.tabControl.Size = new System.Drawing.Size(489, 409);
            this.tabControl.Controls.SetChildIndex(this.tpgSettings, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgGraphics, 0);
            this.tabControl.Controls.SetChildIndex(this.tpgRegion, 0);
            // 
            // tpgSettings
            // 
            this.tpgSettings.Controls.Add(this.ctrlEditGrid);
            this.tpgSettings.Controls.Add(this.grpSubControl);
            this.tpgSettings.Margin = new System.Windows.Forms.Padding(1);
            this.tpgSettings.Size = new System.Drawing.Size(481, 383);
            this.tpgSettings.Text = "~Settings";
            // 
            // lblControlState
            // 
            this.lblControlState.Location = new System.Drawing.Point(9, 356);
            // 
            // mainSplitContainer
            // 
            this.mainSplitContainer.Size = new System.Drawing.Size(748, 409);
            // 
            // tpgRegion
            // 
            this.tpgRegion.Controls.Add(this.ctrlToolRegion1);
            this.tpgRegion.Controls.Add(this.grpRegionMode);
            this.tpgRegion.Location = new System.Drawing.Point(4, 22);
            this.tpgRegion.Name = "tpgRegion";
            this.tpgRegion.Size = new System.Drawing.Size(481, 325);
            this.tpgRegion.TabIndex = 1;
            this.tpgRegion.Text = "~Region";
            // 
            // ctrlToolRegion1
            // 
            this.ctrlToolRegion1.AllowedShapes = Cognex.VisionPro.CogRegionEditAllowedShapeConstants.All;
            this.ctrlToolRegion1.Location = new System.Drawing.Point(11, 22);
            this.ctrlToolRegion1.Name = "ctrlToolRegion1";
            this.ctrlToolRegion1.Path = "Region";
            this.ctrlToolRegion1.Size = new System.Drawing.Size(243, 309);
            this.ctrlToolRegion1.TabIndex = 2;
            // 
            // grpRegionMode
            // 
            this.grpRegionMode.Controls.Add(this.radRegionModeBoundingBoxAdjustMask);
            this.grpRegionMode.Controls.Add(this.radRegionModeBoundingBox);
            this.grpRegionMode.Controls.Add(this.radRegionModeAffineTransform);
            this.grpRegionMode.Location = new System.Drawing.Point(264, 22);
            this.grpRegionMode.Name = "grpRegionMode";
            this.grpRegionMode.Size = new System.Drawing.Size(217, 101);
            this.grpRegionMode.TabIndex = 1;
            this.grpRegionMode.TabStop = false;
            this.grpRegionMode.Text = "~Region Mode";
            // 
            // radRegionModeBoundingBoxAdjustMask
            // 
            this.radRegionModeBoundingBoxAdjustMask.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radRegionModeBoundingBoxAdjustMask, true);
            this.radRegionModeBoundingBoxAdjustMask.Location = new System.Drawing.Point(16, 71);
            this.radRegionModeBoundingBoxAdjustMask.Name = "radRegionModeBoundingBoxAdjustMask";
            this.mPropertyProvider.SetPath(this.radRegionModeBoundingBoxAdjustMask, "RegionMode");
            this.radRegionModeBoundingBoxAdjustMask.Size = new System.Drawing.Size(107, 17);
            this.radRegionModeBoundingBoxAdjustMask.TabIndex = 1;
            this.radRegionModeBoundingBoxAdjustMask.Text = "~Masked Region";
            this.radRegionModeBoundingBoxAdjustMask.UseVisualStyleBackColor = true;
            // 
            // radRegionModeBoundingBox
            // 
            this.radRegionModeBoundingBox.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radRegionModeBoundingBox, true);
            this.radRegionModeBoundingBox.Location = new System.Drawing.Point(16, 48);
            this.radRegionModeBoundingBox.Name = "radRegionModeBoundingBox";
            this.mPropertyProvider.SetPath(this.radRegionModeBoundingBox, "RegionMode");
            this.radRegionModeBoundingBox.Size = new System.Drawing.Size(98, 17);
            this.radRegionModeBoundingBox.TabIndex = 0;
            this.radRegionModeBoundingBox.Text = "~Bounding Box";
            this.radRegionModeBoundingBox.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radRegionModeBoundingBox, 1);
            // 
            // radRegionModeAffineTransform
            // 
            this.radRegionModeAffineTransform.AutoSize = true;
            this.mElectricProvider.SetElectric(this.radRegionModeAffineTransform, true);
            this.radRegionModeAffineTransform.Location = new System.Drawing.Point(16, 24);
            this.radRegionModeAffineTransform.Name = "radRegionModeAffineTransform";
            this.mPropertyProvider.SetPath(this.radRegionModeAffineTransform, "RegionMode");
            this.radRegionModeAffineTransform.Size = new System.Drawing.Size(109, 17);
            this.radRegionModeAffineTransform.TabIndex = 0;
            this.radRegionModeAffineTransform.Text = "~Affine Transform";
            this.radRegionModeAffineTransform.UseVisualStyleBackColor = true;
            this.mPropertyProvider.SetValue(this.radRegionModeAffineTransform, 2);
            // 
            // tpgGraphics
            // 
            this.tpgGraphics.Controls.Add(this.grpDiagnostics);
            this.tpgGraphics.Location = new System.Drawing.Point(4, 22);
            this.tpgGraphics.Name = "tpgGraphics";
            this.tpgGraphics.Size = new System.Drawing.Size(481, 325);
            this.tpgGraphics.TabIndex = 1;
            this.tpgGraphics.Text = "~Graphics";
            // 
            // grpDiagnostics
            // 
            this.grpDiagnostics.Controls.Add(this.lblShowInputImage);
            this.grpDiagnostics.Controls.Add(this.chkShowRegion);
            this.grpDiagnostics.Controls.Add(this.radShowInputImageNone);
            this.grpDiagnostics.Controls.Add(this.radShowInputImageWithoutCopy);
            this.grpDiagnostics.Controls.Add(this.radShowInputImageWithCopy);
            this.grpDiagnostics.Controls.Add(this.chkShowTransformedRegionImages);
            this.grpDiagnostics.Controls.Add(this.chkShowIntermediateImages);
            this.grpDiagnostics.Location = new System.Drawing.Point(8, 14);
            this.grpDiagnostics.Name = "grpDiagnostics";
            this.grpDiagnostics.Size = new System.Drawing.Size(467, 161);
            this.grpDiagnostics.TabIndex = 0;
            this.grpDiagnostics.TabStop = false;
            this.grpDiagnostics.Text = "~Diagnostics (re-run the tool to see the effect)";
            // 
            // lblShowInputImage
            // 
            this.lblShowInputImage.AutoSize = true;
            this.lblShowInputImage.Location = new System.Drawing.Point(8, 24);
            this.lblShowInputImage.Name = "lblShowInputImage";
            this.lblShowInputImage.Size = new System.Drawing.Size(103, 13);
            this.lblShowInputImage.TabIndex = 0;
            this.lblShowInputImage.Text = "~Show Input Image:";
            // 
            // chkShowRegion
            // 
            this.chkShowRegion.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowRegion, true);
            this.chkShowRegion.Location = new System.Drawing.Point(16, 80);
            this.mPropertyProvider.SetMask(this.chkShowRegion, 256);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowRegion, true);
            this.chkShowRegion.Name = "chkShowRegion";
            this.mPropertyProvider.SetPath(this.chkShowRegion, "LastRunRecordDiagEnable");
            this.chkShowRegion.Size = new System.Drawing.Size(97, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowRegion, Cognex.VisionPro.CogSubjectInUseModeConstants.ForceEnabled);
            this.chkShowRegion.TabIndex = 0;
            this.chkShowRegion.Text = "~Show Region";
            this.chkShowRegion.UseVisualStyleBackColor = true;
            // 
            // radShowInputImageNone
            // 
            this.radShowInputImageNone.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageNone, 5);
            this.mElectricProvider.SetElectric(this.radShowInputImageNone, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageNone, true);
            this.radShowInputImageNone.Location = new System.Drawing.Point(388, 24);
            this.radShowInputImageNone.Name = "radShowInputImageNone";
            this.mPropertyProvider.SetPath(this.radShowInputImageNone, "LastRunRecordDiagEnable");
            this.radShowInputImageNone.Size = new System.Drawing.Size(58, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageNone, Cognex.VisionPro.CogSubjectInUseModeConstants.ForceEnabled);
            this.radShowInputImageNone.TabIndex = 0;
            this.radShowInputImageNone.Text = "~None";
            this.radShowInputImageNone.UseVisualStyleBackColor = true;
            // 
            // radShowInputImageWithoutCopy
            // 
            this.radShowInputImageWithoutCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithoutCopy, 4);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithoutCopy, 1);
            this.mElectricProvider.SetElectric(this.radShowInputImageWithoutCopy, true);
            this.radShowInputImageWithoutCopy.Location = new System.Drawing.Point(152, 24);
            this.radShowInputImageWithoutCopy.Name = "radShowInputImageWithoutCopy";
            this.mPropertyProvider.SetPath(this.radShowInputImageWithoutCopy, "LastRunRecordDiagEnable");
            this.radShowInputImageWithoutCopy.Size = new System.Drawing.Size(96, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithoutCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.ForceEnabled);
            this.radShowInputImageWithoutCopy.TabIndex = 0;
            this.radShowInputImageWithoutCopy.Text = "~Without Copy";
            this.radShowInputImageWithoutCopy.UseVisualStyleBackColor = true;
            // 
            // radShowInputImageWithCopy
            // 
            this.radShowInputImageWithCopy.AutoSize = true;
            this.mPropertyProvider.SetBitsToClearMask(this.radShowInputImageWithCopy, 1);
            this.mPropertyProvider.SetBitsToSetMask(this.radShowInputImageWithCopy, 4);
            this.mElectricProvider.SetElectric(this.radShowInputImageWithCopy, true);
            this.mElectricProvider.SetElectricIconHidden(this.radShowInputImageWithCopy, true);
            this.radShowInputImageWithCopy.Location = new System.Drawing.Point(281, 24);
            this.radShowInputImageWithCopy.Name = "radShowInputImageWithCopy";
            this.mPropertyProvider.SetPath(this.radShowInputImageWithCopy, "LastRunRecordDiagEnable");
            this.radShowInputImageWithCopy.Size = new System.Drawing.Size(81, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.radShowInputImageWithCopy, Cognex.VisionPro.CogSubjectInUseModeConstants.ForceEnabled);
            this.radShowInputImageWithCopy.TabIndex = 0;
            this.radShowInputImageWithCopy.Text = "~With Copy";
            this.radShowInputImageWithCopy.UseVisualStyleBackColor = true;
            // 
            // chkShowTransformedRegionImages
            // 
            this.chkShowTransformedRegionImages.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowTransformedRegionImages, true);
            this.chkShowTransformedRegionImages.Location = new System.Drawing.Point(16, 56);
            this.mPropertyProvider.SetMask(this.chkShowTransformedRegionImages, 32);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowTransformedRegionImages, true);
            this.chkShowTransformedRegionImages.Name = "chkShowTransformedRegionImages";
            this.mPropertyProvider.SetPath(this.chkShowTransformedRegionImages, "LastRunRecordDiagEnable");
            this.chkShowTransformedRegionImages.Size = new System.Drawing.Size(191, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowTransformedRegionImages, Cognex.VisionPro.CogSubjectInUseModeConstants.ForceEnabled);
            this.chkShowTransformedRegionImages.TabIndex = 0;
            this.chkShowTransformedRegionImages.Text = "~Show Transformed Region Image";
            this.chkShowTransformedRegionImages.UseVisualStyleBackColor = true;
            // 
            // chkShowIntermediateImages
            // 
            this.chkShowIntermediateImages.AutoSize = true;
            this.mElectricProvider.SetElectric(this.chkShowIntermediateImages, true);
            this.chkShowIntermediateImages.Location = new System.Drawing.Point(16, 104);
            this.mPropertyProvider.SetMask(this.chkShowIntermediateImages, 16);
            this.mPropertyProvider.SetMaskEnabled(this.chkShowIntermediateImages, true);
            this.chkShowIntermediateImages.Name = "chkShowIntermediateImages";
            this.mPropertyProvider.SetPath(this.chkShowIntermediateImages, "LastRunRecordDiagEnable");
            this.chkShowIntermediateImages.Size = new System.Drawing.Size(158, 17);
            this.mPropertyProvider.SetSubjectInUseMode(this.chkShowIntermediateImages, Cognex.VisionPro.CogSubjectInUseModeConstants.ForceEnabled);
            this.chkShowIntermediateImages.TabIndex = 0;
            this.chkShowIntermediateImages.Text = "~Show Intermediate Images";
            this.chkShowIntermediateImages.UseVisualStyleBackColor = true;
            // 
            // grpSubControl
            // 
            this.grpSubControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.grpSubControl.Controls.Add(this.ctrlDynamicEdit);
            this.grpSubControl.Location = new System.Drawing.Point(3, 145);
            this.grpSubControl.Name = "grpSubControl";
            this.grpSubControl.Size = new System.Drawing.Size(475, 209);
            this.grpSubControl.TabIndex = 0;
            this.grpSubControl.TabStop = false;
            // 
            // ctrlDynamicEdit
            // 
            this.ctrlDynamicEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlDynamicEdit.Location = new System.Drawing.Point(3, 16);
            this.ctrlDynamicEdit.Name = "ctrlDynamicEdit";
            this.ctrlDynamicEdit.Size = new System.Drawing.Size(469, 190);
            this.ctrlDynamicEdit.TabIndex = 1;
            // 
            // ctrlEditGrid
            // 
            this.ctrlEditGrid.AdditionMenu = null;
            this.ctrlEditGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ctrlEditGrid.ForceDisableAdd = false;
            this.ctrlEditGrid.ForceDisableDown = false;
            this.ctrlEditGrid.ForceDisableRemove = false;
            this.ctrlEditGrid.ForceDisableToolStrip = false;
            this.ctrlEditGrid.ForceDisableUp = false;
            this.ctrlEditGrid.ItemWrapper = null;
            this.ctrlEditGrid.Location = new System.Drawing.Point(8, 4);
            this.ctrlEditGrid.Name = "ctrlEditGrid";
            this.ctrlEditGrid.ShowElectricIndicators = true;
            this.ctrlEditGrid.SingleThreadedMode = false;
            this.ctrlEditGrid.Size = new System.Drawing.Size(350, 138);
            this.ctrlEditGrid.TabIndex = 1;
            this.ctrlEditGrid.ToolStripVisible = true;
            // 
            // CogIPOneImageEditV2
            // 
            this.Name = "CogIPOneImageEditV2";
            this.Size = new System.Drawing.Size(748, 454);
            ((System.ComponentModel.ISupportInitialize)(this.sbpIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusCode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpStatusMessage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpProcessingTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sbpTotalTime)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tpgSettings.ResumeLayout(false);
            this.mainSplitContainer.Panel1.ResumeLayout(false);
            this.mainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainSplitContainer)).EndInit();
            this.mainSplitContainer.ResumeLayout(false);
            this.tpgRegion.ResumeLayout(false);
            this.grpRegionMode.ResumeLayout(false);
            this.grpRegionMode.PerformLayout();
            this.tpgGraphics.ResumeLayout(false);
            this.grpDiagnostics.ResumeLayout(false);
            this.grpDiagnostics.PerformLayout();
            this.grpSubControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		
		}
		#endregion

	} // CogIPOneImageEditV2
}
