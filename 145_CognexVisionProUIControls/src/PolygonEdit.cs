/*
 * Edits a polygon's vertices through a Windows Forms grid with an index column and editable X and
 * Y columns, alongside a selected-space-name editor and a fit-in-image button. When a subject is
 * set, InitializeFromSubject wraps the polygon in a PolygonPrivate collection of Vertex objects
 * and hands it to the EditGrid. Event handlers on both sides keep the collection and the polygon
 * in sync, and a single in-use flag stops a change made on one side from echoing back. Grid
 * selection and the polygon's highlight index are mirrored in both directions. SetupEnablement
 * recomputes edit mode, colours and button state whenever read-only, image, in-use or the cached
 * polygon settings change.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using MivaNix;
using NotSupportedException = System.NotSupportedException;
using EventArgs = System.EventArgs;
using Cognex.Rbbt;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// UI control for editing a <see cref="MivaNix.Polygon">Polygon</see> using drag handles.
	/// </summary>
	[ToolboxItem(true)]
	[ToolboxBitmap(typeof(PolygonEdit), "Bitmaps.PolygonEdit.bmp")]
	[EditorFor(typeof(Polygon), typeof(PolygonEdit))]
	public class PolygonEdit : ShapeEditControlBase
	{
		/// <summary>
		/// The DataGridView inside cogPolyEditGrid, cached once in the constructor. Column 0 holds
		/// row numbers, column 1 holds X and column 2 holds Y; every handler below indexes cells by
		/// these positions.
		/// </summary>
		private DataGridView _mCgv;
		/// <summary>
		/// Default X-column cell colours, captured before any styling so ChangeColor can restore
		/// them when the grid becomes editable again.
		/// </summary>
		private Color _mDfltBackColor;
		private Color _mDfltForColor;
		/// <summary>
		/// Cached copy of the subject's GraphicDOFEnable. It is refreshed on subject load and on
		/// the matching change flags, and SetupEnablement reads it to decide whether positions may
		/// be edited.
		/// </summary>
		private PolygonDOFConstants _mGraphicDofEnable;
		/// <summary>
		/// Cached copy of the subject's Interactive flag; when false, SetupEnablement disables grid
		/// editing.
		/// </summary>
		private bool _mInteractive;
		private GridViewNumericUpDownColumn _mNumX;
		private GridViewNumericUpDownColumn _mNumY;
		private DataGridViewTextBoxColumn _mTxtN;
		private IContainer components;
		private SelectedSpaceNameEdit ctrlSelectedSpaceNameEdit;
		private TableLayoutPanel tlpPolygonEdit;
		private EditGrid<Vertex> cogPolyEditGrid;

		/// <summary>
		/// Initializes a new instance of the <see cref="PolygonEdit"/> control.
		/// </summary>
		public PolygonEdit()
			: this(false, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PolygonEdit"/> control.
		/// </summary>
		/// <remarks>
		/// This constructor is intended to be used by <see cref="ControlContainer{T}"/> to prevent subject changing when
		///   delegate queuing is disabled.
		/// Alternatively to set by a following call to the <see cref="ShapeEditControlBase.SubjectInUse">SubjectInUse</see>
		///   property.
		/// </remarks>
		/// <param name="subjectInUse">The new value of the <see cref="ShapeEditControlBase.SubjectInUse">SubjectInUse</see>
		///   property.</param>
		/// <param name="enableDelegateQueuing">The new value of the
		///   <see cref="ShapeEditControlBase.EnableDelegateQueuing">EnableDelegateQueuing</see> property.</param>
		public PolygonEdit(bool subjectInUse, bool enableDelegateQueuing)
			: base(false, enableDelegateQueuing, false)
		{
			// Child controls must exist before they are configured and registered below.
			InitializeComponent();

			// The children are given this control's queuing and in-use settings so that they
			// handle subject access the same way as this control.
			ctrlSelectedSpaceNameEdit.EnableDelegateQueuing = EnableDelegateQueuing;
			ctrlSelectedSpaceNameEdit.SubjectInUse = SubjectInUse;
			RegisterComponent(ctrlSelectedSpaceNameEdit);
			cogPolyEditGrid.EnableDelegateQueuing = EnableDelegateQueuing;
			cogPolyEditGrid.SubjectInUse = SubjectInUse;
			RegisterComponent(cogPolyEditGrid);

			// Create other peoples Grid Columns because we're interested in them. (This MUST
			//   occur before cgv is used...)
			_mTxtN = new DataGridViewTextBoxColumn();
			// The columns are created here rather than by the designer, and they must exist before
			// _mCgv is configured and the columns inserted.
			_mNumX = new GridViewNumericUpDownColumn();
			_mNumY = new GridViewNumericUpDownColumn();

			// Set up the user's grid.
			cogPolyEditGrid.ForceDisableToolStrip = true;
			// AutoGenerateColumns is turned off, so only the three columns inserted below appear,
			// in the fixed positions 0, 1 and 2.
			_mCgv = cogPolyEditGrid.DataGridView;
			_mCgv.RowHeadersVisible = false;
			_mCgv.RowTemplate.MinimumHeight = 20;
			_mCgv.RowTemplate.Resizable = DataGridViewTriState.False;
			_mCgv.AutoGenerateColumns = false;
			_mCgv.MultiSelect = false;
			_mCgv.ShowCellToolTips = false;
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			_mCgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mCgv.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			_mCgv.ColumnHeadersHeight = 16;
			// Inserting at explicit positions keeps the column order that the Cells[1] and
			// Cells[2] lookups depend on.
			_mCgv.Columns.Insert(0, _mTxtN);
			_mCgv.Columns.Insert(1, _mNumX);
			_mCgv.Columns.Insert(2, _mNumY);

			// Set up any events for the Grid that we might care about.
			_mCgv.RowsAdded += mCGV_RowsAdded;
			_mCgv.RowsRemoved += mCGV_RowsRemoved;
			_mCgv.SelectionChanged += mCGV_SelectionChanged;
			_mCgv.EnabledChanged += mCGV_EnabledChanged;

			// Column properties for the Row Numbers (fake headers).
			_mTxtN.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
			_mTxtN.Resizable = DataGridViewTriState.False;
			_mTxtN.SortMode = DataGridViewColumnSortMode.NotSortable;
			_mTxtN.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mTxtN.ReadOnly = true;
			// Borrowing the row-header style makes the number column look like row headers even
			// though real row headers are hidden.
			_mTxtN.DefaultCellStyle = _mCgv.RowHeadersDefaultCellStyle;
			_mTxtN.CellTemplate.Style.ForeColor = SystemColors.ControlText;
			_mTxtN.CellTemplate.Style.BackColor = SystemColors.Control;
			_mTxtN.CellTemplate.Style.SelectionBackColor = SystemColors.Control;
			_mTxtN.CellTemplate.Style.SelectionForeColor = SystemColors.ControlText;
			_mTxtN.HeaderText = Properties.Resources.Rk3003;
			_mTxtN.HeaderCell.ToolTipText = Properties.Resources.Rk1154;
			_mTxtN.CellTemplate.ToolTipText = Properties.Resources.Rk3008;

			// Column properties for the X values.
			_mNumX.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mNumX.ValueType = typeof(double);
			// The full double range leaves coordinate entry unbounded in either direction.
			_mNumX.Minimum = double.MinValue;
			_mNumX.Maximum = double.MaxValue;
			_mNumX.Width = 80;
			_mNumX.Resizable = DataGridViewTriState.True;
			_mNumX.Electric = true;
			_mNumX.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mNumX.ElectricIconHidden = false;
			_mNumX.ElectricIconPadding = 0;
			_mNumX.HeaderText = Properties.Resources.Rk3004;
			_mNumX.Path = "X";
			_mNumX.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mNumX.ToolTipText = Properties.Resources.Rk3006;
			// Read after the template is configured but before ChangeColor runs, so these hold the
			// template's own defaults.
			_mDfltForColor = _mNumX.CellTemplate.Style.ForeColor;
			_mDfltBackColor = _mNumX.CellTemplate.Style.BackColor;

			// Column properties for the Y values.
			_mNumY.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			_mNumY.ValueType = typeof(double);
			_mNumY.Minimum = double.MinValue;
			_mNumY.Maximum = double.MaxValue;
			_mNumY.Width = 80;
			_mNumY.Resizable = DataGridViewTriState.True;
			_mNumY.Electric = true;
			_mNumY.ElectricIconAlignment = ErrorIconAlignment.MiddleLeft;
			_mNumY.ElectricIconHidden = false;
			_mNumY.ElectricIconPadding = 0;
			_mNumY.HeaderText = Properties.Resources.Rk3005;
			_mNumY.Path = "Y";
			_mNumY.SubjectInUseMode = SubjectInUseModeConstants.Queue;
			_mNumY.ToolTipText = Properties.Resources.Rk3007;

			// Now that _mCgv has been defined, we can populate the "Add" menu with values
			SetUpAddMenu();

			BtnFitInImage.Text = Properties.Resources.RkCircleFitInImage;
			mToolTips.SetToolTip(BtnFitInImage, Properties.Resources.RkCircleTipFitInImage);

			// The real in-use value is applied last, after the grid, columns and menu exist, so
			// enablement code reached from the in-use change finds everything ready.
			SubjectInUse = subjectInUse;
		}

		#region Public properties

		/// <summary>
		/// Gets/sets the <see cref="MivaNix.Polygon">Polygon</see> being edited.
		/// </summary>
		/// <value>
		/// A <see cref="MivaNix.Polygon">Polygon</see>
		///   object.
		/// Default = <see langword="null"/>.
		/// </value>
		/// <exception cref="InvalidOperationException">
		///   Thrown if the property is set while the
		///   control's <see cref="ImmutableProperties.SubjectInUse">SubjectInUse</see> property
		///   is set to <see langword="true"/>.
		/// </exception>
		/// <seealso cref="CommonProperties.Subject"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Polygon Subject
		{
			// Casts whatever the base holds; a non-Polygon subject would fail here.
			get { return (Polygon) GetSubject(); }
			set { SetSubject(value); }
		}

		#endregion Public properties

		#region Public override methods

		/// <summary>
		/// Initializes the control from its subject.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			// The base runs first; the space-name editor then receives the same polygon before the
			// grid is rebuilt.
			base.InitializeFromSubject();
			// First force the fixture name edit to be set.
			ctrlSelectedSpaceNameEdit.SetSubjectAndInitialize(Subject);

			if (Subject == null)
			{
				// The old wrapper is disposed so it unhooks its polygon event handlers and stops
				// mirroring a polygon that is no longer edited.
				if (cogPolyEditGrid.Subject != null)
				{
					((IDisposable) cogPolyEditGrid.Subject).Dispose();
					cogPolyEditGrid.Subject = null;
				}
			}
			else
			{
				// A fresh wrapper is built for every subject. The previous one is disposed first
				// so that only one wrapper listens to polygon events.
				if (cogPolyEditGrid.Subject != null)
				{
					((IDisposable) cogPolyEditGrid.Subject).Dispose();
				}
				var vector2Collection = new PolygonPrivate(Subject);
				cogPolyEditGrid.SetSubjectAndInitialize(vector2Collection);
				// Both settings are cached so SetupEnablement can run without reading the subject
				// again.
				_mInteractive = Subject.Interactive;
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
			}

			// Layout and enablement are recomputed for both null and non-null subjects; with a
			// null subject SetupEnablement disables the fit button and returns early.
			SetupControl();
		}

		#endregion Public override methods

		#region Protected override methods

		/// <summary>
		/// Called when the 'Fit In Image' button has been pressed.
		/// </summary>
		protected override void OnFitToImage()
		{
			// Does nothing unless both a polygon and an image are present.
			if (Subject == null)
			{
				return;
			}
			if (Image == null)
			{
				return;
			}
			Subject.FitToImage(Image, 0.5, 0.5);
		}

		#endregion Protected override methods

		#region Protected methods

		/// <summary>
		/// Called when the <see cref="ImmutableProperties.HideFitInImage">HideFitInImage</see> property has
		///   changed.
		/// </summary>
		protected override void OnHideFitInImageChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Called when the
		/// <see cref="ImmutableProperties.HideSelectedSpaceName">HideSelectedSpaceName</see> property has
		///   changed.
		/// </summary>
		protected override void OnHideSelectedSpaceNameChanged()
		{
			// Hiding or showing the space-name editor moves the grid panel, so layout as well as
			// enablement is redone.
			SetupControl();
		}

		/// <summary>
		/// Called when the <see cref="ImmutableProperties.Image">Image</see> property has changed.
		/// </summary>
		protected override void OnImageChanged()
		{
			// The space-name editor receives the image before enablement runs, because the fit
			// button's state depends on Image.
			ctrlSelectedSpaceNameEdit.Image = Image;
			SetupEnablement();
		}

		/// <summary>
		/// Called when the <see cref="ImmutableProperties.ReadOnly">ReadOnly</see> property has changed.
		/// </summary>
		protected override void OnReadOnlyChanged()
		{
			SetupEnablement();
		}

		/// <summary>
		/// Called after the <see cref="ICogShapeEditControl.SubjectInUse">SubjectInUse</see> value has been set.
		/// </summary>
		protected override void SubjectInUseChanged()
		{
			// The base runs first; after that, the grid's edit mode and the button state follow
			// the new in-use value.
			base.SubjectInUseChanged();
			SetupEnablement();
		}

		/// <summary>
		/// Called when the subject has changed.
		/// </summary>
		/// <param name="sender">An object that contains the method that raised the event.</param>
		/// <param name="e">An object that contains the event data.</param>
		protected override void SubjectValuesChanged(object sender, ChangedEventArgs e)
		{
			// DEVELOPMENT NOTE:  This method MUST call the base method.
			base.SubjectValuesChanged(sender, e);

			// PolygonDOFEnable or Interactive
			if ((e.StateFlags & 557088L) != 0L)
			{
				// Since the subject's properties might have changed, we need to get them.
				_mInteractive = Subject.Interactive;
				// Enablement is recomputed only when one of the cached settings may have changed,
				// not on every vertex edit.
				_mGraphicDofEnable = Subject.GraphicDOFEnable;
				SetupEnablement();
			}

			// Selects the grid row that matches the subject's highlight. An index outside
			// 0..RowCount-1, such as -1, clears the selection instead.
			if ((e.StateFlags & 17179869184L) != 0L) // HighlightIndex
			{
				var row = FindRow(Subject.HighlightIndex);
				if (row != null)
				{
					row.Selected = true;
				}
				else
				{
					_mCgv.ClearSelection();
				}
			}
		}

		#endregion Protected methods

		/// <summary>
		/// Appends a vertex at the midpoint between the first and last rows, which is the middle of
		/// the closing edge. Example: rows (0,0), (10,20), (40,60) give ((0+40)/2, (0+60)/2) =
		/// (20,30). An empty grid gives (70,70).
		/// </summary>
		private void AppendVertex(object sender, EventArgs e)
		{
			int rowIndex = 0;
			double x1 = 70;
			double y1 = 70;
			double x2 = 70;
			double y2 = 70;

			if (Subject == null)
			{
				return;
			}

			// rowIndex becomes the last row plus one; here it is only used to reach the last row.
			if (_mCgv.RowCount != 0)
			{
				rowIndex = _mCgv.RowCount;
				x1 = CastToDouble(_mCgv.Rows[0].Cells[1].Value);
				y1 = CastToDouble(_mCgv.Rows[0].Cells[2].Value);
				x2 = CastToDouble(_mCgv.Rows[rowIndex - 1].Cells[1].Value);
				y2 = CastToDouble(_mCgv.Rows[rowIndex - 1].Cells[2].Value);
			}
			var vertex = new Vertex((x1 + x2)/2.0, (y1 + y2)/2.0); // Average position
			// The vertex goes through the EditGrid into PolygonPrivate.Add, which raises
			// InsertedItem and writes the vertex into the polygon.
			cogPolyEditGrid.AddNewItemSafely(vertex);
			// Full-row selection is set again after the add, so the mode holds even if adding the
			// row changed it.
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		/// <summary>
		/// Grid cells may hold either decimal or double values depending on how they were set. Any
		/// other type throws NotSupportedException, and a null cell value throws when GetType is
		/// called.
		/// </summary>
		private double CastToDouble(object value)
		{
			if (value.GetType() == typeof(decimal))
			{
				return (double) (decimal) value;
			}
			if (value.GetType() == typeof(double))
			{
				return (double) value;
			}
			throw new NotSupportedException();
		}

		/// <summary>
		/// Greys the X and Y cells when readOnly is true; otherwise restores the colours captured
		/// in the constructor. Only existing rows are restyled; rows added later keep their
		/// template style until this runs again.
		/// </summary>
		private void ChangeColor(bool readOnly)
		{
			if (readOnly)
			{
				for (int i = 0; i < _mCgv.RowCount; i++)
				{
					_mCgv.Rows[i].Cells[1].Style.ForeColor = SystemColors.ControlText;
					_mCgv.Rows[i].Cells[1].Style.BackColor = SystemColors.Control;
					_mCgv.Rows[i].Cells[2].Style.ForeColor = SystemColors.ControlText;
					_mCgv.Rows[i].Cells[2].Style.BackColor = SystemColors.Control;
				}
			}
			else
			{
				for (int i = 0; i < _mCgv.RowCount; i++)
				{
					_mCgv.Rows[i].Cells[1].Style.ForeColor = _mDfltForColor;
					_mCgv.Rows[i].Cells[1].Style.BackColor = _mDfltBackColor;
					_mCgv.Rows[i].Cells[2].Style.ForeColor = _mDfltForColor;
					_mCgv.Rows[i].Cells[2].Style.BackColor = _mDfltBackColor;
				}
			}
		}

		/// <summary>
		/// Maps a vertex index straight to a row, relying on grid rows and polygon vertices sharing
		/// the same order. Out-of-range indexes return null.
		/// </summary>
		private DataGridViewRow FindRow(int vertex)
		{
			if (vertex >= 0 && vertex < _mCgv.Rows.Count)
			{
				return _mCgv.Rows[vertex];
			}
			return null;
		}

		/// <summary>
		/// Inserts before the current row at the midpoint of that row and its predecessor, wrapping
		/// to the last row when the current row is 0. Example with 3 rows and current row 2:
		/// midpoint of rows 1 and 2, inserted at index 2. Current row 0: midpoint of rows 2 and 0,
		/// inserted at 0.
		/// </summary>
		private void InsertVertex(object sender, EventArgs e)
		{
			int currentRow = 0;
			double x1 = 70;
			double y1 = 70;
			double x2 = 70;
			double y2 = 70;
			int previous = 0;
			if (Subject == null)
			{
				return;
			}
			if (_mCgv.RowCount > 0)
			{
				// With no current row, currentRow stays 0, so the wrapped case is used.
				var dvr = _mCgv.CurrentRow;
				if (dvr != null)
				{
					currentRow = dvr.Index;
				}
				if (currentRow == 0)
				{
					previous = _mCgv.RowCount - 1;
				}
				else
				{
					previous = currentRow - 1;
				}
				int next = currentRow;
				x1 = CastToDouble(_mCgv.Rows[previous].Cells[1].Value);
				y1 = CastToDouble(_mCgv.Rows[previous].Cells[2].Value);
				x2 = CastToDouble(_mCgv.Rows[next].Cells[1].Value);
				y2 = CastToDouble(_mCgv.Rows[next].Cells[2].Value);
			}
			var vertex = new Vertex((x1 + x2)/2.0, (y1 + y2)/2.0);
			// The new vertex takes index currentRow, which pushes the old current row down by one.
			cogPolyEditGrid.InsertNewItemSafely(vertex, currentRow);
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
		}

		private void mCGV_EnabledChanged(object sender, EventArgs e)
		{
			// May need to "revert" changes when disabled.
			if (_mCgv.Enabled)
			{
				// Repaints when re-enabled so cell values and styles are redrawn.
				_mCgv.Invalidate();
			}
		}

		private void mCGV_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			// Every row is renumbered, because an insert in the middle shifts the numbers of all
			// later rows.
			PopulateRowNumbers();
			// Needed, since it applies to PolygonEdit, and not a container.
			_mCgv.Rows[e.RowIndex].Resizable = DataGridViewTriState.False;

			// The new row becomes both selected and current, so SelectionChanged moves the
			// subject's highlight to it.
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			if (!_mCgv.Rows[e.RowIndex].Selected)
			{
				_mCgv.Rows[e.RowIndex].Selected = true;
			}
			_mCgv.CurrentCell = _mCgv[0, e.RowIndex];
		}

		private void mCGV_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
		{
			// After a removal the selection moves to the row that took the removed row's place, or
			// to the new last row. Example: removing index 2 from 3 rows leaves RowCount 2, equal
			// to 2, so row 1 is selected; removing index 0 selects the new row 0.
			PopulateRowNumbers();
			_mCgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// When the grid is now empty, nothing is selected.
			if (_mCgv.RowCount > 0)
			{
				int i = e.RowIndex == _mCgv.RowCount ? e.RowIndex - 1 : e.RowIndex;
				if (!_mCgv.Rows[i].Selected)
				{
					_mCgv.Rows[i].Selected = true;
				}
				_mCgv.CurrentCell = _mCgv[0, i];
			}
		}

		//Note: Even though _mCGV is using normal selection logic--selection not tied to
		//      currency--this doesn't happen immediately when selecting a new cell.
		//      Explicit logic to change CurrentCell is not needed (and would be difficult).
		private void mCGV_SelectionChanged(object sender, EventArgs e)
		{
			if (Subject == null)
			{
				return;
			}

			// With no selected row the highlight is set to -1. Only a real difference is written,
			// which limits change events bounced back from the subject.
			int idx = _mCgv.SelectedRows.Count > 0 ? _mCgv.SelectedRows[0].Index : -1;

			if (Subject.HighlightIndex != idx)
			{
				Subject.HighlightIndex = idx;
			}
		}

		private void PopulateRowNumbers()
		{
			// Auto-sizing is turned off while the numbers are written, so the column is not
			// resized after every cell write, and the previous mode is restored afterwards.
			var oldRowResizeMode = _mTxtN.AutoSizeMode;
			_mTxtN.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
			int nRowCount = _mCgv.RowCount;
			for (int i = 0; i < nRowCount; i++)
			{
				// Numbers are zero-based, matching vertex indexes.
				_mCgv.Rows[i].Cells[0].Value = i.ToString();
			}
			_mTxtN.AutoSizeMode = oldRowResizeMode;
		}

		private void SetUpAddMenu()
		{
			// The menu is handed to the EditGrid to use as its addition menu. The first item
			// inserts a vertex before the current row; the second appends one at the end.
			var cm = new ContextMenuStrip();
			cm.ShowImageMargin = false;
			cm.Items.Add(Properties.Resources.Rk3001, null, InsertVertex);
			cm.Items.Add(Properties.Resources.Rk3002, null, AppendVertex);
			cogPolyEditGrid.AdditionMenu = cm;
		}

		/// <summary>
		/// Performs layout of major elements based upon state properties.
		/// </summary>
		private void SetupControl()
		{
			// Layout runs before enablement; both depend on the Hide* properties.
			SetupLayout();

			SetupEnablement();
		}

		private void SetupEnablement()
		{
			bool fitInImageEnabled = true;

			// Visibility and read-only state are set even without a subject, before the early
			// return.
			ctrlSelectedSpaceNameEdit.Visible = !HideSelectedSpaceName;
			ctrlSelectedSpaceNameEdit.ReadOnly = ReadOnly;

			BtnFitInImage.Visible = !HideFitInImage;

			if (Subject == null)
			{
				BtnFitInImage.Enabled = false;
				return;
			}

			// In-use blocks grid editing only when delegate queuing is off; with queuing on, edits
			// can be deferred.
			var inUse = SubjectInUse && !EnableDelegateQueuing;
			// Determines if the grid can "allow access" to the user.
			bool disableGrid = ReadOnly || !_mInteractive || inUse
							   || (_mGraphicDofEnable & PolygonDOFConstants.Position) == 0;
			// Any reason that blocks the grid also blocks fit-in-image. Example: a subject whose
			// DOF mask lacks Position gives disableGrid true, so the cells turn grey and edit only
			// programmatically.
			fitInImageEnabled = !disableGrid;

			ChangeColor(disableGrid);

			if (disableGrid)
			{
				// EditProgrammatically stops users starting an edit; EditOnEnter opens the editor
				// as soon as a cell is entered.
				_mCgv.EditMode = DataGridViewEditMode.EditProgrammatically;
			}
			else
			{
				_mCgv.EditMode = DataGridViewEditMode.EditOnEnter;
			}

			// Enablement of "FitInImage" is dependent upon other usages.
			BtnFitInImage.Enabled = !SubjectInUse && Image != null && fitInImageEnabled;

			// Unlike the grid, the toolstrip is disabled whenever the subject is in use,
			// regardless of queuing.
			cogPolyEditGrid.ForceDisableToolStrip = SubjectInUse || ReadOnly
													|| (_mGraphicDofEnable & PolygonDOFConstants.Position) == 0;
		}

		private void SetupLayout()
		{
			//Relocate tlpPolygonEdit based on whether the ctrlSelectedSpaceNameEdit is hidden.
			if (HideSelectedSpaceName)
			{
				// Top is only written when it differs, which avoids needless layout passes.
				if (tlpPolygonEdit.Top != 0)
				{
					tlpPolygonEdit.Top = 0;
				}
			}
			else
			{
				// 35 matches the designer location, which places the panel below the space-name
				// editor.
				if (tlpPolygonEdit.Top != 35)
				{
					tlpPolygonEdit.Top = 35;
				}
			}
		}

		#region Subject changing/changed event handling

		/// <summary>
		/// Called before the <see cref="PolygonEdit.Subject">Subject</see> property is set.
		/// </summary>
		protected override void OnSubjectChanging(EventArgs e)
		{
			// The old subject gives up its highlight before being replaced. When the subject is in
			// use, the call is queued on the loop-safe queue instead of made directly.
			base.OnSubjectChanging(e);

			if (Subject != null)
			{
				if (!SubjectInUse)
				{
					HighlightRelinquish(Subject);
				}
				else
				{
					mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
						new DelegateQueueItem(new HighlightRelinquishDelegate(HighlightRelinquish), Subject));
				}
			}
		}

		private delegate void HighlightRelinquishDelegate(IGraphicHighlight highlightProvider);

		private static void HighlightRelinquish(IGraphicHighlight highlightProvider)
		{
			highlightProvider.HighlightRelinquish();
		}

		/// <summary>
		/// Called after the <see cref="PolygonEdit.Subject">Subject</see> property has been set.
		/// </summary>
		/// <param name="e"><see cref="System.EventArgs">EventArgs</see> passed to the function.</param>
		protected override void OnSubjectChanged(EventArgs e)
		{
			// The new subject requests its highlight, queued in the same way when the subject is
			// in use.
			base.OnSubjectChanged(e);

			if (Subject != null)
			{
				if (!SubjectInUse)
				{
					HighlightRequest(Subject);
				}
				else
				{
					mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
						new DelegateQueueItem(new HighlightRequestDelegate(HighlightRequest), Subject));
				}
			}
		}

		private delegate void HighlightRequestDelegate(IGraphicHighlight highlightProvider);

		private static void HighlightRequest(IGraphicHighlight highlightProvider)
		{
			highlightProvider.HighlightRequest();
		}

		#endregion Subject changing/changed event handling

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"><see langword="true"/> if managed resources should be
		///   disposed; otherwise, <see langword="false"/>.</param>
		protected override void Dispose(bool disposing)
		{
			// Held outside the try so the finally block can resume change events even if disposal
			// throws.
			IChangedEvent tempSubject = null;
			try
			{
				if (disposing)
				{
					tempSubject = Subject;
					if (tempSubject != null)
					{
						// Change events are suspended so the teardown below does not fire change
						// notifications one by one; they are resumed and raised once in the
						// finally block.
						tempSubject.SuspendChangedEvent();
					}

					// Disposing the wrapper detaches its handlers from the polygon.
					if (cogPolyEditGrid.Subject != null)
					{
						((IDisposable) cogPolyEditGrid.Subject).Dispose();
					}

					if (Subject != null)
					{
						if (!SubjectInUse)
						{
							HighlightRelinquish(Subject);
						}
						else
						{
							mPropertyProvider.LoopSafeDelegateQueue.Enqueue(
								new DelegateQueueItem(new HighlightRelinquishDelegate(HighlightRelinquish), Subject));
						}
					}

					if (components != null)
					{
						components.Dispose();
					}
				}
				// The base is disposed inside the try so the subject's events are resumed even if
				// base disposal fails.
				base.Dispose(disposing);
			}
			finally
			{
				if (tempSubject != null)
				{
					tempSubject.ResumeAndRaiseChangedEvent();
				}
			}
		}

		#endregion Dispose

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			ctrlSelectedSpaceNameEdit = new SelectedSpaceNameEdit();
			tlpPolygonEdit = new TableLayoutPanel();
			cogPolyEditGrid = new EditGrid<Vertex>(false, false, true);
			tlpPolygonEdit.SuspendLayout();
			SuspendLayout();
			// 
			// BtnFitInImage
			// 
			BtnFitInImage.Anchor = AnchorStyles.None;
			MElectricProvider.SetElectric(BtnFitInImage, true);
			BtnFitInImage.Enabled = false;
			BtnFitInImage.FlatStyle = FlatStyle.System;
			BtnFitInImage.Location = new Point(56, 155);
			BtnFitInImage.Margin = new Padding(0);
			BtnFitInImage.Name = "BtnFitInImage";
			BtnFitInImage.Size = new Size(97, 20);
			BtnFitInImage.TabIndex = 0;
			BtnFitInImage.Text = "~Fit In Image";
			BtnFitInImage.UseCompatibleTextRendering = true;
			BtnFitInImage.UseVisualStyleBackColor = false;
			// 
			// ctrlSelectedSpaceNameEdit
			// 
			ctrlSelectedSpaceNameEdit.Location = new Point(0, 0);
			ctrlSelectedSpaceNameEdit.Margin = new Padding(3, 3, 3, 0);
			ctrlSelectedSpaceNameEdit.Name = "ctrlSelectedSpaceNameEdit";
			ctrlSelectedSpaceNameEdit.ReadOnly = false;
			ctrlSelectedSpaceNameEdit.Size = new Size(210, 32);
			ctrlSelectedSpaceNameEdit.TabIndex = 0;
			// 
			// tlpPolygonEdit
			// 
			tlpPolygonEdit.ColumnCount = 1;
			tlpPolygonEdit.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			tlpPolygonEdit.Controls.Add(cogPolyEditGrid, 0, 0);
			tlpPolygonEdit.Controls.Add(BtnFitInImage, 0, 1);
			tlpPolygonEdit.Location = new Point(0, 35);
			tlpPolygonEdit.Margin = new Padding(0);
			tlpPolygonEdit.Name = "tlpPolygonEdit";
			tlpPolygonEdit.RowCount = 2;
			tlpPolygonEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 154F));
			tlpPolygonEdit.RowStyles.Add(new RowStyle(SizeType.Absolute, 23F));
			tlpPolygonEdit.Size = new Size(210, 177);
			tlpPolygonEdit.TabIndex = 2;
			// 
			// cogPolyEditGrid
			// 
			cogPolyEditGrid.AdditionMenu = null;
			cogPolyEditGrid.Dock = DockStyle.Fill;
			cogPolyEditGrid.ForceDisableRemove = false;
			cogPolyEditGrid.ItemWrapper = null;
			cogPolyEditGrid.Location = new Point(3, 0);
			cogPolyEditGrid.Margin = new Padding(3, 0, 3, 0);
			cogPolyEditGrid.Name = "cogPolyEditGrid";
			cogPolyEditGrid.Size = new Size(204, 154);
			cogPolyEditGrid.TabIndex = 1;
			// 
			// PolygonEdit
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(tlpPolygonEdit);
			Controls.Add(ctrlSelectedSpaceNameEdit);
			Name = "PolygonEdit";
			Size = new Size(213, 215);
			tlpPolygonEdit.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion Component Designer generated code

		#region Internal class PolygonPrivate

		/// <summary>
		/// A list of Vertex objects that mirrors a Polygon for the EditGrid. Polygon events update
		/// the list, and list operations and vertex edits update the polygon. _mPolygonOrGridFlag
		/// marks that a sync is already running, so the opposite handler skips it. Example: a grid
		/// edit of X calls SetVertexX, the polygon then raises VertexChanged, and that handler
		/// finds the flag in use and returns.
		/// </summary>
		private class PolygonPrivate : ChangedEventBase, ICollection, ICollectionEvents<Vertex>, IDisposable
		{
			private Polygon _mPolygon;
			private InUseFlag _mPolygonOrGridFlag;
			/// <summary>
			/// Holds Vertex objects in the polygon's vertex order; the indexes are passed straight
			/// to the polygon's methods.
			/// </summary>
			private ArrayList _vertices = new ArrayList();

			public PolygonPrivate(Polygon value)
			{
				_mPolygonOrGridFlag = new InUseFlag();
				_mPolygon = value;
				// Subscribed here and removed in Dispose; a wrapper that is never disposed keeps
				// receiving the polygon's events.
				_mPolygon.BulkChanged += mPolygon_BulkChanged;
				_mPolygon.VertexAdded += mPolygon_VertexAdded;
				_mPolygon.VertexChanged += mPolygon_VertexChanged;
				_mPolygon.VertexRemoved += mPolygon_VertexRemoved;

				// Loaded directly rather than through Add, so no InsertedItem events fire and
				// nothing is written back to the polygon.
				LoadVertices();
			}

			void IDisposable.Dispose()
			{
				_mPolygon.BulkChanged -= mPolygon_BulkChanged;
				_mPolygon.VertexAdded -= mPolygon_VertexAdded;
				_mPolygon.VertexChanged -= mPolygon_VertexChanged;
				_mPolygon.VertexRemoved -= mPolygon_VertexRemoved;
			}

			private void mPolygon_BulkChanged(object sender, BulkChangedEventArgs e)
			{
				if (!_mPolygonOrGridFlag.InUse)
				{
					// The flag is held while rebuilding, so the Add calls below do not re-add the
					// vertices to the polygon.
					using (_mPolygonOrGridFlag.StartUsing())
					{
						int num = 0;
						// Clear unhooks and drops every vertex and raises Cleared; the list is
						// then rebuilt from the polygon's current vertices.
						Clear();
						num = _mPolygon.NumVertices;
						if (num != 0)
						{
							var localVect = _mPolygon.GetVertices();
							for (int i = 0; i < num; i++)
							{
								var vertex = new Vertex(localVect[i].X, localVect[i].Y);
								Add(vertex);
							}
						}
					}
				}
			}

			private void mPolygon_VertexAdded(object sender, VertexAddedEventArgs e)
			{
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						// Index -1 means vertices were appended. Exactly one new vertex takes the
						// reported coordinates; for any other count the coordinates are not known
						// here, so placeholders at (0,0) are added. Example: 3 held and 5 now
						// gives two placeholders.
						if (e.Index == -1)
						{
							int num = e.NewNumVertices - _vertices.Count;
							if (num == 1)
							{
								var vertex = new Vertex(e.NewX, e.NewY);
								Add(vertex);
							}
							else
							{
								for (int i = 0; i < num; i++)
								{
									var vertex = new Vertex(0, 0);
									Add(vertex);
								}
							}
						}
						else
						{
							var vertex = new Vertex(e.NewX, e.NewY);
							// A positional add becomes a list insert at the same index, which
							// keeps the indexes in line with the polygon.
							Insert(e.Index, vertex);
						}
					}
				}
			}

			private void mPolygon_VertexChanged(object sender, VertexChangedEventArgs e)
			{
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						// The setters raise Changed, but Vertex_Changed finds the flag in use and
						// does not write back.
						var vertex = (Vertex) _vertices[e.Index];
						vertex.X = e.NewX;
						vertex.Y = e.NewY;
					}
				}
			}

			private void mPolygon_VertexRemoved(object sender, VertexRemovedEventArgs e)
			{
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						if (e.Index == -1)
						{
							// Index -1 means vertices were dropped from the end; the difference is
							// trimmed from the tail. Example: 5 held and 3 now removes the last
							// two.
							int num = _vertices.Count - e.NewNumVertices;
							for (int i = 0; i < num; i++)
							{
								RemoveAt(_vertices.Count - 1); // Remove last vertex.
							}
						}
						else
						{
							RemoveAt(e.Index);
						}
					}
				}
			}

			private void Vertex_Changed(object sender, ChangedEventArgs e)
			{
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						var vertex = (Vertex) sender;
						// The position is looked up when the change happens, so the correct
						// polygon index is used even after earlier inserts and removes.
						int idx = IndexOf(vertex);

						// X and Y carry separate flag bits and are checked independently, so each
						// changed coordinate is written on its own.
						if ((e.StateFlags & Vertex.SfX) == Vertex.SfX)
						{
							_mPolygon.SetVertexX(idx, vertex.X);
						}
						if ((e.StateFlags & Vertex.SfY) == Vertex.SfY)
						{
							_mPolygon.SetVertexY(idx, vertex.Y);
						}
					}
				}
			}

			private void LoadVertices()
			{
				if (_mPolygon.NumVertices != 0)
				{
					var localVect = _mPolygon.GetVertices();
					for (int i = 0; i < _mPolygon.NumVertices; i++)
					{
						// Coordinates are assigned before Changed is subscribed, so these
						// assignments are not written back to the polygon.
						var vertex = new Vertex(10, 10);

						vertex.X = localVect[i].X;
						vertex.Y = localVect[i].Y;
						vertex.Changed += Vertex_Changed;
						_vertices.Add(vertex);
					}
				}
			}

			#region ICollectionEvents<Vertex> Members

			public event EventHandler<EventArgs> Clearing;
			public event EventHandler<EventArgs> Cleared;
			public event EventHandler<CollectionInsertEventArgs<Vertex>> InsertingItem;
			public event EventHandler<CollectionInsertEventArgs<Vertex>> InsertedItem;
			public event EventHandler<CollectionMoveEventArgs> MovingItem;
			public event EventHandler<CollectionMoveEventArgs> MovedItem;
			public event EventHandler<CollectionRemoveEventArgs<Vertex>> RemovingItem;
			public event EventHandler<CollectionRemoveEventArgs<Vertex>> RemovedItem;
			public event EventHandler<CollectionReplaceEventArgs<Vertex>> ReplacingItem;
			public event EventHandler<CollectionReplaceEventArgs<Vertex>> ReplacedItem;

			public void Add(Vertex value)
			{
				Vertex vertex = value;

				// The insertion index is taken before adding, and it equals the new item's
				// position.
				var collectionInsertEventArgs = new CollectionInsertEventArgs<Vertex>(_vertices.Count, value);

				_vertices.Add(vertex);
				vertex.Changed += Vertex_Changed;
				// Listeners hear of the item before the polygon is updated.
				InsertedItem(this, collectionInsertEventArgs);

				// When the flag is already held, the call came from a polygon event and the
				// polygon already has the vertex.
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						_mPolygon.AddVertex(vertex.X, vertex.Y, _vertices.Count - 1);
					}
				}
			}

			public void Insert(int index, Vertex value)
			{
				Vertex vertex = value;

				var collectionInsertEventArgs = new CollectionInsertEventArgs<Vertex>(index, value);

				_vertices.Insert(index, vertex);
				vertex.Changed += Vertex_Changed;
				InsertedItem(this, collectionInsertEventArgs);
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						// The vertex goes into the polygon at the same index as in the list.
						_mPolygon.AddVertex(vertex.X, vertex.Y, index);
					}
				}
			}

			public void RemoveAt(int index)
			{
				var vertex = (Vertex) _vertices[index];
				// Unhooked first, so the removed vertex can no longer write to the polygon.
				vertex.Changed -= Vertex_Changed;
				_vertices.RemoveAt(index);
				var collectionRemoveEventArgs = new CollectionRemoveEventArgs<Vertex>(index, vertex);
				RemovedItem(this, collectionRemoveEventArgs);
				if (!_mPolygonOrGridFlag.InUse)
				{
					using (_mPolygonOrGridFlag.StartUsing())
					{
						// Skipped when the removal was itself caused by a polygon event.
						_mPolygon.RemoveVertex(index);
					}
				}
			}

			public int IndexOf(object value)
			{
				return _vertices.IndexOf(value);
			}

			public void Move(int from, int to)
			{
				int num = 0;
				num = _vertices.Count;
				object obj = new object();
				// Fewer than two items, an index out of range, a negative index or the same source
				// and target all leave the list unchanged.
				if (num < 2)
				{
					return;
				}
				if (from >= num || to >= num)
				{
					return;
				}
				if (from == to || from < 0 || to < 0)
				{
					return;
				}
				obj = _vertices[from];
				// A move is a remove followed by an insert, and each step updates the polygon.
				// Example: moving 0 to 2 in three items removes index 0 and then inserts at 2, the
				// new end.
				RemoveAt(from);
				Insert(to, (Vertex) obj);
			}

			public void Clear()
			{
				EventArgs args = new EventArgs();

				// Every vertex is detached so that none can write to the polygon after it leaves
				// the list. The polygon itself is not changed here.
				foreach (Vertex item in _vertices)
				{
					item.Changed -= Vertex_Changed;
				}
				_vertices.Clear();
				Cleared(this, args);
			}

			#endregion ICollectionEvents<Vertex> Members

			#region ICollection Members

			public void CopyTo(Array array, int index)
			{
				throw new Exception("The method or operation is not implemented.");
			}

			/// <summary>
			/// Count and the enumerators read the vertex list directly.
			/// </summary>
			public int Count => _vertices.Count;
			public bool IsSynchronized => throw new Exception("The method or operation is not implemented.");
			public object SyncRoot => throw new Exception("The method or operation is not implemented.");

			#endregion ICollection Members

			#region IEnumerable members

			public IEnumerator GetEnumerator()
			{
				return _vertices.GetEnumerator();
			}

			/// <summary>
			/// Enumerates count items starting at index, using ArrayList's range enumerator.
			/// </summary>
			public IEnumerator GetEnumerator(int index, int count)
			{
				return _vertices.GetEnumerator(index, count);
			}

			#endregion IEnumerable members
		}

		#endregion Internal class PolygonPrivate

		#region Vertex

		/// <summary>
		/// 2D Coordinates for a point.
		/// </summary>
		public class Vertex : ChangedEventBase
		{
			/// <summary>
			/// StateFlags constant for X.
			/// </summary>
			public const long SfX = 2;

			/// <summary>
			/// StateFlags constant for Y.
			/// </summary>
			public const long SfY = 4;

			/// <summary>
			/// Distinct single bits let X and Y changes be tested independently in a combined
			/// StateFlags value.
			/// </summary>
			private const long Sf0 = 1;
			/// <summary>
			/// Backing fields are set directly in the constructor, so building a Vertex raises no
			/// Changed event.
			/// </summary>
			private double _mX;
			private double _mY;

			/// <summary>
			/// Constructor for a polygon vertex.
			/// </summary>
			/// <param name="xvalue">X coordinate for polygon.</param>
			/// <param name="yvalue">Y coordinate for polygon.</param>
			public Vertex(double xvalue, double yvalue)
			{
				_mX = xvalue;
				_mY = yvalue;
			}

			/// <summary>
			/// X coordinate for a polygon.
			/// </summary>
			public double X
			{
				get { return _mX; }
				set
				{
					// Assigning an equal value returns without raising Changed, so nothing is
					// written to the polygon.
					if (value == _mX)
					{
						return;
					}

					_mX = value;

					// The event carries only SfX, so listeners update only X.
					var stateChangedArgs = new ChangedEventArgs(SfX);

					OnChanged(stateChangedArgs);
				}
			}

			/// <summary>
			/// Y coordinate for a polygon.
			/// </summary>
			public double Y
			{
				get { return _mY; }
				set
				{
					// Assigning an equal value returns without raising Changed, so nothing is
					// written to the polygon.
					if (value == _mY)
					{
						return;
					}

					_mY = value;

					// The event carries only SfY, so listeners update only Y.
					var stateChangedArgs = new ChangedEventArgs(SfY);

					OnChanged(stateChangedArgs);
				}
			}
		}

		#endregion Vertex
	}
}
