/*
 * Edit control for a mask creator tool. It shows the tool's mask areas in a grid bound to
 * RunParams.MaskAreas, plus a region editor and an inside-value combo that appear only when the
 * selected area is exactly a CogMaskCreatorRegion. Selection moves both ways through
 * RunParams.SelectedIndex: grid selection and clicks on shapes in the records display write it,
 * and a gate on that path calls UpdateRegions. UpdateRegions binds the editor to the selected
 * region and syncs the combo. The subject lifecycle overrides re-point the gates to the current
 * subject, and enablement follows SubjectInUse.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.ImageProcessing.Implementation.Resources;
#pragma warning disable 1591, 1573, 1570

namespace Cognex.VisionPro.ImageProcessing
{
	[ToolboxItem(true), ToolboxBitmap(typeof(CogMaskCreatorEditV2), "Bitmaps.CogMaskCreatorEditV2.bmp")]
	public partial class CogMaskCreatorEditV2 : CogToolEditControlBaseV2
	{
		/// <summary>
		/// Holds the gates made by CreateGate. InitializeFromSubject sets each gate's Subject to
		/// the current tool and Dispose disposes each one, so a gate made any other way gets
		/// neither.
		/// </summary>
		private readonly List<ICogGate> mGates = new List<ICogGate>();

		/// <summary>
		/// Optional callbacks that the matching override calls only when they are set, after the
		/// base class has handled the notification.
		/// </summary>
		private CogChangedEventHandler mInitializeFromSubjectDelegate;

		private CogChangedEventHandler mSubjectValuesChangedDelegate;

		private CogChangedEventHandler mSubjectInUseChangedDelegate;

		private CogChangedEventHandler mEnableDelegateQueuingChangedDelegate;

		/// <summary>
		/// InitializeComponent must run first because every later statement uses controls it
		/// creates; LocalizeStrings runs last and replaces the designer's "~" placeholder texts.
		/// </summary>
		public CogMaskCreatorEditV2() 	:
			base(true)
		{
			this.InitializeComponent();
			tbrButtons.Buttons.Remove(tbbFloatingResults);
			lblBackgroundValue.Text = LocalizeString("RKMaskCreatorEditBackgroundValue");
			lblInsideValue.Text = LocalizeString("RKMaskCreatorEditInsideValue");
			// Lists every CogMaskValueConstants value. cboInsidePixelValue_SelectedIndexChanged
			// casts SelectedValue back to that enum, and its Subject check covers any call raised
			// before a tool is attached.
			cboInsidePixelValue.DataSource = Enum.GetValues(typeof(CogMaskValueConstants));
			InitializeEditGrid();
			LocalizeStrings();
		}

		/// <summary>
		/// Builds the mask-area grid: an addition menu, move up and down buttons, event wiring, and
		/// a Name text column and an Enabled check column, each found by path on its row's area.
		/// </summary>
		private void InitializeEditGrid()
		{
			RefreshCtlAreasEditGridEnablement();
			mToolTips.SetToolTip(groupBox1, LocalizeString("RKMaskCreatorEditOrderingToolTip"));
			// Mask Areas
			groupBox1.Text = LocalizeString("RKMaskCreatorEditMaskAreasGroupBoxLabel");
			ctlAreasEditGrid.AdditionMenu = CreateAdditionMenu();
			ctlAreasEditGrid.MoveDownButtonVisible = true;
			ctlAreasEditGrid.MoveUpButtonVisible = true;
			// Grid selection feeds SelectedIndex, row adds and removes adjust the selection, and
			// shape clicks in the records display select the matching row.
			ctlAreasEditGrid.DataGridView.SelectionChanged += SelectedAreaIndex_Changed;
			ctlAreasEditGrid.DataGridView.RowsAdded += AreaAdded;
			ctlAreasEditGrid.DataGridView.RowsRemoved += AreaRemoved;
			mCogRecordsDisplay.ShapeClick += recordsDisplayShapeClick;
			CogGridViewTextBoxColumn cogGridViewTextBoxColumn = new CogGridViewTextBoxColumn();
			cogGridViewTextBoxColumn.HeaderText = LocalizeString("RKMaskCreatorEditNameHeader");
			cogGridViewTextBoxColumn.ToolTipText = LocalizeString("RKMaskCreatorEditNameToolTip");
			cogGridViewTextBoxColumn.ReadOnly = false;
			cogGridViewTextBoxColumn.Path = "Name";
			cogGridViewTextBoxColumn.Width = 150;
			cogGridViewTextBoxColumn.Electric = false;
			cogGridViewTextBoxColumn.SubjectInUseMode = CogSubjectInUseModeConstants.Mask;
			cogGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			cogGridViewTextBoxColumn.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			cogGridViewTextBoxColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			CogGridViewCheckBoxColumn cogGridViewCheckBoxColumn = new CogGridViewCheckBoxColumn();
			cogGridViewCheckBoxColumn.HeaderText = LocalizeString("RKMaskCreatorEditEnabledHeader");
			cogGridViewCheckBoxColumn.ToolTipText = LocalizeString("RKMaskCreatorEditEnabledToolTip");
			cogGridViewCheckBoxColumn.Path = "Enabled";
			cogGridViewCheckBoxColumn.Electric = true;
			cogGridViewCheckBoxColumn.ElectricIconHidden = true;
			cogGridViewCheckBoxColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
			cogGridViewCheckBoxColumn.SubjectInUseMode = CogSubjectInUseModeConstants.Mask;
			DataGridView dataGridView = ctlAreasEditGrid.DataGridView;
			dataGridView.Columns.Add(cogGridViewTextBoxColumn);
			dataGridView.Columns.Add(cogGridViewCheckBoxColumn);
			RegisterSubcontrolPath(ctlAreasEditGrid, "RunParams.MaskAreas");
			// The gate is created with whatever Subject exists at construction;
			// InitializeFromSubject later points it at the real tool, after which changes to
			// SelectedIndex call UpdateRegions.
			SetupEnablement();
			((ICogChangedEvent)CreateGate("RunParams.SelectedIndex")).Changed += SelectedIndex_Changed;
		}

		/// <summary>
		/// Keeps a row selected after a delete by choosing the row now at the removed index, or the
		/// one before it when the last row went. Example: three rows, index 2 removed, RowCount
		/// becomes 2, so row 1 is selected. An empty grid is left alone.
		/// </summary>
		private void AreaRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			if (ctlAreasEditGrid.DataGridView.RowCount > 0)
			{
				int num = e.RowIndex;
				num = ((e.RowIndex != ctlAreasEditGrid.DataGridView.RowCount) ? e.RowIndex : (e.RowIndex - 1));
				if (!ctlAreasEditGrid.DataGridView.Rows[num].Selected)
				{
					ctlAreasEditGrid.DataGridView.Rows[num].Selected = true;
				}
			}
		}

		/// <summary>
		/// Makes the new row's second column current and selects the row, which raises
		/// SelectionChanged and so sets SelectedIndex to the new area.
		/// </summary>
		private void AreaAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if (Subject == null || Subject.RunParams == null || e.RowIndex < 0)
			{
				return;
			}
			ctlAreasEditGrid.DataGridView.CurrentCell = ctlAreasEditGrid.DataGridView[1, e.RowIndex];
			ctlAreasEditGrid.DataGridView.Rows[e.RowIndex].Selected = true;
		}

		/// <summary>
		/// Disables the grid toolbar while the tool is in use; SetupEnablement applies the same
		/// rule and also handles the rows.
		/// </summary>
		private void RefreshCtlAreasEditGridEnablement()
		{
			ctlAreasEditGrid.ForceDisableToolStrip = base.SubjectInUse;
		}

		/// <summary>
		/// Context menu behind the grid's add button, with one item that calls SelectRegion.
		/// </summary>
		private ContextMenuStrip CreateAdditionMenu()
		{
			ContextMenuStrip contextMenuStrip = new ContextMenuStrip();
			contextMenuStrip.Items.Add(LocalizeString("RKMaskCreatorEditAddRegionArea"), null, SelectRegion);
			return contextMenuStrip;
		}

		/// <summary>
		/// Appends an enabled region area holding an interactive rectangle. The grid shows it
		/// through its binding, and AreaAdded then selects it. It does nothing when there is no
		/// tool or RunParams.
		/// </summary>
		private void SelectRegion(object sender, EventArgs e)
		{
			AssertSafe();
			if (Subject != null && Subject.RunParams != null)
			{
				// Casting -1 sets every bit of CogRectangleDOFConstants, so every GraphicDOFEnable
				// flag of the rectangle is on.
				CogMaskCreatorRegion item = new CogMaskCreatorRegion
				{
					Enabled = true,
					Region = new CogRectangle
					{
						Interactive = true,
						GraphicDOFEnable = (CogRectangleDOFConstants)(-1)
					}
				};
				Subject.RunParams.MaskAreas.Add(item);
			}
		}

		/// <summary>
		/// Typed view of the base subject. The cast throws if the subject is a different tool type;
		/// null passes through.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CogMaskCreatorTool Subject
		{
			get
			{
				return (CogMaskCreatorTool)GetSubject();
			}
			set
			{
				SetSubject(value);
			}
		}

		/// <summary>
		/// Order matters here: the base runs first, the gates get the new tool before the callback
		/// fires, and the region editor is refreshed only when at least one mask area exists.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
			foreach (ICogGate mGate in mGates)
			{
				mGate.Subject = Subject;
			}
			if (mInitializeFromSubjectDelegate != null)
			{
				mInitializeFromSubjectDelegate(this, new CogChangedEventArgs(-1L));
			}
			if (Subject != null && Subject.RunParams != null && Subject.RunParams.MaskAreas.Count > 0)
			{
				UpdateRegions();
				SetImageUsedForDisplay();
			}
			SetupEnablement();
		}

		/// <summary>
		/// Locks the region editor and the grid while the tool is in use.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			base.SubjectInUseChanged();
			if (mSubjectInUseChangedDelegate != null)
			{
				mSubjectInUseChangedDelegate(this, new CogChangedEventArgs(-1L));
			}
			ctlRegionEdit.Enabled = !base.SubjectInUse;
			SetupEnablement();
		}

		protected override void EnableDelegateQueuingChanged()
		{
			base.EnableDelegateQueuingChanged();
			if (mEnableDelegateQueuingChangedDelegate != null)
			{
				mEnableDelegateQueuingChangedDelegate(this, new CogChangedEventArgs(-1L));
			}
		}

		/// <summary>
		/// Passes the original event args to the optional callback unchanged.
		/// </summary>
		protected override void SubjectValuesChanged(object sender, CogChangedEventArgs e)
		{
			base.SubjectValuesChanged(sender, e);
			if (mSubjectValuesChangedDelegate != null)
			{
				mSubjectValuesChangedDelegate(this, e);
			}
		}

		protected override void ShowToolTipsChanged()
		{
			base.ShowToolTipsChanged();
		}

		protected override void OnHelpClick()
		{
			ShowBrowsigatorHelp("CogMaskCreatorEditV2", CogLocalizer.GetString(typeof(CogControlsResourceKeys), "RkBrowsigatorCogCreateMaskEditV2"), "VisionPro.Documentation.chm", "F5A01DBA-B866-4303-A4CA-FEA44C3AAA3E.htm");
		}

		/// <summary>
		/// Looks up a display string by key in the CogControlsResourceKeys resources.
		/// </summary>
		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
		}

		/// <summary>
		/// Same lookup, with the text passed through CogHandy.WrapText with width 100.
		/// </summary>
		private static string WrapLocalizeString(string key)
		{
			return CogHandy.WrapText(LocalizeString(key), 100);
		}

		/// <summary>
		/// Sets the tooltip of target to the looked-up string, wrapped with width 100.
		/// </summary>
		private void ToolTipSet(Control target, string key)
		{
			mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogControlsResourceKeys), key), 100));
		}

		private void LocalizeStrings()
		{
			tpgSettings.Text = LocalizeString("RkMaskCreatorSettings");
			tpgGraphics.Text = LocalizeString("RkMaskCreatorGraphics");
			grpResult.Text = LocalizeString("RkMaskCreatorResult");
			chkShowOutputMask.Text = LocalizeString("RkMaskCreatorShowOutputMask");
			grpDiagnostics.Text = LocalizeString("Rk1018");
			lblShowInputImage.Text = LocalizeString("Rk1028");
			radShowInputImageWithoutCopy.Text = LocalizeString("Rk1022");
			radShowInputImageWithCopy.Text = LocalizeString("Rk1020");
			radShowInputImageNone.Text = LocalizeString("Rk1024");
		}

		private void SelectedIndex_Changed(object obj, EventArgs arg)
		{
			UpdateRegions();
		}

		/// <summary>
		/// Shows the editor only when SelectedIndex is within MaskAreas and that area's runtime
		/// type is exactly CogMaskCreatorRegion, so subclasses fail the GetType test. At -1
		/// everything is hidden. Any other case, such as another area type or an index out of
		/// range, leaves visibility as it was.
		/// </summary>
		private void UpdateRegions()
		{
			if (Subject != null && Subject.RunParams != null && Subject.RunParams.SelectedIndex != -1 && Subject.RunParams.SelectedIndex < Subject.RunParams.MaskAreas.Count && Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex].GetType() == typeof(CogMaskCreatorRegion))
			{
				ctlRegionEdit.Visible = true;
				lblInsideValue.Visible = true;
				cboInsidePixelValue.Visible = true;
				// The editor edits this region object; a shape replaced in the editor is written
				// back by ctlRegionEdit_SubjectChanged.
				ctlRegionEdit.SetSubjectAndInitialize((Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex] as CogMaskCreatorRegion).Region);
				SetImageUsedForDisplay();
				if (Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex] is CogMaskCreatorRegion)
				{
					((ICogGraphicInteractive)((CogMaskCreatorRegion)Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex]).Region).Selected = true;
					// Setting SelectedItem can raise SelectedIndexChanged, which writes the same
					// value back to the area.
					cboInsidePixelValue.SelectedItem = ((CogMaskCreatorRegion)Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex]).InsideMaskValue;
				}
			}
			else if (Subject != null && Subject.RunParams != null && Subject.RunParams.SelectedIndex == -1)
			{
				ctlRegionEdit.Visible = false;
				lblInsideValue.Visible = false;
				cboInsidePixelValue.Visible = false;
			}
		}

		/// <summary>
		/// Uses the first selected row's index, or -1 when no row is selected. Writing
		/// SelectedIndex fires the gate, which then calls UpdateRegions.
		/// </summary>
		private void SelectedAreaIndex_Changed(object obj, EventArgs args)
		{
			if (Subject == null || Subject.RunParams == null)
			{
				return;
			}
			int selectedIndex = -1;
			if (ctlAreasEditGrid.DataGridView.SelectedRows.Count > 0)
			{
				DataGridViewRow dataGridViewRow = ctlAreasEditGrid.DataGridView.SelectedRows[0];
				selectedIndex = dataGridViewRow.Index;
			}
			Subject.RunParams.SelectedIndex = selectedIndex;
		}

		/// <summary>
		/// Gives the region editor the tool's input image as its background.
		/// </summary>
		private void SetImageUsedForDisplay()
		{
			if (Subject != null)
			{
				ctlRegionEdit.Image = (ICogImage)Subject.InputImage;
			}
		}

		/// <summary>
		/// Marks the clicked region selected even when there is no tool. It then finds the area
		/// whose Region is that same object, and a later match overrides an earlier one. Selecting
		/// that grid row assumes rows are in the same order as MaskAreas.
		/// </summary>
		private void recordsDisplayShapeClick(object sender, CogShapeEventArgs e)
		{
			if (!(e.Shape is ICogRegion cogRegion))
			{
				return;
			}
			if (!((ICogGraphicInteractive)cogRegion).Selected)
			{
				((ICogGraphicInteractive)cogRegion).Selected = true;
			}
			if (Subject == null || Subject.RunParams == null)
			{
				return;
			}
			int num = -1;
			foreach (ICogMaskCreatorArea maskArea in Subject.RunParams.MaskAreas)
			{
				if (maskArea.GetType() == typeof(CogMaskCreatorRegion) && (maskArea as CogMaskCreatorRegion).Region == cogRegion)
				{
					num = Subject.RunParams.MaskAreas.IndexOf(maskArea);
				}
			}
			if (num > -1)
			{
				Subject.RunParams.SelectedIndex = num;
				if (ctlAreasEditGrid.DataGridView.SelectedRows.Count > 0)
				{
					ctlAreasEditGrid.DataGridView.SelectedRows[0].Selected = false;
				}
				ctlAreasEditGrid.DataGridView.Rows[num].Selected = true;
			}
		}

		/// <summary>
		/// Applies colours only to rows that exist now; rows added later keep their default style
		/// until the next call.
		/// </summary>
		private void SetupEnablement()
		{
			bool flag = !base.SubjectInUse;
			ctlAreasEditGrid.ForceDisableToolStrip = !flag;
			DataGridView dataGridView = ctlAreasEditGrid.DataGridView;
			dataGridView.Enabled = flag;
			Color color = (flag ? SystemColors.Highlight : SystemColors.ControlLight);
			Color color2 = (flag ? SystemColors.HighlightText : SystemColors.ControlText);
			Color color3 = (flag ? SystemColors.Window : SystemColors.Control);
			foreach (DataGridViewRow row in dataGridView.Rows)
			{
				row.DefaultCellStyle.SelectionBackColor = color;
				row.DefaultCellStyle.SelectionForeColor = color2;
				row.DefaultCellStyle.BackColor = color3;
			}
		}

		/// <summary>
		/// Registers the gate in mGates so the tool is set on it and it gets disposed; the path
		/// names the property it watches.
		/// </summary>
		private ICogGate CreateGate(params string[] path)
		{
			AssertSafe();
			ICogGate item = new CogGate(this, Subject, path);
			mGates.Add(item);
			return item;
		}

		private void AssertSubjectNotInUseBecauseInConstructor()
		{
		}

		/// <summary>
		/// Returns null instead of throwing when no tool is attached; InputImage and Result below
		/// do the same.
		/// </summary>
		private CogMaskCreator RunParams
		{
			get
			{
				if (Subject == null)
				{
					return null;
				}
				return Subject.RunParams;
			}
		}

		private IPellaRioData InputImage
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.InputImage;
			}
		}

		private CogMaskCreatorResult Result
		{
			get
			{
				AssertSafe();
				if (Subject == null)
				{
					return null;
				}
				return Subject.Result;
			}
		}


		/// <summary>
		/// Copies the combo's value into the selected area, only when SelectedIndex is within
		/// MaskAreas.
		/// </summary>
		private void cboInsidePixelValue_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (Subject != null && Subject.RunParams.SelectedIndex != -1 && Subject.RunParams.MaskAreas.Count > Subject.RunParams.SelectedIndex)
			{
				(Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex] as CogMaskCreatorRegion).InsideMaskValue = (CogMaskValueConstants)cboInsidePixelValue.SelectedValue;
			}
		}

		/// <summary>
		/// Runs when the editor's region object changes. It marks the new region selected and
		/// stores it as the selected area's Region, keeping the tool in step with the editor.
		/// </summary>
		private void ctlRegionEdit_SubjectChanged(object sender, EventArgs e)
		{
			if (Subject != null && Subject.RunParams.SelectedIndex != -1 && Subject.RunParams.MaskAreas.Count > Subject.RunParams.SelectedIndex)
			{
				if (ctlRegionEdit.Subject is ICogGraphicInteractive cogGraphicInteractive)
				{
					cogGraphicInteractive.Selected = true;
				}
				(Subject.RunParams.MaskAreas[Subject.RunParams.SelectedIndex] as CogMaskCreatorRegion).Region = ctlRegionEdit.Subject;
			}
		}

		/// <summary>
		/// Disposes the gates before the designer components and the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (ICogGate mGate in mGates)
				{
					((IDisposable)mGate).Dispose();
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
