/*
 * Shows and edits the subregions of a composite region. A grid lists each subregion's order, type
 * and operation. Shape widgets add subregions by click or by drag, and buttons delete, reorder and
 * train, with drop-downs for the operation and the shape. The control is built as the view of a
 * CompositeRegionController that receives it in the constructor. User actions raise the
 * ICompositeRegionView events, and the view members let the controller push items, selection and
 * enabled states back. A private insertion mark draws the drop position over the grid while a
 * shape or a row is dragged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.EZBuilderView.ContextPane;
using Cognex.InSight.Graphic;
using Telerik.WinControls.UI;
using ExceptionHelper = Cognex.Common.ExceptionHelper;
using GridView = Cognex.InSight.Controls.UI.GridView;

namespace Cognex.InSight.EZBuilderView.Tools
{
	internal class CompositeRegionControl : UserControl, ICompositeRegionView, IToolPanelEditControl, IHaveLayoutConstraints
	{
		/// <summary>
		/// Grid data source; SetItems updates it in place so existing rows and their bindings are
		/// reused rather than rebuilt.
		/// </summary>
		private readonly BindingList<SubregionItem> mItems = new BindingList<SubregionItem>(); 
		private readonly CompositeRegionController mController;

		private IContainer components;
		private Cognex.InSight.Controls.UI.Button buttonDelete;
		private Cognex.Controls.Label labelDragNew;
		private SubregionWidget labelPolygon;
		private SubregionWidget labelAnnulus;
		private SubregionWidget labelCircle;
		private SubregionWidget labelRegion;
		private TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.Button ezMoveDown;
		private Cognex.InSight.Controls.UI.Button ezMoveUp;
		private Cognex.InSight.Controls.UI.DropDownList comboOperation;
		private Cognex.Controls.Label labelOperation;
		private TableLayoutPanel tableMainLayout;
		private Cognex.InSight.Controls.UI.Button buttonTrain;
		private TableLayoutPanel pnlGridControlsLayout;
		private GridView gridView;
		private TableLayoutPanel tableLeftLayout;
		private Cognex.Controls.Label labelShape;
		private Cognex.InSight.Controls.UI.DropDownList comboShape;

		/// <summary>
		/// Each event starts with an empty handler, so handlers can raise it without a null check
		/// even before the controller subscribes.
		/// </summary>
		private SubregionInsertedEventHandler mInsertSubregion = delegate { };
		private EventHandler mDeleteSubregions = delegate { };
		private EventHandler mSelectionChanged = delegate { };
		private EventHandler mMoveSubregionUp = delegate { };
		private EventHandler mMoveSubregionDown = delegate { };
		private EventHandler mOperationChanged = delegate { };
		private EventHandler mSelectedShapeChanged = delegate { };

		public CompositeRegionControl()
		{
			// InitializeComponent must run first because InitializeGrid and the lines below use
			// the controls it creates.
			InitializeComponent();
			InitializeGrid();

			try
			{
				buttonDelete.Image = Cognex.Explorer.IconResources.system_RedXMark_16;
			}
			catch (Exception ex)
			{
				ExceptionHelper.Log(ex);
			}

			comboOperation.Items.Add(Resources.EZBuilderView.Add, SolmetorCompositeOperation.Add);
			comboOperation.Items.Add(Resources.EZBuilderView.Subtract, SolmetorCompositeOperation.Subtract);

			labelRegion.DragData  = SolmetorCompositeShapeType.RegionType;
			labelCircle.DragData  = SolmetorCompositeShapeType.CircleType;
			labelPolygon.DragData = SolmetorCompositeShapeType.PolygonType;
			labelAnnulus.DragData = SolmetorCompositeShapeType.AnnulusType;

			// Created last so the controller gets a view whose grid, combo items and drag data are
			// already set up.
			mController = new CompositeRegionController(this);
		}

		/// <summary>
		/// Its public properties become the grid's columns through data binding; Element keeps the
		/// source element and is hidden in InitializeGrid.
		/// </summary>
		private class SubregionItem
		{
			public String Order { get; set; }
			public String Type { get; set; }
			public String Operation { get; set; }
			public CompositeRegionListElement Element { get; set; }
		}

		private void InitializeGrid()
		{
			// Must be created before the drag handlers below can fire, since they all write to the
			// mark.
			mInsertionMark = new GridViewInsertionMark(gridView);

			gridView.SetPropertiesToList(true);
			gridView.UseSmallStyleGridView();

			gridView.AllowDrop = true;
			// Keeps SetItems from moving the selection when it appends rows; selection is set
			// explicitly through SetSelection.
			gridView.MasterTemplate.SelectLastAddedRow = false;

			gridView.DragDrop += GridViewDragDrop;
			gridView.DragLeave += GridViewDragLeave;
			gridView.DragOver += GridViewDragOver;
			gridView.KeyDown += GridViewKeyDown;
			gridView.RowsDragged += GridViewRowsDragged;
			gridView.SelectionChanged += GridViewSelectionChanged;
			gridView.MouseClick += GridViewMouseClick;

			gridView.DataSource = mItems;
			gridView.Columns["Element"].IsVisible = false;
		}

		public void Initialize(EasyBuilderSystem system, EasyBuilderTool tool, Int32 instance)
		{
			// The train button stays hidden unless the controller calls InsertTrainButton.
			TrainButtonVisible = false;

			mController.Initialize(system, tool, instance);
		}

		private Boolean TrainButtonVisible
		{
			set { buttonTrain.Visible = value; }
		}

		#region ICompositeRegionView Members

		String ICompositeRegionView.Title
		{
			set { Text = value; }
		}

		/// <summary>
		/// Reuses rows by position, then adds or trims to match elements. Example: 5 items and 3
		/// elements overwrite items 0 to 2 and remove the two extra ones; 2 items and 3 elements
		/// overwrite two and append one.
		/// </summary>
		void ICompositeRegionView.SetItems(List<CompositeRegionListElement> elements)
		{
			Int32 i = 0;
			Boolean replace = true;

			// Defers grid refresh until every row change in this batch is made.
			using (gridView.DeferRefresh())
			{
				for (; i < elements.Count; i++)
				{
					if (i < mItems.Count)
					{
						mItems[i].Element   = elements[i];
						mItems[i].Operation = elements[i].Operation;
						mItems[i].Order     = elements[i].Index;
						mItems[i].Type      = elements[i].Type;
					}
					else
					{
						replace = false;

						mItems.Add(new SubregionItem
						{
							Element   = elements[i],
							Operation = elements[i].Operation,
							Order     = elements[i].Index,
							Type      = elements[i].Type,
						});
					}
				}

				// replace stays true only when no item was appended, which is the only case where
				// extra old items can remain.
				if (replace)
				{
					// The increment leaves i unchanged, so each pass removes the item at index i
					// until the list has shrunk to elements.Count.
					for (; i < mItems.Count; --i, ++i)
					{
						mItems.RemoveAt(i);
					}
				}
			}
		}

		event SubregionInsertedEventHandler ICompositeRegionView.InsertSubregion
		{
			add { mInsertSubregion += value; }
			remove { mInsertSubregion -= value; }
		}

		event EventHandler ICompositeRegionView.DeleteSubregions
		{
			add { mDeleteSubregions += value; }
			remove { mDeleteSubregions -= value; }
		}

		event EventHandler ICompositeRegionView.SelectionChanged
		{
			add { mSelectionChanged += value; }
			remove { mSelectionChanged -= value; }
		}

		event EventHandler ICompositeRegionView.MoveSubregionUp
		{
			add { mMoveSubregionUp += value; }
			remove { mMoveSubregionUp -= value; }
		}

		event EventHandler ICompositeRegionView.MoveSubregionDown
		{
			add { mMoveSubregionDown += value; }
			remove { mMoveSubregionDown -= value; }
		}

		event EventHandler ICompositeRegionView.OperationChanged
		{
			add { mOperationChanged += value; }
			remove { mOperationChanged -= value; }
		}

		Boolean ICompositeRegionView.ListEnabled { set { gridView.Enabled = value; } }
		Boolean ICompositeRegionView.DeleteEnabled { set { buttonDelete.Enabled = value; } }
		Boolean ICompositeRegionView.OperationEnabled { set { labelOperation.Enabled = comboOperation.Enabled = value; } }
		Boolean ICompositeRegionView.InsertEnabled
		{
			set
			{
				labelAnnulus.Enabled  =
				labelRegion.Enabled   =
				labelCircle.Enabled   =
				labelPolygon.Enabled  =
				labelDragNew.Enabled  = value;
			}
		}
		Boolean ICompositeRegionView.MoveUpEnabled { set { ezMoveUp.Enabled = value; } }
		Boolean ICompositeRegionView.MoveDownEnabled { set { ezMoveDown.Enabled = value; } }

		SolmetorCompositeOperation ICompositeRegionView.Operation
		{
			get
			{
				try
				{
					if (comboOperation.SelectedValue == null)
					{
						// A value outside the enum signals that nothing usable is selected in the
						// operation combo.
						return (SolmetorCompositeOperation)(-1);
					}
				}
				catch (InvalidCastException)
				{
					return (SolmetorCompositeOperation)(-1);
				}

				return (SolmetorCompositeOperation)comboOperation.SelectedValue;
			}
			set
			{
				comboOperation.SelectedValue = value;
			}
		}

		void ICompositeRegionView.InsertTrainButton(String text)
		{
			buttonTrain.Text = text;

			TrainButtonVisible = true;
		}

		String ICompositeRegionView.TrainButtonText { set { buttonTrain.Text = value; } }
		Boolean ICompositeRegionView.TrainButtonEnabled { set { buttonTrain.Enabled = value; } }

		void ICompositeRegionView.FireToolChanged()
		{
			if (ToolChanged != null)
			{
				ToolChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Maps each selected grid row back to its bound SubregionItem and returns that item's
		/// source element.
		/// </summary>
		CompositeRegionListElement[] ICompositeRegionView.SelectedItems
		{
			get
			{
				return gridView.SelectedRows.Select(r =>
				{
					return r.DataBoundItem as SubregionItem;
				}).Select(s =>
				{
					return s.Element;
				})
				.ToArray();
			}
		}

		CompositeRegionListElement ICompositeRegionView.FocusedItem
		{
			get
			{
				if (gridView.CurrentRow == null)
				{
					return null;
				}

				SubregionItem curr = gridView.CurrentRow.DataBoundItem as SubregionItem;
				return curr.Element;
			}
		}

		/// <summary>
		/// Clears all selection, then marks each row selected if its element is in selected and
		/// makes the row whose element equals focused the current one.
		/// </summary>
		void ICompositeRegionView.SetSelection(CompositeRegionListElement[] selected, CompositeRegionListElement focused)
		{
			gridView.ClearSelection();

			foreach (GridViewRowInfo r in gridView.Rows)
			{
				SubregionItem item = r.DataBoundItem as SubregionItem;

				r.IsSelected = selected.Any(s => s == item.Element);
				r.IsCurrent  = focused == item.Element;
			}
		}

		void ICompositeRegionView.SetAvailableShapes(CompositeRegionShapeItem[] shapes)
		{
			comboShape.Items.SafeClear();
			// Each shape is the item's value, so SelectedShape reads it back directly from
			// SelectedValue.
			comboShape.Items.AddRange(shapes.Select(s => new RadListDataItem(s.Text, s)));
		}

		Boolean ICompositeRegionView.ConvertEnabled { set { comboShape.Enabled = labelShape.Enabled = value; } }

		CompositeRegionShapeItem ICompositeRegionView.SelectedShape
		{
			get { return comboShape.SelectedValue as CompositeRegionShapeItem; }
			set { comboShape.SelectedValue = value; }
		}

		event EventHandler ICompositeRegionView.SelectedShapeChanged
		{
			add { mSelectedShapeChanged += value; }
			remove { mSelectedShapeChanged -= value; }
		}
		#endregion

		/// <summary>
		/// Takes a screen point and returns the index of the row under it, or Rows.Count when the
		/// point lies past every row. Example: three rows and the cursor below the last row give 3,
		/// which means append.
		/// </summary>
		private Int32 FindInsertIndex(Point mouse)
		{
			if (gridView.Rows.Count == 0)
			{
				return 0;
			}

			// Drag event coordinates are in screen space, while row bounds are in the grid's
			// client space.
			Point client = gridView.PointToClient(mouse);

			for (int i = 0; i < gridView.Rows.Count; ++i)
			{
				Rectangle bounds = gridView.Rows[i].GetBounds();

				if (bounds.Top <= client.Y && client.Y <= bounds.Bottom)
				{
					return i;
				}
			}

			return gridView.Rows.Count;
		}

		/// <summary>
		/// Accepts a drag only when one of its formats holds a shape type from a shape widget or a
		/// grid row, and moves the insertion mark to the target.
		/// </summary>
		private void GridViewDragOver(object sender, DragEventArgs e)
		{
			String[] formats = e.Data.GetFormats();

			Boolean okay = formats.Any(f =>
			{
				Object obj = e.Data.GetData(f);

				if (obj is SolmetorCompositeShapeType)
				{
					return true;
				}
				if (obj is GridViewRowInfo)
				{
					return true;
				}

				return false;
			});

			if (okay)
			{
				e.Effect = DragDropEffects.All;

				Int32 i = FindInsertIndex(new Point(e.X, e.Y));

				if (i < gridView.Rows.Count)
				{
					mInsertionMark.Index          = i;
					mInsertionMark.AppearsAfterItem = false;
				}
				else
				{
					// Past the last row the mark sits after the last row; with no rows this sets
					// -1, which hides it.
					mInsertionMark.Index = gridView.Rows.Count - 1;
					mInsertionMark.AppearsAfterItem = true;
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;
				mInsertionMark.Index = -1;
			}
		}

		/// <summary>
		/// A shape drop asks the controller, through InsertSubregion, to insert at the drop index;
		/// a row drop from this grid moves that row's element there. Any other data or any
		/// exception clears the effect and the mark.
		/// </summary>
		private void GridViewDragDrop(object sender, DragEventArgs e)
		{
			try
			{
				Int32 index = FindInsertIndex(new Point(e.X, e.Y));
				String[] formats = e.Data.GetFormats();
				Boolean had_data = false;

				foreach (String f in formats)
				{
					Object obj = e.Data.GetData(f);

					if (obj is SolmetorCompositeShapeType)
					{
						SolmetorCompositeShapeType shape_type = (SolmetorCompositeShapeType)obj;
						mInsertSubregion(this, new SubregionInsertedEventArgs(shape_type, index));

						e.Effect             = DragDropEffects.Copy;
						mInsertionMark.Index = -1;
						had_data             = true;
					}
					else if (obj is GridViewRowInfo)
					{
						GridViewRowInfo row = (GridViewRowInfo)obj;

						// Rows dragged from another grid are refused, since their bound items
						// don't belong to this list.
						if (row.ViewTemplate.MasterTemplate.Owner != gridView)
						{
							e.Effect             = DragDropEffects.None;
							mInsertionMark.Index = -1;
							return;
						}

						SubregionItem item = row.DataBoundItem as SubregionItem;
						mController.MoveSubregion(index, item.Element);

						e.Effect = DragDropEffects.Move;
						had_data = true;
					}
				}

				if (!had_data) 
				{
					e.Effect             = DragDropEffects.None;
					mInsertionMark.Index = -1;
				}
			}
			catch
			{
				e.Effect             = DragDropEffects.None;
				mInsertionMark.Index = -1;
			}
		}

		/// <summary>
		/// Only a single selected row starts a row drag. DoDragDrop returns after the drop ends, so
		/// the mark is cleared afterwards.
		/// </summary>
		private void GridViewRowsDragged(object sender, EventArgs e)
		{
			if (gridView.SelectedRows.Count != 1)
			{
				return;
			}

			gridView.DoDragDrop(gridView.SelectedRows[0], DragDropEffects.Move);
			mInsertionMark.Index = -1;
		}

		private void GridViewDragLeave(object sender, EventArgs e)
		{
			mInsertionMark.Index = -1;
		}

		private void LabelRegionClick(object sender, EventArgs e)
		{
			// A click appends the shape at the end, whereas a drag inserts it at the drop
			// position.
			mInsertSubregion(this, new SubregionInsertedEventArgs(SolmetorCompositeShapeType.RegionType, gridView.Rows.Count));
		}

		private void LabelAnnulusClick(object sender, EventArgs e)
		{
			mInsertSubregion(this, new SubregionInsertedEventArgs(SolmetorCompositeShapeType.AnnulusType, gridView.Rows.Count));
		}

		private void LabelCircleClick(object sender, EventArgs e)
		{
			mInsertSubregion(this, new SubregionInsertedEventArgs(SolmetorCompositeShapeType.CircleType, gridView.Rows.Count));
		}

		private void LabelPolygonClick(object sender, EventArgs e)
		{
			mInsertSubregion(this, new SubregionInsertedEventArgs(SolmetorCompositeShapeType.PolygonType, gridView.Rows.Count));
		}

		private void ButtonDeleteClick(object sender, EventArgs e)
		{
			mDeleteSubregions(this, EventArgs.Empty);
		}

		private void GridViewSelectionChanged(object sender, EventArgs e)
		{
			mSelectionChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Raises SelectionChanged again when the click lands on the current row, so clicking the
		/// row that is already selected still notifies the controller.
		/// </summary>
		private void GridViewMouseClick(object sender, MouseEventArgs e)
		{
			if (gridView.CurrentRow != null)
			{
				if (gridView.CurrentRow.GetBounds().Contains(e.Location))
				{
					GridViewSelectionChanged(sender, e);
				}
			}
		}

		private void ComboBoxOperationSelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			mOperationChanged(this, EventArgs.Empty);
		}

		private void ComboBoxShapeSelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
		{
			mSelectedShapeChanged(this, EventArgs.Empty);
		}

		private void EzMoveUpClick(object sender, EventArgs e)
		{
			mMoveSubregionUp(this, EventArgs.Empty);
		}

		private void EzMoveDownClick(object sender, EventArgs e)
		{
			mMoveSubregionDown(this, EventArgs.Empty);
		}

		private void GridViewKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				mDeleteSubregions(this, EventArgs.Empty);
			}
		}

		public event EventHandler ToolChanged;

		private void ButtonTrainClick(object sender, EventArgs e)
		{
			mController.TrainButtonClicked();
		}

		/// <summary>
		/// Compares the screen Y of the circle widget's bottom with the delete button's top. When
		/// the button is lower, the grid controls span both columns and the right panel spans one
		/// row; otherwise the grid controls span one column and the panel spans two rows. The span
		/// check skips the relayout when the layout already matches.
		/// </summary>
		private void TableMainLayoutResize(object sender, EventArgs e)
		{
			var a1 = labelCircle.Parent.PointToScreen(new Point(0, labelCircle.Bounds.Bottom)).Y;
			var b1 = buttonDelete.Parent.PointToScreen(new Point(0, buttonDelete.Bounds.Top)).Y;
			if (b1 > a1)
			{
				if (tableMainLayout.GetColumnSpan(pnlGridControlsLayout) != 2)
				{
					tableMainLayout.SuspendLayout();
					tableMainLayout.SetColumnSpan(pnlGridControlsLayout, 2);
					tableMainLayout.SetRowSpan(tableLayoutPanel1, 1);
					tableMainLayout.ResumeLayout();
				}
			}
			else
			{
				if (tableMainLayout.GetColumnSpan(pnlGridControlsLayout) != 1)
				{
					tableMainLayout.SuspendLayout();
					tableMainLayout.SetColumnSpan(pnlGridControlsLayout, 1);
					tableMainLayout.SetRowSpan(tableLayoutPanel1, 2);
					tableMainLayout.ResumeLayout();
				}
			}
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints
			{
				ButtonsShouldAutosize = true
			};
		}

		#region GridViewInsertionMark

		/// <summary>
		/// Holds the drop position shown while dragging; an index of -1 means no mark is shown.
		/// </summary>
		private GridViewInsertionMark mInsertionMark;

		/// <summary>
		/// Draws a 4-pixel black line across the target row in the grid's Paint event; each setter
		/// invalidates the grid so the line is redrawn.
		/// </summary>
		private class GridViewInsertionMark
		{
			private readonly GridView mGridView;
			private Int32 mIndex;
			private Boolean mAppearsAfterItem;

			public Int32 Index
			{
				set
				{
					// Clamped to the last row, so an index of Rows.Count shows the mark after the
					// last row once AppearsAfterItem is set.
					mIndex = Math.Min(value, mGridView.Rows.Count - 1);
					RefreshMark();
				}
			}

			public Boolean AppearsAfterItem
			{
				set
				{
					mAppearsAfterItem = value;
					RefreshMark();
				}
			}

			public GridViewInsertionMark(GridView grid)
			{
				mIndex    = -1;
				mGridView = grid;

				mGridView.Paint += GridPaint;
			}

			private void RefreshMark()
			{
				mGridView.Invalidate();
			}

			private void GridPaint(Object sender, PaintEventArgs e)
			{
				if (mIndex == -1)
				{
					return;
				}

				// Painting errors, such as a row index that no longer exists after the rows
				// change, are caught so the grid still paints.
				try
				{
					GridViewRowInfo item = mGridView.Rows[mIndex];

					Graphics g       = e.Graphics;
					RectangleF cr    = RectangleF.Inflate(item.GetBounds(), -1, -1);
					Color color      = Color.Black;
					Single y;

					// After an item the line is drawn at the top of the next row when one exists,
					// otherwise at the bottom of the item itself.
					if (mAppearsAfterItem)
					{
						Int32 next = mIndex + 1;

						if (next < mGridView.Rows.Count)
						{
							GridViewRowInfo next_item = mGridView.Rows[next];
							RectangleF next_rect = RectangleF.Inflate(next_item.GetBounds(), -1, -1);

							y = Math.Max(0, next_rect.Top);
						}
						else
						{
							y = cr.Bottom;
						}
					}
					else
					{
						y = Math.Max(0, cr.Top);
					}

					using (Pen insertMarkPen = new Pen(color, 4))
					{
						g.DrawLine(insertMarkPen, cr.Left, y, cr.Right, y);
					}
				}
				catch (Exception)
				{
				}
			}
		}
		#endregion


		#region SubregionWidget

		/// <summary>
		/// A label that starts a copy drag of DragData once the mouse, still pressed, leaves a
		/// small box around the press point.
		/// </summary>
		private class SubregionWidget : Cognex.InSight.Controls.UI.Label
		{
			private Rectangle mDragBounds = Rectangle.Empty;

			public SubregionWidget()
			{
				TextImageRelation = TextImageRelation.ImageBeforeText;
			}

			public Object DragData { private get; set; }

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e);

				Size drag_size = SystemInformation.DragSize;

				// Centres a system drag-size box on the press point. Example: a 4 by 4 drag size
				// and a press at (10,10) give the box (8,8,4,4).
				mDragBounds.X      = e.Location.X - drag_size.Width / 2;
				mDragBounds.Y      = e.Location.Y - drag_size.Height / 2;
				mDragBounds.Width  = drag_size.Width;
				mDragBounds.Height = drag_size.Height;
			}

			protected override void OnMouseMove(MouseEventArgs e)
			{
				base.OnMouseMove(e);

				if (DragData == null)
				{
					return;
				}
				// An empty box means no press is active or a drag already started, so plain mouse
				// moves do nothing.
				if (mDragBounds.IsEmpty)
				{
					return;
				}
				if (mDragBounds.Contains(e.Location))
				{
					return;
				}

				DoDragDrop(DragData, DragDropEffects.Copy);
				// Cleared after the drag returns, so one press starts at most one drag.
				mDragBounds = Rectangle.Empty;
			}

			protected override void OnMouseUp(MouseEventArgs e)
			{
				base.OnMouseUp(e);

				mDragBounds = Rectangle.Empty;
			}
		}
		#endregion

		protected override void Dispose(Boolean disposing)
		{
			if (mController != null)
			{
				// Clears the controller's system before the components are disposed.
				mController.EzSystem = null;
			}

			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Creates and lays out the child controls and wires their click, selection and resize
		/// handlers; each component's BeginInit and SuspendLayout call is closed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(CompositeRegionControl));
			this.tableLayoutPanel1 = new TableLayoutPanel();
			this.buttonTrain = new Cognex.InSight.Controls.UI.Button();
			this.labelOperation = new Cognex.Controls.Label();
			this.comboOperation = new Cognex.InSight.Controls.UI.DropDownList();
			this.labelDragNew = new Cognex.Controls.Label();
			this.labelRegion = new SubregionWidget();
			this.labelAnnulus = new SubregionWidget();
			this.labelCircle = new SubregionWidget();
			this.labelPolygon = new SubregionWidget();
			this.labelShape = new Cognex.Controls.Label();
			this.comboShape = new Cognex.InSight.Controls.UI.DropDownList();
			this.buttonDelete = new Cognex.InSight.Controls.UI.Button();
			this.ezMoveUp = new Cognex.InSight.Controls.UI.Button();
			this.ezMoveDown = new Cognex.InSight.Controls.UI.Button();
			this.tableMainLayout = new TableLayoutPanel();
			this.tableLeftLayout = new TableLayoutPanel();
			this.gridView = new GridView();
			this.pnlGridControlsLayout = new TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)(this.buttonTrain)).BeginInit();
			((ISupportInitialize)(this.comboOperation)).BeginInit();
			((ISupportInitialize)(this.labelRegion)).BeginInit();
			((ISupportInitialize)(this.labelAnnulus)).BeginInit();
			((ISupportInitialize)(this.labelCircle)).BeginInit();
			((ISupportInitialize)(this.labelPolygon)).BeginInit();
			((ISupportInitialize)(this.comboShape)).BeginInit();
			((ISupportInitialize)(this.buttonDelete)).BeginInit();
			((ISupportInitialize)(this.ezMoveUp)).BeginInit();
			((ISupportInitialize)(this.ezMoveDown)).BeginInit();
			this.tableMainLayout.SuspendLayout();
			this.tableLeftLayout.SuspendLayout();
			((ISupportInitialize)(this.gridView)).BeginInit();
			((ISupportInitialize)(this.gridView.MasterTemplate)).BeginInit();
			this.pnlGridControlsLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.buttonTrain, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.labelOperation, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.comboOperation, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.labelDragNew, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.labelRegion, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelAnnulus, 1, 4);
			this.tableLayoutPanel1.Controls.Add(this.labelCircle, 0, 5);
			this.tableLayoutPanel1.Controls.Add(this.labelPolygon, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.labelShape, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.comboShape, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// buttonTrain
			// 
			resources.ApplyResources(this.buttonTrain, "buttonTrain");
			this.buttonTrain.Name = "buttonTrain";
			this.buttonTrain.RootElement.MinSize = new Size(74, 25);
			this.buttonTrain.Click += new EventHandler(this.ButtonTrainClick);
			// 
			// labelOperation
			// 
			resources.ApplyResources(this.labelOperation, "labelOperation");
			this.labelOperation.BackColor = Color.Transparent;
			this.labelOperation.Name = "labelOperation";
			// 
			// comboOperation
			// 
			resources.ApplyResources(this.comboOperation, "comboOperation");
			this.comboOperation.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
			this.comboOperation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.comboOperation.Name = "comboOperation";
			this.comboOperation.RootElement.MinSize = new Size(60, 21);
			this.comboOperation.SelectedTextValue = null;
			this.comboOperation.SuspendSelectionEvents = false;
			this.comboOperation.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ComboBoxOperationSelectedIndexChanged);
			// 
			// labelDragNew
			// 
			resources.ApplyResources(this.labelDragNew, "labelDragNew");
			this.labelDragNew.BackColor = Color.Transparent;
			this.tableLayoutPanel1.SetColumnSpan(this.labelDragNew, 2);
			this.labelDragNew.Name = "labelDragNew";
			// 
			// labelRegion
			// 
			resources.ApplyResources(this.labelRegion, "labelRegion");
			this.labelRegion.BackColor = Color.Transparent;
			this.labelRegion.Image = ((Image)(resources.GetObject("labelRegion.Image")));
			this.labelRegion.Name = "labelRegion";
			this.labelRegion.Click += new EventHandler(this.LabelRegionClick);
			// 
			// labelAnnulus
			// 
			resources.ApplyResources(this.labelAnnulus, "labelAnnulus");
			this.labelAnnulus.BackColor = Color.Transparent;
			this.labelAnnulus.Image = ((Image)(resources.GetObject("labelAnnulus.Image")));
			this.labelAnnulus.Name = "labelAnnulus";
			this.labelAnnulus.Click += new EventHandler(this.LabelAnnulusClick);
			// 
			// labelCircle
			// 
			resources.ApplyResources(this.labelCircle, "labelCircle");
			this.labelCircle.BackColor = Color.Transparent;
			this.labelCircle.Image = ((Image)(resources.GetObject("labelCircle.Image")));
			this.labelCircle.Name = "labelCircle";
			this.labelCircle.Click += new EventHandler(this.LabelCircleClick);
			// 
			// labelPolygon
			// 
			resources.ApplyResources(this.labelPolygon, "labelPolygon");
			this.labelPolygon.BackColor = Color.Transparent;
			this.labelPolygon.Image = ((Image)(resources.GetObject("labelPolygon.Image")));
			this.labelPolygon.Name = "labelPolygon";
			this.labelPolygon.Click += new EventHandler(this.LabelPolygonClick);
			// 
			// labelShape
			// 
			resources.ApplyResources(this.labelShape, "labelShape");
			this.labelShape.BackColor = Color.Transparent;
			this.labelShape.Name = "labelShape";
			// 
			// comboShape
			// 
			resources.ApplyResources(this.comboShape, "comboShape");
			this.comboShape.DropDownSizingMode = SizingMode.UpDownAndRightBottom;
			this.comboShape.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.comboShape.Name = "comboShape";
			this.comboShape.RootElement.AccessibleDescription = resources.GetString("comboShape.RootElement.AccessibleDescription");
			this.comboShape.RootElement.AccessibleName = resources.GetString("comboShape.RootElement.AccessibleName");
			this.comboShape.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("comboShape.RootElement.Alignment")));
			this.comboShape.RootElement.AngleTransform = ((float)(resources.GetObject("comboShape.RootElement.AngleTransform")));
			this.comboShape.RootElement.FlipText = ((bool)(resources.GetObject("comboShape.RootElement.FlipText")));
			this.comboShape.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("comboShape.RootElement.Margin")));
			this.comboShape.RootElement.MinSize = new Size(60, 21);
			this.comboShape.RootElement.Text = resources.GetString("comboShape.RootElement.Text");
			this.comboShape.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("comboShape.RootElement.TextOrientation")));
			this.comboShape.SelectedTextValue = null;
			this.comboShape.SuspendSelectionEvents = false;
			this.comboShape.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.ComboBoxShapeSelectedIndexChanged);
			// 
			// buttonDelete
			// 
			this.buttonDelete.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.RootElement.MinSize = new Size(20, 24);
			this.buttonDelete.Click += new EventHandler(this.ButtonDeleteClick);
			// 
			// ezMoveUp
			// 
			this.ezMoveUp.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.ezMoveUp, "ezMoveUp");
			this.ezMoveUp.Name = "ezMoveUp";
			this.ezMoveUp.RootElement.MinSize = new Size(20, 24);
			this.ezMoveUp.Click += new EventHandler(this.EzMoveUpClick);
			// 
			// ezMoveDown
			// 
			this.ezMoveDown.AccessibleRole = AccessibleRole.PushButton;
			resources.ApplyResources(this.ezMoveDown, "ezMoveDown");
			this.ezMoveDown.Name = "ezMoveDown";
			this.ezMoveDown.RootElement.MinSize = new Size(20, 24);
			this.ezMoveDown.Click += new EventHandler(this.EzMoveDownClick);
			// 
			// tableMainLayout
			// 
			resources.ApplyResources(this.tableMainLayout, "tableMainLayout");
			this.tableMainLayout.Controls.Add(this.tableLayoutPanel1, 1, 0);
			this.tableMainLayout.Controls.Add(this.tableLeftLayout, 0, 0);
			this.tableMainLayout.GrowStyle = TableLayoutPanelGrowStyle.FixedSize;
			this.tableMainLayout.Name = "tableMainLayout";
			this.tableMainLayout.Resize += new EventHandler(this.TableMainLayoutResize);
			// 
			// tableLeftLayout
			// 
			resources.ApplyResources(this.tableLeftLayout, "tableLeftLayout");
			this.tableLeftLayout.Controls.Add(this.gridView, 0, 0);
			this.tableLeftLayout.Controls.Add(this.pnlGridControlsLayout, 0, 1);
			this.tableLeftLayout.Name = "tableLeftLayout";
			// 
			// gridView
			// 
			resources.ApplyResources(this.gridView, "gridView");
			this.gridView.MasterTemplate.AllowCellContextMenu = false;
			this.gridView.MasterTemplate.AllowColumnHeaderContextMenu = false;
			this.gridView.Name = "gridView";
			this.gridView.ShowNoDataText = false;
			// 
			// pnlGridControlsLayout
			// 
			resources.ApplyResources(this.pnlGridControlsLayout, "pnlGridControlsLayout");
			this.pnlGridControlsLayout.Controls.Add(this.ezMoveDown, 3, 0);
			this.pnlGridControlsLayout.Controls.Add(this.ezMoveUp, 2, 0);
			this.pnlGridControlsLayout.Controls.Add(this.buttonDelete, 0, 0);
			this.pnlGridControlsLayout.Name = "pnlGridControlsLayout";
			// 
			// CompositeRegionControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.Controls.Add(this.tableMainLayout);
			this.Name = "CompositeRegionControl";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)(this.buttonTrain)).EndInit();
			((ISupportInitialize)(this.comboOperation)).EndInit();
			((ISupportInitialize)(this.labelRegion)).EndInit();
			((ISupportInitialize)(this.labelAnnulus)).EndInit();
			((ISupportInitialize)(this.labelCircle)).EndInit();
			((ISupportInitialize)(this.labelPolygon)).EndInit();
			((ISupportInitialize)(this.comboShape)).EndInit();
			((ISupportInitialize)(this.buttonDelete)).EndInit();
			((ISupportInitialize)(this.ezMoveUp)).EndInit();
			((ISupportInitialize)(this.ezMoveDown)).EndInit();
			this.tableMainLayout.ResumeLayout(false);
			this.tableMainLayout.PerformLayout();
			this.tableLeftLayout.ResumeLayout(false);
			((ISupportInitialize)(this.gridView.MasterTemplate)).EndInit();
			((ISupportInitialize)(this.gridView)).EndInit();
			this.pnlGridControlsLayout.ResumeLayout(false);
			this.pnlGridControlsLayout.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
